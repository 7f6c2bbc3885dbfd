/*
 * Describes one configured endpoint: its URL, a description and an on/off flag.
 */
namespace SelreLin.Communication.OVR.Context
{
    public class OvrUrlContent
    {
        public string desc { get; set; }
        public string url { get; set; }
        public bool isEnable { get; set; }
    }
}
