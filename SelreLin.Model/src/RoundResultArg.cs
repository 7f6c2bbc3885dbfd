namespace SelreLin.Model
{
    /// <summary>
    /// Round outcome for both sides. Win is 1 for a win, 0 for a draw and -1 for a loss.
    /// </summary>
    public class RoundResultArg
    {
        public RoundAtheleArg Blue { get; set; }
        public RoundAtheleArg Red { get; set; }
        public int Win { get; set; }//1赢，0平，-1输
    }

    /// <summary>
    /// Per-side round totals used to decide the round result.
    /// </summary>
    public class RoundAtheleArg
    {
        /// <summary>
        /// 转身
        /// </summary>
        public int XuanZhuan { get; set; }
        /// <summary>
        /// 三局分
        /// </summary>
        public int Three { get; set; }
        /// <summary>
        /// 小局总分
        /// </summary>
        public int Two { get; set; }
        /// <summary>
        /// 警告次数
        /// </summary>
        public int One { get; set; }
        /// <summary>
        /// 警告分
        /// </summary>
        public int Gamo { get; set; }
        /// <summary>
        /// 击中数
        /// </summary>
        public int Hit { get; set; }
    }
}
