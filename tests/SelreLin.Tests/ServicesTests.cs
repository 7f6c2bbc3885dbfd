/*
 * The services are tested against the fresh database that FreshDatabase provides. Each test builds
 * a service over its collaborators, writes through it, and checks the result both with the
 * service's own reads and with raw SQL through Query. Several services return null instead of an
 * empty collection when nothing is stored, and the tests assert that too. NewMatchService and
 * NewResultService are internal so that other test classes in the assembly can build the same
 * services.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using NPOI.XSSF.UserModel;
using SelreLin.Data.Core.DataProvider;
using SelreLin.Data.Core.DataService;
using SelreLin.Device;
using SelreLin.MatchService;
using SelreLin.Model.AppModel;
using SelreLin.Model.DataContext;
using SelreLin.Untiy.StateExt;
using Xunit;

namespace SelreLin.Tests
{
    /// <summary>
    /// The services of SelreLin on a fresh database made from the shipped schema. SQLiteHelper.DbPath is
    /// static: every class that sets it belongs to the "Database" collection, so they never run at
    /// the same time.
    /// </summary>
    [Collection("Database")]
    public class ServicesTests : FreshDatabase
    {
        /// <summary>
        /// The match service is built over the four data services it is constructed with here, and
        /// each one is created fresh.
        /// </summary>
        internal static SelreLin.MatchService.MatchService NewMatchService() =>
            new SelreLin.MatchService.MatchService(new MacInfoService(), new PersonalMatch(), new PersonalMatchAlreadyService(), new FlagInfoService());

        /// <summary>
        /// Every round, time and level value is given as a string. MatchIsStoredReadBackAndDeleted
        /// expects rounds "3" and MaxGamJeomLable "10" to be read back as the integers 3 and 10.
        /// </summary>
        private static ChuanPerMat Match(string number, string blue) => new ChuanPerMat
        {
            MatchNumber = number, d_Phase = "Final", Gender = "M", Competitions = "Senior", d_Contest = "Open", d_Weight = "-58kg",
            BlueAthleteID = "101", BlueAthleteName = blue, BlueAthleteFlag = "KOR",
            RedAthleteID = "102", RedAthleteName = "Red One", RedAthleteFlag = "CHN",
            bodyLevel = "20", headLevel = "15", punchHitLevel = "30", blueAthleteVideoQuota = "1", redAthleteVideoQuota = "1",
            MaxGamJeomLable = "10", goldenPointTimeMinutes = "1", goldenPointTimeSeconds = "0", kyeShiTimeMinutes = "1", kyeShiTimeSeconds = "0",
            restTimeMinutes = "1", restTimeSeconds = "0", roundTimeMinutes = "2", roundTimeSeconds = "0", rounds = "3", differencialScore = "20"
        };

        /// <summary>
        /// Query reads the first table of the result straight from the database, which lets tests
        /// check stored rows without going through any service.
        /// </summary>
        private static DataTable Query(string sql) => SQLiteHelper.ExecuteDataSet(sql, CommandType.Text).Tables[0];

        [Fact]
        public void MatchIsStoredReadBackAndDeleted()
        {
            var service = NewMatchService();

            // AddPersonalMatch returns the new row's id, and SelMatchAlr reads the match back by
            // that id.
            int pid = service.AddPersonalMatch(Match("A101", "Blue One"));
            MatchConfiguration read = service.SelMatchAlr(pid);

            Assert.True(pid > 0);
            Assert.Equal("A101", read.matchNumber);
            Assert.Equal("Blue One", read.blueAthlete.name);
            Assert.Equal("CHN", read.redAthlete.flagAbbr);
            Assert.Equal(new[] { "101", "102" }, new[] { read.blueAthlete.wtfId, read.redAthlete.wtfId });
            Assert.Equal(3, read.roundsConfig.rounds);
            Assert.Equal(10, read.maxAllowedGamJeoms);

            // DELMatchAlr deletes by match number and returns 1 for the single row removed.
            Assert.Equal(1, service.DELMatchAlr("A101"));
            // After the delete, SelMatchAlr still returns an object, but its matchNumber is null.
            Assert.Null(service.SelMatchAlr(pid).matchNumber);
            Assert.Equal(0, Query("select * from PersonalMatch").Rows.Count);
        }

        [Fact]
        public void MacListImportedFromExcelIsStored()
        {
            string xlsx = Path.Combine(Folder, "mac.xlsx");
            var book = new XSSFWorkbook();
            var sheet = book.CreateSheet("Sheet1");
            // The first row is the header, so the DataTable holds three data rows. "court1 " has a
            // trailing space so the test can show how field names are normalised.
            string[][] rows =
            {
                new[] { "Field", "Label", "Mac", "Position" },
                new[] { "court1 ", "Blue body", "A1B2C3", "1" },
                new[] { "court1 ", "Red body", "D4E5F6", "2" },
                new[] { "court2", "Blue body", "0A0B0C", "1" },
            };
            for (int r = 0; r < rows.Length; r++)
            {
                var row = sheet.CreateRow(r);
                for (int c = 0; c < rows[r].Length; c++)
                    row.CreateCell(c).SetCellValue(rows[r][c]);
            }
            using (var fs = File.Create(xlsx))
                book.Write(fs);
            var service = NewMatchService();

            // The table is read back from the saved workbook file, so the import goes through
            // ExcelFileHelper just as it would for a user's file.
            DataTable table = ExcelFileHelper.ExcelToDataTable(xlsx, "", true);
            bool stored = service.AddExcelInfoToDb(table);

            Assert.Equal(3, table.Rows.Count);
            Assert.True(stored);
            // The distinct fields come back trimmed and upper-cased: "court1 " becomes "COURT1".
            Assert.Equal(new[] { "COURT1", "COURT2" }, service.GetDistinctMacInfo().OrderBy(s => s).ToArray());
            // Querying with the raw "court1 " text still finds both of that field's MAC numbers.
            DataTable court1 = service.InitPlaceCombox("court1 ");
            Assert.Equal(new[] { "A1B2C3", "D4E5F6" }, court1.Rows.Cast<DataRow>().Select(r => r["MacNum"].ToString()).OrderBy(s => s).ToArray());
            // MacInfo's place combo box lists the upper-cased field and queries with it.
            Assert.Equal("0A0B0C", service.InitPlaceCombox("COURT2").Rows[0]["MacNum"]);

            // A sheet without the Position column fails and leaves the stored list as it was.
            table.Columns.Remove("Position");
            // The failed import must return false without touching the rows stored by the first
            // import, as the next assertion confirms.
            Assert.False(service.AddExcelInfoToDb(table));
            Assert.Equal(new[] { "COURT1", "COURT2" }, service.GetDistinctMacInfo().OrderBy(s => s).ToArray());
        }

        [Fact]
        public void StageNamesStayUnique()
        {
            var service = new StageManageService(new StagerInfoService());

            // Inserting "Court A" a second time adds no row, so the name appears only once in
            // SelectStages.
            service.InSages("Court A");
            service.InSages("Court A");
            service.InSages("Court B");
            List<Stage> stages = service.SelectStages();

            Assert.Single(stages, s => s.StageName == "Court A");
            // DelSages takes the stage's ID, so the test reads the ID from the listed stage first.
            service.DelSages(Assert.Single(stages, s => s.StageName == "Court B").ID);
            Assert.DoesNotContain(service.SelectStages(), s => s.StageName == "Court B");
        }

        [Fact]
        public void ScheduledMatchIsListedAndDeleted()
        {
            var service = new MatchManagerService(new FlagInfoService(), null, new PersonalMatchAlreadyService(), new PersonalMatchService(), new FlagMatchService(new FlagInfoService()));
            var match = new PersonalMatchModel
            {
                MatchNumber = "B7", d_Phase = "Semi", Gender = "F", d_Contest = "Open", d_Weight = "-49kg",
                BlueAthleteID = "7", BlueAthleteName = "Blue Seven", BlueAthleteFlag = "ESP",
                RedAthleteID = "8", RedAthleteName = "Red Eight", RedAthleteFlag = "MEX",
                MaxGamJeomLable = "10", Competitions = "Senior", d_MatchName = "Women -49kg"
            };
            var rounds = new RoundConfig { RoundMinute = "2", RoundSecond = "0", KyeShiMinute = "1", KyeShiSecond = "0", RestMinute = "1", RestSecond = "0", GoldenPointMinute = "1", GoldenPointSecond = "0", GoldenPointEnable = true };

            // With nothing scheduled, GetPersonalMatchAlready returns null instead of an empty
            // list; the same holds again after the delete.
            Assert.Null(service.GetPersonalMatchAlready());
            int pid = service.AddPersonalMatch(match);
            // The ready entry is linked to the stored match by pid, which shows up as
            // CURRENT_MATCH_ID.
            service.AddPersonalMatchAlready(pid, match, rounds);
            MatchConfiguration listed = Assert.Single(service.GetPersonalMatchAlready());

            Assert.Equal("B7", listed.matchNumber);
            Assert.Equal(pid, listed.CURRENT_MATCH_ID);
            Assert.Equal("Blue Seven", listed.bName);
            Assert.Equal("Red Eight", listed.rName);
            // The string RoundMinute "2" becomes the integer roundTimeMinutes 2.
            Assert.Equal(2, listed.roundsConfig.roundTimeMinutes);
            Assert.True(listed.roundsConfig.goldenPointEnabled);
            // The ready list binds the paths Category.gender and Category.name, which WPF reads
            // through property descriptors (properties only).
            object category = TypeDescriptor.GetProperties(listed)["Category"]?.GetValue(listed);
            // If Category were a field and not a property, the lookup above would give null and
            // this line would throw.
            Assert.Equal("F", TypeDescriptor.GetProperties(category)["gender"].GetValue(category));
            Assert.Equal("-49kg", TypeDescriptor.GetProperties(category)["name"].GetValue(category));

            // Deleting by match number removes both the ready entry and the PersonalMatch row.
            Assert.True(service.DelPersonalMatchAddPersonalMatchAlready("B7"));
            Assert.Null(service.GetPersonalMatchAlready());
            Assert.Equal(0, Query("select * from PersonalMatch").Rows.Count);
        }

        [Fact]
        public void WeightClassIsAddedOnceAndGoesWithItsContest()
        {
            var service = new ContestWeightManage(new ContestWeightService());
            var weight = new WeightContent { Contest = "Open", Gender = "M", Weight = "-58kg", Bl = "20", Hl = "15", Pl = "30" };

            service.AddContest("Open");
            // AddContestWei returns 1 when it inserts and 0 when the same contest, gender and
            // weight already exist. The "F" entry that follows has the same weight but a different
            // gender, so it counts as new.
            Assert.Equal(1, service.AddContestWei(weight));
            Assert.Equal(0, service.AddContestWei(weight));
            service.AddContestWei(new WeightContent { Contest = "Open", Gender = "F", Weight = "-58kg", Bl = "18", Hl = "12", Pl = "28" });

            Assert.Equal(2, service.SelContestWeiWhere("Open").Count);
            Assert.Equal("F", Assert.Single(service.listContwhere("Open", "F")).Gender);
            // DelContest returns 1 and takes the contest's weight classes with it, so both reads
            // below return null.
            Assert.Equal(1, service.DelContest("Open"));
            Assert.Null(service.SelContestWeiWhere("Open"));
            Assert.Null(service.listContest());
        }

        [Fact]
        public void AthleteIsAddedListedAndDeleted()
        {
            var service = new AthleteService(new AthleteInfoService(), new FlagInfoService());

            service.AddAthlete(new AthleteInfo { AthleteName = "Kim", AthleteID = 501, AthleteCountry = "KOR" });
            // AddAthlete returns the full athlete list after inserting, so the second call already
            // lists both athletes.
            List<AthleteInfo> all = service.AddAthlete(new AthleteInfo { AthleteName = "Lopez", AthleteID = 502, AthleteCountry = "ESP" });

            Assert.Equal(new[] { 501, 502 }, all.Select(a => a.AthleteID).OrderBy(i => i).ToArray());
            // The delete uses the row's id, not the AthleteID 501.
            service.DelAthleteID(all.First(a => a.AthleteID == 501).id);
            Assert.Equal("Lopez", Assert.Single(service.GetAthleteData()).AthleteName);
        }

        [Fact]
        public void FlagIsAddedCountedAndDeleted()
        {
            var service = new FlagMatchService(new FlagInfoService());

            service.AddFlagInfo(new FlagInfo { FlagName = "Korea", FlagNameAbbr = "KOR", path = "\\work\\flags\\KOR.png" });

            Assert.Equal(1, service.SelFlagsWhere("KOR"));
            // SelFlagsWhere counts exact abbreviation matches, so the prefix "KO" matches nothing.
            Assert.Equal(0, service.SelFlagsWhere("KO"));
            int id = Convert.ToInt32(Query("select ID from Flag2024Info where FlagNameAbbr = 'KOR'").Rows[0][0]);
            service.DelFlags(id);
            Assert.Equal(0, service.SelFlagsWhere("KOR"));
        }

        [Fact]
        public void EverySoundTheProgramLoadsShipsBesideIt()
        {
            // GetSoundPath is called only for its side effect: it fills soundsPath on the shared
            // context singleton.
            new FunctionManagerService(null, null, null, null, null).GetSoundPath();
            SoundsPath sounds = MatchRoundRuleDetermineContext.Instance.soundsPath;

            // Reflection collects every non-null string property of SoundsPath, and the test
            // expects twelve of them.
            string[] paths = typeof(SoundsPath).GetProperties().Where(p => p.PropertyType == typeof(string))
                .Select(p => (string)p.GetValue(sounds)).Where(p => p != null).ToArray();

            Assert.Equal(12, paths.Length);
            // Each path begins with Environment.CurrentDirectory and uses backslashes. The prefix
            // is cut off, the separators are turned into '/', and the rest is resolved against
            // AppContext.BaseDirectory. For example, "C:\run\sounds\a.wav" with a current
            // directory of "C:\run" becomes "sounds/a.wav".
            Assert.All(paths, p => Assert.True(File.Exists(Path.Combine(AppContext.BaseDirectory,
                p.Substring(Environment.CurrentDirectory.Length).Replace('\\', '/').TrimStart('/'))), p));
        }

        internal static MatchResultService NewResultService() =>
            new MatchResultService(new PersonalMatchService(), new PersonalMatchAlreadyService(), new PMatchLogService());

        [Fact]
        public void MatchResultIsNotSavedWhenALogRowFails()
        {
            int pid = NewMatchService().AddPersonalMatch(Match("C4", "Blue One"));
            // Only the first ten parameters of a valid log line are kept, so inserting that log
            // row fails.
            SQLiteParameter[] broken = MatchDataTests.LogLine(0, "BLUE_BODY_POINT", 2, 0).Take(10).ToArray();

            // The first log line is valid and the second is the broken one.
            Assert.False(NewResultService().SaveMatchResult(pid, 43, "2024/05/01", "2024/05/01", "12", "7", "Blue", "PTF",
                new List<SQLiteParameter[]> { MatchDataTests.LogLine(0, "END_ROUND", 0, 0), broken }));

            // The asserts below check that nothing from the save is stored: the final score is
            // empty, the status stays "0", and no log rows exist under 43, not even the valid
            // first line. Log rows are looked up by the second argument (43), not by pid.
            DataRow match = Query("select * from PersonalMatch").Rows[0];
            Assert.Equal("", match["BlueAthleteFinalScore"].ToString());
            Assert.Equal("0", new PersonalMatch().LikeFlagWhere(pid).Rows[0]["status"].ToString());
            Assert.Equal(0, new PMatchLogService().SelectMatchLogByPid(43).Rows.Count);
        }
    }
}
