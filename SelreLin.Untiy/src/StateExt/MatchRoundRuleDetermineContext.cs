/*
 * Keeps the data of the current match in one shared object: both athletes and their score records,
 * the new-match configuration, point and round rules, device and equipment lists, and OVR-related
 * URLs. Instance creates that object lazily under a lock. The public fields themselves are read
 * and written directly, with no locking. InitNewMatch clears the athletes' identity and scores and
 * the match description on Instance, whichever object it is called on, then stores the cleared
 * athlete records in newMatchConfig.
 */
using SelreLin.Model.AppModel;
using SelreLin.Model.DataContext;
using SelreLin.Untiy.UtilsExt;
using System;
using System.Collections.Generic;

namespace SelreLin.Untiy.StateExt
{
    public sealed class MatchRoundRuleDetermineContext
    {
        /// <summary>
        /// InitNewMatch does not touch these per-side score lists.
        /// </summary>
        public List<AthletesScore> blueList = new List<AthletesScore>();
        public List<AthletesScore> redList = new List<AthletesScore>();
        public List<MatchConfiguration> matchConfigurations = new List<MatchConfiguration>();

        /// <summary>
        /// These counters are public fields, and the hit counts below sit behind properties that
        /// add no checks, so both accept any int, negatives included.
        /// </summary>
        public int BlueGamJeomCounts = 0;
        public int RedGamJeomCounts = 0;

        private int blueHitCount;
        private int redHitCount;

        /// <summary>
        /// Both start false, and nothing in this class sets them.
        /// </summary>
        public bool blueMaxGamJeomWin;
        public bool redMaxGamJeomWin;


        private int goldenBlueHitCount;
        private int goldenRedHitCount;

        /// <summary>
        /// Starts at 0, and VmMatchInternalId starts as an empty string.
        /// </summary>
        public int CURRENT_MATCH_ID = 0;
        public string VmMatchInternalId = "";

        public List<string> ovr_UrlList = new List<string>();
        public string ovr_HostUrl;
        public string ovr_NextMatchRNumber;
        public string ovr_EventListenerUrl;

        /// <summary>
        /// Always eleven slots, each null until written.
        /// </summary>
        public string[] prevMatch = new string[11];
        public NewGameConfig newMatchConfig = new NewGameConfig();
        public PointsRules rulesPoints = new PointsRules();
        public RoundConfig roundConfig = new RoundConfig();
        public SoundsPath soundsPath = new SoundsPath();

        public Athletes temp_BlueAthletes = new Athletes();
        public Athletes temp_RedAthletes = new Athletes();

        /// <summary>
        /// Every listed score field starts at zero. InitNewMatch zeroes the same fields again but
        /// leaves techPoints as it is.
        /// </summary>
        public AthletesScore temp_BlueAthletesScore = new AthletesScore()
        {
            GamJeom = 0,
            J1 = 0,
            KyongGo = 0,
            LeftFootScores_Body = 0,
            LeftFootScores_Head = 0,
            LeftFootTechScores_Body = 0,
            LeftFootTechScores_Head = 0,
            HeadScores = 0,
            BodyScores = 0,
            BodyTechSocres = 0,
            HeadTechScores = 0,
            PunchScores = 0,
            RightFootScores_Body = 0,
            RightFootScores_Head = 0,
            RightFootTechScores_Body = 0,
            RightFootTechScores_Head = 0,
            GamJeomCount = 0,
            techPoints = 0
        };
        public MatchResult matchResult = new MatchResult();
        /// <summary>
        /// This initializer omits HeadTechScores and BodyTechSocres. InitNewMatch still zeroes
        /// both, and as for blue it leaves techPoints alone.
        /// </summary>
        public AthletesScore temp_RedAthletesScore = new AthletesScore()
        {
            GamJeom = 0,
            J1 = 0,
            KyongGo = 0,
            LeftFootScores_Body = 0,
            LeftFootScores_Head = 0,
            LeftFootTechScores_Body = 0,
            LeftFootTechScores_Head = 0,
            PunchScores = 0,
            BodyScores = 0,
            HeadScores = 0,
            RightFootScores_Body = 0,
            RightFootScores_Head = 0,
            RightFootTechScores_Body = 0,
            RightFootTechScores_Head = 0,
            GamJeomCount = 0,
            techPoints = 0
        };

        public OVRConfig ovrConfig = new OVRConfig();

        public bool IsEnableGroup2;
        public bool IsConnectOVR = false;
        /// <summary>
        /// Each DeviceInfo added here starts with the placeholder text set by its constructor.
        /// </summary>
        public List<PssDevice> deviceList = new List<PssDevice>();
        public List<StateExt.DeviceInfo> deviceInfos = new List<StateExt.DeviceInfo>();

        /// <summary>
        /// All three judge slots start with empty names and disabled.
        /// </summary>
        public JudgesEqu judgesEqu = new JudgesEqu() { Judges1 = "", Judges1Enable = false, Judges2 = "", Judges2Enable = false, Judges3 = "", Judges3Enable = false };

        /// <summary>
        /// These six equipment fields have no initializer, so they stay null until assigned and
        /// reads need a null check.
        /// </summary>
        public AthletesEqu blueAthleteEqu;
        public AthletesEqu redAthleteEqu;

        public AthletesEqu blueAthleteEquGroup2;
        public AthletesEqu redAthleteEquGroup2;

        public AthletesEqu blueUseEqu;
        public AthletesEqu redUseEqu;

        public int GoldenBlueHitCount
        {
            get { return goldenBlueHitCount; }
            set { goldenBlueHitCount = value; }
        }

        public int GoldenRedHitCount
        {
            get { return goldenRedHitCount; }
            set { goldenRedHitCount = value; }
        }

        public int BlueHitCount
        {
            get { return blueHitCount; }
            set { blueHitCount = value; }
        }

        public int RedHitCount
        {
            get { return redHitCount; }
            set { redHitCount = value; }
        }


        /// <summary>
        /// The constructor is public, so separate objects can be built beside Instance; calling
        /// InitNewMatch on one of them still resets Instance.
        /// </summary>
        public MatchRoundRuleDetermineContext()
        {
        }

        /// <summary>
        /// Backing field for Instance, created on first access.
        /// </summary>
        private static MatchRoundRuleDetermineContext instance = null;
        private static readonly object padlock = new object();

        public static MatchRoundRuleDetermineContext Instance
        {
            get
            {

                // Double-checked locking: the outer test skips the lock once the object exists.
                // The inner test stops a second thread that also saw null from building another
                // object while the first thread held the lock.
                if (instance == null)
                {
                    lock (padlock)
                    {
                        if (instance == null)
                        {
                            instance = new MatchRoundRuleDetermineContext();
                        }
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// Sets both athletes' names, ids and flags to empty strings and zeroes their score fields,
        /// then stores the same temp records in newMatchConfig and blanks the match description.
        /// Hit counts, golden hit counts, GamJeom counters, rules and device lists are left as they
        /// are, so a caller that needs those cleared must reset them separately.
        /// </summary>
        public void InitNewMatch()
        {
            Instance.temp_BlueAthletes.AthletesFlag = "";
            Instance.temp_BlueAthletes.AthletesId = "";
            Instance.temp_BlueAthletes.AthletesName = "";

            Instance.temp_BlueAthletesScore.BodyScores = 0;
            Instance.temp_BlueAthletesScore.BodyTechSocres = 0;
            Instance.temp_BlueAthletesScore.GamJeom = 0;
            Instance.temp_BlueAthletesScore.HeadScores = 0;
            Instance.temp_BlueAthletesScore.HeadTechScores = 0;
            Instance.temp_BlueAthletesScore.J1 = 0;
            Instance.temp_BlueAthletesScore.KyongGo = 0;
            Instance.temp_BlueAthletesScore.LeftFootScores_Body = 0;
            Instance.temp_BlueAthletesScore.LeftFootScores_Head = 0;
            Instance.temp_BlueAthletesScore.LeftFootTechScores_Body = 0;
            Instance.temp_BlueAthletesScore.LeftFootTechScores_Head = 0;
            Instance.temp_BlueAthletesScore.PunchScores = 0;
            Instance.temp_BlueAthletesScore.RightFootScores_Body = 0;
            Instance.temp_BlueAthletesScore.RightFootScores_Head = 0;
            Instance.temp_BlueAthletesScore.RightFootTechScores_Body = 0;
            Instance.temp_BlueAthletesScore.RightFootTechScores_Head = 0;
            Instance.temp_BlueAthletesScore.GamJeomCount = 0;
            Instance.temp_BlueAthletes.FlagName = "";
            // The score record is attached to the athlete before the athlete goes into
            // newMatchConfig, so the config holds the zeroed record.
            Instance.temp_BlueAthletes.AthletesScore = Instance.temp_BlueAthletesScore;
            Instance.newMatchConfig.BlueAthletes = Instance.temp_BlueAthletes;


            Instance.temp_RedAthletes.AthletesFlag = "";
            Instance.temp_RedAthletes.AthletesId = "";
            Instance.temp_RedAthletes.AthletesName = "";
            Instance.temp_RedAthletes.FlagName = "";

            Instance.temp_RedAthletesScore.BodyScores = 0;
            Instance.temp_RedAthletesScore.BodyTechSocres = 0;
            Instance.temp_RedAthletesScore.GamJeom = 0;
            Instance.temp_RedAthletesScore.HeadScores = 0;
            Instance.temp_RedAthletesScore.HeadTechScores = 0;
            Instance.temp_RedAthletesScore.J1 = 0;
            Instance.temp_RedAthletesScore.KyongGo = 0;
            Instance.temp_RedAthletesScore.LeftFootScores_Body = 0;
            Instance.temp_RedAthletesScore.LeftFootScores_Head = 0;
            Instance.temp_RedAthletesScore.LeftFootTechScores_Body = 0;
            Instance.temp_RedAthletesScore.LeftFootTechScores_Head = 0;
            Instance.temp_RedAthletesScore.PunchScores = 0;
            Instance.temp_RedAthletesScore.RightFootScores_Body = 0;
            Instance.temp_RedAthletesScore.RightFootScores_Head = 0;
            Instance.temp_RedAthletesScore.RightFootTechScores_Body = 0;
            Instance.temp_RedAthletesScore.RightFootTechScores_Head = 0;
            Instance.temp_RedAthletesScore.GamJeomCount = 0;

            Instance.temp_RedAthletes.AthletesScore = Instance.temp_RedAthletesScore;
            Instance.newMatchConfig.RedAthletes = Instance.temp_RedAthletes;

            Instance.newMatchConfig.BodyLevel = 0;
            Instance.newMatchConfig.Contest = "";
            Instance.newMatchConfig.Competitions = "";
            Instance.newMatchConfig.Gender = "";
            Instance.newMatchConfig.BodyLevel = 0;
            // The two times come from two DateTime.Now calls in a row, end first, so the start can
            // be a hair later than the end until one of them is set again.
            Instance.newMatchConfig.MatchEndTime = DateTime.Now;
            Instance.newMatchConfig.MatchStartTime = DateTime.Now;
            Instance.newMatchConfig.MatchType = "";
            Instance.newMatchConfig.Phase = "";
            Instance.newMatchConfig.RedVideoQuate = "";
            Instance.newMatchConfig.BlueVideoQuate = "";
            Instance.newMatchConfig.WeightDivision = "";

            Instance.newMatchConfig.MatchName = "";
        }

        
    }
}
