/*
 * Adds, deletes and lists url and supplier rows in the WTUDPUrl table through SQLiteHelper, each
 * call on its own command with no caller transaction.
 */
using SelreLin.Data.Core.DataProvider;
using SelreLin.Data.Core.IDataService;
using System;
using System.Data;
using System.Linq;

namespace SelreLin.Data.Core.DataService
{
    public class WTUDPUrlService : IWTUDPUrlService
    {
        /// <summary>
        /// 添加WTUDP URL记录
        /// </summary>
        /// <returns></returns>
        public int AddWTUDPUrl(string url,string supplier)
        {
            // Before either value is placed in its SQL literal, its quotes are doubled and null
            // becomes empty text.
            var sql = $"insert into WTUDPUrl(url, supplier) values('{(url ?? string.Empty).Replace("'", "''")}', '{(supplier ?? string.Empty).Replace("'", "''")}');";

            object obj = SQLiteHelper.ExecuteScalar(sql, CommandType.Text);

            // A null scalar result yields 0; otherwise the value's text is parsed as an int, and
            // int.Parse throws if that text is not numeric.
            if (obj == null) { return 0; }

            return int.Parse(obj.ToString());
        }

        /// <summary>
        /// 删除WTUDP URL记录
        /// </summary>
        /// <returns></returns>
        public void DeleteWTUDPUrl(string url)
        {
            var sql = $"DELETE FROM WTUDPUrl WHERE url = '{(url ?? string.Empty).Replace("'", "''")}'";
            SQLiteHelper.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 查询所有WTUDPUrl记录
        /// </summary>
        /// <returns></returns>
        public DataTable GetWTUDPUrl()
        {
            var sql = "select * from WTUDPUrl";

            return SQLiteHelper.ExecuteDataSet(sql, CommandType.Text).Tables[0];
        }



    }
}
