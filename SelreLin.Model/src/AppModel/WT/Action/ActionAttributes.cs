/*
 * Holds one action's fields for JSON output, and the JsonProperty orders fix the written sequence
 * from action through timestamp. Score and penalties start as empty objects, so a new instance
 * writes them as nested objects rather than null.
 */
using SelreLin.Model.AppModel.WT.Match;
using Newtonsoft.Json;
using System;

namespace SelreLin.Model.AppModel.WT.Action
{
    public class ActionAttributes
    {
        [JsonProperty(Order = 1)]
        public string action { get; set; }
        [JsonProperty(Order = 2)]
        public int hitlevel { get; set; }
        [JsonProperty(Order = 3)]
        public int round { get; set; }
        [JsonProperty(Order = 4)]
        public string roundTime { get; set; }
        /// <summary>
        /// Position is an int here but a string in Action.Attributes.
        /// </summary>
        [JsonProperty(Order = 5)]
        public int position { get; set; }
        [JsonProperty(Order = 6)]
        public Score score = new Score();
        [JsonProperty(Order = 7)]
        public Penalties penalties = new Penalties();
        [JsonProperty(Order = 8)]
        public string description { get; set; }
        [JsonProperty(Order = 9)]
        public DateTime timestamp { get; set; }
    }
}
