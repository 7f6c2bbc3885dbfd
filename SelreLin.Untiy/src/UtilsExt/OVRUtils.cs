/*
 * Converts between DateTime values and millisecond counts measured from the Unix epoch taken in
 * local time.
 */
using System;

namespace SelreLin.Untiy.UtilsExt
{

    public class OVRUtils
    {

        public static string GetTimeStamp(DateTime time)
        {
            return ConvertDateTimeToInt(time).ToString();
        }

        /// <summary>
        /// 时间戳
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static long ConvertDateTimeToInt(System.DateTime time)
        {
            System.DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1, 0, 0, 0, 0));
            // Ticks are 100 ns, so dividing by 10000 gives milliseconds: one second after the
            // local epoch is 10,000,000 / 10000 = 1000.
            long timeStamp = (time.Ticks - startTime.Ticks) / 10000;
            return timeStamp;
        }

        /// <summary>
        ///  时间装换
        /// </summary>
        /// <param name="timeStamp"></param>
        /// <returns></returns>
        private DateTime ConvertStringToDateTime(string timeStamp)
        {
            DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // Appending four zeros multiplies the millisecond text by 10000 to get ticks, so
            // "1000" becomes 10,000,000 ticks, one second.
            long lTime = long.Parse(timeStamp + "0000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dtStart.Add(toNow);
        }
    }
}
