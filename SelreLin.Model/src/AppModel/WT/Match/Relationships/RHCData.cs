/*
 * Type and id pair held in public fields, with type written first.
 */
using Newtonsoft.Json;

namespace SelreLin.Model.AppModel.WT.Match.Relationships
{
    public class RHCData
    {
        [JsonProperty(Order = 1)]
        public string type;
        [JsonProperty(Order = 2)]
        public string id;
    }
}
