/*
 * Rules, round count and limits plus four nested settings groups for timing, thresholds, replay
 * quota and golden point. Each group is created up front, so none is null on a new instance.
 */
namespace SelreLin.Model.AppModel.WT.Match
{
    public class MatchConfigurationsAttributes
    {
        public string rules { get; set; }
        public int rounds { get; set; }
        public int maxDifference { get; set; }
        public int maxPenalties { get; set; }
        public MCATiming timing = new MCATiming();
        public MCAThresholds thresholds = new MCAThresholds();
        public MCAVideoReplayQuota videoReplayQuota = new MCAVideoReplayQuota();
        public MCAGoldenPoint goldenPoint = new MCAGoldenPoint();
    }
}
