/*
 * Stores and reads per-bout event log rows in the PMatchLog table, keyed by p_id. AddMatchLog runs
 * inside the caller's connection and transaction and leaves commit to the caller. The delete and
 * the select go through SQLiteHelper's own connection.
 */
using SelreLin.Data.Core.DataProvider;
using SelreLin.Data.Core.IDataService;
using System.Data;
using System.Data.SQLite;
using SelreLin.Model.AppModel;

namespace SelreLin.Data.Core.DataService
{
    public class PMatchLogService : IPMatchLogService
    {
        /// <summary>
        /// The caller must build one parameter for each of the fifteen placeholders, id included.
        /// The returned count is whatever SQLiteHelper.ExecuteNonQuery reports for the insert.
        /// </summary>
        public int AddMatchLog(int pid, SQLiteParameter[] para, SQLiteConnection conn, SQLiteTransaction transaction)
        {
            string strSql =
                "insert into PMatchLog (id, p_id, EventTime, Round, RoundTime, Type,JudgeNumber, JudgePoints, EquHitType, EquHitLevel, FootLR, BlueScore, RedScore, Score, NotRfid) " +
                "values (@id, @p_id, @EventTime, @Round, @RoundTime, @Type,@JudgeNumber, @JudgePoints, @EquHitType, @EquHitLevel,@FootLR,@BlueScore,@RedScore,@Score, @NotRfid)";
            return SQLiteHelper.ExecuteNonQuery(strSql, para, conn, transaction);
        }
        public int DelPMatchLog(int pid)
        {
            // Removes every log row of one bout at once.
            string strSql = string.Format("delete FROM PMatchLog where p_id={0}", pid);
            return SQLiteHelper.ExecuteNonQuery(strSql, CommandType.Text);
        }
        public DataTable SelectMatchLogByPid(int pid)
        {
            // Returns the first table of the result set. There is no ORDER BY, so the row order is
            // not guaranteed.
            string strSql = string.Format("select * from PMatchLog WHERE p_id = '{0}'", pid);
            return SQLiteHelper.ExecuteDataSet(strSql, CommandType.Text).Tables[0];
        }
    }
}
