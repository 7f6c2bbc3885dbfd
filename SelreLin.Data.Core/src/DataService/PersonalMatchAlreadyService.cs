/*
 * Keeps two SQLite tables of bout setups: PersonalMatch_DownLoad, filled from WebPKMatch objects,
 * and PersonalMatch_Already, which holds bouts set up locally under a pid. Rows reach
 * PersonalMatch_Already in two ways: from a PersonalMatchModel combined with the shared
 * MatchRoundRuleDetermineContext singleton, or from a ChuanPerMat. Every insert here writes status
 * "0", and UpdatePersonalMatchAlreadyById can change it later. Methods without a connection
 * argument either open and commit their own connection through ExecuteWithParameters or call
 * SQLiteHelper directly. Methods that take conn and transaction leave commit and rollback to the
 * caller. UpdatePersonAlread also copies bout identity and names into the PersonalMatch row that
 * shares the same id.
 */
using SelreLin.Data.Core.DataProvider;
using SelreLin.Data.Core.IDataService;
using SelreLin.Model;

using System;
using System.Data;
using System.Data.SQLite;
using SelreLin.Model.AppModel;
using SelreLin.Untiy.Enum;

using SelreLin.Untiy.UtilsExt;
using SelreLin.Untiy.StateExt;
using SelreLin.Untiy.LogExt;

namespace SelreLin.Data.Core.DataService
{
    public class PersonalMatchAlreadyService : IPersonalMatchAlreadyService
    {
        /// <summary>
        /// Maps one WebPKMatch onto a PersonalMatch_DownLoad row. Both weight and d_MatchName take
        /// category.name, and Competitions starts as an empty string. The nested category,
        /// blueAthlete, redAthlete and roundsConfig objects must be non-null, otherwise building
        /// the parameters throws before any SQL runs.
        /// </summary>
        public int AddPersonalMatchDownLoad(WebPKMatch personalMatchModel)
        {
            // The statement lists 32 columns and 32 placeholders, and the parameter array below
            // must name each placeholder exactly. A missing name leaves that value unbound.
            string strSql = "insert into PersonalMatch_DownLoad" +
                "( matchNumber, phase, weight, gender, subCategory, bodyLevel, headLevel,  punchHitLevel, " +
                " blueName, blueWtfId, blueFlagAbbreviation, blueAthleteVideoQuota, " +
                " redName, redWtfId, redFlagAbbreviation, redAthleteVideoQuota, " +
                "differencialScore , paraTkdMatch, " +
                " rounds, roundTimeMinutes, roundTimeSeconds, kyeShiTimeMinutes, kyeShiTimeSeconds, restTimeMinutes, restTimeSeconds, goldenPointEnabled, goldenPointTimeMinutes, goldenPointTimeSeconds , status , d_MatchName,MaxGamJeomLable,Competitions)" +
                "values (@matchNumber, @phase, @weight, @gender, @subCategory, @bodyLevel, @headLevel, @punchHitLevel, @blueName, @blueWtfId, @blueFlagAbbreviation, @blueAthleteVideoQuota, @redName, @redWtfId, @redFlagAbbreviation, @redAthleteVideoQuota, @differencialScore, @paraTkdMatch, @rounds, @roundTimeMinutes, @roundTimeSeconds, @kyeShiTimeMinutes, @kyeShiTimeSeconds, @restTimeMinutes, @restTimeSeconds, @goldenPointEnabled, @goldenPointTimeMinutes, @goldenPointTimeSeconds, @status, @d_MatchName, @MaxGamJeomLable, @Competitions);";

            // Values wrapped in Convert.ToString are bound as text, while the others keep their
            // own .NET type. The same column can therefore receive a different bound type here
            // than in the other inserts in this class.
            var para = new SQLiteParameter[]
            {
                new SQLiteParameter("@matchNumber", Convert.ToString(personalMatchModel.matchNumber)),
                new SQLiteParameter("@phase", Convert.ToString(personalMatchModel.phase)),
                new SQLiteParameter("@weight", Convert.ToString(personalMatchModel.category.name)),
                new SQLiteParameter("@gender", Convert.ToString(personalMatchModel.category.gender)),
                new SQLiteParameter("@subCategory", Convert.ToString(personalMatchModel.category.subCategory)),
                new SQLiteParameter("@bodyLevel", personalMatchModel.category.bodyLevel),
                new SQLiteParameter("@headLevel", personalMatchModel.category.headLevel),
                new SQLiteParameter("@punchHitLevel", Convert.ToString(personalMatchModel.category.punchHitLevel)),
                new SQLiteParameter("@blueName", Convert.ToString(personalMatchModel.blueAthlete.name)),
                new SQLiteParameter("@blueWtfId", Convert.ToString(personalMatchModel.blueAthlete.wtfId)),
                new SQLiteParameter("@blueFlagAbbreviation", personalMatchModel.blueAthlete.flagAbbreviation),
                new SQLiteParameter("@blueAthleteVideoQuota", Convert.ToString(personalMatchModel.blueAthleteVideoQuota)),
                new SQLiteParameter("@redName", Convert.ToString(personalMatchModel.redAthlete.name)),
                new SQLiteParameter("@redWtfId", Convert.ToString(personalMatchModel.redAthlete.wtfId)),
                new SQLiteParameter("@redFlagAbbreviation", personalMatchModel.redAthlete.flagAbbreviation),
                new SQLiteParameter("@redAthleteVideoQuota", personalMatchModel.redAthleteVideoQuota),
                new SQLiteParameter("@differencialScore", Convert.ToString(personalMatchModel.differencialScore)),
                new SQLiteParameter("@paraTkdMatch", personalMatchModel.paraTkdMatch),
                new SQLiteParameter("@rounds", personalMatchModel.roundsConfig.rounds),
                new SQLiteParameter("@roundTimeMinutes", personalMatchModel.roundsConfig.roundTimeMinutes),
                new SQLiteParameter("@roundTimeSeconds", personalMatchModel.roundsConfig.roundTimeSeconds),
                new SQLiteParameter("@kyeShiTimeMinutes", personalMatchModel.roundsConfig.kyeShiTimeMinutes),
                new SQLiteParameter("@kyeShiTimeSeconds", personalMatchModel.roundsConfig.kyeShiTimeSeconds),
                new SQLiteParameter("@restTimeMinutes", personalMatchModel.roundsConfig.restTimeMinutes),
                new SQLiteParameter("@restTimeSeconds", personalMatchModel.roundsConfig.restTimeSeconds),
                new SQLiteParameter("@goldenPointEnabled", Convert.ToString(personalMatchModel.roundsConfig.goldenPointEnabled)),
                new SQLiteParameter("@goldenPointTimeMinutes", personalMatchModel.roundsConfig.goldenPointTimeMinutes),
                new SQLiteParameter("@goldenPointTimeSeconds", personalMatchModel.roundsConfig.goldenPointTimeSeconds),
                new SQLiteParameter("@status", "0"),
                new SQLiteParameter("@d_MatchName", Convert.ToString(personalMatchModel.category.name)),
                new SQLiteParameter("@MaxGamJeomLable", Convert.ToString(personalMatchModel.maxAllowedGamJeoms)),
                new SQLiteParameter("@Competitions", ""),
            };

            // Runs on a fresh connection in its own committed transaction and returns
            // SQLiteHelper's count for the insert.
            return ExecuteWithParameters(strSql, para);
        }
        /// <summary>
        /// Builds a PersonalMatch_Already row from three sources. Bout identity and athletes come
        /// from personalMatchModel. Hit levels, video quotas, differential score, the para flag and
        /// the round count come from the MatchRoundRuleDetermineContext singleton. All timings come
        /// from the roundConfig argument. Even though roundConfig is passed in, rounds is taken
        /// from the singleton's own roundConfig. The singleton must therefore already describe this
        /// bout, or the row mixes values from two sources.
        /// </summary>
        public int AddPersonalMatchAlready(int pid, PersonalMatchModel personalMatchModel, RoundConfig roundConfig)
        {
            // Same column list as the download insert, with pid added at the front, so the two
            // tables stay column-compatible for these fields.
            string strSql = "insert into PersonalMatch_Already" +
                "(pid, matchNumber, phase, weight, gender, subCategory, bodyLevel, headLevel,  punchHitLevel, " +
                " blueName, blueWtfId, blueFlagAbbreviation, blueAthleteVideoQuota, " +
                " redName, redWtfId, redFlagAbbreviation, redAthleteVideoQuota, " +
                "differencialScore , paraTkdMatch, " +
                " rounds, roundTimeMinutes, roundTimeSeconds, kyeShiTimeMinutes, kyeShiTimeSeconds, restTimeMinutes, restTimeSeconds, goldenPointEnabled, goldenPointTimeMinutes, goldenPointTimeSeconds , status , d_MatchName,MaxGamJeomLable,Competitions)" +
                "values (@pid, @matchNumber, @phase, @weight, @gender, @subCategory, @bodyLevel, @headLevel, @punchHitLevel, @blueName, @blueWtfId, @blueFlagAbbreviation, @blueAthleteVideoQuota, @redName, @redWtfId, @redFlagAbbreviation, @redAthleteVideoQuota, @differencialScore, @paraTkdMatch, @rounds, @roundTimeMinutes, @roundTimeSeconds, @kyeShiTimeMinutes, @kyeShiTimeSeconds, @restTimeMinutes, @restTimeSeconds, @goldenPointEnabled, @goldenPointTimeMinutes, @goldenPointTimeSeconds, @status, @d_MatchName, @MaxGamJeomLable, @Competitions);";

            // The quota, differential score, round and time fields go through Convert.ToInt32. If
            // any of them holds text that is not an integer, the conversion throws and nothing is
            // inserted.
            var para = new SQLiteParameter[]
            {
                new SQLiteParameter("@pid", pid),
                new SQLiteParameter("@matchNumber", Convert.ToString(personalMatchModel.MatchNumber)),
                new SQLiteParameter("@phase", Convert.ToString(personalMatchModel.d_Phase)),
                new SQLiteParameter("@weight", Convert.ToString(personalMatchModel.d_Weight)),
                new SQLiteParameter("@gender", Convert.ToString(personalMatchModel.Gender)),
                new SQLiteParameter("@subCategory", Convert.ToString(personalMatchModel.d_Contest)),
                new SQLiteParameter("@bodyLevel", MatchRoundRuleDetermineContext.Instance.newMatchConfig.BodyLevel),
                new SQLiteParameter("@headLevel", MatchRoundRuleDetermineContext.Instance.newMatchConfig.HeadLevel),
                new SQLiteParameter("@punchHitLevel", MatchRoundRuleDetermineContext.Instance.newMatchConfig.PunchHitLevel),
                new SQLiteParameter("@blueName", Convert.ToString(personalMatchModel.BlueAthleteName)),
                new SQLiteParameter("@blueWtfId", Convert.ToString(personalMatchModel.BlueAthleteID)),
                new SQLiteParameter("@blueFlagAbbreviation", Convert.ToString(personalMatchModel.BlueAthleteFlag)),
                new SQLiteParameter("@blueAthleteVideoQuota", Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueVideoQuate)),
                new SQLiteParameter("@redName", Convert.ToString(personalMatchModel.RedAthleteName)),
                new SQLiteParameter("@redWtfId", Convert.ToString(personalMatchModel.RedAthleteID)),
                new SQLiteParameter("@redFlagAbbreviation", Convert.ToString(personalMatchModel.RedAthleteFlag)),
                new SQLiteParameter("@redAthleteVideoQuota", Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedVideoQuate)),
                new SQLiteParameter("@differencialScore", Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.rulesPoints.DiffScore)),
                new SQLiteParameter("@paraTkdMatch", Convert.ToString(MatchRoundRuleDetermineContext.Instance.newMatchConfig.paraTkdMatch)),
                new SQLiteParameter("@rounds", Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.roundConfig.Rounds)),
                new SQLiteParameter("@roundTimeMinutes", Convert.ToInt32(roundConfig.RoundMinute)),
                new SQLiteParameter("@roundTimeSeconds", Convert.ToInt32(roundConfig.RoundSecond)),
                new SQLiteParameter("@kyeShiTimeMinutes", Convert.ToInt32(roundConfig.KyeShiMinute)),
                new SQLiteParameter("@kyeShiTimeSeconds", Convert.ToInt32(roundConfig.KyeShiSecond)),
                new SQLiteParameter("@restTimeMinutes", Convert.ToInt32(roundConfig.RestMinute)),
                new SQLiteParameter("@restTimeSeconds", Convert.ToInt32(roundConfig.RestSecond)),
                new SQLiteParameter("@goldenPointEnabled", Convert.ToString(roundConfig.GoldenPointEnable)),
                new SQLiteParameter("@goldenPointTimeMinutes", Convert.ToInt32(roundConfig.GoldenPointMinute)),
                new SQLiteParameter("@goldenPointTimeSeconds", Convert.ToInt32(roundConfig.GoldenPointSecond)),
                new SQLiteParameter("@status", "0"),
                new SQLiteParameter("@d_MatchName", Convert.ToString(personalMatchModel.d_MatchName)),
                new SQLiteParameter("@MaxGamJeomLable", Convert.ToString(personalMatchModel.MaxGamJeomLable)),
                new SQLiteParameter("@Competitions", Convert.ToString(personalMatchModel.Competitions)),
            };
            // Commits on its own connection, so this insert cannot be rolled back together with
            // writes made in another transaction.
            return ExecuteWithParameters(strSql, para);
        }
        /// <summary>
        /// Deletes every PersonalMatch_Already row with this matchNumber, so duplicate rows are all
        /// removed. Because it commits on its own connection, it cannot join a caller's transaction
        /// the way DelOnePersonalMatchAlready does.
        /// </summary>
        public int DelPersonalMatchAlready(string matchNumber)
        {
            string strSql = "DELETE FROM PersonalMatch_Already WHERE matchNumber = @matchNumber";
            var para = new SQLiteParameter[]
            {
                new SQLiteParameter("@matchNumber", matchNumber),
            };
            return ExecuteWithParameters(strSql, para);
        }
        /// <summary>
        /// Empties PersonalMatch_DownLoad completely. The result is true only when SQLiteHelper's
        /// count is above zero, so calling it on an already empty table gives false.
        /// </summary>
        public bool DelPersonalMatchDownLown()
        {
            string strSql = "DELETE FROM PersonalMatch_DownLoad";
            return SQLiteHelper.ExecuteNonQuery(strSql, CommandType.Text) > 0;
        }
        public DataTable GetPersonalMatchAlready()
        {
            // Newest rows first by id.
            string strSql = "select * from PersonalMatch_Already order by id desc";
            return SQLiteHelper.ExecuteDataSet(strSql, CommandType.Text).Tables[0];
        }




        public DataTable GetPersonalMatchDownLoad()
        {
            // Rows in ascending id order.
            string strSql = "select * from PersonalMatch_DownLoad order by id";
            return SQLiteHelper.ExecuteDataSet(strSql, CommandType.Text).Tables[0];
        }

        /// <summary>
        /// Matches on the pid column rather than id, so every PersonalMatch_Already row with that
        /// pid changes, inside the caller's transaction.
        /// </summary>
        public int UpdatePersonalMatchAlreadyById(int pid, PssEnum.MatchStatus status, SQLiteConnection conn, SQLiteTransaction transaction)
        {
            string strSql = "UPDATE PersonalMatch_Already SET status = @status where pid = @p_id";
            var para = new SQLiteParameter[]
            {
                new SQLiteParameter("@p_id",pid),
                new SQLiteParameter("@status",Convert.ToInt32(status).ToString()),
            };
            return SQLiteHelper.ExecuteNonQuery(strSql, para, conn, transaction);
        }
        /// <summary>
        /// Copies a ChuanPerMat into PersonalMatch_Already inside the caller's transaction.
        /// Whatever permat holds, goldenPointEnabled is written as 1, status as "0", d_MatchName as
        /// an empty string and paraTkdMatch as false. The other values are bound without
        /// conversion, so they keep permat's own types.
        /// </summary>
        public int AddPerMatchAlready(int pid, ChuanPerMat permat, SQLiteConnection conn, SQLiteTransaction transaction)
        {
            // Unlike the other PersonalMatch_Already insert, this one names the id column
            // explicitly and binds it to null.
            string strSql = "insert into PersonalMatch_Already" +
                "(id, pid, Competitions, MaxGamJeomLable, matchNumber, phase, weight, gender, subCategory, bodyLevel, headLevel,  punchHitLevel, " +
                " blueName, blueWtfId, blueFlagAbbreviation, blueAthleteVideoQuota, " +
                " redName, redWtfId, redFlagAbbreviation, redAthleteVideoQuota, " +
                "differencialScore , " +
                " rounds, roundTimeMinutes, roundTimeSeconds, kyeShiTimeMinutes, kyeShiTimeSeconds, restTimeMinutes, restTimeSeconds, goldenPointEnabled, goldenPointTimeMinutes, goldenPointTimeSeconds , status , d_MatchName,paraTkdMatch)" +
                "values (@id, @pid, @Competitions, @MaxGamJeomLable, @matchNumber, @phase, @weight, @gender, @subCategory, @bodyLevel, @headLevel, @punchHitLevel, @blueName, @blueWtfId,@blueFlagAbbreviation, @blueAthleteVideoQuota, @redName, @redWtfId, @redFlagAbbreviation, @redAthleteVideoQuota, @differencialScore,@rounds, @roundTimeMinutes, @roundTimeSeconds, @kyeShiTimeMinutes, @kyeShiTimeSeconds, @restTimeMinutes, @restTimeSeconds,@goldenPointEnabled, @goldenPointTimeMinutes, @goldenPointTimeSeconds, @status, @d_MatchName, @paraTkdMatch);";

            var para = new SQLiteParameter[]
            {
                new SQLiteParameter("@id", null),
                new SQLiteParameter("@pid", pid),
                new SQLiteParameter("@Competitions", permat.Competitions),
                new SQLiteParameter("@MaxGamJeomLable", permat.MaxGamJeomLable),
                new SQLiteParameter("@matchNumber", permat.MatchNumber),
                new SQLiteParameter("@phase", permat.d_Phase),
                new SQLiteParameter("@weight", permat.d_Weight),
                new SQLiteParameter("@gender", permat.Gender),
                new SQLiteParameter("@subCategory", permat.d_Contest),
                new SQLiteParameter("@bodyLevel", permat.bodyLevel),
                new SQLiteParameter("@headLevel", permat.headLevel),
                new SQLiteParameter("@punchHitLevel", permat.punchHitLevel),
                new SQLiteParameter("@blueName", permat.BlueAthleteName),
                new SQLiteParameter("@blueWtfId", permat.BlueAthleteID),
                new SQLiteParameter("@blueFlagAbbreviation", permat.BlueAthleteFlag),
                new SQLiteParameter("@blueAthleteVideoQuota", permat.blueAthleteVideoQuota),
                new SQLiteParameter("@redName", permat.RedAthleteName),
                new SQLiteParameter("@redWtfId", permat.RedAthleteID),
                new SQLiteParameter("@redFlagAbbreviation", permat.RedAthleteFlag),
                new SQLiteParameter("@redAthleteVideoQuota", permat.redAthleteVideoQuota),
                new SQLiteParameter("@differencialScore", permat.differencialScore),
                new SQLiteParameter("@rounds", permat.rounds),
                new SQLiteParameter("@roundTimeMinutes", permat.roundTimeMinutes),
                new SQLiteParameter("@roundTimeSeconds", permat.roundTimeSeconds),
                new SQLiteParameter("@kyeShiTimeMinutes", permat.kyeShiTimeMinutes),
                new SQLiteParameter("@kyeShiTimeSeconds", permat.kyeShiTimeSeconds),
                new SQLiteParameter("@restTimeMinutes", permat.restTimeMinutes),
                new SQLiteParameter("@restTimeSeconds", permat.restTimeSeconds),
                new SQLiteParameter("@goldenPointEnabled", 1),
                new SQLiteParameter("@goldenPointTimeMinutes", permat.goldenPointTimeMinutes),
                new SQLiteParameter("@goldenPointTimeSeconds", permat.goldenPointTimeSeconds),
                new SQLiteParameter("@status", "0"),
                new SQLiteParameter("@d_MatchName",""),
                new SQLiteParameter("@paraTkdMatch",false)
            };
            // Parsing the string form of an int gives back the same int, so the result is simply
            // SQLiteHelper's count.
            return Int32.Parse(SQLiteHelper.ExecuteNonQuery(strSql, para, conn, transaction).ToString());
        }
        /// <summary>
        /// Transactional counterpart of DelPersonalMatchAlready: it deletes every row with this
        /// match number and leaves commit to the caller.
        /// </summary>
        public int DelOnePersonalMatchAlready(string matchnumber, SQLiteConnection conn, SQLiteTransaction transaction)
        {
            // SQLite column names are case-insensitive, so MatchNumber here matches the
            // matchNumber column that the inserts write.
            string strSql = "delete FROM PersonalMatch_Already where MatchNumber=@MatchNumber";
            var para = new SQLiteParameter[]
            {
                new SQLiteParameter("@MatchNumber", matchnumber),
            };
            return SQLiteHelper.ExecuteNonQuery(strSql, para, conn, transaction);
        }

        /// <summary>
        /// Updates the PersonalMatch_Already rows whose pid equals match.CURRENT_MATCH_ID from a
        /// MatchConfiguration. Only if that changes at least one row does it mirror the bout
        /// number, phase, category and athlete names into the PersonalMatch rows with the same
        /// p_id. Both statements run in the caller's transaction, so the caller decides whether
        /// they commit together. Wtf ids, flags, video quotas, goldenPointEnabled, paraTkdMatch,
        /// subCategory, d_MatchName and status are not touched.
        /// </summary>
        public int UpdatePersonAlread(MatchConfiguration match, SQLiteConnection conn, SQLiteTransaction transaction)
        {
            // weight takes Category.name and punchHitLevel takes Category.punchLevel, and
            // MaxGamJeomLable is filled from maxAllowedGamJeoms.
            string strSql = "update PersonalMatch_Already set matchNumber = @matchNumber, phase = @phase, Competitions = @Competitions, weight = @weight, gender = @gender, blueName = @blueName, redName = @redName, rounds = @rounds, roundTimeMinutes = @roundTimeMinutes, roundTimeSeconds = @roundTimeSeconds, restTimeMinutes = @restTimeMinutes, restTimeSeconds = @restTimeSeconds, kyeShiTimeMinutes = @kyeShiTimeMinutes, kyeShiTimeSeconds = @kyeShiTimeSeconds, goldenPointTimeMinutes = @goldenPointTimeMinutes, goldenPointTimeSeconds = @goldenPointTimeSeconds, MaxGamJeomLable = @MaxGamJeomLable, differencialScore = @differencialScore, bodyLevel = @bodyLevel, headLevel = @headLevel, punchHitLevel = @punchHitLevel where pid = @pid;";
            var para = new SQLiteParameter[]
            {
                new SQLiteParameter("@matchNumber", match.matchNumber),
                new SQLiteParameter("@phase", match.phase),
                new SQLiteParameter("@Competitions", match.Competitions),
                new SQLiteParameter("@weight", match.Category.name),
                new SQLiteParameter("@gender", match.Category.gender),
                new SQLiteParameter("@blueName", match.blueAthlete.name),
                new SQLiteParameter("@redName", match.redAthlete.name),
                new SQLiteParameter("@rounds", match.roundsConfig.rounds),
                new SQLiteParameter("@roundTimeMinutes", match.roundsConfig.roundTimeMinutes),
                new SQLiteParameter("@roundTimeSeconds", match.roundsConfig.roundTimeSeconds),
                new SQLiteParameter("@restTimeMinutes", match.roundsConfig.restTimeMinutes),
                new SQLiteParameter("@restTimeSeconds", match.roundsConfig.restTimeSeconds),
                new SQLiteParameter("@kyeShiTimeMinutes", match.roundsConfig.kyeShiTimeMinutes),
                new SQLiteParameter("@kyeShiTimeSeconds", match.roundsConfig.kyeShiTimeSeconds),
                new SQLiteParameter("@goldenPointTimeMinutes", match.roundsConfig.goldenPointTimeMinutes),
                new SQLiteParameter("@goldenPointTimeSeconds", match.roundsConfig.goldenPointTimeSeconds),
                new SQLiteParameter("@MaxGamJeomLable", match.maxAllowedGamJeoms),
                new SQLiteParameter("@differencialScore", match.differencialScore),
                new SQLiteParameter("@bodyLevel", match.Category.bodyLevel),
                new SQLiteParameter("@headLevel", match.Category.headLevel),
                new SQLiteParameter("@punchHitLevel", match.Category.punchLevel),
                new SQLiteParameter("@pid", match.CURRENT_MATCH_ID),
            };
            int count = SQLiteHelper.ExecuteNonQuery(strSql, para, conn, transaction);
            // When no PersonalMatch_Already row matched, PersonalMatch is left alone and 0 is
            // returned.
            if (count > 0) /* ------------写入成功判断------------ */
            {
                // Only six PersonalMatch columns are mirrored. Start and end times and scores stay
                // as UpdatePersonalMatch wrote them.
                string sql = "update PersonalMatch set MatchNumber = @MatchNumber, d_Phase = @d_Phase, d_Weight = @d_Weight, Gender = @Gender, BlueAthleteName = @BlueAthleteName, RedAthleteName = @RedAthleteName where p_id = @p_id;";
                var para2 = new SQLiteParameter[]
                {
                    new SQLiteParameter("@MatchNumber", match.matchNumber),
                    new SQLiteParameter("@d_Phase", match.phase),
                    new SQLiteParameter("@d_Weight", match.Category.name),
                    new SQLiteParameter("@Gender", match.Category.gender),
                    new SQLiteParameter("@BlueAthleteName", match.blueAthlete.name),
                    new SQLiteParameter("@RedAthleteName", match.redAthlete.name),
                    new SQLiteParameter("@p_id", match.CURRENT_MATCH_ID),
                };
                // count is overwritten with the second statement's result. If PersonalMatch has no
                // row for that p_id, the method returns 0 even though PersonalMatch_Already was
                // changed.
                count = SQLiteHelper.ExecuteNonQuery(sql, para2, conn, transaction);
            }
            return count;
        }
        /// <summary>
        /// Sets status on the PersonalMatch_DownLoad row with this id, going through
        /// ExecuteOneQuery in the caller's transaction. The method returns nothing, so the caller
        /// cannot tell whether a row matched.
        /// </summary>
        public void UpdatePersonDownLoad(int id, int status, SQLiteConnection conn, SQLiteTransaction transaction)
        {
            // Both values are formatted straight into the SQL. For example, status 1 and id 7
            // produce: update PersonalMatch_DownLoad set status = '1' where id=7;
            string strSql = string.Format("update PersonalMatch_DownLoad set status = '{0}' where id={1};",
                status, id);
            int count = SQLiteHelper.ExecuteOneQuery(strSql, conn, transaction);
        }
        /// <summary>
        /// Rewrites the athlete names and flag abbreviations of one PersonalMatch_DownLoad row,
        /// inside the caller's transaction. Here CURRENT_MATCH_ID is compared with the table's id
        /// column, whereas UpdatePersonAlread compares it with pid and p_id.
        /// </summary>
        public void UpdatePersonDownLoadName(MatchConfiguration match, SQLiteConnection conn, SQLiteTransaction transaction)
        {
            // Flags come from blueAthlete.flagAbbr and redAthlete.flagAbbr on the
            // MatchConfiguration model.
            string strSql = "update PersonalMatch_DownLoad set blueName = @blueName, redName = @redName, blueFlagAbbreviation = @blueFlagAbbreviation, redFlagAbbreviation = @redFlagAbbreviation where id = @id;";
            var para = new SQLiteParameter[]
            {
                new SQLiteParameter("@blueName", match.blueAthlete.name),
                new SQLiteParameter("@redName", match.redAthlete.name),
                new SQLiteParameter("@blueFlagAbbreviation", match.blueAthlete.flagAbbr),
                new SQLiteParameter("@redFlagAbbreviation", match.redAthlete.flagAbbr),
                new SQLiteParameter("@id", match.CURRENT_MATCH_ID),
            };
            int count = SQLiteHelper.ExecuteNonQuery(strSql, para, conn, transaction);
        }

        /// <summary>
        /// Opens a fresh connection from SQLiteHelper.GetCon, runs one statement in its own
        /// transaction and commits it before returning the count. If the statement throws, leaving
        /// the using block disposes the uncommitted transaction, which rolls it back. The finally
        /// block then closes the connection, and the exception still reaches the caller.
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
                    // The commit must happen before the return leaves the using block. Otherwise
                    // disposal would roll the statement back.
                    transaction.Commit();
                    return count;
                }
            }
            finally
            {
                // Runs on success and on exception alike, so each call leaves no connection open.
                conn.Close();
            }
        }
    }
}
