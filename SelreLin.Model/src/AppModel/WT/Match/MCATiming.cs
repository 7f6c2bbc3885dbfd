/*
 * Round, rest and injury durations kept as strings, not parsed.
 */
namespace SelreLin.Model.AppModel.WT.Match
{
    public class MCATiming
    {
        public string round { get; set; }
        public string rest { get; set; }
        public string injury { get; set; }
    }
}
