/*
 * Each member is a one-line wrapper that adds no checks, so null input and exceptions behave
 * exactly as in the static method it calls.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace SelreLin.Untiy.UtilsExt
{
    /// <summary>
    /// 扩展方法形式(调用方以 x.XorCheack() 等形式调用), 转到 CRC / Utils / MatchException 的静态方法
    /// </summary>
    public static class UtilsExtensions
    {
        public static byte XorCheack(this byte[] bt) => CRC.XorCheack(bt);

        public static void CopyList(this List<byte> ls1, List<List<byte>> ls2) => Utils.CopyList(ls1, ls2);

        public static List<T> ToDataList<T>(this DataTable dt) => Utils.ToDataList<T>(dt);

        public static string GetError(this Exception ex) => MatchException.GetError(ex);
    }
}
