/*
 * Type and id pair without JSON ordering attributes.
 */
namespace SelreLin.Model.AppModel.WT.Result
{
    public class RRMatchData
    {
        public string type { get; set; }
        public string id { get; set; }
    }
}
