/*
 * Holds one RMCData, created up front rather than left null.
 */
namespace SelreLin.Model.AppModel.WT.Match.Relationships
{
    public class RelationshipsMatchConfiguration
    {
        public RMCData data = new RMCData();
    }
}
