/*
 * Holds one device's descriptive record, all as text except one flag, behind plain get/set
 * properties. The constructor fills every string with a placeholder, so nothing reads null before
 * real values are assigned. The status text comes from IOUtils.GetVaule with the key "Normal"
 * rather than a literal.
 */
using SelreLin.Untiy.UtilsExt;

namespace SelreLin.Untiy.StateExt
{
    public class DeviceInfo
    {
        string id;
        string deviceType;
        string deviceVersion;
        string deviceDateOfProduction;
        string deviceActivationDate;
        string devicePurchaser;
        /// <summary>
        /// Hit counts and running hours are kept as strings that start at "0", so any arithmetic on
        /// them needs parsing first.
        /// </summary>
        string deviceHitCount;
        string deviceRunningH;
        string deviceStatus;
        /// <summary>
        /// The constructor does not set this flag, so it starts false.
        /// </summary>
        bool isGetdeviceInfo;
        public DeviceInfo()
        {
            id = "-";
            deviceType = "-";
            deviceVersion = "V1.0";
            deviceDateOfProduction = "2019/01/01";
            deviceActivationDate = "2019/01/01";
            devicePurchaser = "示例公司";
            deviceHitCount = "0";
            deviceRunningH = "0";
            deviceStatus = IOUtils.GetVaule("Normal");
        }
        public string Id { get => id; set => id = value; }
        public string DeviceType { get => deviceType; set => deviceType = value; }
        public string DeviceVersion { get => deviceVersion; set => deviceVersion = value; }
        public string DeviceDateOfProduction { get => deviceDateOfProduction; set => deviceDateOfProduction = value; }
        public string DeviceActivationDate { get => deviceActivationDate; set => deviceActivationDate = value; }
        public string DevicePurchaser { get => devicePurchaser; set => devicePurchaser = value; }
        public string DeviceHitCount { get => deviceHitCount; set => deviceHitCount = value; }
        public string DeviceRunningH { get => deviceRunningH; set => deviceRunningH = value; }
        public string DeviceStatus { get => deviceStatus; set => deviceStatus = value; }
        public bool IsGetdeviceInfo { get => isGetdeviceInfo; set => isGetdeviceInfo = value; }
    }
}
