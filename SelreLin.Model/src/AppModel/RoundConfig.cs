/*
 * Holds round settings mostly as text: the round count, and the minute and second parts of the
 * round, KyeShi, rest and golden-point times. It also holds flags for total scoring and for golden
 * point, plus an integer round difference.
 */
namespace SelreLin.Model.AppModel
{
    public class RoundConfig
    {
        /// <summary>
        /// 回合数
        /// </summary>
        public string Rounds { get; set; }
        /// <summary>
        /// 回合时间
        /// </summary>
        public string RoundMinute { get; set; }
        public string RoundSecond { get; set; }
        /// <summary>
        /// 摔跤时间
        /// </summary>
        public string KyeShiMinute { get; set; }
        public string KyeShiSecond { get; set; }
        /// <summary>
        /// 休息时间
        /// </summary>
        public string RestMinute { get; set; }
        public string RestSecond { get; set; }
        /// <summary>
        /// 金点时间
        /// </summary>
        public string GoldenPointMinute { get; set; }
        public string GoldenPointSecond { get; set; }
        /// <summary>
        /// 累计分
        /// </summary>
        public bool IsTotalScore { get; set; }
        /// <summary>
        /// 决斗标志
        /// </summary>
        public bool GoldenPointEnable { get; set; }
        /// <summary>
        /// 回合差
        /// </summary>
        public int RoundDifference { get; set; }

        /// <summary>
        /// Joins ten values with commas in fixed order: rounds, round minute and second, KyeShi
        /// minute and second, rest minute and second, the golden-point flag, then golden-point
        /// minute and second. IsTotalScore and RoundDifference are left out. The bool prints as
        /// True or False, so the result looks like "3,2,0,0,30,1,0,True,1,0", and a null string
        /// leaves an empty slot between its commas.
        /// </summary>
        public override string ToString()
        {
            return Rounds + "," + RoundMinute + "," + RoundSecond + "," + KyeShiMinute + "," + KyeShiSecond + "," + RestMinute + "," + RestSecond + "," + GoldenPointEnable.ToString()+"," + GoldenPointMinute + "," + GoldenPointSecond;
        }
    }
    

}
