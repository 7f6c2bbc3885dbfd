namespace SelreLin.Model.EventModel
{
    /// <summary>
    /// 时间比分变更事件传递的时间比分对象
    /// </summary>
    public class ChangesScore
    {
        /// <summary>
        /// Minute and Second are static, so each new instance overwrites the values seen through
        /// every instance.
        /// </summary>
        public ChangesScore(float minute,float second)
        {
            Minute = minute;
            Second = second;
        }
        /// <summary>
        /// 时
        /// </summary>
        public static float Minute { get; set; }
        /// <summary>
        /// 分
        /// </summary>
        public static float Second { get; set; }
    }
}
