/*
 * Links a result to both competitors, with home written before away. Both holders start non-null.
 */
using SelreLin.Model.AppModel.WT.Match.Relationships;
using Newtonsoft.Json;

namespace SelreLin.Model.AppModel.WT.Result
{
    public class ResultRelationships
    {
        [JsonProperty(Order = 1)]
        public RelationshipsHomeCompetitor homeCompetitor = new RelationshipsHomeCompetitor();
        [JsonProperty(Order = 2)]
        public RelationshipsAwayCompetitor awayCompetitor = new RelationshipsAwayCompetitor();
    }
}
