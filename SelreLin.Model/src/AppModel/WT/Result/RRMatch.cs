/*
 * Holds one RRMatchData, created at construction rather than left null.
 */
namespace SelreLin.Model.AppModel.WT.Result
{
    public class RRMatch
    {
        public RRMatchData data = new RRMatchData();
    }
}
