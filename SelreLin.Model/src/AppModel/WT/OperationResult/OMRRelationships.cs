/*
 * Links an operation result to its match and both competitors, written in that order. Each link is
 * a holder whose data object carries a type and an id, and all are created at construction, so a
 * new instance serializes full nested objects.
 */
using Newtonsoft.Json;

namespace SelreLin.Model.AppModel.WT.OperationResult
{
    public class OMRRelationships
    {
        [JsonProperty(Order = 1)]
        public OMRRMatch match = new OMRRMatch();
        [JsonProperty(Order = 2)]
        public OMRRHomeCompetitor homeCompetitor = new OMRRHomeCompetitor();
        [JsonProperty(Order = 3)]
        public OMRRAwayCompetitor awayCompetitor = new OMRRAwayCompetitor();
    }

    /// <summary>
    /// Each holder class has a single member, so it needs no order attribute.
    /// </summary>
    public class OMRRMatch
    {
        public OMRRMData data = new OMRRMData();
    }
    /// <summary>
    /// Type is written before id, as in the other data classes here.
    /// </summary>
    public class OMRRMData
    {
        [JsonProperty(Order = 1)]
        public string type { get; set; }
        [JsonProperty(Order = 2)]
        public string id { get; set; }
    }

    public class OMRRHomeCompetitor
    {
        public OMRRHData data = new OMRRHData();
    }
    public class OMRRHData
    {
        [JsonProperty(Order = 1)]
        public string type { get; set; }
        [JsonProperty(Order = 2)]
        public string id { get; set; }
    }

    public class OMRRAwayCompetitor
    {
        public OMRRAData data = new OMRRAData();
    }
    public class OMRRAData
    {
        [JsonProperty(Order = 1)]
        public string type { get; set; }
        [JsonProperty(Order = 2)]
        public string id { get; set; }
    }
}
