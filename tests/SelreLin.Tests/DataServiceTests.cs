/*
 * Runs the data services against a real SQLite file. FreshDatabase gives each test its own
 * database by pointing the static SQLiteHelper.DbPath at a new temporary folder, and it deletes
 * that folder after the test. MatchDataTests store matches, downloaded schedules, results and
 * match logs, then read them back through other services to check values and column types.
 * SettingsDataTests check the shipped round rules and simulator hit levels, update them and read
 * them again. They also add, list and delete OVR and UDP targets and MAC entries. Both classes
 * share the static path, so they sit in one xUnit collection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using SelreLin.Data.Core.DataProvider;
using SelreLin.Data.Core.DataService;
using SelreLin.Model;
using SelreLin.Model.AppModel;
using SelreLin.Model.DataContext;
using SelreLin.Untiy.StateExt;
using Xunit;

namespace SelreLin.Tests
{
    /// <summary>
    /// Each test gets a new database file in a temporary folder, created by SQLiteHelper from
    /// the schema that ships in SelreLin.Data.Core (SelreLin.sql).
    /// </summary>
    public abstract class FreshDatabase : IDisposable
    {
        /// <summary>
        /// A field initialiser runs once per instance, and the "N" format gives 32 hex digits
        /// without hyphens, so every test gets a folder name of its own.
        /// </summary>
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), "selrelin-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// xUnit builds a new instance of the test class for every test, so this runs before each
        /// test. Because DbPath is static, every service in the process then uses this test's file.
        /// </summary>
        protected FreshDatabase()
        {
            // The folder must exist before the database file can be created inside it.
            Directory.CreateDirectory(Folder);
            SQLiteHelper.DbPath = Path.Combine(Folder, "SelreLin.db");
        }

        /// <summary>
        /// xUnit calls this after each test; the recursive delete removes the database file along
        /// with the folder.
        /// </summary>
        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }

        /// <summary>Runs the calls in one transaction, as the program's services do.</summary>
        protected static void InTransaction(Action<SQLiteConnection, SQLiteTransaction> work)
        {
            using (var conn = SQLiteHelper.GetCon())
            {
                // BeginTransaction needs an open connection, so the connection is opened first.
                conn.Open();
                using (var trans = conn.BeginTransaction())
                {
                    // Commit is reached only if work returns normally. If work throws, the using
                    // block disposes the transaction without committing it, so nothing from that
                    // call is kept.
                    work(conn, trans);
                    trans.Commit();
                }
            }
        }
    }

    /// <summary>
    /// Test classes in the same xUnit collection run one after another rather than in parallel.
    /// Both database classes need this because they all set the one static DbPath.
    /// </summary>
    [Collection("Database")]
    public class MatchDataTests : FreshDatabase
    {
        /// <summary>
        /// Every field is given as text, including the numeric ones. The later checks read
        /// bodyLevel 20, rounds 3 and MaxGamJeomLable 10 back as integers.
        /// </summary>
        private static ChuanPerMat NewMatch(string number) => new ChuanPerMat
        {
            MatchNumber = number, d_Phase = "Final", Gender = "M", Competitions = "Open", d_Contest = "Senior",
            d_Weight = "-58kg", BlueAthleteID = "B1", BlueAthleteName = "Blue", BlueAthleteFlag = "CHN",
            RedAthleteID = "R1", RedAthleteName = "Red", RedAthleteFlag = "KOR", bodyLevel = "20", headLevel = "15",
            punchHitLevel = "30", blueAthleteVideoQuota = "1", redAthleteVideoQuota = "1", MaxGamJeomLable = "10",
            goldenPointTimeMinutes = "1", goldenPointTimeSeconds = "0", kyeShiTimeMinutes = "1", kyeShiTimeSeconds = "0",
            restTimeMinutes = "1", restTimeSeconds = "0", roundTimeMinutes = "2", roundTimeSeconds = "0", rounds = "3",
            differencialScore = "20",
        };

        /// <summary>MatchService.AddPersonalMatch: delete by number, then add both rows.</summary>
        private static int StoreMatch(ChuanPerMat match) => ServicesTests.NewMatchService().AddPersonalMatch(match);

        [Fact]
        public void StoredMatchIsFoundAgainInTheReadyList()
        {
            // The number "101" is stored twice. Because AddPersonalMatch removes the rows with
            // that number before adding, the ready list ends with a single row carrying the second
            // pid.
            int first = StoreMatch(NewMatch("101"));
            int pid = StoreMatch(NewMatch("101"));

            // The second pid is larger than the first, which shows that a replaced match gets a
            // new id instead of reusing the old one.
            Assert.True(pid > first);
            DataTable ready = new PersonalMatchAlreadyService().GetPersonalMatchAlready();
            DataRow row = Assert.Single(ready.Rows.Cast<DataRow>());
            // The reads of MatchManagerService.GetPersonalMatchAlready
            Assert.Equal(pid, Convert.ToInt32(row["pid"]));
            // NewMatch sets nothing for golden point, para match or status. These three checks
            // therefore cover what AddPersonalMatch writes itself: golden point on, para match
            // false, status 0.
            Assert.True((bool)row["goldenPointEnabled"]);
            Assert.Equal("False", row["paraTkdMatch"].ToString());
            Assert.Equal("0", row["status"].ToString());
            // Convert.ToInt32 accepts either a number or numeric text, so these checks pass
            // whichever form the column returns.
            Assert.Equal(20, Convert.ToInt32(row["bodyLevel"]));
            Assert.Equal(3, Convert.ToInt32(row["rounds"]));
            Assert.Equal(10, Convert.ToInt32(row["MaxGamJeomLable"]));
            Assert.Equal("Open", row["Competitions"].ToString());
            // LikeFlagWhere looks the match up by its pid and must give back the number it was
            // stored with.
            Assert.Equal("101", new PersonalMatch().LikeFlagWhere(pid).Rows[0]["matchNumber"]);
        }

        [Fact]
        public void MatchFromOvrGetsANewIdAndCanBeDeleted()
        {
            var service = new PersonalMatchService();
            var match = new PersonalMatchModel
            {
                MatchNumber = "202", d_Phase = "Final", BlueAthleteName = "Blue", RedAthleteName = "Red",
                MatchStartTime = "2024/01/01", MatchEndTime = "2024/01/01", MatchWinner = "",
            };

            // On an empty table the maximum id comes back as 0, with no null and no exception.
            Assert.Equal(0, service.GetMaxIdByPersonalMatch());
            int first = service.AddPersonalMatch(match);
            // The same model is added twice with no delete in between, unlike MatchService, so
            // both rows stay and the ids are consecutive, for example 1 and 2.
            int second = service.AddPersonalMatch(match);

            Assert.Equal(first + 1, second);
            Assert.Equal(second, service.GetMaxIdByPersonalMatch());
            // DelPersonalMatch returns the count of rows removed. Both rows carry number "202", so
            // the count is 2.
            Assert.Equal(2, service.DelPersonalMatch("202"));
        }

        [Fact]
        public void DownloadedScheduleIsListedAndMarkedSelected()
        {
            var service = new PersonalMatchAlreadyService();
            var web = new WebPKMatch
            {
                matchNumber = "303", phase = "Semi-final", blueAthleteVideoQuota = 1, redAthleteVideoQuota = 1,
                maxAllowedGamJeoms = "10", differencialScore = 20, paraTkdMatch = true,
                category = new WebPKMatch.WebCategory { name = "-68kg", gender = "F", subCategory = "Senior", bodyLevel = 20, headLevel = 15, punchHitLevel = 30 },
                blueAthlete = new WebPKMatch.WebAthlete { name = "Blue", wtfId = "B3", flagAbbreviation = "CHN" },
                redAthlete = new WebPKMatch.WebAthlete { name = "Red", wtfId = "R3", flagAbbreviation = "KOR" },
                roundsConfig = new WebPKMatch.WebRoundsconfig { rounds = 3, roundTimeMinutes = 2, kyeShiTimeMinutes = 1, restTimeMinutes = 1, goldenPointEnabled = true, goldenPointTimeMinutes = 1 },
            };

            // The return value 1 is the single row inserted from the WebPKMatch. Its nested
            // category and roundsConfig supply the levels and the golden point flag that are read
            // back below.
            Assert.Equal(1, service.AddPersonalMatchDownLoad(web));
            // The database is new, so Rows[0] is the row just inserted.
            DataRow row = service.GetPersonalMatchDownLoad().Rows[0];
            Assert.True((bool)row["goldenPointEnabled"]);
            Assert.Equal("True", row["paraTkdMatch"].ToString());
            Assert.Equal(30, Convert.ToInt32(row["punchHitLevel"]));

            // The row's own id is the key that UpdatePersonDownLoadStatus uses. Status 1 is what
            // the next line reads back as the selected mark.
            ServicesTests.NewMatchService().UpdatePersonDownLoadStatus(Convert.ToInt32(row["id"]), 1);
            Assert.Equal("1", service.GetPersonalMatchDownLoad().Rows[0]["status"].ToString());
            Assert.True(service.DelPersonalMatchDownLown());
        }

        /// <summary>One log line as MatchPortPara.AddLogParameterToList builds it.</summary>
        internal static SQLiteParameter[] LogLine(int pid, string type, int blue, int red)
        {
            // Only pid, type and the two scores vary between calls; round, judge, hit type, hit
            // level and foot are the same on every line.
            int round = 1, judgeNumber = 1, judgePoints = 1, hitType = 2, hitLevel = 25, footLR = 1;
            // @Score joins the two ints, so LogLine(pid, "MATCH_FINISHED", 7, 3) gives "7-3", the
            // value read back from the second log row; @id is passed as null.
            return new[]
            {
                new SQLiteParameter("@id", null),
                new SQLiteParameter("@p_id", pid),
                new SQLiteParameter("@EventTime", "2024-01-01 10:00:00:000"),
                new SQLiteParameter("@Round", round),
                new SQLiteParameter("@RoundTime", "1:30"),
                new SQLiteParameter("@Type", type),
                new SQLiteParameter("@JudgeNumber", judgeNumber),
                new SQLiteParameter("@JudgePoints", judgePoints),
                new SQLiteParameter("@EquHitType", hitType),
                new SQLiteParameter("@EquHitLevel", hitLevel),
                new SQLiteParameter("@FootLR", footLR),
                new SQLiteParameter("@BlueScore", blue),
                new SQLiteParameter("@RedScore", red),
                new SQLiteParameter("@Score", blue + "-" + red),
                new SQLiteParameter("@NotRfid", false),
            };
        }

        [Fact]
        public void ResultAndMatchLogAreSavedTogetherAndReadBack()
        {
            int pid = StoreMatch(NewMatch("404"));
            // AddPersonalMatchResult receives only pid, winner name and a code. The MatchWinnerId
            // "B1" checked below is set nowhere but in this shared Instance, so the Instance must
            // be filled before the call.
            var context = MatchRoundRuleDetermineContext.Instance;
            context.matchResult.MatchNumber = "404";
            context.matchResult.BlueFinalScore = "7";
            context.matchResult.RedFinalScore = "3";
            context.matchResult.BlueAthleteVideoQuota = "1";
            context.matchResult.RedAthleteVideoQuota = "0";
            context.matchResult.MaxGamJeom = "10";
            context.matchResult.MatchWinner = "BLUE";
            context.matchResult.MatchWinnerName = "Blue";
            context.matchResult.MatchWinnerId = "B1";
            var log = new List<SQLiteParameter[]> { LogLine(pid, "BLUE_BODY_HIT", 2, 0), LogLine(pid, "MATCH_FINISHED", 7, 3) };

            // The id returned here is the result row's key. SaveMatchResult takes it together with
            // the match pid, the scores and the log list.
            int id = new PersonalMatchResult().AddPersonalMatchResult(pid, "Blue", "PTF");
            ServicesTests.NewResultService().SaveMatchResult(pid, id, "2024/01/01", "2024/01/01", "7", "3", "Blue", "PTF", log);

            DataRow result = new PersonalMatchResult().GetPersonalMatchResultwhere(id).Rows[0];
            Assert.Equal(pid, Convert.ToInt32(result["p_id"]));
            Assert.Equal("Blue", result["MatchWinnerName"]);
            Assert.Equal("B1", result["MatchWinnerId"]);
            Assert.Equal(7, Convert.ToInt32(result["BlueAthleteFinalScore"]));
            DataTable lines = new PMatchLogService().SelectMatchLogByPid(id);
            Assert.Equal(2, lines.Rows.Count);
            // Rows[1] is the MATCH_FINISHED line. Its NotRfid value of false is compared through
            // ToString, so a bool column reads as "False".
            Assert.Equal("7-3", lines.Rows[1]["Score"]);
            Assert.Equal("False", lines.Rows[1]["NotRfid"].ToString());
            // After saving, the match in the ready list no longer has the status 0 that
            // AddPersonalMatch gave it.
            Assert.NotEqual("0", new PersonalMatchAlreadyService().GetPersonalMatchAlready().Rows[0]["status"].ToString());
        }

        [Fact]
        public void ResultWithAScoreThatIsNoNumberIsNotStored()
        {
            // Instance is shared across the whole test run, so this test sets only the one field
            // it depends on.
            var context = MatchRoundRuleDetermineContext.Instance;
            context.matchResult.BlueFinalScore = "";

            // An empty blue score makes the call return 0 and insert no row, so pid 1 does not
            // need to exist; the empty table on the next line confirms nothing was written.
            Assert.Equal(0, new PersonalMatchResult().AddPersonalMatchResult(1, "Blue", "PTF"));
            Assert.Equal(0, new PersonalMatchResult().GetPersonalMatchResult().Rows.Count);
        }
    }

    [Collection("Database")]
    public class SettingsDataTests : FreshDatabase
    {
        [Fact]
        public void RoundDefaultsShipAndAreUpdated()
        {
            var service = new PDefaultRoundConfig();
            // The rules table ships with one row, and these checks read its schema defaults.
            DataRow row = service.GetPDefaultRoundConfig().Rows[0];
            Assert.Equal("0", row["MatchType"].ToString());
            Assert.True((bool)row["DiffScore"]);
            // The rule combo boxes hold ints, so the value must be an Int32 to be selected.
            Assert.Equal((object)2, row["BodyPoints"]);
            Assert.Equal((object)3, row["Rounds"]);

            // As FunctionWindow saves the rules page
            int updated = service.UpdatePDefaultRoundConfig(new PDefaultRoundConfigModel
            {
                BodyPoints = "3", JudgeLeftTopPoints = "1", JudgeLeftCenterPoints = "1", JudgeLeftBottomPoints = "1",
                JudgeRightTopPoints = "1", JudgeRightCenterPoints = "1", JudgeRightBottomPoints = "1",
                JudgeLeftFrontPoints = "2", JudgeRightFrontPoints = "2", HeadPoints = "4", HeadTechPoints = 2, BodyTechPoints = 2,
                PARATPoints = 2, PARASPoints = 4, CellingScore = "50", DifferencialScore = "12", OverTimePoints = "2",
                Rounds = "2", RoundMinute = "1", RoundSecond = "30", KyeShiMinute = "1", KyeShiSecond = "0",
                RestMinute = "0", RestSecond = "45", GoldenMinute = "1", GoldenSecond = "0", MatchType = "1",
                MaxJeomCount = 5, MaxGamJeom = 5, DiffScore = "false",
            });

            // The update reports one row changed, the single rules row. Text such as DiffScore
            // "false" comes back as a bool, and BodyPoints "3" comes back as an Int32.
            Assert.Equal(1, updated);
            row = service.GetPDefaultRoundConfig().Rows[0];
            Assert.Equal("1", row["MatchType"].ToString());
            Assert.False((bool)row["DiffScore"]);
            Assert.Equal((object)3, row["BodyPoints"]);
            Assert.Equal("30", row["RoundSecond"].ToString());
            Assert.Equal("5", row["MaxGamJeom"].ToString());
        }

        [Fact]
        public void SimulatorHitLevelsShipAndAreUpdated()
        {
            var service = new SimulatorHitLevelService();
            // Hit level row 1 ships with refereeNum 3.
            Assert.Equal("3", service.SelectSimulatorHitLevelById(1).Rows[0]["refereeNum"].ToString());

            // UpdateSimulatorHitLevelById uses the caller's connection and transaction, so
            // InTransaction supplies both and commits. The next line shows the argument order:
            // head, trunk, punch, referee count.
            InTransaction((conn, trans) => service.UpdateSimulatorHitLevelById(1, 25, 22, 30, 2, conn, trans));

            DataRow row = service.SelectSimulatorHitLevelById(1).Rows[0];
            Assert.Equal(("25", "22", "30", "2"), (row["head"].ToString(), row["trunk"].ToString(), row["punch"].ToString(), row["refereeNum"].ToString()));
        }

        [Fact]
        public void OvrAndUdpTargetsAreAddedListedAndDeleted()
        {
            var ovr = new OvrUrlService();
            var udp = new WTUDPUrlService();

            ovr.AddOvrUrl("http://127.0.0.1:8080");
            // Each UDP target is stored with a supplier text next to its address.
            udp.AddWTUDPUrl("127.0.0.1:9000", "WT");

            Assert.Equal("http://127.0.0.1:8080", ovr.GetOvrUrl().Rows[0]["url"]);
            DataRow target = udp.GetWTUDPUrl().Rows[0];
            Assert.Equal(("127.0.0.1:9000", "WT"), (target["url"].ToString(), target["supplier"].ToString()));
            // Both targets are deleted by the same address text they were added with.
            ovr.DeleteOvrUrl("http://127.0.0.1:8080");
            udp.DeleteWTUDPUrl("127.0.0.1:9000");
            Assert.Equal(0, ovr.GetOvrUrl().Rows.Count + udp.GetWTUDPUrl().Rows.Count);
        }

        [Fact]
        public void MacInfoIsAddedListedUpdatedAndCleared()
        {
            var service = new MacInfoService();
            service.AddMacInfoList(new MacInfoModel { MacField = "B", MacPosition = "Head", MacNum = "AA:01", MacLabel = "1" });
            service.AddMacInfoList(new MacInfoModel { MacField = "A", MacPosition = "Body", MacNum = "AA:02", MacLabel = "2" });

            DataTable list = service.GetMacInfo();
            // The entries were added as B then A but are listed as A then B, so GetMacInfo returns
            // them sorted by MacField.
            Assert.Equal(new[] { "A", "B" }, list.Rows.Cast<DataRow>().Select(r => r["MacField"].ToString()));
            // The update is keyed by the MacID read back from the list; the other fields are given
            // again with only MacNum changed.
            var body = new MacInfoModel { MacID = Convert.ToInt32(list.Rows[0]["MacID"]), MacField = "A", MacPosition = "Body", MacNum = "AA:03", MacLabel = "2" };
            Assert.Equal(1, service.UpdateMacInfo(body));
            Assert.Equal("AA:03", service.GetMacInfoByMacField("A").Rows[0]["MacNum"]);
            // Two different MacField values give two distinct rows.
            Assert.Equal(2, service.GetDistinctMacInfo().Rows.Count);

            service.DelMacInfo();
            Assert.Equal(0, service.GetMacInfo().Rows.Count);
            service.AddMacInfoList(new MacInfoModel { MacField = "C" });
            // After DelMacInfo the next entry gets MacID 1 again, so clearing the table also
            // restarts the numbering.
            Assert.Equal(1, Convert.ToInt32(service.GetMacInfo().Rows[0]["MacID"]));
        }
    }
}
