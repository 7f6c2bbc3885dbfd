/*
 * Wraps an action as type, attributes and relationships, written in that order. Both nested
 * objects are created up front, so callers can set nested fields directly.
 */
using SelreLin.Model.AppModel.WT.Match.Relationships;
using Newtonsoft.Json;

namespace SelreLin.Model.AppModel.WT.Action
{
    public class MAJData
    {
        [JsonProperty(Order = 1)]
        public string type { get; set; }
        [JsonProperty(Order = 2)]
        public ActionAttributes attributes = new ActionAttributes();
        [JsonProperty(Order = 3)]
        public Relationships relationships = new Relationships();
    }
}
