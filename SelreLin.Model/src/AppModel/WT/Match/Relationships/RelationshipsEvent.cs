/*
 * Holds one REData, created at construction rather than left null.
 */
namespace SelreLin.Model.AppModel.WT.Match.Relationships
{
    public class RelationshipsEvent
    {
        public REData data = new REData();
    }
}
