/*
 * Simulates the scoring sensors with on-screen buttons, so blue and red head, body and punch hits
 * can be entered by hand during a match. Each hit handler acts only while MainWindow.matchStatus
 * is MATCH_TIME. It reads a hit level from a text box and compares it with a threshold held on
 * MainWindow. A head or body hit at or above the threshold adds rule points to the shared athlete
 * score, adds an entry to the main window's list, logs, broadcasts and runs automatic decision. A
 * lower head or body hit only counts and logs. The static pro_ flags mark a recent head or body
 * hit for about two seconds.
 */
namespace SelreLin.UI
{
    using SelreLin.Device;
    using SelreLin.IMatchService;
    using SelreLin.Model.AppModel;
    using SelreLin.MatchService;
    using SelreLin.Untiy.Enum;
    using SelreLin.Untiy.StateExt;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// HardwareSimulator.xaml 的交互逻辑
    /// </summary>
    public partial class HardwareSimulatorWindow : Window
    {

        public HardwareSimulatorWindow()
        {
            // InitializeComponent creates the XAML-named buttons and text boxes that LoadRulesBtn
            // and the hit handlers use, so it has to come first.
            this.InitializeComponent();
            this.loadData(); // 加载数据
            this.KeyDown += this.HardwareSimulatorWindow_KeyDown; // 绑定按键事件
            // The config and points references are read from the singleton once, after loadData,
            // so these two fields are still null while loadData runs. The handlers add scores
            // through these cached references, so a config object assigned to the singleton later
            // is not seen by those additions.
            this.newGameConfig = MatchRoundRuleDetermineContext.Instance.newMatchConfig;
            this.rulesPoints = MatchRoundRuleDetermineContext.Instance.rulesPoints;
        }
        /// <summary>
        /// Enables or disables buttons from two app settings compared as strings.
        /// MatchClassification "0" disables the six judge body-kick buttons, and "1" disables the
        /// head-kick buttons and all punch buttons. Any other value leaves them as they are. Of the
        /// buttons the classification step disables, only the two main punch buttons can be turned
        /// back on here.
        /// </summary>
        private void LoadRulesBtn()
        {
            if (AppSettingHelper.GetSettingString("MatchClassification") == "0")
            {
                //只开放头部按键
                this.BtnJ1BlueSKick.IsEnabled = false;
                this.BtnJ1RedSKick.IsEnabled = false;
                this.BtnJ2BlueSKick.IsEnabled = false;
                this.BtnJ2RedSKick.IsEnabled = false;
                this.BtnJ3BlueSKick.IsEnabled = false;
                this.BtnJ3RedSKick.IsEnabled = false;
            }
            else if (AppSettingHelper.GetSettingString("MatchClassification") == "1")
            {
                //技击赛 只开放身体按键
                this.BtnBlueHeadKick.IsEnabled = false;
                this.BtnRedHeadKick.IsEnabled = false;
                this.BtnBluePunch.IsEnabled = false;
                this.BtnRedPunch.IsEnabled = false;
                this.BtnJ1BluePunch.IsEnabled = false;
                this.BtnJ1RedPunch.IsEnabled = false;
                this.BtnJ2BluePunch.IsEnabled = false;
                this.BtnJ2RedPunch.IsEnabled = false;
                this.BtnJ3BluePunch.IsEnabled = false;
                this.BtnJ3RedPunch.IsEnabled = false;
            }
            // UsePunch is checked after the classification, so it has the last word on the two
            // main punch buttons. For example, with MatchClassification "1" and UsePunch "1",
            // BtnBluePunch and BtnRedPunch end up enabled while the six judge punch buttons stay
            // disabled.
            if (AppSettingHelper.GetSettingString("UsePunch") == "0")
            {
                //不开放拳击按键
                this.BtnBluePunch.IsEnabled = false;
                this.BtnRedPunch.IsEnabled = false;

            }
            else if (AppSettingHelper.GetSettingString("UsePunch") == "1")
            {
                //开放拳击按键
                this.BtnBluePunch.IsEnabled = true;
                this.BtnRedPunch.IsEnabled = true;

            }
        }

        /// <summary>
        /// 发送事件
        /// </summary>
        public event SendNewScoreToMainWindow sendNewScoreToMainWindow;
        public event SendChangeScoreToMainWindow sendChangeScore;

        public delegate void SendNewScoreToMainWindow(ScoreContent sc);
        /// <summary>
        /// 改变分数
        /// </summary>
        /// <param name="NewScoreAndColor">blue\red\fistblue\fistred</param>
        public delegate void SendChangeScoreToMainWindow(string NewScoreAndColor);

        /// <summary>
        /// Private events typed by delegates declared on MatchPortPara; because they are private,
        /// only code in this class can subscribe to or raise them.
        /// </summary>
        private event MatchPortPara.DeleteBluePunch deleteBluePunch;
        private event MatchPortPara.DeleteRedPunch deleteRedPunch;
        private event MatchPortPara.DeleteBlueTechPunch deleteBlueTechPunch;
        private event MatchPortPara.DeleteRedTechPunch deleteRedTechPunch;
        private event MatchPortPara.DeleteBlueTechPoint deleteBlueTechPoint;
        private event MatchPortPara.DeleteRedTechPoint deleteRedTechPoint;

        public List<ScoreContent> blueScoreContents = new List<ScoreContent>();
        public List<ScoreContent> redScoreContents = new List<ScoreContent>();

        SelreLin.Untiy.StateExt.ScoreContent tempRedJudgeScoreContent, tempBlueJudgeScoreContent;
        public bool IsjudgeNumOption1Checked { get; set; }
        public bool IsjudgeNumOption2Checked { get; set; }
        public bool IsjudgeNumOption3Checked { get; set; }

        #region 实例化
        private Model.AppModel.NewGameConfig newGameConfig;
        private PointsRules rulesPoints;
        private IMatchPortPara matchPortPara;
        #endregion
        DateTime? lastButton1Click = null;
        DateTime? lastButton2Click = null;
        int judgeNumOption=0;

        /// <summary>
        /// Time of the last press that passed the level check, one field per button. A handler
        /// below sets its own field to DateTime.Now only in its scoring branch, so a press under
        /// the threshold leaves the value unchanged.
        /// </summary>
        private DateTime? lastBtnBlueHeadClick = null;
        private DateTime? lastBtnBlueTrunkClick = null;
        private DateTime? lastBtnBluePunchClick = null;

        private DateTime? lastBtnRedHeadClick = null;
        private DateTime? lastBtnRedTrunkClick = null;
        private DateTime? lastBtnRedPunchClick = null;

        private DateTime? lastBtnRedJudgeClick = null;

        private DateTime? lastBtnJ1BluePunchClick = null;
        private DateTime? lastBtnJ2BluePunchClick = null;
        private DateTime? lastBtnJ3BluePunchClick = null;
        private DateTime? lastBtnJ3RedPunchClick = null;

        private DateTime? lastBtnJ1BlueTKickClick = null;
        private DateTime? lastBtnJ2BlueTKickClick = null;
        private DateTime? lastBtnJ3BlueTKickClick = null;
        private DateTime? lastBtnJ3RedTKickClick = null;

        private DateTime? lastBtnJ1BlueSKickClick = null;
        private DateTime? lastBtnJ2BlueSKickClick = null;
        private DateTime? lastBtnJ3BlueSKickClick = null;
        private DateTime? lastBtnJ3RedSKickClick = null;

        /// <summary>
        /// Static, so every window instance shares them and they can be read without an instance;
        /// volatile, so a read on another thread sees the latest write. A head or body handler sets
        /// its flag on a scoring press. Every press that passes the MATCH_TIME check clears the
        /// flag two seconds later, so overlapping presses share one flag. For example, a
        /// below-level press at 0 s clears the flag at 2 s, even though a scoring press at 1.5 s
        /// set it.
        /// </summary>
        public static volatile bool pro_blue_body = false;
        public static volatile bool pro_blue_head = false;
        public static volatile bool pro_red_body = false;
        public static volatile bool pro_red_head = false;
        public static volatile bool pro_blue_punch = false;

        #region 打击事件

        /// <summary>
        /// Handles a blue head hit. The box value counts as reaching the threshold when it is not
        /// below MainWindow.HeadLevel, so equal values score: with a level of 20, "20" and "25"
        /// score while "19" only counts a hit. Outside MATCH_TIME the press does nothing at all,
        /// not even a log entry.
        /// </summary>
        private async void BtnBlueHeadKick_Click(object sender, RoutedEventArgs e) {
            if (MainWindow.matchStatus == Model.AppModel.WT.Enum.MatchAction.MATCH_TIME.ToString()) {
                // A level box that is empty or not a number ends the press here; the rules parse
                // throws on non-numeric text, and the exception leaves the async void handler
                // before anything is changed.
                if (!int.TryParse(this.TbHead.Text, out _)) return;
                // Parsed before the branch, so non-numeric rule text throws even on a below-level
                // press. This copy goes only into the points log; the score addition parses the
                // cached rulesPoints separately.
                int rulesPointsHeadPoints = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.HeadPoints);
                if (!(int.Parse(this.TbHead.Text) < MainWindow.HeadLevel))
                {
                    // 单例蓝方分数增加
                    this.newGameConfig.BlueAthletes.AthletesScore.HeadScores += int.Parse(this.rulesPoints.HeadPoints);
                    //界面变化
                    MainWindow.pMainWindow.BlueAddScoreListView.Dispatcher.Invoke(new Action(() =>
                    {
                        MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(new ScoreContent { imagepath = "/Images/NewImages/Helmetlogopink.png", IsGetScore = true, SensorsTime = DateTime.Now, IsSensor = true, DeviceType = Untiy.Enum.PssEnum.DeviceType.TYPE_BLUE_HEAD, IsHead = true });
                        this.BlueScoreListViewToLast();
                    }));
                    // The refresh runs after the score increment, so the board shows the new
                    // total.
                    this.ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                    // 打击声音
                    DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.WhenHeadHitPath, true);
                    // Each scoring hit writes two log rows: the hit with its level, then the
                    // points. Blue points go in the seventh argument, whereas the red handlers put
                    // them in the eighth.
                    this.AddLogParameterToList("BLUE_HEAD_HIT", 0, 0, 1, int.Parse(this.TbHead.Text), 0, 0, 0, "", false, 0); // 打击
                    this.AddLogParameterToList("BLUE_HEAD_POINT", 0, 0, 0, 0, 0, rulesPointsHeadPoints, 0, "", false, 0); // 分数
                    pro_blue_head = true;
                    DateTime now = DateTime.Now;
                    this.lastBtnBlueHeadClick = now;
                    // The hit level, the position call and the scoring status are set just before
                    // the two sends and undone right after them. That makes those two sends the
                    // only calls here made while matchStatus names the scoring action.
                    MainWindow.wtHitLevel = int.Parse(this.TbHead.Text);
                    MainWindow.pMainWindow.WTMatchActionPosition();
                    MainWindow.matchStatus = Model.AppModel.WT.Enum.MatchAction.SCORE_HOME_HELMET_HIT_VALUE.ToString();
                    MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                    MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                    MainWindow.wtHitLevel = 0;
                    // Restoring MATCH_TIME is needed before AutomaticDecisionContext and any later
                    // press, because every hit handler returns at once unless matchStatus equals
                    // MATCH_TIME.
                    MainWindow.matchStatus = Model.AppModel.WT.Enum.MatchAction.MATCH_TIME.ToString();
                    // Writes the blue total from the singleton's current config to the console,
                    // while the score itself was added through the cached newGameConfig.
                    System.Console.WriteLine(MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToInt());

                    MainWindow.pMainWindow.AutomaticDecisionContext(true);
                }
                else {
                    // Below-level hit. With total scoring, the round-wide BlueHitCount always
                    // rises, but the on-screen count changes only in a golden match, where it
                    // shows the separate golden count. Otherwise the athlete's own HitCount rises
                    // and is shown.
                    if (MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
                    {
                        MatchRoundRuleDetermineContext.Instance.BlueHitCount++;
                        if (MainWindow.IsGoldenMatch) {
                            MatchRoundRuleDetermineContext.Instance.GoldenBlueHitCount++;
                            MainWindow.pMainWindow.TbBlueHitsNum.Text = MatchRoundRuleDetermineContext.Instance.GoldenBlueHitCount.ToString();
                        }
                        
                    } else
                    {
                        // Per-athlete count, read from the singleton's current config rather than
                        // the cached newGameConfig field.
                        MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.HitCount++;
                        MainWindow.pMainWindow.TbBlueHitsNum.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.HitCount.ToString();

                    }
                    // Logged with 1 in the sixth argument, where the scoring branch logs 0.
                    this.AddLogParameterToList("BLUE_LEFTFOOT_HEAD_HIT", 0, 0, 1, int.Parse(this.TbHead.Text), 1, 0, 0, "", false, 0); // 打击未达到击杀值

                }
                // The await hands control back to the UI, so other presses can run during these
                // two seconds. The flag is cleared afterwards whichever branch ran.
                await Task.Delay(2000);
                pro_blue_head = false;
            }
        }

        /// <summary>
        /// Handles a blue body hit the same way as the head handler, using TbTrunk,
        /// MainWindow.BodyLevel and BodyPoints, with 2 instead of 1 as the third log argument.
        /// Unlike the head handler, its below-level branch also sends a broadcast.
        /// </summary>
        private async void BtnBlueBodyKick_Click(object sender, RoutedEventArgs e)
        {
            if (MainWindow.matchStatus == Model.AppModel.WT.Enum.MatchAction.MATCH_TIME.ToString())
            {

                // Same guard as the head handler: a non-numeric TbTrunk ends the press before
                // anything changes.
                if (!int.TryParse(this.TbTrunk.Text, out _)) return;
                int rulesPointsBodyPoints = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.BodyPoints);
                if (!(int.Parse(this.TbTrunk.Text) < MainWindow.BodyLevel))
                {
                    // 单例蓝方分数增加
                    this.newGameConfig.BlueAthletes.AthletesScore.BodyScores += int.Parse(this.rulesPoints.BodyPoints);
                    MainWindow.pMainWindow.BlueAddScoreListView.Dispatcher.Invoke(new Action(() =>
                    {
                        MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(new ScoreContent { imagepath = "/Images/NewImages/trunklogobluesky.png", IsGetScore = true, SensorsTime = DateTime.Now, IsSensor = true, DeviceType = Untiy.Enum.PssEnum.DeviceType.TYPE_BLUE_BODY, IsBody = true });
                        this.BlueScoreListViewToLast();
                    }));
                    this.ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                    // 打击声音
                    DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.WhenBodyHitPath, true);
                    this.AddLogParameterToList("BLUE_BODY_HIT", 0, 0, 2, int.Parse(this.TbTrunk.Text), 0, 0, 0, "", false, 0); // 打击
                    this.AddLogParameterToList("BLUE_BODY_POINT", 0, 0, 0, 0, 0, rulesPointsBodyPoints, 0, "", false, 0); // 分数
                    pro_blue_body = true;
                    DateTime now = DateTime.Now;
                    this.lastBtnBlueTrunkClick = now;
                    MainWindow.wtHitLevel = int.Parse(this.TbTrunk.Text);
                    MainWindow.pMainWindow.WTMatchActionPosition();
                    // The status sent for a scoring body hit is the kick value, not the helmet
                    // value used by the head handler.
                    MainWindow.matchStatus = Model.AppModel.WT.Enum.MatchAction.SCORE_HOME_KICK_HIT_VALUE.ToString();
                    MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                    MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                    MainWindow.wtHitLevel = 0;
                    MainWindow.matchStatus = Model.AppModel.WT.Enum.MatchAction.MATCH_TIME.ToString();
                    MainWindow.pMainWindow.AutomaticDecisionContext(true);
                }
                else
                {
                    if (MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
                    {
                        MatchRoundRuleDetermineContext.Instance.BlueHitCount++;
                        if (MainWindow.IsGoldenMatch)
                        {
                            MatchRoundRuleDetermineContext.Instance.GoldenBlueHitCount++;
                            MainWindow.pMainWindow.TbBlueHitsNum.Text = MatchRoundRuleDetermineContext.Instance.GoldenBlueHitCount.ToString();
                        }
                    }
                    else
                    {
                        MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.HitCount++;
                        MainWindow.pMainWindow.TbBlueHitsNum.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.HitCount.ToString();

                    }
                    this.AddLogParameterToList("BLUE_LEFTFOOT_BODY_HIT", 0, 0, 2, int.Parse(this.TbTrunk.Text), 1, 0, 0, "", false, 0); // 打击未达到击杀值
                    // Below-level broadcast: the level and a fixed not-reached flag string are set
                    // for one SendInfoBroadcastToWTTVG call, then the level is reset to 0.
                    // matchStatus stays MATCH_TIME throughout.
                    MainWindow.wtHitLevel = int.Parse(this.TbTrunk.Text);
                    MainWindow.wtUDPBroadcaseFlag = "SCORE_HOME_KICK_NOT_REACH_HIT_VALUE";
                    MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                    MainWindow.wtHitLevel = 0;

                }
                await Task.Delay(2000);
                pro_blue_body = false;
            }
        }

        /// <summary>
        /// Handles a blue punch. It is synchronous and adds no points. The entry is made with
        /// IsGetScore false, appears in the blue list and is passed to the referee-style scorer,
        /// and no sound, broadcast or automatic decision follows. A press below
        /// MainWindow.PunchHitLevel is only logged, and unlike head and body hits, no hit count
        /// changes.
        /// </summary>
        private void BtnBluePunch_Click(object sender, RoutedEventArgs e)
        {
            if (MainWindow.matchStatus == Model.AppModel.WT.Enum.MatchAction.MATCH_TIME.ToString())
            {
                if (!int.TryParse(this.TbPunch.Text, out _)) return;
                // A value equal to PunchHitLevel counts as reaching it.
                if (!(int.Parse(this.TbPunch.Text) < MainWindow.PunchHitLevel))
                {
                    MainWindow.pMainWindow.BlueAddScoreListView.Dispatcher.Invoke(new Action(() =>
                    {
                        MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(new ScoreContent { imagepath = "/Images/punch.png", IsGetScore = false, SensorsTime = DateTime.Now, IsSensor = true, DeviceType = Untiy.Enum.PssEnum.DeviceType.TYPE_BLUE_PUNCH, IsPunchTech = false });
                        this.BlueScoreListViewToLast();
                    }));

                    //也开启计分器，graph不加
                    MainWindow.pMainWindow.AddScoreToOneRefereeStyleForBlue(new ScoreContent { imagepath = "/Images/punch.png", IsGetScore = false, SensorsTime = DateTime.Now, IsSensor = true, DeviceType = Untiy.Enum.PssEnum.DeviceType.TYPE_BLUE_PUNCH, IsPunchTech = false });
                    // Both branches log the same tag with the same arguments, so the log row alone
                    // does not tell a reaching punch from a short one.
                    this.AddLogParameterToList("BLUE_PUNCH_HIT", 0, 0, 1, int.Parse(this.TbPunch.Text), 1, 0, 0, "", false, 0); // 打击
                    pro_blue_punch = true;
                    DateTime now = DateTime.Now;
                    this.lastBtnBluePunchClick = now;
                }
                else
                {
                    this.AddLogParameterToList("BLUE_PUNCH_HIT", 0, 0, 1, int.Parse(this.TbPunch.Text), 1, 0, 0, "", false, 0); // 打击未达到击杀值
                }
            }
        }

        /// <summary>
        /// 红方头部打击按键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void BtnRedHeadKick_Click(object sender, RoutedEventArgs e)
        {
            // Mirrors the blue head handler for red: red score, red list view, the AWAY scoring
            // status and the red hit counters.
            if(MainWindow.matchStatus == Model.AppModel.WT.Enum.MatchAction.MATCH_TIME.ToString())
            {
                if (!int.TryParse(this.TbHead.Text, out _)) return;
                int rulesPointsHeadPoints = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.HeadPoints);
                if (!(int.Parse(this.TbHead.Text) < MainWindow.HeadLevel))
                {
                    // 单例红方分数增加
                    this.newGameConfig.RedAthletes.AthletesScore.HeadScores += int.Parse(this.rulesPoints.HeadPoints);
                    MainWindow.pMainWindow.RedAddScoreListView.Dispatcher.Invoke(new Action(() =>
                    {
                        MainWindow.pMainWindow.RedAddScoreListView.Items.Add(new ScoreContent { imagepath = "/Images/NewImages/Helmetlogopink.png", IsGetScore = true, SensorsTime = DateTime.Now, IsSensor = true, DeviceType = Untiy.Enum.PssEnum.DeviceType.TYPE_RED_HEAD, IsHead = true });
                        this.RedScoreListViewToLast();
                    }));
                    this.ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                    // 打击声音
                    DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.WhenHeadHitPath, true);
                    this.AddLogParameterToList("RED_HEAD_HIT", 0, 0, 1, int.Parse(this.TbHead.Text), 0, 0, 0, "", false, 0); // 打击
                    // Red points go in the eighth argument, where the blue handlers use the
                    // seventh.
                    this.AddLogParameterToList("RED_HEAD_POINT", 0, 0, 0, 0, 0, 0, rulesPointsHeadPoints, "", false, 0); // 分数

                    pro_red_head = true;
                    DateTime now = DateTime.Now;
                    this.lastBtnRedHeadClick = now;
                    MainWindow.wtHitLevel = int.Parse(this.TbHead.Text);
                    MainWindow.pMainWindow.WTMatchActionPosition();
                    MainWindow.matchStatus = Model.AppModel.WT.Enum.MatchAction.SCORE_AWAY_HELMET_HIT_VALUE.ToString();
                    MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                    MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                    MainWindow.wtHitLevel = 0;
                    MainWindow.matchStatus = Model.AppModel.WT.Enum.MatchAction.MATCH_TIME.ToString();
                    MainWindow.pMainWindow.AutomaticDecisionContext(true);

                }
                else
                {
                    // Same counting rule as the blue side: with total scoring, the visible red
                    // count changes only in a golden match.
                    if (MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
                    {
                        MatchRoundRuleDetermineContext.Instance.RedHitCount++;
                        if (MainWindow.IsGoldenMatch)
                        {
                            MatchRoundRuleDetermineContext.Instance.GoldenRedHitCount++;
                            MainWindow.pMainWindow.TbRedHitsNum.Text = MatchRoundRuleDetermineContext.Instance.GoldenRedHitCount.ToString();
                        }
                    }
                    else
                    {
                        MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.HitCount++;
                        MainWindow.pMainWindow.TbRedHitsNum.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.HitCount.ToString();

                    }
                    this.AddLogParameterToList("RED_LEFTFOOT_HEAD_HIT", 0, 0, 1, int.Parse(this.TbHead.Text), 1, 0, 0, "", false, 0); // 打击未达到击杀值
                }
                await Task.Delay(2000);
                pro_red_head = false;
            }
        }

        /// <summary>
        /// 红方身体打击按键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void BtnRedBodyKick_Click(object sender, RoutedEventArgs e)
        {
            // Mirrors the blue body handler for red. Unlike it, the scoring branch also passes a
            // body entry to AddScoreToOneRefereeStyleForRed.
            if (MainWindow.matchStatus == Model.AppModel.WT.Enum.MatchAction.MATCH_TIME.ToString())
            {
                if (!int.TryParse(this.TbTrunk.Text, out _)) return;
                int rulesPointsBodyPoints = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.BodyPoints);
                if (!(int.Parse(this.TbTrunk.Text) < MainWindow.BodyLevel))
                {
                    // 单例红方分数增加
                    this.newGameConfig.RedAthletes.AthletesScore.BodyScores += int.Parse(this.rulesPoints.BodyPoints);
                    MainWindow.pMainWindow.RedAddScoreListView.Dispatcher.Invoke(new Action(() =>
                    {
                        MainWindow.pMainWindow.RedAddScoreListView.Items.Add(new ScoreContent { imagepath = "/Images/NewImages/trunklogobluesky.png", IsGetScore = true, SensorsTime = DateTime.Now, IsSensor = true, DeviceType = Untiy.Enum.PssEnum.DeviceType.TYPE_RED_BODY, IsBody = true });
                        this.RedScoreListViewToLast();
                    }));
                    MainWindow.pMainWindow.AddScoreToOneRefereeStyleForRed(new ScoreContent { imagepath = "/Images/NewImages/trunklogobluesky.png", IsGetScore = true, SensorsTime = DateTime.Now, IsSensor = true, DeviceType = Untiy.Enum.PssEnum.DeviceType.TYPE_RED_BODY, IsBody = true });
                    this.ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                    // 打击声音
                    DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.WhenBodyHitPath, true);
                    this.AddLogParameterToList("RED_BODY_HIT", 0, 0, 2, int.Parse(this.TbTrunk.Text), 0, 0, 0, "", false, 0); // 打击
                    this.AddLogParameterToList("RED_BODY_POINT", 0, 0, 0, 0, 0, 0, rulesPointsBodyPoints, "", false, 0); // 分数
                    pro_red_body = true;
                    DateTime now = DateTime.Now;
                    this.lastBtnRedTrunkClick = now;
                    MainWindow.wtHitLevel = int.Parse(this.TbTrunk.Text);
                    MainWindow.pMainWindow.WTMatchActionPosition();
                    // The AWAY kick status marks the red side, where the blue body handler uses
                    // HOME.
                    MainWindow.matchStatus = Model.AppModel.WT.Enum.MatchAction.SCORE_AWAY_KICK_HIT_VALUE.ToString();
                    MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                    MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                    MainWindow.wtHitLevel = 0;
                    MainWindow.matchStatus = Model.AppModel.WT.Enum.MatchAction.MATCH_TIME.ToString();
                    MainWindow.pMainWindow.AutomaticDecisionContext(true);
                }
                else
                {
                    if (MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
                    {
                        MatchRoundRuleDetermineContext.Instance.RedHitCount++;
                        if (MainWindow.IsGoldenMatch)
                        {
                            MatchRoundRuleDetermineContext.Instance.GoldenRedHitCount++;
                            MainWindow.pMainWindow.TbRedHitsNum.Text = MatchRoundRuleDetermineContext.Instance.GoldenRedHitCount.ToString();
                        }
                    }
                    else
                    {
                        MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.HitCount++;
                        MainWindow.pMainWindow.TbRedHitsNum.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.HitCount.ToString();

                    }
                    this.AddLogParameterToList("RED_LEFTFOOT_BODY_HIT", 0, 0, 2, int.Parse(this.TbTrunk.Text), 1, 0, 0, "", false, 0); // 打击未达到击杀值
                    MainWindow.wtHitLevel = int.Parse(this.TbTrunk.Text);
                    // Below-level red body hit: the same single broadcast as on the blue side,
                    // with the AWAY flag string.
                    MainWindow.wtUDPBroadcaseFlag = "SCORE_AWAY_KICK_NOT_REACH_HIT_VALUE";
                    MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                    MainWindow.wtHitLevel = 0;
                }
                // Clears pro_red_body after two seconds on both branches, as the other head and
                // body handlers do.
                await Task.Delay(2000);
                pro_red_body = false;
            }
        }
        #endregion
    }
}
