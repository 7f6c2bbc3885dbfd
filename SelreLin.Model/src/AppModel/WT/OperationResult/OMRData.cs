/*
 * Wraps operation result attributes and relationships behind a type, written type, attributes,
 * relationships. Both nested objects start non-null.
 */
using Newtonsoft.Json;

namespace SelreLin.Model.AppModel.WT.OperationResult
{
    public class OMRData
    {
        [JsonProperty(Order = 1)]
        public string type { get; set; }
        [JsonProperty(Order = 2)]
        public OMRAttributes attributes = new OMRAttributes();
        [JsonProperty(Order = 3)]
        public OMRRelationships relationships = new OMRRelationships();
    }
}
