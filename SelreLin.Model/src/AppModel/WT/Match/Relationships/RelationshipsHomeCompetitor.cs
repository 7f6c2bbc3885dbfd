/*
 * Holds one RHCData, created up front rather than left null.
 */
namespace SelreLin.Model.AppModel.WT.Match.Relationships
{
    public class RelationshipsHomeCompetitor
    {
        public RHCData data = new RHCData();
    }
}
