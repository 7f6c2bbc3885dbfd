using SelreLin.Model.AppModel;

namespace SelreLin.Communication.OVR.Context
{
    public class PostMatchData
    {
        /// <summary>
        /// 比赛号码
        /// </summary>
        public string matchNumber { get; set; }
        /// <summary>
        /// 回合数
        /// </summary>
        public int roundNumber { get; set; }
        /// <summary>
        /// 泰空系统时间戳
        /// </summary>
        public long tkStrikeSystemTimestamp { get; set; }
        /// <summary>
        /// 系统时间
        /// </summary>
        public string tkStrikeSystemTimestampStr { get; set; }
        /// <summary>
        /// 回合时间戳
        /// </summary>
        public long roundTimestamp { get; set; }
        /// <summary>
        /// 时间
        /// </summary>
        public string roundTimestampStr { get; set; }
        /// <summary>
        /// ROUNDDETAIL ROUNDCOMPLETE RESULT
        /// </summary>
        public string eventType { get; set; }
        /// <summary>
        /// 蓝方方积分
        /// </summary>
        public int bluePoints { get; set; }
        /// <summary>
        /// 蓝方处罚
        /// </summary>
        public int bluePenalties { get; set; }
        /// <summary>
        /// 对练单元 蓝方回合赢
        /// </summary>
        public int blueRoundWins { get; set; }
        /// <summary>
        /// 红方积分
        /// </summary>
        public int redPoints { get; set; }
        /// <summary>
        /// 红方处罚
        /// </summary>
        public int redPenalties { get; set; }
        /// <summary>
        /// 对练单元 红方回合赢
        /// </summary>
        public int redRoundWins { get; set; }
    }
}
