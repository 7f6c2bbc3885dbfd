/*
 * Maintains the SQLite MacInfo table, where each row has a field, position, number and label. Rows
 * are read in full, by field, or as distinct fields. Inserts and the full wipe accept an optional
 * connection and transaction. With none given they run through SQLiteHelper on their own
 * connection. With one given they join the caller's transaction, so a wipe followed by many
 * inserts can be committed or rolled back as one batch.
 */
using SelreLin.Data.Core.IDataService;
using SelreLin.Data.Core.DataProvider;
using SelreLin.Model.DataContext;
using System.Data;
using System.Data.SQLite;
using System.Linq;

namespace SelreLin.Data.Core.DataService
{
    public class MacInfoService : IMacInfoService
    {
        /// <summary>
        /// 添加数据
        /// </summary>
        /// <param name="macInfoModel"></param>
        /// <returns></returns>
        public int AddMacInfoList(MacInfoModel macInfoModel, SQLiteConnection conn = null, SQLiteTransaction transaction = null)
        {
            // The four reserve columns are always written as empty strings.
            var sql = string.Format("insert into MacInfo (MacField, MacPosition, MacNum, MacLabel," +
                "MacReserve,Reserve,Reserve1,Reserve2) values " +
                "('{0}', '{1}', '{2}', '{3}','{4}','{5}','{6}','{7}');",
                SqlValue.Escape(macInfoModel.MacField),SqlValue.Escape(macInfoModel.MacPosition),
                SqlValue.Escape(macInfoModel.MacNum),SqlValue.Escape(macInfoModel.MacLabel), "","","","");
            // Passing conn switches to ExecuteOneQuery on that connection with the given
            // transaction. A transaction passed without a connection is ignored.
            return conn == null ? SQLiteHelper.ExecuteNonQuery(sql, CommandType.Text) : SQLiteHelper.ExecuteOneQuery(sql, conn, transaction);
        }
        /// <summary>
        /// 删除macinfo数据
        /// </summary>
        /// <returns></returns>
        public int DelMacInfo(SQLiteConnection conn = null, SQLiteTransaction transaction = null)
        {
            // Deletes all rows, then resets the AUTOINCREMENT counter for MacInfo in
            // sqlite_sequence. The next insert then gets id 1 again. If the table has no counter
            // row, the update changes nothing.
            var sql = "delete from MacInfo;update sqlite_sequence set seq ='0' where name ='MacInfo'";
            return conn == null ? SQLiteHelper.ExecuteNonQuery(sql, CommandType.Text) : SQLiteHelper.ExecuteOneQuery(sql, conn, transaction);
        }

        /// <summary>
        /// 得到不重复mac
        /// </summary>
        /// <returns></returns>
        public DataTable GetDistinctMacInfo()
        {
            var sql = "select distinct MacField from MacInfo";
            return SQLiteHelper.ExecuteDataSet(sql, CommandType.Text).Tables[0];
        }

        /// <summary>
        /// 得到macinfoList
        /// </summary>
        /// <returns></returns>
        public DataTable GetMacInfo()
        {
            // Rows of the same MacField come out next to each other.
            var sql = "select * from MacInfo order by MacField";
            return SQLiteHelper.ExecuteDataSet(sql, CommandType.Text).Tables[0];
        }

        /// <summary>
        ///通过MacField 得到MacInfo
        /// </summary>
        /// <param name="macField"></param>
        /// <returns></returns>
        public DataTable GetMacInfoByMacField(string macField)
        {
            var sql = "select * from MacInfo where MacField = '" + SqlValue.Escape(macField) + "'";
            return SQLiteHelper.ExecuteDataSet(sql, CommandType.Text).Tables[0];
        }

        /// <summary>
        /// 编辑MacInfo数据
        /// </summary>
        /// <param name="macInfoModel"></param>
        /// <returns></returns>
        public int UpdateMacInfo(MacInfoModel macInfoModel)
        {
            // The row is chosen by MacID, which is placed unquoted, so its text must be numeric.
            // If no row has that id, 0 rows change.
            var sql = string.Format("UPDATE MacInfo SET MacField = '{0}'," +
                "MacPosition = '{1}', MacNum = '{2}'," +
                "MacLabel = '{3}' where MacID = {4};",
                SqlValue.Escape(macInfoModel.MacField), SqlValue.Escape(macInfoModel.MacPosition),
                SqlValue.Escape(macInfoModel.MacNum), SqlValue.Escape(macInfoModel.MacLabel)
                ,SqlValue.Escape(macInfoModel.MacID)
                );
            return SQLiteHelper.ExecuteNonQuery(sql, CommandType.Text);
        }
    }
}
