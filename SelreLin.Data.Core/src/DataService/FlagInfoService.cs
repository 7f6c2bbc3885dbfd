/*
 * Stores and looks up flag entries in the SQLite Flag2024Info table. Each entry has a name, an
 * abbreviation and a file path. Lookups go by the abbreviation, either as a prefix or as an exact
 * match, and every method opens its own connection through SQLiteHelper.
 */
using SelreLin.Data.Core.IDataService;
using SelreLin.Data.Core.DataProvider;
using SelreLin.Model.DataContext;
using System;
using System.Data;
using System.Linq;

namespace SelreLin.Data.Core.DataService
{
    public class FlagInfoService : IFlagInfoService
    {
        public int DelFlagWhere(int id)
        {
            string strSql = string.Format("delete FROM Flag2024Info where id='{0}'", id);
            return SQLiteHelper.ExecuteNonQuery(strSql, CommandType.Text);
        }

        public DataTable GetFlagInfo()
        {
            // Newest rows come first because of the descending ID order.
            string strSql = string.Format("select * from Flag2024Info order by ID desc");
            return SQLiteHelper.ExecuteDataSet(strSql, CommandType.Text).Tables[0];
        }

        /// <summary>
        /// Prefix search: "CH" matches "CHN" and "CHI". Only quotes are escaped, so '%' or '_'
        /// typed by the user still act as wildcards. SQLite LIKE also ignores ASCII case by
        /// default.
        /// </summary>
        public DataTable LikeFlagInfo(string FlagText)
        {
            string strSql = string.Format("select * from Flag2024Info where FlagNameAbbr like '{0}%'", SqlValue.Escape(FlagText));
            return SQLiteHelper.ExecuteDataSet(strSql, CommandType.Text).Tables[0];
        }

        public DataTable LikeFlagWhere(string FlagText)
        {
            string strSql = string.Format("select * from Flag2024Info where FlagNameAbbr = '{0}'", SqlValue.Escape(FlagText));
            return SQLiteHelper.ExecuteDataSet(strSql, CommandType.Text).Tables[0];
        }

        /// <summary>
        /// Returns how many rows have exactly this abbreviation. A count of 0 means it is free to
        /// add.
        /// </summary>
        public int SelcFlagInfo(string FlagText)
        {
            string strSql = string.Format("select count(*) from Flag2024Info where FlagNameAbbr = '{0}'", SqlValue.Escape(FlagText));
            return Convert.ToInt32(SQLiteHelper.ExecuteScalar(strSql, CommandType.Text));
        }
        public int AddFlagInfo(FlagInfo ali)
        {
            // The model's path property is written to the FlagPath column.
            string strSql = string.Format("insert into Flag2024Info (FlagName,FlagNameAbbr,FlagPath) values ('{0}','{1}','{2}')",
               SqlValue.Escape(ali.FlagName), SqlValue.Escape(ali.FlagNameAbbr), SqlValue.Escape(ali.path));
            return SQLiteHelper.ExecuteNonQuery(strSql, CommandType.Text);
        }
    }
}
