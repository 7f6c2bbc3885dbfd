/*
 * Holds one RSData, created up front rather than left null.
 */
namespace SelreLin.Model.AppModel.WT.Match.Relationships
{
    public class RelationshipsSession
    {
        public RSData data = new RSData();
    }
}
