/*
 * Doubles each single quote so a value can sit inside a quoted SQL literal; null becomes empty.
 */
using System;

namespace SelreLin.Data.Core.DataService
{
    internal static class SqlValue
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        public static string Escape(object value)
        {
            return Convert.ToString(value)?.Replace("'", "''");
        }
    }
}
