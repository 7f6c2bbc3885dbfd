/*
 * Match resource whose attributes and relationships are created up front.
 */
namespace SelreLin.Model.AppModel.WT.Match
{
    public class MatchData
    {
        public string type { get; set; }
        public string id { get; set; }
        public MatchAttributes attributes = new MatchAttributes();
        public MatchRelationships relationships = new MatchRelationships();

        /// <summary>
        /// Prints type and id, so type "match" and id "7" give "type: match, id: 7". A null field
        /// prints as empty text.
        /// </summary>
        public override string ToString()
        {
            return ($"type: {this.type}, id: {this.id}");
        }
    }
}
