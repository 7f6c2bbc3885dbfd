/*
 * Shows the end-of-match result and lets the operator confirm a winner and a win-by code. The
 * constructor fills the standard or PARA tie-break table, chosen by the MatchClassification
 * setting, and runs an automatic decision. That decision preselects a winner button, marks a
 * suggested win-by and, in most branches, announces ResultConfirmation to WT OVR through
 * MainWindow. A manual win-by click goes through ShowMessage; on OK it commits into the shared
 * MatchRoundRuleDetermineContext.matchResult, queues a database save and raises
 * sendFinalResultToMainWindow. It then posts to the OVR endpoints, sends the WT messages in a
 * fixed order and clears the per-match state on MainWindow. State is shared through static
 * MainWindow fields, the context singleton, and the temp_winner and temp_winby fields.
 * PointButton_Click opens a score-correction window instead, and this window closes after it.
 */
using SelreLin.Communication.OVR.Context;
using SelreLin.Data.Core.IDataService;
using SelreLin.Device;
using SelreLin.IMatchService;
using SelreLin.MatchService;
using SelreLin.Model.AppModel;
using SelreLin.Model.AppModel.WT.Enum;
using SelreLin.Model.EventModel;
using SelreLin.Untiy;
using SelreLin.Untiy.EventExt;
using SelreLin.Untiy.Enum;
using SelreLin.Untiy.JsonExt;
using SelreLin.Untiy.LogExt;
using SelreLin.Untiy.StateExt;
using SelreLin.Untiy.UtilsExt;
using Microsoft.Practices.Unity;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SelreLin.UI
{
    /// <summary>
    /// MatchResultWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MatchResultWindow : DMSkin.DMSkinWindow
    {
        /// <summary>
        /// Resolved from the container in the constructor and used by SaveToDB to store the
        /// detailed result row.
        /// </summary>
        private IMatchResultService matchResultService;
        /// <summary>
        /// Also resolved in the constructor; SaveToDB takes the id it returns to decide whether the
        /// detailed result is saved at all.
        /// </summary>
        private IPersonalMatchResult personalMatchResult;
        /// <summary>
        /// Used by InitStatusWithMatchFin to add the MATCH_FINISHED entry to the log parameter
        /// list.
        /// </summary>
        private IMatchPortPara matchPortPara;
        /// <summary>
        /// Holds the localized Blue, Red or tie label that a winner button set. It stays empty
        /// until a winner is chosen, ShowMessage refuses to confirm while it is empty, and
        /// CommitResult, ShowMessage and SaveToDB all compare or store it.
        /// </summary>
        public string temp_winner = "";
        /// <summary>
        /// Set in ShowMessage only after the operator presses OK. CommitResult and the background
        /// SaveToDB read it, so it must be assigned before CommitResult runs.
        /// </summary>
        public string temp_winby = "";
        /// <summary>
        /// Kept so PointButton_Click can build the score-correction window from the same container.
        /// </summary>
        private IUnityContainer _container;
        /// <summary>
        /// Handler signature for the final-result notification; CommitResult raises the event with
        /// an empty MyEventArgs after the result has been copied into matchResult.
        /// </summary>
        public delegate void SendFinalResultToMainWindow(object sender, MyEventArgs e);
        public event SendFinalResultToMainWindow sendFinalResultToMainWindow;   //定义事件

        System.Threading.Tasks.Task t = null;

        /// <summary>
        /// Runs the whole automatic part: resolves the services, applies the language, shows the
        /// main window's GameOver label, fills the tables, picks a decision path, resets and then
        /// sets the win-by highlight, hooks Closing and plays the sound. Any exception stops the
        /// rest of these steps and is only logged, so the window can open half filled.
        /// </summary>
        public MatchResultWindow(IUnityContainer container)
        {
            try
            {
                // Must come first, because every named control used below is created here.
                this.InitializeComponent();
                this.matchResultService = container.Resolve<IMatchResultService>();
                this.personalMatchResult = container.Resolve<IPersonalMatchResult>();
                this.matchPortPara = container.Resolve<IMatchPortPara>();
                this._container = container;
                // The language is applied before any TryFindResource lookup below, since all table
                // texts, headers and winner labels come from those resources.
                IOUtils.SetLanguage(IOUtils.GetVaule("CurrentLanguage"), this);
                // The label stays visible while this window is open; the Closing handler and
                // InitStatusWithMatchFin both collapse it again.
                MainWindow.pMainWindow.GameOverLabel.Visibility = System.Windows.Visibility.Visible;
                MainWindow.pMainWindow.GameOverLabel.Content = (string)this.TryFindResource("GameOver");
                //Challenge & answering-视频回看倒计时 
                MainWindow.pMainWindow.StopLast10sTimeBorderFlash();
                //进入比赛结果界面后-恢复回合时间显示样式
                MainWindow.pMainWindow.RecoverRoundTimeUI();

                // After golden point, the tie-break table is chosen by the MatchClassification
                // setting. "0" gives the standard table, "1" the PARA table, and any other value
                // shows neither table, though the winner logic still runs.
                if (MainWindow.IsGoldenMatchOver)
                {
                    //判断是3局(分两种情况：全程以总分计算局数,每局以局分0-1计算局数)和1局，均添加黄金积分赛三局的比分
                    NewGameConfig ngc = MatchRoundRuleDetermineContext.Instance.newMatchConfig;


                    if (AppSettingHelper.GetSettingString("MatchClassification") == "0")
                    {
                        // Only the panel is made visible here; its cells are filled further down
                        // under the same classification check.
                        GoldenMactchStackPanel.Visibility = Visibility.Visible;
                    }
                    else if (AppSettingHelper.GetSettingString("MatchClassification") == "1")
                    {
                        PARAJudgeGoldenMatchDraw.Visibility = Visibility.Visible;
                    }


                    // In total-score mode the third column shows rounds won. Otherwise it shows
                    // the round-score totals. The column header is swapped to match.
                    if (MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
                    {
                        RoundWinCount.Text = (string)this.TryFindResource("GoldenRoundWon");
                        WinRoundCountsBlueLabel.Text = Convert.ToString(MainWindow.blueWinRoundCount);
                        WinRoundCountsRedLabel.Text = Convert.ToString(MainWindow.redWinRoundCount);
                    }
                    else
                    {
                        RoundWinCount.Text = (string)this.TryFindResource("Score_MatchLog_pdf");
                        WinRoundCountsBlueLabel.Text = Convert.ToString(MainWindow.blueWinScores);
                        WinRoundCountsRedLabel.Text = Convert.ToString(MainWindow.redWinScores);
                    }
                    if (AppSettingHelper.GetSettingString("MatchClassification") == "0")
                    {


                        // Punch scores come straight from the match config; the standard golden
                        // decision compares these same values first.
                        PunchPointsBlueLabel.Text = Convert.ToString(ngc.BlueAthletes.AthletesScore.PunchScores);
                        PunchPointsRedLabel.Text = Convert.ToString(ngc.RedAthletes.AthletesScore.PunchScores);

                        // Golden-point hit counts kept by the context; DetermineGolden compares
                        // these second, after punch scores.
                        int Blue_Hit = MatchRoundRuleDetermineContext.Instance.GoldenBlueHitCount;
                        int Red_Hit = MatchRoundRuleDetermineContext.Instance.GoldenRedHitCount;

                        PssHitCountsBlueLabel.Text = Blue_Hit.ToString();
                        PssHitCountsRedLabel.Text = Red_Hit.ToString();
                        // Gam-jeom is shown crosswise, so the red cell gets blue's penalties and
                        // the blue cell gets red's. Each side's penalties count toward the
                        // opponent.
                        GamJeomRedLabel.Text = Convert.ToString(MatchRoundRuleDetermineContext.Instance.BlueGamJeomCounts + ngc.BlueAthletes.AthletesScore.GoldGamJeom);
                        GamJeomBlueLabel.Text = Convert.ToString(MatchRoundRuleDetermineContext.Instance.RedGamJeomCounts + ngc.RedAthletes.AthletesScore.GoldGamJeom);
                    }
                    else if (AppSettingHelper.GetSettingString("MatchClassification") == "1")
                    {
                        // PARA hits use the same golden hit counters as the standard table, and
                        // JudgeSuperiorityByPARA compares them first.
                        TbPARABlueHitsPoints.Text = MatchRoundRuleDetermineContext.Instance.GoldenBlueHitCount.ToString();
                        TbPARARedHitsPoints.Text = MatchRoundRuleDetermineContext.Instance.GoldenRedHitCount.ToString();

                        // The stored PARA scores are point totals. Dividing by the point value
                        // gives the number of techniques, for example a 2-point total of 6 shows
                        // as 3.
                        TbPARABlue2TechPoints.Text = (MainWindow.PARABlue2TechScore / 2).ToString();
                        TbPARARed2TechPoints.Text = (MainWindow.PARARed2TechScore / 2).ToString();

                        // Dividing by 1 leaves the value unchanged, so a 1-point total of 4 shows
                        // as 4.
                        TbPARABlue1TechPoints.Text = (MainWindow.PARABlue1TechScore / 1).ToString();
                        TbPARARed1TechPoints.Text = (MainWindow.PARARed1TechScore / 1).ToString();

                        // Body scores are also divided by 2 with integer division, so a body total
                        // of 4 shows as 2 and an odd total such as 5 also shows as 2.
                        TbPARABlueKickBodyPoints.Text = (MainWindow.PARABlueBodyScore / 2).ToString();
                        TbPARARedKickBodyPoints.Text = (MainWindow.PARARedBodyScore / 2).ToString();

                        // The PARA gam-jeom cells are crossed like the standard ones: the blue
                        // cell shows red's stored counts plus red's GoldGamJeom, and the red cell
                        // shows blue's.
                        TbPARABlueGamJeomPoints.Text = (MatchRoundRuleDetermineContext.Instance.RedGamJeomCounts + ngc.RedAthletes.AthletesScore.GoldGamJeom).ToString();
                        TbPARARedGamJeomPoints.Text = (MatchRoundRuleDetermineContext.Instance.BlueGamJeomCounts + ngc.BlueAthletes.AthletesScore.GoldGamJeom).ToString();

                        // Every PARA result cell starts as a tie. For PARA golden-point matches,
                        // PARAResultTableJudgeSuperiorityShow then puts the winner in the last
                        // cell only.
                        TbPARAHitsPointsResult.Text = this.TryFindResource("TieResult").ToString();
                        TbPARA2TechPointsResult.Text = this.TryFindResource("TieResult").ToString();
                        TbPARA1TechPointsResult.Text = this.TryFindResource("TieResult").ToString();
                        TbPARAKickBodyPointsResult.Text = this.TryFindResource("TieResult").ToString();
                        TbPARAGamJeomPointsResult.Text = this.TryFindResource("TieResult").ToString();
                    }


                    if (AppSettingHelper.GetSettingString("MatchClassification") == "0")
                    {
                        // The standard classification uses DetermineGolden whether or not
                        // IsGoldenMatch is set, so the standard order always applies here.
                        DetermineGolden();
                    }
                    else if (AppSettingHelper.GetSettingString("MatchClassification") == "1")
                    {
                        // PARA uses its own priority order (hits, 2-point, 1-point, body,
                        // gam-jeom) only for the golden point itself. A finished golden-point
                        // match falls back to the standard order.
                        if (MainWindow.IsGoldenMatch)
                        {
                            // JudgeSuperiorityByPARA must run first, because
                            // PARAResultTableJudgeSuperiorityShow reads the MainWindow.Winner
                            // value it leaves behind.
                            JudgeSuperiorityByPARA();
                            PARAResultTableJudgeSuperiorityShow();
                        }
                        else
                        {
                            DetermineGolden();
                        }
                    }

                }
                else
                {
                    // Both tables start hidden on the normal path; the equal-round-wins branch of
                    // DetermineWinnerAndWinBy can make one visible again.
                    GoldenMactchStackPanel.Visibility = Visibility.Collapsed;
                    PARAJudgeGoldenMatchDraw.Visibility = Visibility.Collapsed;
                    //判断胜者及胜利方式
                    DetermineWinnerAndWinBy();
                }
                // InitButtonColor clears any win-by highlight set by the decision methods. The
                // switch below then sets one highlight from the sentence state, so the state, not
                // the decision, sets the final colour.
                InitButtonColor();

                //修复 PTF,PTG,SUP win by没有选择
                if (MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
                {
                    // Only these four states set a highlight; any other state, such as
                    // AutomaticDecision, leaves all win-by buttons white after InitButtonColor.
                    switch (MainWindow.pMainWindow.sentenceStateEnum)
                    {
                        case SentenceStateEnum.GoldenMatch:
                            // Same highlight colour and white text as a manual click, so an
                            // automatic selection looks the same as an operator choice.
                            WinByGDPButton.Background = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#FFC400")));
                            WinByGDPButton.Foreground = new SolidColorBrush(Colors.White);
                            break;
                        case SentenceStateEnum.Time:
                            WinByPTGButton.Background = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#FFC400")));
                            WinByPTGButton.Foreground = new SolidColorBrush(Colors.White);
                            break;
                        case SentenceStateEnum.Sup:
                            WinBySUPButton.Background = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#FFC400")));
                            WinBySUPButton.Foreground = new SolidColorBrush(Colors.White);
                            break;
                        case SentenceStateEnum.Score:
                            WinByPTFButton.Background = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#FFC400")));
                            WinByPTFButton.Foreground = new SolidColorBrush(Colors.White);
                            break;
                    }

                }
                else
                {
                    //如果不是全程，这四种方式都为PTF
                    WinByPTFButton.Background = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#FFC400")));
                    WinByPTFButton.Foreground = new SolidColorBrush(Colors.White);
                }

                // Hooked after setup, so the GameOver label is hidden however the window closes:
                // after confirmation, after a score correction or by the operator closing it.
                this.Closing += MatchResultWindow_Closing;

                // The sound plays only after setup finishes. An exception earlier in the
                // constructor skips it, but the window still opens.
                DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.BeforeStart, true);
            }
            catch (Exception ex)
            {
                // Only logged; the window is not closed, and the remaining setup steps, including
                // the sound, are skipped.
                Log.Error(MatchException.GetError(ex));
            }
        }

        #region 优势判定

        /// <summary>
        /// 优势判定
        /// </summary>
        private void DetermineWinnerAndWinBy()
        {
            // The total-score flag is copied onto the match config first, because the
            // ngc.IsTotalScore checks below and in ShowMessage read that copy.
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.IsTotalScore = MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore;
            // Read after the flag copy above, so ngc.IsTotalScore reflects the round
            // configuration.
            NewGameConfig ngc = MatchRoundRuleDetermineContext.Instance.newMatchConfig;
            PointsRules pr = MatchRoundRuleDetermineContext.Instance.rulesPoints;
            // SUP is the score ceiling. Reaching it while the gap stays below the differential
            // still gives PTG.
            int SUP = Convert.ToInt32(pr.CellingScore);
            // Int32.Parse throws on a non-numeric DiffScore string; the exception reaches the
            // constructor's catch, which logs it and leaves the remaining setup undone.
            int DifferentialScore = Int32.Parse(pr.DiffScore);

            // Total-score mode judges by the athletes' overall scores; round-score mode, in the
            // else branch, judges by rounds won.
            if (ngc.IsTotalScore)
            {

                // In total-score golden point the higher score wins, and a level score selects
                // no winner.
                if (MainWindow.IsGoldenMatch)
                {
                    //判断加时赛 有效打击多（GDP）
                    if (ngc.BlueAthletes.AthletesScore.ToInt() > ngc.RedAthletes.AthletesScore.ToInt())
                    {

                        // Every automatic decision follows the same steps: select the winner
                        // button, mark the suggested win-by with the slip image, refresh the
                        // action position, set matchResultDecision and matchStatus, then send.
                        // Nothing is committed; the operator must still click a win-by button and
                        // confirm.
                        BlueWin_Click();
                        WinByGDPButton_Click();
                        MainWindow.pMainWindow.WTMatchActionPosition();
                        MainWindow.matchResultDecision = "GDP";
                        MainWindow.matchStatus = MatchAction.ResultConfirmation.ToString();
                        MainWindow.pMainWindow.SendOperationMatchResultToWTOVR();
                    }
                    else if (ngc.BlueAthletes.AthletesScore.ToInt() < ngc.RedAthletes.AthletesScore.ToInt())
                    {
                        // Mirror of the blue branch: red's higher golden-point total gives a GDP
                        // suggestion for red.
                        RedWinButton_Click();
                        WinByGDPButton_Click();
                        MainWindow.pMainWindow.WTMatchActionPosition();
                        MainWindow.matchResultDecision = "GDP";
                        MainWindow.matchStatus = MatchAction.ResultConfirmation.ToString();
                        MainWindow.pMainWindow.SendOperationMatchResultToWTOVR();
                    }

                }
                else
                {
                    //优势PUN
                    if (MatchRoundRuleDetermineContext.Instance.blueMaxGamJeomWin == true)
                    {
                        // PUN is checked before any score gap, so a maximum-gam-jeom win is
                        // suggested even when the opponent leads by the differential. The blue
                        // flag is tested first.
                        BlueWin_Click();
                        WinByPUNButton_Click();
                        MainWindow.pMainWindow.WTMatchActionPosition();
                        MainWindow.matchResultDecision = "PUN";
                        MainWindow.matchStatus = MatchAction.ResultConfirmation.ToString();
                        MainWindow.pMainWindow.SendOperationMatchResultToWTOVR();


                    }
                    else if (MatchRoundRuleDetermineContext.Instance.redMaxGamJeomWin == true)
                    {
                        // Red's maximum-gam-jeom flag is tested only when blue's is not set.
                        RedWinButton_Click();
                        WinByPUNButton_Click();
                        MainWindow.pMainWindow.WTMatchActionPosition();
                        MainWindow.matchResultDecision = "PUN";
                        MainWindow.matchStatus = MatchAction.ResultConfirmation.ToString();
                        MainWindow.pMainWindow.SendOperationMatchResultToWTOVR();


                    }
                    else if ((ngc.BlueAthletes.AthletesScore.ToInt() - ngc.RedAthletes.AthletesScore.ToInt()) >= DifferentialScore)         //判断分差优势 
                    {


                        // Gap example: with DiffScore 12, blue 20 and red 8 give 20 - 8 = 12,
                        // which meets 12, so blue gets PTG.
                        BlueWin_Click();
                        WinByPTGButton_Click();
                        MainWindow.pMainWindow.WTMatchActionPosition();
                        MainWindow.matchResultDecision = "PTG";
                        MainWindow.matchStatus = MatchAction.ResultConfirmation.ToString();
                        MainWindow.pMainWindow.SendOperationMatchResultToWTOVR();
                    }
                    else if ((ngc.RedAthletes.AthletesScore.ToInt() - ngc.BlueAthletes.AthletesScore.ToInt()) >= DifferentialScore)    //判断分差优势
                    {

                        // Same gap test from red's side; for example red 15 and blue 3 with
                        // DiffScore 12 gives red PTG.
                        RedWinButton_Click();
                        WinByPTGButton_Click();
                        MainWindow.pMainWindow.WTMatchActionPosition();
                        MainWindow.matchResultDecision = "PTG";
                        MainWindow.matchStatus = MatchAction.ResultConfirmation.ToString();
                        MainWindow.pMainWindow.SendOperationMatchResultToWTOVR();
                    }
                    else
                    {
                        // Ceiling example: with a CellingScore of 30, blue 30 against red 25 gives
                        // a gap of only 5, yet blue reaches the ceiling and gets PTG. Blue's
                        // ceiling check runs first.
                        if (ngc.BlueAthletes.AthletesScore.ToInt() >= SUP)
                        {
                            BlueWin_Click();
                            WinByPTGButton_Click();
                            MainWindow.pMainWindow.WTMatchActionPosition();
                            MainWindow.matchResultDecision = "PTG";
                            MainWindow.matchStatus = MatchAction.ResultConfirmation.ToString();
                            MainWindow.pMainWindow.SendOperationMatchResultToWTOVR();

                        }
                        else
                        {
                            // Red's ceiling check runs only when blue is below the ceiling.
                            if (ngc.RedAthletes.AthletesScore.ToInt() >= SUP)
                            {
                                RedWinButton_Click();
                                WinByPTGButton_Click();
                                MainWindow.pMainWindow.WTMatchActionPosition();
                                MainWindow.matchResultDecision = "PTG";
                                MainWindow.matchStatus = MatchAction.ResultConfirmation.ToString();
                                MainWindow.pMainWindow.SendOperationMatchResultToWTOVR();

                            }
                            else
                            {
                                // Equal total scores with no other condition select no winner, and
                                // the operator must choose.
                                if (ngc.BlueAthletes.AthletesScore.ToInt() > ngc.RedAthletes.AthletesScore.ToInt())
                                {
                                    // A plain lead with no gap, ceiling or penalty condition is
                                    // PTF; for example 10 against 7 suggests blue by PTF.
                                    BlueWin_Click();
                                    WinByPTFButton_Click();
                                    MainWindow.pMainWindow.WTMatchActionPosition();
                                    MainWindow.matchResultDecision = "PTF";
                                    MainWindow.matchStatus = MatchAction.ResultConfirmation.ToString();
                                    MainWindow.pMainWindow.SendOperationMatchResultToWTOVR();

                                }
                                else if (ngc.BlueAthletes.AthletesScore.ToInt() < ngc.RedAthletes.AthletesScore.ToInt())
                                {
                                    RedWinButton_Click();
                                    WinByPTFButton_Click();
                                    MainWindow.pMainWindow.WTMatchActionPosition();
                                    MainWindow.matchResultDecision = "PTF";
                                    MainWindow.matchStatus = MatchAction.ResultConfirmation.ToString();
                                    MainWindow.pMainWindow.SendOperationMatchResultToWTOVR();


                                }
                            }
                        }
                    }
                }
            }
            else
            {

                //局分0-1得分，加时赛判定GDP,小于2局获胜，y胜[1局比赛取（总分和/1）小于2局盘点]
                if (MainWindow.IsGoldenMatch)
                {
                    // In round-score golden point the athlete score counts rounds. Two or more
                    // means a GDP win. Exactly one, with unequal counts, is PTF. These branches
                    // return early and send no OVR message.
                    if (ngc.BlueAthletes.AthletesScore.ToInt() >= 2)
                    {
                        BlueWin_Click();
                        WinByGDPButton_Click();
                        return;
                    }
                    else if (ngc.RedAthletes.AthletesScore.ToInt() >= 2)
                    {
                        RedWinButton_Click();
                        WinByGDPButton_Click();
                        return;
                    }

                    // Equal round counts, such as 0-0 or 1-1, skip this block and fall through to
                    // the round-win comparison below, which does send to OVR.
                    if (ngc.BlueAthletes.AthletesScore.ToInt() != ngc.RedAthletes.AthletesScore.ToInt())
                    {
                        if (ngc.BlueAthletes.AthletesScore.ToInt() == 1)
                        {
                            BlueWin_Click();
                            WinByPTFButton_Click();
                            return;
                        }
                        else if (ngc.RedAthletes.AthletesScore.ToInt() == 1)
                        {
                            RedWinButton_Click();
                            WinByPTFButton_Click();
                            return;
                        }
                    }//如果双方局分相同则比两局，再相同就打开加时赛
                }
                //局分0-1得分，胜
                if (MainWindow.blueWinRoundCount > MainWindow.redWinRoundCount)
                {
                    // Round wins decide first in round-score mode; for example 2 rounds against 1
                    // suggests blue by PTF.
                    BlueWin_Click();
                    WinByPTFButton_Click();
                    MainWindow.pMainWindow.WTMatchActionPosition();
                    MainWindow.matchResultDecision = "PTF";
                    MainWindow.matchStatus = MatchAction.ResultConfirmation.ToString();
                    MainWindow.pMainWindow.SendOperationMatchResultToWTOVR();
                }
                else if (MainWindow.blueWinRoundCount < MainWindow.redWinRoundCount)
                {
                    RedWinButton_Click();
                    WinByPTFButton_Click();
                    MainWindow.pMainWindow.WTMatchActionPosition();
                    MainWindow.matchResultDecision = "PTF";
                    MainWindow.matchStatus = MatchAction.ResultConfirmation.ToString();
                    MainWindow.pMainWindow.SendOperationMatchResultToWTOVR();
                }
                else//局分相同比总分
                {

                    // With equal round wins, the tables fill from the per-round lists and the
                    // tie-break runs through hits, then technical points, then gam-jeom, each
                    // giving SUP.
                    if (AppSettingHelper.GetSettingString("MatchClassification") == "0")
                    {
                        // In this tie path the standard table cells show other data than in golden
                        // point: the punch cell shows round wins, the hit cell shows summed round
                        // scores, and the third column shows summed technical scores.
                        GoldenMactchStackPanel.Visibility = Visibility.Visible;
                        PunchPointsBlueLabel.Text = MainWindow.blueWinRoundCount.ToString();
                        // Sums ToInt over blue's per-round records; the first tie-break below
                        // compares exactly this total.
                        PssHitCountsBlueLabel.Text = MatchRoundRuleDetermineContext.Instance.blueList.Sum(r => r.ToInt()).ToString();
                        WinRoundCountsBlueLabel.Text = MatchRoundRuleDetermineContext.Instance.blueList.Sum(r => r.BodyTechSocres + r.HeadTechScores + r.techPoints).ToString();
                        // These are opponent penalties: the blue cell totals red's gam-jeom.
                        GamJeomBlueLabel.Text = MatchRoundRuleDetermineContext.Instance.redList.Sum(r => r.GamJeomCount).ToString();

                        PunchPointsRedLabel.Text = MainWindow.redWinRoundCount.ToString();
                        PssHitCountsRedLabel.Text = MatchRoundRuleDetermineContext.Instance.redList.Sum(r => r.ToInt()).ToString();
                        WinRoundCountsRedLabel.Text = MatchRoundRuleDetermineContext.Instance.redList.Sum(r => r.BodyTechSocres + r.HeadTechScores + r.techPoints).ToString();
                        GamJeomRedLabel.Text = MatchRoundRuleDetermineContext.Instance.blueList.Sum(r => r.GamJeomCount).ToString();
                        // SetResourceReference keeps the label tied to the resource, so it follows
                        // a later language change, unlike the plain Text assignments used
                        // elsewhere.
                        PunchPointsResultLabel.SetResourceReference(TextBlock.TextProperty, "CountRoundTie");
                    }
                    else if (AppSettingHelper.GetSettingString("MatchClassification") == "1")
                    {
                        PARAJudgeGoldenMatchDraw.Visibility = Visibility.Visible;
                        // Refers to the same context object as ngc; the values written below match
                        // those in the constructor's PARA golden-point block.
                        NewGameConfig ngc1 = MatchRoundRuleDetermineContext.Instance.newMatchConfig;

                        // Filled the same way as in the constructor's PARA golden-point case, from
                        // the golden hit counts and the MainWindow technique totals.
                        TbPARABlueHitsPoints.Text = MatchRoundRuleDetermineContext.Instance.GoldenBlueHitCount.ToString();
                        TbPARARedHitsPoints.Text = MatchRoundRuleDetermineContext.Instance.GoldenRedHitCount.ToString();

                        TbPARABlue2TechPoints.Text = (MainWindow.PARABlue2TechScore / 2).ToString();
                        TbPARARed2TechPoints.Text = (MainWindow.PARARed2TechScore / 2).ToString();

                        TbPARABlue1TechPoints.Text = (MainWindow.PARABlue1TechScore / 1).ToString();
                        TbPARARed1TechPoints.Text = (MainWindow.PARARed1TechScore / 1).ToString();

                        TbPARABlueKickBodyPoints.Text = (MainWindow.PARABlueBodyScore / 2).ToString();
                        TbPARARedKickBodyPoints.Text = (MainWindow.PARARedBodyScore / 2).ToString();

                        TbPARABlueGamJeomPoints.Text = (MatchRoundRuleDetermineContext.Instance.RedGamJeomCounts + ngc1.RedAthletes.AthletesScore.GoldGamJeom).ToString();
                        TbPARARedGamJeomPoints.Text = (MatchRoundRuleDetermineContext.Instance.BlueGamJeomCounts + ngc1.BlueAthletes.AthletesScore.GoldGamJeom).ToString();

                        // These PARA cells keep the tie text in this path, because the tie-breaks
                        // below write only the standard table's result labels.
                        TbPARAHitsPointsResult.Text = this.TryFindResource("TieResult").ToString();
                        TbPARA2TechPointsResult.Text = this.TryFindResource("TieResult").ToString();
                        TbPARA1TechPointsResult.Text = this.TryFindResource("TieResult").ToString();
                        TbPARAKickBodyPointsResult.Text = this.TryFindResource("TieResult").ToString();
                        TbPARAGamJeomPointsResult.Text = this.TryFindResource("TieResult").ToString();
                    }
                    // The sentence state is set to Sup before any winner is found, so even a full
                    // tie gets the SUP highlight.
                    MainWindow.pMainWindow.sentenceStateEnum = SentenceStateEnum.Sup;

                    // Summed round scores decide first; for example round scores 5 and 3 (total 8)
                    // against 4 and 3 (total 7) give blue SUP.
                    if (MatchRoundRuleDetermineContext.Instance.blueList.Sum(r => r.ToInt()) > MatchRoundRuleDetermineContext.Instance.redList.Sum(r => r.ToInt()))
                    {
                        // A fixed literal label is written here, not a resource lookup, so this
                        // cell does not follow the interface language as the DetermineGolden cells
                        // do.
                        PssHitCountsResultLabel.Text = "青方胜";
                        BlueWin_Click();
                        WinBySUPButton_Click();
                        MainWindow.pMainWindow.WTMatchActionPosition();
                        MainWindow.matchResultDecision = "SUP";
                        MainWindow.matchStatus = MatchAction.ResultConfirmation.ToString();
                        MainWindow.pMainWindow.SendOperationMatchResultToWTOVR();
                    }
                    else if (MatchRoundRuleDetermineContext.Instance.blueList.Sum(r => r.ToInt()) < MatchRoundRuleDetermineContext.Instance.redList.Sum(r => r.ToInt()))
                    {
                        // Same fixed literal style for red's win on summed round scores.
                        PssHitCountsResultLabel.Text = "红方胜";
                        RedWinButton_Click();
                        WinBySUPButton_Click();
                        MainWindow.pMainWindow.WTMatchActionPosition();
                        MainWindow.matchResultDecision = "SUP";
                        MainWindow.matchStatus = MatchAction.ResultConfirmation.ToString();
                        MainWindow.pMainWindow.SendOperationMatchResultToWTOVR();
                    }
                    else
                    {
                        //两局打击数相加，相同比赛得分
                        PssHitCountsResultLabel.SetResourceReference(TextBlock.TextProperty, "CountRoundTie");
                        // The second tie-break sums BodyTechSocres, HeadTechScores and techPoints
                        // over each side's rounds; for example 6 against 4 gives blue SUP.
                        if (MatchRoundRuleDetermineContext.Instance.blueList.Sum(r => r.BodyTechSocres + r.HeadTechScores + r.techPoints) > MatchRoundRuleDetermineContext.Instance.redList.Sum(r => r.BodyTechSocres + r.HeadTechScores + r.techPoints))
                        {
                            WinRoundCountsResultLabel.Text = "青方胜";
                            BlueWin_Click();
                            WinBySUPButton_Click();
                            MainWindow.pMainWindow.WTMatchActionPosition();
                            MainWindow.matchResultDecision = "SUP";
                            MainWindow.matchStatus = MatchAction.ResultConfirmation.ToString();
                            MainWindow.pMainWindow.SendOperationMatchResultToWTOVR();
                        }
                        else if (MatchRoundRuleDetermineContext.Instance.blueList.Sum(r => r.BodyTechSocres + r.HeadTechScores + r.techPoints) < MatchRoundRuleDetermineContext.Instance.redList.Sum(r => r.BodyTechSocres + r.HeadTechScores + r.techPoints))
                        {
                            WinRoundCountsResultLabel.Text = "红方胜";
                            RedWinButton_Click();
                            WinBySUPButton_Click();
                            MainWindow.pMainWindow.WTMatchActionPosition();
                            MainWindow.matchResultDecision = "SUP";
                            MainWindow.matchStatus = MatchAction.ResultConfirmation.ToString();
                            MainWindow.pMainWindow.SendOperationMatchResultToWTOVR();
                        }
                        else
                        {
                            // The technical step is marked as tied before the gam-jeom totals are
                            // compared.
                            WinRoundCountsResultLabel.SetResourceReference(TextBlock.TextProperty, "CountRoundTie");
                            // A side with more gam-jeom counts wins here. These counts come from
                            // the opponent's penalties, matching the crossed columns.
                            if (MatchRoundRuleDetermineContext.Instance.blueList.Sum(r => r.GamJeomCount) > MatchRoundRuleDetermineContext.Instance.redList.Sum(r => r.GamJeomCount))
                            {
                                GamJeomResultLabel.Text = "青方胜";
                                BlueWin_Click();
                                WinBySUPButton_Click();
                                MainWindow.pMainWindow.WTMatchActionPosition();
                                MainWindow.matchResultDecision = "SUP";
                                MainWindow.matchStatus = MatchAction.ResultConfirmation.ToString();
                                MainWindow.pMainWindow.SendOperationMatchResultToWTOVR();
                            }
                            else if (MatchRoundRuleDetermineContext.Instance.blueList.Sum(r => r.GamJeomCount) < MatchRoundRuleDetermineContext.Instance.redList.Sum(r => r.GamJeomCount))
                            {
                                // If the gam-jeom totals are also equal, neither branch runs:
                                // GamJeomResultLabel keeps its text, no winner button is selected
                                // and no OVR message is sent.
                                GamJeomResultLabel.Text = "红方胜";
                                RedWinButton_Click();
                                WinBySUPButton_Click();
                                MainWindow.pMainWindow.WTMatchActionPosition();
                                MainWindow.matchResultDecision = "SUP";
                                MainWindow.matchStatus = MatchAction.ResultConfirmation.ToString();
                                MainWindow.pMainWindow.SendOperationMatchResultToWTOVR();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 加时赛胜负判定
        /// </summary>
        private void DetermineGolden()
        {

           
            // Copied as in DetermineWinnerAndWinBy so ngc.IsTotalScore is current; ShowMessage
            // later reads that copy when it builds the OVR messages.
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.IsTotalScore = MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore;

            NewGameConfig ngc = MatchRoundRuleDetermineContext.Instance.newMatchConfig;
            PointsRules pr = MatchRoundRuleDetermineContext.Instance.rulesPoints;
            int SUP = Convert.ToInt32(pr.CellingScore);            //分差获胜得分数 加时赛
            // Standard golden-point order: punch score, then golden hits, then rounds or round
            // scores, then gam-jeom. A tie at each step writes the tie text to MainWindow.Winner
            // before the next step.
            if (Convert.ToInt32(ngc.BlueAthletes.AthletesScore.PunchScores) != Convert.ToInt32(ngc.RedAthletes.AthletesScore.PunchScores))
            {
                // Punch scores are compared as integers; for example 3 against 1 selects blue.
                // This method selects only a winner button and sends nothing to OVR, so the win-by
                // highlight comes from the constructor's switch on the sentence state.
                if (Convert.ToInt32(ngc.BlueAthletes.AthletesScore.PunchScores) > Convert.ToInt32(ngc.RedAthletes.AthletesScore.PunchScores))
                {
                    BlueWin_Click();
                    // Result cells use localized resource texts, unlike the fixed literals in
                    // DetermineWinnerAndWinBy.
                    PunchPointsResultLabel.Text = (string)this.TryFindResource("BlueWinResult");

                }
                else
                {
                    RedWinButton_Click();
                    PunchPointsResultLabel.Text = (string)this.TryFindResource("RedWinResult");

                }
            }
            else
            {
                PunchPointsResultLabel.Text = (string)this.TryFindResource("TieResult");
                // MainWindow.Winner holds the tie text while a step is tied; a later deciding step
                // overwrites it through BlueWin_Click or RedWinButton_Click.
                MainWindow.Winner = (string)this.TryFindResource("TieResult");
                // Golden-point hit counts are the second step, used only when punch scores are
                // equal; for example 4 hits against 2 selects blue.
                int Blue_Hit = MatchRoundRuleDetermineContext.Instance.GoldenBlueHitCount;
                int Red_Hit = MatchRoundRuleDetermineContext.Instance.GoldenRedHitCount;
                if (Blue_Hit != Red_Hit)
                {

                    if (Blue_Hit > Red_Hit)
                    {
                        BlueWin_Click();
                        PssHitCountsResultLabel.Text = (string)this.TryFindResource("BlueWinResult");
                    }
                    else
                    {
                        RedWinButton_Click();
                        PssHitCountsResultLabel.Text = (string)this.TryFindResource("RedWinResult");
                    }
                }
                else
                {
                    PssHitCountsResultLabel.Text = (string)this.TryFindResource("TieResult");
                    MainWindow.Winner = (string)this.TryFindResource("TieResult");
                    // The third step compares rounds won in total-score mode and round-score
                    // totals otherwise, matching the column header the constructor chose.
                    if (MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
                    {
                        // Only the round-count step returns early. The other winning branches fall
                        // through with nothing left to run.
                        if (MainWindow.blueWinRoundCount != MainWindow.redWinRoundCount)
                        {
                            if (MainWindow.blueWinRoundCount > MainWindow.redWinRoundCount)
                            {
                                BlueWin_Click();
                                WinRoundCountsResultLabel.Text = (string)this.TryFindResource("BlueWinResult");
                                return;
                            }
                            else
                            {
                                RedWinButton_Click();
                                WinRoundCountsResultLabel.Text = (string)this.TryFindResource("RedWinResult");
                                return;
                            }
                        }                                                                                   
                        else
                        {
                            WinRoundCountsResultLabel.Text = (string)this.TryFindResource("TieResult");
                            MainWindow.Winner = (string)this.TryFindResource("TieResult");
                        }
                    }
                    else
                    {
                        // Round-score mode compares the summed round scores; for example 3 against
                        // 2 selects blue.
                        if (MainWindow.blueWinScores != MainWindow.redWinScores)
                        {
                            if (MainWindow.blueWinScores > MainWindow.redWinScores)
                            {
                                BlueWin_Click();
                                WinRoundCountsResultLabel.Text = (string)this.TryFindResource("BlueWinResult");
                                return;
                            }
                            else
                            {
                                RedWinButton_Click();
                                WinRoundCountsResultLabel.Text = (string)this.TryFindResource("RedWinResult");
                                return;
                            }
                        }
                        else
                        {
                            WinRoundCountsResultLabel.Text = (string)this.TryFindResource("TieResult");
                            MainWindow.Winner = (string)this.TryFindResource("TieResult");
                        }
                    }
                    
                    // This compares the stored counts plus GamJeom. The displayed table uses
                    // GoldGamJeom, so the shown and decided numbers can differ.
                    if (Convert.ToInt32((MatchRoundRuleDetermineContext.Instance.BlueGamJeomCounts + ngc.BlueAthletes.AthletesScore.GamJeom)) != Convert.ToInt32((MatchRoundRuleDetermineContext.Instance.RedGamJeomCounts + ngc.RedAthletes.AthletesScore.GamJeom)))
                    {
                        // A higher sum picks that side; for example stored counts 2 plus GamJeom 1
                        // (3) against 1 plus 0 (1) selects blue.
                        if (Convert.ToInt32((MatchRoundRuleDetermineContext.Instance.BlueGamJeomCounts + ngc.BlueAthletes.AthletesScore.GamJeom)) > Convert.ToInt32((MatchRoundRuleDetermineContext.Instance.RedGamJeomCounts + ngc.RedAthletes.AthletesScore.GamJeom)))
                        {

                            BlueWin_Click();
                            GamJeomResultLabel.Text = (string)this.TryFindResource("BlueWinResult");

                        }
                        else
                        {
                            RedWinButton_Click();
                            GamJeomResultLabel.Text = (string)this.TryFindResource("RedWinResult");


                        }
                    }
                    else
                    {
                        // In a full tie MainWindow.Winner ends as the tie text, but temp_winner
                        // keeps its initial empty value, so ShowMessage refuses confirmation until
                        // the operator picks a winner.
                        GamJeomResultLabel.Text = (string)this.TryFindResource("TieResult");
                        MainWindow.Winner = (string)this.TryFindResource("TieResult");
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Hides the main window's GameOver label whenever this window closes, whether or not a
        /// result was confirmed.
        /// </summary>
        private void MatchResultWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            MainWindow.pMainWindow.GameOverLabel.Visibility = System.Windows.Visibility.Collapsed;
        }

        #region 按钮按击效果
        /// <summary>
        /// Resets the three winner buttons before one is highlighted; the tie button needs only its
        /// background reset, because its handler changes only the background.
        /// </summary>
        private void InitWinnerButtonBackground()
        {
            BlueWinButton1.Background = new SolidColorBrush(Colors.White);
            BlueWinButton1.Foreground = new SolidColorBrush(Colors.Black);
            RedWinButton1.Background = new SolidColorBrush(Colors.White);
            RedWinButton1.Foreground = new SolidColorBrush(Colors.Black);
            TieWinButton1.Background = new SolidColorBrush(Colors.White);
        }
        /// <summary>
        /// Builds an ImageBrush over a relative image path. If loading throws, the error is logged
        /// and the brush is returned without an image, or null if the brush itself could not be
        /// created.
        /// </summary>
        private ImageBrush BlueSelectBackground()
        {
            ImageBrush brush = null;
            try
            {
                brush = new ImageBrush();
                brush.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri("Images/result_blue-click.png", UriKind.Relative));
            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
            }

            return brush;
        }
        /// <summary>
        /// Same pattern as BlueSelectBackground with the red image.
        /// </summary>
        private ImageBrush RedSelectBackground()
        {
            ImageBrush brush = null;
            try
            {
                brush = new ImageBrush();
                brush.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri("Images/result_red-click.png", UriKind.Relative));
            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
            }
            return brush;
        }
        /// <summary>
        /// Same pattern with the neutral button image.
        /// </summary>
        private ImageBrush TieSelectBackground()
        {
            ImageBrush brush = null;
            try
            {
                brush = new ImageBrush();
                brush.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri("Images/result_Btn-Click.png", UriKind.Relative));
            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
            }
            return brush;
        }
        /// <summary>
        /// 选择胜利方
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BlueWin_Click(object sender, RoutedEventArgs e)
        {
            // Sets temp_winner and MainWindow.Winner to the localized Blue resource, which
            // CommitResult and the round-credit checks in ShowMessage compare against, then
            // enables every win-by button.
            InitWinnerButtonBackground();
            temp_winner = (string)this.TryFindResource("Blue");
            MainWindow.Winner = (string)this.TryFindResource("Blue");
            BlueWinButton1.Background = new SolidColorBrush(Colors.Blue);
            BlueWinButton1.Foreground = new SolidColorBrush(Colors.White);
            WinByButtonStatus(true);
        }

        /// <summary>
        /// This overload serves the automatic decisions. Its body matches the click handler.
        /// </summary>
        public void BlueWin_Click()
        {
            InitWinnerButtonBackground();
            temp_winner = (string)this.TryFindResource("Blue");
            MainWindow.Winner = (string)this.TryFindResource("Blue");
            BlueWinButton1.Background = new SolidColorBrush(Colors.Blue);
            BlueWinButton1.Foreground = new SolidColorBrush(Colors.White);
            WinByButtonStatus(true);
        }

        /// <summary>
        /// The tie text stored here is what CommitResult maps to "TIE"; the button turns yellow and
        /// the win-by buttons are enabled so a tie can be confirmed.
        /// </summary>
        private void TieWinButton_Click(object sender, RoutedEventArgs e)
        {
            InitWinnerButtonBackground();
            temp_winner = (string)this.TryFindResource("TieResult");
            MainWindow.Winner = (string)this.TryFindResource("TieResult");
            TieWinButton1.Background = new SolidColorBrush(Colors.Yellow);
            WinByButtonStatus(true);
        }

        /// <summary>
        /// Same steps as the blue handler with the Red resource; the colour is set before the text,
        /// which does not change the outcome.
        /// </summary>
        private void RedWinButton_Click(object sender, RoutedEventArgs e)
        {
            InitWinnerButtonBackground();
            RedWinButton1.Background = new SolidColorBrush(Colors.Red);
            RedWinButton1.Foreground = new SolidColorBrush(Colors.White);
            temp_winner = (string)this.TryFindResource("Red");
            MainWindow.Winner = (string)this.TryFindResource("Red");
            WinByButtonStatus(true);
        }
        /// <summary>
        /// 比赛得分条件非常见类型禁用输赢选择按钮
        /// </summary>
        /// <param name="status"></param>
        private void WinByButtonStatus(bool status)
        {
            // Every call here passes true, so selecting a winner enables all nine win-by buttons.
            WinByDQBButton.IsEnabled = status;
            WinByDSQButton.IsEnabled = status;
            WinByGDPButton.IsEnabled = status;
            WinByPTFButton.IsEnabled = status;
            WinByPTGButton.IsEnabled = status;
            WinByPUNButton.IsEnabled = status;
            WinByRSCButton.IsEnabled = status;
            WinBySUPButton.IsEnabled = status;
            WinByWDRButton.IsEnabled = status;
        }

        /// <summary>
        /// 红方获胜
        /// </summary>
        private void RedWinButton_Click()
        {
            // Used by the automatic decisions; it does the same as the red click handler without
            // needing event arguments.
            InitWinnerButtonBackground();
            RedWinButton1.Background = new SolidColorBrush(Colors.Red);
            RedWinButton1.Foreground = new SolidColorBrush(Colors.White);
            temp_winner = (string)this.TryFindResource("Red");
            MainWindow.Winner = (string)this.TryFindResource("Red");
            WinByButtonStatus(true);
        }
        /// <summary>
        /// Turns all nine win-by buttons white with black text, which also removes any slip-image
        /// suggestion. Failures are logged at Info level, not Error.
        /// </summary>
        private void InitButtonColor()
        {
            try
            {
                WinByRSCButton.Background = new SolidColorBrush(Colors.White);
                WinByRSCButton.Foreground = new SolidColorBrush(Colors.Black);
                WinByPTFButton.Background = new SolidColorBrush(Colors.White);
                WinByPTFButton.Foreground = new SolidColorBrush(Colors.Black);
                WinByPTGButton.Background = new SolidColorBrush(Colors.White);
                WinByPTGButton.Foreground = new SolidColorBrush(Colors.Black);
                WinByGDPButton.Background = new SolidColorBrush(Colors.White);
                WinByGDPButton.Foreground = new SolidColorBrush(Colors.Black);
                WinBySUPButton.Background = new SolidColorBrush(Colors.White);
                WinBySUPButton.Foreground = new SolidColorBrush(Colors.Black);
                WinByWDRButton.Background = new SolidColorBrush(Colors.White);
                WinByWDRButton.Foreground = new SolidColorBrush(Colors.Black);
                WinByDSQButton.Background = new SolidColorBrush(Colors.White);
                WinByDSQButton.Foreground = new SolidColorBrush(Colors.Black);
                WinByPUNButton.Background = new SolidColorBrush(Colors.White);
                WinByPUNButton.Foreground = new SolidColorBrush(Colors.Black);
                WinByDQBButton.Background = new SolidColorBrush(Colors.White);
                WinByDQBButton.Foreground = new SolidColorBrush(Colors.Black);
            }
            catch (Exception ex)
            {
                Log.Info(MatchException.GetError(ex));
            }
        }
        /// <summary>
        /// Each manual win-by handler clears the highlights, highlights its own button and passes
        /// temp_winner with its code to ShowMessage. The highlight stays even if the operator
        /// cancels or no winner is selected.
        /// </summary>
        private void WinByRSCButton_Click(object sender, RoutedEventArgs e)
        {
            InitButtonColor();
            try
            {
                WinByRSCButton.Background = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#FFC400")));
                WinByRSCButton.Foreground = new SolidColorBrush(Colors.White);
                ShowMessage(temp_winner, "RSC");
            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
            }
        }
        /// <summary>
        /// Manual PTF: the highlight is set first, then ShowMessage asks for confirmation with code
        /// "PTF".
        /// </summary>
        private void WinByPTFButton_Click(object sender, RoutedEventArgs e)
        {
            InitButtonColor();
            try
            {
                WinByPTFButton.Background = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#FFC400")));
                WinByPTFButton.Foreground = new SolidColorBrush(Colors.White);
                ShowMessage(temp_winner, "PTF");
            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
            }
        }

        /// <summary>
        /// The automatic versions mark the suggestion with an image and open no confirmation. Only
        /// an operator click on a win-by button saves the result.
        /// </summary>
        private void WinByPTFButton_Click()
        {
            // The automatic version sets only the background to the slip image; the foreground
            // stays black from InitButtonColor.
            InitButtonColor();
            try
            {
                ImageBrush brush = new ImageBrush();
                brush.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri("Images/result_Btn-slip.png", UriKind.Relative));
                WinByPTFButton.Background = brush;

            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
            }
        }

        /// <summary>
        /// Automatic PTG suggestion, marked with the same slip image as PTF and GDP.
        /// </summary>
        private void WinByPTGButton_Click()
        {
            InitButtonColor();
            try
            {
                ImageBrush brush = new ImageBrush();
                brush.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri("Images/result_Btn-slip.png", UriKind.Relative));
                WinByPTGButton.Background = brush;
            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
            }
        }
        /// <summary>
        /// Manual PTG also clears two pending flags on the main window before the confirmation
        /// dialog opens.
        /// </summary>
        private void WinByPTGButton_Click(object sender, RoutedEventArgs e)
        {
            InitButtonColor();
            try
            {
                WinByPTGButton.Background = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#FFC400")));
                WinByPTGButton.Foreground = new SolidColorBrush(Colors.White);
                // Choosing PTG by hand clears the main window's pending gap and maximum-score
                // prompts.
                MainWindow.pMainWindow.DifferentialMsgResult = false;
                MainWindow.pMainWindow.PARAMaximumAllowableScoreMsgResult = false;
                ShowMessage(temp_winner, "PTG");
            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
            }
        }
        /// <summary>
        /// Manual GDP confirmation with code "GDP".
        /// </summary>
        private void WinByGDPButton_Click(object sender, RoutedEventArgs e)
        {
            InitButtonColor();
            try
            {
                WinByGDPButton.Background = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#FFC400")));
                WinByGDPButton.Foreground = new SolidColorBrush(Colors.White);
                ShowMessage(temp_winner, "GDP");
            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
            }
        }

        /// <summary>
        /// Automatic GDP suggestion with the slip image, used by both golden-point decision paths.
        /// </summary>
        private void WinByGDPButton_Click()
        {
            InitButtonColor();
            try
            {
                ImageBrush brush = new ImageBrush();
                brush.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri("Images/result_Btn-slip.png", UriKind.Relative));
                WinByGDPButton.Background = brush;
            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
            }
        }

        /// <summary>
        /// Unlike the other automatic versions, this one uses the solid highlight colour and white
        /// text instead of the slip image, so a SUP suggestion looks like a manual selection.
        /// </summary>
        private void WinBySUPButton_Click()
        {
            InitButtonColor();
            try
            {
                WinBySUPButton.Background = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#FFC400")));
                WinBySUPButton.Foreground = new SolidColorBrush(Colors.White);
            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
            }
        }
        /// <summary>
        /// Manual SUP confirmation with code "SUP".
        /// </summary>
        private void WinBySUPButton_Click(object sender, RoutedEventArgs e)
        {


            InitButtonColor();
            try
            {
                WinBySUPButton.Background = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#FFC400")));
                WinBySUPButton.Foreground = new SolidColorBrush(Colors.White);
                ShowMessage(temp_winner, "SUP");
            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
            }
        }
        /// <summary>
        /// Manual WDR confirmation; WDR is one of the stoppage codes that credits the unfinished
        /// round in ShowMessage.
        /// </summary>
        private void WinByWDRButton_Click(object sender, RoutedEventArgs e)
        {
            InitButtonColor();
            try
            {
                WinByWDRButton.Background = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#FFC400")));
                WinByWDRButton.Foreground = new SolidColorBrush(Colors.White);
                ShowMessage(temp_winner, "WDR");
            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
            }
        }
        /// <summary>
        /// Manual DSQ confirmation; a DSQ result also adds the round-result confirmation sequence
        /// after closing.
        /// </summary>
        private void WinByDSQButton_Click(object sender, RoutedEventArgs e)
        {
            InitButtonColor();
            try
            {
                WinByDSQButton.Background = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#FFC400")));
                WinByDSQButton.Foreground = new SolidColorBrush(Colors.White);
                ShowMessage(temp_winner, "DSQ");
            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
            }
        }
        /// <summary>
        /// Manual PUN confirmation with code "PUN".
        /// </summary>
        private void WinByPUNButton_Click(object sender, RoutedEventArgs e)
        {
            InitButtonColor();
            try
            {
                WinByPUNButton.Background = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#FFC400")));
                WinByPUNButton.Foreground = new SolidColorBrush(Colors.White);
                ShowMessage(temp_winner, "PUN");
            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
            }
        }
        /// <summary>
        /// Automatic PUN suggestion, marked with the slip image when a maximum-gam-jeom flag is
        /// set.
        /// </summary>
        private void WinByPUNButton_Click()
        {
            InitButtonColor();
            try
            {
                ImageBrush brush = new ImageBrush();
                brush.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri("Images/result_Btn-slip.png", UriKind.Relative));
                WinByPUNButton.Background = brush;
            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
            }
        }

        /// <summary>
        /// Manual DQB confirmation; DQB is treated as a stoppage code for round credit.
        /// </summary>
        private void WinByDQBButton_Click(object sender, RoutedEventArgs e)
        {
            InitButtonColor();
            try
            {
                WinByDQBButton.Background = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#FFC400")));
                WinByDQBButton.Foreground = new SolidColorBrush(Colors.White);
                ShowMessage(temp_winner, "DQB");
            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
            }
        }

        /// <summary>
        /// Automatic DQB suggestion variant using the slip image.
        /// </summary>
        private void WinByDQBButton_Click()
        {
            InitButtonColor();
            try
            {
                ImageBrush brush = new ImageBrush();
                brush.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri("Images/result_Btn-slip.png", UriKind.Relative));
                WinByDQBButton.Background = brush;
            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
            }
        }

        /// <summary>
        /// 提示用户比赛结果选择是否正确
        /// </summary>
        /// <param name="winner"></param>
        /// <param name="winby"></param>
        private void ShowMessage(string winner, string winby)
        {
            // This checks the field rather than the parameter. Every caller passes temp_winner, so
            // with no winner the operator only gets a notice and nothing is saved.
            if (temp_winner == "" || temp_winner == null)
            {
                MessageBox.Show((string)this.TryFindResource("NoticeNoWinnerHasBeenSelectedPleaseChoose"));
                return;
            }

            MessageBoxResult result;
            if (winner == "" || winner == null)
            {
                result = MessageBox.Show((string)this.TryFindResource("NotSelectWinner"), (string)this.TryFindResource("Warning_MessageBox"), MessageBoxButton.OKCancel, MessageBoxImage.Warning);
            }
            else
            {
                // The prompt puts the CheckMatchResult text, the winner line and the win-by line
                // on separate rows, for example a check line, then the winner label followed by
                // Blue, then the win-by label followed by PTG.
                result = MessageBox.Show((string)this.TryFindResource("CheckMatchResult") + "\n" + (string)this.TryFindResource("MatchWinner_Result") + " " + winner + "\n" + (string)this.TryFindResource("MatchWinBy_Result") + winby, (string)this.TryFindResource("Tips"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
            }

            // Only OK commits; Cancel changes nothing, so the operator can pick another winner or
            // win-by and confirm again.
            if (result == MessageBoxResult.OK)
            {
                try
                {
                    // Console trace of the action position at each stage; it has no effect on the
                    // result.
                    Console.WriteLine("1111----" + MainWindow.matchActionPosition);
                    //比赛正常结束
                    MainWindow.IsMatching = false;

                    //保存到最近
                    SaveToPrevMatch();
                    //提交最终结果给外键传参
                    temp_winby = winby;

                    // The main window's copy of the win-by code is set alongside temp_winby before
                    // CommitResult runs.
                    MainWindow.wtWinBy = winby;
                    // Must run after temp_winby is assigned, because CommitResult stores
                    // MatchWinBy and queues SaveToDB, which reads temp_winby.
                    CommitResult();
                    //修改比赛状态
                    InitStatusWithMatchFin();

                    Console.WriteLine("1111----" + MainWindow.matchActionPosition);

                    // Keeps the localized winner label; it is the starting value for the OVR
                    // winner code below.
                    string result_winner = temp_winner;


                    // Only a stoppage result (RSC, WDR, DSQ, DQB) credits the unfinished round to
                    // the winner. PTF, PTG, SUP and the rest leave the round counts as they are.
                    if (temp_winby == "RSC" || temp_winby == "WDR" || temp_winby == "DSQ" || temp_winby == "DQB")
                    {
                        // Console trace of the state that decides the round credit below; it has
                        // no effect.
                        Console.WriteLine(MainWindow.pMainWindow.PQMatching);
                        Console.WriteLine(MainWindow.IsMatching);
                        Console.WriteLine(MainWindow.pMainWindow.currentRound);
                        Console.WriteLine(MainWindow.IsResttime);
                        // Before the last round, the winner gets one round only while the counts
                        // are 0-0, 1-0 or 0-1, and only outside rest time. So 1-0 can become 2-0,
                        // but a side never passes two rounds here.
                        if (MainWindow.pMainWindow.currentRound < Int32.Parse(MatchRoundRuleDetermineContext.Instance.roundConfig.Rounds))
                        {//加上总轮数防止到最后一轮时还增加回合计数器
                            // temp_winner is compared with the Chinese labels, the English words
                            // and the localized resource. It holds whatever TryFindResource
                            // returned, so it can be in any interface language.
                            if (temp_winner == "青方" || temp_winner.ToUpper() == "BLUE" || temp_winner == (string)this.TryFindResource("Blue"))
                            {
                                Console.WriteLine(MainWindow.blueWinRoundCount);
                                Console.WriteLine(MainWindow.redWinRoundCount);
                                //修复比分计算规则，两局相加不为5，比如0-1，直接5-0
                                if ((MainWindow.blueWinRoundCount == 1 && MainWindow.redWinRoundCount == 0)
                                    || (MainWindow.blueWinRoundCount == 0 && MainWindow.redWinRoundCount == 1)
                                    || (MainWindow.blueWinRoundCount == 0 && MainWindow.redWinRoundCount == 0))
                                {

                                    if (!MainWindow.IsResttime)
                                    {//PTF,PTG主动弃权 这一小局胜利
                                        MainWindow.blueWinRoundCount++;
                                    }
                                }
                            }
                            else if (temp_winner == "红方" || temp_winner.ToUpper() == "RED" || temp_winner == (string)this.TryFindResource("Red"))
                            {
                                Console.WriteLine(MainWindow.blueWinRoundCount);
                                Console.WriteLine(MainWindow.redWinRoundCount);
                                //修复比分计算规则，两局相加不为5，比如0-1，直接5-0
                                if ((MainWindow.blueWinRoundCount == 1 && MainWindow.redWinRoundCount == 0)
                                    || (MainWindow.blueWinRoundCount == 0 && MainWindow.redWinRoundCount == 1)
                                    || (MainWindow.blueWinRoundCount == 0 && MainWindow.redWinRoundCount == 0))
                                {
                                    if (!MainWindow.IsResttime)
                                    {//PTF,PTG主动弃权 这一小局胜利
                                        MainWindow.redWinRoundCount++;
                                    }
                                }
                            }
                        }
                        else if (MainWindow.pMainWindow.currentRound == Int32.Parse(MatchRoundRuleDetermineContext.Instance.roundConfig.Rounds))
                        {//到最后一轮加分,显示到分数牌
                            // In the last round the winner is credited only at 1-1 in round 3, so
                            // a blue RSC there turns 1-1 into 2-1.
                            if (temp_winner == "青方" || temp_winner.ToUpper() == "BLUE" || temp_winner == (string)this.TryFindResource("Blue"))
                            {
                                if (MainWindow.blueWinRoundCount == 1 && MainWindow.redWinRoundCount == 1 && MainWindow.pMainWindow.currentRound == 3)
                                {//PTF,PTG主动弃权

                                    MainWindow.blueWinRoundCount++;
                                }
                            }
                            else if (temp_winner == "红方" || temp_winner.ToUpper() == "RED" || temp_winner == (string)this.TryFindResource("Red"))
                            {
                                if (MainWindow.blueWinRoundCount == 1 && MainWindow.redWinRoundCount == 1 && MainWindow.pMainWindow.currentRound == 3)
                                {//PTF,PTG主动弃权
                                    MainWindow.redWinRoundCount++;
                                }
                            }
                        }
                    }
                    // The final-score labels must be written after the round credit above. In
                    // round-score mode they show the adjusted round counts.
                    if (MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
                    {
                        // Total-score mode shows the athletes' overall scores on the main window's
                        // final-score labels.
                        MainWindow.pMainWindow.LblBlueFinalScore.Content = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToInt();
                        MainWindow.pMainWindow.LblRedFinalScore.Content = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToInt();
                    }
                    else
                    {
                        MainWindow.pMainWindow.LblBlueFinalScore.Content = MainWindow.blueWinRoundCount;
                        MainWindow.pMainWindow.LblRedFinalScore.Content = MainWindow.redWinRoundCount;
                    }

                    // Starts as the localized label, so a tie keeps the TieResult text instead of
                    // becoming BLUE or RED.
                    string winnerByOVRWinnerType = result_winner;
                    // matchResultWinner is set only for a blue or red winner; the reset at the end
                    // clears it to an empty string either way.
                    if (temp_winner == "青方" || temp_winner.ToUpper() == "BLUE" || temp_winner == (string)this.TryFindResource("Blue"))
                    {
                        winnerByOVRWinnerType = "BLUE";
                        MainWindow.matchResultWinner = "BLUE";
                    }
                    else if (temp_winner == "红方" || temp_winner.ToUpper() == "RED" || temp_winner == (string)this.TryFindResource("Red"))
                    {
                        winnerByOVRWinnerType = "RED";
                        MainWindow.matchResultWinner = "RED";
                    }
                    // The MATCH_FINISHED event built next reports each side's own penalties
                    // (GamJeomCount plus GamJeom, not crossed), the current round number, the
                    // rounds won after any stoppage credit, and timestamps taken from the current
                    // time.
                    Console.WriteLine("1111----" + MainWindow.matchActionPosition);

                    // In total-score mode the points come from matchResult, which CommitResult has
                    // just filled from the athletes' scores. In round-score mode they are the
                    // round counts after the stoppage credit.
                    EventJson mRJ = new EventJson()
                    {
                        bluePoints = MatchRoundRuleDetermineContext.Instance.newMatchConfig.IsTotalScore ? Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.matchResult.BlueFinalScore) : MainWindow.blueWinRoundCount,
                        redPoints = MatchRoundRuleDetermineContext.Instance.newMatchConfig.IsTotalScore ? Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.matchResult.RedFinalScore) : MainWindow.redWinRoundCount,
                        matchWinner = winnerByOVRWinnerType,

                        matchFinalDecision = temp_winby,
                        bluePenalties = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeomCount
                            + MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeom,
                        eventType = "MATCH_FINISHED",
                        matchNumber = MatchRoundRuleDetermineContext.Instance.newMatchConfig.MatchNumber,
                        tkStrikeSystemTimestamp = OVRUtils.ConvertDateTimeToInt(DateTime.Now),
                        tkStrikeSystemTimestampStr = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff"),
                        blueRoundWins = MainWindow.blueWinRoundCount,
                        redRoundWins = MainWindow.redWinRoundCount,
                        redPenalties = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeomCount
                                    + MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeom,
                        roundNumber = MainWindow.pMainWindow.currentRound,
                        roundTimestamp = OVRUtils.ConvertDateTimeToInt(DateTime.Now),
                        roundTimestampStr = "0:0.000"
                    };

                    Console.WriteLine("1111----" + MainWindow.matchActionPosition);

                    // When the WT data protocol is in use, these event posts are skipped. The WT
                    // protocol messages sent further down carry the result instead.
                    if (!MainWindow.pMainWindow.isUseWTDataProtocol)
                    {
                        // The same JSON goes to every enabled OVR event endpoint in the list;
                        // disabled entries are skipped.
                        foreach (OvrUrlContent ovrEvent in MainWindow.OvrEventList)
                        {
                            if (ovrEvent.isEnable)
                                OVRManager.PostMatchEvent(ovrEvent.url, JsonUtils.GetJson(mRJ));
                        }
                    }

                    Console.WriteLine("1111----" + MainWindow.matchActionPosition);

                    // Logged whether or not the event posts above were skipped.
                    Log.Info("发送记录：" + MatchRoundRuleDetermineContext.Instance.newMatchConfig.MatchNumber + "已经发送" + JsonUtils.GetJson(mRJ));

                    //单杆 比赛提交结果到OVR
                    if (MatchRoundRuleDetermineContext.Instance.IsConnectOVR)
                    {
                        // The OVR result message is built only when the context reports an OVR
                        // connection.
                        MatchResultJSON mRJOVR;
                        // The winner name is cut at the first half-width or full-width opening
                        // bracket, so any bracketed suffix is not sent to OVR.
                        if (MatchRoundRuleDetermineContext.Instance.matchResult.MatchWinnerName.Contains("("))
                        {
                            // Only the text before the first bracket is kept, so "Name (ABC)"
                            // becomes "Name " with its trailing space. The shortened name is
                            // written back into matchResult, so later readers see it too.
                            string[] split = MatchRoundRuleDetermineContext.Instance.matchResult.MatchWinnerName.Split(new char[] { '(' });
                            MatchRoundRuleDetermineContext.Instance.matchResult.MatchWinnerName = split[0];
                        }
                        else if (MatchRoundRuleDetermineContext.Instance.matchResult.MatchWinnerName.Contains("（"))
                        {
                            // The full-width bracket is checked only when no half-width bracket
                            // was found.
                            string[] split = MatchRoundRuleDetermineContext.Instance.matchResult.MatchWinnerName.Split(new char[] { '（' });
                            MatchRoundRuleDetermineContext.Instance.matchResult.MatchWinnerName = split[0];
                        }
                        mRJOVR = new MatchResultJSON()
                        {
                            bluePoints = MatchRoundRuleDetermineContext.Instance.newMatchConfig.IsTotalScore ? Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.matchResult.BlueFinalScore) : MainWindow.blueWinRoundCount,
                            redPoints = MatchRoundRuleDetermineContext.Instance.newMatchConfig.IsTotalScore ? Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.matchResult.RedFinalScore) : MainWindow.redWinRoundCount,
                            blueVideoQuota = Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.matchResult.BlueAthleteVideoQuota),
                            redVideoQuota = Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.matchResult.RedAthleteVideoQuota),
                            matchNumber = MatchRoundRuleDetermineContext.Instance.matchResult.MatchNumber,
                            matchWinner = new MatchWinner()
                            {
                                name = MatchRoundRuleDetermineContext.Instance.matchResult.MatchWinnerName,
                                flagAbbreviation = MatchRoundRuleDetermineContext.Instance.matchResult.MatchWinnerFlagAbbr,
                                wtfId = MatchRoundRuleDetermineContext.Instance.matchResult.MatchWinnerId
                            },
                            matchFinalDecision = temp_winby,
                            matchWinnerColor = winnerByOVRWinnerType,
                            vmMatchInternalId = MatchRoundRuleDetermineContext.Instance.VmMatchInternalId,
                        };
                        if (!MainWindow.pMainWindow.isUseWTDataProtocol)
                        {
                            // Posted to the context's OVR host with its next match number.
                            OVRManager.PostMatchResult(MatchRoundRuleDetermineContext.Instance.ovr_HostUrl, MatchRoundRuleDetermineContext.Instance.ovr_NextMatchRNumber, JsonUtils.GetJson(mRJOVR));
                        }

                        // The test button is enabled and IsMatchConduct cleared only on the
                        // OVR-connected path; IsMatchConduct is set true again further down on
                        // both paths.
                        MainWindow.pMainWindow.equTestButton.IsEnabled = true;
                        MainWindow.IsMatchConduct = false;
                    }

                    //提交完后关闭当前比赛结果界面
                    this.Close();
                    Console.WriteLine("1111----" + MainWindow.matchActionPosition);
                    //WTOVR向后台提交回合结果。。
                    MainWindow.matchResultDecision = winby;
                    // This is called after Close. The window object is still usable, and
                    // matchResultDecision is set again just before, so the round decision carries
                    // the confirmed win-by.
                    MainWindow.pMainWindow.SendRoundDecisionToWTOVR();
                    // Console trace of the round decision that the check below reads.
                    Console.WriteLine(MainWindow.matchRoundDecision);

                    // Stoppage-type round decisions, or a DSQ result, need a round-result
                    // confirmation followed by a result confirmation. Other results were announced
                    // as ResultConfirmation by the automatic decision.
                    if (MainWindow.matchRoundDecision == "R-RSC" || MainWindow.matchRoundDecision == "R-DQB" || MainWindow.matchRoundDecision == "R-WDR"
                        || temp_winby == "DSQ")//如果回合结果是RSC WDR DSQ DQB 点击比赛结果确定按钮，发送比赛结果即可
                    {
                        // Each WT send is preceded by WTMatchActionPosition and a status change,
                        // first RoundResultConfirmation and then ResultConfirmation.
                        MainWindow.pMainWindow.WTMatchActionPosition();
                        MainWindow.matchStatus = MatchAction.RoundResultConfirmation.ToString();
                        MainWindow.pMainWindow.SendOperationMatchResultToWTOVR();
                        MainWindow.pMainWindow.WTMatchActionPosition();
                        MainWindow.matchStatus = MatchAction.ResultConfirmation.ToString();
                        MainWindow.pMainWindow.SendOperationMatchResultToWTOVR();
                    }
                    // Reassigned just before the final result send, so that send carries the
                    // confirmed win-by.
                    MainWindow.matchResultDecision = winby;
                    //向WTOVR提交最终比赛结果
                    MainWindow.pMainWindow.WTMatchActionPosition();
                    // Sent on both protocol paths, after the OVR posts and any round
                    // confirmations.
                    MainWindow.SendMatchResultToWTOVR();
                    // InitNewMatch runs only when OVR is connected, and only after the OVR result
                    // and the WT round decision, operation results and final result have read
                    // this match's data, which it clears.
                    if (MatchRoundRuleDetermineContext.Instance.IsConnectOVR)
                    {
                        MatchRoundRuleDetermineContext.Instance.InitNewMatch();
                    }
                    //向WTTVG发送比赛节结果广播，提示客户端回到待机界面
                    MainWindow.pMainWindow.WTMatchActionPosition();
                    // After the result is reported, the broadcast switches clients to standby, the
                    // next match info goes to OVR, and the per-match WT fields are cleared. The
                    // clearing comes last so the messages above can still read these fields.
                    MainWindow.matchStatus = MatchAction.Standby.ToString();
                    // The broadcast goes out with a null argument once the status is Standby.
                    MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);

                    //然后发送下一场待机比赛信息到WTOVR
                    MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                    MainWindow.IsMatchConduct = true;//恢复比赛正在进行
                    MainWindow.pMainWindow.WTMatchActionPosition();
                    MainWindow.homeCompetitorId = "";
                    MainWindow.awayCompetitorId = "";
                    MainWindow.matchRoundDecision = "";
                    MainWindow.matchResultDecision = "";
                    MainWindow.matchResultWinner = "";
                    //361 待机状态为game=ready要判断
                    MainWindow.pMainWindow.Sstatgame = false;
                    // This cancels the background task that removes unconfirmed punch icons, so it
                    // does not act on the next match.
                    MainWindow.pMainWindow.cancellationTokenSource?.Cancel();
                    // Console trace confirming the cancellation request.
                    Console.WriteLine("删除不被确认的拳图标线程已取消");
                }
                catch (Exception e)//异常处理
                {
                    // Steps completed before the exception are not undone; the test button is
                    // re-enabled and the error logged at Info level. A failure before Close leaves
                    // this window open.
                    MainWindow.pMainWindow.equTestButton.IsEnabled = true;
                    Log.Info(MatchException.GetError(e));
                }
                finally
                {
                    // Whether the commit succeeds or fails, the decision state goes back to
                    // automatic and SwitchFlag is cleared, so the main window is not left in a
                    // confirmation state.
                    MainWindow.pMainWindow.sentenceStateEnum = SentenceStateEnum.AutomaticDecision;
                    MainWindow.SwitchFlag = false;
                }
            }
        }

        /// <summary>
        /// 选择比赛结果之后保存到最近比赛结果数组
        /// </summary>
        private void SaveToPrevMatch()
        {
            // Fills the fixed slots 0 to 10 of prevMatch, so that array must hold at least 11
            // entries.
            MatchRoundRuleDetermineContext.Instance.prevMatch[0] = MatchRoundRuleDetermineContext.Instance.newMatchConfig.MatchNumber; 	 	// 比赛场次号
            MatchRoundRuleDetermineContext.Instance.prevMatch[1] = MatchRoundRuleDetermineContext.Instance.newMatchConfig.Phase;          // 比赛阶段
            MatchRoundRuleDetermineContext.Instance.prevMatch[2] = MatchRoundRuleDetermineContext.Instance.newMatchConfig.Contest;       // 比赛名称
            MatchRoundRuleDetermineContext.Instance.prevMatch[3] = MatchRoundRuleDetermineContext.Instance.newMatchConfig.WeightDivision;  // 体重级别
            MatchRoundRuleDetermineContext.Instance.prevMatch[4] = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesName;   // 蓝方
            MatchRoundRuleDetermineContext.Instance.prevMatch[5] = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesName;    // 红方
            // The round count is stored as the configured string.
            MatchRoundRuleDetermineContext.Instance.prevMatch[6] = MatchRoundRuleDetermineContext.Instance.roundConfig.Rounds;                // 比赛局数
            // Seconds are padded to two digits, so 2 min 5 s is stored as "2:05".
            MatchRoundRuleDetermineContext.Instance.prevMatch[7] = MatchRoundRuleDetermineContext.Instance.roundConfig.RoundMinute + ":" + MatchRoundRuleDetermineContext.Instance.roundConfig.RoundSecond.PadLeft(2, '0');            // 每局时间
            // Ready, rest and golden-point times get the same two-digit second padding, for
            // example 0:30 or 1:00.
            MatchRoundRuleDetermineContext.Instance.prevMatch[8] = MatchRoundRuleDetermineContext.Instance.roundConfig.KyeShiMinute + ":" + MatchRoundRuleDetermineContext.Instance.roundConfig.KyeShiSecond.PadLeft(2, '0');                // 准备时间
            MatchRoundRuleDetermineContext.Instance.prevMatch[9] = MatchRoundRuleDetermineContext.Instance.roundConfig.RestMinute + ":" + MatchRoundRuleDetermineContext.Instance.roundConfig.RestSecond.PadLeft(2, '0');            // 休息时间
            MatchRoundRuleDetermineContext.Instance.prevMatch[10] = MatchRoundRuleDetermineContext.Instance.roundConfig.GoldenPointMinute + ":" + MatchRoundRuleDetermineContext.Instance.roundConfig.GoldenPointSecond.PadLeft(2, '0');    // 黄金加时时间
        }
        #endregion


        /// <summary>
        /// 确定比赛结果，包括输赢
        /// </summary>
        private void CommitResult()
        {
            // The end time is stamped here at confirmation; SaveToDB later formats it as a date.
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.MatchEndTime = DateTime.Now;   //获取比赛结束时间
            MatchRoundRuleDetermineContext.Instance.matchResult.StartTime = MatchRoundRuleDetermineContext.Instance.newMatchConfig.MatchStartTime;
            MatchRoundRuleDetermineContext.Instance.matchResult.EndTime = DateTime.Now;
            MatchRoundRuleDetermineContext.Instance.matchResult.MatchNumber = MatchRoundRuleDetermineContext.Instance.newMatchConfig.MatchNumber;  //比赛场次
            // Final scores are stored as AthletesScore.ToString(). ShowMessage converts them with
            // Convert.ToInt32 in total-score mode, so they must be integer strings there.
            MatchRoundRuleDetermineContext.Instance.matchResult.BlueFinalScore = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToString(); //蓝方分数
            MatchRoundRuleDetermineContext.Instance.matchResult.RedFinalScore = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToString();  //红方分数
            MatchRoundRuleDetermineContext.Instance.matchResult.BlueAthleteName = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesName;          //蓝方姓名
            MatchRoundRuleDetermineContext.Instance.matchResult.BlueAthleteWTFID = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesId;            //蓝方WTF ID 
            MatchRoundRuleDetermineContext.Instance.matchResult.RedAthleteName = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesName;          //红方姓名
            MatchRoundRuleDetermineContext.Instance.matchResult.RedAthleteWTFID = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesId;

            // Video quotas are copied as stored; ShowMessage converts them to int for the OVR
            // message.
            MatchRoundRuleDetermineContext.Instance.matchResult.BlueAthleteVideoQuota = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueVideoQuate;          //蓝方回看机会个数
            MatchRoundRuleDetermineContext.Instance.matchResult.RedAthleteVideoQuota = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedVideoQuate;            //红方回看机会个数

            MatchRoundRuleDetermineContext.Instance.matchResult.MaxGamJeom = MatchRoundRuleDetermineContext.Instance.rulesPoints.MaxGamJeom;

            // Sensor levels are recorded with the result as strings.
            MatchRoundRuleDetermineContext.Instance.matchResult.BodyLevel = MainWindow.BodyLevel.ToString();
            MatchRoundRuleDetermineContext.Instance.matchResult.HeadLevel = MainWindow.HeadLevel.ToString();
            MatchRoundRuleDetermineContext.Instance.matchResult.PunchHitLevel = MainWindow.PunchHitLevel.ToString();

            MatchRoundRuleDetermineContext.Instance.matchResult.match_or_practise = MatchRoundRuleDetermineContext.Instance.newMatchConfig.match_or_practise;
            MatchRoundRuleDetermineContext.Instance.matchResult.Organization_id = MatchRoundRuleDetermineContext.Instance.newMatchConfig.OrganizationId;

            // BHScore is the score line kept with the result; its format depends on the scoring
            // mode and on golden point.
            if (MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
            {
                if (MainWindow.IsGoldenMatch)//当前比赛开启加时赛
                {
                    // The golden-point score is written as rounds-before-golden plus current score
                    // per side. With ThreeRoundCount 5 and score 2 for blue against 5 and 0, this
                    // gives "5+2-5+0".
                    MatchRoundRuleDetermineContext.Instance.matchResult.BHScore = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ThreeRoundCount + "+" + MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToString() +
                                                                              "-" + MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ThreeRoundCount + "+" + MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToString();
                }
                else
                {
                    // A normal total-score match is written as "blue-red", for example "12-8".
                    MatchRoundRuleDetermineContext.Instance.matchResult.BHScore = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToString() + "-" + MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToString();     //比分
                }
            }
            else
            {
                if (MainWindow.IsGoldenMatch)//当前比赛开启加时赛
                {
                    // In round-score mode the score shows round wins plus golden-round score. For
                    // example 1+2-1+0.
                    MatchRoundRuleDetermineContext.Instance.matchResult.BHScore = MainWindow.blueWinRoundCount + "+" + MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToInt() + "-" + MainWindow.redWinRoundCount + "+" + MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToInt();
                }
                else
                {
                    // A normal round-score match is written as rounds won, for example "2-1".
                    MatchRoundRuleDetermineContext.Instance.matchResult.BHScore = MainWindow.blueWinRoundCount + "-" + MainWindow.redWinRoundCount;     //比分
                }
            }
            // MatchWinner first takes the localized label; the mapping below replaces it with
            // BLUE, RED or TIE when the label matches.
            MatchRoundRuleDetermineContext.Instance.matchResult.MatchWinner = temp_winner;       //胜方

            MatchRoundRuleDetermineContext.Instance.matchResult.MatchWinBy = temp_winby;         //胜利原因
            MatchRoundRuleDetermineContext.Instance.matchResult.BlueAthleteID = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesId;
            MatchRoundRuleDetermineContext.Instance.matchResult.RedAthleteID = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesId;
            MatchRoundRuleDetermineContext.Instance.matchResult.BlueAthleteFlag = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.FlagName;     //蓝方国旗
            MatchRoundRuleDetermineContext.Instance.matchResult.RedAthleteFlag = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.FlagName;         //红方国旗
            MatchRoundRuleDetermineContext.Instance.matchResult.Contest = MatchRoundRuleDetermineContext.Instance.newMatchConfig.Contest;    //比赛名称
            MatchRoundRuleDetermineContext.Instance.matchResult.Weight = MatchRoundRuleDetermineContext.Instance.newMatchConfig.WeightDivision;   //比赛体重
            MatchRoundRuleDetermineContext.Instance.matchResult.Gender = MatchRoundRuleDetermineContext.Instance.newMatchConfig.Gender;          //性别
            MatchRoundRuleDetermineContext.Instance.matchResult.Phase = MatchRoundRuleDetermineContext.Instance.newMatchConfig.Phase; //当前比赛阶段
            // The localized Blue, Red or tie label (as the winner buttons set it) maps to a winner code.
            if (temp_winner == (string)this.TryFindResource("Blue"))
            {
                MatchRoundRuleDetermineContext.Instance.matchResult.MatchWinner = "BLUE";
                MatchRoundRuleDetermineContext.Instance.matchResult.MatchWinnerFlagAbbr = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.FlagName;
                MatchRoundRuleDetermineContext.Instance.matchResult.MatchWinnerId = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesId;
                MatchRoundRuleDetermineContext.Instance.matchResult.MatchWinnerName = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesName;
            }
            else if (temp_winner == (string)this.TryFindResource("Red"))
            {
                MatchRoundRuleDetermineContext.Instance.matchResult.MatchWinner = "RED";
                MatchRoundRuleDetermineContext.Instance.matchResult.MatchWinnerFlagAbbr = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.FlagName;
                MatchRoundRuleDetermineContext.Instance.matchResult.MatchWinnerId = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesId;
                MatchRoundRuleDetermineContext.Instance.matchResult.MatchWinnerName = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesName;
            }
            else if (temp_winner == (string)this.TryFindResource("TieResult"))
            {
                // A tie clears the winner's flag, id and name to empty strings.
                MatchRoundRuleDetermineContext.Instance.matchResult.MatchWinner = "TIE";
                MatchRoundRuleDetermineContext.Instance.matchResult.MatchWinnerFlagAbbr = "";
                MatchRoundRuleDetermineContext.Instance.matchResult.MatchWinnerId = "";
                MatchRoundRuleDetermineContext.Instance.matchResult.MatchWinnerName = "";
            }
       
            // SaveToDB runs on a worker thread and reads temp_winner, temp_winby and the shared
            // matchResult when it executes, not when it is queued.
            Task.Run(() => SaveToDB());

            MyEventArgs eventargs = new MyEventArgs();
            // The event is raised without a null check, so a subscriber must be attached before a
            // result is confirmed.
            this.sendFinalResultToMainWindow(this, eventargs);   //激发事件
        }

        /// <summary>
        /// 修改比赛状态-全体
        /// 隐藏比赛结束，显示开始按钮，提交比赛结果，显示信息
        /// </summary>
        private void InitStatusWithMatchFin()
        {
            // Puts the main window into its finished state: scoring, review and video-quota
            // controls are disabled, while InitSetButtonIsEnable(true) re-enables the setting
            // buttons.
            MainWindow.pMainWindow.StartGameButton.IsEnabled = false;
            MainWindow.pMainWindow.InitSetButtonIsEnable(true);
            MainWindow.pMainWindow.BlueReducePointButton.IsEnabled = false;
            MainWindow.pMainWindow.BlueAddPointButton.IsEnabled = false;
            MainWindow.pMainWindow.RedReducePointButton.IsEnabled = false;
            MainWindow.pMainWindow.RedAddPointButton.IsEnabled = false;
            // The final result button loses focusability as well as being disabled at the end of
            // this list.
            MainWindow.pMainWindow.FinalResultButton.Focusable = false;
            MainWindow.pMainWindow.BtnTechnicalReview.IsEnabled = false;
            MainWindow.pMainWindow.blueVideoQuateButton.IsEnabled = false;
            MainWindow.pMainWindow.redVideoQuateButton.IsEnabled = false;
            MainWindow.pMainWindow.refereeVideoQuateButton.IsEnabled = false;
            MainWindow.pMainWindow.BtnRejectBlueRrquest.IsEnabled = false;
            MainWindow.pMainWindow.BtnAddBlueRrquest.IsEnabled = false;
            MainWindow.pMainWindow.BtnRejectRedRrquest.IsEnabled = false;
            MainWindow.pMainWindow.BtnAddRedRrquest.IsEnabled = false;
            MainWindow.pMainWindow.FinalResultButton.IsEnabled = false;

            MainWindow.pMainWindow.GameOverLabel.Visibility = System.Windows.Visibility.Collapsed;
            // The main timer cycle is stopped before the end-of-time sound plays.
            MainWindow.TimerStatus(PssEnum.TimeType.CycleStop);
            // CommitResult has already run, so the log entry below holds the mapped winner code
            // and win-by, for example "BLUE-PTG".
            DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.EndOfTimePath, true);

            //5月15添加录入比赛结束消息_WT视频回看
            matchPortPara.AddLogParameterToList("MATCH_FINISHED", 0, 0, 0, 0, 0, 0, 0, MatchRoundRuleDetermineContext.Instance.matchResult.MatchWinner + "-" + MatchRoundRuleDetermineContext.Instance.matchResult.MatchWinBy, false, 0);
        }

       

        #region 比赛结果存储

        /// <summary>
        /// 保存比赛结果
        /// </summary>
        public void SaveToDB()
        {
            // The detail result is saved only when AddPersonalMatchResult returns a positive id. A
            // zero or negative id skips SaveMatchResult.
            int MatchWarDivisionRelevanceId = personalMatchResult.AddPersonalMatchResult(MatchRoundRuleDetermineContext.Instance.CURRENT_MATCH_ID, temp_winner, temp_winby);
            if (MatchWarDivisionRelevanceId > 0)
            {
                // Start and end go in as dates only, so a match that crosses midnight stores two
                // different days.
                matchResultService.SaveMatchResult(MatchRoundRuleDetermineContext.Instance.CURRENT_MATCH_ID, MatchWarDivisionRelevanceId, MatchRoundRuleDetermineContext.Instance.newMatchConfig.MatchStartTime.ToString("yyyy/MM/dd"), MatchRoundRuleDetermineContext.Instance.newMatchConfig.MatchEndTime.ToString("yyyy/MM/dd"), MatchRoundRuleDetermineContext.Instance.matchResult.BlueFinalScore, MatchRoundRuleDetermineContext.Instance.matchResult.RedFinalScore, temp_winner, temp_winby, MainWindow.matchProcessContext.listLogParameters);
            }
        }


        #endregion

        /// <summary>
        /// 比赛确认后显示面板信息的处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PointScoreWindow_sendNewScoreToMainWindow(object sender, MyEventArgs e)
        {
            // This restores the scoreboard from the corrected score and stops timers. Gam-jeom
            // labels are crossed, and the source field depends on the scoring mode.
            NewGameConfig ngc = MatchRoundRuleDetermineContext.Instance.newMatchConfig;

            // Runs when the correction window reports a new score; the athlete scores are assumed
            // to be already corrected in the shared config.
            MainWindow.pMainWindow.blueScoreLabel.Text = ngc.BlueAthletes.AthletesScore.ToString();
            MainWindow.pMainWindow.redScoreLabel.Text = ngc.RedAthletes.AthletesScore.ToString();
            if (MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
            {
                MainWindow.pMainWindow.BlueGamJeomLabel.Content = ngc.RedAthletes.AthletesScore.GamJeomCount;
                MainWindow.pMainWindow.RedGamJeomLabel.Content = ngc.BlueAthletes.AthletesScore.GamJeomCount;
            }
            else
            {
                MainWindow.pMainWindow.BlueGamJeomLabel.Content = ngc.RedAthletes.AthletesScore.GamJeom;
                MainWindow.pMainWindow.RedGamJeomLabel.Content = ngc.BlueAthletes.AthletesScore.GamJeom;
            }

            // Game time is taken from ChangesScore's Minute and Second.
            MainWindow.gameMinute = ChangesScore.Minute;
            MainWindow.gameSecond = ChangesScore.Second;

            // The round time comes from the correction window's shared instance, for the label and
            // for the round time model.
            MainWindow.pMainWindow.roundTimeLabel.Text = PointScoreEndWindow.p_pointScoreEndWindow.RoundTimeLabel.Text;
            RoundTimeModel.roundTime.Time = PointScoreEndWindow.p_pointScoreEndWindow.RoundTimeLabel.Text.ToString();

            // The following flags put the main window into the ended state with score pushing
            // routed to the point score window.
            MainWindow.IsMillTimerStart = false;

            MainWindow.matchProcessContext.receiveMatchDataEnum = ReceiveMatchDataEnum.PointScoreWindow;
            MainWindow.matchProcessContext.matchStateEnum = MatchStateEnum.End;
            MainWindow.IsResttime = false;

            MainWindow.TimerStatus(PssEnum.TimeType.CycleStop);
            MainWindow.IsMatching = false;

            // Re-enables the automatic decision context on the main window before this window
            // closes.
            MainWindow.pMainWindow.AutomaticDecisionContext(true);

            this.Close();
        }

        /// <summary>
        /// 初始化-加时赛获胜状态
        /// </summary>
        private void Init()
        {
            // Resets the same timer and match-state flags as the score correction handler, without
            // touching any labels.
            MainWindow.IsMillTimerStart = false;
            MainWindow.matchProcessContext.receiveMatchDataEnum = ReceiveMatchDataEnum.PointScoreWindow;//开启积分推送
            MainWindow.matchProcessContext.matchStateEnum = MatchStateEnum.End;
            MainWindow.IsResttime = false;

            MainWindow.TimerStatus(PssEnum.TimeType.CycleStop);
            MainWindow.IsMatching = false;
        }

        //触发状态不对-重复积分
        private void PointButton_Click(object sender, RoutedEventArgs e)
        {
            // Clears the video quota state before the correction window opens.
            MainWindow.videoQuota = PssEnum.VideoQuota.None;
            // Any point score window already open on the main window is closed first.
            if (MainWindow.pMainWindow.pointScoreWindow != null)
            {
                MainWindow.pMainWindow.pointScoreWindow.Close();
            }
            PointScoreEndWindow pointScoreEndWindow = new PointScoreEndWindow(this._container);

            // Subscribed before ShowDialog, so the event raised while the modal window is open is
            // handled here.
            pointScoreEndWindow.sendNewScoreToMainWindow += PointScoreWindow_sendNewScoreToMainWindow;   //订阅接收事件
            pointScoreEndWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // ShowDialog blocks until the correction window closes; this result window then closes
            // too.
            pointScoreEndWindow.ShowDialog();
            this.Close();
        }

        /// <summary>
        /// PARA golden-point decision. Hits decide first. Then it compares 2-point, 1-point and
        /// body technique counts, and finally gam-jeom. Every branch reports GDP, including a full
        /// tie.
        /// </summary>
        private void JudgeSuperiorityByPARA()
        {
            // More golden-point hits decides at once and returns; for example 3 hits against 1
            // selects blue.
            if (MatchRoundRuleDetermineContext.Instance.GoldenBlueHitCount > MatchRoundRuleDetermineContext.Instance.GoldenRedHitCount)
            {
                // The literal "Blue" is later overwritten by the resource value in BlueWin_Click,
                // so the table display below still matches.
                MainWindow.Winner = "Blue";
                BlueWin_Click();
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchResultDecision = "GDP";
                MainWindow.matchStatus = MatchAction.ResultConfirmation.ToString();
                MainWindow.pMainWindow.SendOperationMatchResultToWTOVR();
                return;
            }

            else if (MatchRoundRuleDetermineContext.Instance.GoldenBlueHitCount < MatchRoundRuleDetermineContext.Instance.GoldenRedHitCount)
            {
                MainWindow.Winner = "Red";
                RedWinButton_Click();
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchResultDecision = "GDP";
                MainWindow.matchStatus = MatchAction.ResultConfirmation.ToString();
                MainWindow.pMainWindow.SendOperationMatchResultToWTOVR();
                return;
            }


            // Technique counts use the same integer division as the table: a 2-point total of 6
            // gives 3, and a body total of 5 gives 2.
            int RecordBluePoint_2Tech = MainWindow.PARABlue2TechScore / 2;
            int RecordBluePoint_1Tech = MainWindow.PARABlue1TechScore / 1;
            int RecordBluePoint_Body = MainWindow.PARABlueBodyScore / 2;

            int RecordRedPoint_2Tech = MainWindow.PARARed2TechScore / 2;
            int RecordRedPoint_1Tech = MainWindow.PARARed1TechScore / 1;
            int RecordRedPoint_Body = MainWindow.PARARedBodyScore / 2;


            // From here only one branch of the if/else chain runs, so no return is needed.
            if (RecordBluePoint_2Tech > RecordRedPoint_2Tech)
            {
                MainWindow.Winner = "Blue";
                BlueWin_Click();
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchResultDecision = "GDP";
                MainWindow.matchStatus = MatchAction.ResultConfirmation.ToString();
                MainWindow.pMainWindow.SendOperationMatchResultToWTOVR();
            }
            else if (RecordBluePoint_2Tech < RecordRedPoint_2Tech)
            {
                MainWindow.Winner = "Red";
                RedWinButton_Click();
                MainWindow.pMainWindow.WTMatchActionPosition();
                MainWindow.matchResultDecision = "GDP";
                MainWindow.matchStatus = MatchAction.ResultConfirmation.ToString();
                MainWindow.pMainWindow.SendOperationMatchResultToWTOVR();
            }
            else
            {
                // The 1-point count is compared only when the 2-point counts are equal; for
                // example 2 against 1 selects blue.
                if (RecordBluePoint_1Tech > RecordRedPoint_1Tech)
                {
                    MainWindow.Winner = "Blue";
                    BlueWin_Click();
                    MainWindow.pMainWindow.WTMatchActionPosition();
                    MainWindow.matchResultDecision = "GDP";
                    MainWindow.matchStatus = MatchAction.ResultConfirmation.ToString();
                    MainWindow.pMainWindow.SendOperationMatchResultToWTOVR();
                }
                else if (RecordBluePoint_1Tech < RecordRedPoint_1Tech)
                {
                    MainWindow.Winner = "Red";
                    RedWinButton_Click();
                    MainWindow.pMainWindow.WTMatchActionPosition();
                    MainWindow.matchResultDecision = "GDP";
                    MainWindow.matchStatus = MatchAction.ResultConfirmation.ToString();
                    MainWindow.pMainWindow.SendOperationMatchResultToWTOVR();
                }
                else
                {
                    // Body counts decide only when both technique counts are equal.
                    if (RecordBluePoint_Body > RecordRedPoint_Body)
                    {
                        MainWindow.Winner = "Blue";
                        BlueWin_Click();
                        MainWindow.pMainWindow.WTMatchActionPosition();
                        MainWindow.matchResultDecision = "GDP";
                        MainWindow.matchStatus = MatchAction.ResultConfirmation.ToString();
                        MainWindow.pMainWindow.SendOperationMatchResultToWTOVR();
                    }
                    else if (RecordBluePoint_Body < RecordRedPoint_Body)
                    {
                        MainWindow.Winner = "Red";
                        RedWinButton_Click();
                        MainWindow.pMainWindow.WTMatchActionPosition();
                        MainWindow.matchResultDecision = "GDP";
                        MainWindow.matchStatus = MatchAction.ResultConfirmation.ToString();
                        MainWindow.pMainWindow.SendOperationMatchResultToWTOVR();
                    }
                    else
                    {
                        // This compares raw GamJeomCount, and the higher count picks that side.
                        if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeomCount > MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeomCount)
                        {
                            MainWindow.Winner = "Blue";
                            BlueWin_Click();
                            MainWindow.pMainWindow.WTMatchActionPosition();
                            MainWindow.matchResultDecision = "GDP";
                            MainWindow.matchStatus = MatchAction.ResultConfirmation.ToString();
                            MainWindow.pMainWindow.SendOperationMatchResultToWTOVR();
                        }
                        else if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeomCount < MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeomCount)
                        {
                            MainWindow.Winner = "Red";
                            RedWinButton_Click();
                            MainWindow.pMainWindow.WTMatchActionPosition();
                            MainWindow.matchResultDecision = "GDP";
                            MainWindow.matchStatus = MatchAction.ResultConfirmation.ToString();
                            MainWindow.pMainWindow.SendOperationMatchResultToWTOVR();
                        }
                        else
                        {
                            // In a full tie no winner button is selected, so temp_winner stays
                            // empty and confirming is refused until the operator chooses.
                            MainWindow.Winner = (string)this.TryFindResource("TieResult");
                            // Even a full tie sends GDP with ResultConfirmation to WT OVR.
                            MainWindow.pMainWindow.WTMatchActionPosition();
                            MainWindow.matchResultDecision = "GDP";
                            MainWindow.matchStatus = MatchAction.ResultConfirmation.ToString();
                            MainWindow.pMainWindow.SendOperationMatchResultToWTOVR();
                        }


                    }

                }


            }

        }


        /// <summary>
        /// Compares MainWindow.Winner with the localized Blue and Red resources that BlueWin_Click
        /// and RedWinButton_Click set.
        /// </summary>
        private void PARAResultTableJudgeSuperiorityShow()
        {
            // Only the last cell shows the winner. An unresolved tie keeps the tie texts written
            // earlier.
            if (MainWindow.Winner == (string)this.TryFindResource("Blue"))
            {
                // The first four cells are blanked and only the gam-jeom cell shows the winner
                // text.
                TbPARAHitsPointsResult.Text = "";
                TbPARA2TechPointsResult.Text = "";
                TbPARA1TechPointsResult.Text = "";
                TbPARAKickBodyPointsResult.Text = "";
                TbPARAGamJeomPointsResult.Text = (string)this.TryFindResource("TieDialog_BlueWinResult");
            }
            else if (MainWindow.Winner == (string)this.TryFindResource("Red"))
            {
                TbPARAHitsPointsResult.Text = "";
                TbPARA2TechPointsResult.Text = "";
                TbPARA1TechPointsResult.Text = "";
                TbPARAKickBodyPointsResult.Text = "";
                TbPARAGamJeomPointsResult.Text = (string)this.TryFindResource("TieDialog_RedWinResult");
            }

        }
    }
}
