/*
 * Drives the end-of-match result flow for the main window. FinalResultButton_Click is the manual
 * path and CreateFinalResultWindow is the automatic one. Both put matchProcessContext into the
 * determine-winner state, subscribe matchResultWindow_SendFinalResultToMainWindow to a modal
 * MatchResultWindow, show it, and lock the scoring controls when it returns true. The handler
 * picks the golden, regular or Para result canvas from IsGoldenMatchOver, IsGoldenMatch and the
 * MatchClassification setting, fills in the winner and may send a broadcast. WinnerResult and
 * WinnerTieResult fill the golden canvas, and ShowRoundScorePanel fills the per-round score grid.
 */
using SelreLin.Model.AppModel;
using SelreLin.Model.AppModel.WT.Enum;
using SelreLin.UI;
using SelreLin.Untiy.Enum;
using SelreLin.Untiy.EventExt;
using SelreLin.Untiy.LogExt;
using SelreLin.Untiy.StateExt;
using SelreLin.Untiy.UtilsExt;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using SelreLin.MatchService;
using static SelreLin.Untiy.Enum.PssEnum;
using Application = System.Windows.Application;
using Border = System.Windows.Controls.Border;

namespace SelreLin
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Manual result button. It stops the rest countdown, records the current match as the
        /// previous match, runs the result dialog and then releases any medical or injury pause
        /// that is still active. Any exception is logged and the remaining steps are skipped.
        /// </summary>
        private void FinalResultButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Config of the current match held by the shared rule context singleton; the
                // athlete names below are written into it before it is stored.
                NewGameConfig NewGameConfig = MatchRoundRuleDetermineContext.Instance.newMatchConfig;
                //结果判定前，强制结束休息倒计时
                IsRestTimerStart = false;
                #region
                // These three state fields are also set by CreateFinalResultWindow and by the
                // dialog's event handler, so every entry into the result flow leaves the same
                // determine-winner state.
                matchProcessContext.receiveMatchDataEnum = ReceiveMatchDataEnum.matchStarted;
                matchProcessContext.matchStateEnum = MatchStateEnum.determineWinner; //当前比赛状态为结果判定
                matchStatus = MatchAction.MatchResult.ToString();
                // Clearing first means PrevMatchInfo holds exactly one entry, this match's config,
                // after the Add below.
                if (PrevMatchInfo.Count > 0)
                {
                    PrevMatchInfo.Clear();
                }
                // Names are copied from the on-screen labels, so any edits made in the main window
                // are kept in the stored config.
                NewGameConfig.BlueAthletes.AthletesName = blueNameLabel.Text.ToString();
                NewGameConfig.RedAthletes.AthletesName = redNameLabel.Text.ToString();
                PrevMatchInfo.Add(NewGameConfig);       //结果判定的时候 当做上一场的比赛信息界面显示 用作判定处理
                // The dialog is built with the shared container; results come back through its
                // sendFinalResultToMainWindow event rather than through a return value.
                MatchResultWindow matchResultWindow = new MatchResultWindow(container)
                {
                    WindowStartupLocation = WindowStartupLocation.CenterOwner
                };
                //处理 子窗口返回消息
                matchResultWindow.sendFinalResultToMainWindow += new MatchResultWindow.SendFinalResultToMainWindow(matchResultWindow_SendFinalResultToMainWindow);
                // The event must be subscribed before ShowDialog, because ShowDialog blocks until
                // the dialog closes and an event raised during that time would otherwise reach no
                // handler.
                matchResultWindow.Owner = this;
                matchResultWindow.ShowDialog();
                // DialogResult is true only when the dialog was confirmed; false or null (closed
                // or returned) falls to the else branch.
                if (matchResultWindow.DialogResult == true)//结果判定窗口点击确认
                {
                    // After confirmation the match is over. Every scoring, timing, review and
                    // request button is disabled, and only RecordCompetition stays enabled so the
                    // match can be recorded.
                    StopGameButton.IsEnabled = false;
                    KyeShiButton.IsEnabled = false;
                    Doctor.IsEnabled = false;
                    RecordCompetition.IsEnabled = true;
                    StartGameButton.IsEnabled = false;
                    NextRoundButton.IsEnabled = false;
                    BlueReducePointButton.IsEnabled = false;
                    BlueAddPointButton.IsEnabled = false;
                    RedAddPointButton.IsEnabled = false;
                    RedReducePointButton.IsEnabled = false;
                    // Zero is passed to BtnDoubleGamJeomStatus, the same value used whenever the
                    // match is locked in this file.
                    BtnDoubleGamJeomStatus(0);
                    BtnTechnicalReview.IsEnabled = false;
                    blueVideoQuateButton.IsEnabled = false;     // 判罚录像-确定或取消之后不能操作
                    refereeVideoQuateButton.IsEnabled = false;  // 申诉录像-确定或取消之后不能操作
                    redVideoQuateButton.IsEnabled = false;   // 申诉录像-确定或取消之后不能操作
                    BtnRejectBlueRrquest.IsEnabled = false;
                    BtnAddBlueRrquest.IsEnabled = false;
                    BtnRejectRedRrquest.IsEnabled = false;
                    BtnAddRedRrquest.IsEnabled = false;
                    BtnTimeoutByCoach.IsEnabled = false;
                    // Timer goes to the GameOver state only on confirmation; on return the timer
                    // state is left as it was.
                    TimerStatus(TimeType.GameOver);
                }
                else//结果判定窗口点击返回
                {
                    // Even when the dialog is left with return, the referee video button is
                    // disabled, so that review cannot be requested again.
                    refereeVideoQuateButton.IsEnabled = false;   // 判罚录像-确定或取消之后不能操作
                }
                //关闭最后10s闪烁
                StopLast10sTimeBorderFlash();
                // Runs on both dialog outcomes, after the last-10-seconds flash is stopped, so the
                // round clock display is restored either way.
                RecoverRoundTimeUI();
                #endregion

                // doct and IsKyeshi are flags for an active medical pause and an active injury
                // pause; each one still set is ended here so the match does not stay paused behind
                // the result screen.
                if (doct || IsKyeshi)//确认结果判定
                {
                    //医疗暂停变成继续
                    if (doct)
                    {
                        // Calls the same click handler as the Doctor button, passing this method's
                        // arguments, so the normal toggle logic turns the medical pause back into
                        // continue.
                        Doctor_Click(sender, e);
                    }
                    if (IsKyeshi)
                    {
                        //继续比赛
                        KyeShiButton.SetResourceReference(ContentControl.ContentProperty, "EndKyeShi");
                        // The button content is switched to EndKyeShi only for the
                        // KyeShi_ButtonControlStatus call and set back to KyeShi right after.
                        KyeShi_ButtonControlStatus();
                        KyeShiButton.SetResourceReference(ContentControl.ContentProperty, "KyeShi");
                        // The flag is set before the send so the broadcast carries the injury-hide
                        // message; IsKyeshi is cleared last.
                        wtUDPBroadcaseFlag = "INJURY_HIDE";
                        pMainWindow.SendInfoBroadcastToWTTVG();
                        IsKyeshi = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged rather than rethrown, so a failure leaves the window open in
                // whatever partial state was reached.
                Log.Error(MatchException.GetError(ex));
            }
        }
        /// <summary>
        /// 展示每回合得分面板
        /// </summary>
        public void ShowRoundScorePanel()
        {
            // With IsTotalScore true the per-round panel is not used, so nothing here changes.
            if (true == MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
                return;

            // The rest-time per-round panels replace the big score labels, and both winner markers
            // are hidden.
            restblueScorePanel.Visibility = Visibility.Visible;
            restredScorePanel.Visibility = Visibility.Visible;
            blueScoreLabel.Visibility = Visibility.Hidden;
            redScoreLabel.Visibility = Visibility.Hidden;

            WinBlue.Visibility = Visibility.Hidden;
            WinRed.Visibility = Visibility.Hidden;
            // Labels are reset and refilled only when currentRound is 1; for any other round the
            // method goes straight to updatePerRoundResult.
            if (currentRound == 1)   //第一回合
            {
                // All six score texts and six winner borders for rounds 1 to 3 are reset first, so
                // rounds with no entry in the lists show 0 and no winner.
                lblblueR1Score.Text = "0";
                lblblueR2Score.Text = "0";
                lblblueR3Score.Text = "0";
                lblredR1Score.Text = "0";
                lblredR2Score.Text = "0";
                lblredR3Score.Text = "0";

                lblbluerR1win.Visibility = Visibility.Hidden;
                lblbluerR2win.Visibility = Visibility.Hidden;
                lblbluerR3win.Visibility = Visibility.Hidden;
                lblredrR1win.Visibility = Visibility.Hidden;
                lblredrR2win.Visibility = Visibility.Hidden;
                lblredrR3win.Visibility = Visibility.Hidden;

                // Loops over blueList and indexes redList with the same i, so redList must have at
                // least as many entries as blueList or the indexer throws.
                for (int i = 0; i < MatchRoundRuleDetermineContext.Instance.blueList.Count; i++)
                {
                    // Control names are built from the index. For example, i = 1 gives
                    // lblblueR2Score, lblredR2Score, lblbluerR2win and lblredrR2win, which are the
                    // round-2 controls reset above. Each lookup starts from
                    // Application.Current.MainWindow.
                    FindControl.FindChild<TextBlock>((DependencyObject)Application.Current.MainWindow, "lblblueR" + (i + 1) + "Score").Text = MatchRoundRuleDetermineContext.Instance.blueList[i].ToString();
                    FindControl.FindChild<TextBlock>((DependencyObject)Application.Current.MainWindow, "lblredR" + (i + 1) + "Score").Text = MatchRoundRuleDetermineContext.Instance.redList[i].ToString();

                    Border blueborder = FindControl.FindChild<Border>((DependencyObject)Application.Current.MainWindow, "lblbluerR" + (i + 1) + "win");
                    Border redorder = FindControl.FindChild<Border>((DependencyObject)Application.Current.MainWindow, "lblredrR" + (i + 1) + "win");
                    // Both borders are hidden before the check, so a round shows at most one
                    // winner border.
                    blueborder.Visibility = Visibility.Hidden;
                    redorder.Visibility = Visibility.Hidden;

                    //每回合得分 在这赋值
                    if (MatchRoundRuleDetermineContext.Instance.blueList[i].winner == 1)
                    {
                        // The round winner is read only from the blue entry: 1 shows the blue
                        // border, 2 shows the red border, and any other value shows neither.
                        blueborder.Visibility = Visibility.Visible;
                    }
                    else if (MatchRoundRuleDetermineContext.Instance.blueList[i].winner == 2)
                    {
                        redorder.Visibility = Visibility.Visible;
                    }
                }
            }

            // Runs on every call that passes the IsTotalScore check, whatever the round.
            updatePerRoundResult();
        }

        /// <summary>
        /// 每场比赛结束 创建比赛结果窗体
        /// </summary>
        public void CreateFinalResultWindow()
        {
            // Automatic end-of-match entry. It releases the matching wait, sets the result state
            // and stops the timers. It fills the round or score totals and, for a decided golden
            // match or a tie, the golden canvas, then runs the result dialog. Exceptions are
            // logged and the remaining steps are skipped.
            try
            {
                // IsMatching is written under _lockIsMatching, so any other code that takes the
                // same lock sees the match as finished.
                lock (_lockIsMatching)
                {
                    IsMatching = false;//比赛结束，解除倒计时阻塞
                }

                matchProcessContext.receiveMatchDataEnum = ReceiveMatchDataEnum.matchStarted;
                matchProcessContext.matchStateEnum = MatchStateEnum.determineWinner;
                matchStatus = MatchAction.MatchResult.ToString();

                IsRestTimerStart = false;//强制结束休息倒计时
                // Unlike the manual button, this path sets the timer to GameOver before the dialog
                // opens, whatever the dialog returns.
                TimerStatus(TimeType.GameOver);

                //创建比赛结束 判定窗体
                MatchResultWindow win_message = new MatchResultWindow(container)
                {
                    WindowStartupLocation = WindowStartupLocation.CenterOwner
                };
                win_message.sendFinalResultToMainWindow += new MatchResultWindow.SendFinalResultToMainWindow(matchResultWindow_SendFinalResultToMainWindow);

                #region 2020-2-12 整理之后的结果判定数据
                #region 获取结果判定实例数据
                // With IsTotalScore true the summary shows rounds won per side under the
                // GoldenRoundWon caption; otherwise it shows the summed scores under a fixed
                // caption.
                if (MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
                {
                    RoundWinCount.Text = this.TryFindResource("GoldenRoundWon").ToString();
                    WinRoundCountsBlueLabel.Text = Convert.ToString(blueWinRoundCount);
                    WinRoundCountsRedLabel.Text = Convert.ToString(redWinRoundCount);
                }
                else
                {
                    RoundWinCount.Text = "总得分";
                    WinRoundCountsBlueLabel.Text = Convert.ToString(blueWinScores);
                    WinRoundCountsRedLabel.Text = Convert.ToString(redWinScores);
                }
                #endregion
                // Winner holds localised text and is compared with resource strings. If a resource
                // key is absent, TryFindResource returns null and ToString throws, which the catch
                // below logs.
                if (Winner == this.TryFindResource("TieResult").ToString())
                {
                    WinnerTieResult();
                }
                else//有胜者
                {
                    // The winner details are filled only for a decided golden match; for any other
                    // result this method leaves them to the dialog's event handler.
                    if (IsGoldenMatchOver)
                    {
                        NewGameConfig config = MatchRoundRuleDetermineContext.Instance.newMatchConfig;
                        // WinnerResult switches to the golden canvas and fills the result table
                        // before the flag and name for the winning side are set below.
                        WinnerResult();
                        // The red and blue checks are separate if statements; only the one whose
                        // resource text matches Winner changes anything.
                        if (Winner == this.TryFindResource("Red").ToString())
                        {
                            // The flag image is loaded only when the athlete has a FlagName;
                            // otherwise the golden flag image is hidden instead.
                            if (config.RedAthletes.FlagName != "")
                            {
                                // Dispatcher.Invoke runs the image creation synchronously on the
                                // window's UI thread. FlagPath must be an absolute URI string,
                                // since the Uri constructor throws on other input and that
                                // exception goes to the catch below.
                                this.Dispatcher.Invoke(() =>
                                {
                                    BitmapImage bitmap = new BitmapImage();
                                    bitmap.BeginInit();
                                    bitmap.UriSource = new Uri(config.RedAthletes.FlagPath);
                                    bitmap.EndInit();
                                    img_WinnerFlagGolden.Source = bitmap;
                                });
                            }
                            else
                            {
                                img_WinnerFlagGolden.Visibility = Visibility.Hidden;
                            }

                            // The winner name background takes the side colour, red here and blue
                            // in the matching block below.
                            WinnerNameBack.Background = new SolidColorBrush(Colors.Red);
                            lbl_WinnerName1Golden.Text = redNameLabel.Text;
                            WinnerByGoldenLabel.Text = Winner;
                        }
                        if (Winner == this.TryFindResource("Blue").ToString())
                        {
                            if (config.BlueAthletes.FlagName != "")
                            {
                                this.Dispatcher.Invoke(() =>
                                {
                                    BitmapImage bitmap = new BitmapImage();
                                    bitmap.BeginInit();
                                    bitmap.UriSource = new Uri(config.BlueAthletes.FlagPath);
                                    bitmap.EndInit();
                                    img_WinnerFlagGolden.Source = bitmap;
                                });
                            }
                            else
                            {
                                img_WinnerFlagGolden.Visibility = Visibility.Hidden;
                            }

                            WinnerNameBack.Background = new SolidColorBrush(Colors.Blue);
                            lbl_WinnerName1Golden.Text = blueNameLabel.Text;
                            WinnerByGoldenLabel.Text = Winner;
                        }
                    }
                }
                #endregion

                // Owner is set so CenterOwner places the dialog over this window, and the handler
                // was subscribed above before this blocking call.
                win_message.Owner = this;
                win_message.ShowDialog();
                // Only confirmation locks the controls; if the dialog is left without confirming,
                // the buttons keep their current state.
                if (win_message.DialogResult == true)//结果判定窗口点击确认
                {
                    StopGameButton.IsEnabled = false;
                    KyeShiButton.IsEnabled = false;
                    StartGameButton.IsEnabled = false;
                    Doctor.IsEnabled = false;
                    RecordCompetition.IsEnabled = true;
                    NextRoundButton.IsEnabled = false;
                    BlueReducePointButton.IsEnabled = false;
                    BlueAddPointButton.IsEnabled = false;
                    RedAddPointButton.IsEnabled = false;
                    RedReducePointButton.IsEnabled = false;

                    // Same lock-down as the manual path, except that the coach timeout button is
                    // not touched here.
                    BtnDoubleGamJeomStatus(0);
                    BtnTechnicalReview.IsEnabled = false;
                    blueVideoQuateButton.IsEnabled = false;     // 判罚录像-确定或取消之后不能操作
                    redVideoQuateButton.IsEnabled = false;   // 申诉录像-确定或取消之后不能操作
                    refereeVideoQuateButton.IsEnabled = false;  // 申诉录像-确定或取消之后不能操作
                    BtnRejectBlueRrquest.IsEnabled = false;
                    BtnAddBlueRrquest.IsEnabled = false;
                    BtnRejectRedRrquest.IsEnabled = false;
                    BtnAddRedRrquest.IsEnabled = false;
                    TimerStatus(TimeType.GameOver);
                }
            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
            }
        }
        /// <summary>
        /// Runs when the result dialog raises its event. It clears pending message flags and
        /// overlays, sets the result state, shows the right result canvas for the winner, golden
        /// status and classification, and then switches the main controls into post-match mode.
        /// There is no try/catch, so any exception goes back to the dialog that raised the event.
        /// </summary>
        private void matchResultWindow_SendFinalResultToMainWindow(object sender, MyEventArgs e)
        {
            // Clears three pending message flags (difference, winning-code and Para
            // maximum-score), so none of them carries into the result screen or the next match.
            if (DifferentialMsgResult)          //判断是否有差值消息
            {
                DifferentialMsgResult = false;
            }
            if (MatchWinningCodePUN)          //优胜码
            {
                // Each flag is reset only when set; the result is the same as assigning false
                // unconditionally.
                MatchWinningCodePUN = false;
            }
            if (PARAMaximumAllowableScoreMsgResult)  //PARA最大允许得分
            {
                PARAMaximumAllowableScoreMsgResult = false;
            }
            //隐藏消极警告
            if (BBackdrop.Visibility == Visibility.Visible)
            {
                BBackdrop.Visibility = Visibility.Hidden;
            }
            if (GRoundSup.Visibility == Visibility.Visible)
            {
                GRoundSup.Visibility = Visibility.Hidden;
            }
            if (gridroundtie.Visibility == Visibility.Visible)
            {
                gridroundtie.Visibility = Visibility.Hidden;
            }
            //获取参赛者配置
            NewGameConfig config = MatchRoundRuleDetermineContext.Instance.newMatchConfig;

            #region
            // The state update happens under _lock_bAcceptAtMatching, so code holding that lock
            // sees all four fields change together; showFinalResult marks that the result screen
            // is up.
            lock (_lock_bAcceptAtMatching)//加锁增强稳定性
            {
                matchProcessContext.receiveMatchDataEnum = ReceiveMatchDataEnum.matchStarted;
                matchProcessContext.matchStateEnum = MatchStateEnum.determineWinner;
                matchStatus = MatchAction.MatchResult.ToString();
                showFinalResult = true;
            }

            MainCanvas.Visibility = Visibility.Collapsed;  //将主屏设置为隐藏
            // The regular result canvas is shown by default; the branches below may collapse it
            // again.
            MatchFianlResultCanvas.Visibility = Visibility.Visible; //判断需要显示的界面，先显示结果界面
            #endregion

            #region 设置比赛判定结果界面
            //金点赛且已分出胜负
            if (IsGoldenMatchOver)
            {
                MainCanvas.Visibility = Visibility.Collapsed;//比赛界面不显示
                MatchFianlResultCanvas.Visibility = Visibility.Collapsed;//结果判定界面不显示
                //非残奥 界面
                if (AppSettingHelper.GetSettingString("MatchClassification") == "0")
                {
                    MatchFianlResultCanvasGolden.Visibility = Visibility.Visible;
                    matchPhaseMatchFianlResultLabel.Content = matchPhaseLabel.Text;
                    img_WinnerFlagGolden.Visibility = Visibility.Visible;
                    WinnerNameBack.Visibility = Visibility.Visible;
                    // The golden title is the match number plus the localised MatchResult text,
                    // for example "101-" followed by that text when MatchNumber is "101".
                    MatchResultGoldenLabel.Text = config.MatchNumber + "-" + this.TryFindResource("MatchResult").ToString();
                }
                //残奥 界面
                else if (AppSettingHelper.GetSettingString("MatchClassification") == "1")
                {
                    PARAGoldenMatchFianlResult.Visibility = Visibility.Visible;
                    PARAMatchPhase.Content = matchPhaseLabel.Text;
                    PARAGoldenMatchWinnerFlag.Visibility = Visibility.Visible;
                    GPARAGoldenMatchWinnerNameBackground.Visibility = Visibility.Visible;
                }
                // The golden and the Para fields are both filled for the winning side, whatever
                // the classification, so both canvases hold the same result.
                if (Winner == this.TryFindResource("Blue").ToString())  //获胜方姓名
                {
                    img_WinnerFlagGolden.Source = blueFlagImage.Source;
                    WinnerByGoldenLabel.Text = this.TryFindResource("MatchWinner").ToString() + " - " + this.TryFindResource("Blue").ToString();
                    lbl_WinnerName1Golden.Visibility = Visibility.Visible;
                    WinnerNameBack.Background = new SolidColorBrush(Colors.Blue);
                    lbl_WinnerName1Golden.Text = blueNameLabel.Text;

                    TbPARAMatchNumber.Text = config.MatchNumber;
                    GPARAGoldenMatchWinnerNameBackground.Background = new SolidColorBrush(Colors.Blue);
                    TbPARAGoldenMatchWinnerName.Text = config.BlueAthletes.AthletesName;
                    PARAGoldenMatchWinnerFlag.Source = blueFlagImage.Source;
                    // The Para country text comes from temp_BlueAthletes in the rule context, not
                    // from config.
                    TbPARAGoldenMatchWinnerCountry.Text = MatchRoundRuleDetermineContext.Instance.temp_BlueAthletes.FlagName;
                    PARAResultTableShow();
                    PARAResultTableJudgeSuperiorityShow();
                    // matchStatus is set to MatchEnd before the broadcast so the broadcast carries
                    // the match-end state; wtIsMatchStart is cleared afterwards.
                    matchStatus = MatchAction.MatchEnd.ToString(); // PARA 胜负判定，Web端界面为白色
                    pMainWindow.SendInfoBroadcastToWTTVG();
                    wtIsMatchStart = false;
                }
                else if (Winner == this.TryFindResource("Red").ToString())
                {
                    img_WinnerFlagGolden.Source = redFlagImage.Source;
                    WinnerByGoldenLabel.Text = this.TryFindResource("MatchWinner").ToString() + " - " + this.TryFindResource("Red").ToString();
                    lbl_WinnerName1Golden.Visibility = Visibility.Visible;
                    WinnerNameBack.Background = new SolidColorBrush(Colors.Red);
                    lbl_WinnerName1Golden.Text = redNameLabel.Text;

                    PARAMatchPhase.Content = matchPhaseLabel.Text;
                    TbPARAMatchNumber.Text = config.MatchNumber;
                    GPARAGoldenMatchWinnerNameBackground.Background = new SolidColorBrush(Colors.Red);
                    TbPARAGoldenMatchWinnerName.Text = config.RedAthletes.AthletesName;
                    PARAGoldenMatchWinnerFlag.Source = redFlagImage.Source;
                    TbPARAGoldenMatchWinnerCountry.Text = MatchRoundRuleDetermineContext.Instance.temp_RedAthletes.FlagName;
                    PARAResultTableShow();
                    PARAResultTableJudgeSuperiorityShow();
                    matchStatus = MatchAction.MatchEnd.ToString();// PARA 胜负判定，Web端界面为白色
                    pMainWindow.SendInfoBroadcastToWTTVG();
                    wtIsMatchStart = false;
                }


                //根据回合制设置 显示回合/总得分 Round
                if (MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
                {
                    RoundWinCount.Text = this.TryFindResource("GoldenRoundWon").ToString();
                    WinRoundCountsBlueLabel.Text = Convert.ToString(blueWinRoundCount);
                    WinRoundCountsRedLabel.Text = Convert.ToString(redWinRoundCount);
                }
                else
                {
                    RoundWinCount.Text = this.TryFindResource("Score_MatchLog_pdf").ToString();
                    WinRoundCountsBlueLabel.Text = Convert.ToString(blueWinScores);
                    WinRoundCountsRedLabel.Text = Convert.ToString(redWinScores);
                }
                // ResultTableShow fills the per-round table, and DeterMineGolden then applies the
                // golden-point colouring.
                ResultTableShow();//每轮回合得分


                //金点颜色
                DeterMineGolden();
            }
            else//未分出胜负
            {
                MainCanvas.Visibility = Visibility.Collapsed;  //将主屏设置为隐藏
                if (AppSettingHelper.GetSettingString("MatchClassification") == "0")
                {
                    MatchFianlResultCanvas.Visibility = Visibility.Visible; //非金点赛判定界面再显示
                    matchPhaseMatchFianlLabel.Content = matchPhaseLabel.Text;//比赛阶段
                    MatchFianlResultCanvasGolden.Visibility = Visibility.Collapsed;
                    PARAGoldenMatchFianlResult.Visibility = Visibility.Collapsed;
                    MatchNumPQ.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.MatchNumber;
                }
                else if (AppSettingHelper.GetSettingString("MatchClassification") == "1")
                {
                    if (IsGoldenMatch)
                    {
                        MatchFianlResultCanvas.Visibility = Visibility.Collapsed;
                        PARAGoldenMatchFianlResult.Visibility = Visibility.Visible;
                        PARAMatchPhase.Content = matchPhaseLabel.Text;
                        PARAGoldenMatchWinnerFlag.Visibility = Visibility.Visible;
                        GPARAGoldenMatchWinnerNameBackground.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        MatchFianlResultCanvas.Visibility = Visibility.Visible; //非金点赛判定界面再显示
                        matchPhaseMatchFianlLabel.Content = matchPhaseLabel.Text;//比赛阶段
                        MatchFianlResultCanvasGolden.Visibility = Visibility.Collapsed;
                        PARAGoldenMatchFianlResult.Visibility = Visibility.Collapsed;
                        MatchNumPQ.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.MatchNumber;
                    }

                }
                // The winner's name, flag, colours and country go into both the regular and the
                // Para fields. The national flag image is collapsed when the side has no flag
                // image source.
                if (Winner == this.TryFindResource("Blue").ToString())  //获胜方姓名
                {
                    img_WinnerFlag.Source = blueFlagImage.Source;
                    WinnerByLabel.Text = blueNameLabel.Text;
                    lbl_WinnerName1.Visibility = Visibility.Visible;
                    WinnerName1Back.Background = new SolidColorBrush(Colors.Blue);
                    BWinnerBg.Background = new SolidColorBrush(Colors.Blue);
                    lbl_WinnerName1.Text = blueNameLabel.Text;

                    wtWinner = blueNameLabel.Text;
                    IWinnerNationalFlag.Source = blueFlagImage.Source;
                    if (blueFlagImage.Source == null)
                        IWinnerNationalFlag.Visibility = Visibility.Collapsed;
                    else
                        IWinnerNationalFlag.Visibility = Visibility.Visible;

                    TbWinnerCountry.Text = MatchRoundRuleDetermineContext.Instance.temp_BlueAthletes.FlagName;
                    PARAMatchPhase.Content = matchPhaseLabel.Text;
                    TbPARAMatchNumber.Text = config.MatchNumber;
                    GPARAGoldenMatchWinnerNameBackground.Background = new SolidColorBrush(Colors.Blue);
                    TbPARAGoldenMatchWinnerName.Text = config.BlueAthletes.AthletesName;
                    PARAGoldenMatchWinnerFlag.Source = blueFlagImage.Source;
                    TbPARAGoldenMatchWinnerCountry.Text = MatchRoundRuleDetermineContext.Instance.temp_BlueAthletes.FlagName;
                    PARAResultTableShow();
                    PARAResultTableJudgeSuperiorityShow();
                    // matchStatus is set to MatchEnd before any broadcast below.
                    matchStatus = MatchAction.MatchEnd.ToString();// PARA 胜负判定，Web端界面为白色
                    //1227 发送广播
                    if (wtWinBy == "RSC" || wtWinBy == "WDR" || wtWinBy == "DQB" || wtWinBy == "DSQ")
                    {
                        wtUDPBroadcaseFlag = "NOTPTFRESULT";

                        Console.WriteLine(PQMatching);
                        Console.WriteLine(IsMatching);
                        //当前局判罢 则不再发送结果
                        //2020.2.19 当前局判罚 显示结果的时候依旧显示判罚图标 这里不再发送 判罚结果 发送的话 现有霸屏存在问题

                        if (currentRound < int.Parse(MatchRoundRuleDetermineContext.Instance.roundConfig.Rounds))
                        {
                            pMainWindow.SendInfoBroadcastToWTTVG();
                        }
                        else
                        {
                            wtUDPBroadcaseFlag = "";
                        }
                    }
                    // wtIsMatchStart is cleared for either side whatever the win-by code.
                    wtIsMatchStart = false;
                }
                else if (Winner == this.TryFindResource("Red").ToString())
                {
                    // Mirror of the blue branch with red sources; a Winner matching neither side
                    // leaves all winner fields unchanged.
                    img_WinnerFlag.Source = redFlagImage.Source;
                    WinnerByLabel.Text = redNameLabel.Text;
                    lbl_WinnerName1.Visibility = Visibility.Visible;
                    WinnerName1Back.Background = new SolidColorBrush(Colors.Red);
                    BWinnerBg.Background = new SolidColorBrush(Colors.Red);
                    lbl_WinnerName1.Text = redNameLabel.Text;

                    wtWinner = redNameLabel.Text;
                    IWinnerNationalFlag.Source = redFlagImage.Source;
                    if (redFlagImage.Source == null)
                        IWinnerNationalFlag.Visibility = Visibility.Collapsed;
                    else
                        IWinnerNationalFlag.Visibility = Visibility.Visible;

                    TbWinnerCountry.Text = MatchRoundRuleDetermineContext.Instance.temp_RedAthletes.FlagName;
                    PARAMatchPhase.Content = matchPhaseLabel.Text;
                    TbPARAMatchNumber.Text = config.MatchNumber;
                    GPARAGoldenMatchWinnerNameBackground.Background = new SolidColorBrush(Colors.Red);
                    TbPARAGoldenMatchWinnerName.Text = config.RedAthletes.AthletesName;
                    PARAGoldenMatchWinnerFlag.Source = redFlagImage.Source;
                    TbPARAGoldenMatchWinnerCountry.Text = MatchRoundRuleDetermineContext.Instance.temp_RedAthletes.FlagName;
                    PARAResultTableShow();
                    PARAResultTableJudgeSuperiorityShow();
                    matchStatus =  //PARA 胜负判定，Web端界面为白色
                        MatchAction.MatchEnd.ToString();
                    //1227发送广播
                    if (wtWinBy == "RSC" || wtWinBy == "WDR" || wtWinBy == "DQB" || wtWinBy == "DSQ")
                    {
                        wtUDPBroadcaseFlag = "NOTPTFRESULT";

                        //1227 发送广播
                        if (currentRound < int.Parse(MatchRoundRuleDetermineContext.Instance.roundConfig.Rounds))
                        {
                            pMainWindow.SendInfoBroadcastToWTTVG();
                        }
                        else
                        {
                            wtUDPBroadcaseFlag = "";
                        }
                    }
                    wtIsMatchStart = false;
                }
            }

            // The tie check runs after both branches, so for a tie WinnerTieResult changes the
            // canvases that were chosen above.
            if (Winner == this.TryFindResource("TieResult").ToString())
            {
                WinnerTieResult();
            }

            //添加在结果判定UI线程添加页面统一处理
            this.Dispatcher.Invoke(() =>
            {
                NextRoundButton.IsEnabled = false;
                KyeShiButton.IsEnabled = false;
                StopGameButton.IsEnabled = false;
                StartGameButton.IsEnabled = false;
                Doctor.IsEnabled = false;
                RecordCompetition.IsEnabled = true;
                // Scoring, timing and result buttons are disabled, while RecordCompetition and the
                // test, match-config and system-config buttons are enabled for the next match.
                FinalResultButton.IsEnabled = false;

                PointScoreButton.IsEnabled = false;

                BlueReducePointButton.IsEnabled = false;               //蓝方减分
                BlueAddPointButton.IsEnabled = false;             //蓝方加分
                RedReducePointButton.IsEnabled = false;               //红方减分
                RedAddPointButton.IsEnabled = false;             //红方加分
                BtnDoubleGamJeomStatus(0);               //双减分
                equTestButton.IsEnabled = true;//设备测试按钮状态改为可用
                matchConfigButton.IsEnabled = true;//设置比赛配置按钮状态改为可用
                configButton.IsEnabled = true;//设置系统配置按钮状态改为可用
                // When the second radio button is enabled, the group is left on rdbtnGroup2. If
                // rdbtnGroup1 was checked it is switched and Twostatus becomes false; if
                // rdbtnGroup2 was already checked Twostatus becomes true; if neither was checked
                // nothing changes.
                if (rdbtnGroup2.IsEnabled)
                {
                    if (rdbtnGroup1.IsChecked == true)
                    {
                        rdbtnGroup1.IsChecked = false;
                        rdbtnGroup2.IsChecked = true;
                        Twostatus = false;
                    }
                    else if (rdbtnGroup2.IsChecked == true)
                    {
                        Twostatus = true;
                    }
                }
            });

            #endregion
            // PQMatching is cleared last, after the result UI and controls have been set up.
            PQMatching = false;
        }

        /// <summary>
        /// Switches to the winner layout for a decided golden match and fills the result table.
        /// Callers set the winner's flag, name and colour afterwards.
        /// </summary>
        private void WinnerResult()
        {
            MainCanvas.Visibility = Visibility.Collapsed;
            MatchFianlResultCanvas.Visibility = Visibility.Collapsed;
            // The national flag is made visible here whatever the classification.
            IWinnerNationalFlag.Visibility = Visibility.Visible;
            //非 残奥
            if (AppSettingHelper.GetSettingString("MatchClassification") == "0")
            {
                MatchFianlResultCanvasGolden.Visibility = Visibility.Visible;
                matchPhaseMatchFianlResultLabel.Content = matchPhaseLabel.Text;
                WinnerNameBack.Visibility = Visibility.Visible;
            }
            //残奥
            else if (AppSettingHelper.GetSettingString("MatchClassification") == "1")
            {
                // In Para mode the main canvas is shown again after being collapsed at the top of
                // this method.
                MainCanvas.Visibility = Visibility.Visible;
                PARAMatchPhase.Content = matchPhaseLabel.Text;
                GPARAGoldenMatchWinnerNameBackground.Visibility = Visibility.Visible;
            }
            // DeterMineGolden runs before ResultTableShow for both classifications, and also when
            // the setting is neither "0" nor "1".
            DeterMineGolden();
            ResultTableShow();
        }

        /// <summary>
        /// Fills the result screen with the localised tie text. In non-Para mode the golden canvas
        /// is used with flag and name background hidden, and each result label reads as a tie. In
        /// Para mode the Para golden canvas shows the tie text in place of a name. Any other
        /// setting value changes only the two collapsed canvases.
        /// </summary>
        private void WinnerTieResult()
        {
            MainCanvas.Visibility = Visibility.Collapsed;
            MatchFianlResultCanvas.Visibility = Visibility.Collapsed;
            //非 残奥
            if (AppSettingHelper.GetSettingString("MatchClassification") == "0")
            {
                MatchFianlResultCanvasGolden.Visibility = Visibility.Visible;
                matchPhaseMatchFianlResultLabel.Content = matchPhaseLabel.Text;
                // No winner flag or name background is shown for a tie; every result label gets
                // the same TieResult text.
                img_WinnerFlagGolden.Visibility = Visibility.Collapsed;
                WinnerNameBack.Visibility = Visibility.Collapsed;
                WinnerByGoldenLabel.Text = "    " + this.TryFindResource("TieResult").ToString();
                PunchPointsResultLabel.Text = this.TryFindResource("TieResult").ToString();
                PssHitCountsResultLabel.Text = this.TryFindResource("TieResult").ToString();
                WinRoundCountsResultLabel.Text = this.TryFindResource("TieResult").ToString();
                GamJeomResultLabel.Text = this.TryFindResource("TieResult").ToString();
                // ResultTableShow is called only in non-Para mode; the Para branch uses
                // PARAResultTableShow instead.
                ResultTableShow();
            }
            else if (AppSettingHelper.GetSettingString("MatchClassification") == "1")
            {
                PARAGoldenMatchFianlResult.Visibility = Visibility.Visible;
                PARAMatchPhase.Content = matchPhaseLabel.Text;
                // The Para flag is hidden while the name background stays visible, so the tie text
                // appears where the winner's name would be.
                PARAGoldenMatchWinnerFlag.Visibility = Visibility.Collapsed;
                GPARAGoldenMatchWinnerNameBackground.Visibility = Visibility.Visible;
                TbPARAGoldenMatchWinnerName.Text = this.TryFindResource("TieResult").ToString();
                PARAResultTableShow();
            }
        }
    }
}
