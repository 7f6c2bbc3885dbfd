/*
 * Links an action to its match and both competitors. Each holder is created at construction, so
 * its data can be set directly.
 */
namespace SelreLin.Model.AppModel.WT.Match.Relationships
{
    public class Relationships
    {
        public RelationshipsMatch match = new RelationshipsMatch();
        public RelationshipsHomeCompetitor homeCompetitor = new RelationshipsHomeCompetitor();
        public RelationshipsAwayCompetitor awayCompetitor = new RelationshipsAwayCompetitor();
    }
}
