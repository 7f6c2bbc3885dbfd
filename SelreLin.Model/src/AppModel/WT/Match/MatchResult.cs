/*
 * Match result as strings: status, decision and each side's type.
 */
namespace SelreLin.Model.AppModel.WT.Match
{
    public class MatchResult
    {
        public string status { get; set; }
        public string decision { get; set; }
        public string homeType { get; set; }
        public string awayType { get; set; }
    }
}
