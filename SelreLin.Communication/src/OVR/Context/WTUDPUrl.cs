/*
 * Describes one endpoint entry: a URL, a description, a supplier name and an on/off flag.
 */
namespace SelreLin.Communication.OVR.Context
{
    public class WTUDPUrl
    {
        public string desc { get; set; }
        public string url { get; set; }
        public string supplier { get; set; }
        public bool isEnable { get; set; }
    }
}
