/*
 * Writes and reads final bout results in the PersonalMatchResult table. AddPersonalMatchResult
 * takes pid, the winner colour and the win method from the caller, and every other column from
 * MatchRoundRuleDetermineContext.Instance.matchResult. That shared state must therefore hold the
 * finished bout before the call. Deletes and lookups either use SQLiteHelper directly or go
 * through a private helper that commits on its own connection.
 */
using SelreLin.Data.Core.DataProvider;
using SelreLin.Data.Core.IDataService;

using System;
using System.Data;
using SelreLin.Untiy.StateExt;
using SelreLin.Untiy.UtilsExt;
using SelreLin.Untiy.LogExt;
using System.Data.SQLite;

namespace SelreLin.Data.Core.DataService
{
    public class PersonalMatchResult : IPersonalMatchResult
    {


        /// <summary>
        /// Returns the id of the new result row, or 0 if anything fails. Parse errors and SQL
        /// errors are caught, rolled back and logged rather than thrown. The local p_id holds that
        /// row id, not the value written to the p_id column.
        /// </summary>
        public int AddPersonalMatchResult(int pid, string temp_winner, string temp_winby)
        {
            // 0 remains the result on every failure path, so callers must treat 0 as meaning no
            // row was written.
            int p_id = 0;
            var conn = SQLiteHelper.GetCon();
            conn.Open();
            using (var transaction = conn.BeginTransaction())
            {
                // Start and end times are stored as text in the current culture's "G" date-time
                // format. Final scores, video quotas and MaxGamJeom are parsed with int.Parse
                // while the parameters are built, so a non-numeric value throws into the catch
                // below before any SQL runs.
                try
                {
                    // The insert and last_insert_rowid() run on the same connection in one batch,
                    // so the id read back belongs to this insert.
                    var objId = SQLiteHelper.ExecuteScalar(
                    "insert into PersonalMatchResult " +
                    "(id,p_id, MatchNumber, MatchStartTime, MatchEndTime, MatchWinnerColor, MatchWinnerName, MatchWinnerId, MatchWinBy," +
                    "BlueAthleteID,BlueAthleteName, BlueAthleteFlag, BlueAthleteFinalScore, BlueVideoQuota, RedAthleteID, RedAthleteName, RedAthleteFinalScore, RedAthleteFlag, RedVideoQuota, MaxGamJeom, " +
                    "BHScore, BodyLevel, HeadLevel, PunchHitLevel, Phase, Contest, Weight, Gender) values " +
                    "(@id,@p_id, @MatchNumber, @MatchStartTime, @MatchEndTime, @MatchWinnerColor, @MatchWinnerName, @MatchWinnerId, @MatchWinBy,@BlueAthleteID, @BlueAthleteName,@BlueAthleteFlag, @BlueAthleteFinalScore, @BlueVideoQuota,@RedAthleteID, @RedAthleteName, @RedAthleteFinalScore, @RedAthleteFlag, @RedVideoQuota, @MaxGamJeom,@BHScore, @BodyLevel, @HeadLevel, @PunchHitLevel, @Phase, @Contest, @Weight, @Gender); select last_insert_rowid();",
                    conn,
                    new SQLiteParameter[]
                    {
                        new SQLiteParameter("@id", null),
                        new SQLiteParameter("@p_id", pid),
                        new SQLiteParameter("@MatchNumber",MatchRoundRuleDetermineContext.Instance.matchResult.MatchNumber),
                        new SQLiteParameter("@MatchStartTime",MatchRoundRuleDetermineContext.Instance.matchResult.StartTime.ToString("G")),
                        new SQLiteParameter("@MatchEndTime",MatchRoundRuleDetermineContext.Instance.matchResult.EndTime.ToString("G")),
                        new SQLiteParameter("@MatchWinnerColor",temp_winner),
                        new SQLiteParameter("@MatchWinnerName",MatchRoundRuleDetermineContext.Instance.matchResult.MatchWinnerName),
                        new SQLiteParameter("@MatchWinnerId",MatchRoundRuleDetermineContext.Instance.matchResult.MatchWinnerId),
                        new SQLiteParameter("@MatchWinBy",temp_winby),
                        new SQLiteParameter("@BlueAthleteID",MatchRoundRuleDetermineContext.Instance.matchResult.BlueAthleteID),
                        new SQLiteParameter("@BlueAthleteName",MatchRoundRuleDetermineContext.Instance.matchResult.BlueAthleteName),
                        new SQLiteParameter("@BlueAthleteFlag",MatchRoundRuleDetermineContext.Instance.matchResult.BlueAthleteFlag),
                        new SQLiteParameter("@BlueAthleteFinalScore",int.Parse(MatchRoundRuleDetermineContext.Instance.matchResult.BlueFinalScore)),
                        new SQLiteParameter("@BlueVideoQuota",int.Parse(MatchRoundRuleDetermineContext.Instance.matchResult.BlueAthleteVideoQuota)),
                        new SQLiteParameter("@RedAthleteID",MatchRoundRuleDetermineContext.Instance.matchResult.RedAthleteID),
                        new SQLiteParameter("@RedAthleteName",MatchRoundRuleDetermineContext.Instance.matchResult.RedAthleteName),
                        new SQLiteParameter("@RedAthleteFinalScore",int.Parse(MatchRoundRuleDetermineContext.Instance.matchResult.RedFinalScore)),
                        new SQLiteParameter("@RedAthleteFlag",MatchRoundRuleDetermineContext.Instance.matchResult.RedAthleteFlag),
                        new SQLiteParameter("@RedVideoQuota",int.Parse(MatchRoundRuleDetermineContext.Instance.matchResult.RedAthleteVideoQuota)),
                        new SQLiteParameter("@MaxGamJeom",int.Parse(MatchRoundRuleDetermineContext.Instance.matchResult.MaxGamJeom)),
                        new SQLiteParameter("@BHScore",MatchRoundRuleDetermineContext.Instance.matchResult.BHScore),
                        new SQLiteParameter("@BodyLevel",MatchRoundRuleDetermineContext.Instance.matchResult.BodyLevel),
                        new SQLiteParameter("@HeadLevel",MatchRoundRuleDetermineContext.Instance.matchResult.HeadLevel),
                        new SQLiteParameter("@PunchHitLevel",MatchRoundRuleDetermineContext.Instance.matchResult.PunchHitLevel),
                        new SQLiteParameter("@Phase",MatchRoundRuleDetermineContext.Instance.matchResult.Phase),
                        new SQLiteParameter("@Contest",MatchRoundRuleDetermineContext.Instance.matchResult.Contest),
                        new SQLiteParameter("@Weight",MatchRoundRuleDetermineContext.Instance.matchResult.Weight),
                        new SQLiteParameter("@Gender",MatchRoundRuleDetermineContext.Instance.matchResult.Gender),
                    },
                    transaction);
                    // Commits first, then converts the scalar from last_insert_rowid into the
                    // returned id.
                    transaction.Commit();
                    p_id = int.Parse(objId.ToString());
                }
                catch (Exception e)
                {
                    // Rolls back the insert and only logs the error, so the method goes on to
                    // return 0.
                    transaction.Rollback();
                    Log.Error(MatchException.GetError(e));

                }
                finally
                {
                    // Closes the connection whether or not the insert succeeded.
                    conn.Close();
                }
            }
            return p_id;
        }
        /// <summary>
        /// Removes every result row with this MatchNumber and commits in its own transaction.
        /// </summary>
        public int DelPersonalMatchResult(string matchnumber)
        {
            string strSql = "delete FROM PersonalMatchResult where MatchNumber=@MatchNumber";
            var para = new SQLiteParameter[]
            {
                new SQLiteParameter("@MatchNumber", matchnumber),
            };
            return ExecuteWithParameters(strSql, para);
        }
        /// <summary>
        /// This overload matches on the id column, which holds the value AddPersonalMatchResult
        /// returns, and it runs through SQLiteHelper without an explicit transaction.
        /// </summary>
        public int DelPersonalMatchResult(int pid)
        {
            string strSql = string.Format("delete FROM PersonalMatchResult where id={0}", pid);
            return SQLiteHelper.ExecuteNonQuery(strSql, CommandType.Text);
        }
        /// <summary>
        /// Returns all result rows in no guaranteed order.
        /// </summary>
        public DataTable GetPersonalMatchResult()
        {
            string strSql = string.Format("select * from PersonalMatchResult");
            return SQLiteHelper.ExecuteDataSet(strSql, CommandType.Text).Tables[0];
        }
        /// <summary>
        /// Looks the row up by id, so callers pass the id AddPersonalMatchResult returned, not a
        /// match number.
        /// </summary>
        public DataTable GetPersonalMatchResultwhere(int matchnumber)
        {
            string strSql = string.Format("select * from PersonalMatchResult where id = '{0}'", matchnumber);
            return SQLiteHelper.ExecuteDataSet(strSql, CommandType.Text).Tables[0];
        }

        /// <summary>
        /// Opens a connection, commits one statement and closes the connection. If the statement
        /// throws, the uncommitted transaction is disposed and rolled back, the connection is
        /// closed in finally, and the exception propagates.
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
