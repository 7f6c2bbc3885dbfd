/*
 * Schedule status and the scheduled, estimated and actual starts, all kept as strings.
 */
namespace SelreLin.Model.AppModel.WT.Match
{
    public class MatchSchedule
    {
        public string status { get; set; }
        public string scheduledStart { get; set; }
        public string estimatedStart { get; set; }
        public string actualStart { get; set; }
    }
}
