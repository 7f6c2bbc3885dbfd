/*
 * Stores stage names in the Stage table, tagged by language. InfoStage writes "ZH" when the
 * CurrentLanguage setting is "ZH" and "ENG" otherwise, and SelectStage filters on the same rule,
 * so a stage is listed only while its language is current. The name-based insert and delete run
 * inside the caller's transaction, while the delete by ID and the select run on their own.
 */
using SelreLin.Data.Core.DataProvider;
using SelreLin.Data.Core.IDataService;
using SelreLin.Untiy.UtilsExt;
using System;
using System.Data;
using System.Data.SQLite;
using System.Linq;

namespace SelreLin.Data.Core.DataService
{
    public class StagerInfoService:IStagerInfoService
    {


        public int DelStage(string name, SQLiteConnection conn, SQLiteTransaction transaction)
        {
            // Doubling each single quote keeps a name such as O'Neil a valid SQL literal, and a
            // null name becomes empty text, which matches stages with an empty StageName.
            string sql = string.Format("DELETE FROM Stage WHERE StageName = '{0}'", (name ?? string.Empty).Replace("'", "''"));
            return SQLiteHelper.ExecuteOneQuery(sql, conn, transaction);
        }

        public int DelStageWhere(int id)
        {
            string sql = string.Format("delete FROM Stage where ID='{0}'", id);
            return SQLiteHelper.ExecuteNonQuery(sql, CommandType.Text);
        }

        /// <summary>
        /// Inserts StageName, escaped in the same way as DelStage, under the language that
        /// SelectStage reads, within the caller's transaction.
        /// </summary>
        public int InfoStage(string name, SQLiteConnection conn, SQLiteTransaction transaction)
        {
            string sql = string.Format("insert into Stage (StageName, language) values ( '{0}', @language);", (name ?? string.Empty).Replace("'", "''"));
            return SQLiteHelper.ExecuteNonQuery(sql, new[] { new SQLiteParameter("@language", IOUtils.GetVaule("CurrentLanguage") == "ZH" ? "ZH" : "ENG") }, conn, transaction);
        }

        public DataTable SelectStage()
        {
            if (IOUtils.GetVaule("CurrentLanguage") == "ZH")
            {
                // Rows come back newest first, in descending ID order.
                string sql = "select * from Stage where language = 'ZH' order by ID desc";
                return SQLiteHelper.ExecuteDataSet(sql, CommandType.Text).Tables[0];
            }
            else {
                string sql = "select * from Stage where language = 'ENG' order by ID desc";
                return SQLiteHelper.ExecuteDataSet(sql, CommandType.Text).Tables[0];

            }
            

        }
    }
}
