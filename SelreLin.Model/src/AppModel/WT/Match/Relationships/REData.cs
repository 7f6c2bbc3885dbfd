/*
 * Type and id properties, written with type first.
 */
using Newtonsoft.Json;

namespace SelreLin.Model.AppModel.WT.Match.Relationships
{
    public class REData
    {
        [JsonProperty(Order = 1)]
        public string type { get; set; }
        [JsonProperty(Order = 2)]
        public string id { get; set; }
    }
}
