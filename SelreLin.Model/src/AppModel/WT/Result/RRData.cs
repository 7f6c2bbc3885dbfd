/*
 * Result resource written as type, attributes, then relationships. The last two are created at
 * construction.
 */
using Newtonsoft.Json;

namespace SelreLin.Model.AppModel.WT.Result
{
    public class RRData
    {
        [JsonProperty(Order = 1)]
        public string type { get; set; }
        [JsonProperty(Order = 2)]
        public ResultAttributes attributes = new ResultAttributes();
        [JsonProperty(Order = 3)]
        public ResultRelationships relationships = new ResultRelationships();
    }
}
