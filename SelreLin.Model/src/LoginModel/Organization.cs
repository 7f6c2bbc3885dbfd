/*
 * Mirrors an organization record as a flat set of string properties: identity and codes, contact
 * details, location, opening hours, licence image, sub-account fields and equipment summaries.
 * Even counts, dates, status and flags such as userCount, createTime, status and isChain are
 * strings, so callers convert them before doing arithmetic or comparisons.
 */
namespace SelreLin.Model.LoginModel
{
    public class Organization
    {
        public string dataUserId { get; set; }
        public string name { get; set; }
        public string password { get; set; }
        public string type { get; set; }
        public string userCount { get; set; }
        public string contactName { get; set; }
        public string mailbox { get; set; }
        /// <summary>
        /// Each location level has a name field here and a separate ID field further down, such as
        /// province with provinceName and provinceId.
        /// </summary>
        public string province { get; set; }
        public string provinceName { get; set; }
        public string contactPhone { get; set; }
        public string mechanismSerialNumber { get; set; }
        public string siteSize { get; set; }
        public string address { get; set; }
        public string contactPosition { get; set; }
        public string organizationCode { get; set; }
        public string status { get; set; }
        public string area { get; set; }
        public string areaName { get; set; }
        public string createTime { get; set; }
        public string organizationId { get; set; }
        public string studentNumber { get; set; }
        public string businessLicenseImg { get; set; }
        public string createUserName { get; set; }
        public string organizationName { get; set; }
        public string updateTime { get; set; }
        public string businessRegistrationInformation { get; set; }
        public string establishTime { get; set; }
        public string organizationType { get; set; }
        public string updateUserName { get; set; }
        public string city { get; set; }
        public string cityName { get; set; }
        public string isChain { get; set; }
        public string organizationTypeName { get; set; }
        public string coacheNumber { get; set; }
        public string isChainName { get; set; }
        /// <summary>
        /// facilityOpen is a string here, while UserAccount keeps an integer FacilityOpen; copying
        /// between them needs a conversion.
        /// </summary>
        public string facilityOpen { get; set; }
        public string openStartTime { get; set; }
        public string openEndTime { get; set; }
        public string subAccount { get; set; }
        public string subAccountPassword { get; set; }
        public string provinceId { get; set; }
        public string cityId { get; set; }
        public string areaId { get; set; }
        public string imageUrl { get; set; }
        public string totalAddress { get; set; }
        public string dataEquipments { get; set; }
        public string equipmentCount { get; set; }
        public string connectTime { get; set; }
    }

}
