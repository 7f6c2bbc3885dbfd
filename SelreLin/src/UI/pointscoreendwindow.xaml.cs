/*
 * Lets an operator correct both athletes' scores, gam-jeom, hit counts and round time in a dialog
 * opened over the main window, and then either commits the result to the main window and its
 * result feeds or rolls it back. The constructor snapshots every score field of the config held by
 * MatchRoundRuleDetermineContext. Each plus or minus handler edits that live config at once, logs
 * the step through IMatchPortPara, refreshes both total labels and keeps icon lists for the main
 * window's score list views. Commit compares label text and hit counts with the values read at
 * open, sends adjustment messages through MainWindow, recomputes round wins in CalculationWin,
 * rebuilds the main list views and closes with isGivePoints set. Any close without that flag,
 * Cancel included, runs Init, which writes the snapshot back and notifies the main window through
 * its events.
 */
using DMSkin;
using SelreLin.IMatchService;
using SelreLin.Model.AppModel;
using SelreLin.Model.AppModel.WT.Enum;
using SelreLin.Model.EventModel;
using SelreLin.MatchService;
using SelreLin.Untiy.Enum;
using SelreLin.Untiy.EventExt;
using SelreLin.Untiy.LogExt;
using SelreLin.Untiy.StateExt;
using SelreLin.Untiy.UtilsExt;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Practices.Unity;
using SelreLin.UI.EquTestWindow;
using SelreLin.Data.Core;

namespace SelreLin.UI
{
    /// <summary>
    /// PointScoreEndWindow.xaml 的交互逻辑
    /// </summary>
    public partial class PointScoreEndWindow : DMSkinWindow
    {
        // 回合(Round)更新分数: blueBody是上回合分数，newGameConfig.BlueAthletes.AthletesScore.BodyScores是刷新后最新分数
        private int blueBodyScore;
        /// <summary>
        /// Together with blueBodyScore above, these fourteen ints are the snapshot of each corner's
        /// five point categories plus GamJeom and GoldGamJeom. Only the constructor assigns them.
        /// CancelChangeScoreButton_Click and Init read them to put the live config back.
        /// GamJeomCount has no snapshot of its own; the restore code derives it from how far
        /// GamJeom moved since the dialog opened.
        /// </summary>
        private int blueBodyTechScore;
        private int blueHeadScore;
        private int blueHeadTechScore;
        private int bluePunchScore;
        private int blueGamJeomScore;
        private int blueGoldGamJeomScore;
        private int redBodyScore;
        private int redBodyTechScore;
        private int redHeadScore;
        private int redHeadTechScore;
        private int redPunchScore;
        private int redGamJeomScore;
        private int redGoldGamJeomScore;
        /// <summary>
        /// Float copies of the main window's game clock, taken in the constructor.
        /// RoundTimeCommitButton_Click overwrites them through float.TryParse. Cancel, Init and
        /// Commit all pass them to the main window inside a ChangesScore, so the value they hold
        /// when the window closes is the time the main window receives.
        /// </summary>
        private float roundMinute;
        private float roundSecond;
        private NewGameConfig newGameConfig;
        /// <summary>
        /// Holds the step size for each category. PunchPoints, BodyPoints, HeadPoints,
        /// BodyTechPoints and HeadTechPoints are strings, and int.Parse reads them again on every
        /// use. JudgeLeftTechPoints is used as a number directly. With PunchPoints "1", each punch
        /// click moves PunchScores by exactly 1.
        /// </summary>
        private PointsRules rulesPoints;
        /// <summary>
        /// Receives one AddLogParameterToList call per score or gam-jeom click. The first argument
        /// names the action. The blue athlete's amount goes in the seventh argument and the red
        /// athlete's in the eighth, negative for reductions. For example, Blue_Gam_Add changes the
        /// red athlete and so logs +1 in the eighth slot.
        /// </summary>
        private IMatchPortPara matchPortPara;

        //add number for calculate
        private int addListCount = 0;

        /// <summary>
        /// 保持Screen对于此窗体的引用
        /// </summary>
        public static PointScoreEndWindow p_pointScoreEndWindow = null;

        /// <summary>
        /// Static, so it outlives any one dialog and every instance reads the same value. Nothing
        /// in this class assigns it, so it keeps WinDecideButton unless other code changes it. Any
        /// other value makes Commit take the change-score path and makes Init report a dropped
        /// change through sendChangeScore.
        /// </summary>
        public static ChangeScoresEnum enumQuate = ChangeScoresEnum.WinDecideButton;
        /// <summary>
        /// Handlers of this event receive a MyEventArgs wrapping a ChangesScore built from
        /// roundMinute and roundSecond. Cancel, Init and Commit raise it, so the main window learns
        /// the final round time both when scores are kept and when they are rolled back.
        /// </summary>
        public delegate void SendNewScoreToMainWindow(object sender, MyEventArgs e);
        public event SendNewScoreToMainWindow sendNewScoreToMainWindow;

        /// <summary>
        /// The ChangeEventArgs carries a flag and the current enumQuate. Commit passes true when
        /// either total label text differs from its value at open. Init passes false when the
        /// window closes without a commit. Neither raise happens while enumQuate is
        /// WinDecideButton.
        /// </summary>
        public delegate void SendChangeScoreToMainWindow(object sender, ChangeEventArgs e);
        public event SendChangeScoreToMainWindow sendChangeScore;

        /// <summary>
        /// The container is used only to resolve IMatchPortPara, which logs every adjustment. Score
        /// state is read from the shared MatchRoundRuleDetermineContext, so edits here change the
        /// live match config directly. Cancel and Init can only undo them through the fields
        /// captured below.
        /// </summary>
        public PointScoreEndWindow(IUnityContainer container)
        {
            // The start location is set before InitializeComponent, then SetLanguage applies the
            // language named by the CurrentLanguage setting to this window. The MessageBox and
            // Title lookups later in the class use TryFindResource, so they read whatever
            // resources that call made available.
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            InitializeComponent();
            IOUtils.SetLanguage(IOUtils.GetVaule("CurrentLanguage"),this);
            // MatchClassification "0" shows the standard head, body and punch rows and hides the
            // PARA rows. "1" does the opposite. Any other value leaves the XAML defaults, where
            // every row is visible.
            if (AppSettingHelper.GetSettingString("MatchClassification") == "0")
            {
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
                SpTitlePARABodyTech1Point.Visibility = Visibility.Visible;
                SpPARABlueBodyTech1Point.Visibility = Visibility.Visible;
                SpPARARedBodyTech1Point.Visibility = Visibility.Visible;
                SpTitlePARABodyTech2Point.Visibility = Visibility.Visible;
                SpPARABlueBodyTech2Point.Visibility = Visibility.Visible;
                SpPARARedBodyTech2Point.Visibility = Visibility.Visible;
            }
            // Resolved once per window from the container passed in. The container itself is not
            // kept, so every log call made by the handlers goes through this one instance.
            matchPortPara = container.Resolve<IMatchPortPara>();
            // newGameConfig is the same object the context holds, not a copy. Every +/- click
            // changes the live scores at once, which is why the constructor keeps separate int
            // copies for rollback.
            newGameConfig = MatchRoundRuleDetermineContext.Instance.newMatchConfig;
            // Shared with the context, like newGameConfig. Step sizes therefore come from the
            // rules in force when the dialog was opened, unless other code edits that same object
            // while it is open.
            rulesPoints = MatchRoundRuleDetermineContext.Instance.rulesPoints;
            //匹配界面 所在回合回合进度、比分进度、警告进度同步更新
            BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
            // Both total labels are filled from AthletesScore.ToString(). Every score and gam-jeom
            // handler below rewrites both labels after a click, whichever corner it changed.
            // Commit later compares these texts with bluedang and reddang to decide whether
            // anything moved.
            RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
            // The gam-jeom labels are crossed over: the blue-side label shows the red athlete's
            // GamJeom, and the red-side label shows the blue athlete's. The blue-column gam-jeom
            // buttons change the red athlete's fields to match.
            BlueGamJeomLabel.Text = newGameConfig.RedAthletes.AthletesScore.GamJeom.ToString();
            RedGamJeomLabel.Text = newGameConfig.BlueAthletes.AthletesScore.GamJeom.ToString();

            //沃顿规则8.踢击次数
            Bluestrike.Text = MatchRoundRuleDetermineContext.Instance.GoldenBlueHitCount.ToString();
            Redstrike.Text = MatchRoundRuleDetermineContext.Instance.GoldenRedHitCount.ToString();

            // The previous hit text is taken from the golden counters in a golden-point match and
            // from the athlete's HitCount otherwise. Commit compares it with the hit labels to
            // detect a change.
            if (MainWindow.IsGoldenMatch)
            {
                bluehit_prev = MatchRoundRuleDetermineContext.Instance.GoldenBlueHitCount.ToString();
                redhit_prev = MatchRoundRuleDetermineContext.Instance.GoldenRedHitCount.ToString();
            }
            else
            {
                bluehit_prev = newGameConfig.BlueAthletes.AthletesScore.HitCount.ToString();
                redhit_prev = newGameConfig.RedAthletes.AthletesScore.HitCount.ToString();
            }

            // These hold the label text at open time, not numbers. Commit compares them as strings
            // to decide whether to notify the feeds.
            bluedang = BlueScoreLabel.Text;
            reddang = RedScoreLabel.Text;
            // Before any edit, roundMinute.ToString() equals the text placed in the minute box
            // below, and the same holds for seconds. That is how the WinDecideButton commit test
            // sees no time change. Typing in a box without pressing the time button makes the two
            // differ, and that counts as a change.
            roundMinute = MainWindow.gameMinute;
            roundSecond = MainWindow.gameSecond;
            CurrentMatchMinuteText.Text = MainWindow.gameMinute.ToString();
            CurrentMatchSecondText.Text = MainWindow.gameSecond.ToString();
            // Copies the main window's formatted time text as it stands instead of formatting
            // gameMinute and gameSecond here. RoundTimeCommitButton_Click reformats it after an
            // accepted edit.
            RoundTimeLabel.Text = MainWindow.pMainWindow.roundTimeLabel.Text;

            // This is the snapshot that Cancel and Init restore. Any new scoring field edited in
            // this dialog must be captured here and restored in both places, or a cancel will keep
            // the edit.
            blueBodyScore = newGameConfig.BlueAthletes.AthletesScore.BodyScores;
            blueBodyTechScore = newGameConfig.BlueAthletes.AthletesScore.BodyTechSocres;
            blueHeadScore = newGameConfig.BlueAthletes.AthletesScore.HeadScores;
            blueHeadTechScore = newGameConfig.BlueAthletes.AthletesScore.HeadTechScores;
            bluePunchScore = newGameConfig.BlueAthletes.AthletesScore.PunchScores;
            blueGamJeomScore = newGameConfig.BlueAthletes.AthletesScore.GamJeom;
            blueGoldGamJeomScore = newGameConfig.BlueAthletes.AthletesScore.GoldGamJeom;

            // The red snapshot mirrors the blue one field for field. GamJeomCount is captured for
            // neither corner; restore rebuilds it from the change in GamJeom instead.
            redBodyScore = newGameConfig.RedAthletes.AthletesScore.BodyScores;
            redBodyTechScore = newGameConfig.RedAthletes.AthletesScore.BodyTechSocres;
            redHeadScore = newGameConfig.RedAthletes.AthletesScore.HeadScores;
            redHeadTechScore = newGameConfig.RedAthletes.AthletesScore.HeadTechScores;
            redPunchScore = newGameConfig.RedAthletes.AthletesScore.PunchScores;
            redGamJeomScore = newGameConfig.RedAthletes.AthletesScore.GamJeom;
            redGoldGamJeomScore = newGameConfig.RedAthletes.AthletesScore.GoldGamJeom;

            // The static reference lets other windows reach the open dialog. It is overwritten
            // each time a new instance is built.
            p_pointScoreEndWindow = this;
            // Sensor input is turned off while the dialog is open. Only
            // RoundTimeCommitButton_Copy_Click sets it back to true, when the receiver is
            // connected.
            MainWindow.IsSensors = false;

            if (AppSettingHelper.GetSettingString("MatchClassification") == "1" && MainWindow.IsGoldenMatch)
            {
                Bluestrike.Text = MatchRoundRuleDetermineContext.Instance.GoldenBlueHitCount.ToString();
                Redstrike.Text = MatchRoundRuleDetermineContext.Instance.GoldenRedHitCount.ToString();
            }
            // After a video replay requested by red, only the buttons that can raise blue or lower
            // red are enabled; after one requested by blue, the reverse. Each helper also toggles
            // one cross-corner gam-jeom button because of the crossed mapping, so the order of
            // these calls decides which value that shared button ends with.
            if (MainWindow.videoQuota == PssEnum.VideoQuota.Red)
            {
                this.BlueAddPointButtonStatus(true);
                this.RedReducePointButtonStatus(true);

                BlueReducePointStatus(false);
                this.RedAddPointButtonStatus(false);
                // If the VideoReplay key is not found, TryFindResource returns null and the
                // ToString call throws inside the constructor. The same holds for the ScoreBoard
                // key below.
                Title = TryFindResource("VideoReplay").ToString();
            }
            else if (MainWindow.videoQuota == PssEnum.VideoQuota.Blue)
            {
                BlueReducePointStatus(true);
                this.RedAddPointButtonStatus(true);

                this.BlueAddPointButtonStatus(false);
                this.RedReducePointButtonStatus(false);

                Title = TryFindResource("VideoReplay").ToString();
            }
            else if (MainWindow.videoQuota == PssEnum.VideoQuota.NoBody)
            {
                // With no replay request, every point and gam-jeom button is enabled. Any
                // videoQuota value other than Red, Blue or NoBody leaves the XAML button states
                // and the XAML title untouched.
                BlueAddPointButtonStatus(true);
                BlueReducePointStatus(true);
                RedAddPointButtonStatus(true);
                RedReducePointButtonStatus(true);
                Title = TryFindResource("ScoreBoard").ToString();
            }

            // This is attached last, after the snapshot is taken, so closing the window always has
            // values to restore.
            Closing += Init;
        }

        List<string> reasonList = new List<string>();
        /// <summary>
        /// Icons queued in this dialog for each corner, in click order. Reduce handlers take one
        /// matching icon from these before anything else. Commit appends them to the main list
        /// views after any rebuild and then clears them.
        /// </summary>
        public List<ScoreContent> blueScoreContents = new List<ScoreContent>();
        public List<ScoreContent> redScoreContents = new List<ScoreContent>();
        /// <summary>
        /// Trimmed copies of the main window's lists, filled by the first reduce click that finds
        /// no dialog-queued icon for that corner. While one stays empty, Commit leaves that
        /// corner's main list view as it is.
        /// </summary>
        public List<ScoreContent> blueMainScoreContents = new List<ScoreContent>();
        public List<ScoreContent> redMainScoreContents = new List<ScoreContent>();
        /// <summary>
        /// Commit sets this to true just before Close. Cancel sets it to false. Init rolls the
        /// scores back only while it is false, so it is the one switch between keeping and
        /// discarding the edits.
        /// </summary>
        bool isGivePoints = false;
        /// <summary>
        /// These are the live Items collections of the main window's score lists, not copies. _sc
        /// copies their elements, but the elements are shared, so blanking an imagepath in _sc
        /// changes the entry the main list shows.
        /// </summary>
        public ItemCollection scoreBluePoint = MainWindow.pMainWindow.BlueAddScoreListView.Items;
        public ItemCollection scoreRedPoint = MainWindow.pMainWindow.RedAddScoreListView.Items;
        /// <summary>
        /// One scratch reference shared by both corners. Each reduce handler points it at that
        /// corner's main copy, or at a fresh copy, before using it. Between clicks it refers to
        /// whichever corner was trimmed last, so it must be reassigned before any new use.
        /// </summary>
        public List<ScoreContent> _sc = null;

        /// <summary>
        /// These field initializers run before the constructor body. They read the main window's
        /// win counters and the context totals as they stand when the dialog is created.
        /// </summary>
        int blueWinCount_prev = MainWindow.blueWinRoundCount;
        int redWinCount_prev = MainWindow.redWinRoundCount;

        /// <summary>
        /// ToInt totals at open. CalculationWin compares them with the totals at commit to move
        /// round wins, and Commit then hands all four prev values to the main window. Example: blue
        /// 6 and red 4 here, and blue 4 and red 6 at commit, moves one win from blue to red.
        /// </summary>
        int blueTotalScore_prev= MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToInt();
        int redTotalScore_prev = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToInt();
        /// <summary>
        /// Read straight from each athlete's own GamJeom before any click. Because the gam-jeom
        /// buttons are crossed, a click on a blue-side gam-jeom button moves the red athlete's
        /// current value away from redTotalScore_prev_gamJeom, not the blue one.
        /// </summary>
        int blueTotalScore_prev_gamJeom = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeom;
        int redTotalScore_prev_gamJeom = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeom;

        string bluedang = "";
        string reddang = "";
        /// <summary>
        /// Hit count text at open. Only the WinDecideButton branch of Commit compares these with
        /// the strike labels. On the change-score path, an edit to hit counts alone triggers no
        /// ADJUST_SCORE message.
        /// </summary>
        string bluehit_prev = "";
        string redhit_prev = "";

        #region vsidebreakAction
        /// <summary>
        /// Each field holds one AdjustScoreboard value name as text, or is empty. Within this class
        /// only the four PARA handlers assign them. Commit passes all sixteen to
        /// RecordAdjustScoreboardStatus and then clears them, so each commit sends only what was
        /// set since the last clear.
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
        #endregion

        //当裁判向上为加分时，如果此时删除扳指分数为0时，分数不变
        #region 添加和删除分数
        private void RoundTimeCommitButton_Click(object sender, RoutedEventArgs e)
        {
            // Exceptions inside the block, such as a missing message resource making ToString
            // throw, are logged through Log.Info instead of reaching the caller, and the dialog
            // stays open.
            try
            {
                // Both parts must parse as numbers from 0 to 59. An invalid part shows a message
                // and returns before MainWindow is updated. If the minute is valid but the second
                // is not, roundMinute has already been overwritten, and Cancel and Init will
                // restore that value.
                if (!float.TryParse(CurrentMatchMinuteText.Text, out roundMinute))
                {
                    MessageBox.Show(TryFindResource("PleaseCheckMinute").ToString());
                    return;
                }
                // Example: "75" parses and is then rejected for range, and so is "-1". In a
                // culture that uses a dot for decimals, "2.5" passes both tests and becomes 2.5
                // minutes.
                if (roundMinute < 0 || roundMinute > 59)
                {
                    MessageBox.Show(TryFindResource("PleaseCheckMinute").ToString());
                    return;
                }
                // Seconds are checked only after the minute has passed both of its tests. A
                // rejected minute therefore leaves roundSecond as it was.
                if (!float.TryParse(CurrentMatchSecondText.Text, out roundSecond))
                {
                    MessageBox.Show(TryFindResource("PleaseCheckSecond").ToString());
                    return;
                }
                if (roundSecond < 0 || roundSecond > 59)
                {
                    MessageBox.Show(TryFindResource("PleaseCheckSecond").ToString());
                    return;
                }

                // The new time is written to the main window immediately. Cancel and Init write
                // roundMinute and roundSecond back, and these hold the last accepted entry, not
                // the time when the dialog opened.
                MainWindow.gameMinute = roundMinute;
                MainWindow.gameSecond = roundSecond;
                //修复时间大于10秒时显示异常2021-7-23
                if (roundMinute == 0 && roundSecond <= 10)
                {
                    // Short times under one minute get two decimals. Example: 0 minutes and 8.5
                    // seconds shows 8.50.
                    RoundTimeLabel.Text = roundSecond.ToString("0.00");
                }
                else
                {
                    // Everything else gets minute colon two-digit seconds. Example: 1 minute and 5
                    // seconds shows 1:05, and 0 minutes and 30 seconds shows 0:30, because the
                    // short format needs both a zero minute and at most 10 seconds.
                    RoundTimeLabel.Text = roundMinute.ToString() + ":" + roundSecond.ToString("00");
                }
            }
            catch (Exception ex)
            {
                // GetError turns the exception into text for the log. No message is shown to the
                // operator on this path.
                Log.Info(MatchException.GetError(ex));
            }

        }

        /// <summary>
        /// Removes one punch step from blue. The main-list copy is trimmed only while no
        /// dialog-queued blue icons exist and the timer is stopped. After the guarded block, the
        /// labels are refreshed and one queued punch icon is dropped, whether or not the score
        /// moved.
        /// </summary>
        private void Blue_Punch_Reduce_Click(object sender, RoutedEventArgs e)
        {
            // A reduction is applied only if the category still holds at least one step of points,
            // so the score cannot go below zero. With PunchPoints "1" and PunchScores 0, nothing
            // changes apart from the counter and the label refresh below.
            if (newGameConfig.BlueAthletes.AthletesScore.PunchScores >= int.Parse(rulesPoints.PunchPoints))
            {
                // Example: PunchPoints "1" and PunchScores 3 leave 2 after one click. The guard
                // above stops the next clicks once 0 is reached.
                newGameConfig.BlueAthletes.AthletesScore.PunchScores -= int.Parse(rulesPoints.PunchPoints);
                // If nothing was added in this dialog and the timer is stopped, the matching icon
                // is removed from a copy of the main list. _sc is set to this corner's copy before
                // use, so each corner keeps its own copy once filled.
                if (blueScoreContents.Count == 0 && !MainWindow.IsMillTimerStart)
                {
                    _sc = blueMainScoreContents.Count > 0 ? blueMainScoreContents : null;
                    if (_sc == null)
                    {
                        _sc = new List<ScoreContent>();
                        foreach (var v in scoreBluePoint)
                        {
                            ScoreContent scv = v as ScoreContent;
                            _sc.Add(scv);
                        }
                    }
                    // FindLast takes the newest blue punch icon in the copied main list. The most
                    // recently shown punch icon is the one taken away when Commit rebuilds the
                    // list view.
                    ScoreContent scoreQuarterPunchContent = _sc.FindLast(b => b.imagepath == "/Images/NewImages/BluePunch.png");
                    // The last entry in the list is never removed; its imagepath is blanked
                    // instead. Commit then skips blanked entries when rebuilding. If no entry
                    // matches, FindLast returns null and Remove(null) removes nothing.
                    if (_sc.Count > 1)
                    {
                        _sc.Remove(scoreQuarterPunchContent);
                    }
                    else if (_sc.Count == 1)
                    {
                        _sc[0].imagepath = "";
                    }
                    else
                    {
                        this.BlueScoreLabel.Text = this.newGameConfig.BlueAthletes.AthletesScore.ToString();
                        this.RedScoreLabel.Text = this.newGameConfig.RedAthletes.AthletesScore.ToString();
                    }
                    // Storing _sc back means a second blue reduce works on the list already
                    // trimmed by the first, instead of copying the full main list again and
                    // undoing the earlier removal.
                    blueMainScoreContents = _sc;
                }
                // In a golden-point match, both the golden and the ordinary hit counters drop by
                // one. In a normal match only BlueHitCount does. These decrements have no floor at
                // zero.
                if (MainWindow.IsGoldenMatch)
                {
                    MatchRoundRuleDetermineContext.Instance.GoldenBlueHitCount -= 1;
                }
                MatchRoundRuleDetermineContext.Instance.BlueHitCount -= 1;
                // Reads PunchPoints through the context rather than the rulesPoints field. Both
                // name the object fetched in the constructor unless the context's rulesPoints is
                // replaced while the dialog is open.
                matchPortPara.AddLogParameterToList("BLUE_PUNCH_POINT", 0, 0, 0, 0, 0, -int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PunchPoints), 0, "", false, 0);
            }

            addListCount++;
            BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
            RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
            // If icons were added in this dialog, one matching icon is removed from those as well,
            // even when the score did not change because it was already below one step.
            if (blueScoreContents.Count > 0)
            {
                // Find takes the earliest queued punch icon, while the main-list trim above takes
                // the latest one. When no icon matches, Find returns null and Remove(null) leaves
                // the list unchanged.
                ScoreContent scoreQuarterPunchContent = blueScoreContents.Find(blue => blue.imagepath == "/Images/NewImages/BluePunch.png");
                blueScoreContents.Remove(scoreQuarterPunchContent);
            }
        }

        /// <summary>
        /// Adds one punch step to blue, raises the hit counters, logs the step and queues a
        /// BluePunch icon. Nothing here checks an upper limit, so repeated clicks keep adding.
        /// </summary>
        private void Blue_Punch_Add_Click(object sender, RoutedEventArgs e)
        {
            // rulesPoints.PunchPoints is a string and is parsed on every click. A value that is
            // not a number throws here, before any state changes.
            newGameConfig.BlueAthletes.AthletesScore.PunchScores += int.Parse(rulesPoints.PunchPoints);
            //沃顿规则8.踢击次数
            if (MainWindow.IsGoldenMatch)
            {
                MatchRoundRuleDetermineContext.Instance.GoldenBlueHitCount += 1;
            }
            MatchRoundRuleDetermineContext.Instance.BlueHitCount += 1;
            matchPortPara.AddLogParameterToList("BLUE_PUNCH_POINT", 0, 0, 0, 0, 0, int.Parse(rulesPoints.PunchPoints), 0, "", false, 0);
            MatchRoundRuleDetermineContext.Instance.BlueHitCount += 1;
            addListCount++;
            BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
            RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
            // The new icon goes into the dialog-local list and reaches the main list view only on
            // commit.
            ScoreContent scoreQuarterPunchContent = new ScoreContent() { IsJudge1 = false, imagepath = "/Images/NewImages/BluePunch.png", IsGetScore = false };
            blueScoreContents.Add(scoreQuarterPunchContent);
        }

        /// <summary>
        /// Red mirror of Blue_Punch_Add. It uses the redquan icon, and the amount goes in the log's
        /// red slot.
        /// </summary>
        private void Red_Punch_Add_Click(object sender, RoutedEventArgs e)
        {
            newGameConfig.RedAthletes.AthletesScore.PunchScores += int.Parse(rulesPoints.PunchPoints);
            //沃顿规则8.踢击次数
            if (MainWindow.IsGoldenMatch)
            {
                MatchRoundRuleDetermineContext.Instance.GoldenRedHitCount += 1;
            }
            MatchRoundRuleDetermineContext.Instance.RedHitCount += 1;
            matchPortPara.AddLogParameterToList("RED_PUNCH_POINT", 0, 0, 0, 0, 0, 0, int.Parse(rulesPoints.PunchPoints), "", false, 0);
            MatchRoundRuleDetermineContext.Instance.RedHitCount += 1;
            addListCount++;
            BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
            RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
            ScoreContent scoreQuarterPunchContent = new ScoreContent() { IsJudge1 = false, imagepath = "/Images/NewImages/redquan.png", IsGetScore = false };
            redScoreContents.Add(scoreQuarterPunchContent);
        }

        /// <summary>
        /// Red mirror of Blue_Punch_Reduce. It trims the newest redquan icon from the red main-list
        /// copy and drops the earliest redquan icon queued in this dialog.
        /// </summary>
        private void Red_Punch_Reduce_Click(object sender, RoutedEventArgs e)
        {
            if (newGameConfig.RedAthletes.AthletesScore.PunchScores >= int.Parse(rulesPoints.PunchPoints))
            {
                newGameConfig.RedAthletes.AthletesScore.PunchScores -= int.Parse(rulesPoints.PunchPoints);
                if (redScoreContents.Count == 0 && !MainWindow.IsMillTimerStart)
                {
                    // Reusing redMainScoreContents once it has entries keeps a second red reduce
                    // from copying the main list again and putting back the icon the first click
                    // removed.
                    _sc = redMainScoreContents.Count > 0 ? redMainScoreContents : null;
                    if (_sc == null)
                    {
                        _sc = new List<ScoreContent>();
                        foreach (var v in scoreRedPoint)
                        {
                            ScoreContent scv = v as ScoreContent;
                            _sc.Add(scv);
                        }
                    }
                    ScoreContent scoreQuarterPunchContent = _sc.FindLast(b => b.imagepath == "/Images/NewImages/redquan.png");
                    if (_sc.Count > 1)
                    {
                        _sc.Remove(scoreQuarterPunchContent);
                    }
                    else if (_sc.Count == 1)
                    {
                        _sc[0].imagepath = "";
                    }
                    else
                    {
                        this.BlueScoreLabel.Text = this.newGameConfig.BlueAthletes.AthletesScore.ToString();
                        this.RedScoreLabel.Text = this.newGameConfig.RedAthletes.AthletesScore.ToString();
                    }
                    redMainScoreContents = _sc;
                }
                //沃顿规则8.踢击次数
                if (MainWindow.IsGoldenMatch)
                {
                    MatchRoundRuleDetermineContext.Instance.GoldenRedHitCount -= 1;
                }
                MatchRoundRuleDetermineContext.Instance.RedHitCount -= 1;
                matchPortPara.AddLogParameterToList("RED_PUNCH_POINT", 0, 0, 0, 0, 0, 0, -int.Parse(rulesPoints.PunchPoints), "", false, 0);
            }
            addListCount++;
            BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
            RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
            if (redScoreContents.Count > 0)
            {
                ScoreContent scoreQuarterPunchContent = redScoreContents.Find(red => red.imagepath == "/Images/NewImages/redquan.png");
                redScoreContents.Remove(scoreQuarterPunchContent);
            }
        }
        /// <summary>
        /// Lowers the red athlete's gam-jeom, following the crossed layout. In a normal match,
        /// GamJeom and GamJeomCount drop together, which keeps the restore arithmetic in Cancel and
        /// Init correct.
        /// </summary>
        private void Blue_Gam_Reduce_Click(object sender, RoutedEventArgs e)
        {
            if (!MainWindow.IsGoldenMatch)
            {
                // In a normal round the count can go no lower than 0. In a golden-point match,
                // GoldGamJeom is changed instead and GamJeomCount is left alone.
                if (newGameConfig.RedAthletes.AthletesScore.GamJeom > 0)
                {
                    newGameConfig.RedAthletes.AthletesScore.GamJeom -= 1;
                    newGameConfig.RedAthletes.AthletesScore.GamJeomCount -= 1;
                    BlueGamJeomLabel.Text = newGameConfig.RedAthletes.AthletesScore.GamJeom.ToString();
                    RedGamJeomLabel.Text = newGameConfig.BlueAthletes.AthletesScore.GamJeom.ToString();
                }
            }
            else
            {
                // In a golden-point match, both gam-jeom labels show GoldGamJeom instead of
                // GamJeom, so after a golden click the labels no longer show the count they showed
                // at open.
                if (newGameConfig.RedAthletes.AthletesScore.GoldGamJeom > 0)
                {
                    newGameConfig.RedAthletes.AthletesScore.GoldGamJeom -= 1;
                    BlueGamJeomLabel.Text = newGameConfig.RedAthletes.AthletesScore.GoldGamJeom.ToString();
                    RedGamJeomLabel.Text = newGameConfig.BlueAthletes.AthletesScore.GoldGamJeom.ToString();
                }
            }
            addListCount++;
            BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
            RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
            // The log entry is written even when the count was already 0 and nothing changed.
            matchPortPara.AddLogParameterToList("BLUE_REMOVE_GAME_JEON", 0, 0, 0, 0, 0, 0, -1, "", false, 0);
        }
        /// <summary>
        /// Adds one gam-jeom to the red athlete, with no upper bound: GamJeom and GamJeomCount in a
        /// normal match, or GoldGamJeom in a golden-point match. It logs +1 in the red slot.
        /// </summary>
        private void Blue_Gam_Add_Click(object sender, RoutedEventArgs e)
        {
            if (!MainWindow.IsGoldenMatch)
            {
                newGameConfig.RedAthletes.AthletesScore.GamJeom += 1;
                newGameConfig.RedAthletes.AthletesScore.GamJeomCount += 1;
                BlueGamJeomLabel.Text = newGameConfig.RedAthletes.AthletesScore.GamJeom.ToString();
                RedGamJeomLabel.Text = newGameConfig.BlueAthletes.AthletesScore.GamJeom.ToString();
            }
            else
            {
                newGameConfig.RedAthletes.AthletesScore.GoldGamJeom += 1;
                BlueGamJeomLabel.Text = newGameConfig.RedAthletes.AthletesScore.GoldGamJeom.ToString();
                RedGamJeomLabel.Text = newGameConfig.BlueAthletes.AthletesScore.GoldGamJeom.ToString();
            }
            matchPortPara.AddLogParameterToList("BLUE_ADD_GAME_JEON", 0, 0, 0, 0, 0, 0, 1, "", false, 0);
            addListCount++;
            BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
            RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
        }

        /// <summary>
        /// Adds one gam-jeom to the blue athlete, the crossed partner of the red-side buttons. It
        /// logs +1 in the blue slot. In a golden-point match only GoldGamJeom moves.
        /// </summary>
        private void Red_Gam_Add_Click(object sender, RoutedEventArgs e)
        {
            if (!MainWindow.IsGoldenMatch)
            {
                newGameConfig.BlueAthletes.AthletesScore.GamJeom += 1;
                newGameConfig.BlueAthletes.AthletesScore.GamJeomCount += 1;
                BlueGamJeomLabel.Text = newGameConfig.RedAthletes.AthletesScore.GamJeom.ToString();
                RedGamJeomLabel.Text = newGameConfig.BlueAthletes.AthletesScore.GamJeom.ToString();
            }
            else
            {
                newGameConfig.BlueAthletes.AthletesScore.GoldGamJeom += 1;
                BlueGamJeomLabel.Text = newGameConfig.RedAthletes.AthletesScore.GoldGamJeom.ToString();
                RedGamJeomLabel.Text = newGameConfig.BlueAthletes.AthletesScore.GoldGamJeom.ToString();
            }
            matchPortPara.AddLogParameterToList("RED_ADD_GAME_JEON", 0, 0, 0, 0, 0, 1, 0, "", false, 0);
            addListCount++;
            BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
            RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
        }

        /// <summary>
        /// Floors the blue athlete's GamJeom, or GoldGamJeom in a golden-point match, at zero. The
        /// -1 entry in the blue log slot is written whether or not a value changed.
        /// </summary>
        private void Red_Gam_Reduce_Click(object sender, RoutedEventArgs e)
        {
            if (!MainWindow.IsGoldenMatch)
            {
                if (newGameConfig.BlueAthletes.AthletesScore.GamJeom > 0)
                {
                    newGameConfig.BlueAthletes.AthletesScore.GamJeom -= 1;
                    newGameConfig.BlueAthletes.AthletesScore.GamJeomCount -= 1;
                    BlueGamJeomLabel.Text = newGameConfig.RedAthletes.AthletesScore.GamJeom.ToString();
                    RedGamJeomLabel.Text = newGameConfig.BlueAthletes.AthletesScore.GamJeom.ToString();
                }
            }
            else
            {
                if (newGameConfig.BlueAthletes.AthletesScore.GoldGamJeom > 0)
                {
                    newGameConfig.BlueAthletes.AthletesScore.GoldGamJeom -= 1;
                    BlueGamJeomLabel.Text = newGameConfig.RedAthletes.AthletesScore.GoldGamJeom.ToString();
                    RedGamJeomLabel.Text = newGameConfig.BlueAthletes.AthletesScore.GoldGamJeom.ToString();
                }
            }
            addListCount++;
            BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
            RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
            matchPortPara.AddLogParameterToList("RED_REMOVE_GAME_JEON", 0, 0, 0, 0, 0, -1, 0, "", false, 0);

        }

        /// <summary>
        /// Body version of the blue reduce pattern. It steps BodyScores by BodyPoints, trims the
        /// trunklogobluesky icon and lowers the hit counters, as the punch reduce does.
        /// </summary>
        private void Blue_Body_Reduce_Click(object sender, RoutedEventArgs e)
        {
            // Example: BodyPoints "2" and BodyScores 3 give 1 after one click. A second click
            // changes no score, because 1 is below one full step, but the labels are still
            // refreshed and a queued body icon is still dropped.
            if (newGameConfig.BlueAthletes.AthletesScore.BodyScores >= int.Parse(rulesPoints.BodyPoints))
            {
                newGameConfig.BlueAthletes.AthletesScore.BodyScores -= int.Parse(rulesPoints.BodyPoints);
                if (blueScoreContents.Count == 0 && !MainWindow.IsMillTimerStart)
                {
                    _sc = blueMainScoreContents.Count > 0 ? blueMainScoreContents : null;
                    if (_sc == null)
                    {
                        _sc = new List<ScoreContent>();
                        foreach (var v in scoreBluePoint)
                        {
                            ScoreContent scv = v as ScoreContent;
                            _sc.Add(scv);
                        }
                    }
                    ScoreContent scoreQuarterPunchContent = _sc.FindLast(b => b.imagepath == "/Images/NewImages/trunklogobluesky.png");
                    if (_sc.Count > 1)
                    {
                        _sc.Remove(scoreQuarterPunchContent);
                    }
                    else if (_sc.Count == 1)
                    {
                        _sc[0].imagepath = "";
                    }
                    else
                    {
                        this.BlueScoreLabel.Text = this.newGameConfig.BlueAthletes.AthletesScore.ToString();
                        this.RedScoreLabel.Text = this.newGameConfig.RedAthletes.AthletesScore.ToString();
                    }
                    blueMainScoreContents = _sc;
                }
                //沃顿规则8.踢击次数
                if (MainWindow.IsGoldenMatch)
                {
                    MatchRoundRuleDetermineContext.Instance.GoldenBlueHitCount -= 1;
                }
                MatchRoundRuleDetermineContext.Instance.BlueHitCount -= 1;
                matchPortPara.AddLogParameterToList("BLUE_BODY_POINT", 0, 0, 0, 0, 0, -int.Parse(rulesPoints.BodyPoints), 0, "", false, 0);
            }
            addListCount++;
            BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
            RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
            if (blueScoreContents.Count > 0)
            {
                ScoreContent scoreQuarterPunchContent = blueScoreContents.Find(blue => blue.imagepath == "/Images/NewImages/trunklogobluesky.png");
                blueScoreContents.Remove(scoreQuarterPunchContent);
            }
        }

        /// <summary>
        /// Adds one BodyPoints step to blue and logs it. It raises BlueHitCount once, and
        /// GoldenBlueHitCount too in a golden-point match, then queues a trunklogobluesky icon for
        /// the blue list.
        /// </summary>
        private void Blue_Body_Add_Click(object sender, RoutedEventArgs e)
        {
            newGameConfig.BlueAthletes.AthletesScore.BodyScores += int.Parse(rulesPoints.BodyPoints);
            matchPortPara.AddLogParameterToList("BLUE_BODY_POINT", 0, 0, 0, 0, 0, int.Parse(rulesPoints.BodyPoints), 0, "", false, 0);
            addListCount++;
            BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
            RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
            //沃顿规则8.踢击次数
            if (MainWindow.IsGoldenMatch)
            {
                MatchRoundRuleDetermineContext.Instance.GoldenBlueHitCount += 1;
            }
            MatchRoundRuleDetermineContext.Instance.BlueHitCount += 1;
            ScoreContent scoreQuarterPunchContent = new ScoreContent() { IsRightJudge1 = false, imagepath = "/Images/NewImages/trunklogobluesky.png", IsGetScore = false };
            blueScoreContents.Add(scoreQuarterPunchContent);
        }

        /// <summary>
        /// Red mirror of Blue_Body_Add. The queued icon uses the same trunklogobluesky path that
        /// Red_Body_Reduce searches for, so adds and removes in this dialog pair up.
        /// </summary>
        private void Red_Body_Add_Click(object sender, RoutedEventArgs e)
        {
            newGameConfig.RedAthletes.AthletesScore.BodyScores += int.Parse(rulesPoints.BodyPoints);
            matchPortPara.AddLogParameterToList("RED_BODY_POINT", 0, 0, 0, 0, 0, 0, int.Parse(rulesPoints.BodyPoints), "", false, 0);
            addListCount++;
            BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
            RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();

            //沃顿规则8.踢击次数
            if (MainWindow.IsGoldenMatch)
            {
                MatchRoundRuleDetermineContext.Instance.GoldenRedHitCount += 1;
            }
            MatchRoundRuleDetermineContext.Instance.RedHitCount += 1;
            ScoreContent scoreQuarterPunchContent = new ScoreContent() { IsJudge1 = false, imagepath = "/Images/NewImages/trunklogobluesky.png", IsGetScore = false };
            redScoreContents.Add(scoreQuarterPunchContent);
        }

        /// <summary>
        /// Red mirror of Blue_Body_Reduce. It steps RedAthletes BodyScores by BodyPoints and lowers
        /// the red hit counters only when a step is actually removed.
        /// </summary>
        private void Red_Body_Reduce_Click(object sender, RoutedEventArgs e)
        {
            if (newGameConfig.RedAthletes.AthletesScore.BodyScores >= int.Parse(rulesPoints.BodyPoints))
            {
                newGameConfig.RedAthletes.AthletesScore.BodyScores -= int.Parse(rulesPoints.BodyPoints);
                if (redScoreContents.Count == 0 && !MainWindow.IsMillTimerStart)
                {
                    _sc = redMainScoreContents.Count > 0 ? redMainScoreContents : null;
                    if (_sc == null)
                    {
                        _sc = new List<ScoreContent>();
                        foreach (var v in scoreRedPoint)
                        {
                            ScoreContent scv = v as ScoreContent;
                            _sc.Add(scv);
                        }
                    }
                    // Searches the same path that Red_Body_Add queues. The red main-list copy
                    // therefore loses its newest body icon of that kind.
                    ScoreContent scoreQuarterPunchContent = _sc.FindLast(b => b.imagepath == "/Images/NewImages/trunklogobluesky.png");
                    if (_sc.Count > 1)
                    {
                        _sc.Remove(scoreQuarterPunchContent);
                    }
                    else if (_sc.Count == 1)
                    {
                        _sc[0].imagepath = "";
                    }
                    else
                    {
                        this.BlueScoreLabel.Text = this.newGameConfig.BlueAthletes.AthletesScore.ToString();
                        this.RedScoreLabel.Text = this.newGameConfig.RedAthletes.AthletesScore.ToString();
                    }
                    redMainScoreContents = _sc;
                }
                //沃顿规则8.踢击次数
                if (MainWindow.IsGoldenMatch)
                {
                    MatchRoundRuleDetermineContext.Instance.GoldenRedHitCount -= 1;
                }
                MatchRoundRuleDetermineContext.Instance.RedHitCount -= 1;
                matchPortPara.AddLogParameterToList("RED_BODY_POINT", 0, 0, 0, 0, 0, 0, -int.Parse(rulesPoints.BodyPoints), "", false, 0);
            }
            addListCount++;
            BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
            RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
            if (redScoreContents.Count > 0)
            {
                ScoreContent scoreQuarterPunchContent = redScoreContents.Find(red => red.imagepath == "/Images/NewImages/trunklogobluesky.png");
                redScoreContents.Remove(scoreQuarterPunchContent);
            }
        }

        /// <summary>
        /// Head version of the reduce pattern. It steps HeadScores by HeadPoints and matches the
        /// Helmetlogopink icon in both the main-list copy and the queued list.
        /// </summary>
        private void Blue_Head_Reduce_Click(object sender, RoutedEventArgs e)
        {
            // Example: HeadPoints "3" and HeadScores 6 reach 0 after two clicks. A third click
            // leaves the score alone, only refreshing labels and dropping a queued head icon if
            // one exists.
            if (newGameConfig.BlueAthletes.AthletesScore.HeadScores >= int.Parse(rulesPoints.HeadPoints))
            {
                newGameConfig.BlueAthletes.AthletesScore.HeadScores -= int.Parse(rulesPoints.HeadPoints);
                if (blueScoreContents.Count == 0 && !MainWindow.IsMillTimerStart)
                {
                    _sc = blueMainScoreContents.Count > 0 ? blueMainScoreContents : null;
                    if (_sc == null)
                    {
                        _sc = new List<ScoreContent>();
                        foreach (var v in scoreBluePoint)
                        {
                            ScoreContent scv = v as ScoreContent;
                            _sc.Add(scv);
                        }
                    }
                    ScoreContent scoreQuarterPunchContent = _sc.FindLast(b => b.imagepath == "/Images/NewImages/Helmetlogopink.png");
                    if (_sc.Count > 1)
                    {
                        _sc.Remove(scoreQuarterPunchContent);
                    }
                    else if (_sc.Count == 1)
                    {
                        _sc[0].imagepath = "";
                    }
                    else
                    {
                        this.BlueScoreLabel.Text = this.newGameConfig.BlueAthletes.AthletesScore.ToString();
                        this.RedScoreLabel.Text = this.newGameConfig.RedAthletes.AthletesScore.ToString();
                    }
                    blueMainScoreContents = _sc;
                }
                //沃顿规则8.踢击次数
                if (MainWindow.IsGoldenMatch)
                {
                    MatchRoundRuleDetermineContext.Instance.GoldenBlueHitCount -= 1;
                }
                MatchRoundRuleDetermineContext.Instance.BlueHitCount -= 1;
                matchPortPara.AddLogParameterToList("BLUE_HEAD_POINT", 0, 0, 0, 0, 0, -int.Parse(rulesPoints.HeadPoints), 0, "", false, 0);
            }
            addListCount++;
            BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
            RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
            if (blueScoreContents.Count > 0)
            {
                ScoreContent scoreQuarterPunchContent = blueScoreContents.Find(blue => blue.imagepath == "/Images/NewImages/Helmetlogopink.png");
                blueScoreContents.Remove(scoreQuarterPunchContent);
            }
        }

        /// <summary>
        /// Adds one HeadPoints step to blue, raises the hit counters, logs the step, refreshes
        /// labels and queues a Helmetlogopink icon.
        /// </summary>
        private void Blue_Head_Add_Click(object sender, RoutedEventArgs e)
        {
            newGameConfig.BlueAthletes.AthletesScore.HeadScores += int.Parse(rulesPoints.HeadPoints);
            //沃顿规则8.踢击次数
            if (MainWindow.IsGoldenMatch)
            {
                MatchRoundRuleDetermineContext.Instance.GoldenBlueHitCount += 1;
            }
            MatchRoundRuleDetermineContext.Instance.BlueHitCount += 1;
            matchPortPara.AddLogParameterToList("BLUE_HEAD_POINT", 0, 0, 0, 0, 0, int.Parse(rulesPoints.HeadPoints), 0, "", false, 0);
            addListCount++;
            BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
            RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
            MatchRoundRuleDetermineContext.Instance.BlueHitCount += 1;
            ScoreContent scoreQuarterPunchContent = new ScoreContent() { IsJudge1 = false, imagepath = "/Images/NewImages/Helmetlogopink.png", IsGetScore = false };
            blueScoreContents.Add(scoreQuarterPunchContent);
        }

        /// <summary>
        /// Red mirror of Blue_Head_Add. If HeadPoints is not a number, int.Parse on the first line
        /// throws before HeadScores changes, so nothing is half applied.
        /// </summary>
        private void Red_Head_Add_Click(object sender, RoutedEventArgs e)
        {
            newGameConfig.RedAthletes.AthletesScore.HeadScores += int.Parse(rulesPoints.HeadPoints);
            matchPortPara.AddLogParameterToList("RED_HEAD_POINT", 0, 0, 0, 0, 0, 0, int.Parse(rulesPoints.HeadPoints), "", false, 0);
            //沃顿规则8.踢击次数
            if (MainWindow.IsGoldenMatch)
            {
                MatchRoundRuleDetermineContext.Instance.GoldenRedHitCount += 1;
            }
            MatchRoundRuleDetermineContext.Instance.RedHitCount += 1;
            addListCount++;
            BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
            RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
            ScoreContent scoreQuarterPunchContent = new ScoreContent
            {
                IsJudge1 = false,
                imagepath = "/Images/NewImages/Helmetlogopink.png",
                IsGetScore = false
            }; redScoreContents.Add(scoreQuarterPunchContent);
        }

        /// <summary>
        /// Red mirror of Blue_Head_Reduce. It lowers RedHitCount, and GoldenRedHitCount in a
        /// golden-point match, only when a step is removed.
        /// </summary>
        private void Red_Head_Reduce_Click(object sender, RoutedEventArgs e)
        {
            if (newGameConfig.RedAthletes.AthletesScore.HeadScores >= int.Parse(rulesPoints.HeadPoints))
            {
                newGameConfig.RedAthletes.AthletesScore.HeadScores -= int.Parse(rulesPoints.HeadPoints);
                if (redScoreContents.Count == 0 && !MainWindow.IsMillTimerStart)
                {
                    _sc = redMainScoreContents.Count > 0 ? redMainScoreContents : null;
                    if (_sc == null)
                    {
                        _sc = new List<ScoreContent>();
                        foreach (var v in scoreRedPoint)
                        {
                            ScoreContent scv = v as ScoreContent;
                            _sc.Add(scv);
                        }
                    }
                    ScoreContent scoreQuarterPunchContent = _sc.FindLast(b => b.imagepath == "/Images/NewImages/Helmetlogopink.png");
                    if (_sc.Count > 1)
                    {
                        _sc.Remove(scoreQuarterPunchContent);
                    }
                    else if (_sc.Count == 1)
                    {
                        _sc[0].imagepath = "";
                    }
                    else
                    {
                        this.BlueScoreLabel.Text = this.newGameConfig.BlueAthletes.AthletesScore.ToString();
                        this.RedScoreLabel.Text = this.newGameConfig.RedAthletes.AthletesScore.ToString();
                    }
                    redMainScoreContents = _sc;
                }
                //沃顿规则8.踢击次数
                if (MainWindow.IsGoldenMatch)
                {
                    MatchRoundRuleDetermineContext.Instance.GoldenRedHitCount -= 1;
                }
                MatchRoundRuleDetermineContext.Instance.RedHitCount -= 1;
                matchPortPara.AddLogParameterToList("RED_HEAD_POINT", 0, 0, 0, 0, 0, 0, -int.Parse(rulesPoints.HeadPoints), "", false, 0);
            }
            addListCount++;
            BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
            RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
            if (redScoreContents.Count > 0)
            {
                ScoreContent scoreQuarterPunchContent = redScoreContents.Find(red => red.imagepath == "/Images/NewImages/Helmetlogopink.png");
                redScoreContents.Remove(scoreQuarterPunchContent);
            }
        }

        /// <summary>
        /// Tech reductions do not check the golden-point flag and do not touch any hit counter,
        /// unlike the punch, body and head reductions.
        /// </summary>
        private void Blue_Body_Tech_Reduce_Click(object sender, RoutedEventArgs e)
        {
            // Tech categories step by a fixed 2 when scores change, but the log entry uses the
            // parsed BodyTechPoints. If the rule value is not 2, the logged amount and the applied
            // amount differ.
            if (newGameConfig.BlueAthletes.AthletesScore.BodyTechSocres >= 2)
            {
                newGameConfig.BlueAthletes.AthletesScore.BodyTechSocres -= 2;
                if (blueScoreContents.Count == 0 && !MainWindow.IsMillTimerStart)
                {
                    _sc = blueMainScoreContents.Count > 0 ? blueMainScoreContents : null;
                    if (_sc == null)
                    {
                        _sc = new List<ScoreContent>();
                        foreach (var v in scoreBluePoint)
                        {
                            ScoreContent scv = v as ScoreContent;
                            _sc.Add(scv);
                        }
                    }
                    // Blue body tech and blue head tech both use the BlueTech icon. A body-tech
                    // reduce can therefore trim an icon that a head-tech add produced, and the
                    // reverse.
                    ScoreContent scoreQuarterPunchContent = _sc.FindLast(b => b.imagepath == "/Images/BlueTech.png");
                    if (_sc.Count > 1)
                    {
                        _sc.Remove(scoreQuarterPunchContent);
                    }
                    else if (_sc.Count == 1)
                    {
                        _sc[0].imagepath = "";
                    }
                    else
                    {
                        this.BlueScoreLabel.Text = this.newGameConfig.BlueAthletes.AthletesScore.ToString();
                        this.RedScoreLabel.Text = this.newGameConfig.RedAthletes.AthletesScore.ToString();
                    }
                    blueMainScoreContents = _sc;
                }
                matchPortPara.AddLogParameterToList("BLUE_BODY_TECH_POINT", 0, 0, 0, 0, 0, -int.Parse(rulesPoints.BodyTechPoints), 0, "", false, 0);
            }
            addListCount++;
            BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
            RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
            if (blueScoreContents.Count > 0)
            {
                ScoreContent scoreQuarterPunchContent = blueScoreContents.Find(blue => blue.imagepath == "/Images/BlueTech.png");
                blueScoreContents.Remove(scoreQuarterPunchContent);
            }
        }

        /// <summary>
        /// Adds a fixed 2 to blue body tech, logs 2 in the blue slot and queues a BlueTech icon. It
        /// does not read rulesPoints, so the rule setting has no effect on this add.
        /// </summary>
        private void Blue_Body_Tech_Add_Click(object sender, RoutedEventArgs e)
        {
            newGameConfig.BlueAthletes.AthletesScore.BodyTechSocres += 2;
            matchPortPara.AddLogParameterToList("BLUE_BODY_TECH_POINT", 0, 0, 0, 0, 0, 2, 0, "", false, 0);
            addListCount++;
            BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
            RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
            ScoreContent scoreQuarterPunchContent = new ScoreContent() { IsRightJudge1 = false, imagepath = "/Images/BlueTech.png", IsGetScore = false };
            blueScoreContents.Add(scoreQuarterPunchContent);
        }

        /// <summary>
        /// Red mirror of Blue_Body_Tech_Add that queues a RedTech icon. If the RedAddTechBody key
        /// is missing, ToString throws after the score and the log entry have already changed.
        /// </summary>
        private void Red_Body_Tech_Add_Click(object sender, RoutedEventArgs e)
        {
            newGameConfig.RedAthletes.AthletesScore.BodyTechSocres += 2;
            matchPortPara.AddLogParameterToList("RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, 2, "", false, 0);
            // This adds a localized reason to reasonList. No other handler shown adds to it.
            reasonList.Add(TryFindResource("RedAddTechBody").ToString());
            addListCount++;
            BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
            RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
            ScoreContent scoreQuarterPunchContent = new ScoreContent() { IsJudge1 = false, imagepath = "/Images/RedTech.png", IsGetScore = false };
            redScoreContents.Add(scoreQuarterPunchContent);
        }

        /// <summary>
        /// Red mirror of Blue_Body_Tech_Reduce. It floors red body tech at zero in steps of 2.
        /// </summary>
        private void Red_Body_Tech_Reduce_Click(object sender, RoutedEventArgs e)
        {
            if (newGameConfig.RedAthletes.AthletesScore.BodyTechSocres >= 2)
            {
                newGameConfig.RedAthletes.AthletesScore.BodyTechSocres -= 2;
                if (redScoreContents.Count == 0 && !MainWindow.IsMillTimerStart)
                {
                    _sc = redMainScoreContents.Count > 0 ? redMainScoreContents : null;
                    if (_sc == null)
                    {
                        _sc = new List<ScoreContent>();
                        foreach (var v in scoreRedPoint)
                        {
                            ScoreContent scv = v as ScoreContent;
                            _sc.Add(scv);
                        }
                    }
                    // Red body tech and red head tech both queue RedTech icons, so either reduce
                    // may take the other's icon.
                    ScoreContent scoreQuarterPunchContent = _sc.FindLast(b => b.imagepath == "/Images/RedTech.png");
                    if (_sc.Count > 1)
                    {
                        _sc.Remove(scoreQuarterPunchContent);
                    }
                    else if (_sc.Count == 1)
                    {
                        _sc[0].imagepath = "";
                    }
                    else
                    {
                        this.BlueScoreLabel.Text = this.newGameConfig.BlueAthletes.AthletesScore.ToString();
                        this.RedScoreLabel.Text = this.newGameConfig.RedAthletes.AthletesScore.ToString();
                    }
                    redMainScoreContents = _sc;
                }
                matchPortPara.AddLogParameterToList("RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, -int.Parse(rulesPoints.BodyTechPoints), "", false, 0);
            }
            addListCount++;
            BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
            RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
            if (redScoreContents.Count > 0)
            {
                ScoreContent scoreQuarterPunchContent = redScoreContents.Find(red => red.imagepath == "/Images/RedTech.png");
                redScoreContents.Remove(scoreQuarterPunchContent);
            }
        }

        /// <summary>
        /// Same as the blue body-tech reduce, but on HeadTechScores. It searches the shared
        /// BlueTech path in both lists.
        /// </summary>
        private void Blue_Head_Tech_Reduce_Click(object sender, RoutedEventArgs e)
        {
            if (newGameConfig.BlueAthletes.AthletesScore.HeadTechScores >= 2)
            {
                newGameConfig.BlueAthletes.AthletesScore.HeadTechScores -= 2;
                if (blueScoreContents.Count == 0 && !MainWindow.IsMillTimerStart)
                {
                    _sc = blueMainScoreContents.Count > 0 ? blueMainScoreContents : null;
                    if (_sc == null)
                    {
                        _sc = new List<ScoreContent>();
                        foreach (var v in scoreBluePoint)
                        {
                            ScoreContent scv = v as ScoreContent;
                            _sc.Add(scv);
                        }
                    }
                    ScoreContent scoreQuarterPunchContent = _sc.FindLast(b => b.imagepath == "/Images/BlueTech.png");
                    if (_sc.Count > 1)
                    {
                        _sc.Remove(scoreQuarterPunchContent);
                    }
                    else if (_sc.Count == 1)
                    {
                        _sc[0].imagepath = "";
                    }
                    else
                    {
                        this.BlueScoreLabel.Text = this.newGameConfig.BlueAthletes.AthletesScore.ToString();
                        this.RedScoreLabel.Text = this.newGameConfig.RedAthletes.AthletesScore.ToString();
                    }
                    blueMainScoreContents = _sc;
                }
                matchPortPara.AddLogParameterToList("BLUE_HEAD_TECH_POINT", 0, 0, 0, 0, 0, -int.Parse(rulesPoints.HeadTechPoints), 0, "", false, 0);
            }
            addListCount++;
            BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
            RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
            if (blueScoreContents.Count > 0)
            {
                ScoreContent scoreQuarterPunchContent = blueScoreContents.Find(blue => blue.imagepath == "/Images/BlueTech.png");
                blueScoreContents.Remove(scoreQuarterPunchContent);
            }
        }

        /// <summary>
        /// Adds a fixed 2 to blue head tech, logs 2 and queues a BlueTech icon, the same icon the
        /// body-tech add uses.
        /// </summary>
        private void Blue_Head_Tech_Add_Click(object sender, RoutedEventArgs e)
        {
            newGameConfig.BlueAthletes.AthletesScore.HeadTechScores += 2;
            matchPortPara.AddLogParameterToList("BLUE_HEAD_TECH_POINT", 0, 0, 0, 0, 0, 2, 0, "", false, 0);
            addListCount++;
            BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
            RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
            ScoreContent scoreQuarterPunchContent = new ScoreContent
            {
                IsRightJudge1 = false,
                imagepath = "/Images/BlueTech.png",
                IsGetScore = false
            }; blueScoreContents.Add(scoreQuarterPunchContent);
        }

        /// <summary>
        /// Adds a fixed 2 to red head tech, logs 2 in the red slot and queues a RedTech icon.
        /// </summary>
        private void Red_Head_Tech_Add_Click(object sender, RoutedEventArgs e)
        {
            newGameConfig.RedAthletes.AthletesScore.HeadTechScores += 2;
            matchPortPara.AddLogParameterToList("RED_HEAD_TECH_POINT", 0, 0, 0, 0, 0, 0, 2, "", false, 0);
            addListCount++;
            BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
            RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
            ScoreContent scoreQuarterPunchContent = new ScoreContent() { IsJudge1 = false, imagepath = "/Images/RedTech.png", IsGetScore = false };
            redScoreContents.Add(scoreQuarterPunchContent);
        }

        /// <summary>
        /// 当用户点击取消按钮时执行的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelChangeScoreButton_Click(object sender, RoutedEventArgs e)
        {
            // This rolls back everything captured in the constructor: round time and every point
            // and gam-jeom field for both corners. Hit counts and the ScoreContent lists are not
            // part of the snapshot and are not restored here.
            isGivePoints = false;
            MainWindow.gameMinute = roundMinute;
            MainWindow.gameSecond = roundSecond;
            //blue角分数
            newGameConfig.BlueAthletes.AthletesScore.BodyScores = blueBodyScore;
            newGameConfig.BlueAthletes.AthletesScore.BodyTechSocres = blueBodyTechScore;
            newGameConfig.BlueAthletes.AthletesScore.HeadScores = blueHeadScore;
            newGameConfig.BlueAthletes.AthletesScore.HeadTechScores = blueHeadTechScore;
            newGameConfig.BlueAthletes.AthletesScore.PunchScores = bluePunchScore;
            // GamJeomCount is backed out by how far GamJeom moved. Example: GamJeom 2 and
            // GamJeomCount 5 at open, two adds give 4 and 7, and then 7 − (4 − 2) = 5 before
            // GamJeom is set back to 2. In a golden-point match GamJeom does not move, so
            // GamJeomCount is left unchanged while GoldGamJeom is restored outright.
            newGameConfig.BlueAthletes.AthletesScore.GamJeomCount -= newGameConfig.BlueAthletes.AthletesScore.GamJeom - blueGamJeomScore;
            newGameConfig.BlueAthletes.AthletesScore.GamJeom = blueGamJeomScore;
            newGameConfig.BlueAthletes.AthletesScore.GoldGamJeom = blueGoldGamJeomScore;
            //red角分数
            newGameConfig.RedAthletes.AthletesScore.BodyScores = redBodyScore;
            newGameConfig.RedAthletes.AthletesScore.BodyTechSocres = redBodyTechScore;
            newGameConfig.RedAthletes.AthletesScore.HeadScores = redHeadScore;
            newGameConfig.RedAthletes.AthletesScore.HeadTechScores = redHeadTechScore;
            newGameConfig.RedAthletes.AthletesScore.PunchScores = redPunchScore;
            newGameConfig.RedAthletes.AthletesScore.GamJeomCount -= newGameConfig.RedAthletes.AthletesScore.GamJeom - redGamJeomScore;
            newGameConfig.RedAthletes.AthletesScore.GamJeom = redGamJeomScore;
            newGameConfig.RedAthletes.AthletesScore.GoldGamJeom = redGoldGamJeomScore;

            // The main window gets the restored round time through the same event the commit path
            // uses, so one handler covers both outcomes.
            ChangesScore changesScore = new ChangesScore(roundMinute, roundSecond);
            MyEventArgs e1 = new MyEventArgs(changesScore);
            this.sendNewScoreToMainWindow(this, e1);
            // Close fires the Closing handler Init while isGivePoints is still false. For
            // change-score actions, the sendChangeScore call with false therefore comes from Init,
            // not from Cancel itself.
            this.Close();
        }

        /// <summary>
        /// This is the Closing handler for every way the window closes: Cancel, the title-bar
        /// close, and Commit. It restores the snapshot only when nothing was committed. Cancel
        /// already restored the snapshot, so closing after Cancel restores it and raises
        /// sendNewScoreToMainWindow a second time.
        /// </summary>
        private void Init(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Init never sets e.Cancel, so every close proceeds after the restore. Nothing here
            // can keep the window open.
            if (!isGivePoints)
            {
                MainWindow.gameMinute = roundMinute;
                MainWindow.gameSecond = roundSecond;
                //blue角分数
                newGameConfig.BlueAthletes.AthletesScore.BodyScores = blueBodyScore;
                newGameConfig.BlueAthletes.AthletesScore.BodyTechSocres = blueBodyTechScore;
                newGameConfig.BlueAthletes.AthletesScore.HeadScores = blueHeadScore;
                newGameConfig.BlueAthletes.AthletesScore.HeadTechScores = blueHeadTechScore;
                newGameConfig.BlueAthletes.AthletesScore.PunchScores = bluePunchScore;
                newGameConfig.BlueAthletes.AthletesScore.GamJeomCount -= newGameConfig.BlueAthletes.AthletesScore.GamJeom - blueGamJeomScore;
                newGameConfig.BlueAthletes.AthletesScore.GamJeom = blueGamJeomScore;
                newGameConfig.BlueAthletes.AthletesScore.GoldGamJeom = blueGoldGamJeomScore;
                //red角分数
                newGameConfig.RedAthletes.AthletesScore.BodyScores = redBodyScore;
                newGameConfig.RedAthletes.AthletesScore.BodyTechSocres = redBodyTechScore;
                newGameConfig.RedAthletes.AthletesScore.HeadScores = redHeadScore;
                newGameConfig.RedAthletes.AthletesScore.HeadTechScores = redHeadTechScore;
                newGameConfig.RedAthletes.AthletesScore.PunchScores = redPunchScore;
                newGameConfig.RedAthletes.AthletesScore.GamJeomCount -= newGameConfig.RedAthletes.AthletesScore.GamJeom - redGamJeomScore;
                newGameConfig.RedAthletes.AthletesScore.GamJeom = redGamJeomScore;
                newGameConfig.RedAthletes.AthletesScore.GoldGamJeom = redGoldGamJeomScore;
                ChangesScore changesScore = new ChangesScore(roundMinute, roundSecond);
                MyEventArgs e1 = new MyEventArgs(changesScore);
                this.sendNewScoreToMainWindow(this, e1);
                // sendChangeScore is raised with false only when the dialog was opened for a
                // change-score action, so the caller learns the change was dropped. Both events
                // are raised without a null check, so a subscriber must be attached before the
                // window closes.
                if (enumQuate != ChangeScoresEnum.WinDecideButton)
                {
                    bool f = false;
                    ChangeEventArgs e2 = new ChangeEventArgs(f, enumQuate);
                    this.sendChangeScore(this, e2);
                }
            }
        }
        /// <summary>
        /// 当用户点击确定按钮时执行的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommitChangeScoreButton_Click(object sender, RoutedEventArgs e)
        {
            // The commit path splits on enumQuate. Any value other than WinDecideButton means the
            // dialog was opened to change a score, so the caller is told through sendChangeScore
            // whether either displayed total moved. WinDecideButton skips that event and decides
            // on its own whether anything changed.
            if (enumQuate != ChangeScoresEnum.WinDecideButton)
            {
                bool changescoreflag = false;
                //修正黄黑牌变动后比分没更新，wt状态发不了的问题 2021-7-20
                if (!bluedang.Equals(BlueScoreLabel.Text) || !reddang.Equals(RedScoreLabel.Text))
                {
                    changescoreflag = true;
                }

                // sendChangeScore is raised before any feed message goes out, so its handler runs
                // while matchStatus still holds whatever value it had before Commit.
                ChangeEventArgs e2 = new ChangeEventArgs(changescoreflag, enumQuate);
                this.sendChangeScore(this, e2);

                // 发送 WT 数据（比分调整）
                if (changescoreflag)
                {
                    // These four steps must stay in this order. matchStatus is set to ADJUST_SCORE
                    // only for the one SendMatchInfoToWTOVR call, then set back to RUN, so any
                    // other send that reads matchStatus sees RUN again.
                    MainWindow.pMainWindow.WTMatchActionPosition();
                    MainWindow.matchStatus = MatchAction.ADJUST_SCORE.ToString();
                    MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                    MainWindow.matchStatus = MatchAction.RUN.ToString();
                }
                // This runs whether or not changescoreflag is set. It pushes one feed message for
                // each category whose adjuct field holds an add or remove marker. Categories whose
                // field is still empty send nothing.
                RecordAdjustScoreboardStatus(adjuctBlueHead, adjuctBlueBody, adjuctBlueTHead, adjuctBlueTBody, adjuctBluePunch,
                                             adjuctRedHead, adjuctRedBody, adjuctRedTHead, adjuctRedTBody, adjuctRedPunch,
                                             adjuctBlueGamJeom, adjuctRedGamJeom, adjuctBluePARATBody, adjuctBluePARASBody,
                                             adjuctRedPARATBody, adjuctRedPARASBody);
                // Both the MainWindow copies and the local adjuct fields are cleared after
                // sending. Without this, a later commit would send the same adjustments again.
                ClearAdjustScoreboardStatus();
            }
            else
            {
                // This path also counts a typed time and a changed strike label as changes.
                // Example: totals unchanged but Bluestrike moved from 3 to 4 still triggers the
                // ADJUST_SCORE send.
                bool changescoreflag = false;
                //修复沃顿比分不跑，状态不发送的问题 2021-7-26
                if (!(bluedang.Equals(BlueScoreLabel.Text) &&
                      reddang.Equals(RedScoreLabel.Text) &&
                      roundMinute.ToString().Equals(CurrentMatchMinuteText.Text) &&
                      roundSecond.ToString().Equals(CurrentMatchSecondText.Text) &&
                      bluehit_prev.Equals(Bluestrike.Text) &&
                      redhit_prev.Equals(Redstrike.Text)))
                {
                    changescoreflag = true;
                }
                if (changescoreflag)
                {
                    MainWindow.pMainWindow.WTMatchActionPosition();
                    MainWindow.matchStatus = MatchAction.ADJUST_SCORE.ToString();
                    MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                    MainWindow.matchStatus = MatchAction.RUN.ToString();
                }
                // The marker messages go out after the ADJUST_SCORE message, in the fixed category
                // order inside RecordAdjustScoreboardStatus.
                RecordAdjustScoreboardStatus(adjuctBlueHead, adjuctBlueBody, adjuctBlueTHead, adjuctBlueTBody, adjuctBluePunch,
                                             adjuctRedHead, adjuctRedBody, adjuctRedTHead, adjuctRedTBody, adjuctRedPunch,
                                             adjuctBlueGamJeom, adjuctRedGamJeom, adjuctBluePARATBody, adjuctBluePARASBody,
                                             adjuctRedPARATBody, adjuctRedPARASBody);
                ClearAdjustScoreboardStatus();
            }
            // isGivePoints must be set before this.Close() below. The Closing handler (Init)
            // checks it, and if it were still false it would roll every score back to the values
            // captured when the dialog opened.
            isGivePoints = true;
            MainWindow.IsGivePoint = false;
            // IsResttime is set to true just above, so the block below always runs on commit.
            MainWindow.IsResttime = true;

            #region 获取比赛结局变更
            if (MainWindow.IsResttime)
            {
                // CalculationWin must run before the _prev totals are handed to MainWindow. It
                // compares the totals captured when the dialog opened against the totals now, and
                // adjusts the round-win counters from that comparison.
                CalculationWin();
                MainWindow.pMainWindow.blueTotalScore_prev = blueTotalScore_prev;
                MainWindow.pMainWindow.redTotalScore_prev = redTotalScore_prev;
                MainWindow.pMainWindow.blueTotalScore_prev_gamJeom = blueTotalScore_prev_gamJeom;
                MainWindow.pMainWindow.redTotalScore_prev_gamJeom = redTotalScore_prev_gamJeom;
            }
            #endregion

            // This records whether the match that just ended was a golden-point match. It must be
            // set before the StopGameButton_Click call below.
            MainWindow.IsGoldenMatchOver = MainWindow.IsGoldenMatch;

            // Raises the same event Cancel and Init raise, carrying the possibly edited time. From
            // this event alone, the main window sees only the time, not whether scores were kept.
            MyEventArgs e1 = new MyEventArgs(new ChangesScore(roundMinute, roundSecond));
            this.sendNewScoreToMainWindow(this, e1);
            // The strike label text goes to the main window as it stands, whichever counter it was
            // last drawn from.
            MainWindow.pMainWindow.TbBlueHitsNum.Text = Bluestrike.Text;
            MainWindow.pMainWindow.TbRedHitsNum.Text = Redstrike.Text;
            // blueMainScoreContents is filled only when a reduce click trimmed entries already on
            // the main list. In that case the main list view is rebuilt from it, and entries whose
            // imagepath was blanked are left out.
            if (blueMainScoreContents.Count > 0)
            {
                // Dispatcher.Invoke runs the delegate synchronously on the main window's thread,
                // so the blue list view is fully rebuilt before the queued icons are appended
                // below.
                MainWindow.pMainWindow.Dispatcher.Invoke(new Action(delegate
                {
                    // 先把主界面的数据清空，再添加
                    MainWindow.pMainWindow.BlueAddScoreListView.Items.Clear();
                    foreach (var v in blueMainScoreContents)
                    {
                        if (v.imagepath != "")
                        {
                            MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(v);
                        }
                    }
                }));
            }
            // Entries added in this dialog are appended after the rebuild above. Running this
            // before the Clear above would wipe them out.
            if (blueScoreContents.Count > 0)
            {
                MainWindow.pMainWindow.Dispatcher.Invoke(new Action(delegate
                {
                    foreach (var v in blueScoreContents)
                    {
                        MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(v);
                    }
                }));
            }
            // Red mirror of the blue rebuild. The red list view is cleared and refilled from the
            // trimmed copy only when a red reduce filled redMainScoreContents.
            if (redMainScoreContents.Count > 0)
            {
                MainWindow.pMainWindow.Dispatcher.Invoke(new Action(delegate
                {
                    MainWindow.pMainWindow.RedAddScoreListView.Items.Clear();
                    foreach (var v in redMainScoreContents)
                    {
                        if (v.imagepath != "")
                        {
                            MainWindow.pMainWindow.RedAddScoreListView.Items.Add(v);
                        }
                    }
                }));
            }
            if (redScoreContents.Count > 0)
            {
                MainWindow.pMainWindow.Dispatcher.Invoke(new Action(delegate
                {
                    foreach (var v in redScoreContents)
                    {
                        MainWindow.pMainWindow.RedAddScoreListView.Items.Add(v);
                    }
                }));
            }
            // Clearing these lists only matters if the same instance is reused. Close follows
            // right after, and Init does not rebuild them.
            blueScoreContents.Clear();
            redScoreContents.Clear();
            blueMainScoreContents.Clear();
            redMainScoreContents.Clear();
            // Runs synchronously on the main window's thread, like the list rebuilds, after the
            // local lists are cleared.
            MainWindow.pMainWindow.Dispatcher.Invoke(new Action(delegate
            {
                // Hides the round marker pair for the current round, rounds 1 to 5 only. Any other
                // round number leaves the markers as they are.
                switch (MainWindow.pMainWindow.currentRound)
                {
                    case 1: MainWindow.pMainWindow.blue1.Visibility = Visibility.Hidden; MainWindow.pMainWindow.red1.Visibility = Visibility.Hidden; break;
                    case 2: MainWindow.pMainWindow.blue2.Visibility = Visibility.Hidden; MainWindow.pMainWindow.red2.Visibility = Visibility.Hidden; break;
                    case 3: MainWindow.pMainWindow.blue3.Visibility = Visibility.Hidden; MainWindow.pMainWindow.red3.Visibility = Visibility.Hidden; break;
                    case 4: MainWindow.pMainWindow.blue4.Visibility = Visibility.Hidden; MainWindow.pMainWindow.red4.Visibility = Visibility.Hidden; break;
                    case 5: MainWindow.pMainWindow.blue5.Visibility = Visibility.Hidden; MainWindow.pMainWindow.red5.Visibility = Visibility.Hidden; break;
                }
            }));
            // RestOut is set on every commit, before the final-round check and before
            // StopGameButton_Click runs.
            MainWindow.RestOut = true;
            // When the current round equals the configured number of rounds, IsGivePoint is set
            // back to true after being cleared above. Rounds is parsed with int.Parse, so a value
            // that is not a number throws here.
            if (MainWindow.pMainWindow.currentRound == int.Parse(MatchRoundRuleDetermineContext.Instance.roundConfig.Rounds))
            {
                MainWindow.IsGivePoint = true;
            }

            // 状态处理
            MainWindow.pMainWindow.StopGameButton.SetResourceReference(ContentControl.ContentProperty, "StopMatch");
            MainWindow.pMainWindow.StopGameButton.IsEnabled = true;
            // Returns focus to the main window before the stop handler runs and this dialog
            // closes.
            MainWindow.pMainWindow.Focus();

            // 发送 WT 数据（每回合全部结束）
            MainWindow.pMainWindow.StopGameButton_Click(sender, e);
            // Closing fires Init. Because isGivePoints is now true, the committed scores are not
            // rolled back.
            this.Close();
        }

        //判断比赛结局是否变更
        private void CalculationWin()
        {
            // ToInt gives the total each athlete's score counts toward, and the round winner is
            // decided on it. The prev values were read when the window was created, before any
            // edits.
            int blueTotalScore_new = newGameConfig.BlueAthletes.AthletesScore.ToInt();
            int redTotalScore_new = newGameConfig.RedAthletes.AthletesScore.ToInt();

            // There are three previous states (blue ahead, red ahead, level) and three new states,
            // so nine cases. Example: before, blue 10 and red 8; after, blue 8 and red 8. Blue
            // loses the round win it held, and no one gains one. Example: before, level at 5;
            // after, red 7 and blue 5. Red gains one round win.
            if (blueTotalScore_prev > redTotalScore_prev)
            {
                // Blue led before and still leads, so the win blue already holds stands and no
                // counter changes.
                if (blueTotalScore_new > redTotalScore_new)
                {

                }
                else if (blueTotalScore_new < redTotalScore_new)
                {
                    MainWindow.blueWinRoundCount -= 1;
                    // A lead that flips moves one win from the old leader to the new leader.
                    MainWindow.redWinRoundCount += 1;
                }
                else
                {
                    // A lead that turns into a tie only takes the win away. A level round adds no
                    // win to either side.
                    MainWindow.blueWinRoundCount -= 1;
                }
            }
            else if (blueTotalScore_prev < redTotalScore_prev)
            {
                // Red led before and blue leads now. Example: before blue 4 and red 6, after blue
                // 7 and red 6, blue gains one win and red loses one.
                if (blueTotalScore_new > redTotalScore_new)
                {
                    MainWindow.blueWinRoundCount += 1;
                    MainWindow.redWinRoundCount -= 1;
                }
                else if (blueTotalScore_new < redTotalScore_new)
                {

                }
                else
                {
                    // Red's lead became a tie, so red loses its win and blue gains none.
                    MainWindow.redWinRoundCount -= 1;
                }
            }
            else
            {
                if (blueTotalScore_new > redTotalScore_new)
                {
                    // A tie broken in this dialog gives the leader a win without taking one from
                    // the other side, because neither side held the win before.
                    MainWindow.blueWinRoundCount += 1;

                }
                else if (blueTotalScore_new < redTotalScore_new)
                {
                    // A tie broken in red's favour gives red a win without taking one from blue.
                    MainWindow.redWinRoundCount += 1;
                }
                else
                {
                    //没有胜负判定
                }
            }
        }

        /// <summary>
        /// This fills a Windows Forms ListView from a DataTable. Each column is sized to an equal
        /// share of the list width. With a null table, the list is left cleared with no columns;
        /// with zero rows, only the headers are added.
        /// </summary>
        public static void ShowDataInListView(DataTable dt, System.Windows.Forms.ListView lst)
        {
            // On a Windows Forms ListView, Clear removes both the items and the columns, so each
            // call rebuilds the layout from scratch.
            lst.Clear();
            lst.AllowColumnReorder = true;
            lst.GridLines = true;
            // A null table returns here, after the list has been cleared and set up, so the list
            // shows nothing.
            if (dt == null) return;
            int rows = dt.Rows.Count;
            int cols = dt.Columns.Count;
            // Example: a list 400 pixels wide with 3 columns gives each column 133 pixels, since
            // integer division drops the remainder. With zero columns the loop body never runs, so
            // the division is never evaluated.
            for (int j = 0; j < cols; j++)
                lst.Columns.Add(dt.Columns[j].Caption.Trim(), lst.Width / cols, System.Windows.Forms.HorizontalAlignment.Left);
            // With no rows, the column headers stay and no items are added.
            if (rows == 0) return;
            for (int i = 0; i < rows; ++i)
            {
                DataRow dr = dt.Rows[i];
                // The first cell becomes the item text and later cells become subitems. Items[i]
                // lines up with row i because the list was cleared before any row was added.
                lst.Items.Add((dr[0].ToString()).Trim());
                for (int j = 1; j < cols; ++j)
                {
                    lst.Items[i].SubItems.Add(dr[j].ToString().Trim());
                }
            }
        }

        //根据消息类型返回消息字符串:格式：回合数、当前比赛时间、动作员显示的问题、选手名字,如:●R2  2：59  体势不端正  选手名字
        private string SetMatchMessage(string round, string roundtime, string name, string points)
        {
            // Example: round "2", time "2:59", name "X", points "3" gives "●R2  2:59  X  3".
            return "●R" + round + "  " + roundtime + "  " + name + "  " + points;
        }
        #endregion

        #region 按键状态设置

        /// <summary>
        /// Each helper also toggles one cross-corner gam-jeom button, because raising blue's score
        /// means adding gam-jeom to red and the red-side gam-jeom controls map that way.
        /// </summary>
        private void BlueAddPointButtonStatus(bool status)
        {
            this.Blue_Body_Add.IsEnabled = status;
            this.Blue_Head_Add.IsEnabled = status;
            this.Blue_Head_Tech_Add.IsEnabled = status;
            this.Blue_Body_Tech_Add.IsEnabled = status;
            this.Blue_Punch_Add.IsEnabled = status;
            // According to their handlers, Red_Gam_Add raises the blue athlete's GamJeom and
            // Blue_Gam_Reduce lowers the red athlete's.
            this.Red_Gam_Add.IsEnabled = status;
            this.Blue_Gam_Reduce.IsEnabled = status;
        }

        private void BlueReducePointStatus(bool status)
        {
            this.Blue_Body_Reduce.IsEnabled = status;
            this.Blue_Head_Reduce.IsEnabled = status;
            this.Blue_Body_Tech_Reduce.IsEnabled = status;
            this.Blue_Head_Tech_Reduce.IsEnabled = status;
            this.Blue_Punch_Reduce.IsEnabled = status;
            // Red_Gam_Reduce lowers the blue athlete's GamJeom and Blue_Gam_Add raises the red
            // athlete's, so both sit with the blue reduce buttons here.
            this.Red_Gam_Reduce.IsEnabled = status;
            this.Blue_Gam_Add.IsEnabled = status;
        }

        private void RedAddPointButtonStatus(bool status)
        {
            this.Red_Body_Add.IsEnabled = status;
            this.Red_Head_Add.IsEnabled = status;
            this.Red_Head_Tech_Add.IsEnabled = status;
            this.Red_Body_Tech_Add.IsEnabled = status;
            this.Red_Punch_Add.IsEnabled = status;
            // Blue_Gam_Add raises the red athlete's GamJeom and Red_Gam_Reduce lowers the blue
            // athlete's. These two are also switched by BlueReducePointStatus.
            this.Blue_Gam_Add.IsEnabled = status;
            this.Red_Gam_Reduce.IsEnabled = status;
        }

        private void RedReducePointButtonStatus(bool status)
        {
            this.Red_Body_Reduce.IsEnabled = status;
            this.Red_Head_Reduce.IsEnabled = status;
            this.Red_Body_Tech_Reduce.IsEnabled = status;
            this.Red_Head_Tech_Reduce.IsEnabled = status;
            this.Red_Punch_Reduce.IsEnabled = status;
            // Blue_Gam_Reduce and Red_Gam_Add are shared with BlueAddPointButtonStatus. With the
            // Red quota, both helpers enable them. With the Blue quota, both disable them.
            this.Blue_Gam_Reduce.IsEnabled = status;
            this.Red_Gam_Add.IsEnabled = status;
        }
        #endregion

        private void RoundTimeCommitButton_Copy_Click(object sender, RoutedEventArgs e)
        {
            // This opens the equipment check dialog as a modal owned by this window, and only when
            // the receiver reports connected. It also switches sensor input back on.
            if (MainWindow.matchProcessContext.receiverOnlineStateEnum == ReceiverOnlineStateEnum.UnConnect)
            {
                MessageBox.Show(TryFindResource("UnConnectReceiver").ToString());
            }
            else
            {
                MainWindow.IsSensors = true;
                // ShowDialog blocks until the check window closes. Sensor input stays switched on
                // afterwards, since nothing here sets IsSensors back to false.
                EquTestWindow.EquCheckWindow equCheckWindow = new EquTestWindow.EquCheckWindow();
                equCheckWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                equCheckWindow.Owner = this;
                equCheckWindow.ShowDialog();
            }
        }

        /// <summary>
        /// Copy1, Copy3 and the success radio set MainWindow.IsSensorsVideoSuccess to true, and
        /// Copy2, Copy4 and the failed radio set it to false. Whichever of them the operator used
        /// last decides the value.
        /// </summary>
        private void RoundTimeCommitButton_Copy1_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.IsSensorsVideoSuccess = true;
        }

        private void RoundTimeCommitButton_Copy3_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MainWindow.IsSensorsVideoSuccess = true;
        }

        private void RoundTimeCommitButton_Copy4_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MainWindow.IsSensorsVideoSuccess = false;
        }

        /// <summary>
        /// Checked fires when a radio becomes checked, not when it is unchecked, so switching
        /// between the two radios sets the flag once per switch.
        /// </summary>
        private void SensorReplaySuccessRadio_Checked(object sender, RoutedEventArgs e)
        {
            MainWindow.IsSensorsVideoSuccess = true;
        }

        private void SensorReplayfailedRadio_Checked(object sender, RoutedEventArgs e)
        {
            MainWindow.IsSensorsVideoSuccess = false;
        }

        /// <summary>
        /// Red mirror of Blue_Head_Tech_Reduce. It floors red head tech at zero in steps of 2 and
        /// searches the shared RedTech path.
        /// </summary>
        private void Red_Head_Tech_Reduce_Click(object sender, RoutedEventArgs e)
        {
            if (newGameConfig.RedAthletes.AthletesScore.HeadTechScores >= 2)
            {
                newGameConfig.RedAthletes.AthletesScore.HeadTechScores -= 2;
                if (redScoreContents.Count == 0 && !MainWindow.IsMillTimerStart)
                {
                    _sc = redMainScoreContents.Count > 0 ? redMainScoreContents : null;
                    if (_sc == null)
                    {
                        _sc = new List<ScoreContent>();
                        foreach (var v in scoreRedPoint)
                        {
                            ScoreContent scv = v as ScoreContent;
                            _sc.Add(scv);
                        }
                    }
                    ScoreContent scoreQuarterPunchContent = _sc.FindLast(b => b.imagepath == "/Images/RedTech.png");
                    if (_sc.Count > 1)
                    {
                        _sc.Remove(scoreQuarterPunchContent);
                    }
                    else if (_sc.Count == 1)
                    {
                        _sc[0].imagepath = "";
                    }
                    else
                    {
                        // When _sc is empty, the labels are refreshed here, as in the other reduce
                        // handlers.
                        this.BlueScoreLabel.Text = this.newGameConfig.BlueAthletes.AthletesScore.ToString();
                        this.RedScoreLabel.Text = this.newGameConfig.RedAthletes.AthletesScore.ToString();
                    }
                    redMainScoreContents = _sc;
                }
                matchPortPara.AddLogParameterToList("RED_HEAD_TECH_POINT", 0, 0, 0, 0, 0, 0, -int.Parse(rulesPoints.HeadTechPoints), "", false, 0);
            }
            addListCount++;
            BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
            RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();

            if (redScoreContents.Count > 0)
            {
                ScoreContent scoreQuarterPunchContent = redScoreContents.Find(red => red.imagepath == "/Images/RedTech.png");
                redScoreContents.Remove(scoreQuarterPunchContent);
            }
        }

        private void RoundTimeCommitButton_Copy2_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.IsSensorsVideoSuccess = false;
        }

        /// <summary>
        /// Raises blue's hit count by one, with no upper bound. The pre-increment returns the new
        /// value, so 3 becomes 4 and the label shows 4. These hit buttons choose their counter by
        /// roundConfig.IsTotalScore, while the constructor and the score handlers use
        /// MainWindow.IsGoldenMatch.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // When IsTotalScore is false, the hit buttons change the athlete's per-round HitCount.
            // When it is true, they change the golden counters. The decrement handlers stop at 0.
            if (!MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
            {
                this.Bluestrike.Text = (++MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.HitCount).ToString();
            }
            else
            {
                this.Bluestrike.Text = (++MatchRoundRuleDetermineContext.Instance.GoldenBlueHitCount).ToString();
            }
        }


        /// <summary>
        /// Lowers blue's hit count by one. At 0 nothing changes, and the label is not rewritten.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            if (!MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
            {
                if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.HitCount > 0)
                {
                    MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.HitCount -= 1;
                    this.Bluestrike.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.HitCount.ToString();
                }
            }
            else
            {
                if (MatchRoundRuleDetermineContext.Instance.GoldenBlueHitCount > 0)
                {
                    MatchRoundRuleDetermineContext.Instance.GoldenBlueHitCount -= 1;
                    this.Bluestrike.Text = MatchRoundRuleDetermineContext.Instance.GoldenBlueHitCount.ToString();
                }
            }

        }


        /// <summary>
        /// Red mirror of Button_Click_1. It floors red's selected hit counter at zero and rewrites
        /// Redstrike only after an actual decrement.
        /// </summary>
        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            if (!MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
            {
                if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.HitCount > 0)
                {
                    MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.HitCount -= 1;
                    this.Redstrike.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.HitCount.ToString();
                }
            }
            else
            {
                if (MatchRoundRuleDetermineContext.Instance.GoldenRedHitCount > 0)
                {
                    MatchRoundRuleDetermineContext.Instance.GoldenRedHitCount -= 1;
                    this.Redstrike.Text = MatchRoundRuleDetermineContext.Instance.GoldenRedHitCount.ToString();
                }
            }


        }

        /// <summary>
        /// Red mirror of Button_Click, raising HitCount or GoldenRedHitCount by one and showing the
        /// new value.
        /// </summary>
        private void Button_Click_3(object sender, RoutedEventArgs e)
        {
            if (!MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
            {
                this.Redstrike.Text = (++MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.HitCount).ToString();
            }
            else
            {
                this.Redstrike.Text = (++MatchRoundRuleDetermineContext.Instance.GoldenRedHitCount).ToString();
            }
        }

        private void PARA_Blue_Body_1_Tech_Reduce_Click(object sender, RoutedEventArgs e)
        {
            // The PARA "Tech 1" row is stored in PunchScores and steps by PunchPoints. It also
            // sets a PARA_TBODY marker, which RecordAdjustScoreboardStatus sends to the feed as a
            // TBODY action.
            if (newGameConfig.BlueAthletes.AthletesScore.PunchScores >= int.Parse(rulesPoints.PunchPoints))
            {
                // The REMOVE marker is written only when a step is actually removed. A click at
                // zero leaves any earlier marker in place.
                adjuctBluePARATBody = AdjustScoreboard.ADJUST_REMOVE_BLUE_PARA_TBODY.ToString();
                newGameConfig.BlueAthletes.AthletesScore.PunchScores -= int.Parse(rulesPoints.PunchPoints);
                if (blueScoreContents.Count == 0)
                {
                    // PARA handlers refill _sc when it is empty as well as when it is null, and
                    // they do not check the timer state.
                    _sc = blueMainScoreContents.Count > 0 ? blueMainScoreContents : null;
                    if (_sc == null || _sc.Count == 0)
                    {
                        _sc = new List<ScoreContent>();
                        foreach (var v in scoreBluePoint)
                        {
                            ScoreContent scv = v as ScoreContent;
                            _sc.Add(scv);
                        }
                    }
                    // MYT is the icon this row's add handler queues, so this trims the newest PARA
                    // tech-1 icon in the main-list copy.
                    ScoreContent scoreQuarterPunchContent = _sc.FindLast(b => b.imagepath == "/Images/MYT.png");
                    if (_sc.Count > 1)
                    {
                        _sc.Remove(scoreQuarterPunchContent);
                    }
                    else if (_sc.Count == 1)
                    {
                        _sc[0].imagepath = "";
                    }
                    blueMainScoreContents = _sc;
                }
                // Logged under its own action name, with PunchPoints as the amount because
                // PunchScores is the field that moved.
                matchPortPara.AddLogParameterToList("BLUE_BODY_T_TECH_POINT", 0, 0, 0, 0, 0, -int.Parse(rulesPoints.PunchPoints), 0, "", false, 0);
            }
            addListCount++;

            BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
            RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
            if (blueScoreContents.Count > 0)
            {
                // Removes the first dialog-added icon that is either the standard tech icon or
                // this row's icon.
                ScoreContent scoreQuarterPunchContent = blueScoreContents.Find(blue => blue.imagepath == "/Images/BlueTech.png" || blue.imagepath == "/Images/MYT.png");
                blueScoreContents.Remove(scoreQuarterPunchContent);
            }
        }
        /// <summary>
        /// Adds one PunchPoints step to blue's PunchScores and logs it under the PARA tech-1 name.
        /// Unlike the standard adds, the queued icon has IsGetScore true, judges1 set to "2" and
        /// IsRightJudge1 true.
        /// </summary>
        private void PARA_Blue_Body_1_Tech_Add_Click(object sender, RoutedEventArgs e)
        {
            newGameConfig.BlueAthletes.AthletesScore.PunchScores += int.Parse(rulesPoints.PunchPoints);
            matchPortPara.AddLogParameterToList("BLUE_BODY_T_TECH_POINT", 0, 0, 0, 0, 0, int.Parse(rulesPoints.PunchPoints), 0, "", false, 0);
            addListCount++;
            BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
            RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
            // This MYT icon is the one the PARA tech-1 reduce handlers search for in both lists.
            ScoreContent scoreQuarterPunchContent = new ScoreContent { IsRightJudge1 = true, judges1 = "2", imagepath = "/Images/MYT.png", IsGetScore = true };
            blueScoreContents.Add(scoreQuarterPunchContent);
            // Only the last click in a category is kept in the marker. Adding and then removing
            // once leaves a REMOVE marker, so the feed gets one action per category, not the net
            // count.
            adjuctBluePARATBody = AdjustScoreboard.ADJUST_ADD_BLUE_PARA_TBODY.ToString();
        }

        /// <summary>
        /// Red mirror of the PARA tech-1 reduce. It sets the red REMOVE marker, lowers red
        /// PunchScores by PunchPoints and trims the newest MYT icon.
        /// </summary>
        private void PARA_Red_Body_1_Tech_Reduce_Click(object sender, RoutedEventArgs e)
        {
            if (newGameConfig.RedAthletes.AthletesScore.PunchScores >= int.Parse(rulesPoints.PunchPoints))
            {
                adjuctRedPARATBody = AdjustScoreboard.ADJUST_REMOVE_RED_PARA_TBODY.ToString();
                newGameConfig.RedAthletes.AthletesScore.PunchScores -= int.Parse(rulesPoints.PunchPoints);
                if (redScoreContents.Count == 0)
                {
                    _sc = redMainScoreContents.Count > 0 ? redMainScoreContents : null;
                    if (_sc == null || _sc.Count == 0)
                    {
                        _sc = new List<ScoreContent>();
                        foreach (var v in scoreRedPoint)
                        {
                            ScoreContent scv = v as ScoreContent;
                            _sc.Add(scv);
                        }
                    }
                    ScoreContent scoreQuarterPunchContent = _sc.FindLast(b => b.imagepath == "/Images/MYT.png");
                    if (_sc.Count > 1)
                    {
                        _sc.Remove(scoreQuarterPunchContent);
                    }
                    else if (_sc.Count == 1)
                    {
                        _sc[0].imagepath = "";
                    }
                    redMainScoreContents = _sc;
                }
                matchPortPara.AddLogParameterToList("RED_BODY_T_TECH_POINT", 0, 0, 0, 0, 0, 0, -int.Parse(rulesPoints.PunchPoints), "", false, 0);
            }
            addListCount++;
            BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
            RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();

            if (redScoreContents.Count > 0)
            {
                // Either a RedTech or an MYT icon may be taken, so a standard tech icon queued
                // earlier can be removed by this PARA row.
                ScoreContent scoreQuarterPunchContent = redScoreContents.Find(red => red.imagepath == "/Images/RedTech.png" || red.imagepath == "/Images/MYT.png");
                redScoreContents.Remove(scoreQuarterPunchContent);
            }
        }
        /// <summary>
        /// Red mirror of the blue PARA tech-1 add. The queued icon sets IsJudge1 instead of
        /// IsRightJudge1, and the ADD marker overwrites any earlier red PARA TBODY marker.
        /// </summary>
        private void PARA_Red_Body_1_Tech_Add_Click(object sender, RoutedEventArgs e)
        {
            newGameConfig.RedAthletes.AthletesScore.PunchScores += int.Parse(rulesPoints.PunchPoints);
            matchPortPara.AddLogParameterToList("RED_BODY_T_TECH_POINT", 0, 0, 0, 0, 0, 0, int.Parse(rulesPoints.PunchPoints), "", false, 0);
            addListCount++;
            BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
            RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
            ScoreContent scoreQuarterPunchContent = new ScoreContent() { IsJudge1 = true, judges1 = "2", imagepath = "/Images/MYT.png", IsGetScore = true };
            redScoreContents.Add(scoreQuarterPunchContent);
            adjuctRedPARATBody = AdjustScoreboard.ADJUST_ADD_RED_PARA_TBODY.ToString();
        }
        private void PARA_Blue_Body_2_Tech_Reduce_Click(object sender, RoutedEventArgs e)
        {
            // The PARA "Tech 2" row steps BodyTechSocres by JudgeLeftTechPoints, which is used as
            // an int without parsing. The add path logs a fixed 2 regardless of that value.
            if (newGameConfig.BlueAthletes.AthletesScore.BodyTechSocres >= rulesPoints.JudgeLeftTechPoints)
            {
                // Example: JudgeLeftTechPoints 3 and BodyTechSocres 5 give 2 after one click. The
                // next click leaves the score alone and writes no marker.
                adjuctBluePARASBody = AdjustScoreboard.ADJUST_REMOVE_BLUE_PARA_SBODY.ToString();
                newGameConfig.BlueAthletes.AthletesScore.BodyTechSocres -= rulesPoints.JudgeLeftTechPoints;
                if (blueScoreContents.Count == 0)
                {
                    _sc = blueMainScoreContents.Count > 0 ? blueMainScoreContents : null;
                    if (_sc == null || _sc.Count == 0)
                    {
                        _sc = new List<ScoreContent>();
                        foreach (var v in scoreBluePoint)
                        {
                            ScoreContent scv = v as ScoreContent;
                            _sc.Add(scv);
                        }
                    }
                    // STECH1 is the icon the PARA tech-2 add handlers queue.
                    ScoreContent scoreQuarterPunchContent = _sc.FindLast(b => b.imagepath == "/Images/STECH1.png");
                    if (_sc.Count > 1)
                    {
                        _sc.Remove(scoreQuarterPunchContent);
                    }
                    else if (_sc.Count == 1)
                    {
                        _sc[0].imagepath = "";
                    }
                    blueMainScoreContents = _sc;
                }
                // Logs the same amount that was removed, the negated JudgeLeftTechPoints.
                matchPortPara.AddLogParameterToList("BLUE_BODY_S_TECH_POINT", 0, 0, 0, 0, 0, -rulesPoints.JudgeLeftTechPoints, 0, "", false, 0);
            }
            addListCount++;

            BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
            RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
            if (blueScoreContents.Count > 0)
            {
                ScoreContent scoreQuarterPunchContent = blueScoreContents.Find(blue => blue.imagepath == "/Images/BlueTech.png" || blue.imagepath == "/Images/STECH1.png");
                blueScoreContents.Remove(scoreQuarterPunchContent);
            }
        }
        /// <summary>
        /// Raises blue BodyTechSocres by JudgeLeftTechPoints, queues an STECH1 icon and sets the
        /// ADD SBODY marker, replacing any earlier blue PARA SBODY marker.
        /// </summary>
        private void PARA_Blue_Body_2_Tech_Add_Click(object sender, RoutedEventArgs e)
        {
            newGameConfig.BlueAthletes.AthletesScore.BodyTechSocres += rulesPoints.JudgeLeftTechPoints;
            matchPortPara.AddLogParameterToList("BLUE_BODY_S_TECH_POINT", 0, 0, 0, 0, 0, 2, 0, "", false, 0);
            addListCount++;
            BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
            RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
            ScoreContent scoreQuarterPunchContent = new ScoreContent() { IsRightJudge1 = true, judges1 = "2", imagepath = "/Images/STECH1.png", IsGetScore = true };
            blueScoreContents.Add(scoreQuarterPunchContent);
            adjuctBluePARASBody = AdjustScoreboard.ADJUST_ADD_BLUE_PARA_SBODY.ToString();
        }
        /// <summary>
        /// Red mirror of the PARA tech-2 reduce on RedAthletes BodyTechSocres, using the red SBODY
        /// marker.
        /// </summary>
        private void PARA_Red_Body_2_Tech_Reduce_Click(object sender, RoutedEventArgs e)
        {
            if (newGameConfig.RedAthletes.AthletesScore.BodyTechSocres >= rulesPoints.JudgeLeftTechPoints)
            {
                adjuctRedPARASBody = AdjustScoreboard.ADJUST_REMOVE_RED_PARA_SBODY.ToString();
                newGameConfig.RedAthletes.AthletesScore.BodyTechSocres -= rulesPoints.JudgeLeftTechPoints;
                if (redScoreContents.Count == 0)
                {
                    _sc = redMainScoreContents.Count > 0 ? redMainScoreContents : null;
                    if (_sc == null || _sc.Count == 0)
                    {
                        _sc = new List<ScoreContent>();
                        foreach (var v in scoreRedPoint)
                        {
                            ScoreContent scv = v as ScoreContent;
                            _sc.Add(scv);
                        }
                    }
                    // Trims the newest STECH1 icon from the red main-list copy; as in every PARA
                    // handler, the timer state is not checked.
                    ScoreContent scoreQuarterPunchContent = _sc.FindLast(b => b.imagepath == "/Images/STECH1.png");
                    if (_sc.Count > 1)
                    {
                        _sc.Remove(scoreQuarterPunchContent);
                    }
                    else if (_sc.Count == 1)
                    {
                        _sc[0].imagepath = "";
                    }
                    redMainScoreContents = _sc;
                }
                matchPortPara.AddLogParameterToList("RED_BODY_S_TECH_POINT", 0, 0, 0, 0, 0, 0, -rulesPoints.JudgeLeftTechPoints, "", false, 0);
            }
            addListCount++;
            BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
            RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
            if (redScoreContents.Count > 0)
            {
                ScoreContent scoreQuarterPunchContent = redScoreContents.Find(red => red.imagepath == "/Images/RedTech.png" || red.imagepath == "/Images/STECH1.png");
                redScoreContents.Remove(scoreQuarterPunchContent);
            }
        }
        /// <summary>
        /// Red mirror of the PARA tech-2 add. It raises red BodyTechSocres by JudgeLeftTechPoints
        /// and sets the ADD marker last.
        /// </summary>
        private void PARA_Red_Body_2_Tech_Add_Click(object sender, RoutedEventArgs e)
        {
            newGameConfig.RedAthletes.AthletesScore.BodyTechSocres += rulesPoints.JudgeLeftTechPoints;
            matchPortPara.AddLogParameterToList("RED_BODY_S_TECH_POINT", 0, 0, 0, 0, 0, 0, 2, "", false, 0);
            addListCount++;
            BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
            RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
            ScoreContent scoreQuarterPunchContent = new ScoreContent { IsJudge1 = true, judges1 = "2", imagepath = "/Images/STECH1.png", IsGetScore = true };
            redScoreContents.Add(scoreQuarterPunchContent);
            adjuctRedPARASBody = AdjustScoreboard.ADJUST_ADD_RED_PARA_SBODY.ToString();
        }
        #region wt
        /// <summary>
        ///  记录调整计分板的状态
        /// </summary>
        private void RecordAdjustScoreboardStatus(string adjustBlueHeadStatus, string adjustBlueBodyStatus, string adjustBlueTHeadStatus, string adjustBlueTBodyStatus,
                                                        string adjustBluePunchStatus, string adjustRedHeadStatus, string adjustRedBodyStatus, string adjustRedTHeadStatus,
                                                        string adjustRedTBodyStatus, string adjustRedPunchStatus, string adjustBlueGamJeom, string adjustRedGamJeom,
                                                       string adjustBluePARATBodyStatus, string adjustBluePARASBodyStatus, string adjustRedPARATBodyStatus,
                                                       string adjustRedPARASBodyStatus)
        {
            // The markers are copied to MainWindow first, because the send calls below may read
            // them from there while building their messages.
            MainWindow.wtAdjustScoreboardBlueHead = adjustBlueHeadStatus;
            MainWindow.wtAdjustScoreboardBlueBody = adjustBlueBodyStatus;
            MainWindow.wtAdjustScoreboardBlueTHead = adjustBlueTHeadStatus;
            MainWindow.wtAdjustScoreboardBlueTBody = adjustBlueTBodyStatus;
            MainWindow.wtAdjustScoreboardBluePunch = adjustBluePunchStatus;
            MainWindow.wtAdjustScoreboardRedHead = adjustRedHeadStatus;
            MainWindow.wtAdjustScoreboardRedBody = adjustRedBodyStatus;
            MainWindow.wtAdjustScoreboardRedTHead = adjustRedTHeadStatus;
            MainWindow.wtAdjustScoreboardRedTBody = adjustRedTBodyStatus;
            MainWindow.wtAdjustScoreboardRedPunch = adjustRedPunchStatus;
            MainWindow.wtAdjustScoreboardBlueGamJeom = adjustBlueGamJeom;
            MainWindow.wtAdjustScoreboardRedGamJeom = adjustRedGamJeom;
            MainWindow.wtAdjustScoreboardBluePARATBody = adjustBluePARATBodyStatus;
            MainWindow.wtAdjustScoreboardBluePARASBody = adjustBluePARASBodyStatus;
            MainWindow.wtAdjustScoreboardRedPARATBody = adjustRedPARATBodyStatus;
            MainWindow.wtAdjustScoreboardRedPARASBody = adjustRedPARASBodyStatus;
            #region
            // Each category is either add or remove, never both. Adds also go to the broadcast
            // feed; removes go only to the results feed.
            if (MainWindow.wtAdjustScoreboardBlueHead == AdjustScoreboard.ADJUST_ADD_BLUE_HEAD.ToString())
            {
                // Every send is bracketed the same way: WTMatchActionPosition, matchStatus set to
                // the action name, the send or sends, then matchStatus back to RUN.
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADD_BLUE_HEAD.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                MainWindow.matchStatus = MatchAction.RUN.ToString();
            }
            else if (MainWindow.wtAdjustScoreboardBlueHead == AdjustScoreboard.ADJUST_REMOVE_BLUE_HEAD.ToString())
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.REMOVE_BLUE_HEAD.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                MainWindow.matchStatus = MatchAction.RUN.ToString();
            }
            // Categories are independent ifs, so one call can send messages for several
            // categories, in the fixed order blue, red, gam-jeom, then PARA.
            if (MainWindow.wtAdjustScoreboardBlueBody == AdjustScoreboard.ADJUST_ADD_BLUE_BODY.ToString())
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADD_BLUE_BODY.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                MainWindow.matchStatus = MatchAction.RUN.ToString();
            }
            else if (MainWindow.wtAdjustScoreboardBlueBody == AdjustScoreboard.ADJUST_REMOVE_BLUE_BODY.ToString())
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.REMOVE_BLUE_BODY.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                MainWindow.matchStatus = MatchAction.RUN.ToString();
            }
            if (MainWindow.wtAdjustScoreboardBlueTHead == AdjustScoreboard.ADJUST_ADD_BLUE_THEAD.ToString())
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADD_BLUE_THEAD.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                MainWindow.matchStatus = MatchAction.RUN.ToString();
            }
            else if (MainWindow.wtAdjustScoreboardBlueTHead == AdjustScoreboard.ADJUST_REMOVE_BLUE_THEAD.ToString())
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.REMOVE_BLUE_THEAD.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                MainWindow.matchStatus = MatchAction.RUN.ToString();
            }
            if (MainWindow.wtAdjustScoreboardBlueTBody == AdjustScoreboard.ADJUST_ADD_BLUE_TBODY.ToString())
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADD_BLUE_TBODY.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                MainWindow.matchStatus = MatchAction.RUN.ToString();
            }
            else if (MainWindow.wtAdjustScoreboardBlueTBody == AdjustScoreboard.ADJUST_REMOVE_BLUE_TBODY.ToString())
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.REMOVE_BLUE_TBODY.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                MainWindow.matchStatus = MatchAction.RUN.ToString();
            }
            if (MainWindow.wtAdjustScoreboardBluePunch == AdjustScoreboard.ADJUST_ADD_BLUE_PUNCH.ToString())
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADD_BLUE_PUNCH.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                MainWindow.matchStatus = MatchAction.RUN.ToString();
            }
            else if (MainWindow.wtAdjustScoreboardBluePunch == AdjustScoreboard.ADJUST_REMOVE_BLUE_PUNCH.ToString())
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.REMOVE_BLUE_PUNCH.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                MainWindow.matchStatus = MatchAction.RUN.ToString();
            }
            if (MainWindow.wtAdjustScoreboardRedHead == AdjustScoreboard.ADJUST_ADD_RED_HEAD.ToString())
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADD_RED_HEAD.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                MainWindow.matchStatus = MatchAction.RUN.ToString();
            }
            else if (MainWindow.wtAdjustScoreboardRedHead == AdjustScoreboard.ADJUST_REMOVE_RED_HEAD.ToString())
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.REMOVE_RED_HEAD.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                MainWindow.matchStatus = MatchAction.RUN.ToString();
            }
            if (MainWindow.wtAdjustScoreboardRedBody == AdjustScoreboard.ADJUST_ADD_RED_BODY.ToString())
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADD_RED_BODY.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                MainWindow.matchStatus = MatchAction.RUN.ToString();
            }
            else if (MainWindow.wtAdjustScoreboardRedBody == AdjustScoreboard.ADJUST_REMOVE_RED_BODY.ToString())
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.REMOVE_RED_BODY.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                MainWindow.matchStatus = MatchAction.RUN.ToString();
            }
            if (MainWindow.wtAdjustScoreboardRedTHead == AdjustScoreboard.ADJUST_ADD_RED_THEAD.ToString())
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADD_RED_THEAD.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                MainWindow.matchStatus = MatchAction.RUN.ToString();
            }
            else if (MainWindow.wtAdjustScoreboardRedTHead == AdjustScoreboard.ADJUST_REMOVE_RED_THEAD.ToString())
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.REMOVE_RED_THEAD.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                MainWindow.matchStatus = MatchAction.RUN.ToString();
            }
            if (MainWindow.wtAdjustScoreboardRedTBody == AdjustScoreboard.ADJUST_ADD_RED_TBODY.ToString())
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADD_RED_TBODY.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                MainWindow.matchStatus = MatchAction.RUN.ToString();
            }
            else if (MainWindow.wtAdjustScoreboardRedTBody == AdjustScoreboard.ADJUST_REMOVE_RED_TBODY.ToString())
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.REMOVE_RED_TBODY.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                MainWindow.matchStatus = MatchAction.RUN.ToString();
            }
            if (MainWindow.wtAdjustScoreboardRedPunch == AdjustScoreboard.ADJUST_ADD_RED_PUNCH.ToString())
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADD_RED_PUNCH.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                MainWindow.matchStatus = MatchAction.RUN.ToString();
            }
            else if (MainWindow.wtAdjustScoreboardRedPunch == AdjustScoreboard.ADJUST_REMOVE_RED_PUNCH.ToString())
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.REMOVE_RED_PUNCH.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                MainWindow.matchStatus = MatchAction.RUN.ToString();
            }
            if (MainWindow.wtAdjustScoreboardBlueGamJeom == AdjustScoreboard.ADJUST_ADD_BLUE_PENALTY.ToString()) // 添加
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADD_BLUE_PENALTY.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                MainWindow.matchStatus = MatchAction.RUN.ToString();
            }
            else if (MainWindow.wtAdjustScoreboardBlueGamJeom == AdjustScoreboard.ADJUST_REMOVE_BLUE_PENALTY.ToString()) // 扣除
            {
                //修正添加犯规时，计时器没有停止问题
                MainWindow.pMainWindow.WTMatchActionPosition();
                // A blue remove-penalty sends a TIMERSTOP message first. The results feed gets two
                // messages for it, and matchStatus is reset to RUN only after the second.
                MainWindow.matchStatus = MatchAction.TIMERSTOP.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR();

                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.REMOVE_BLUE_PENALTY.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                MainWindow.matchStatus = MatchAction.RUN.ToString();
            }
            if (MainWindow.wtAdjustScoreboardRedGamJeom == AdjustScoreboard.ADJUST_ADD_RED_PENALTY.ToString()) // 添加
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADD_RED_PENALTY.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                MainWindow.matchStatus = MatchAction.RUN.ToString();
            }
            else if (MainWindow.wtAdjustScoreboardRedGamJeom == AdjustScoreboard.ADJUST_REMOVE_RED_PENALTY.ToString()) // 扣除
            {
                //修正添加犯规时，计时器没有停止问题
                MainWindow.pMainWindow.WTMatchActionPosition();
                // The same TIMERSTOP then REMOVE_RED_PENALTY pair as the blue case, and only the
                // add branches reach SendInfoBroadcastToWTTVG.
                MainWindow.matchStatus = MatchAction.TIMERSTOP.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR();

                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.REMOVE_RED_PENALTY.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                MainWindow.matchStatus = MatchAction.RUN.ToString();
            }
            // PARA rows reuse the standard TBODY and SBODY action names for the results feed. They
            // send nothing to the broadcast feed.
            if (MainWindow.wtAdjustScoreboardBluePARATBody == AdjustScoreboard.ADJUST_ADD_BLUE_PARA_TBODY.ToString())
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADD_BLUE_TBODY.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                MainWindow.matchStatus = MatchAction.RUN.ToString();
            }
            else if (MainWindow.wtAdjustScoreboardBluePARATBody == AdjustScoreboard.ADJUST_REMOVE_BLUE_PARA_TBODY.ToString())
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.REMOVE_BLUE_TBODY.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                MainWindow.matchStatus = MatchAction.RUN.ToString();
            }
            if (MainWindow.wtAdjustScoreboardBluePARASBody == AdjustScoreboard.ADJUST_ADD_BLUE_PARA_SBODY.ToString())
            {
                // The blue PARA SBODY add goes out as ADD_BLUE_SBODY, and only to
                // SendMatchInfoToWTOVR.
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADD_BLUE_SBODY.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                MainWindow.matchStatus = MatchAction.RUN.ToString();
            }
            else if (MainWindow.wtAdjustScoreboardBluePARASBody == AdjustScoreboard.ADJUST_REMOVE_BLUE_PARA_SBODY.ToString())
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.REMOVE_BLUE_SBODY.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                MainWindow.matchStatus = MatchAction.RUN.ToString();
            }
            if (MainWindow.wtAdjustScoreboardRedPARATBody == AdjustScoreboard.ADJUST_ADD_RED_PARA_TBODY.ToString())
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADD_RED_TBODY.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                MainWindow.matchStatus = MatchAction.RUN.ToString();
            }
            else if (MainWindow.wtAdjustScoreboardRedPARATBody == AdjustScoreboard.ADJUST_REMOVE_RED_PARA_TBODY.ToString())
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.REMOVE_RED_TBODY.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                MainWindow.matchStatus = MatchAction.RUN.ToString();
            }
            if (MainWindow.wtAdjustScoreboardRedPARASBody == AdjustScoreboard.ADJUST_ADD_RED_PARA_SBODY.ToString())
            {
                // The red PARA SBODY add goes out as ADD_RED_SBODY, and its remove as
                // REMOVE_RED_SBODY, with no broadcast call.
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.ADD_RED_SBODY.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                MainWindow.matchStatus = MatchAction.RUN.ToString();
            }
            else if (MainWindow.wtAdjustScoreboardRedPARASBody == AdjustScoreboard.ADJUST_REMOVE_RED_PARA_SBODY.ToString())
            {
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchStatus = MatchAction.REMOVE_RED_SBODY.ToString();
                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                MainWindow.matchStatus = MatchAction.RUN.ToString();
            }
            #endregion
        }
        /// <summary>
        /// 清空计分板调整的记录状态
        /// </summary>
        private void ClearAdjustScoreboardStatus()
        {
            // MainWindow's copies are reset to empty strings, which match no AdjustScoreboard
            // marker, so a later call sends nothing for these categories.
            MainWindow.wtAdjustScoreboardBlueHead = "";
            MainWindow.wtAdjustScoreboardBlueBody = "";
            MainWindow.wtAdjustScoreboardBlueTHead = "";
            MainWindow.wtAdjustScoreboardBlueTBody = "";
            MainWindow.wtAdjustScoreboardBluePunch = "";
            MainWindow.wtAdjustScoreboardRedHead = "";
            MainWindow.wtAdjustScoreboardRedBody = "";
            MainWindow.wtAdjustScoreboardRedTHead = "";
            MainWindow.wtAdjustScoreboardRedTBody = "";
            MainWindow.wtAdjustScoreboardRedPunch = "";
            MainWindow.wtAdjustScoreboardBlueGamJeom = "";
            MainWindow.wtAdjustScoreboardRedGamJeom = "";
            MainWindow.wtAdjustScoreboardBluePARATBody = "";
            MainWindow.wtAdjustScoreboardBluePARASBody = "";
            MainWindow.wtAdjustScoreboardRedPARATBody = "";
            MainWindow.wtAdjustScoreboardRedPARASBody = "";
            // The local fields are cleared after their values were copied into MainWindow and
            // sent, so the PARA markers set by this dialog start empty for the next commit.
            adjuctBlueHead = "";
            adjuctBlueBody = "";
            adjuctBlueTHead = "";
            adjuctBlueTBody = "";
            adjuctBluePunch = "";
            adjuctRedHead = "";
            adjuctRedBody = "";
            adjuctRedTHead = "";
            adjuctRedTBody = "";
            adjuctRedPunch = "";
            adjuctBlueGamJeom = "";
            adjuctRedGamJeom = "";
            adjuctBluePARATBody = "";
            adjuctBluePARASBody = "";
            adjuctRedPARATBody = "";
            adjuctRedPARASBody = "";
        }
        #endregion
    }
}
