/*
 * Handlers for the main scoring window: hit-level display, penalty removal, video-review request
 * toggles, closing the app, the coach timeout, the PARA golden-match result table, and adding or
 * removing double gam-jeom. Almost every handler reads and writes the shared match state in
 * MatchRoundRuleDetermineContext.Instance, then refreshes labels from it. The score-changing
 * handlers first record the previous totals in the *_prev fields. They then mutate the athlete
 * scores and rebuild the score labels. Next they set matchStatus to an action only around the two
 * send calls, and finally run AutomaticDecisionContext(true). The gam-jeom lists shared with the
 * add-point path feed the score arithmetic when double gam-jeom is in use.
 */
#region using
using System;
using System.Linq;
using System.Threading;
using System.Windows;
using System.ComponentModel;

using CyneFen.UI.ConfigWindow;

using SelreLin.MatchService;             //比赛服务
using SelreLin.UI;
using SelreLin.Model.AppModel;
using SelreLin.Untiy.StateExt;
using SelreLin.Untiy.Enum;

using WT = SelreLin.Model.AppModel.WT;
#endregion

namespace SelreLin
{
    public partial class MainWindow : System.Windows.Window, INotifyPropertyChanged
    {
        #region 事件
        /// <summary>
        /// PQ
        /// </summary>
        /// <param name="imagePath"></param>
        /// <param name="hitLevel"></param>
        public void DisplayHitLevel(string imagePath, int hitLevel, int Type)
        {
            // Only values above 100 are clamped, and they become 99, while exactly 100 passes
            // through. For example, 150 shows "99" and 100 shows "100".
            if (hitLevel > 100)
            {
                hitLevel = 99;
            }
            // Dispatcher.Invoke runs the body synchronously on the UI thread, so the caller may be
            // a non-UI thread but waits until the labels are updated.
            pMainWindow.Dispatcher.Invoke(() =>
            {
                // Type 1 drives the blue side and Type 2 the red side; any other value shows
                // nothing and leaves both labels unchanged.
                switch (Type)
                {
                    case 1:
                        foreach (var item in blueBorderList)
                        {
                            item.Visibility = Visibility.Visible;
                        }
                        BlueHitl();
                        pMainWindow.blueNearHitLevelLabel.Text = Convert.ToString(hitLevel);
                        break;
                    case 2:
                        foreach (var item in redBorderList)
                        {
                            item.Visibility = Visibility.Visible;
                        }
                        RedHitl();
                        pMainWindow.redNearHitLevelLabel.Text = Convert.ToString(hitLevel);
                        break;
                }

            });
        }
        public void BlueHitl()
        {
        }
        public void RedHitl()
        {
        }
        /// <summary>
        /// 导出赛事报表
        /// </summary>
        private void ExportAbbrMatchLogButton_Click(object sender, RoutedEventArgs e)
        {
        }
        /// <summary>
        /// 感测视频倒带器
        /// </summary>
        /// <returns></returns>
        private int SensorVideoReplay()
        {
            // Tri-state result: -1 when sensor video is not in use, otherwise 1 or 0 from
            // IsSensorsVideoSuccess.
            if (IsSensors)
            {
                if (IsSensorsVideoSuccess)
                {
                    return 1;   //感测视频区分倒带成功
                }
                else
                {
                    return 0;   //感测视频区分倒带失败
                }
            }
            else return -1; //未使用感测视频
        }
        /// <summary>
        /// docpag alternates between 1 and 0, so each click toggles the YiBuMu overlay, doct and
        /// the doctor clock together.
        /// </summary>
        private void Doctor_Click(object sender, RoutedEventArgs e)
        {
            // docpag == 1 means the overlay is currently hidden; any other value takes the hide
            // path and sets docpag back up by one.
            if (docpag == 1)
            {
                docpag--;
                YiBuMu.Visibility = System.Windows.Visibility.Visible;
                doct = true;
                // Showing the overlay starts timing through TimerStatus, while hiding it stops
                // DocTimer directly, so both paths must stay paired.
                TimerStatus(PssEnum.TimeType.Doctor);
            }
            else
            {
                docpag++;
                YiBuMu.Visibility = System.Windows.Visibility.Collapsed;
                doct = false;
                DocTimer.Stop();
            }
        }
        /// <summary>
        /// 比赛记录表
        /// </summary>
        private void RecordCompetition_Click(object sender, RoutedEventArgs e)
        {
            // ShowDialog is modal, so the focus change below only happens after the log window
            // closes.
            var match_log_window = new MatchLogWindow();
            match_log_window.ShowDialog();

            matchConfigButton.Focusable = false;
        }
        /// <summary>
        /// 红方扣除Game Jeom
        /// </summary>

        private void RedReducePointButton_Click(object sender, RoutedEventArgs e)
        {
            NewGameConfig data = MatchRoundRuleDetermineContext.Instance.newMatchConfig;
            // The totals and gam-jeom values are recorded before anything is decremented, so the
            // *_prev fields hold the pre-click state for any code that reads them later.
            blueTotalScore_prev = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToInt();
            redTotalScore_prev = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToInt();
            blueTotalScore_prev_gamJeom = data.BlueAthletes.AthletesScore.GamJeom;
            redTotalScore_prev_gamJeom = data.RedAthletes.AthletesScore.GamJeom;
            // The list counts are compared with the stored GamJeom value below, and the same
            // counts also feed the double gam-jeom score display.
            int blueCounter = blueGamJeomList.Count();
            int redCounter = redGamJeomList.Count();
            int blueGamJeomScoreVerification = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeom; // Game Jeom的分數
            int redGamJeomScoreVerification = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeom; // Game Jeom的分數
            // Taken as an absolute value, so the direction of the mismatch is lost. For example,
            // GamJeom 3 with 1 list entry gives 2, and GamJeom 1 with 3 entries also gives 2.
            int blueGamJeomDifference = Math.Abs(blueGamJeomScoreVerification - blueCounter); // 计算差距
            int redGamJeomDifference = Math.Abs(redGamJeomScoreVerification - redCounter); // 计算差距

            // Nothing happens when the blue GamJeom equals the blue list count. The red difference
            // is used only in the score text.
            if (blueGamJeomDifference > 0)
            {
                // Outside the golden match the regular GamJeom and GamJeomCount are lowered. In a
                // golden match only GoldGamJeom is lowered.
                if (!IsGoldenMatch)
                {
                    // The > 0 guard keeps the counter from going negative; at 0 the click changes
                    // no score and sends nothing.
                    if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeom > 0)
                    {
                        MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeom -= 1;
                        MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeomCount -= 1;   //紀錄

                        // Total-score mode shows the running GamJeomCount, and the other mode
                        // shows GamJeom. RedGamJeomLabel receives the blue athlete's value and
                        // BlueGamJeomLabel the red athlete's.
                        if (MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
                        {
                            RedGamJeomLabel.Content = data.BlueAthletes.AthletesScore.GamJeomCount;
                            BlueGamJeomLabel.Content = data.RedAthletes.AthletesScore.GamJeomCount;
                        }
                        else
                        {
                            RedGamJeomLabel.Content = data.BlueAthletes.AthletesScore.GamJeom;
                            BlueGamJeomLabel.Content = data.RedAthletes.AthletesScore.GamJeom;
                        }

                        RedReducePointButton.Focusable = false;
                        // During rest time the win state is re-evaluated right away, before the
                        // broadcast.
                        if (IsResttime)
                        {
                            WinStateContext();
                        }
                        pMainWindow.WTMatchActionPosition();
                        // matchStatus holds the removal action only while the two send calls run.
                        // It is reset to Normal before AutomaticDecisionContext, so later messages
                        // do not repeat the action.
                        matchStatus = WT.Enum.MatchAction.RemovePointGamJeom.ToString();
                        pMainWindow.SendMatchInfoToWTOVR(null);
                        SendInfoBroadcastToWTTVG(null);
                        //正常的分数项A
                        matchStatus = WT.Enum.MatchAction.Normal.ToString();

                        //判定赢势
                        AutomaticDecisionContext(true);

                        //记錄器
                        matchPortPara.AddLogParameterToList("RED_REMOVE_GAME_JEON", 0, 0, 0, 0, 0, -1);
                    }
                }
                else
                {
                    // Same sequence as the regular branch, but it works on GoldGamJeom and shows
                    // it on both labels whatever the total-score setting.
                    if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GoldGamJeom > 0)
                    {
                        MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GoldGamJeom -= 1;
                        RedGamJeomLabel.Content = data.BlueAthletes.AthletesScore.GoldGamJeom;
                        BlueGamJeomLabel.Content = data.RedAthletes.AthletesScore.GoldGamJeom;
                        BlueReducePointButton.Focusable = false;
                        if (IsResttime)
                        {
                            WinStateContext();
                        }
                        pMainWindow.WTMatchActionPosition();
                        matchStatus = WT.Enum.MatchAction.RemovePointGamJeom.ToString();
                        pMainWindow.SendMatchInfoToWTOVR(null);
                        SendInfoBroadcastToWTTVG(null);
                        //正常的分数项A
                        matchStatus = WT.Enum.MatchAction.Normal.ToString();

                        //判定赢势
                        AutomaticDecisionContext(true);


                        //记錄器
                        matchPortPara.AddLogParameterToList("RED_REMOVE_GAME_JEON", 0, 0, 0, 0, 0, -1);
                    }
                }

                #region 扣分是否要做雙打

                // "0" shows the plain score strings; "1" rebuilds them from the double gam-jeom
                // score plus the list terms; any other value leaves both labels as they were. In
                // the blue formula, the term blueGamJeomScoreVerification minus the current
                // GamJeom is 1 after a regular decrement and 0 in a golden match. For example,
                // GamJeom 3 with 1 entry gives a difference of 2, and after the decrement 2 - (3 -
                // 2) = 1 is added. int.Parse throws if the score string is not numeric.
                if (AppSettingHelper.GetSettingString("UseDoubleGamJeom") == "0")
                {
                    blueScoreLabel.Text = data.BlueAthletes.AthletesScore.ToString();
                    redScoreLabel.Text = data.RedAthletes.AthletesScore.ToString();
                }
                else if (AppSettingHelper.GetSettingString("UseDoubleGamJeom") == "1")
                {
                    // 使用 CalculateScoreByDoubleGamJeomConditionToString 方法確保雙倍加分條件已經正確更新
                    blueScoreLabel.Text = (int.Parse(data.BlueAthletes.AthletesScore.CalculateScoreByDoubleGamJeomConditionToString()) + (blueGamJeomDifference - (blueGamJeomScoreVerification - data.BlueAthletes.AthletesScore.GamJeom)) + (blueCounter * 2)).ToString();
                    // Blue adds the difference less the penalty removed and red adds the full difference. For example,
                    // blue with a score string of 5, difference 2 and 1 entry shows 5 + 1 + 2 = 8.
                    redScoreLabel.Text = (int.Parse(data.RedAthletes.AthletesScore.CalculateScoreByDoubleGamJeomConditionToString()) + redGamJeomDifference + (redCounter * 2)).ToString();
                }

                #endregion
            }
        }
        /// <summary>
        /// 藍方IVR
        /// </summary>

        private void BtnRejectBlueRrquest_Click(object sender, RoutedEventArgs e)
        {
            // Rejecting marks the blue request with "×", hides the marker and disables blue's
            // video button. BtnAddBlueRrquest_Click restores all three.
            IBlueIVR.Visibility = Visibility.Collapsed;
            IBlueIVR.Content = "×";
            blueVideoQuateButton.IsEnabled = false;
        }
        /// <summary>
        /// Reverses the blue rejection by showing the marker, clearing its text and enabling blue's
        /// video button again.
        /// </summary>
        private void BtnAddBlueRrquest_Click(object sender, RoutedEventArgs e)
        {
            IBlueIVR.Visibility = Visibility.Visible;
            IBlueIVR.Content = "";
            blueVideoQuateButton.IsEnabled = true;
        }
        /// <summary>
        /// Red counterpart of the blue reject handler, acting on IRedIVR and redVideoQuateButton.
        /// </summary>
        private void BtnRejectRedRrquest_Click(object sender, RoutedEventArgs e)
        {
            IRedIVR.Visibility = Visibility.Collapsed;
            IRedIVR.Content = "×";
            redVideoQuateButton.IsEnabled = false;
        }
        /// <summary>
        /// Reverses the red rejection by showing IRedIVR, clearing its text and enabling
        /// redVideoQuateButton.
        /// </summary>
        private void BtnAddRedRrquest_Click(object sender, RoutedEventArgs e)
        {
            IRedIVR.Visibility = Visibility.Visible;
            IRedIVR.Content = "";
            redVideoQuateButton.IsEnabled = true;
        }
        #endregion
        #region 右上角最小化按鈕和關閉視窗按鈕
        private void Min_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }
        private void Close_Click(object sender, RoutedEventArgs e)
        {
            #region 锁
            MessageBoxResult msgResult;
            // IsMatching is read under _lockIsMatching, and the confirmation box stays open while
            // the lock is held, so any other code locking the same object waits for the user's
            // answer.
            lock (_lockIsMatching)
            {
                if (IsMatching)
                {
                    // With a match running, Yes ends the process and No returns immediately, so
                    // the general exit prompt below is reached only when no match is running.
                    msgResult = MessageBox.Show(TryFindResource("MatchIsRunningNotAllowedCloseWindow").ToString(), TryFindResource("Warning").ToString(), MessageBoxButton.YesNo, MessageBoxImage.Warning);

                    if (msgResult == MessageBoxResult.Yes)
                    {
                        // Process.Kill ends the process without normal window shutdown, so the
                        // serial port is closed and disposed by hand first.
                        if (matchPort != null && matchPort.IsOpen)
                        {
                            matchPort.Close();
                            matchPort.Dispose();
                        }

                        System.Diagnostics.Process.GetCurrentProcess().Kill();      //通过进程直接来杀死该进程
                    }
                    else
                    {
                        return;
                    }
                }
            }
            #endregion

            // A second confirmation is asked even when no match is running; only Yes terminates.
            msgResult = MessageBox.Show(TryFindResource("ExitSoftware").ToString(), TryFindResource("Warning").ToString(), MessageBoxButton.YesNo, MessageBoxImage.Warning);

            if (msgResult == MessageBoxResult.Yes)
            {
                if (matchPort != null && matchPort.IsOpen)
                {
                    matchPort.Close();
                    matchPort.Dispose();
                }

                System.Diagnostics.Process.GetCurrentProcess().Kill();      //通过进程直接来杀死该进程
            }
            else
            {
                // On cancel, focus is taken off the window buttons and put on StopGameButton.
                minbtn.Focusable = false;
                exitbtn.Focusable = false;
                StopGameButton.Focus();
            }
        }

        #endregion
        #region 硬體模擬器視窗

        private void BtnHardwareSimulator_Click(object sender, RoutedEventArgs e)
        {
            // Owner is set so the simulator centres on this window and stays tied to it. Show is
            // modeless, so the main window keeps taking input.
            HardwareSimulatorWindow window = new HardwareSimulatorWindow()
            {
                WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner,
                Owner = this
            };
            window.Show();
        }

        #endregion
        #region 教练向裁判员提出暂停
        private void BtnTimeoutByCoach_Click(object sender, RoutedEventArgs e)
        {
            // The click already runs on the UI thread, so Invoke executes the body inline.
            this.Dispatcher.Invoke(() =>
            {
                // The coach timeout reuses the round's rest duration from the shared round config.
                paraTimeoutByCoachMinute = Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.roundConfig.RestMinute);
                paraTimeoutByCoachSecond = Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.roundConfig.RestSecond);
                // Seconds are zero-padded to two digits. For example, RestMinute 1 and RestSecond
                // 5 show "1:05".
                roundTimeLabel.Text = paraTimeoutByCoachMinute + ":" + paraTimeoutByCoachSecond.ToString().PadLeft(2, '0');
                BTimeOut.Visibility = Visibility.Visible;
                LblTimeOut.Text = TryFindResource("BtnTimeoutByCoach").ToString();
                // The timeout clock is started before IsTimeoutByCoach is set to true.
                TimerStatus(PssEnum.TimeType.TimeOutClockTime);
                IsTimeoutByCoach = true;
            });
        }
        #endregion
        #region 细节设置

        /// <summary>
        /// 保存孤注一掷加测时信息
        /// </summary>
        private void SavePARAGoldenMatchScore()
        {
            // The PARA body score is the sum of three fields: body score and the left and right
            // foot technique body scores. For example, 2 + 1 + 0 gives 2 + 1 + 0 = 3. The "1" and
            // "2" technique fields take punch and body technique scores.
            PARABlueBodyScore = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.BodyScores + MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.LeftFootTechScores_Body + MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.RightFootTechScores_Body;                        //PARA情况下人体红点1、人体红点2、拳击分数（PARA情况下显示）
            PARABlue2TechScore = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.BodyTechSocres;
            PARABlue1TechScore = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.PunchScores;
            PARARedBodyScore = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.BodyScores + MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.LeftFootTechScores_Body + MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.RightFootTechScores_Body;                            //PARA情况下人体红点1、人体红点2、拳击分数（PARA情况下显示）
            PARARed2TechScore = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.BodyTechSocres;
            PARARed1TechScore = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.PunchScores;
        }

        /// <summary>
        /// 结果表后的部分
        /// </summary>
        private void PARAResultTableShow()
        {
            // Reads the PARA fields that SavePARAGoldenMatchScore fills, so that method must run
            // first for the table to show current values.
            NewGameConfig data = MatchRoundRuleDetermineContext.Instance.newMatchConfig;
            TbPARAGoldenMatchSupBlueHits.Text = MatchRoundRuleDetermineContext.Instance.GoldenBlueHitCount.ToString();     //需要的参数：孤注一掷情况下记录蓝人体红打击点个数
            TbPARAGoldenMatchSupRedHits.Text = MatchRoundRuleDetermineContext.Instance.GoldenRedHitCount.ToString();    //需要的参数：孤注一掷情况下记录红人体红打击点个数
            // The round-win cells are always set to "0" here.
            TbPARAGoldenMatchSupBlueRound.Text = "0";
            TbPARAGoldenMatchSupRedRound.Text = "0";

            //因為 PARABlue1TechScore、PARABlue2TechScore 以及 PARARed1TechScore、PARARed2TechScore 均為整數型態，直接進行除法運算後也是得到整數結果，不會出現小數部分。
            TbPARAGoldenMatchSupBlue3_4Points.Text = ((PARABlue1TechScore / 1) + (PARABlue2TechScore / 2)).ToString();  //如预设值那般，绊翻为2个1分，而身体得分为1个2分（人体红）,
            // Integer division. For example, technique scores of 5 and 4 give 5 + 2 = 7, and a "2"
            // score of 3 adds only 1.
            TbPARAGoldenMatchSupRed3_4Points.Text = ((PARARed1TechScore / 1) + (PARARed2TechScore / 2)).ToString();
            // The blue gam-jeom cell is built from the red-side counts and red GoldGamJeom, and
            // the red cell from the blue side.
            TbPARAGoldenMatchSupBlueGamJeom.Text = (MatchRoundRuleDetermineContext.Instance.RedGamJeomCounts + data.RedAthletes.AthletesScore.GoldGamJeom).ToString();
            TbPARAGoldenMatchSupRedGamJeom.Text = (MatchRoundRuleDetermineContext.Instance.BlueGamJeomCounts + data.BlueAthletes.AthletesScore.GoldGamJeom).ToString();
        }

        /// <summary>
        /// 孤注一掷結果優勢顯示
        /// </summary>
        private void PARAResultTableJudgeSuperiorityShow()
        {
            // Winner is compared with localized resource text, so it must hold the same display
            // string. A missing resource makes TryFindResource return null, and ToString then
            // throws.
            if (Winner == TryFindResource("Blue").ToString())
            {
            }
            else if (Winner == TryFindResource("Red").ToString())
            {
            }
        }

        /// <summary>
        /// 判斷每一回合勝者
        /// </summary>
        private void CountTotalScoreWinRound()
        {
            // Only total-score mode awards a round here; in any other mode neither counter moves.
            if (MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
            {
                // Checks run in order: blue reaching MaxGamJeom, then red reaching it, then the
                // higher ToInt total. For example, with MaxGamJeom 10 and both at 10, blue gets
                // the round because it is checked first. Equal totals below the limit award
                // nothing.
                if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeom >= Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.rulesPoints.MaxGamJeom))
                {
                    blueWinRoundCount++;
                }
                else if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeom >= Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.rulesPoints.MaxGamJeom))
                {
                    redWinRoundCount++;
                }
                else if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToInt() > MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToInt())
                {
                    blueWinRoundCount++;
                }
                else if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToInt() < MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToInt())
                {
                    redWinRoundCount++;
                }
            }
        }

        private void LoadUsePunchSetting()
        {
            // "0" hides the punch hit-level label and "1" shows it empty; any other value leaves
            // its visibility as it was.
            if (AppSettingHelper.GetSettingString("UsePunch") == "0")
            {
                LblPunchShowHitLevel.Visibility = Visibility.Collapsed;
            }
            else if (AppSettingHelper.GetSettingString("UsePunch") == "1")
            {
                LblPunchShowHitLevel.Visibility = Visibility.Visible;

                LblPunchShowHitLevel.Content = "";
            }
        }

        /// <summary>
        /// PQ啟動移除等級為拳無效的圖示
        /// </summary>
        private void StartProcessRemovePunchModeInvalidPunchIcon()
        {
            if (AppSettingHelper.GetSettingString("UsePunch") == "1")
            {
                // One token source is passed to both the blue and the red icon tasks, so
                // cancelling it stops both. The field is replaced each time, so it refers to the
                // latest pair.
                cancellationTokenSource = new CancellationTokenSource();

                MatchPortPara.StartProcessRemovePunchModeBluePunchIcon(cancellationTokenSource);
                MatchPortPara.StartProcessRemovePunchModeRedPunchIcon(cancellationTokenSource);
                Console.WriteLine("开始执行");
            }
        }
        #region 俺將GammJeom扣兩分抽成顯示 2024/02/05


        private void BtnAddBlueDoubleGamJeom_Click(object sender, RoutedEventArgs e)
        {
            // There are three cases. Rest time outside total-score mode asks through WarnDialog.
            // Before the game starts the penalty is only queued in blueNextDoubleGamJeom. During
            // play it applies only when the clock is inside the last ten seconds.
            if (!MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore && IsResttime)
            {
                //休息時間讓他出Warning視窗
                WarnDialog warnDialog = new WarnDialog();
                warnDialog.Owner = this;
                // A confirmed dialog with num 1 applies the penalty at once; any other confirmed
                // choice queues it for later. Cancelling the dialog does neither.
                if (warnDialog.ShowDialog() == true)
                {
                    if (warnDialog.num == 1)
                    {
                        BlueAddPointButtonPQ((int)PssEnum.GamJeom.DubGamJeom);
                    }
                    else
                    {
                        blueNextDoubleGamJeom++;
                    }
                }
            }
            else if (!StartGame)
            {
                // Not started: the count is kept in blueNextDoubleGamJeom instead of being scored.
                blueNextDoubleGamJeom++;
            }
            else
            {
                if (AppSettingHelper.GetSettingString("UseDoubleGamJeom") == "1")
                {
                    // Applies only at 0:10 or less with UseDoubleGamJeom "1". For example, 0:08
                    // applies, while 0:11 or 1:05 is ignored with no feedback.
                    if (gameMinute == 0 && gameSecond <= 10)
                    {
                        BlueAddPointButtonPQ((int)PssEnum.GamJeom.DubGamJeom);
                    }
                }
            }
        }
        private void BtnAddRedDoubleGamJeom_Click(object sender, RoutedEventArgs e)
        {
            // Mirrors the blue add handler, using RedAddPointButtonPQ and redNextDoubleGamJeom.
            if (!MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore && IsResttime)
            {
                //休息時間讓他出Warning視窗
                WarnDialog warnDialog = new WarnDialog();
                warnDialog.Owner = this;
                if (warnDialog.ShowDialog() == true)
                {
                    if (warnDialog.num == 1)
                    {
                        RedAddPointButtonPQ((int)PssEnum.GamJeom.DubGamJeom);
                    }
                    else
                    {
                        redNextDoubleGamJeom++;
                    }
                }
            }
            else if (!StartGame)
            {
                redNextDoubleGamJeom++;
            }
            else
            {
                if (AppSettingHelper.GetSettingString("UseDoubleGamJeom") == "1")
                {
                    if (gameMinute == 0 && gameSecond <= 10)
                    {
                        RedAddPointButtonPQ((int)PssEnum.GamJeom.DubGamJeom);
                    }
                }
            }
        }

        private void BtnRemoveBlueDoubleGamJeom_Click(object sender, RoutedEventArgs e)
        {
            NewGameConfig data = MatchRoundRuleDetermineContext.Instance.newMatchConfig;
            // The previous totals are stored before any change, just as in
            // RedReducePointButton_Click.
            blueTotalScore_prev = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToInt();
            redTotalScore_prev = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToInt();
            blueTotalScore_prev_gamJeom = data.BlueAthletes.AthletesScore.GamJeom;
            redTotalScore_prev_gamJeom = data.RedAthletes.AthletesScore.GamJeom;
            // The whole handler runs only when the red list holds a DubGamJeom entry, and it then
            // lowers the red athlete's GamJeom.
            if (redGamJeomList.Any(kvp => kvp.Value == (int)PssEnum.GamJeom.DubGamJeom))
            {
                //如果不是孤注一掷模式下执行
                if (!IsGoldenMatch)
                {
                    // The >= 1 guard keeps GamJeom and GamJeomCount from going below zero. In a
                    // golden match this block is skipped, but the labels and broadcast below still
                    // run.
                    if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeom >= 1)
                    {
                        MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeom -= 1;
                        MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeomCount -= 1;          //PG-719 扣分器记录数扣分

                        // The gam-jeom labels are refreshed here only outside total-score mode.
                        // Each label shows the other colour's GamJeom.
                        if (!MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
                        {
                            RedGamJeomLabel.Content = data.BlueAthletes.AthletesScore.GamJeom;
                            BlueGamJeomLabel.Content = data.RedAthletes.AthletesScore.GamJeom;
                        }
                        BtnRemoveBlueDoubleGamJeom.Focusable = false;
                        // 在 "Remove" 按钮被点击时
                        if (IsResttime)
                        {
                            WinStateContext();
                        }
                        // The entry is logged only when a decrement actually happened.
                        matchPortPara.AddLogParameterToList("BLUE_REMOVE_DOUBLE_GAM_JEOM", 0, 0, 0, 0, 0, 0, -2);
                    }
                }



                //根据模式修改记分板显示的分数
                if (MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
                {
                    // Total-score mode shows the score strings directly; the other mode rebuilds
                    // them from the lists.
                    blueScoreLabel.Text = data.BlueAthletes.AthletesScore.ToString();
                    redScoreLabel.Text = data.RedAthletes.AthletesScore.ToString();
                }
                else
                {
                    // 1. 计算 List 中每对 Key-Value 中的 Value 的总和，赋值给局部变量totalSum
                    int totalSum = 0;
                    // The blue score is the parsed double gam-jeom score, plus the absolute gap
                    // between GamJeom and the list count, plus the sum of the list values. For
                    // example, score 4, GamJeom 3, and two entries worth 2 and 1 give 4 + 1 + 3 =
                    // 8.
                    foreach (var kvp in blueGamJeomList)
                    {
                        totalSum += kvp.Value;
                    }

                    // 计算list长度
                    int blueCounter = blueGamJeomList.Count();

                    // 获取自定义数据中的蓝色 game jeom数量
                    int blueGamJeomScoreVerification = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeom; // Game Jeom的分数
                    int blueGamJeomDifference = Math.Abs(blueGamJeomScoreVerification - blueCounter); // 计算差距
                    blueScoreLabel.Text = (int.Parse(data.BlueAthletes.AthletesScore.CalculateScoreByDoubleGamJeomConditionToString())
                        + blueGamJeomDifference + totalSum).ToString();

                    // 2. 清空List
                    RemoveRedGamJeomList();

                    // 计算 List 中每对 Key-Value 中的 Value 的总和，赋值给局部变量totalSum
                    int redTotalSum = 0;
                    // RemoveRedGamJeomList has already run before this loop, so the red sum, count
                    // and difference reflect the list after that call.
                    foreach (var kvp in redGamJeomList)
                    {
                        redTotalSum += kvp.Value;
                    }

                    // 计算list长度
                    int redCounter = redGamJeomList.Count();

                    // 获取自定义数据中的红色 game jeom数量
                    int redGamJeomScoreVerification = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeom; // Game Jeom的分数
                    int redGamJeomDifference = Math.Abs(redGamJeomScoreVerification - redCounter); // 计算差距

                    // 3. 将3 个局部变量的值相加,后显示到面板上面
                    redScoreLabel.Text = (int.Parse(data.RedAthletes.AthletesScore.CalculateScoreByDoubleGamJeomConditionToString())
                        + redGamJeomDifference + redTotalSum).ToString();
                }

                // As in the other removal handlers, matchStatus carries the removal action only
                // for the two sends, then returns to Normal before the win check.
                pMainWindow.WTMatchActionPosition();
                matchStatus = WT.Enum.MatchAction.BlueRemoveDoubleGamJeom.ToString();
                pMainWindow.SendMatchInfoToWTOVR(null);
                SendInfoBroadcastToWTTVG(null);
                //正常的分数项A
                matchStatus = WT.Enum.MatchAction.Normal.ToString();
                //判定赢势
                AutomaticDecisionContext(true);
            }
        }


        private void BtnRemoveRedDoubleGamJeom_Click(object sender, RoutedEventArgs e)
        {
            NewGameConfig data = MatchRoundRuleDetermineContext.Instance.newMatchConfig;
            blueTotalScore_prev = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToInt();
            redTotalScore_prev = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToInt();
            blueTotalScore_prev_gamJeom = data.BlueAthletes.AthletesScore.GamJeom;
            redTotalScore_prev_gamJeom = data.RedAthletes.AthletesScore.GamJeom;
            // Runs only when the blue list holds a DubGamJeom entry, and it then lowers the blue
            // athlete's GamJeom, mirroring the blue-remove handler with the colours swapped.
            if (blueGamJeomList.Any(kvp => kvp.Value == (int)PssEnum.GamJeom.DubGamJeom))
            {
                //如果不是孤注一掷模式下执行
                if (!IsGoldenMatch)
                {
                    // The >= 1 guard stops the value at zero; golden matches skip the decrement
                    // and the log entry but still refresh and broadcast.
                    if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeom >= 1)
                    {
                        MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeom -= 1;
                        MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeomCount -= 1;          //PG-719 扣分器记录数扣分

                        if (!MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
                        {
                            RedGamJeomLabel.Content = data.BlueAthletes.AthletesScore.GamJeom;
                            BlueGamJeomLabel.Content = data.RedAthletes.AthletesScore.GamJeom;
                        }
                        BtnRemoveRedDoubleGamJeom.Focusable = false;
                        // 在 "Remove" 按钮被点击时
                        if (IsResttime)
                        {
                            WinStateContext();
                        }
                        matchPortPara.AddLogParameterToList("RED_REMOVE_DOUBLE_GAM_JEOM", 0, 0, 0, 0, 0, -2);
                    }
                }


                //根据模式修改记分板显示的分数
                if (MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
                {
                    blueScoreLabel.Text = data.BlueAthletes.AthletesScore.ToString();
                    redScoreLabel.Text = data.RedAthletes.AthletesScore.ToString();
                }
                else
                {
                    // 1. 清空List
                    RemoveBlueGamJeomList();

                    // 计算 List 中每对 Key-Value 中的 Value 的总和，赋值给局部变量totalSum
                    int totalSum = 0;
                    // RemoveBlueGamJeomList runs before the blue sums, so blue figures use the
                    // list after that call, while red uses its list unchanged.
                    foreach (var kvp in blueGamJeomList)
                    {
                        totalSum += kvp.Value;
                    }

                    // 计算list长度
                    int blueCounter = blueGamJeomList.Count();

                    // 获取自定义数据中的蓝色 game jeom数量
                    int blueGamJeomScoreVerification = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeom; // Game Jeom的分数
                    int blueGamJeomDifference = Math.Abs(blueGamJeomScoreVerification - blueCounter); // 计算差距
                    blueScoreLabel.Text = (int.Parse(data.BlueAthletes.AthletesScore.CalculateScoreByDoubleGamJeomConditionToString())
                        + blueGamJeomDifference + totalSum).ToString();


                    // 计算 List 中每对 Key-Value 中的 Value 的总和，赋值给局部变量totalSum
                    int redTotalSum = 0;
                    foreach (var kvp in redGamJeomList)
                    {
                        redTotalSum += kvp.Value;
                    }

                    // 计算list长度
                    int redCounter = redGamJeomList.Count();

                    // 获取自定义数据中的红色 game jeom数量
                    int redGamJeomScoreVerification = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeom; // Game Jeom的分数
                    int redGamJeomDifference = Math.Abs(redGamJeomScoreVerification - redCounter); // 计算差距

                    // 3. 将3 个局部变量的值相加,后显示到面板上面
                    redScoreLabel.Text = (int.Parse(data.RedAthletes.AthletesScore.CalculateScoreByDoubleGamJeomConditionToString())
                        + redGamJeomDifference + redTotalSum).ToString();
                }

                // The broadcast uses RedRemoveDoubleGamJeom, then matchStatus goes back to Normal
                // before AutomaticDecisionContext runs.
                pMainWindow.WTMatchActionPosition();
                matchStatus = WT.Enum.MatchAction.RedRemoveDoubleGamJeom.ToString();
                pMainWindow.SendMatchInfoToWTOVR(null);
                SendInfoBroadcastToWTTVG(null);
                //正常的分数项A
                matchStatus = WT.Enum.MatchAction.Normal.ToString();
                //判定赢势
                AutomaticDecisionContext(true);
            }
        }
        #endregion
        #endregion

    }
}
