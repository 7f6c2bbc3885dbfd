/*
 * Records individual matches in the SQLite PersonalMatch table and reads rows from
 * PersonalMatch_Already. The insert and the delete both run on the caller's connection and
 * transaction. A match can therefore be replaced or created together with other writes and
 * committed once.
 */
using SelreLin.Data.Core.IDataService;
using SelreLin.Data.Core.DataProvider;
using SelreLin.Model.AppModel;
using System;
using System.Data;
using System.Linq;
using System.Data.SQLite;

namespace SelreLin.Data.Core.DataService
{
    public class PersonalMatch : IPersonalMatch
    {
        /// <summary>
        /// Unlike the other services, this insert binds SQLiteParameters instead of formatting
        /// values into the SQL. The trailing "select last_insert_rowid()" in the same command makes
        /// ExecuteScalar return the rowid of the new row, which is parsed to int.
        /// </summary>
        public int AddPersonalMatch(ChuanPerMat PerMat, SQLiteConnection conn, SQLiteTransaction transaction)
        {

            // Both start and end time are set to today's date as yyyy-MM-dd. MatchWinner and
            // d_MatchName start as empty strings.
            object value = SQLiteHelper.ExecuteScalar("insert into PersonalMatch (p_id, MatchNumber, MatchStartTime, MatchEndTime, d_Phase, Gender, d_Contest, d_Weight, " +
                "BlueAthleteID,BlueAthleteName, BlueAthleteFlag,RedAthleteID,RedAthleteName,RedAthleteFlag, " +
                "BlueAthleteFinalScore,RedAthleteFinalScore,MatchWinner,d_MatchWinBy, d_MatchName)" +
                "values (@p_id, @MatchNumber, @MatchStartTime, @MatchEndTime, @d_Phase, @Gender, @d_Contest, @d_Weight, @BlueAthleteID, @BlueAthleteName, @BlueAthleteFlag," +
                "@RedAthleteID,@RedAthleteName,@RedAthleteFlag,@BlueAthleteFinalScore,@RedAthleteFinalScore,@MatchWinner,@d_MatchWinBy, @d_MatchName); select last_insert_rowid();", conn,
                 new SQLiteParameter[] {
                 new SQLiteParameter("@p_id", null),
                 new SQLiteParameter("@MatchNumber", PerMat.MatchNumber),
                 new SQLiteParameter("@MatchStartTime", DateTime.Now.ToString("yyyy-MM-dd")),
                 new SQLiteParameter("@MatchEndTime", DateTime.Now.ToString("yyyy-MM-dd")),
                 new SQLiteParameter("@d_Phase", PerMat.d_Phase),
                 new SQLiteParameter("@Gender", PerMat.Gender),
                 new SQLiteParameter("@d_Contest", PerMat.d_Contest),
                 new SQLiteParameter("@d_Weight", PerMat.d_Weight),
                 new SQLiteParameter("@BlueAthleteID", PerMat.BlueAthleteID),
                 new SQLiteParameter("@BlueAthleteName", PerMat.BlueAthleteName),
                 new SQLiteParameter("@BlueAthleteFlag", PerMat.BlueAthleteFlag),
                 new SQLiteParameter("@RedAthleteID", PerMat.RedAthleteID),
                 new SQLiteParameter("@RedAthleteName", PerMat.RedAthleteName),
                 new SQLiteParameter("@RedAthleteFlag", PerMat.RedAthleteFlag),
                 new SQLiteParameter("@BlueAthleteFinalScore", DbType.AnsiString),
                 new SQLiteParameter("@RedAthleteFinalScore", DbType.AnsiString),
                 new SQLiteParameter("@MatchWinner", ""),
                 new SQLiteParameter("@d_MatchWinBy", DbType.AnsiString),
                 new SQLiteParameter("@d_MatchName", "") }, transaction);
            return int.Parse(value.ToString());
        }

        /// <summary>
        /// Removes every row with this match number, within the caller's transaction.
        /// </summary>
        public int DelPersonalMatch(string matchnumber, SQLiteConnection conn, SQLiteTransaction transaction)
        {
            string strSql = $"delete FROM PersonalMatch where MatchNumber='{SqlValue.Escape(matchnumber)}'";
            return SQLiteHelper.ExecuteOneQuery(strSql, conn, transaction);
        }

        /// <summary>
        /// Looks up the pid column in PersonalMatch_Already, a different table from the one the
        /// insert writes.
        /// </summary>
        public DataTable LikeFlagWhere(int pid)
        {
            string strSql = string.Format("select * from PersonalMatch_Already WHERE pid = '{0}'", pid);
            return SQLiteHelper.ExecuteDataSet(strSql, CommandType.Text).Tables[0];
        }
    }
}
