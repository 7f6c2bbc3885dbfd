/*
 * Keeps contests and their weight-class rows in two SQLite tables, Contest and Contest_Weight.
 * Contest_Weight rows point to their contest by its name in the Contest column. Most methods run
 * on their own connection through SQLiteHelper. The two delete methods that take a connection and
 * transaction run inside the caller's transaction, so a contest and its weight rows can be removed
 * in one commit.
 */
using SelreLin.Data.Core.IDataService;
using SelreLin.Data.Core.DataProvider;
using System;
using System.Linq;
using System.Data;
using System.Data.SQLite;
using SelreLin.Model.DataContext;

namespace SelreLin.Data.Core.DataService
{
    public class ContestWeightService:IContestWeightService
    {
        public DataTable SelContestWeight()
        {
            string strSql = $"select * from Contest_Weight ";

            return SQLiteHelper.ExecuteDataSet(strSql, CommandType.Text).Tables[0];
        }
        public DataTable SelContest()
        {
            string strSql = $"select * from Contest";

            return SQLiteHelper.ExecuteDataSet(strSql, CommandType.Text).Tables[0];
        }

        /// <summary>
        /// Returns how many contests have exactly this name. For example, 0 means the name is not
        /// used yet and 1 means one row has it.
        /// </summary>
        public int SelcContestInfo(string name)
        {
            string strSql = $"select count(*) from Contest where ContestName = '{SqlValue.Escape(name)}'";
            return Convert.ToInt32(SQLiteHelper.ExecuteScalar(strSql, CommandType.Text));
        }

        public int AddContest(string name)
        {
            string strSql = $"insert into Contest (ContestName) values ('{SqlValue.Escape(name)}')";
            return SQLiteHelper.ExecuteNonQuery(strSql, CommandType.Text);
        }
        /// <summary>
        /// All six values are stored as quoted text, whatever their types in WeightContent.
        /// </summary>
        public int AddContestWei(WeightContent ali)
        {
            string strSql = $"insert into Contest_Weight (Contest, Gender, Weight, Bl, Hl, Pl) values ('{SqlValue.Escape(ali.Contest)}','{SqlValue.Escape(ali.Gender)}','{SqlValue.Escape(ali.Weight)}','{SqlValue.Escape(ali.Bl)}','{SqlValue.Escape(ali.Hl)}','{SqlValue.Escape(ali.Pl)}')";
            return SQLiteHelper.ExecuteNonQuery(strSql, CommandType.Text);
        }



        /// <summary>
        /// Deletes every weight row of one contest on the caller's connection. Nothing is committed
        /// here, because the caller's transaction decides that.
        /// </summary>
        public int DelContestWei(string Contest,SQLiteConnection conn, SQLiteTransaction transaction)
        {   string strSql = $"delete FROM Contest_Weight where Contest='{SqlValue.Escape(Contest)}'";
            return SQLiteHelper.ExecuteOneQuery(strSql, conn, transaction);
        }
        /// <summary>
        /// Matches on ContestName, the same value that Contest_Weight rows keep in their Contest
        /// column.
        /// </summary>
        public int DelContesti(string Contest, SQLiteConnection conn, SQLiteTransaction transaction)
        {
            string strSql = $"delete FROM Contest where ContestName='{SqlValue.Escape(Contest)}'";
            return SQLiteHelper.ExecuteOneQuery(strSql, conn, transaction);
        }

        public DataTable SelContestWeightWhere(string Contest)
        {
            string strSql = $"select * from Contest_Weight where Contest='{SqlValue.Escape(Contest)}'";
            return SQLiteHelper.ExecuteDataSet(strSql, CommandType.Text).Tables[0];
        }

        /// <summary>
        /// This overload removes one row by id on its own connection, outside any transaction.
        /// </summary>
        public int DelContestWei(int id)
        {
            string strSql = $"delete FROM Contest_Weight where id='{id}'";
            return SQLiteHelper.ExecuteNonQuery(strSql, CommandType.Text);
        }

        public DataTable SelContWeiWhere(string Contest, string Gender)
        {
            string strSql = $"select * from Contest_Weight where Contest='{SqlValue.Escape(Contest)}' and Gender='{SqlValue.Escape(Gender)}'";
            return SQLiteHelper.ExecuteDataSet(strSql, CommandType.Text).Tables[0];
        }

        /// <summary>
        /// Grouping without an aggregate gives one row per contest. In SQLite the other columns
        /// come from an arbitrary row of that group.
        /// </summary>
        public DataTable SelContestWeighgroup()
        {
            string strSql = $"select * from Contest_Weight group by Contest";
            return SQLiteHelper.ExecuteDataSet(strSql, CommandType.Text).Tables[0];
        }

    }
}
