/*
 * Wraps the personal match, scheduled-match, flag and function-configuration services behind one
 * interface. Most members pass calls straight through to those services. The two list readers turn
 * DataTable rows into MatchConfiguration objects and fill in a status text that depends on the
 * CurrentLanguage value. GetDefaultRulesRound is the only member that writes shared state: it
 * loads the first default rule row, then writes it, the selected match's athletes, flags, category
 * and round timings into the MatchRoundRuleDetermineContext.Instance singleton, so any later
 * reader of that singleton sees the chosen match. Within that method the table values are written
 * first and the match values after them, so the match values win wherever both set the same field.
 */
using SelreLin.ConfigFile;
using SelreLin.Data.Core.IDataService;
using SelreLin.IMatchService;
using SelreLin.Model;
using SelreLin.Model.AppModel;
using SelreLin.Model.DataContext;
using SelreLin.Untiy.Enum;
using SelreLin.Untiy.StateExt;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SelreLin.MatchService
{
    /// <summary>
    /// 赛程管理
    /// </summary>
    public class MatchManagerService : IMatchManagerService
    {
        /// <summary>
        /// The injected services are set once in the constructor; the class keeps no other state of
        /// its own.
        /// </summary>
        private IPersonalMatchAlreadyService _personalMatchAlreadyService;
        private IPersonalMatchService _personalMatchService;
        private IFunctionManagerService _functionManagerService;
        private IFlagMatchService _iflagMatchService;
        private IFlagInfoService _flagInfoService;

        /// <summary>
        /// Each dependency is stored without a null check, so a missing service only shows up as a
        /// NullReferenceException on the first call that uses it.
        /// </summary>
        public MatchManagerService(IFlagInfoService flagInfoService, IFunctionManagerService functionManagerService, IPersonalMatchAlreadyService personalMatchAlreadyService, IPersonalMatchService personalMatchService, IFlagMatchService iflagMatchService)
        {
            _personalMatchAlreadyService = personalMatchAlreadyService;
            _personalMatchService = personalMatchService;
            _functionManagerService = functionManagerService;
            _flagInfoService = flagInfoService;
            _iflagMatchService = iflagMatchService;
        }

        /// <summary>
        /// 添加赛事
        /// </summary>
        /// <param name="personalMatch">赛事对象</param>
        public int AddPersonalMatch(PersonalMatchModel personalMatch)
        {
            // Returns the data service's result unchanged; nothing is validated here.
            return _personalMatchService.AddPersonalMatch(personalMatch);
        }

        /// <summary>
        /// 添加赛程
        /// </summary>
        /// <param name="personalMatchModel">选手赛程信息对象</param>
        /// <returns>影响行数</returns>
        public int AddPersonalMatchAlready(int pid, PersonalMatchModel personalMatchModel, RoundConfig roundConfig)
        {
            // The pid and roundConfig arguments are passed on untouched; this class does not read
            // them.
            return _personalMatchAlreadyService.AddPersonalMatchAlready(pid, personalMatchModel, roundConfig);
        }


        /// <summary>
        /// Uses the same service whose download methods back GetPersonalMatchDownLoad and
        /// DelAllPersonalMatchDownLoad.
        /// </summary>
        public int AddPersonalMatchDownLoad(WebPKMatch personalMatchModel)
        {
            return _personalMatchAlreadyService.AddPersonalMatchDownLoad(personalMatchModel);
        }

        /// <summary>
        /// 删除赛程
        /// </summary>
        /// <param name="matchNumber">场次编号</param>
        /// <returns>true / false</returns>
        public bool DelPersonalMatchAddPersonalMatchAlready(string matchNumber)
        {
            // The scheduled record is deleted before the match record, and the && short-circuits.
            // If the first delete returns a negative value, the second delete is never called. Any
            // result of zero or more counts as success, so a match number with no rows still
            // returns true. If the second delete fails after the first succeeded, the method
            // returns false, but the first deletion is not undone here.
            if(_personalMatchAlreadyService.DelPersonalMatchAlready(matchNumber) >= 0 && _personalMatchService.DelPersonalMatch(matchNumber)>=0)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// 获取默认规则配置
        /// </summary>
        public void GetDefaultRulesRound(MatchConfiguration match)
        {
            // Only Rows[0] of the default table is read. With zero rows the whole body is skipped,
            // match-specific values included, and the singleton keeps whatever values it held
            // before.
            var RulesRound = _functionManagerService.GetPDefaultRoundConfig();
            if (RulesRound.Rows.Count != 0)
            {
                // String-typed rules are copied with ToString, and integer rules go through
                // Convert.ToInt32. A DBNull or non-numeric value in any integer column throws and
                // stops the method part-way, leaving the context partly updated.
                MatchRoundRuleDetermineContext.Instance.rulesPoints.BodyPoints = RulesRound.Rows[0]["BodyPoints"].ToString();
                MatchRoundRuleDetermineContext.Instance.rulesPoints.HeadPoints = RulesRound.Rows[0]["HeadPoints"].ToString();
                MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftBottomPoints = Convert.ToInt32(RulesRound.Rows[0]["JudgeLeftBottomPoints"]);
                MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftCenterPoints = Convert.ToInt32(RulesRound.Rows[0]["JudgeLeftCenterPoints"]);
                MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftTopPoints = Convert.ToInt32(RulesRound.Rows[0]["JudgeLeftTopPoints"]);
                MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightTopPoints = Convert.ToInt32(RulesRound.Rows[0]["JudgeRightTopPoints"]);
                MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightCenterPoints = Convert.ToInt32(RulesRound.Rows[0]["JudgeRightCenterPoints"]);
                MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightBottomPoints = Convert.ToInt32(RulesRound.Rows[0]["JudgeRightBottomPoints"]);
                //前水平旋转踢
                MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftTechPoints = Convert.ToInt32(RulesRound.Rows[0]["JudgeLeftFrontPoints"]);
                // The column and property names differ here: the Front columns feed the Tech
                // properties. Renaming either side must keep this pairing.
                MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightTechPoints = Convert.ToInt32(RulesRound.Rows[0]["JudgeRightFrontPoints"]);
                MatchRoundRuleDetermineContext.Instance.rulesPoints.HeadTechPoints = RulesRound.Rows[0]["HeadTechPoints"].ToString();
                MatchRoundRuleDetermineContext.Instance.rulesPoints.BodyTechPoints = RulesRound.Rows[0]["BodyTechPoints"].ToString();
                // The PARAS and PARAT columns map to the spinning-kick and turning-kick properties
                // respectively.
                MatchRoundRuleDetermineContext.Instance.rulesPoints.PARASpinningKickPoints = RulesRound.Rows[0]["PARASPoints"].ToString();
                MatchRoundRuleDetermineContext.Instance.rulesPoints.PARATurningKickPoints = RulesRound.Rows[0]["PARATPoints"].ToString();
                MatchRoundRuleDetermineContext.Instance.rulesPoints.OvertimePoints = Convert.ToInt32(RulesRound.Rows[0]["OverTimePoints"]);
                MatchRoundRuleDetermineContext.Instance.rulesPoints.CellingScore = RulesRound.Rows[0]["CellingScore"].ToString();
                MatchRoundRuleDetermineContext.Instance.rulesPoints.NearMissLevel = RulesRound.Rows[0]["NearMissLevel"].ToString();
                // This is only the default. It is replaced near the end of the method when the
                // match carries a non-zero maxAllowedGamJeoms.
                MatchRoundRuleDetermineContext.Instance.rulesPoints.MaxGamJeom = RulesRound.Rows[0]["MaxGamJeom"].ToString();
                // An empty string becomes "0". A null value matches neither comparison and stays
                // null. All four seconds fields are later overwritten from match.roundsConfig.
                if (MatchRoundRuleDetermineContext.Instance.roundConfig.RoundSecond == "" || MatchRoundRuleDetermineContext.Instance.roundConfig.RoundSecond == string.Empty)
                {
                    MatchRoundRuleDetermineContext.Instance.roundConfig.RoundSecond = 0.ToString();
                }
                if (MatchRoundRuleDetermineContext.Instance.roundConfig.KyeShiSecond == "" || MatchRoundRuleDetermineContext.Instance.roundConfig.KyeShiSecond == string.Empty)
                {
                    MatchRoundRuleDetermineContext.Instance.roundConfig.KyeShiSecond = 0.ToString();
                }
                if (MatchRoundRuleDetermineContext.Instance.roundConfig.RestSecond == "" || MatchRoundRuleDetermineContext.Instance.roundConfig.RestSecond == string.Empty)
                {
                    MatchRoundRuleDetermineContext.Instance.roundConfig.RestSecond = 0.ToString();
                }
                if (MatchRoundRuleDetermineContext.Instance.roundConfig.GoldenPointSecond == "" || MatchRoundRuleDetermineContext.Instance.roundConfig.GoldenPointSecond == string.Empty)
                {
                    MatchRoundRuleDetermineContext.Instance.roundConfig.GoldenPointSecond = 0.ToString();
                }

                // MatchTotal of 1 gives false. A value of 0, or any other value, gives true.
                if (JudgePoints.Default.MatchTotal == 1)
                {
                    MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore = false;
                }
                else if (JudgePoints.Default.MatchTotal == 0)
                {
                    MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore = true;
                }
                else
                {
                    MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore = true;
                }

                // The MatchType column overrides the settings result: "0" forces true and "1"
                // forces false, while any other text keeps the MatchTotal outcome. For example,
                // MatchTotal 1 with MatchType "0" ends as true.
                if (RulesRound.Rows[0]["MatchType"].ToString() == "0")
                {
                    MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore = true;
                }
                else if (RulesRound.Rows[0]["MatchType"].ToString() == "1")
                {
                    MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore = false;
                }

                // RoundDifference comes from the RulesData settings, not from the rule table. The
                // match's own difference goes to rulesPoints.DiffScore further down.
                MatchRoundRuleDetermineContext.Instance.roundConfig.RoundDifference = RulesData.Default.RoundDifference;

                // These locals hold the chosen abbreviation and image path for each side until
                // they are written into newMatchConfig.
                string blueflagname = "";
                string rfalgName = "";
                string blueFlagPath = "";

                string redFlagPath = "";

                //国家缩写，只显示在前面
                if (string.IsNullOrEmpty(match.blueAthlete.flagAbbr))
                {
                    // The code falls back to flagAbbreviation only when flagAbbr is null or empty.
                    // Both list readers in this class fill only flagAbbr.
                    blueflagname = match.blueAthlete.flagAbbreviation;
                }
                else
                {
                    blueflagname = match.blueAthlete.flagAbbr;
                }
                if (string.IsNullOrEmpty(match.redAthlete.flagAbbr))
                {
                    rfalgName = match.redAthlete.flagAbbreviation;
                }
                else
                {
                    rfalgName = match.redAthlete.flagAbbr;
                }
                // 旗帜图片，只显示在前面
                blueFlagPath = match.blueAthlete.FlagPath;
                // Each athlete's own FlagPath is the default, used when the lookup below finds no
                // entry.
                redFlagPath = match.redAthlete.FlagPath;
                // The flag list is fetched once and searched for both sides.
                List<FlagInfo> selectAction = _iflagMatchService.SelectFlag();
                
                // The blue lookup is skipped only for an empty name, while the red lookup below is
                // skipped only for null. Each loop leaves the path of the last matching entry. For
                // example, two entries with the same abbreviation give the second entry's path,
                // and no match keeps the athlete's path.
                if (blueflagname != "")
                {
                    List<FlagInfo> bluequeryLinq = (from p in selectAction
                                                    where p.FlagNameAbbr == blueflagname
                                                    select p).ToList();
                    if (bluequeryLinq.Count > 0)
                    {
                        foreach (var flagInfo in bluequeryLinq)
                        {
                            blueFlagPath = flagInfo.FlagPath.ToString();
                        }
                    }
                }
                if (rfalgName != null)
                {
                    List<FlagInfo> redqueryLinq = (from p in selectAction
                                                   where p.FlagNameAbbr == rfalgName
                                                   select p).ToList();
                    if (redqueryLinq.Count > 0)
                    {
                        foreach (var flagInfo in redqueryLinq)
                        {
                            redFlagPath = flagInfo.FlagPath.ToString();
                        }
                    }
                }

                // Null strings from the match are turned into "" before they reach newMatchConfig.
                // Numeric and bool values are copied as they are. match, both athletes, Category
                // and roundsConfig must be non-null, or this block throws.
                MatchRoundRuleDetermineContext.Instance.newMatchConfig.MatchName = match.matchName == null ? "" : match.matchName;
                MatchRoundRuleDetermineContext.Instance.newMatchConfig.MatchNumber = match.matchNumber == null ? "" : match.matchNumber;
                MatchRoundRuleDetermineContext.Instance.newMatchConfig.paraTkdMatch = match.paraTkdMatch;
                MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.FlagPath = blueFlagPath;
                MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesId = match.blueAthlete.wtfId == null ? "" : match.blueAthlete.wtfId;
                MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesName = match.blueAthlete.name == null ? "" : match.blueAthlete.name;

                MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.FlagName = blueflagname == null ? "" : blueflagname;
                // Video quotas are stored as text, so a quota of 2 becomes "2".
                MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueVideoQuate = match.blueAthleteVideoQuota.ToString();
                MatchRoundRuleDetermineContext.Instance.newMatchConfig.Competitions = match.Competitions == null ? "" : match.Competitions;
                MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesId = match.redAthlete.wtfId == null ? "" : match.redAthlete.wtfId;
                MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesName = match.redAthlete.name == null ? "" : match.redAthlete.name;

                MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.FlagName = rfalgName == null ? "" : rfalgName;
                MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedVideoQuate = match.redAthleteVideoQuota.ToString();
                MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.FlagPath = redFlagPath;
                MatchRoundRuleDetermineContext.Instance.newMatchConfig.Phase = match.phase == null ? "" : match.phase;
                // Category.name goes into WeightDivision, and Category.subCategory goes into
                // Contest.
                MatchRoundRuleDetermineContext.Instance.newMatchConfig.WeightDivision = match.Category.name == null ? "" : match.Category.name;
                MatchRoundRuleDetermineContext.Instance.newMatchConfig.Gender = match.Category.gender == null ? "" : match.Category.gender;

                MatchRoundRuleDetermineContext.Instance.newMatchConfig.Contest = match.Category.subCategory == null ? "" : match.Category.subCategory;
                MatchRoundRuleDetermineContext.Instance.newMatchConfig.BodyLevel = match.Category.bodyLevel;
                MatchRoundRuleDetermineContext.Instance.newMatchConfig.HeadLevel = match.Category.headLevel;
                MatchRoundRuleDetermineContext.Instance.newMatchConfig.PunchHitLevel = match.Category.punchLevel;
                // Every timing value is turned into a string and overwrites roundConfig, including
                // the seconds fields normalized earlier. For example, roundTimeSeconds 0 becomes
                // "0".
                MatchRoundRuleDetermineContext.Instance.roundConfig.Rounds = match.roundsConfig.rounds.ToString();
                MatchRoundRuleDetermineContext.Instance.roundConfig.RoundMinute = match.roundsConfig.roundTimeMinutes.ToString();
                MatchRoundRuleDetermineContext.Instance.roundConfig.RoundSecond = match.roundsConfig.roundTimeSeconds.ToString();
                MatchRoundRuleDetermineContext.Instance.roundConfig.KyeShiMinute = match.roundsConfig.kyeShiTimeMinutes.ToString();
                MatchRoundRuleDetermineContext.Instance.roundConfig.KyeShiSecond = match.roundsConfig.kyeShiTimeSeconds.ToString();
                MatchRoundRuleDetermineContext.Instance.roundConfig.RestMinute = match.roundsConfig.restTimeMinutes.ToString();
                MatchRoundRuleDetermineContext.Instance.roundConfig.RestSecond = match.roundsConfig.restTimeSeconds.ToString();
                MatchRoundRuleDetermineContext.Instance.roundConfig.GoldenPointEnable = match.roundsConfig.goldenPointEnabled;
                MatchRoundRuleDetermineContext.Instance.roundConfig.GoldenPointMinute = match.roundsConfig.goldenPointTimeMinutes.ToString();
                MatchRoundRuleDetermineContext.Instance.roundConfig.GoldenPointSecond = match.roundsConfig.goldenPointTimeSeconds.ToString();

                // DiffScore is always taken from the match, even when it is zero.
                MatchRoundRuleDetermineContext.Instance.rulesPoints.DiffScore = match.differencialScore.ToString();

                // A zero leaves the table default in place. For example, a table value of "10"
                // with a match value of 0 stays "10", while a match value of 5 gives "5".
                if (match.maxAllowedGamJeoms != 0) MatchRoundRuleDetermineContext.Instance.rulesPoints.MaxGamJeom = match.maxAllowedGamJeoms.ToString();

            }


        }


        /// <summary>
        /// 获取最大编号
        /// </summary>
        /// <returns>最大id</returns>
        public int GetMaxIdByPersonalMatch()
        {
            // Returns the data service's value unchanged.
            return _personalMatchService.GetMaxIdByPersonalMatch();
        }

        /// <summary>
        /// 获取赛程内容
        /// </summary>
        /// <returns>赛程列表</returns>
        public List<MatchConfiguration> GetPersonalMatchAlready()
        {
            // When the table has no rows the method returns null, not an empty list, so callers
            // must check for null. Each row becomes a new MatchConfiguration. Its athletes,
            // Category and roundsConfig are assigned into without being created here, so the
            // MatchConfiguration constructor must provide them.
            System.Data.DataTable datana = _personalMatchAlreadyService.GetPersonalMatchAlready();
            List<MatchConfiguration> infoList = null;
            if (datana.Rows.Count > 0)
            {
                infoList = new List<MatchConfiguration>();
                MatchConfiguration personal;
                for (int i = 0; i < datana.Rows.Count; i++)
                {
                    personal = new MatchConfiguration();
                    personal.blueAthlete.name = datana.Rows[i]["blueName"].ToString();
                    personal.blueAthlete.wtfId = datana.Rows[i]["blueWtfId"].ToString();
                    personal.blueAthlete.flagAbbr = datana.Rows[i]["blueFlagAbbreviation"].ToString();
                    // Convert.ToInt32 throws on DBNull or non-numeric text, so one bad integer
                    // cell aborts the whole list.
                    personal.blueAthleteVideoQuota = Convert.ToInt32(datana.Rows[i]["blueAthleteVideoQuota"]);
                    personal.redAthlete.name = datana.Rows[i]["redName"].ToString();
                    personal.redAthlete.wtfId = datana.Rows[i]["redWtfId"].ToString();
                    personal.redAthlete.flagAbbr = datana.Rows[i]["redFlagAbbreviation"].ToString();
                    personal.redAthleteVideoQuota = Convert.ToInt32(datana.Rows[i]["redAthleteVideoQuota"]);
                    personal.matchNumber = datana.Rows[i]["matchNumber"].ToString();
                    personal.phase = datana.Rows[i]["phase"].ToString();
                    personal.Category.name = datana.Rows[i]["weight"].ToString();
                    personal.Category.gender = datana.Rows[i]["gender"].ToString();
                    personal.Category.subCategory = datana.Rows[i]["subCategory"].ToString();
                    personal.Category.bodyLevel = Convert.ToInt32(datana.Rows[i]["bodyLevel"]);
                    personal.Category.headLevel = Convert.ToInt32(datana.Rows[i]["headLevel"]);
                    personal.Category.punchLevel = Convert.ToInt32(datana.Rows[i]["punchHitLevel"]);
                    personal.differencialScore = Convert.ToInt32(datana.Rows[i]["differencialScore"]);
                    personal.maxAllowedGamJeoms = Convert.ToInt32(datana.Rows[i]["MaxGamJeomLable"]);
                    // The result is true unless the cell text is exactly "False". A bool column
                    // gives "True" or "False", but a DBNull cell gives "" and therefore reads as
                    // true.
                    personal.paraTkdMatch = (datana.Rows[i]["paraTkdMatch"].ToString() == "False" ? 0 : 1) != 0;
                    personal.roundsConfig.rounds = Convert.ToInt32(datana.Rows[i]["rounds"]);
                    personal.roundsConfig.roundTimeMinutes = Convert.ToInt32(datana.Rows[i]["roundTimeMinutes"]);
                    personal.roundsConfig.roundTimeSeconds = Convert.ToInt32(datana.Rows[i]["roundTimeSeconds"]);
                    personal.roundsConfig.kyeShiTimeMinutes = Convert.ToInt32(datana.Rows[i]["kyeShiTimeMinutes"]);
                    personal.roundsConfig.kyeShiTimeSeconds = Convert.ToInt32(datana.Rows[i]["kyeShiTimeSeconds"]);
                    personal.roundsConfig.restTimeMinutes = Convert.ToInt32(datana.Rows[i]["restTimeMinutes"]);
                    personal.roundsConfig.restTimeSeconds = Convert.ToInt32(datana.Rows[i]["restTimeSeconds"]);
                    personal.roundsConfig.goldenPointTimeMinutes = Convert.ToInt32(datana.Rows[i]["goldenPointTimeMinutes"]);
                    personal.roundsConfig.goldenPointTimeSeconds = Convert.ToInt32(datana.Rows[i]["goldenPointTimeSeconds"]);
                    // This is a direct cast, so the column must hold a real boolean. A DBNull or
                    // integer cell throws InvalidCastException.
                    personal.roundsConfig.goldenPointEnabled = ((bool)datana.Rows[i]["goldenPointEnabled"]);
                    // The scheduled list takes its id from the pid column, whereas the download
                    // list uses the id column.
                    personal.CURRENT_MATCH_ID = Convert.ToInt32(datana.Rows[i]["pid"]);
                    // The flat name and weight fields copy the nested values that were just
                    // filled.
                    personal.rName = personal.redAthlete.name;
                    personal.bName = personal.blueAthlete.name;
                    personal.weight = personal.Category.name;
                    // The language is read again for every row. A status of "0" gives the
                    // not-started text, and any other value gives the finished text. For a
                    // language other than ZH or EN, status is not assigned here.
                    string language = Untiy.UtilsExt.IOUtils.GetVaule("CurrentLanguage");
                    if (language == "ZH")
                    {
                        personal.status = datana.Rows[i]["status"].ToString() == "0" ? "未开始" : "已结束";
                    }
                    else if (language == "EN")
                    {
                        personal.status = datana.Rows[i]["status"].ToString() == "0" ? "Scheduled" : "Official";
                    }
                    personal.matchName = datana.Rows[i]["d_MatchName"].ToString();
                    personal.Competitions = datana.Rows[i]["Competitions"].ToString();
                    // The already-localized status is compared with the numeric text of the Ready
                    // and Finish enum values. It is replaced with the configured MatchReady or
                    // MatchFinished text only when it equals one of those numbers as text.
                    if (personal.status == Convert.ToInt32(PssEnum.MatchStatus.Ready).ToString())
                    {
                        personal.status = Untiy.UtilsExt.IOUtils.GetVaule("MatchReady");
                    }
                    else if (personal.status == Convert.ToInt32(PssEnum.MatchStatus.Finish).ToString())
                    {
                        personal.status = Untiy.UtilsExt.IOUtils.GetVaule("MatchFinished");
                    }

                    infoList.Add(personal);
                }

            }
            // This is null when the table was empty, otherwise one entry per row in table order.
            return infoList;
        }


        /// <summary>
        /// 获取赛程内容
        /// </summary>
        /// <returns>赛程列表</returns>
        public List<MatchConfiguration> GetPersonalMatchDownLoad()
        {
            // The row mapping is the same as in GetPersonalMatchAlready, with three differences:
            // the id comes from the id column, the Chinese label for a non-zero status is
            // different, and there is no MatchStatus replacement step.
            System.Data.DataTable datana = _personalMatchAlreadyService.GetPersonalMatchDownLoad();
            List<MatchConfiguration> infoList = null;
            if (datana.Rows.Count > 0)
            {
                infoList = new List<MatchConfiguration>();
                MatchConfiguration personal;
                for (int i = 0; i < datana.Rows.Count; i++)
                {
                    personal = new MatchConfiguration();
                    // CURRENT_MATCH_ID here comes from the id column, not from pid.
                    personal.CURRENT_MATCH_ID = Convert.ToInt32(datana.Rows[i]["id"]);
                    personal.blueAthlete.name = datana.Rows[i]["blueName"].ToString();
                    personal.blueAthlete.wtfId = datana.Rows[i]["blueWtfId"].ToString();
                    personal.blueAthlete.flagAbbr = datana.Rows[i]["blueFlagAbbreviation"].ToString();
                    personal.blueAthleteVideoQuota = Convert.ToInt32(datana.Rows[i]["blueAthleteVideoQuota"]);
                    personal.redAthlete.name = datana.Rows[i]["redName"].ToString();
                    personal.redAthlete.wtfId = datana.Rows[i]["redWtfId"].ToString();
                    personal.redAthlete.flagAbbr = datana.Rows[i]["redFlagAbbreviation"].ToString();
                    personal.redAthleteVideoQuota = Convert.ToInt32(datana.Rows[i]["redAthleteVideoQuota"]);
                    personal.matchNumber = datana.Rows[i]["matchNumber"].ToString();
                    personal.phase = datana.Rows[i]["phase"].ToString();
                    personal.Category.name = datana.Rows[i]["weight"].ToString();
                    personal.Category.gender = datana.Rows[i]["gender"].ToString();
                    personal.Category.subCategory = datana.Rows[i]["subCategory"].ToString();
                    personal.Category.bodyLevel = Convert.ToInt32(datana.Rows[i]["bodyLevel"]);
                    personal.Category.headLevel = Convert.ToInt32(datana.Rows[i]["headLevel"]);
                    personal.Category.punchLevel = Convert.ToInt32(datana.Rows[i]["punchHitLevel"]);
                    personal.differencialScore = Convert.ToInt32(datana.Rows[i]["differencialScore"]);
                    personal.maxAllowedGamJeoms = Convert.ToInt32(datana.Rows[i]["MaxGamJeomLable"]);
                    personal.paraTkdMatch = (datana.Rows[i]["paraTkdMatch"].ToString() == "False" ? 0 : 1) != 0;
                    personal.roundsConfig.rounds = Convert.ToInt32(datana.Rows[i]["rounds"]);
                    personal.roundsConfig.roundTimeMinutes = Convert.ToInt32(datana.Rows[i]["roundTimeMinutes"]);
                    personal.roundsConfig.roundTimeSeconds = Convert.ToInt32(datana.Rows[i]["roundTimeSeconds"]);
                    personal.roundsConfig.kyeShiTimeMinutes = Convert.ToInt32(datana.Rows[i]["kyeShiTimeMinutes"]);
                    personal.roundsConfig.kyeShiTimeSeconds = Convert.ToInt32(datana.Rows[i]["kyeShiTimeSeconds"]);
                    personal.roundsConfig.restTimeMinutes = Convert.ToInt32(datana.Rows[i]["restTimeMinutes"]);
                    personal.roundsConfig.restTimeSeconds = Convert.ToInt32(datana.Rows[i]["restTimeSeconds"]);
                    personal.roundsConfig.goldenPointTimeMinutes = Convert.ToInt32(datana.Rows[i]["goldenPointTimeMinutes"]);
                    personal.roundsConfig.goldenPointTimeSeconds = Convert.ToInt32(datana.Rows[i]["goldenPointTimeSeconds"]);
                    personal.roundsConfig.goldenPointEnabled = ((bool)datana.Rows[i]["goldenPointEnabled"]);
                    personal.rName = personal.redAthlete.name;
                    personal.bName = personal.blueAthlete.name;
                    personal.weight = personal.Category.name;
                    string language = Untiy.UtilsExt.IOUtils.GetVaule("CurrentLanguage");
                    if (language == "ZH")
                    {
                        // A non-zero status gets a different Chinese label than in the scheduled
                        // list, while the English labels are the same in both.
                        personal.status = datana.Rows[i]["status"].ToString() == "0" ? "未开始" : "已选过";
                    }
                    else if (language == "EN")
                    {
                        personal.status = datana.Rows[i]["status"].ToString() == "0" ? "Scheduled" : "Official";
                    }
                    personal.matchName = datana.Rows[i]["d_MatchName"].ToString();
                    personal.Competitions = datana.Rows[i]["Competitions"].ToString();
                    // Rows are added with the language-based status only; the MatchReady and
                    // MatchFinished texts are never applied in this list.
                    infoList.Add(personal);
                }

            }
            // As with the scheduled list, this is null rather than an empty list when there are no
            // rows.
            return infoList;
        }

        /// <summary>
        /// Returns the service's bool unchanged.
        /// </summary>
        public bool DelAllPersonalMatchDownLoad()
        {
            return _personalMatchAlreadyService.DelPersonalMatchDownLown();
        }

        /// <summary>
        /// 获得国家信息
        /// </summary>
        public DataTable GetFlagInfo()
        {
            // Reads the flag table from IFlagInfoService. GetDefaultRulesRound does its flag
            // lookups through IFlagMatchService.SelectFlag instead.
            return _flagInfoService.GetFlagInfo();
        }

        
    }
}
