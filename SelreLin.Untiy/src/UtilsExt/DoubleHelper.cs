/*
 * Reads five numeric settings through IOUtils.GetVaule and parses them, returning a fixed default
 * when the key is missing or its text does not parse.
 */
namespace SelreLin.Untiy.UtilsExt
{

    public static class DoubleHelper
    {

        /// <summary>
        /// 获取击打有效
        /// </summary>
        public static double GetTeachEffective()
        {
            double teach;
            // double.TryParse uses the current culture, so a value such as "1.5" may parse
            // differently by locale; any failure returns 1.0.
            if (double.TryParse(IOUtils.GetVaule("TeachEffective"), out teach))
            {
                return teach;
            }
            else
            {
                return 1.0;
            }
        }

        /// <summary>
        /// 获取品势有效
        /// </summary>
        public static double GetPunchEffective()
        {
            // A missing or unparsable PunchEffective gives 2.0.
            double teach;
            if (double.TryParse(IOUtils.GetVaule("PunchEffective"), out teach))
            {
                return teach;
            }
            else
            {
                return 2.0;
            }
        }


        /// <summary>
        /// 获取击打模式
        /// </summary>
        public static int GetPunchMode()
        {
            int teach;
            // int.TryParse rejects decimals, so a stored "1.0" falls back to the default 1.
            if (int.TryParse(IOUtils.GetVaule("PunchMode"), out teach))
            {
                return teach;
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// 获取比赛类型
        /// </summary>
        public static int GetMatchClassification()
        {
            int teach;
            if (int.TryParse(IOUtils.GetVaule("MatchClassification"), out teach))
            {
                return teach;
            }
            else
            {
                return 1;
            }
        }


        /// <summary>
        /// 获取是否使用击打
        /// </summary>
        public static int GetUsePunch()
        {
            int teach;
            // UsePunch defaults to 0 when absent or invalid, unlike the other integer settings
            // here, which default to 1.
            if (int.TryParse(IOUtils.GetVaule("UsePunch"), out teach))
            {
                return teach;
            }
            else
            {
                return 0;
            }
        }
    }
}
