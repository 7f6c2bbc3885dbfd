/*
 * Type and id properties, one entry in a results list.
 */
using Newtonsoft.Json;

namespace SelreLin.Model.AppModel.WT.Match.Relationships
{
    public class RRSData
    {
        [JsonProperty(Order = 1)]
        public string type { get; set; }
        [JsonProperty(Order = 2)]
        public string id { get; set; }
    }
}
