/*
 * Collects unrelated static helpers: copying byte packets into list or queue buffers, converting
 * between DateTime and millisecond timestamps, building random digit strings, mapping objects to
 * and from DataTable rows by property name through reflection, searching a WPF visual tree,
 * granting a user full control of a folder, and testing a double for a fractional part. None of
 * them keeps state between calls.
 */
using SelreLin.Untiy.LogExt;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Windows;
using System.Windows.Media;

namespace SelreLin.Untiy.UtilsExt
{
    public class Utils
    {

        private static char[] constant =
       {
          '0','1','2','3','4','5','6','7','8','9'
        };

        /// <summary>
        /// Adds a new inner list and copies ls1 into it byte by byte, so later changes to ls1 leave
        /// the stored packet as it is; an empty ls1 still adds an empty entry.
        /// </summary>
        public static void CopyList(List<byte> ls1, List<List<byte>> ls2)
        {
            ls2.Add(new List<byte>());
            foreach (byte b in ls1)
            {
                ls2[ls2.Count - 1].Add(b);
            }
        }

        public static void CopyQueue(List<byte> ls1, Queue<List<byte>> ls2)
        {
            // The copy is built in full before Enqueue, so the queue never holds a partly filled
            // packet.
            List<byte> list = new List<byte>();
            foreach (byte b in ls1)
            {
                list.Add(b);
            }
            ls2.Enqueue(list);
        }

        /// <summary>
        ///将 Datetime 转换成 timeStamp
        /// </summary>
        /// <param name="time"> 时间 </param>
        /// <returns>时间戳字符串</returns>
        public static String GetTimeStamp(DateTime time)
        {
            return ConvertDateTimeToInt(time).ToString();
        }

        /// <summary>
        /// 时间转时间戳Timestamp（单位：毫秒）
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static long ConvertDateTimeToInt(DateTime time)
        {
            //时间戳Timestamp（单位：毫秒）
            System.DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1, 0, 0, 0, 0));
            // Ticks are 100-nanosecond units, so dividing by 10000 gives milliseconds; one second
            // after the epoch is 10,000,000 ticks, which gives 1000. The epoch is shifted to local
            // time, and the argument's Kind is not checked.
            long t = (time.Ticks - startTime.Ticks) / 10000;   //除10000调整为13位
            return t;
        }

        /// <summary>
        /// The reverse of ConvertDateTimeToInt: appending four zeros turns milliseconds into ticks,
        /// so "1000" becomes 10,000,000 ticks, one second after the local epoch. Text that is not
        /// digits makes long.Parse throw.
        /// </summary>
        private DateTime ConvertStringToDateTime(string timeStamp)
        {
            DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            long lTime = long.Parse(timeStamp + "0000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dtStart.Add(toNow);
        }

        /// <summary>
        /// 生成指定长度的随机数
        /// </summary>
        /// <param name="Length"></param>
        /// <returns></returns>
        public static string GenerateRandomNumber(int Length)
        {
            // The capacity of 10 is only a starting size, and a Length of zero or less returns an
            // empty string.
            StringBuilder newRandom = new StringBuilder(10);
            Random rd = new Random();
            for (int i = 0; i < Length; i++)
            {
                newRandom.Append(constant[rd.Next(10)]);
            }
            return newRandom.ToString();
        }


        /// <summary>
        /// IList 转DataTable
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static System.Data.DataTable ListToDataTable(IList list)
        {
            System.Data.DataTable result = new System.Data.DataTable();
            if (list.Count > 0)
            {
                // Columns come from the first item's runtime type, and every item is read with
                // those same properties. An empty list returns a table with no columns.
                PropertyInfo[] propertys = list[0].GetType().GetProperties();
                foreach (PropertyInfo pi in propertys)
                {
                    Type colType = pi.PropertyType;
                    // DataTable columns cannot use Nullable<T>, so an int? property becomes an int
                    // column.
                    if ((colType.IsGenericType) && (colType.GetGenericTypeDefinition() == typeof(Nullable<>)))
                    {
                        colType = colType.GetGenericArguments()[0];
                    }
                    result.Columns.Add(pi.Name, colType);
                }

                for (int i = 0; i < list.Count; i++)
                {
                    ArrayList tempList = new ArrayList();
                    foreach (PropertyInfo pi in propertys)
                    {
                        object obj = pi.GetValue(list[i], null);
                        tempList.Add(obj);
                    }
                    object[] array = tempList.ToArray();
                    result.LoadDataRow(array, true);
                }
            }
            return result;
        }

        /// <summary>
        /// 查找指定类型的子对象集合
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static List<T> GetChildObjects<T>(DependencyObject obj, Type typename) where T : FrameworkElement
        {
            DependencyObject child = null;
            List<T> childList = new List<T>();

            // The search is depth-first: each child is tested and then its subtree is searched, so
            // parents come before their descendants in the result.
            for (int i = 0; i <= VisualTreeHelper.GetChildrenCount(obj) - 1; i++)
            {
                child = VisualTreeHelper.GetChild(obj, i);

                // The type must equal typename exactly, so subclasses of typename are skipped even
                // though they pass the is T test.
                if (child is T && ((T)child).GetType() == typename)
                {
                    childList.Add((T)child);
                }
                childList.AddRange(GetChildObjects<T>(child, typename));
            }
            return childList;
        }

        /// <summary>
        /// 查找指定名称的子对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static T GetChildObject<T>(DependencyObject obj, string name) where T : FrameworkElement
        {
            DependencyObject child = null;
            T grandChild = null;
            for (int i = 0; i <= VisualTreeHelper.GetChildrenCount(obj) - 1; i++)
            {
                child = VisualTreeHelper.GetChild(obj, i);

                // A null or empty name never matches, so the whole tree is searched and null is
                // returned. Otherwise the first match in depth-first order is returned.
                if (child is T && (((T)child).Name == name && !string.IsNullOrEmpty(name)))
                {
                    return (T)child;
                }
                else
                {
                    grandChild = GetChildObject<T>(child, name);
                    if (grandChild != null)
                        return grandChild;
                }
            }
            return null;
        }
        /// <summary>
        /// 转换DataTable 到List<T>
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static List<T> ToDataList<T>(DataTable dt)
        {
            var list = new List<T>();
            // Columns are matched to public properties by exact, case-sensitive name. Columns with
            // no matching property are skipped, and properties with no column, like DBNull cells,
            // keep their default values.
            var plist = new List<PropertyInfo>(typeof(T).GetProperties());
            foreach (DataRow item in dt.Rows)
            {
                T s = Activator.CreateInstance<T>();
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    PropertyInfo info = plist.Find(p => p.Name == dt.Columns[i].ColumnName);
                    if (info != null)
                    {
                        try
                        {
                            if (!Convert.IsDBNull(item[i]))
                            {
                                object v = null;
                                // Convert.ChangeType cannot target Nullable<T>, so the underlying
                                // type is used; a cell holding 5L for an int? property becomes int
                                // 5.
                                if (info.PropertyType.ToString().Contains("System.Nullable"))
                                {
                                    v = Convert.ChangeType(item[i], Nullable.GetUnderlyingType(info.PropertyType));
                                }
                                else
                                {
                                    v = Convert.ChangeType(item[i], info.PropertyType);
                                }
                                info.SetValue(s, v, null);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any conversion failure stops the whole load with a new exception
                            // that names the property; only the inner exception's message is kept.
                            throw new Exception("字段[" + info.Name + "]转换出错," + ex.Message);
                        }
                    }
                }
                list.Add(s);
            }
            return list;
        }


        /// <summary>
        /// 对文件夹授权
        /// </summary>
        /// <param name="user"></param>
        /// <param name="folder"></param>
        /// <returns></returns>
        public static bool SetAccess(string user, string folder)
        {
            // The first rule covers the folder itself only; Set replaces this user's existing
            // allow rules on the folder's in-memory access list.
            FileSystemAccessRule accessRule = new FileSystemAccessRule(user, FileSystemRights.FullControl, InheritanceFlags.None, PropagationFlags.NoPropagateInherit, AccessControlType.Allow);
            DirectoryInfo dInfo = new DirectoryInfo(folder);
            DirectorySecurity dSecurity = dInfo.GetAccessControl(AccessControlSections.Access);
            bool isModified = false;
            dSecurity.ModifyAccessRule(AccessControlModification.Set, accessRule, out isModified);

            if (!isModified)
                return false;

            // The second rule is added rather than set and is inherit-only, so it covers
            // subfolders and files but not the folder itself.
            accessRule = new FileSystemAccessRule(user, FileSystemRights.FullControl, InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.InheritOnly, AccessControlType.Allow);
            dSecurity.ModifyAccessRule(AccessControlModification.Add, accessRule, out isModified);

            if (!isModified)
                return false;

            // Only this call writes the access list to the folder. Exceptions from a missing
            // folder or denied access reach the caller.
            dInfo.SetAccessControl(dSecurity);

            return true;
        }

        /// <summary>
        /// 是否是小数判断
        /// </summary>
        /// <param name="num"></param>
        /// <returns> True：表示小数,False:表示整数</returns>
        public static bool IsDecimal(double num)
        {
            // Subtracts the truncated value: 2.5 - 2 = 0.5 gives true, -2.5 - (-2) = -0.5 gives
            // true, and 3.0 - 3 = 0 gives false. NaN and the infinities give true because the
            // difference is NaN.
            return num - System.Math.Truncate(num) == 0 ? false : true;
        }
    }
}
