/*
 * Holds one RRAData, created at construction rather than left null.
 */
namespace SelreLin.Model.AppModel.WT.Match.Relationships
{
    public class RelationshipsRefereeAssignment
    {
        public RRAData data = new RRAData();
    }
}
