/*
 * Writes and reads the PersonalMatch table, one row per bout with its number, phase, category,
 * athletes, final scores and winner. AddPersonalMatch inserts in its own committed transaction and
 * returns the new row id. UpdatePersonalMatch later fills in times and final scores, addressing
 * the row by p_id within a caller's transaction. The remaining methods read the highest p_id and
 * delete rows by match number.
 */
using SelreLin.Data.Core.DataProvider;
using SelreLin.Data.Core.IDataService;
using System;
using System.Data;
using SelreLin.Model.AppModel;
using SelreLin.Model;
using System.Data.SQLite;

namespace SelreLin.Data.Core.DataService
{
    public class PersonalMatchService : IPersonalMatchService
    {
        /// <summary>
        /// Writes winner and win method at insert time exactly as given. The start and end times
        /// and both final scores can later be replaced by UpdatePersonalMatch.
        /// </summary>
        public int AddPersonalMatch(PersonalMatchModel personalMatch)
        {
            string strSql = "insert into PersonalMatch (MatchNumber, MatchStartTime, MatchEndTime, d_Phase, Gender, d_Contest, d_Weight, BlueAthleteID,BlueAthleteName, BlueAthleteFlag,RedAthleteID,RedAthleteName,RedAthleteFlag, BlueAthleteFinalScore,RedAthleteFinalScore,MatchWinner,d_MatchWinBy,d_MatchName)" +
                "values (@MatchNumber, @MatchStartTime, @MatchEndTime, @d_Phase, @Gender, @d_Contest, @d_Weight, @BlueAthleteID, @BlueAthleteName, @BlueAthleteFlag, @RedAthleteID, @RedAthleteName, @RedAthleteFlag, @BlueAthleteFinalScore, @RedAthleteFinalScore, @MatchWinner, @d_MatchWinBy, @d_MatchName); select last_insert_rowid();";
            var para = new SQLiteParameter[]
            {
                new SQLiteParameter("@MatchNumber", Convert.ToString(personalMatch.MatchNumber)),
                new SQLiteParameter("@MatchStartTime", Convert.ToString(personalMatch.MatchStartTime)),
                new SQLiteParameter("@MatchEndTime", Convert.ToString(personalMatch.MatchEndTime)),
                new SQLiteParameter("@d_Phase", Convert.ToString(personalMatch.d_Phase)),
                new SQLiteParameter("@Gender", Convert.ToString(personalMatch.Gender)),
                new SQLiteParameter("@d_Contest", Convert.ToString(personalMatch.d_Contest)),
                new SQLiteParameter("@d_Weight", Convert.ToString(personalMatch.d_Weight)),
                new SQLiteParameter("@BlueAthleteID", Convert.ToString(personalMatch.BlueAthleteID)), // 蓝方WTFID
                new SQLiteParameter("@BlueAthleteName", Convert.ToString(personalMatch.BlueAthleteName)), // 蓝方姓名
                new SQLiteParameter("@BlueAthleteFlag", Convert.ToString(personalMatch.BlueAthleteFlag)), // 蓝方国家
                new SQLiteParameter("@RedAthleteID", Convert.ToString(personalMatch.RedAthleteID)), // 红方WTFID
                new SQLiteParameter("@RedAthleteName", Convert.ToString(personalMatch.RedAthleteName)), // 紅方姓名
                new SQLiteParameter("@RedAthleteFlag", Convert.ToString(personalMatch.RedAthleteFlag)), // 红方国家
                new SQLiteParameter("@BlueAthleteFinalScore", personalMatch.BlueAthleteFinalScore), // 蓝方总分
                new SQLiteParameter("@RedAthleteFinalScore", personalMatch.RedAthleteFinalScore), // 红方总分
                new SQLiteParameter("@MatchWinner", Convert.ToString(personalMatch.MatchWinner)),
                new SQLiteParameter("@d_MatchWinBy", personalMatch.d_MatchWinBy),
                new SQLiteParameter("@d_MatchName", Convert.ToString(personalMatch.d_MatchName)),
            };
            // SQLite returns last_insert_rowid as a 64-bit integer. Going through ToString and
            // int.Parse converts it to int, and throws OverflowException for ids above
            // int.MaxValue.
            object objId = ExecuteScalarWithParameters(strSql, para);
            return int.Parse(objId.ToString());
        }

        /// <summary>
        /// Follows the same commit-and-close pattern as ExecuteWithParameters but returns the first
        /// column of the first row. SQLiteHelper.ExecuteScalar takes the connection before the
        /// parameters, unlike ExecuteNonQuery.
        /// </summary>
        private static object ExecuteScalarWithParameters(string strSql, SQLiteParameter[] para)
        {
            var conn = SQLiteHelper.GetCon();
            conn.Open();
            try
            {
                using (var transaction = conn.BeginTransaction())
                {
                    var result = SQLiteHelper.ExecuteScalar(strSql, conn, para, transaction);
                    transaction.Commit();
                    return result;
                }
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// On an empty table MAX returns NULL, and the highest id is then 0.
        /// </summary>
        public int GetMaxIdByPersonalMatch()
        {
            string strSql = string.Format("SELECT MAX(p_id) from PersonalMatch"); //最大ID
            object objId = SQLiteHelper.ExecuteScalar(strSql, CommandType.Text);
            // For example, rows with p_id 3 and 8 give 8. Both a missing scalar and DBNull fall
            // back to 0.
            return objId == null || objId == DBNull.Value ? 0 : int.Parse(objId.ToString());
        }

        /// <summary>
        /// Deletes every PersonalMatch row with this MatchNumber and commits on its own connection.
        /// </summary>
        public int DelPersonalMatch(string matchNumber)
        {
            string strSql = "DELETE FROM PersonalMatch WHERE MatchNumber = @MatchNumber";
            var para = new SQLiteParameter[]
            {
                new SQLiteParameter("@MatchNumber", matchNumber),
            };
            return ExecuteWithParameters(strSql, para);
        }

        /// <summary>
        /// Scores and times arrive as strings and are bound as text. Rows are matched on p_id, and
        /// commit or rollback is left to the caller's transaction.
        /// </summary>
        public int UpdatePersonalMatch(int pid, string matchStartTime, string matchEndTime, string blueFinalScore, string redFinalScore, SQLiteConnection conn, SQLiteTransaction transaction)
        {
            string strSql = "UPDATE PersonalMatch SET MatchStartTime = @MatchStartTime, MatchEndTime = @MatchEndTime, BlueAthleteFinalScore = @BlueAthleteFinalScore, RedAthleteFinalScore = @RedAthleteFinalScore where p_id = @p_id";
            var para = new SQLiteParameter[]
            {
                new SQLiteParameter("@p_id",pid),
                new SQLiteParameter("@MatchStartTime",matchStartTime),
                new SQLiteParameter("@MatchEndTime",matchEndTime),
                new SQLiteParameter("@BlueAthleteFinalScore", blueFinalScore),
                new SQLiteParameter("@RedAthleteFinalScore", redFinalScore),
            };
            return SQLiteHelper.ExecuteNonQuery(strSql, para, conn, transaction);
        }

        /// <summary>
        /// Opens a connection, commits one statement and closes the connection in finally. On an
        /// exception the uncommitted transaction is disposed, rolling it back, before the error
        /// propagates.
        /// </summary>
        private static int ExecuteWithParameters(string strSql, SQLiteParameter[] para)
        {
            var conn = SQLiteHelper.GetCon();
            conn.Open();
            try
            {
                using (var transaction = conn.BeginTransaction())
                {
                    int count = SQLiteHelper.ExecuteNonQuery(strSql, para, conn, transaction);
                    transaction.Commit();
                    return count;
                }
            }
            finally
            {
                conn.Close();
            }
        }
    }
}
