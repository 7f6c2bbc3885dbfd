/*
 * Adds, deletes and lists URL strings in the SQLite OvrUrl table through SQLiteHelper.
 */
using SelreLin.Data.Core.IDataService;
using SelreLin.Data.Core.DataProvider;
using System.Data;
using System.Linq;

namespace SelreLin.Data.Core.DataService
{
    public class OvrUrlService:IOvrUrlService
    {
        public int AddOvrUrl(string url)
        {

            string strSql = $"insert into OvrUrl(url) values('{SqlValue.Escape(url)}');";
            // A null scalar gives 0. Any other value is parsed as an int, and a non-numeric value
            // would throw.
            object value = SQLiteHelper.ExecuteScalar(strSql, CommandType.Text);
            if (value == null)
            {
                return 0;
            }
            else
            {
                return int.Parse(value.ToString());
            }
        }

        public void DeleteOvrUrl(string ovrUrl)
        {
            // This removes every row whose url equals the given text. The affected-row count is
            // not returned.
            string strSql = $"DELETE FROM OvrUrl WHERE url = '{SqlValue.Escape(ovrUrl)}'";
            SQLiteHelper.ExecuteNonQuery(strSql);
        }

        public DataTable GetOvrUrl()
        {
            string strSql = string.Format("select * from OvrUrl");
            return SQLiteHelper.ExecuteDataSet(strSql, CommandType.Text).Tables[0];
        }
    }
}
