/*
 * Groups the match, home-competitor and away-competitor relationship objects, each created empty.
 * The JsonProperty Order values make Newtonsoft write them as match, then home, then away.
 */
using System.Net.NetworkInformation;
using SelreLin.Model.AppModel.WT.Match;
using SelreLin.Model.AppModel.WT.Match.Relationships;
using Newtonsoft.Json;

namespace SelreLin.Model.AppModel.WT
{
    public class Relationships
    {
        [JsonProperty(Order = 1)]
        public RelationshipsMatch match = new RelationshipsMatch();
        [JsonProperty(Order = 2)]
        public RelationshipsHomeCompetitor homeCompetitor = new RelationshipsHomeCompetitor();
        [JsonProperty(Order = 3)]
        public RelationshipsAwayCompetitor awayCompetitor = new RelationshipsAwayCompetitor();
    }
}
