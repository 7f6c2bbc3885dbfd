/*
 * Mirrors the main scoring window onto a second display window. The constructor sets the language,
 * binds a few texts and images to shared match models, and copies some visibility states from
 * MainWindow.pMainWindow once. It then starts a background thread running show. About every 200 ms
 * that thread marshals one large copy onto this window's dispatcher: it reads named controls of
 * the main window and writes the same property onto this window's matching control.
 * pMainWindow.showFinalResult picks the path, either the live match view or the final result view.
 * The loop ends when the window's Closed event sets isClosed.
 */
using System;
using System.Windows.Controls;
using System.Linq.Expressions;
using System.Windows.Threading;
using System.Windows.Media;
using System.Timers;
using System.Windows;
using System.Windows.Media.Animation;
using SelreLin.Untiy.Enum;
using SelreLin.Untiy.StateExt;
using SelreLin.Model.AppModel;
using SelreLin.Data;
using SelreLin.Model;
using System.Threading;
using SelreLin.Untiy;
using SelreLin.Untiy.UtilsExt;
using System.Windows.Data;
using DMSkin;
using System.Management;

namespace SelreLin
{
    /// <summary>
    /// MainWindowScreen.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindowScreen : DMSkinWindow
    {
        /// <summary>
        /// Static handle set to the instance being built, so other code can reach the display
        /// window without holding a reference. Constructing another window replaces it.
        /// </summary>
        public static MainWindowScreen mainwindowscreen;
        /// <summary>
        /// Written by the Closed handler on the UI thread and read by the worker loop in show.
        /// Volatile keeps the loop from caching a stale false, so it stops at the first check after
        /// the window closes.
        /// </summary>
        private volatile bool isClosed;
        /// <summary>
        /// Builds the display from the main window's current state. MainWindow.pMainWindow must
        /// already exist with its controls created, because they are read directly here and on
        /// every refresh pass.
        /// </summary>
        public MainWindowScreen()
        {
            // Named controls only exist after InitializeComponent, so every binding and visibility
            // copy below must come after this call.
            InitializeComponent();
            // Applies the language stored under the CurrentLanguage key to this window, so its
            // static texts match the configured language.
            SelectLanguage.SetLanguage(IOUtils.GetVaule("CurrentLanguage"), this);
            // Published before the worker thread starts, so the handle is already set when the
            // first refresh pass runs.
            mainwindowscreen = this;

            //初始化时间绑定
            roundTimeLabel.SetBinding(TextBlock.TextProperty, new Binding("Time") { Source = RoundTimeModel.roundTime });
            // Both clock texts bind to the Time property of shared model objects: the round clock
            // above uses RoundTimeModel.roundTime and this one uses KyeShiTimeModel.roundTime. The
            // loop in show also writes TbKyeShi.Text from the main window on every pass.
            TbKyeShi.SetBinding(TextBlock.TextProperty, new Binding("Time") { Source = KyeShiTimeModel.roundTime });
            //初始化图片绑定
           
            blueFlagImage.SetBinding(Image.SourceProperty, new Binding("FlagPath"){ Source = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes});
            // Each flag image binds to FlagPath on the blue or red athletes of newMatchConfig.
            // That object is read once here, so the binding keeps following the same object even
            // if the config is later replaced. The loop also assigns the flag Source directly from
            // the main window.
            redFlagImage.SetBinding(Image.SourceProperty, new Binding("FlagPath") { Source = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes});

            //站位标识只显示句级绑定
            VbShowHitLevelOnlyTrunk.Visibility = MainWindow.pMainWindow.VbShowHitLevelOnlyTrunk.Visibility;
            // The trunk-only hit level text binds to BodyLevel on the match config. Its
            // container's visibility is copied from the main window only here. The loop never
            // copies it, so a later change on the main window does not reach this window.
            TbShowTrunkHitLevelOnly.SetBinding(TextBlock.TextProperty, new Binding("BodyLevel")
            {
                Source = MatchRoundRuleDetermineContext.Instance.newMatchConfig
            });
            //站位标识显示详情绑定
            VbShowHitLevelDetail.Visibility = MainWindow.pMainWindow.VbShowHitLevelDetail.Visibility;
            
            // Like the trunk-only box, the detailed hit-level icons and labels (punch, head, body)
            // take their visibility once, at construction. The loop refreshes their Content but
            // never their Visibility.
            IPunchHitLevel.Visibility = MainWindow.pMainWindow.LblPunchShowHitLevel.Visibility;
            // This window's punch label gets its visibility here, and its Content in the loop,
            // from the main window's LblPunchShowHitLevel rather than from a control named
            // LblPunchHitLevel.
            LblPunchHitLevel.Visibility = MainWindow.pMainWindow.LblPunchShowHitLevel.Visibility;
            // Binds the punch label to PunchHitLevel on the match config. The head and body labels
            // below follow the same pattern with HeadLevel and BodyLevel.
            LblPunchHitLevel.SetBinding(ContentProperty, new Binding("PunchHitLevel")
            {
                Source = MatchRoundRuleDetermineContext.Instance.newMatchConfig
            });
           
            IHeadHitLevel.Visibility = MainWindow.pMainWindow.HeadLevelLabel.Visibility;
            HeadLevelLabel.Visibility = MainWindow.pMainWindow.HeadLevelLabel.Visibility;
            HeadLevelLabel.SetBinding(ContentProperty, new Binding("HeadLevel")
            {
                Source = MatchRoundRuleDetermineContext.Instance.newMatchConfig
            });

            ITrunkHitLevel.Visibility = MainWindow.pMainWindow.BodyLevelLabel.Visibility;
            BodyLevelLabel.Visibility = MainWindow.pMainWindow.BodyLevelLabel.Visibility;
            BodyLevelLabel.SetBinding(ContentProperty, new Binding("BodyLevel")
            {
                Source = MatchRoundRuleDetermineContext.Instance.newMatchConfig
            });
            // Sets the flag that ends the loop in show. The handler runs on the UI thread while
            // show reads the flag on the worker thread.
            Closed += (s, e) => isClosed = true;
            // IsBackground lets the process exit even while this loop is running. The thread is
            // never joined; it ends by itself once isClosed is set.
            Thread t = new Thread(show) { IsBackground = true };
            t.Start();
        }

        /// <summary>
        /// Worker-thread loop that keeps this window a copy of the main window. Each pass runs the
        /// whole copy synchronously through Dispatcher.Invoke, so the worker waits for the UI
        /// thread, then sleeps 200 ms. The real period is therefore 200 ms plus the time the copy
        /// takes on the UI thread, and this window can lag the main window by up to one period.
        /// </summary>
        private void show()
        {
            // Checked once per pass. A close that happens during a pass lets that pass finish; the
            // loop then exits before the next one.
            while (!isClosed)
            {
                // Any exception from the copy, including a failed Invoke, is caught below, and the
                // loop goes on to the sleep and the next pass. Properties assigned before the
                // failing line keep their new values; those after it keep the previous pass's
                // values until a later pass gets through.
                try
                {
                    // The copy reads controls of MainWindow.pMainWindow from inside this window's
                    // dispatcher. WPF only lets an element be accessed from the thread that owns
                    // it, so this works only while both windows share that UI thread. Otherwise
                    // the first access throws into the catch.
                    Dispatcher p = this.Dispatcher;
                    if (p != null)
                        p.Invoke(new Action(() =>
                        {
                            // Chooses between two copies. The live view copies everything on the
                            // main display. The final result view in the else branch copies the
                            // result panels, the canvases that switch between views, and the
                            // status and device indicators.
                            if(!MainWindow.pMainWindow.showFinalResult)
                            {
                            //主界面
                            BTimeBorder.Background = MainWindow.pMainWindow.BTimeBorder.Background;
                            // Clock area. The background and foreground brushes are assigned by
                            // reference, so this window shows whatever brush the main window
                            // currently uses for the timer.
                            BRoundTime.Background = MainWindow.pMainWindow.BRoundTime.Background;
                            roundTimeLabel.Foreground = MainWindow.pMainWindow.roundTimeLabel.Foreground;
                            // Hit indicators for each side are shown or hidden exactly as on the
                            // main window.
                            hitshowred.Visibility = MainWindow.pMainWindow.hitshowred.Visibility;
                            hitshowblue.Visibility = MainWindow.pMainWindow.hitshowblue.Visibility;
                               
                            //3局
                            redScoreLabel.Visibility = MainWindow.pMainWindow.redScoreLabel.Visibility;
                            // Score label visibility for the three-round layout; the score texts
                            // are copied further down.
                            blueScoreLabel.Visibility = MainWindow.pMainWindow.blueScoreLabel.Visibility;
                               
                            // Rest panels with per-round results. For red and then blue, the three
                            // round scores, the current score and the three round-win marks are
                            // copied.
                            restredScorePanel.Visibility = MainWindow.pMainWindow.restredScorePanel.Visibility;
                            restblueScorePanel.Visibility = MainWindow.pMainWindow.restblueScorePanel.Visibility;

                            lblredR1Score.Text = MainWindow.pMainWindow.lblredR1Score.Text;
                            lblredR2Score.Text = MainWindow.pMainWindow.lblredR2Score.Text;
                            lblredR3Score.Text = MainWindow.pMainWindow.lblredR3Score.Text;
                            lblredCurrentScore.Text = MainWindow.pMainWindow.lblredCurrentScore.Text;
                            lblredrR1win.Visibility = MainWindow.pMainWindow.lblredrR1win.Visibility;
                            lblredrR2win.Visibility = MainWindow.pMainWindow.lblredrR2win.Visibility;
                            lblredrR3win.Visibility = MainWindow.pMainWindow.lblredrR3win.Visibility;

                            lblblueR1Score.Text = MainWindow.pMainWindow.lblblueR1Score.Text;
                            lblblueR2Score.Text = MainWindow.pMainWindow.lblblueR2Score.Text;
                            lblblueR3Score.Text = MainWindow.pMainWindow.lblblueR3Score.Text;
                            lblblueCurrentScore.Text = MainWindow.pMainWindow.lblblueCurrentScore.Text;
                            lblbluerR1win.Visibility = MainWindow.pMainWindow.lblbluerR1win.Visibility;
                            lblbluerR2win.Visibility = MainWindow.pMainWindow.lblbluerR2win.Visibility;
                            lblbluerR3win.Visibility = MainWindow.pMainWindow.lblbluerR3win.Visibility;

                            // Winner marks for each side.
                            WinBlue.Visibility = MainWindow.pMainWindow.WinBlue.Visibility;
                            WinRed.Visibility = MainWindow.pMainWindow.WinRed.Visibility;

                            // Name and score label colors for both sides.
                            blueNameLabel.Foreground = MainWindow.pMainWindow.blueNameLabel.Foreground;
                            redNameLabel.Foreground = MainWindow.pMainWindow.redNameLabel.Foreground;
                            blueScoreLabel.Foreground = MainWindow.pMainWindow.blueScoreLabel.Foreground;
                            redScoreLabel.Foreground = MainWindow.pMainWindow.redScoreLabel.Foreground;

                            //决胜局
                            gridroundtie.Visibility = MainWindow.pMainWindow.gridroundtie.Visibility;


                            // The pq_ labels: blue then red counterparts of the same statistics,
                            // followed by pq_winner and the tie label's background.
                            pq_PunchPointsBlueLabel.Text = MainWindow.pMainWindow.pq_PunchPointsBlueLabel.Text;
                            pq_PssHitCountsBlueLabel.Text = MainWindow.pMainWindow.pq_PssHitCountsBlueLabel.Text;
                            pq_WinRoundCountsBlueLabel.Text = MainWindow.pMainWindow.pq_WinRoundCountsBlueLabel.Text;
                            pq_GamJeomBlueLabel.Text = MainWindow.pMainWindow.pq_GamJeomBlueLabel.Text;
                            pq_bluelablea4.Text = MainWindow.pMainWindow.pq_bluelablea4.Text;
                            pq_bluelablea5.Text = MainWindow.pMainWindow.pq_bluelablea5.Text;
                            pq_PunchPointsRedLabel.Text = MainWindow.pMainWindow.pq_PunchPointsRedLabel.Text;
                            pq_PssHitCountsRedLabel.Text = MainWindow.pMainWindow.pq_PssHitCountsRedLabel.Text;
                            pq_WinRoundCountsRedLabel.Text = MainWindow.pMainWindow.pq_WinRoundCountsRedLabel.Text;
                            pq_GamJeomRedLabel.Text = MainWindow.pMainWindow.pq_GamJeomRedLabel.Text;
                            pq_redable4.Text = MainWindow.pMainWindow.pq_redable4.Text;
                            pq_redlable5.Text = MainWindow.pMainWindow.pq_redlable5.Text;
                            pq_winner.Text = MainWindow.pMainWindow.pq_winner.Text;
                            lblpq_tie.Background = MainWindow.pMainWindow.lblpq_tie.Background;


                            // Near hit-level text colors; the texts themselves are copied later in
                            // the same pass.
                            redNearHitLevelLabel.Foreground = MainWindow.pMainWindow.redNearHitLevelLabel.Foreground;
                            blueNearHitLevelLabel.Foreground = MainWindow.pMainWindow.blueNearHitLevelLabel.Foreground;

                            // Visibility of blue1new, blue2new, red1new and red2new, then the
                            // match phase text.
                            blue1new.Visibility= MainWindow.pMainWindow.blue1new.Visibility;
                            blue2new.Visibility = MainWindow.pMainWindow.blue2new.Visibility;
                            red1new.Visibility = MainWindow.pMainWindow.red1new.Visibility;
                            red2new.Visibility = MainWindow.pMainWindow.red2new.Visibility;
                            matchPhaseLabel.Text = MainWindow.pMainWindow.matchPhaseLabel.Text;

                            // Each side has two name layouts, the simple name boxes and the
                            // name-plus-team grids. Both are copied with their visibility, so
                            // whichever layout the main window shows appears here.
                            VbBlueName.Visibility = MainWindow.pMainWindow.VbBlueName.Visibility;
                            VbRedName.Visibility = MainWindow.pMainWindow.VbRedName.Visibility;
                            blueNameLabel.Text = MainWindow.pMainWindow.blueNameLabel.Text;
                            redNameLabel.Text = MainWindow.pMainWindow.redNameLabel.Text;

                            GBlueNameAndTeamName.Visibility = MainWindow.pMainWindow.GBlueNameAndTeamName.Visibility;
                            GRedNameAndTeamName.Visibility = MainWindow.pMainWindow.GRedNameAndTeamName.Visibility;

                            TbBlueTeamName.Text = MainWindow.pMainWindow.TbBlueTeamName.Text;
                            TbRedTeamName.Text = MainWindow.pMainWindow.TbRedTeamName.Text;

                            TbBlueName.Text = MainWindow.pMainWindow.TbBlueName.Text;
                            TbRedName.Text = MainWindow.pMainWindow.TbRedName.Text;

                            // Flag sources are copied directly from the main window's images, on
                            // top of the FlagPath bindings set in the constructor.
                            blueFlagImage.Source = MainWindow.pMainWindow.blueFlagImage.Source;
                            redFlagImage.Source = MainWindow.pMainWindow.redFlagImage.Source;

                            // Round text, then the timeout box and its text.
                            RoundsLabel.Text = MainWindow.pMainWindow.RoundsLabel.Text;

                            BTimeOut.Visibility = MainWindow.pMainWindow.BTimeOut.Visibility;
                            LblTimeOut.Text = MainWindow.pMainWindow.LblTimeOut.Text;
                           
                            // Score texts for each side.
                            redScoreLabel.Text = MainWindow.pMainWindow.redScoreLabel.Text;
                            blueScoreLabel.Text = MainWindow.pMainWindow.blueScoreLabel.Text;
                           
                            // Five indicators per side, visibility first and then background. Both
                            // come from the main window, so a change in count or color there shows
                            // here within one pass.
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

                            // GamJeom content for each side.
                            RedGamJeomLabel.Content = MainWindow.pMainWindow.RedGamJeomLabel.Content;
                            BlueGamJeomLabel.Content = MainWindow.pMainWindow.BlueGamJeomLabel.Content;
                           
                            //站位标识只显示句级
                            TbShowTrunkHitLevelOnly.Text = MainWindow.pMainWindow.TbShowTrunkHitLevelOnly.Text;
                            
                            //站位标识显示详情
                            LblPunchHitLevel.Content = MainWindow.pMainWindow.LblPunchShowHitLevel.Content;
                            // Head and body hit levels come from the same-named labels on the main
                            // window.
                            HeadLevelLabel.Content = MainWindow.pMainWindow.HeadLevelLabel.Content;
                            BodyLevelLabel.Content = MainWindow.pMainWindow.BodyLevelLabel.Content;

                            // Near hit-level texts for each side.
                            blueNearHitLevelLabel.Text = MainWindow.pMainWindow.blueNearHitLevelLabel.Text;
                            redNearHitLevelLabel.Text = MainWindow.pMainWindow.redNearHitLevelLabel.Text;
                            
                            // Visibility of bluesup and redsup.
                            bluesup.Visibility = MainWindow.pMainWindow.bluesup.Visibility;
                            redsup.Visibility = MainWindow.pMainWindow.redsup.Visibility;

                            // Flag abbreviation texts.
                            blueFlagAbbrLabel.Text = MainWindow.pMainWindow.blueFlagAbbrLabel.Text;
                            redFlagAbbrLabel.Text = MainWindow.pMainWindow.redFlagAbbrLabel.Text;

                            // Rest overlay: canvas, label visibility and label text.
                            RestCanvas.Visibility = MainWindow.pMainWindow.RestCanvas.Visibility;
                            RestLabel.Visibility = MainWindow.pMainWindow.RestLabel.Visibility;
                            RestLabel.Text = MainWindow.pMainWindow.RestLabel.Text;
                            // RestLabelTie repeats this window's own RestLabel, so it must come
                            // after the line above. If it were moved earlier, it would show the
                            // previous pass's text.
                            RestLabelTie.Text = RestLabel.Text;

                            // KyeShi box visibility and text.
                            BKyeShi.Visibility = MainWindow.pMainWindow.BKyeShi.Visibility;
                            TbKyeShi.Text = MainWindow.pMainWindow.TbKyeShi.Text;
                            

                            //IVR
                            IBlueIVR.Visibility = MainWindow.pMainWindow.IBlueIVR.Visibility;
                            // IVR icons for each side, visibility and content.
                            IBlueIVR.Content = MainWindow.pMainWindow.IBlueIVR.Content;
                            IRedIVR.Visibility = MainWindow.pMainWindow.IRedIVR.Visibility;
                            IRedIVR.Content = MainWindow.pMainWindow.IRedIVR.Content;

                            // The device indicators follow the main window only while IsMatching
                            // is true and the match state is anything other than
                            // EndingRoundResults. In every other case they are forced off here,
                            // whatever the main window shows. For example, with IsMatching false,
                            // Equipment stays collapsed even if it is visible on the main window.
                            if (MainWindow.IsMatching && MainWindow.matchProcessContext.matchStateEnum != MatchStateEnum.EndingRoundResults)
                            {
                                Equipment.Visibility = MainWindow.pMainWindow.Equipment.Visibility;
                                SheBeiBuMu.Visibility = MainWindow.pMainWindow.SheBeiBuMu.Visibility;
                            }
                            else
                            {
                                // Collapsed removes Equipment from layout. SheBeiBuMu is set to
                                // Hidden, so it stays invisible but keeps its space.
                                Equipment.Visibility = Visibility.Collapsed;
                                SheBeiBuMu.Visibility = Visibility.Hidden;
                            }

                            // Offline icon, tbxiaxian text, and camp text and color.
                            Offline.Source = MainWindow.pMainWindow.Offline.Source;
                            tbxiaxian.Text = MainWindow.pMainWindow.tbxiaxian.Text;
                            camp.Text = MainWindow.pMainWindow.camp.Text;
                            camp.Foreground = MainWindow.pMainWindow.camp.Foreground;

                           

                            // ItemsSource points at the main window's own ItemCollection, so both
                            // lists enumerate the same entries rather than a copy. It is
                            // reassigned on every pass.
                            BlueAddScoreListView.ItemsSource = MainWindow.pMainWindow.BlueAddScoreListView.Items;
                            // Refresh re-reads the source, so entries added to the main list since
                            // the last pass appear here.
                            BlueAddScoreListView.Items.Refresh();
                            // Keeps the newest entry in view. The red list below goes through the
                            // same three steps.
                            BlueScrollIntoViewToLastItem();
                            RedAddScoreListView.ItemsSource = MainWindow.pMainWindow.RedAddScoreListView.Items;
                            RedAddScoreListView.Items.Refresh();
                            RedScrollIntoViewToLastItem();

                            //最终结果
                            
                            MainCanvas.Visibility = MainWindow.pMainWindow.MainCanvas.Visibility;
                            // Canvas visibility is copied in both branches, so the view this
                            // window shows always follows the main window's canvases, whichever
                            // branch runs.
                            MatchFianlResultCanvas.Visibility = MainWindow.pMainWindow.MatchFianlResultCanvas.Visibility;
                            MatchFianlResultCanvasGolden.Visibility = MainWindow.pMainWindow.MatchFianlResultCanvasGolden.Visibility;
                                
                            PARAGoldenMatchFianlResult.Visibility = MainWindow.pMainWindow.PARAGoldenMatchFianlResult.Visibility;

                            // Visibility of YiBuMu, BuMu and JianCe.
                            YiBuMu.Visibility = MainWindow.pMainWindow.YiBuMu.Visibility;
                            BuMu.Visibility = MainWindow.pMainWindow.BuMu.Visibility;
                            JianCe.Visibility = MainWindow.pMainWindow.JianCe.Visibility;


                                //获胜方式PTG/PUN显示弹窗
                                if (MainWindow.pMainWindow.DifferentialMsgResult && !MainWindow.pMainWindow.MatchWinningCodePUN)
                                {
                                    // Scoring prompt. DifferentialMsgResult alone shows PTG,
                                    // MatchWinningCodePUN alone shows PUN, and neither hides the
                                    // prompt. When both are true no branch runs, and the prompt
                                    // keeps what the previous pass left; for example, PTG stays on
                                    // screen.
                                    BScoringConfigurationPrompt.Visibility = Visibility.Visible;//总分配置分隔
                                    TbScoringConfiguration.Text = "PTG";
                                }
                                else if (!MainWindow.pMainWindow.DifferentialMsgResult && MainWindow.pMainWindow.MatchWinningCodePUN)
                                {
                                    BScoringConfigurationPrompt.Visibility = Visibility.Visible;//总分配置分隔
                                    TbScoringConfiguration.Text = "PUN";
                                }
                                else if (!MainWindow.pMainWindow.DifferentialMsgResult && !MainWindow.pMainWindow.MatchWinningCodePUN)
                                {
                                    BScoringConfigurationPrompt.Visibility = Visibility.Hidden;//总分配置分隔
                                }
                                //PARA主界面分差达到上限显示
                                if (MainWindow.pMainWindow.PARAMaximumAllowableScoreMsgResult)
                                {
                                    // When the score gap limit flag is set, the banner takes the
                                    // leading side's color, comparing the match config scores read
                                    // with ToInt. Blue 12 against red 9 gives the blue brush. A
                                    // tie, such as 10 against 10, falls to the else branch and
                                    // gives red.
                                    if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToInt() > MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToInt())
                                    {
                                        GPARAMaximumAllowableScoreBg.Background = new SolidColorBrush(Color.FromRgb(24, 24, 146));//蓝方得分高于红方得分显示蓝方颜色
                                    }
                                    else
                                    {
                                        GPARAMaximumAllowableScoreBg.Background = new SolidColorBrush(Color.FromRgb(146, 24, 24));//蓝方不高于红方得分显示红方颜色
                                    }
                                    // The banner is shown whichever color was chosen above.
                                    PARAMaximumAllowableScoreMsg.Visibility = Visibility.Visible;//分差达到上限时显示
                                }
                                else if (!MainWindow.pMainWindow.PARAMaximumAllowableScoreMsgResult)
                                {
                                    // This condition is the negation of the outer test, so exactly
                                    // one of the two branches runs on each pass.
                                    PARAMaximumAllowableScoreMsg.Visibility = Visibility.Hidden;//分差未达到上限时隐藏
                                }



                                //视频回放
                                SpTechnicalReview.Visibility = MainWindow.pMainWindow.SpTechnicalReview.Visibility;
                                // Replay group: panel visibility and icon source.
                                ITechnicalReviewReplayIcon.Source = MainWindow.pMainWindow.ITechnicalReviewReplayIcon.Source;

                                blueVideoQuateBu.Visibility = MainWindow.pMainWindow.blueVideoQuateBu.Visibility;
                            // ShenYiName text and color, and the ShenYiTuPian image.
                            ShenYiName.Text = MainWindow.pMainWindow.ShenYiName.Text;

                                ShenYiName.Foreground = MainWindow.pMainWindow.ShenYiName.Foreground;
                                ShenYiTuPian.Source = MainWindow.pMainWindow.ShenYiTuPian.Source;




                                // GIVRKS visibility and its time text.
                                GIVRKS.Visibility = MainWindow.pMainWindow.GIVRKS.Visibility;
                                TbIVRKSTime.Text = MainWindow.pMainWindow.TbIVRKSTime.Text;



                                // Consideration and game-over labels, with both content and
                                // visibility copied.
                                ConsiderationLabel.Content = MainWindow.pMainWindow.ConsiderationLabel.Content;
                                ConsiderationLabel.Visibility = MainWindow.pMainWindow.ConsiderationLabel.Visibility;
                                GameOverLabel.Visibility = MainWindow.pMainWindow.GameOverLabel.Visibility;
                                GameOverLabel.Content = MainWindow.pMainWindow.GameOverLabel.Content;
                                // Match id, then per-side hit count visibility and numbers.
                                MatchIdLabel.Text = MainWindow.pMainWindow.MatchIdLabel.Text;
                                SpBlueHits.Visibility = MainWindow.pMainWindow.SpBlueHits.Visibility;
                                TbBlueHitsNum.Text = MainWindow.pMainWindow.TbBlueHitsNum.Text;

                                SpRedHits.Visibility = MainWindow.pMainWindow.SpRedHits.Visibility;
                                TbRedHitsNum.Text = MainWindow.pMainWindow.TbRedHitsNum.Text;
                                // Golden result labels, winner flag and name backgrounds. These
                                // are also copied in the final branch, so they stay current
                                // whichever view is shown.
                                MatchResultGoldenLabel.Visibility = MainWindow.pMainWindow.MatchResultGoldenLabel.Visibility;
                                MatchResultGoldenLabel.Text = MainWindow.pMainWindow.MatchResultGoldenLabel.Text;
                                WinnerByGoldenLabel.Visibility = MainWindow.pMainWindow.WinnerByGoldenLabel.Visibility;
                                WinnerByGoldenLabel.Text = MainWindow.pMainWindow.WinnerByGoldenLabel.Text;
                                img_WinnerFlagGolden.Visibility = MainWindow.pMainWindow.img_WinnerFlagGolden.Visibility;
                                img_WinnerFlagGolden.Source = MainWindow.pMainWindow.img_WinnerFlagGolden.Source;
                                WinnerNameBack.Visibility = MainWindow.pMainWindow.WinnerNameBack.Visibility;
                                WinnerNameBack.Background = MainWindow.pMainWindow.WinnerNameBack.Background;
                                WinnerByLabel.Visibility = MainWindow.pMainWindow.WinnerByLabel.Visibility;
                                WinnerByLabel.Text = MainWindow.pMainWindow.WinnerByLabel.Text;
                                WinnerName1Back.Background = MainWindow.pMainWindow.WinnerName1Back.Background;
                                WinnerName1Back.Visibility = MainWindow.pMainWindow.WinnerName1Back.Visibility;

                                // The title texts are offset by one: this window's txttile1 shows
                                // the main window's txtitle2, and txttile2 shows txtitle3.
                                txttile1.Text = MainWindow.pMainWindow.txtitle2.Text;
                                txttile2.Text = MainWindow.pMainWindow.txtitle3.Text;
                                RoundWinCount.Text = MainWindow.pMainWindow.RoundWinCount.Text;
                                lbl_WinnerName1Golden.Text = MainWindow.pMainWindow.lbl_WinnerName1Golden.Text;

                            // Golden winner name background.
                            lbl_WinnerName1Golden.Background = MainWindow.pMainWindow.lbl_WinnerName1Golden.Background;

                            // Per-side result statistics, each visibility followed by its text:
                            // blue, then red, then the result column. The final branch repeats the
                            // same set.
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

                                // Backdrop and round summary panel visibility.
                                BBackdrop.Visibility = MainWindow.pMainWindow.BBackdrop.Visibility;
                                GRoundSup.Visibility = MainWindow.pMainWindow.GRoundSup.Visibility;
                                // Round summary texts, winner background, country and flag.
                                TbContest.Text = MainWindow.pMainWindow.TbContest.Text;
                                TbRoundSupRoundNum.Text = MainWindow.pMainWindow.TbRoundSupRoundNum.Text;
                                BRoundSupWinnerBg.Background = MainWindow.pMainWindow.BRoundSupWinnerBg.Background;
                                TbRoundSupWinnerByLabel.Text = MainWindow.pMainWindow.TbRoundSupWinnerByLabel.Text;
                                TbRoundSupWinnerCountry.Text = MainWindow.pMainWindow.TbRoundSupWinnerCountry.Text;
                                IRoundSupWinnerNationalFlag.Source = MainWindow.pMainWindow.IRoundSupWinnerNationalFlag.Source;
                                TbRoundSupBlueTurningOrSpinning.Text = MainWindow.pMainWindow.TbRoundSupBlueTurningOrSpinning.Text;
                                TbRoundSupRedTurningOrSpinning.Text = MainWindow.pMainWindow.TbRoundSupRedTurningOrSpinning.Text;
                                TbRoundSupBlueTech.Text = MainWindow.pMainWindow.TbRoundSupBlueTech.Text;
                                TbRoundSupRedTech.Text = MainWindow.pMainWindow.TbRoundSupRedTech.Text;
                                TbRoundSupBlueHits.Text = MainWindow.pMainWindow.TbRoundSupBlueHits.Text;
                                TbRoundSupRedHits.Text = MainWindow.pMainWindow.TbRoundSupRedHits.Text;

                                // PARA golden match result: phase, match number, winner flag and
                                // name background, and for each side the hits, rounds, 3_4Points
                                // and GamJeom texts.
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
                            }else
                            {
                                // Final result view. The scoring prompt is hidden on every pass
                                // here, so a PTG or PUN prompt from the live view disappears once
                                // the main window switches to final results.
                                BScoringConfigurationPrompt.Visibility = Visibility.Hidden;//总分配置分隔
                                // Final scores for each side.
                                LblBlueFinalScore.Content = MainWindow.pMainWindow.LblBlueFinalScore.Content;
                                LblRedFinalScore.Content=MainWindow.pMainWindow.LblRedFinalScore.Content;
                                
                                // Winner flag, the winner-by label, and the result flag image.
                                IWinnerNationalFlag.Source = MainWindow.pMainWindow.IWinnerNationalFlag.Source;
                                IWinnerNationalFlag.Visibility = MainWindow.pMainWindow.IWinnerNationalFlag.Visibility;
                                WinnerByLabel.Visibility = MainWindow.pMainWindow.WinnerByLabel.Visibility;

                                

                                WinnerByLabel.Text = MainWindow.pMainWindow.WinnerByLabel.Text;
                                img_WinnerFlag.Source = MainWindow.pMainWindow.img_WinnerFlag.Source;

                                // Match phase labels of the result canvas and the round win count.
                                matchPhaseMatchFianlResultLabel.Content = MainWindow.pMainWindow.matchPhaseMatchFianlResultLabel.Content;

                                RoundWinCount.Text = MainWindow.pMainWindow.RoundWinCount.Text;
                                matchPhaseMatchFianlLabel.Content = MainWindow.pMainWindow.matchPhaseMatchFianlLabel.Content;
                                // Winner name label: visibility, text and background.
                                lbl_WinnerName1.Visibility = MainWindow.pMainWindow.lbl_WinnerName1.Visibility;
                                lbl_WinnerName1.Text = MainWindow.pMainWindow.lbl_WinnerName1.Text;
                                lbl_WinnerName1.Background = MainWindow.pMainWindow.lbl_WinnerName1.Background;
                                // Winner background brush, MatchNumPQ text and winner country.
                                BWinnerBg.Background = MainWindow.pMainWindow.BWinnerBg.Background;
                                MatchNumPQ.Text = MainWindow.pMainWindow.MatchNumPQ.Text;
                                TbWinnerCountry.Text = MainWindow.pMainWindow.TbWinnerCountry.Text;
                                

                                // The same four canvases as in the live branch. This keeps this
                                // window on the main window's current view, and lets it switch
                                // back when showFinalResult turns false.
                                MainCanvas.Visibility = MainWindow.pMainWindow.MainCanvas.Visibility;
                                MatchFianlResultCanvasGolden.Visibility = MainWindow.pMainWindow.MatchFianlResultCanvasGolden.Visibility;
                                PARAGoldenMatchFianlResult.Visibility = MainWindow.pMainWindow.PARAGoldenMatchFianlResult.Visibility;
                                MatchFianlResultCanvas.Visibility = MainWindow.pMainWindow.MatchFianlResultCanvas.Visibility;

                                // Visibility of YiBuMu, BuMu and JianCe, as in the live branch.
                                YiBuMu.Visibility = MainWindow.pMainWindow.YiBuMu.Visibility;
                                BuMu.Visibility = MainWindow.pMainWindow.BuMu.Visibility;
                                JianCe.Visibility = MainWindow.pMainWindow.JianCe.Visibility;
                                // The SheBeiBuMu value copied here is overwritten by the
                                // match-state test at the end of this branch, which decides what
                                // is rendered.
                                SheBeiBuMu.Visibility = MainWindow.pMainWindow.SheBeiBuMu.Visibility;

                                // Replay group visibility, then the ShenYiName text and
                                // ShenYiTuPian image.
                                SpTechnicalReview.Visibility = MainWindow.pMainWindow.SpTechnicalReview.Visibility;

                                blueVideoQuateBu.Visibility = MainWindow.pMainWindow.blueVideoQuateBu.Visibility;


                                ShenYiName.Text = MainWindow.pMainWindow.ShenYiName.Text;
                                ShenYiTuPian.Source = MainWindow.pMainWindow.ShenYiTuPian.Source;

                                // Winner name backgrounds and the golden winner flag, as in the
                                // live branch.
                                WinnerName1Back.Visibility = MainWindow.pMainWindow.WinnerName1Back.Visibility;
                                WinnerName1Back.Background = MainWindow.pMainWindow.WinnerName1Back.Background;
                                WinnerNameBack.Visibility = MainWindow.pMainWindow.WinnerNameBack.Visibility;
                                WinnerNameBack.Background = MainWindow.pMainWindow.WinnerNameBack.Background;
                                img_WinnerFlagGolden.Visibility = MainWindow.pMainWindow.img_WinnerFlagGolden.Visibility;
                                img_WinnerFlagGolden.Source = MainWindow.pMainWindow.img_WinnerFlagGolden.Source;

                                // Golden result and winner-by labels.
                                MatchResultGoldenLabel.Visibility = MainWindow.pMainWindow.MatchResultGoldenLabel.Visibility;
                                MatchResultGoldenLabel.Text = MainWindow.pMainWindow.MatchResultGoldenLabel.Text;
                                WinnerByGoldenLabel.Visibility = MainWindow.pMainWindow.WinnerByGoldenLabel.Visibility;
                                WinnerByGoldenLabel.Text = MainWindow.pMainWindow.WinnerByGoldenLabel.Text;


                                // PARA golden match result, the same set as in the live branch.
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
                                // The golden winner name label's visibility is copied only in this
                                // branch; the live branch copies just its text and background.
                                lbl_WinnerName1Golden.Visibility = MainWindow.pMainWindow.lbl_WinnerName1Golden.Visibility;
                                lbl_WinnerName1Golden.Text = MainWindow.pMainWindow.lbl_WinnerName1Golden.Text;
                                lbl_WinnerName1Golden.Background = MainWindow.pMainWindow.lbl_WinnerName1Golden.Background;

                                // Per-side result statistics, the same set and order as in the
                                // live branch.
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

                                // Equipment is copied here and then replaced by the match-state
                                // test below. WPF renders only after Invoke returns, so only the
                                // value that test leaves reaches the screen.
                                Equipment.Visibility = MainWindow.pMainWindow.Equipment.Visibility;

                                // Offline icon and camp text and color; tbxiaxian is not copied in
                                // this branch.
                                Offline.Source = MainWindow.pMainWindow.Offline.Source;
                                camp.Text = MainWindow.pMainWindow.camp.Text;
                                camp.Foreground = MainWindow.pMainWindow.camp.Foreground;
                                // The same test as in the live branch: indicators follow the main
                                // window only while a match is running outside EndingRoundResults.
                                if (MainWindow.IsMatching && MainWindow.matchProcessContext.matchStateEnum != MatchStateEnum.EndingRoundResults)
                                {
                                    Equipment.Visibility = MainWindow.pMainWindow.Equipment.Visibility;
                                    SheBeiBuMu.Visibility = MainWindow.pMainWindow.SheBeiBuMu.Visibility;
                                }
                                else
                                {
                                    Equipment.Visibility = Visibility.Collapsed;
                                    SheBeiBuMu.Visibility = Visibility.Hidden;
                                }
                            }
                        }));
                }
                catch
                {

                }

                // The sleep runs outside Invoke, so the UI thread is free between passes. A pass
                // that ended in an exception still waits the full 200 ms before the next one.
                Thread.Sleep(200);
            }
        }
        /// <summary>
        /// Polls every 10 ms. It writes MainWindow.gameSecond to the clock as a float with two
        /// decimals (for example 59.5 shows as 59.50) and mirrors LblTimeOut. Exceptions are caught
        /// so the loop keeps going.
        /// </summary>
        private void showTime()
        {
            while (true)
            {
                try
                {
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        roundTimeLabel.Text = ((float)MainWindow.gameSecond).ToString("0.00");
                        LblTimeOut.Text = MainWindow.pMainWindow.LblTimeOut.Text;

                    }));
                }
                catch (Exception)
                {

                }
                Thread.Sleep(10);
            }
        }
        /// <summary>
        /// Selecting the last index and scrolling to the selected item keeps the newest entry
        /// visible; with 4 entries the index is 3. With no entries the index is -1, which clears
        /// the selection. The selection highlight also moves to the last entry on each pass.
        /// </summary>
        private void BlueScrollIntoViewToLastItem()
        {
            BlueAddScoreListView.SelectedIndex = BlueAddScoreListView.Items.Count - 1;  //选中最后一项
            BlueAddScoreListView.ScrollIntoView(BlueAddScoreListView.SelectedItem);
        }
        /// <summary>
        /// Same steps as the blue list, applied to the red list.
        /// </summary>
        private void RedScrollIntoViewToLastItem()
        {
            RedAddScoreListView.SelectedIndex = RedAddScoreListView.Items.Count - 1;  //选中最后一项
            RedAddScoreListView.ScrollIntoView(RedAddScoreListView.SelectedItem);
        }
    }
}
