namespace SelreLin.Model.AppModel
{
    /// <summary>
    /// Numeric counterpart of RoundConfig; each duration is split into separate minute and second
    /// ints.
    /// </summary>
    public class RoundsConfig
    {
        //回合数
        public int rounds { get; set; }

        //回合时间 分
        public int roundTimeMinutes { get; set; }

        //回合时间 秒
        public int roundTimeSeconds { get; set; }

        //交手时间 分
        public int kyeShiTimeMinutes { get; set; }

        //交手时间 秒
        public int kyeShiTimeSeconds { get; set; }

        //休息时间 分
        public int restTimeMinutes { get; set; }

        //休息时间 秒
        public int restTimeSeconds { get; set; }

        //金点时间启用表识
        public bool goldenPointEnabled { get; set; }

        //金点时间 分
        public int goldenPointTimeMinutes { get; set; }

        //金点时间 秒
        public int goldenPointTimeSeconds { get; set; }

        /// <summary>
        /// Every value starts at its default, so zero rounds and zero times until set.
        /// </summary>
        public RoundsConfig()
        {
        }
    }

}
