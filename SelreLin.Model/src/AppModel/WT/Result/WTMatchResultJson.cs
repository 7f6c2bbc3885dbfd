/*
 * Top-level envelope that places one RRData under data, created up front.
 */
using Newtonsoft.Json;

namespace SelreLin.Model.AppModel.WT.Result
{
    public class WTMatchResultJson
    {
        public RRData data = new RRData();
    }
}
