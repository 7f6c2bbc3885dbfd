/*
 * Result attributes written as round, position, result, score, penalties, description, timestamp.
 * Unlike OMRAttributes it has no status, and its score uses Match.Score with nullable sides.
 */
using Newtonsoft.Json;
using System;

namespace SelreLin.Model.AppModel.WT.Result
{
    public class ResultAttributes
    {
        [JsonProperty(Order = 1)]
        public int round { get; set; }
        [JsonProperty(Order = 2)]
        public int position { get; set; }
        /// <summary>
        /// The Match prefix reaches the match namespace types without a using directive.
        /// </summary>
        [JsonProperty(Order = 3)]
        public Match.MatchResult result = new Match.MatchResult();
        [JsonProperty(Order = 4)]
        public Match.Score score = new Match.Score();
        [JsonProperty(Order = 5)]
        public Penalties penalties = new Penalties();
        [JsonProperty(Order = 6)]
        public string description { get; set; }
        [JsonProperty(Order = 7)]
        public DateTime timestamp { get; set; }
    }
}
