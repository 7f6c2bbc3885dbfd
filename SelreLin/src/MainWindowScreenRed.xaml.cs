/*
 * Mirrors the main scoring window onto a second display window by polling it. The constructor
 * applies the saved language, publishes the instance in mainwindowScreenred, binds a few controls
 * to static models and the match config, copies some hit-level visibilities once, and then starts
 * a background thread running show. Every 200 ms, show sends one block to this window's
 * dispatcher. That block reads dozens of properties from MainWindow.pMainWindow and writes them
 * onto mostly same-named controls here, taking a live branch or a final-result branch according to
 * showFinalResult. A few values are decided here rather than copied: the sensor panel guard, the
 * scoring configuration prompt and the maximum allowable score background. The loop stops once the
 * Closed handler sets isClosed.
 */
using DMSkin;
using SelreLin.Model.AppModel;
using SelreLin.Untiy.StateExt;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace SelreLin
{
    public partial class MainWindowScreenRed : DMSkinWindow
    {
        /// <summary>
        /// Holds the most recently constructed screen, so other code can reach this window without
        /// a reference. Each new instance replaces the previous one here.
        /// </summary>
        public static MainWindowScreenRed mainwindowScreenred = null;

        /// <summary>
        /// The Closed handler writes this on the UI thread and the worker loop in show reads it;
        /// volatile makes the worker see the new value on its next check instead of a cached one.
        /// The Closed handler and the dispatcher block both run on the UI thread, so the flag can
        /// never change halfway through a copy; the worker exits after its current sleep ends.
        /// </summary>
        private volatile bool isClosed = false;

        /// <summary>
        /// MainWindow.pMainWindow must already be set before this constructor runs, because the
        /// constructor reads that window's controls directly; a null main window makes construction
        /// throw NullReferenceException.
        /// </summary>
        public MainWindowScreenRed()
        {
            // Creates the named controls from the XAML; every field used below is null until this
            // call, so it has to come first.
            InitializeComponent();

            // The saved language is applied before the bindings and the worker thread start, so
            // the first copy already lands on localized controls.
            Untiy.UtilsExt.SelectLanguage.SetLanguage(Untiy.UtilsExt.IOUtils.GetVaule("CurrentLanguage"), this);

            // The static reference is published before the worker thread starts. Code that reads
            // it may see the window before its first tick has run.
            mainwindowScreenred = this;

            // The round clock text follows RoundTimeModel through a binding. The loop copies only
            // the clock's foreground and backgrounds, so the text itself is never overwritten from
            // the main window.
            roundTimeLabel.SetBinding(TextBlock.TextProperty, new Binding("Time")
            {
                Source = RoundTimeModel.roundTime,
            });

            // Shows KyeShiTimeModel.roundTime from the first layout pass, before the worker has
            // had a chance to copy anything.
            TbKyeShi.SetBinding(TextBlock.TextProperty, new Binding("Time")
            {
                Source = KyeShiTimeModel.roundTime,
            });

            //蓝方国旗
            this.blueFlagImage.SetBinding(Image.SourceProperty, new Binding("FlagPath")
            {
                Source = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes,
            });

            //红方国旗
            this.redFlagImage.SetBinding(Image.SourceProperty, new Binding("FlagPath")
            {
                Source = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes,
            });

            //主裁判反馈显示是否需要判定击打部位
            this.VbShowHitLevelOnlyTrunk.Visibility = MainWindow.pMainWindow.VbShowHitLevelOnlyTrunk.Visibility;
            //主裁判反馈显示是否需要判定击打部位躯干
            this.TbShowTrunkHitLevelOnly.SetBinding(TextBlock.TextProperty, new Binding("BodyLevel")
            {
                Source = MatchRoundRuleDetermineContext.Instance.newMatchConfig,
            });

            //主裁判反馈显示是否需要判定击打与击打部位与有效力度细节
            this.VbShowHitLevelDetail.Visibility = MainWindow.pMainWindow.VbShowHitLevelDetail.Visibility;
            //主裁判反馈显示是否需要判定拳击打部位
            this.IPunchHitLevel.Visibility = MainWindow.pMainWindow.LblPunchShowHitLevel.Visibility;
            // These visibilities, like those of VbShowHitLevelOnlyTrunk and VbShowHitLevelDetail
            // above, are read from the main window only here. The loop copies the content of
            // LblPunchHitLevel, HeadLevelLabel and BodyLevelLabel but never their visibility, so a
            // later visibility change in the main window reaches this screen only when a new
            // instance is built.
            this.LblPunchHitLevel.Visibility = MainWindow.pMainWindow.LblPunchShowHitLevel.Visibility;
            this.LblPunchHitLevel.SetBinding(Label.ContentProperty, new Binding("PunchHitLevel")
            {
                Source = MatchRoundRuleDetermineContext.Instance.newMatchConfig,
            });
            //主裁判反馈显示是否需要判定头部部位
            this.IHeadHitLevel.Visibility = MainWindow.pMainWindow.HeadLevelLabel.Visibility;
            // The icon and the label take their visibility from one source, the main window's
            // HeadLevelLabel, so they appear and disappear together.
            this.HeadLevelLabel.Visibility = MainWindow.pMainWindow.HeadLevelLabel.Visibility;
            // Like the punch label, this HeadLevel binding holds only until the first tick, when
            // the loop assigns HeadLevelLabel.Content from the main window.
            this.HeadLevelLabel.SetBinding(Label.ContentProperty, new Binding("HeadLevel")
            {
                Source = MatchRoundRuleDetermineContext.Instance.newMatchConfig,
            });
            //主裁判反馈显示是否需要判定躯干部位
            this.ITrunkHitLevel.Visibility = MainWindow.pMainWindow.BodyLevelLabel.Visibility;
            // The icon and the label again share one source, the main window's BodyLevelLabel
            // visibility.
            this.BodyLevelLabel.Visibility = MainWindow.pMainWindow.BodyLevelLabel.Visibility;
            // The BodyLevel path is bound here and also on TbShowTrunkHitLevelOnly above; the loop
            // replaces both from the main window's own controls on the first tick.
            this.BodyLevelLabel.SetBinding(Label.ContentProperty, new Binding("BodyLevel")
            {
                Source = MatchRoundRuleDetermineContext.Instance.newMatchConfig,
            });

            // The worker is started from the constructor, so copying begins as soon as the window
            // exists. Its loop ends once the window is closed.
            Closed += (s, e) => isClosed = true;
            // show runs on its own thread, so it can block in Sleep and in Dispatcher.Invoke
            // without stalling the UI thread.
            System.Threading.Thread Thread02 = new System.Threading.Thread(show);
            // A background thread does not keep the process alive, so application shutdown does
            // not wait for this loop even if the window was never closed.
            Thread02.IsBackground = true;
            // The constructor itself runs on the UI thread. The worker's first Invoke can only be
            // served after the constructor returns and the dispatcher is free, so the first copy
            // always happens after construction completes.
            Thread02.Start();
        }

        /// <summary>
        /// Runs on the worker thread for the life of the window. All control access goes through
        /// the dispatcher block; the loop itself only checks isClosed, sleeps and logs.
        /// </summary>
        private void show()
        {
            // Each pass copies the main window's state once and then sleeps.
            while (!isClosed)
            {
                // Dispatcher.Invoke rethrows on the calling thread any exception raised inside the
                // block, which is how the catch below on the worker thread sees errors from the UI
                // thread.
                try
                {
                    // WPF controls can only be touched on the thread that created them, so every
                    // copy is sent to this window's dispatcher. Invoke is synchronous: the worker
                    // waits until the whole block has run on the UI thread, so one tick never
                    // overlaps the next. If the window has no dispatcher, the null-conditional
                    // skips the tick and the loop carries on.
                    base.Dispatcher?.Invoke(() =>
                    {
                        // While the main window shows a final result, only the result panels and
                        // the overlays around them are copied. The live scoreboard fields keep
                        // whatever they held on the last live tick until showFinalResult goes back
                        // to false.
                        if (MainWindow.pMainWindow.showFinalResult == false)
                        {
                        // Every read in this block goes to controls owned by the main window. Both
                        // windows must therefore share this window's UI thread: a main window on
                        // another dispatcher would make these reads throw on every tick, and only
                        // the log would show it.
                        BTimeBorder.Background = MainWindow.pMainWindow.BTimeBorder.Background;
                        BRoundTime.Background = MainWindow.pMainWindow.BRoundTime.Background;
                        // Only the colour of the round clock comes from the main window; its text
                        // comes from the binding set in the constructor.
                        roundTimeLabel.Foreground = MainWindow.pMainWindow.roundTimeLabel.Foreground;
                        hitshowred.Visibility = MainWindow.pMainWindow.hitshowred.Visibility;
                        hitshowblue.Visibility = MainWindow.pMainWindow.hitshowblue.Visibility;
                        // The Foreground and Text of these score labels are copied further down.
                        // All three are set within the same dispatcher call, so their order has no
                        // visible effect.
                        redScoreLabel.Visibility = MainWindow.pMainWindow.redScoreLabel.Visibility;
                        blueScoreLabel.Visibility = MainWindow.pMainWindow.blueScoreLabel.Visibility;
                        restredScorePanel.Visibility = MainWindow.pMainWindow.restredScorePanel.Visibility;
                        restblueScorePanel.Visibility = MainWindow.pMainWindow.restblueScorePanel.Visibility;
                        // Per-round scores for rounds one to three plus the running total, copied
                        // exactly as the main window formats them.
                        lblredR1Score.Text = MainWindow.pMainWindow.lblredR1Score.Text;
                        lblredR2Score.Text = MainWindow.pMainWindow.lblredR2Score.Text;
                        lblredR3Score.Text = MainWindow.pMainWindow.lblredR3Score.Text;
                        lblredCurrentScore.Text = MainWindow.pMainWindow.lblredCurrentScore.Text;
                        // Only the visibility of these round markers is copied.
                        lblredrR1win.Visibility = MainWindow.pMainWindow.lblredrR1win.Visibility;
                        lblredrR2win.Visibility = MainWindow.pMainWindow.lblredrR2win.Visibility;
                        lblredrR3win.Visibility = MainWindow.pMainWindow.lblredrR3win.Visibility;
                        // The blue side mirrors the red block above field for field; a field added
                        // to one side needs its twin on the other.
                        lblblueR1Score.Text = MainWindow.pMainWindow.lblblueR1Score.Text;
                        lblblueR2Score.Text = MainWindow.pMainWindow.lblblueR2Score.Text;
                        lblblueR3Score.Text = MainWindow.pMainWindow.lblblueR3Score.Text;
                        lblblueCurrentScore.Text = MainWindow.pMainWindow.lblblueCurrentScore.Text;
                        lblbluerR1win.Visibility = MainWindow.pMainWindow.lblbluerR1win.Visibility;
                        lblbluerR2win.Visibility = MainWindow.pMainWindow.lblbluerR2win.Visibility;
                        lblbluerR3win.Visibility = MainWindow.pMainWindow.lblbluerR3win.Visibility;
                        // Only visibility is copied for WinBlue and WinRed.
                        WinBlue.Visibility = MainWindow.pMainWindow.WinBlue.Visibility;
                        WinRed.Visibility = MainWindow.pMainWindow.WinRed.Visibility;
                        blueNameLabel.Foreground = MainWindow.pMainWindow.blueNameLabel.Foreground;
                        redNameLabel.Foreground = MainWindow.pMainWindow.redNameLabel.Foreground;
                        blueScoreLabel.Foreground = MainWindow.pMainWindow.blueScoreLabel.Foreground;
                        redScoreLabel.Foreground = MainWindow.pMainWindow.redScoreLabel.Foreground;
                        // Shows or hides the tie panel. Its contents are copied in the lines that
                        // follow whether or not it is visible, so they are current the moment it
                        // appears.
                        gridroundtie.Visibility = MainWindow.pMainWindow.gridroundtie.Visibility;


                        // The values for the tie overlay are copied as text; any numbers are
                        // already formatted by the main window.
                        pq_PunchPointsBlueLabel.Text = MainWindow.pMainWindow.pq_PunchPointsBlueLabel.Text;
                        pq_PssHitCountsBlueLabel.Text = MainWindow.pMainWindow.pq_PssHitCountsBlueLabel.Text;
                        pq_WinRoundCountsBlueLabel.Text = MainWindow.pMainWindow.pq_WinRoundCountsBlueLabel.Text;
                        pq_GamJeomBlueLabel.Text = MainWindow.pMainWindow.pq_GamJeomBlueLabel.Text;

                        // The blue and red halves of the tie panel are parallel, with the red
                        // fields named pq_redable4 and pq_redlable5.
                        pq_bluelablea4.Text = MainWindow.pMainWindow.pq_bluelablea4.Text;
                        pq_bluelablea5.Text = MainWindow.pMainWindow.pq_bluelablea5.Text;

                        pq_PunchPointsRedLabel.Text = MainWindow.pMainWindow.pq_PunchPointsRedLabel.Text;
                        pq_PssHitCountsRedLabel.Text = MainWindow.pMainWindow.pq_PssHitCountsRedLabel.Text;
                        pq_WinRoundCountsRedLabel.Text = MainWindow.pMainWindow.pq_WinRoundCountsRedLabel.Text;
                        pq_GamJeomRedLabel.Text = MainWindow.pMainWindow.pq_GamJeomRedLabel.Text;

                        pq_redable4.Text = MainWindow.pMainWindow.pq_redable4.Text;
                        pq_redlable5.Text = MainWindow.pMainWindow.pq_redlable5.Text;

                        // The tie panel's winner text is copied as it is; this window compares
                        // nothing between the two sides here.
                        pq_winner.Text = MainWindow.pMainWindow.pq_winner.Text;

                        // The panel background is the main window's brush, not one chosen here.
                        lblpq_tie.Background = MainWindow.pMainWindow.lblpq_tie.Background;

                        // The colours of the near hit level labels are set here and their text
                        // further down; both come from the same main window labels.
                        redNearHitLevelLabel.Foreground = MainWindow.pMainWindow.redNearHitLevelLabel.Foreground;
                        blueNearHitLevelLabel.Foreground = MainWindow.pMainWindow.blueNearHitLevelLabel.Foreground;
                        // Only visibility is copied for these four markers, two per side.
                        blue1new.Visibility = MainWindow.pMainWindow.blue1new.Visibility;
                        blue2new.Visibility = MainWindow.pMainWindow.blue2new.Visibility;
                        red1new.Visibility = MainWindow.pMainWindow.red1new.Visibility;
                        red2new.Visibility = MainWindow.pMainWindow.red2new.Visibility;
                        // The phase text is a plain copy; nothing here derives it from the match
                        // state.
                        matchPhaseLabel.Text = MainWindow.pMainWindow.matchPhaseLabel.Text;
                        VbBlueName.Visibility = MainWindow.pMainWindow.VbBlueName.Visibility;
                        VbRedName.Visibility = MainWindow.pMainWindow.VbRedName.Visibility;
                        // Names are copied as text on every tick, so an edit in the main window
                        // shows here within one pass of about 200 ms.
                        blueNameLabel.Text = MainWindow.pMainWindow.blueNameLabel.Text;
                        redNameLabel.Text = MainWindow.pMainWindow.redNameLabel.Text;
                        GBlueNameAndTeamName.Visibility = MainWindow.pMainWindow.GBlueNameAndTeamName.Visibility;
                        GRedNameAndTeamName.Visibility = MainWindow.pMainWindow.GRedNameAndTeamName.Visibility;
                        TbBlueTeamName.Text = MainWindow.pMainWindow.TbBlueTeamName.Text;
                        TbRedTeamName.Text = MainWindow.pMainWindow.TbRedTeamName.Text;
                        TbBlueName.Text = MainWindow.pMainWindow.TbBlueName.Text;
                        TbRedName.Text = MainWindow.pMainWindow.TbRedName.Text;
                        // Assigning Source replaces the FlagPath binding made in the constructor,
                        // so from the first tick on the flags follow the main window's images
                        // rather than the athlete objects.
                        blueFlagImage.Source = MainWindow.pMainWindow.blueFlagImage.Source;
                        redFlagImage.Source = MainWindow.pMainWindow.redFlagImage.Source;
                        RoundsLabel.Text = MainWindow.pMainWindow.RoundsLabel.Text;
                        // The time-out panel's visibility and text; showTime, whenever its loop
                        // runs, also writes LblTimeOut.
                        BTimeOut.Visibility = MainWindow.pMainWindow.BTimeOut.Visibility;
                        LblTimeOut.Text = MainWindow.pMainWindow.LblTimeOut.Text;
                        redScoreLabel.Text = MainWindow.pMainWindow.redScoreLabel.Text;
                        blueScoreLabel.Text = MainWindow.pMainWindow.blueScoreLabel.Text;
                        // There are five indicators per side. The visibility of all ten is copied
                        // first, then their backgrounds in a second group.
                        red1.Visibility = MainWindow.pMainWindow.red1.Visibility;
                        red2.Visibility = MainWindow.pMainWindow.red2.Visibility;
                        red3.Visibility = MainWindow.pMainWindow.red3.Visibility;
                        red4.Visibility = MainWindow.pMainWindow.red4.Visibility;
                        red5.Visibility = MainWindow.pMainWindow.red5.Visibility;
                        blue1.Visibility = MainWindow.pMainWindow.blue1.Visibility;
                        blue2.Visibility = MainWindow.pMainWindow.blue2.Visibility;
                        blue3.Visibility = MainWindow.pMainWindow.blue3.Visibility;
                        blue4.Visibility = MainWindow.pMainWindow.blue4.Visibility;
                        blue5.Visibility = MainWindow.pMainWindow.blue5.Visibility;

                        // These are the backgrounds of the same ten indicators, so the brush at
                        // each index matches what the main window shows for that index.
                        red1.Background = MainWindow.pMainWindow.red1.Background;
                        red2.Background = MainWindow.pMainWindow.red2.Background;
                        red3.Background = MainWindow.pMainWindow.red3.Background;
                        red4.Background = MainWindow.pMainWindow.red4.Background;
                        red5.Background = MainWindow.pMainWindow.red5.Background;
                        blue1.Background = MainWindow.pMainWindow.blue1.Background;
                        blue2.Background = MainWindow.pMainWindow.blue2.Background;
                        blue3.Background = MainWindow.pMainWindow.blue3.Background;
                        blue4.Background = MainWindow.pMainWindow.blue4.Background;
                        blue5.Background = MainWindow.pMainWindow.blue5.Background;

                        // These are content controls, so any object the main window holds as
                        // content is assigned here as it is.
                        RedGamJeomLabel.Content = MainWindow.pMainWindow.RedGamJeomLabel.Content;
                        BlueGamJeomLabel.Content = MainWindow.pMainWindow.BlueGamJeomLabel.Content;
                        // From the first tick on, this overwrites the BodyLevel binding set on
                        // TbShowTrunkHitLevelOnly in the constructor.
                        TbShowTrunkHitLevelOnly.Text = MainWindow.pMainWindow.TbShowTrunkHitLevelOnly.Text;
                        // The content comes from the main window's LblPunchShowHitLevel, not from
                        // a label of the same name. On every tick this overwrites the
                        // PunchHitLevel binding set up in the constructor.
                        LblPunchHitLevel.Content = MainWindow.pMainWindow.LblPunchShowHitLevel.Content;
                        // HeadLevelLabel and BodyLevelLabel content replace their constructor
                        // bindings in the same way; their visibility was fixed in the constructor
                        // and is not copied here.
                        HeadLevelLabel.Content = MainWindow.pMainWindow.HeadLevelLabel.Content;
                        BodyLevelLabel.Content = MainWindow.pMainWindow.BodyLevelLabel.Content;
                        // This text goes with the foreground copied earlier in the same tick.
                        blueNearHitLevelLabel.Text = MainWindow.pMainWindow.blueNearHitLevelLabel.Text;
                        redNearHitLevelLabel.Text = MainWindow.pMainWindow.redNearHitLevelLabel.Text;

                        // Copied as text alongside the flag images set earlier in the block.
                        blueFlagAbbrLabel.Text = MainWindow.pMainWindow.blueFlagAbbrLabel.Text;
                        redFlagAbbrLabel.Text = MainWindow.pMainWindow.redFlagAbbrLabel.Text;

                        // The visibilities of RestCanvas and RestLabel are copied separately, so
                        // each matches its own counterpart in the main window.
                        RestCanvas.Visibility = MainWindow.pMainWindow.RestCanvas.Visibility;
                        RestLabel.Visibility = MainWindow.pMainWindow.RestLabel.Visibility;
                        RestLabel.Text = MainWindow.pMainWindow.RestLabel.Text;
                        // The tie panel repeats this window's RestLabel, which was updated on the
                        // line above, so both texts match within the same tick.
                        RestLabelTie.Text = RestLabel.Text;
                        // BKyeShi visibility is copied on every tick; its text is handled below.
                        BKyeShi.Visibility = MainWindow.pMainWindow.BKyeShi.Visibility;

                        // Setting Text directly replaces the binding made in the constructor. From
                        // the first tick on, this text follows the main window's TbKyeShi, not
                        // KyeShiTimeModel.
                        TbKyeShi.Text = MainWindow.pMainWindow.TbKyeShi.Text;

                        // Both visibility and content of the IVR indicators are copied for each
                        // side.
                        IBlueIVR.Visibility = MainWindow.pMainWindow.IBlueIVR.Visibility;
                        IBlueIVR.Content = MainWindow.pMainWindow.IBlueIVR.Content;
                        IRedIVR.Visibility = MainWindow.pMainWindow.IRedIVR.Visibility;
                        IRedIVR.Content = MainWindow.pMainWindow.IRedIVR.Content;

                        // The sensor status panel appears only while a bout is running and has
                        // left the standby state. In every other case it is forced off, whatever
                        // the main window shows. Equipment becomes Hidden, so it still takes its
                        // layout space; SheBeiBuMu becomes Collapsed, so it takes none.
                        if (MainWindow.IsMatching && MainWindow.matchProcessContext.matchStateEnum != Untiy.Enum.MatchStateEnum.待机准备)
                        {
                            // IsMatching and matchProcessContext are static members of MainWindow,
                            // read directly rather than through pMainWindow.
                            Equipment.Visibility = MainWindow.pMainWindow.Equipment.Visibility;
                            SheBeiBuMu.Visibility = MainWindow.pMainWindow.SheBeiBuMu.Visibility;
                        }
                        else
                        {
                            Equipment.Visibility = Visibility.Hidden;
                            SheBeiBuMu.Visibility = Visibility.Collapsed;
                        }

                        // Sensor status details are copied whether or not the panel is visible, so
                        // they are already current when the guard above shows it.
                        Offline.Source = MainWindow.pMainWindow.Offline.Source;
                        // tbxiaxian is copied only in this live branch; the result branch leaves
                        // it at its last live value.
                        tbxiaxian.Text = MainWindow.pMainWindow.tbxiaxian.Text;
                        camp.Text = MainWindow.pMainWindow.camp.Text;
                        camp.Foreground = MainWindow.pMainWindow.camp.Foreground;

                        // The list is bound to the main window's own Items collection rather than
                        // to a copy. Refresh makes it re-read that collection on every tick, and
                        // the scroll then moves to its newest entry.
                        BlueAddScoreListView.ItemsSource = MainWindow.pMainWindow.BlueAddScoreListView.Items;
                        BlueAddScoreListView.Items.Refresh();
                        // Selecting the last entry on each tick also highlights it, so any other
                        // selection in this list lasts at most one pass.
                        BlueScrollIntoViewToLastItem();
                        // The red list goes through the same three steps as the blue one.
                        RedAddScoreListView.ItemsSource = MainWindow.pMainWindow.RedAddScoreListView.Items;
                        RedAddScoreListView.Items.Refresh();
                        RedScrollIntoViewToLastItem();

                        // These canvas switches are copied in both branches, so this window
                        // changes between its live and result layouts whichever branch runs.
                        MainCanvas.Visibility = MainWindow.pMainWindow.MainCanvas.Visibility;
                        MatchFianlResultCanvas.Visibility = MainWindow.pMainWindow.MatchFianlResultCanvas.Visibility;
                        MatchFianlResultCanvasGolden.Visibility = MainWindow.pMainWindow.MatchFianlResultCanvasGolden.Visibility;
                        PARAGoldenMatchFianlResult.Visibility = MainWindow.pMainWindow.PARAGoldenMatchFianlResult.Visibility;
                        YiBuMu.Visibility = MainWindow.pMainWindow.YiBuMu.Visibility;
                        BuMu.Visibility = MainWindow.pMainWindow.BuMu.Visibility;
                        JianCe.Visibility = MainWindow.pMainWindow.JianCe.Visibility;
                        // Only three of the four flag combinations are handled. When
                        // DifferentialMsgResult and MatchWinningCodePUN are both true, none of the
                        // branches runs, so the prompt keeps the visibility and text from the
                        // previous tick.
                        if (MainWindow.pMainWindow.DifferentialMsgResult == true && MainWindow.pMainWindow.MatchWinningCodePUN == false)
                        {
                            BScoringConfigurationPrompt.Visibility = Visibility.Visible;
                            // The prompt text is fixed here, not copied from the main window: PTG
                            // when only DifferentialMsgResult is true.
                            TbScoringConfiguration.Text = "PTG";
                        }
                        else if (MainWindow.pMainWindow.DifferentialMsgResult == false && MainWindow.pMainWindow.MatchWinningCodePUN == true)
                        {
                            BScoringConfigurationPrompt.Visibility = Visibility.Visible;
                            // PUN when only MatchWinningCodePUN is true.
                            TbScoringConfiguration.Text = "PUN";
                        }
                        else if (MainWindow.pMainWindow.DifferentialMsgResult == false && MainWindow.pMainWindow.MatchWinningCodePUN == false)
                        {
                            // Collapsing leaves TbScoringConfiguration holding its last text; that
                            // text is seen again only after one of the branches above sets a new
                            // one.
                            BScoringConfigurationPrompt.Visibility = Visibility.Collapsed;
                        }
                        // This flag alone decides whether the message shows; the message panel
                        // itself is not copied from the main window.
                        if (MainWindow.pMainWindow.PARAMaximumAllowableScoreMsgResult)
                        {
                            // A tie counts as red. For example, blue 5 and red 5 gives the red
                            // background; only blue 6 against red 5 gives blue. Scores are
                            // compared through ToInt on the athletes' score values, not through
                            // the label text.
                            if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToInt() > MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToInt())
                            {
                                // 蓝色得分更高，使用蓝色背景
                                GPARAMaximumAllowableScoreBg.Background = new System.Windows.Media.SolidColorBrush(
                                    System.Windows.Media.Color.FromRgb(24, 24, 146)); // 深蓝色
                            }
                            else
                            {
                                // 红色得分更高或得分相同，使用红色背景
                                GPARAMaximumAllowableScoreBg.Background = new System.Windows.Media.SolidColorBrush(
                                    System.Windows.Media.Color.FromRgb(146, 24, 24)); // 深红色
                            }

                            // The message is made visible only after its background has been
                            // chosen, within the same dispatcher call.
                            PARAMaximumAllowableScoreMsg.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            // While collapsed, the background keeps its last colour; it is chosen
                            // again the next time the flag is true.
                            PARAMaximumAllowableScoreMsg.Visibility = Visibility.Collapsed;
                        }


                        // In the result branch only the review panel's visibility is copied; the
                        // replay icon's Source is updated only here.
                        SpTechnicalReview.Visibility = MainWindow.pMainWindow.SpTechnicalReview.Visibility;
                        ITechnicalReviewReplayIcon.Source = MainWindow.pMainWindow.ITechnicalReviewReplayIcon.Source;
                        blueVideoQuateBu.Visibility = MainWindow.pMainWindow.blueVideoQuateBu.Visibility;
                        // ShenYiName gets both text and colour here; the result branch copies its
                        // text and ShenYiTuPian's image but not its colour.
                        ShenYiName.Text = MainWindow.pMainWindow.ShenYiName.Text;
                        ShenYiName.Foreground = MainWindow.pMainWindow.ShenYiName.Foreground;
                        ShenYiTuPian.Source = MainWindow.pMainWindow.ShenYiTuPian.Source;
                        // The GIVRKS panel and its time text are copied only in this branch.
                        GIVRKS.Visibility = MainWindow.pMainWindow.GIVRKS.Visibility;
                        TbIVRKSTime.Text = MainWindow.pMainWindow.TbIVRKSTime.Text;

                        // ConsiderationLabel and GameOverLabel are copied only in this branch; on
                        // the result screen they keep their last live values.
                        ConsiderationLabel.Content = MainWindow.pMainWindow.ConsiderationLabel.Content;
                        ConsiderationLabel.Visibility = MainWindow.pMainWindow.ConsiderationLabel.Visibility;
                        GameOverLabel.Visibility = MainWindow.pMainWindow.GameOverLabel.Visibility;
                        GameOverLabel.Content = MainWindow.pMainWindow.GameOverLabel.Content;

                        // The match id, the hit counters and the sup markers are copied only while
                        // no final result is shown.
                        MatchIdLabel.Text = MainWindow.pMainWindow.MatchIdLabel.Text;
                        SpBlueHits.Visibility = MainWindow.pMainWindow.SpBlueHits.Visibility;
                        TbBlueHitsNum.Text = MainWindow.pMainWindow.TbBlueHitsNum.Text;
                        SpRedHits.Visibility = MainWindow.pMainWindow.SpRedHits.Visibility;
                        TbRedHitsNum.Text = MainWindow.pMainWindow.TbRedHitsNum.Text;
                        bluesup.Visibility = MainWindow.pMainWindow.bluesup.Visibility;
                        redsup.Visibility = MainWindow.pMainWindow.redsup.Visibility;

                        // The golden result fields are copied in this branch as well as in the
                        // result branch, so they are already current on any tick where their
                        // canvas shows while showFinalResult is false.
                        MatchResultGoldenLabel.Visibility = MainWindow.pMainWindow.MatchResultGoldenLabel.Visibility;
                        MatchResultGoldenLabel.Text = MainWindow.pMainWindow.MatchResultGoldenLabel.Text;
                        WinnerByGoldenLabel.Visibility = MainWindow.pMainWindow.WinnerByGoldenLabel.Visibility;
                        WinnerByGoldenLabel.Text = MainWindow.pMainWindow.WinnerByGoldenLabel.Text;
                        img_WinnerFlagGolden.Visibility = MainWindow.pMainWindow.img_WinnerFlagGolden.Visibility;
                        img_WinnerFlagGolden.Source = MainWindow.pMainWindow.img_WinnerFlagGolden.Source;
                        WinnerNameBack.Visibility = MainWindow.pMainWindow.WinnerNameBack.Visibility;
                        WinnerNameBack.Background = MainWindow.pMainWindow.WinnerNameBack.Background;

                        // Final scores and winner details are also filled during live ticks, which
                        // keeps the result canvas current whenever the main window makes it
                        // visible.
                        LblBlueFinalScore.Content = MainWindow.pMainWindow.LblBlueFinalScore.Content;
                        LblRedFinalScore.Content = MainWindow.pMainWindow.LblRedFinalScore.Content;
                        IWinnerNationalFlag.Source = MainWindow.pMainWindow.IWinnerNationalFlag.Source;
                        IWinnerNationalFlag.Visibility = MainWindow.pMainWindow.IWinnerNationalFlag.Visibility;
                        WinnerByLabel.Visibility = MainWindow.pMainWindow.WinnerByLabel.Visibility;
                        WinnerByLabel.Text = MainWindow.pMainWindow.WinnerByLabel.Text;
                        WinnerName1Back.Background = MainWindow.pMainWindow.WinnerName1Back.Background;
                        WinnerName1Back.Visibility = MainWindow.pMainWindow.WinnerName1Back.Visibility;
                        // Only the text and background of lbl_WinnerName1Golden are copied here;
                        // its visibility is copied in the result branch alone.
                        lbl_WinnerName1Golden.Text = MainWindow.pMainWindow.lbl_WinnerName1Golden.Text;
                        lbl_WinnerName1Golden.Background = MainWindow.pMainWindow.lbl_WinnerName1Golden.Background;
                        // Each cell of the result table takes both visibility and text. Blue, red
                        // and the result column are copied here and again, pair for pair, in the
                        // result branch.
                        PunchPointsBlueLabel.Visibility = MainWindow.pMainWindow.PunchPointsBlueLabel.Visibility;
                        PunchPointsBlueLabel.Text = MainWindow.pMainWindow.PunchPointsBlueLabel.Text;
                        PssHitCountsBlueLabel.Visibility = MainWindow.pMainWindow.PssHitCountsBlueLabel.Visibility;
                        PssHitCountsBlueLabel.Text = MainWindow.pMainWindow.PssHitCountsBlueLabel.Text;
                        WinRoundCountsBlueLabel.Visibility = MainWindow.pMainWindow.WinRoundCountsBlueLabel.Visibility;
                        WinRoundCountsBlueLabel.Text = MainWindow.pMainWindow.WinRoundCountsBlueLabel.Text;
                        GamJeomBlueLabel.Visibility = MainWindow.pMainWindow.GamJeomBlueLabel.Visibility;
                        GamJeomBlueLabel.Text = MainWindow.pMainWindow.GamJeomBlueLabel.Text;
                        PunchPointsRedLabel.Visibility = MainWindow.pMainWindow.PunchPointsRedLabel.Visibility;
                        PunchPointsRedLabel.Text = MainWindow.pMainWindow.PunchPointsRedLabel.Text;
                        PssHitCountsRedLabel.Visibility = MainWindow.pMainWindow.PssHitCountsRedLabel.Visibility;
                        PssHitCountsRedLabel.Text = MainWindow.pMainWindow.PssHitCountsRedLabel.Text;
                        WinRoundCountsRedLabel.Visibility = MainWindow.pMainWindow.WinRoundCountsRedLabel.Visibility;
                        WinRoundCountsRedLabel.Text = MainWindow.pMainWindow.WinRoundCountsRedLabel.Text;
                        GamJeomRedLabel.Visibility = MainWindow.pMainWindow.GamJeomRedLabel.Visibility;
                        GamJeomRedLabel.Text = MainWindow.pMainWindow.GamJeomRedLabel.Text;

                        // The result column of the same table.
                        PunchPointsResultLabel.Visibility = MainWindow.pMainWindow.PunchPointsResultLabel.Visibility;
                        PunchPointsResultLabel.Text = MainWindow.pMainWindow.PunchPointsResultLabel.Text;
                        PssHitCountsResultLabel.Visibility = MainWindow.pMainWindow.PssHitCountsResultLabel.Visibility;
                        PssHitCountsResultLabel.Text = MainWindow.pMainWindow.PssHitCountsResultLabel.Text;
                        WinRoundCountsResultLabel.Visibility = MainWindow.pMainWindow.WinRoundCountsResultLabel.Visibility;
                        WinRoundCountsResultLabel.Text = MainWindow.pMainWindow.WinRoundCountsResultLabel.Text;
                        GamJeomResultLabel.Visibility = MainWindow.pMainWindow.GamJeomResultLabel.Visibility;
                        GamJeomResultLabel.Text = MainWindow.pMainWindow.GamJeomResultLabel.Text;

                        // BBackdrop and the GRoundSup panel are copied only in this branch, so the
                        // round summary is not refreshed while a final result is shown.
                        BBackdrop.Visibility = MainWindow.pMainWindow.BBackdrop.Visibility;
                        GRoundSup.Visibility = MainWindow.pMainWindow.GRoundSup.Visibility;
                        TbContest.Text = MainWindow.pMainWindow.TbContest.Text;
                        TbRoundSupRoundNum.Text = MainWindow.pMainWindow.TbRoundSupRoundNum.Text;
                        // The winner background of the round summary is the main window's brush,
                        // not one chosen from the scores here.
                        BRoundSupWinnerBg.Background = MainWindow.pMainWindow.BRoundSupWinnerBg.Background;
                        TbRoundSupWinnerByLabel.Text = MainWindow.pMainWindow.TbRoundSupWinnerByLabel.Text;
                        TbRoundSupWinnerCountry.Text = MainWindow.pMainWindow.TbRoundSupWinnerCountry.Text;
                        IRoundSupWinnerNationalFlag.Source = MainWindow.pMainWindow.IRoundSupWinnerNationalFlag.Source;
                        // Per-side summary values, each copied as text.
                        TbRoundSupBlueTurningOrSpinning.Text = MainWindow.pMainWindow.TbRoundSupBlueTurningOrSpinning.Text;
                        TbRoundSupRedTurningOrSpinning.Text = MainWindow.pMainWindow.TbRoundSupRedTurningOrSpinning.Text;
                        TbRoundSupBlueTech.Text = MainWindow.pMainWindow.TbRoundSupBlueTech.Text;
                        TbRoundSupRedTech.Text = MainWindow.pMainWindow.TbRoundSupRedTech.Text;
                        TbRoundSupBlueHits.Text = MainWindow.pMainWindow.TbRoundSupBlueHits.Text;
                        TbRoundSupRedHits.Text = MainWindow.pMainWindow.TbRoundSupRedHits.Text;

                        // The PARA golden fields are copied identically in both branches.
                        PARAMatchPhase.Content = MainWindow.pMainWindow.PARAMatchPhase.Content;
                        TbPARAMatchNumber.Text = MainWindow.pMainWindow.TbPARAMatchNumber.Text;
                        PARAGoldenMatchWinnerFlag.Visibility = MainWindow.pMainWindow.PARAGoldenMatchWinnerFlag.Visibility;
                        PARAGoldenMatchWinnerFlag.Source = MainWindow.pMainWindow.PARAGoldenMatchWinnerFlag.Source;
                        GPARAGoldenMatchWinnerNameBackground.Visibility = MainWindow.pMainWindow.GPARAGoldenMatchWinnerNameBackground.Visibility;
                        GPARAGoldenMatchWinnerNameBackground.Background = MainWindow.pMainWindow.GPARAGoldenMatchWinnerNameBackground.Background;
                        TbPARAGoldenMatchWinnerName.Text = MainWindow.pMainWindow.TbPARAGoldenMatchWinnerName.Text;
                        TbPARAGoldenMatchWinnerCountry.Text = MainWindow.pMainWindow.TbPARAGoldenMatchWinnerCountry.Text;

                        // Summary lines per side (hits, rounds, 3_4Points and GamJeom), each
                        // copied as text.
                        TbPARAGoldenMatchSupBlueHits.Text = MainWindow.pMainWindow.TbPARAGoldenMatchSupBlueHits.Text;
                        TbPARAGoldenMatchSupRedHits.Text = MainWindow.pMainWindow.TbPARAGoldenMatchSupRedHits.Text;
                        TbPARAGoldenMatchSupBlueRound.Text = MainWindow.pMainWindow.TbPARAGoldenMatchSupBlueRound.Text;
                        TbPARAGoldenMatchSupRedRound.Text = MainWindow.pMainWindow.TbPARAGoldenMatchSupRedRound.Text;
                        TbPARAGoldenMatchSupBlue3_4Points.Text = MainWindow.pMainWindow.TbPARAGoldenMatchSupBlue3_4Points.Text;
                        TbPARAGoldenMatchSupRed3_4Points.Text = MainWindow.pMainWindow.TbPARAGoldenMatchSupRed3_4Points.Text;
                        TbPARAGoldenMatchSupBlueGamJeom.Text = MainWindow.pMainWindow.TbPARAGoldenMatchSupBlueGamJeom.Text;
                        TbPARAGoldenMatchSupRedGamJeom.Text = MainWindow.pMainWindow.TbPARAGoldenMatchSupRedGamJeom.Text;
                    }
                    else
                    {
                        // The scoring configuration prompt is always collapsed while a final
                        // result is shown.
                        BScoringConfigurationPrompt.Visibility = Visibility.Collapsed;

                        // Several fields are filled only in this branch and never on live ticks:
                        // img_WinnerFlag, matchPhaseMatchFianlResultLabel,
                        // matchPhaseMatchFianlLabel, RoundWinCount, lbl_WinnerName1, BWinnerBg,
                        // MatchNumPQ, TbWinnerCountry and the two titles.
                        LblBlueFinalScore.Content = MainWindow.pMainWindow.LblBlueFinalScore.Content;
                        LblRedFinalScore.Content = MainWindow.pMainWindow.LblRedFinalScore.Content;
                        IWinnerNationalFlag.Source = MainWindow.pMainWindow.IWinnerNationalFlag.Source;
                        IWinnerNationalFlag.Visibility = MainWindow.pMainWindow.IWinnerNationalFlag.Visibility;
                        WinnerByLabel.Visibility = MainWindow.pMainWindow.WinnerByLabel.Visibility;
                        WinnerByLabel.Text = MainWindow.pMainWindow.WinnerByLabel.Text;
                        img_WinnerFlag.Source = MainWindow.pMainWindow.img_WinnerFlag.Source;
                        matchPhaseMatchFianlResultLabel.Content = MainWindow.pMainWindow.matchPhaseMatchFianlResultLabel.Content;
                        RoundWinCount.Text = MainWindow.pMainWindow.RoundWinCount.Text;
                        matchPhaseMatchFianlLabel.Content = MainWindow.pMainWindow.matchPhaseMatchFianlLabel.Content;
                        // The winner name's visibility, text and background are all taken from the
                        // main window.
                        lbl_WinnerName1.Visibility = MainWindow.pMainWindow.lbl_WinnerName1.Visibility;
                        lbl_WinnerName1.Text = MainWindow.pMainWindow.lbl_WinnerName1.Text;
                        lbl_WinnerName1.Background = MainWindow.pMainWindow.lbl_WinnerName1.Background;
                        WinnerName1Back.Visibility = MainWindow.pMainWindow.WinnerName1Back.Visibility;
                        WinnerName1Back.Background = MainWindow.pMainWindow.WinnerName1Back.Background;
                        BWinnerBg.Background = MainWindow.pMainWindow.BWinnerBg.Background;
                        MatchNumPQ.Text = MainWindow.pMainWindow.MatchNumPQ.Text;
                        TbWinnerCountry.Text = MainWindow.pMainWindow.TbWinnerCountry.Text;
                        WinnerNameBack.Visibility = MainWindow.pMainWindow.WinnerNameBack.Visibility;
                        WinnerNameBack.Background = MainWindow.pMainWindow.WinnerNameBack.Background;
                        // The same canvas switches as in the live branch; copying them here lets
                        // the main window bring back the live canvas while showFinalResult is
                        // still true.
                        MainCanvas.Visibility = MainWindow.pMainWindow.MainCanvas.Visibility;
                        MatchFianlResultCanvasGolden.Visibility = MainWindow.pMainWindow.MatchFianlResultCanvasGolden.Visibility;
                        PARAGoldenMatchFianlResult.Visibility = MainWindow.pMainWindow.PARAGoldenMatchFianlResult.Visibility;
                        MatchFianlResultCanvas.Visibility = MainWindow.pMainWindow.MatchFianlResultCanvas.Visibility;
                        YiBuMu.Visibility = MainWindow.pMainWindow.YiBuMu.Visibility;
                        BuMu.Visibility = MainWindow.pMainWindow.BuMu.Visibility;
                        JianCe.Visibility = MainWindow.pMainWindow.JianCe.Visibility;
                        // SheBeiBuMu is assigned here and then again by the guard at the end of
                        // this branch, which decides the value shown.
                        SheBeiBuMu.Visibility = MainWindow.pMainWindow.SheBeiBuMu.Visibility;
                        SpTechnicalReview.Visibility = MainWindow.pMainWindow.SpTechnicalReview.Visibility;
                        blueVideoQuateBu.Visibility = MainWindow.pMainWindow.blueVideoQuateBu.Visibility;
                        ShenYiName.Text = MainWindow.pMainWindow.ShenYiName.Text;
                        ShenYiTuPian.Source = MainWindow.pMainWindow.ShenYiTuPian.Source;
                        // The golden result widgets match their copy in the live branch.
                        img_WinnerFlagGolden.Visibility = MainWindow.pMainWindow.img_WinnerFlagGolden.Visibility;
                        img_WinnerFlagGolden.Source = MainWindow.pMainWindow.img_WinnerFlagGolden.Source;
                        MatchResultGoldenLabel.Visibility = MainWindow.pMainWindow.MatchResultGoldenLabel.Visibility;
                        MatchResultGoldenLabel.Text = MainWindow.pMainWindow.MatchResultGoldenLabel.Text;
                        WinnerByGoldenLabel.Visibility = MainWindow.pMainWindow.WinnerByGoldenLabel.Visibility;
                        WinnerByGoldenLabel.Text = MainWindow.pMainWindow.WinnerByGoldenLabel.Text;

                        PARAMatchPhase.Content = MainWindow.pMainWindow.PARAMatchPhase.Content;
                        TbPARAMatchNumber.Text = MainWindow.pMainWindow.TbPARAMatchNumber.Text;
                        PARAGoldenMatchWinnerFlag.Visibility = MainWindow.pMainWindow.PARAGoldenMatchWinnerFlag.Visibility;
                        PARAGoldenMatchWinnerFlag.Source = MainWindow.pMainWindow.PARAGoldenMatchWinnerFlag.Source;
                        GPARAGoldenMatchWinnerNameBackground.Visibility = MainWindow.pMainWindow.GPARAGoldenMatchWinnerNameBackground.Visibility;
                        GPARAGoldenMatchWinnerNameBackground.Background = MainWindow.pMainWindow.GPARAGoldenMatchWinnerNameBackground.Background;
                        TbPARAGoldenMatchWinnerName.Text = MainWindow.pMainWindow.TbPARAGoldenMatchWinnerName.Text;
                        TbPARAGoldenMatchWinnerCountry.Text = MainWindow.pMainWindow.TbPARAGoldenMatchWinnerCountry.Text;

                        TbPARAGoldenMatchSupBlueHits.Text = MainWindow.pMainWindow.TbPARAGoldenMatchSupBlueHits.Text;
                        TbPARAGoldenMatchSupRedHits.Text = MainWindow.pMainWindow.TbPARAGoldenMatchSupRedHits.Text;
                        TbPARAGoldenMatchSupBlueRound.Text = MainWindow.pMainWindow.TbPARAGoldenMatchSupBlueRound.Text;
                        TbPARAGoldenMatchSupRedRound.Text = MainWindow.pMainWindow.TbPARAGoldenMatchSupRedRound.Text;
                        TbPARAGoldenMatchSupBlue3_4Points.Text = MainWindow.pMainWindow.TbPARAGoldenMatchSupBlue3_4Points.Text;
                        TbPARAGoldenMatchSupRed3_4Points.Text = MainWindow.pMainWindow.TbPARAGoldenMatchSupRed3_4Points.Text;
                        TbPARAGoldenMatchSupBlueGamJeom.Text = MainWindow.pMainWindow.TbPARAGoldenMatchSupBlueGamJeom.Text;
                        TbPARAGoldenMatchSupRedGamJeom.Text = MainWindow.pMainWindow.TbPARAGoldenMatchSupRedGamJeom.Text;

                        // On the result screen the golden winner name takes its visibility, text
                        // and background together.
                        lbl_WinnerName1Golden.Visibility = MainWindow.pMainWindow.lbl_WinnerName1Golden.Visibility;
                        lbl_WinnerName1Golden.Text = MainWindow.pMainWindow.lbl_WinnerName1Golden.Text;
                        lbl_WinnerName1Golden.Background = MainWindow.pMainWindow.lbl_WinnerName1Golden.Background;
                        // The titles are shifted by one name: txttile1 takes txtitle2 and txttile2
                        // takes txtitle3.
                        txttile1.Text = MainWindow.pMainWindow.txtitle2.Text;
                        txttile2.Text = MainWindow.pMainWindow.txtitle3.Text;
                        RoundWinCount.Text = MainWindow.pMainWindow.RoundWinCount.Text;

                        // These are the same result-table cells as in the live branch, so the
                        // table keeps updating while the result is shown.
                        PunchPointsBlueLabel.Visibility = MainWindow.pMainWindow.PunchPointsBlueLabel.Visibility;
                        PunchPointsBlueLabel.Text = MainWindow.pMainWindow.PunchPointsBlueLabel.Text;
                        PssHitCountsBlueLabel.Visibility = MainWindow.pMainWindow.PssHitCountsBlueLabel.Visibility;
                        PssHitCountsBlueLabel.Text = MainWindow.pMainWindow.PssHitCountsBlueLabel.Text;
                        WinRoundCountsBlueLabel.Visibility = MainWindow.pMainWindow.WinRoundCountsBlueLabel.Visibility;
                        WinRoundCountsBlueLabel.Text = MainWindow.pMainWindow.WinRoundCountsBlueLabel.Text;
                        GamJeomBlueLabel.Visibility = MainWindow.pMainWindow.GamJeomBlueLabel.Visibility;
                        GamJeomBlueLabel.Text = MainWindow.pMainWindow.GamJeomBlueLabel.Text;
                        PunchPointsRedLabel.Visibility = MainWindow.pMainWindow.PunchPointsRedLabel.Visibility;
                        PunchPointsRedLabel.Text = MainWindow.pMainWindow.PunchPointsRedLabel.Text;
                        PssHitCountsRedLabel.Visibility = MainWindow.pMainWindow.PssHitCountsRedLabel.Visibility;
                        PssHitCountsRedLabel.Text = MainWindow.pMainWindow.PssHitCountsRedLabel.Text;
                        WinRoundCountsRedLabel.Visibility = MainWindow.pMainWindow.WinRoundCountsRedLabel.Visibility;
                        WinRoundCountsRedLabel.Text = MainWindow.pMainWindow.WinRoundCountsRedLabel.Text;
                        GamJeomRedLabel.Visibility = MainWindow.pMainWindow.GamJeomRedLabel.Visibility;
                        GamJeomRedLabel.Text = MainWindow.pMainWindow.GamJeomRedLabel.Text;

                        PunchPointsResultLabel.Visibility = MainWindow.pMainWindow.PunchPointsResultLabel.Visibility;
                        PunchPointsResultLabel.Text = MainWindow.pMainWindow.PunchPointsResultLabel.Text;
                        PssHitCountsResultLabel.Visibility = MainWindow.pMainWindow.PssHitCountsResultLabel.Visibility;
                        PssHitCountsResultLabel.Text = MainWindow.pMainWindow.PssHitCountsResultLabel.Text;
                        WinRoundCountsResultLabel.Visibility = MainWindow.pMainWindow.WinRoundCountsResultLabel.Visibility;
                        WinRoundCountsResultLabel.Text = MainWindow.pMainWindow.WinRoundCountsResultLabel.Text;
                        GamJeomResultLabel.Visibility = MainWindow.pMainWindow.GamJeomResultLabel.Visibility;
                        GamJeomResultLabel.Text = MainWindow.pMainWindow.GamJeomResultLabel.Text;
                        // Within a single tick, the guard below decides the value the screen
                        // finally shows for Equipment. The whole block runs inside one dispatcher
                        // call, so the screen only ever renders the value left at the end.
                        Equipment.Visibility = MainWindow.pMainWindow.Equipment.Visibility;
                        // The sensor image and the camp details keep updating on the result
                        // screen, so they are current whenever the guard below shows the panel.
                        Offline.Source = MainWindow.pMainWindow.Offline.Source;
                        camp.Text = MainWindow.pMainWindow.camp.Text;
                        camp.Foreground = MainWindow.pMainWindow.camp.Foreground;

                        // The same sensor status guard as in the live branch, so the panel stays
                        // hidden on the result screen when no bout is running.
                        if (MainWindow.IsMatching && MainWindow.matchProcessContext.matchStateEnum != Untiy.Enum.MatchStateEnum.待机准备)
                        {
                            Equipment.Visibility = MainWindow.pMainWindow.Equipment.Visibility;
                            SheBeiBuMu.Visibility = MainWindow.pMainWindow.SheBeiBuMu.Visibility;
                        }
                        else
                        {
                            Equipment.Visibility = Visibility.Hidden;
                            SheBeiBuMu.Visibility = Visibility.Collapsed;
                        }
                    }
                    });
                }
                catch (Exception ex)
                {
                    // A failure on any line leaves the assignments made before it in place for
                    // that tick. The error is logged and the loop keeps running, so the next tick
                    // tries the whole copy again.
                    Untiy.LogExt.Log.Error(Untiy.UtilsExt.MatchException.GetError(ex));
                }

                // A 200 ms pause gives about five refreshes per second. Changes in the main window
                // can therefore appear here up to about 200 ms later, plus the time the UI thread
                // takes to run the block.
                System.Threading.Thread.Sleep(200);
            }
        }

        /// <summary>
        /// Shows the main window's game seconds with two decimals; for example, 65.5 becomes
        /// "65.50". It refreshes every 10 ms, far faster than the main copy loop.
        /// </summary>
        private void showTime()
        {
            // Unlike show, this loop has no exit test and never reads isClosed; once started, it
            // runs for as long as its thread does.
            while (true)
            {
                try
                {
                    // Dispatcher is used here without the null-conditional used in show. Each pass
                    // blocks until the UI thread has run both assignments.
                    this.Dispatcher.Invoke(() =>
                    {
                        // The cast to float happens before formatting, so values are shown at
                        // float precision.
                        roundTimeLabel.Text = ((float)MainWindow.gameSecond).ToString("0.00");
                        // Repeats show's copy of the time-out text, at the faster 10 ms rate.
                        LblTimeOut.Text = MainWindow.pMainWindow.LblTimeOut.Text;
                    });
                }
                catch (Exception ex)
                {
                    // Errors are logged the same way as in show; at one pass per 10 ms, a
                    // persistent error can log up to about 100 entries a second.
                    Untiy.LogExt.Log.Error(Untiy.UtilsExt.MatchException.GetError(ex));
                }
                // A 10 ms pause allows at most about 100 passes per second, each a synchronous
                // call onto the UI thread.
                System.Threading.Thread.Sleep(10);
            }
        }



        /// <summary>
        /// Selects and scrolls to the newest added score entry. With an empty list the index
        /// becomes -1, which clears the selection.
        /// </summary>
        private void BlueScrollIntoViewToLastItem()
        {
            // For example, with four entries the index becomes 3, the last one.
            this.BlueAddScoreListView.SelectedIndex = this.BlueAddScoreListView.Items.Count - 1;
            // ScrollIntoView takes the item just selected, so it always targets the entry at the
            // new index.
            this.BlueAddScoreListView.ScrollIntoView(this.BlueAddScoreListView.SelectedItem);
        }

        /// <summary>
        /// The red twin of BlueScrollIntoViewToLastItem, applied to RedAddScoreListView.
        /// </summary>
        private void RedScrollIntoViewToLastItem()
        {
            // The loop calls this after Items.Refresh, so Count reflects the entries the main
            // window's list holds at that moment.
            this.RedAddScoreListView.SelectedIndex = this.RedAddScoreListView.Items.Count - 1;
            // As on the blue side, an empty list leaves nothing selected to scroll to.
            this.RedAddScoreListView.ScrollIntoView(this.RedAddScoreListView.SelectedItem);
        }
    }
}
