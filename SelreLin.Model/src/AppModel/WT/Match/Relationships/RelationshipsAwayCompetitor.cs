/*
 * Holds one RACData, created up front rather than left null.
 */
namespace SelreLin.Model.AppModel.WT.Match.Relationships
{
    public class RelationshipsAwayCompetitor
    {
        public RACData data = new RACData();
    }
}
