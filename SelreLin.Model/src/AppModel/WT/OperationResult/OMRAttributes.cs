/*
 * Operation result attributes written in the fixed order status, round, position, result, score,
 * penalties, description, timestamp. The three nested objects are created up front, so they
 * serialize as objects rather than null.
 */
using Newtonsoft.Json;
using System;

namespace SelreLin.Model.AppModel.WT.OperationResult
{
    public class OMRAttributes
    {
        [JsonProperty(Order = 1)]
        public string status { get; set; }
        [JsonProperty(Order = 2)]
        public int round { get; set; }
        [JsonProperty(Order = 3)]
        public int position { get; set; }
        [JsonProperty(Order = 4)]
        public OMRAResult result = new OMRAResult();
        [JsonProperty(Order = 5)]
        public OMRAScore score = new OMRAScore();
        [JsonProperty(Order = 6)]
        public OMRAPenalties penalties = new OMRAPenalties();
        [JsonProperty(Order = 7)]
        public string description { get; set; }
        [JsonProperty(Order = 8)]
        public DateTime timestamp { get; set; }
    }

    /// <summary>
    /// Decision is written before the two side types.
    /// </summary>
    public class OMRAResult
    {
        [JsonProperty(Order = 1)]
        public string decision { get; set; }
        [JsonProperty(Order = 2)]
        public string homeType { get; set; }
        [JsonProperty(Order = 3)]
        public string awayType { get; set; }
    }
    /// <summary>
    /// Scores here are plain ints, so an unset side writes 0 where Match.Score would write null.
    /// </summary>
    public class OMRAScore
    {
        [JsonProperty(Order = 1)]
        public int home { get; set; }
        [JsonProperty(Order = 2)]
        public int away { get; set; }
    }
    /// <summary>
    /// Penalty counts for each side as plain ints, 0 until set.
    /// </summary>
    public class OMRAPenalties
    {
        [JsonProperty(Order = 1)]
        public int home { get; set; }
        [JsonProperty(Order = 2)]
        public int away { get; set; }
    }
}
