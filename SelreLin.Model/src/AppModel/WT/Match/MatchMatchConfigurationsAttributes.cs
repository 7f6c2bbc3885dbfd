/*
 * Same shape as MatchConfigurationsAttributes but with its own nested classes, and its thresholds
 * add a punch value. All four nested groups are created at construction, so setting a nested field
 * never meets null on a new instance.
 */
namespace SelreLin.Model.AppModel.WT.Match
{
    public class MatchMatchConfigurationsAttributes
    {
        public string rules { get; set; }
        public int rounds { get; set; }
        public int maxDifference { get; set; }
        public int maxPenalties { get; set; }
        public MatchMatchConfigurationsAttributesTiming timing = new MatchMatchConfigurationsAttributesTiming();
        public MatchMatchConfigurationsAttributesThresholds thresholds = new MatchMatchConfigurationsAttributesThresholds();
        public MatchMatchConfigurationsAttributesVideoReplayQuota videoReplayQuota = new MatchMatchConfigurationsAttributesVideoReplayQuota();
        public MatchMatchConfigurationsAttributesGoldenPoint goldenPoint = new MatchMatchConfigurationsAttributesGoldenPoint();
    }
    /// <summary>
    /// Round, rest and injury durations kept as strings, not parsed.
    /// </summary>
    public class MatchMatchConfigurationsAttributesTiming
    {
        public string round { get; set; }
        public string rest { get; set; }
        public string injury { get; set; }
    }
    /// <summary>
    /// Punch is the one field MCAThresholds lacks, and all three default to 0.
    /// </summary>
    public class MatchMatchConfigurationsAttributesThresholds
    {
        public int body { get; set; }
        public int head { get; set; }
        public int punch { get; set; }
    }
    /// <summary>
    /// Replay quota for each side, 0 until set.
    /// </summary>
    public class MatchMatchConfigurationsAttributesVideoReplayQuota
    {
        public int home { get; set; }
        public int away { get; set; }
    }
    /// <summary>
    /// Enabled defaults to false and time to null.
    /// </summary>
    public class MatchMatchConfigurationsAttributesGoldenPoint
    {
        public bool enabled { get; set; }
        public string time { get; set; }
    }
}
