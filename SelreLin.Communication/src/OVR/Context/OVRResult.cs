/*
 * Shape of a reply envelope: a MatchConfiguration in result, with success, error and the other
 * flags kept as strings, not booleans.
 */
using SelreLin.Model.AppModel;

namespace SelreLin.Communication.OVR.Context
{
    public class OVRResult
    {
        public MatchConfiguration result { get; set; }

        public string targetUrl { get; set; }

        public string success { get; set; }

        public string error { get; set; }

        public string unAuthorizedRequest { get; set; }

        public string __abp { get; set; }

    }
}
