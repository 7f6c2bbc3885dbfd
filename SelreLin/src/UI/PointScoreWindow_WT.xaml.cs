/*
 * Lets an operator correct a bout's score and round clock by hand. The constructor reads the
 * shared match state from MatchRoundRuleDetermineContext and MainWindow and copies the
 * per-category scores, hit counts and clock into fields. It then uses app settings and
 * MainWindow.videoQuota to decide which score rows and add/remove buttons are usable. Click
 * handlers change the shared AthletesScore objects directly and keep the hit counters and the main
 * window's score-icon lists in step. Each change is buffered as a log entry in TempLogList, where
 * a later opposite change cancels the earlier one. Round-time edits are written back to
 * MainWindow.gameMinute and gameSecond.
 */
using DMSkin;
using SelreLin.IMatchService;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using SelreLin.MatchService;
using Microsoft.Practices.Unity;
using SelreLin.Untiy;
using SelreLin.Untiy.UtilsExt;
using SelreLin.Untiy.StateExt;
using SelreLin.Model.AppModel;
using SelreLin.Untiy.LogExt;
using System.Linq;
using SelreLin.Model.AppModel.WT.Enum;
using SelreLin.Untiy.Enum;
using System.Threading;
using System.Timers;

namespace SelreLin.UI
{
    /// <summary>
    /// PointScoreWindow.xaml 的交互逻辑
    /// </summary>
    public partial class PointScoreWindow : DMSkinWindow
    {
        /// <summary>
        /// Blue per-category values copied from the blue AthletesScore in the constructor; the
        /// punch handler edits the shared AthletesScore itself, not these copies.
        /// </summary>
        private int blueBodyScore;      //MAIN BODY
        private int blueBodyTechScore;  //MAIN BODY TECH
        private int blueHeadScore;      //MAIN HEAD
        private int blueHeadTechScore;  //MAIN HEAD TECH
        private int bluePunchScore;     //MAIN PUNCH
        private int blueGamJeomScore;   //'-'
        private int blueGoldGamJeomScore;//黄金准点 '-'

        /// <summary>
        /// Red counterparts of the blue fields above, filled the same way in the constructor.
        /// </summary>
        private int redBodyScore;       //MAIN BODY
        private int redBodyTechScore;   //MAIN BODY TECH
        private int redHeadScore;       //MAIN HEAD
        private int redHeadTechScore;   //MAIN HEAD TECH
        private int redPunchScore;      //MAIN PUNCH
        private int redGamJeomScore;    //'-'
        private int redGoldGamJeomScore;//黄金准点 '-'

        /// <summary>
        /// Hit counters copied from MatchRoundRuleDetermineContext at construction; handlers
        /// decrement the context's counters, not these copies.
        /// </summary>
        private int blueHitCount;
        private int redHitCount;
        private int goldenBlueHitCount;
        private int goldenRedHitCount;

        /// <summary>
        /// Clock value when the window opened, shown in the minute and second text boxes.
        /// </summary>
        private float roundMinute; //设置回合时间
        private float roundSecond; //设置回合时间

        NewGameConfig newGameConfig;//蓝红双方比赛信息
        PointsRules rulesPoints;//获取分值（体质 技击 摔倒 拳击）
        IMatchPortPara matchPortPara = null;//获取常规信息

        private int kyeshiMinute;
        private int kyeshiSecond;
        /// <summary>
        /// Clock value last committed by RoundTimeCommitButton_Click; it starts equal to the value
        /// at opening.
        /// </summary>
        private float roundMinute1;
        private float roundSecond1;

        /// <summary>
        /// Incremented by every blue punch-reduce click, including one that changes no score.
        /// </summary>
        private int addListCount = 0;

        private bool isGivePoints = false;
        private List<string> reasonList = new List<string>();

        public event SendNewScoreToMainWindow sendNewScoreToMainWindow;

        public event SendChangeScoreToMainWindow sendChangeScore;

        /// <summary>
        /// Local icon lists; when blueScoreContents is empty, the handlers work on
        /// blueMainScoreContents, a copy of the main window's blue list items.
        /// </summary>
        public List<ScoreContent> blueScoreContents = new List<ScoreContent>();
        public List<ScoreContent> redScoreContents = new List<ScoreContent>();
        public List<ScoreContent> blueMainScoreContents = new List<ScoreContent>();
        public List<ScoreContent> redMainScoreContents = new List<ScoreContent>();

        /// <summary>
        /// Bound when the field initializers run, so MainWindow.pMainWindow must already exist
        /// before this window is constructed.
        /// </summary>
        public ItemCollection scoreBluePoint = MainWindow.pMainWindow.BlueAddScoreListView.Items;
        public ItemCollection scoreRedPoint = MainWindow.pMainWindow.RedAddScoreListView.Items;
        public List<ScoreContent> _sc = null;

        /// <summary>
        /// Filled in the constructor with the blue list view's items as they were when the window
        /// opened.
        /// </summary>
        private List<ScoreContent> blueScoreboardOperationRecord = new List<ScoreContent>();
        private List<ScoreContent> redScoreboardOperationRecord = new List<ScoreContent>();

        /// <summary>
        /// Buffers one log entry per adjustment in TempLogList instead of writing it at once. An
        /// entry that undoes an earlier buffered entry of the same Type (both values negated)
        /// removes that entry instead of being added.
        /// </summary>
        public void AddLogParameterToList(string Type, int judgeNumber, int judgePoints,
            int equHitType, int equHitLevel, int footLR,
            int blueGetPoints, int redGetPoints,
            string info, bool noRfid = false, int plus = 0)
        {
            // An entry matches only on Type and both point values, for example a buffered
            // BLUE_PUNCH_POINT with blue +2 is matched by a new one with blue -2. Entries whose
            // two values are both zero match each other.
            var temp = TempLogList.FirstOrDefault(r => (r.Type == Type) && (r.blueGetPoints == 0 - blueGetPoints) && (r.redGetPoints == 0 - redGetPoints));
            if (temp != null)
            {
                // The earlier change is undone, so both entries are dropped and nothing is logged
                // for the pair.
                TempLogList.Remove(temp);
            }
            else
            {
                // The other arguments (judge, hit type, foot, info) are stored but play no part in
                // matching.
                TempLogList.Add(new TempData(Type, judgeNumber, judgePoints,
                    equHitType, equHitLevel, footLR,
                    blueGetPoints, redGetPoints, info, noRfid, plus));
            }
        }

        /// <summary>
        /// Null until the constructor assigns it, so AddLogParameterToList must not run before
        /// construction finishes.
        /// </summary>
        public List<TempData> TempLogList { get; set; }

        public PointScoreWindow(IUnityContainer container)
        {
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            InitializeComponent();

            //body
            if (AppSettingHelper.GetSettingString("MatchClassification") == "0")
            {
                // MatchClassification "0" shows the body-tech, head, head-tech and punch rows and
                // hides both PARA rows; "1" does the reverse; any other value leaves the XAML
                // defaults.
                SpTitleBodyTechPoints.Visibility = Visibility.Visible;
                SpBlueBodyTechPoints.Visibility = Visibility.Visible;
                SpRedBodyTechPoints.Visibility = Visibility.Visible;

                SpTitleHeadPoints.Visibility = Visibility.Visible;
                SpBlueHeadPoints.Visibility = Visibility.Visible;
                SpRedHeadPoints.Visibility = Visibility.Visible;

                SpTitleHeadTechPoints.Visibility = Visibility.Visible;
                SpBlueHeadTechPoints.Visibility = Visibility.Visible;
                SpRedHeadTechPoints.Visibility = Visibility.Visible;

                SpTitlePunchPoints.Visibility = Visibility.Visible;
                SpBluePunchPoints.Visibility = Visibility.Visible;
                SpRedPunchPoints.Visibility = Visibility.Visible;

                //hide PARA
                SpTitlePARABodyTech1Point.Visibility = Visibility.Collapsed;
                SpPARABlueBodyTech1Point.Visibility = Visibility.Collapsed;
                SpPARARedBodyTech1Point.Visibility = Visibility.Collapsed;

                SpTitlePARABodyTech2Point.Visibility = Visibility.Collapsed;
                SpPARABlueBodyTech2Point.Visibility = Visibility.Collapsed;
                SpPARARedBodyTech2Point.Visibility = Visibility.Collapsed;
            }
            else if (AppSettingHelper.GetSettingString("MatchClassification") == "1")
            {
                SpTitleBodyTechPoints.Visibility = Visibility.Collapsed;
                SpBlueBodyTechPoints.Visibility = Visibility.Collapsed;
                SpRedBodyTechPoints.Visibility = Visibility.Collapsed;

                SpTitleHeadPoints.Visibility = Visibility.Collapsed;
                SpBlueHeadPoints.Visibility = Visibility.Collapsed;
                SpRedHeadPoints.Visibility = Visibility.Collapsed;

                SpTitleHeadTechPoints.Visibility = Visibility.Collapsed;
                SpBlueHeadTechPoints.Visibility = Visibility.Collapsed;
                SpRedHeadTechPoints.Visibility = Visibility.Collapsed;

                SpTitlePunchPoints.Visibility = Visibility.Collapsed;
                SpBluePunchPoints.Visibility = Visibility.Collapsed;
                SpRedPunchPoints.Visibility = Visibility.Collapsed;

                //show PARA
                SpTitlePARABodyTech1Point.Visibility = Visibility.Visible;
                SpPARABlueBodyTech1Point.Visibility = Visibility.Visible;
                SpPARARedBodyTech1Point.Visibility = Visibility.Visible;

                SpTitlePARABodyTech2Point.Visibility = Visibility.Visible;
                SpPARABlueBodyTech2Point.Visibility = Visibility.Visible;
                SpPARARedBodyTech2Point.Visibility = Visibility.Visible;

                // int.Parse throws if the rule value is not numeric; a value of 0 disables both
                // PARA body-1 tech buttons for each side.
                if (int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARATurningKickPoints) == 0)
                {
                    PARA_Blue_Body_1_Tech_Reduce.IsEnabled = false;
                    PARA_Blue_Body_1_Tech_Add.IsEnabled = false;

                    PARA_Red_Body_1_Tech_Reduce.IsEnabled = false;
                    PARA_Red_Body_1_Tech_Add.IsEnabled = false;
                }
            }

            // A value other than "0" or "1" leaves the double gam-jeom buttons as the XAML sets
            // them.
            if (AppSettingHelper.GetSettingString("UseDoubleGamJeom") == "0")
            {
                this.BtnRemoveBlueDoubleGamJeom.IsEnabled = false;
                this.BtnAddBlueDoubleGamJeom.IsEnabled = false;
                this.BtnRemoveRedDoubleGamJeom.IsEnabled = false;
                this.BtnAddRedDoubleGamJeom.IsEnabled = false;
            }
            else if (AppSettingHelper.GetSettingString("UseDoubleGamJeom") == "1")
            {
                this.BtnRemoveBlueDoubleGamJeom.IsEnabled = true;
                this.BtnAddBlueDoubleGamJeom.IsEnabled = true;
                this.BtnRemoveRedDoubleGamJeom.IsEnabled = true;
                this.BtnAddRedDoubleGamJeom.IsEnabled = true;
            }

            IsIVR();

            // Each new window replaces MainWindow.IVRKyeShiTimer with a fresh one-second timer;
            // setting Enabled and then calling Stop leaves it stopped until something starts it.
            MainWindow.IVRKyeShiTimer = new System.Timers.Timer(1000);
            MainWindow.IVRKyeShiTimer.Elapsed += KyeShiTimer_Tick;
            MainWindow.IVRKyeShiTimer.Interval = 1000;
            MainWindow.IVRKyeShiTimer.Enabled = true;
            MainWindow.IVRKyeShiTimer.Stop();

            // Must exist before any click handler calls AddLogParameterToList.
            TempLogList = new List<TempData>();
            IOUtils.SetLanguage(IOUtils.GetVaule("CurrentLanguage"), this);
            // Reads the rule values from the context directly because rulesPoints is only assigned
            // a few lines later.
            LoadTechPointsPrompt();

            //初始化获取常规信息
            matchPortPara = container.Resolve<IMatchPortPara>();
            //初始化蓝红双方比赛信息
            newGameConfig = MatchRoundRuleDetermineContext.Instance.newMatchConfig;
            //初始化得分信息
            rulesPoints = MatchRoundRuleDetermineContext.Instance.rulesPoints;

            //讲红蓝双方的得分显示到比分栏
            ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();

            // In a golden match the labels show GoldGamJeom instead of GamJeom; each label takes
            // the opposite athlete's count.
            if (!MainWindow.IsGoldenMatch)
            {
                BlueGamJeomLabel.Text = newGameConfig.RedAthletes.AthletesScore.GamJeom.ToString();
                RedGamJeomLabel.Text = newGameConfig.BlueAthletes.AthletesScore.GamJeom.ToString();
            }
            else
            {
                BlueGamJeomLabel.Text = newGameConfig.RedAthletes.AthletesScore.GoldGamJeom.ToString();
                RedGamJeomLabel.Text = newGameConfig.BlueAthletes.AthletesScore.GoldGamJeom.ToString();
            }

            int roundNumber = MainWindow.pMainWindow.currentRound;

            // Snapshots of the hit counts as text at opening.
            bluehit_prev = newGameConfig.BlueAthletes.AthletesScore.HitCount.ToString();
            redhit_prev = newGameConfig.RedAthletes.AthletesScore.HitCount.ToString();

            Bluestrike.Text = newGameConfig.BlueAthletes.AthletesScore.HitCount.ToString();
            Redstrike.Text = newGameConfig.RedAthletes.AthletesScore.HitCount.ToString();

            // In PARA golden matches the strike boxes show the golden hit counters instead of the
            // totals.
            if (AppSettingHelper.GetSettingString("MatchClassification") == "1" && MainWindow.IsGoldenMatch)
            {
                Bluestrike.Text = MatchRoundRuleDetermineContext.Instance.GoldenBlueHitCount.ToString();
                Redstrike.Text = MatchRoundRuleDetermineContext.Instance.GoldenRedHitCount.ToString();
            }
            // Score label text as it stands right after the scoreboard refresh, kept as the value
            // at opening.
            bluedang = BlueScoreLabel.Text;
            reddang = RedScoreLabel.Text;
            //设置分数变化前时间统一展示
            roundMinute = MainWindow.gameMinute;
            roundSecond = MainWindow.gameSecond;

            roundMinute1 = MainWindow.gameMinute;
            roundSecond1 = MainWindow.gameSecond;

            CurrentMatchMinuteText.Text = roundMinute.ToString();
            CurrentMatchSecondText.Text = roundSecond.ToString();

            RoundTimeLabel.Text = MainWindow.pMainWindow.roundTimeLabel.Text;

            //获取双方本局得分
            blueBodyScore = newGameConfig.BlueAthletes.AthletesScore.BodyScores;
            blueBodyTechScore = newGameConfig.BlueAthletes.AthletesScore.BodyTechSocres;
            blueHeadScore = newGameConfig.BlueAthletes.AthletesScore.HeadScores;
            blueHeadTechScore = newGameConfig.BlueAthletes.AthletesScore.HeadTechScores;
            bluePunchScore = newGameConfig.BlueAthletes.AthletesScore.PunchScores;
            blueGamJeomScore = newGameConfig.BlueAthletes.AthletesScore.GamJeom;
            blueGoldGamJeomScore = newGameConfig.BlueAthletes.AthletesScore.GoldGamJeom;

            redBodyScore = newGameConfig.RedAthletes.AthletesScore.BodyScores;
            redBodyTechScore = newGameConfig.RedAthletes.AthletesScore.BodyTechSocres;
            redHeadScore = newGameConfig.RedAthletes.AthletesScore.HeadScores;
            redHeadTechScore = newGameConfig.RedAthletes.AthletesScore.HeadTechScores;
            redPunchScore = newGameConfig.RedAthletes.AthletesScore.PunchScores;
            redGamJeomScore = newGameConfig.RedAthletes.AthletesScore.GamJeom;
            redGoldGamJeomScore = newGameConfig.RedAthletes.AthletesScore.GoldGamJeom;
            // Snapshot of the context's hit counters at opening.
            blueHitCount = MatchRoundRuleDetermineContext.Instance.BlueHitCount;
            redHitCount = MatchRoundRuleDetermineContext.Instance.RedHitCount;
            goldenBlueHitCount = MatchRoundRuleDetermineContext.Instance.GoldenBlueHitCount;
            goldenRedHitCount = MatchRoundRuleDetermineContext.Instance.GoldenRedHitCount;

            // Registers this instance in p_pointScoreWindow so other code can reach the open
            // window.
            p_pointScoreWindow = this;

            // Cleared while this window is open.
            MainWindow.IsSensors = false;
            // BLUE quota enables only the buttons that help blue (blue add, red reduce) and RED
            // quota the mirror set; both use the replay title, while ALL enables every button and
            // uses the scoreboard title.
            if (MainWindow.videoQuota == PssEnum.VideoQuota.BLUE)
            {
                BlueAddPointButtonStatus(true);
                RedReducePointButtonStatus(true);

                BlueReducePointStatus(false);
                RedAddPointButtonStatus(false);

                this.Title = this.TryFindResource("VideoReplay").ToString();
            }
            else if (MainWindow.videoQuota == PssEnum.VideoQuota.RED)
            {
                BlueReducePointStatus(true);
                RedAddPointButtonStatus(true);

                BlueAddPointButtonStatus(false);
                RedReducePointButtonStatus(false);

                this.Title = this.TryFindResource("VideoReplay").ToString();
            }
            else if (MainWindow.videoQuota == PssEnum.VideoQuota.ALL)
            {
                BlueAddPointButtonStatus(true);
                BlueReducePointStatus(true);

                RedAddPointButtonStatus(true);
                RedReducePointButtonStatus(true);

                this.Title = this.TryFindResource("ScoreBoard").ToString();
            }

            // The lists were just created empty by their field initializers, so on construction
            // both branches run and copy the main window's items; an item that is not a
            // ScoreContent is added as null by the as cast.
            if (blueScoreContents.Count() == 0)
            {
                if (blueMainScoreContents == null || blueMainScoreContents.Count == 0)
                {
                    blueMainScoreContents = new List<ScoreContent>();
                    foreach (var item in scoreBluePoint)
                    {
                        ScoreContent dt = item as ScoreContent;
                        blueMainScoreContents.Add(dt);
                    }
                }
            }

            if (redScoreContents.Count() == 0)
            {
                if (redMainScoreContents == null || redMainScoreContents.Count == 0)
                {
                    redMainScoreContents = new List<ScoreContent>();
                    foreach (var item in scoreRedPoint)
                    {
                        ScoreContent ls = item as ScoreContent;
                        redMainScoreContents.Add(ls);
                    }
                }
            }

            // The same ScoreContent objects as the main list view, not copies, so edits to them
            // also show in the main window.
            foreach (var item in MainWindow.pMainWindow.BlueAddScoreListView.Items)
            {
                blueScoreboardOperationRecord.Add(item as ScoreContent);
            }
            // Init runs when the window starts closing.
            this.Closing += Init;
        }

        #region 比分修改后界面按钮隐显事件
        /// <summary>
        /// Shows the head and body tech bonus from the rules, for example "3" becomes "(+3)";
        /// int.Parse throws on a non-numeric rule value.
        /// </summary>
        private void LoadTechPointsPrompt()
        {
            int headPoints = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.HeadTechPoints);
            int bodyPoints = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.BodyTechPoints);
            TbHeadTechPointsPrompt.Text = "(+" + headPoints.ToString() + ")";
            TbBodyTechPointsPrompt.Text = "(+" + bodyPoints.ToString() + ")";
        }

        /// <summary>
        /// Field initializers run before the constructor body, so these hold the win counts, totals
        /// and gam-jeom counts as they were at opening.
        /// </summary>
        int blueWinCount_prev = MainWindow.blueWinRoundCount;
        int redWinCount_prev = MainWindow.redWinRoundCount;
        int blueTotalScore_prev = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToInt();
        int redTotalScore_prev = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToInt();
        int blueTotalScore_prev_gamJeom = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeom;
        int redTotalScore_prev_gamJeom = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeom;

        /// <summary>
        /// Set in the constructor to the score label text at opening; the other two hold the hit
        /// counts as text.
        /// </summary>
        private string bluedang = "";
        private string reddang = "";
        private string bluehit_prev = "";
        private string redhit_prev = "";

        /// <summary>
        /// Each holds an AdjustScoreboard name once a matching adjustment is made, for example the
        /// blue punch reduce sets adjuctBluePunch; the empty string marks no adjustment.
        /// </summary>
        public string adjuctBlueHead = "";
        public string adjuctBlueBody = "";
        public string adjuctBlueTHead = "";
        public string adjuctBlueTBody = "";
        public string adjuctBluePunch = "";
        public string adjuctRedHead = "";
        public string adjuctRedBody = "";
        public string adjuctRedTHead = "";
        public string adjuctRedTBody = "";
        public string adjuctRedPunch = "";
        public string adjuctBlueGamJeom = "";
        public string adjuctRedGamJeom = "";
        public string adjuctBluePARATBody = "";
        public string adjuctBluePARASBody = "";
        public string adjuctRedPARATBody = "";
        public string adjuctRedPARASBody = "";

        #region 计时器层
        /// <summary>
        /// Validates the typed clock value, writes it to MainWindow's shared clock and updates the
        /// label; nothing is written if a check fails.
        /// </summary>
        private void RoundTimeCommitButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // TryParse writes through the out argument, so a failed parse leaves roundMinute1
                // at 0 before returning.
                if (!float.TryParse(CurrentMatchMinuteText.Text, out roundMinute1))
                {
                    MessageBox.Show(this.TryFindResource("PleaseCheckMinute").ToString());
                    return;
                }
                // The minute must lie between 0 and 999999.
                if (roundMinute1 < 0 || roundMinute1 > 999999)
                {
                    MessageBox.Show(this.TryFindResource("PleaseCheckMinute").ToString());
                    return;
                }
                if (!float.TryParse(CurrentMatchSecondText.Text, out roundSecond1))
                {
                    MessageBox.Show(this.TryFindResource("PleaseCheckSecond").ToString());
                    return;
                }
                // The shared clock is updated first; the label below is formatted from the same
                // values.
                MainWindow.gameMinute = roundMinute1;
                MainWindow.gameSecond = roundSecond1;
                // Inside the last ten seconds the label shows fractions, for example 0 and 7.5
                // give "7.50"; otherwise 2 and 5 give "2:05".
                if (roundMinute1 == 0 && roundSecond1 <= 10)
                {
                    RoundTimeLabel.Text = roundSecond1.ToString("0.00");
                }
                else
                {
                    RoundTimeLabel.Text = roundMinute1.ToString() + ":" + roundSecond1.ToString("00");
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged and no message is shown.
                Log.Info(MatchException.GetError(ex));
            }
        }
        #endregion

        #region 比分界面减分加分按钮层
        //减分事件
        private void Blue_Punch_Reduce_Click(object sender, RoutedEventArgs e)
        {
            // Only takes away a full punch value, for example with PunchPoints "1" a score of 3
            // becomes 2, while a score of 0 is left unchanged and nothing is logged.
            if (newGameConfig.BlueAthletes.AthletesScore.PunchScores >= int.Parse(rulesPoints.PunchPoints))
            {
                // Marks that a blue punch removal took place.
                adjuctBluePunch = SelreLin.Model.AppModel.WT.Enum.AdjustScoreboard.ADJUST_REMOVE_BLUE_PUNCH.ToString();                                

                newGameConfig.BlueAthletes.AthletesScore.PunchScores -= int.Parse(rulesPoints.PunchPoints);
               
                // With no local list, the icon is taken from blueMainScoreContents, rebuilt from
                // the main window's list view if it is empty.
                if (blueScoreContents.Count() == 0)
                {
                    _sc = blueMainScoreContents;
                    if (_sc == null || _sc.Count == 0)
                    {
                        _sc = new List<ScoreContent>();
                        foreach (var item in scoreBluePoint)
                        {
                            ScoreContent dt = item as ScoreContent;
                            _sc.Add(dt);
                        }
                    }
                    // FindLast picks the most recent punch icon.
                    var t = _sc.FindLast(b => b.imagepath == "/Images/punch.png");
                    // With more than one entry, the matching entry is removed from the list.
                    if (_sc.Count > 1)
                    {
                        _sc.Remove(t);
                    }
                    else if (_sc.Count == 1)
                    {
                        // A single remaining entry is kept and its icon blanked, whatever icon it
                        // had; since it is the same object as the list view item, the main window
                        // shows the change too.
                        _sc[0].imagepath = "";
                    }

                    // Stores the edited list so the next click continues from it.
                    blueMainScoreContents = _sc;
                }

                // In a golden match the golden hit counter is reduced as well as the normal one.
                if (MainWindow.IsGoldenMatch)
                {
                    MatchRoundRuleDetermineContext.Instance.GoldenBlueHitCount -= 1;
                }

                MatchRoundRuleDetermineContext.Instance.BlueHitCount -= 1;
                // Logged with the negative punch value, so it cancels a buffered blue punch add
                // with the same value instead of adding a second entry.
                AddLogParameterToList("BLUE_PUNCH_POINT", 0, 0, 0, 0, 0,
                    -int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PunchPoints), 0, "");
                
            }
            // Counted even when the guard above skipped the change.
            addListCount++;

            // Refreshes both score displays from the shared state after the change.
            ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();

            // When a local list is in use, the first punch icon found is removed from it.
            if (blueScoreContents.Count() > 0)
            {
                var t = blueScoreContents.Find(b => b.imagepath == "/Images/punch.png");
                blueScoreContents.Remove(t);
            }
        }
        #endregion
        #endregion
    }

}
