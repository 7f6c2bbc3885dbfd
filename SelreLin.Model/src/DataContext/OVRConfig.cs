/*
 * Groups host, next-match and listener URLs with a URL list that stays null until assigned.
 */
using System.Collections.Generic;

namespace SelreLin.Model.DataContext
{
    public class OVRConfig
    {
        public string OvrHostUrl { get; set; }
        public string OvrNextMatchRNumber { get; set; }
        public string OvrEventListenerUrl { get; set; }
        public List<string> OvrUrlList { get; set; }
    }
}
