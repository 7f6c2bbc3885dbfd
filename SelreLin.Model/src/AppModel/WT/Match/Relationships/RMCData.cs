/*
 * Type and id properties, and the JSON order puts type before id.
 */
using Newtonsoft.Json;

namespace SelreLin.Model.AppModel.WT.Match.Relationships
{
    public class RMCData
    {
        [JsonProperty(Order = 1)]
        public string type { get; set; }
        [JsonProperty(Order = 2)]
        public string id { get; set; }
    }
}
