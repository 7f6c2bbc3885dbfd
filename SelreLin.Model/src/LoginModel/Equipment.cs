/*
 * Describes one piece of equipment with customer, order, product and factory details, left and
 * right foot card information, colour, size, MAC path and several status codes held as integers.
 */
namespace SelreLin.Model.LoginModel
{
    public class Equipment
    {
        public string customerId { get; set; }
        public string orderId { get; set; }
        public string rightFootCardInformation { get; set; }
        /// <summary>
        /// Integer ID; dates such as equipmentInTime, activeTime and createTime are kept as
        /// strings.
        /// </summary>
        public int equipmentId { get; set; }
        public string productCode { get; set; }
        public string size { get; set; }
        public string equipmentInTime { get; set; }
        /// <summary>
        /// Unlike every other member this property is private, so only code inside Equipment can
        /// read or set it.
        /// </summary>
        private string productCodeImg { get; set; }
        public int status { get; set; }
        public string equipmentOutTime { get; set; }
        public string productCreateTime { get; set; }
        public string updateTime { get; set; }
        public int color { get; set; }
        public string factoryInformation { get; set; }
        public string productId { get; set; }
        public string updateUserName { get; set; }
        public string colorName { get; set; }
        public string leftFootCardInformation { get; set; }
        public int productType { get; set; }
        public string createTime { get; set; }
        public string macPath { get; set; }
        public string productTypeName { get; set; }
        public string createUserName { get; set; }
        public string name { get; set; }
        public string remark { get; set; }
        /// <summary>
        /// status, equipmentStatus and activeStatus are three separate integer codes.
        /// </summary>
        public int equipmentStatus { get; set; }
        public int isPersonal { get; set; }
        public string activeTime { get; set; }
        public int activeStatus { get; set; }
        public int currency { get; set; }
        public string outRemark { get; set; }
    }

}
