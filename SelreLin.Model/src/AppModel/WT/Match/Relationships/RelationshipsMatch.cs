/*
 * Holds one RAMData, created at construction rather than left null.
 */
namespace SelreLin.Model.AppModel.WT.Match.Relationships
{
    public class RelationshipsMatch
    {
        public RAMData data = new RAMData();
    }
}
