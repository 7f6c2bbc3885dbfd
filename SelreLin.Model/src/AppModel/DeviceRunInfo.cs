/*
 * Holds a device's usage record: equipment and record IDs, MAC text, hit count, and last-used and
 * used-time strings.
 */
namespace SelreLin.Model.AppModel
{
    public class DeviceRunInfo
    {
        public int equipId { get; set; }
        public int hitCount { get; set; }
        public int id { get; set; }
        public string mac { get; set; }
        public string recentUsed { get; set; }
        public string usedTime { get; set; }
    }
}
