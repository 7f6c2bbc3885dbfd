/*
 * Home and away scores, nullable so unset values stay null, with home written first.
 */
using Newtonsoft.Json;

namespace SelreLin.Model.AppModel.WT.Match
{
    public class Score
    {
        [JsonProperty(Order = 1)]
        public int? home { get; set; }
        [JsonProperty(Order = 2)]
        public int? away { get; set; }
    }
}
