/*
 * Handles the operator's move to the next round: it closes the current round by notifying the
 * external outputs, stopping the timer and clearing the doctor and KyeShi states, then prepares
 * the following round. NextRoundButton_Click drives the sequence and calls
 * NextRound_ButtonControlStatus. That method saves the round result, resets button states on the
 * UI thread, and picks either a numbered round or the golden-point round "G" by comparing
 * currentRound with the configured Rounds, with the rule differing in total-score mode. After that
 * the click handler marks the match as started again. Outside total-score mode it also updates the
 * round-win markers and replays pending points into the score. The two methods share state only
 * through window fields such as currentRound, IsGivePoint, matchStatus and wtUDPBroadcaseFlag.
 */
using SelreLin.Data.Core;
using SelreLin.MatchService;
using SelreLin.Model;
using SelreLin.Model.AppModel;
using SelreLin.Model.AppModel.WT.Enum;
using SelreLin.Untiy.Enum;
using SelreLin.Untiy.StateExt;
using log4net;
using Microsoft.Practices.Unity;
using System;
using System.Windows;
using MatchAction = SelreLin.Model.AppModel.WT.Enum.MatchAction;

namespace SelreLin
{
    public partial class MainWindow
    {
        /// <summary>
        /// matchStatus is set to ROUND_END before the WTOVR and TV-graphics sends and is replaced
        /// by ROUND_START further down, so anything those sends read from matchStatus sees the
        /// round end.
        /// </summary>
        private void NextRoundButton_Click(object sender, RoutedEventArgs e)
        {
            WTMatchActionPosition();
            matchStatus = MatchAction.ROUND_END.ToString();
            //ans:发送数据、状态、有无医生的作用
            SendMatchInfoToWTOVR(null);
            //ans:向BBC软件发数据
            SendInfoBroadcastToWTTVG(null);
            //ans:停止计时
            TimerStatus(PssEnum.TimeType.Stop);
            //ans:医生状态 没有实际影响 判断有无医生 
            if (doct || IsKyeshi)
            {
                if (doct)
                {
                    // Runs the doctor button's own click handler, with the same sender and
                    // arguments, whenever doct is still set at the end of the round.
                    Doctor_Click(sender, e);
                }
                if (IsKyeshi)
                {
                    KyeShi_ButtonControlStatus();
                    KyeShiButton.SetResourceReference(ContentProperty, "KyeShi");
                    // The flag is set before the broadcast so the TV-graphics message carries
                    // INJURY_HIDE; IsKyeshi is cleared only after the send, so the next round
                    // starts without the KyeShi state.
                    wtUDPBroadcaseFlag = "INJURY_HIDE";
                    pMainWindow.SendInfoBroadcastToWTTVG(null);
                    IsKyeshi = false;
                }
            }


            // Runs before the match state is set to Started, so the finished round's result is
            // saved and the next round's label and clock are chosen first.
            NextRound_ButtonControlStatus();

            //回合结束后重置开始比赛数据
            if (DifferentialMsgResult)
            {
                // Per-round flags raised during the finished round are set back to false, so the
                // new round starts with them cleared.
                DifferentialMsgResult = false;
            }

            if (MatchWinningCodePUN)
            {
                MatchWinningCodePUN = false;
            }
            if (MatchWinningCodePUN)
            {
                MatchWinningCodePUN = false;
            }
            if (PARAMaximumAllowableScoreMsgResult)
            {
                PARAMaximumAllowableScoreMsgResult = false;
            }
            clearRoundTie();
            // Marks the incoming data as a next-round transition and the match as started, so
            // later match-data handling treats the new round as running.
            matchProcessContext.receiveMatchDataEnum = ReceiveMatchDataEnum.NextRound;
            //ans:比赛开始
            matchProcessContext.matchStateEnum = MatchStateEnum.Started;
            matchStatus = MatchAction.ROUND_START.ToString();
            IsResttime = false;
            IsRestTimerStart = false;
            InitHitLevl();



            SetRound();
            RestCanvas.Visibility = Visibility.Hidden;
            //ans:LOG 点击了下一局
            matchPortPara.AddLogParameterToList("NEXT_ROUND", 0, 0, 0, 0, 0, 0, 0, "", false, 0);

            // Only in win-by-rounds mode. Each side shows one marker at one round win and two
            // markers at two or more wins. For example, blue 1 and red 0 shows only blue1new.
            if (!MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
            {
                //显示红蓝方各胜局多少场
                if (blueWinRoundCount >= 1)
                {
                    blue1new.Visibility = Visibility.Visible;
                }
                else { blue1new.Visibility = Visibility.Hidden; }
                if (blueWinRoundCount >= 2)
                {
                    blue2new.Visibility = Visibility.Visible;
                }
                else { blue2new.Visibility = Visibility.Hidden; }
                if (redWinRoundCount >= 1)
                {
                    red1new.Visibility = Visibility.Visible;
                }
                else { red1new.Visibility = Visibility.Hidden; }
                if (redWinRoundCount >= 2)
                {
                    red2new.Visibility = Visibility.Visible;
                }
                else { red2new.Visibility = Visibility.Hidden; }

                //显示胜利方标志，将分数给到局胜次数中
                restblueScorePanel.Visibility = Visibility.Hidden;
                restredScorePanel.Visibility = Visibility.Hidden;
                blueScoreLabel.Visibility = Visibility.Visible;
                redScoreLabel.Visibility = Visibility.Visible;
                WinBlue.Visibility = Visibility.Visible;
                WinRed.Visibility = Visibility.Visible;

                //重新计算当前分数
                for (int i = 1; i <= bluenext; i++)
                {
                    BlueAddPointButtonPQ(1);
                }
                for (int i = 1; i <= rednext; i++)
                {
                    RedAddPointButtonPQ(1);
                }

                for (int i = 1; i <= blueNextDoubleGamJeom; i++)
                {
                    BlueAddPointButtonPQ(2);
                }
                for (int i = 1; i <= redNextDoubleGamJeom; i++)
                {
                    RedAddPointButtonPQ(2);
                }

                //如果两方一分相同，则判断子规则，但又可以提前宣布胜败
                bluenext = 0;//蓝方待定分
                // The pending counters are zeroed right after the replay so the same points cannot
                // be added again in a later round.
                rednext = 0;//红方待定分
                blueNextDoubleGamJeom = 0;
                redNextDoubleGamJeom = 0;
                TbBlueHitsNum.Text = "0";
                TbRedHitsNum.Text = "0";
            }
        }

        /// <summary>
        /// Clears the broadcast flag, saves the round, calls RoundEnd(false) only when no point was
        /// given, resets every workspace control, and then sets up either the next numbered round
        /// or the golden round.
        /// </summary>
        private void NextRound_ButtonControlStatus()
        {
            // GetSuperiorityRoundWinner only broadcasts SUPERIORITY while this flag is empty, so
            // clearing it here allows one such broadcast in the next round.
            wtUDPBroadcaseFlag = "";
            var roundConfig = MatchRoundRuleDetermineContext.Instance.roundConfig;
            //ans:保存数据 这个数据和界面上的蓝红符号的展示有关
            savePerRoundResult();

            //怎么样算没有得分呢，只要有一次有效攻击所得的分数（通过的情况下）就算得分
            if (IsGivePoint == false)
            {
                // IsGivePoint is only reset at the end of this method, so this check sees the
                // value from the round that just finished.
                RoundEnd(false);
            }

            //ans：修改工作面板按钮的状态
            this.Dispatcher.Invoke((Action)(() =>
            {
                TimerStatus(PssEnum.TimeType.Stop);
                TbBlueHitsNum.Text = "0";
                TbRedHitsNum.Text = "0";
                StartGameButton.IsEnabled = true;
                NextRoundButton.IsEnabled = false;
                PointScoreButton.IsEnabled = false;
                FinalResultButton.IsEnabled = false;

                Doctor.IsEnabled = false;
                RecordCompetition.IsEnabled = true;
                KyeShiButton.IsEnabled = false;
                BlueAddPointButton.IsEnabled = true;
                BlueReducePointButton.IsEnabled = true;
                RedAddPointButton.IsEnabled = true;
                RedReducePointButton.IsEnabled = true;
                BtnDoubleGamJeomStatus(0);
                StopGameButton.IsEnabled = false;
                BtnTechnicalReview.IsEnabled = false;
                blueVideoQuateButton.IsEnabled = false;
                refereeVideoQuateButton.IsEnabled = false;
                redVideoQuateButton.IsEnabled = false;
                IsTimeout = false;
                IsKyeshi = false;
                IsResttime = false;

                StartGameButton.SetResourceReference(ContentProperty, "StartRound");
                StopGameButton.SetResourceReference(ContentProperty, "StopMatch");

                BTimeOut.Visibility = Visibility.Collapsed;
                KyeShiButton.SetResourceReference(ContentProperty, "KyeShi");
            }));

            //首先判断是否开启总分制
            if (roundConfig.IsTotalScore)
            {
                //先判断是否打完所有局数，没打完就联系比赛数据清零继续
                if (currentRound < Convert.ToInt32(roundConfig.Rounds))
                {
                    //新增清空扣罚分数
                    InitPointListView();
                    this.Dispatcher.Invoke((Action)(() =>
                    {
                        RoundsLabel.Text = Convert.ToString(currentRound);
                        roundTimeLabel.Text = gameMinute.ToString() + ":" + gameSecond.ToString().PadLeft(2, '0');
                        RoundTimeModel.roundTime.Time = roundTimeLabel.Text;
                    }));
                }
                else if (currentRound == Convert.ToInt32(roundConfig.Rounds))
                {
                    this.Dispatcher.Invoke((Action)(() =>
                    {
                        RoundsLabel.Text = "G";
                        InitAllControl_JMatch_OtherThread();
                        // With MatchClassification "1" the PARA golden score is saved before the
                        // match data is reset; with "0" the data is only reset, and any other
                        // value skips both.
                        if (AppSettingHelper.GetSettingString("MatchClassification") == "0")
                        {
                            InitMatchData_JMatch();
                        }
                        else if (AppSettingHelper.GetSettingString("MatchClassification") == "1")
                        {
                            SavePARAGoldenMatchScore();
                            InitMatchData_JMatch();
                        }
                        // int.Parse throws FormatException if the golden-point minute or second in
                        // the configuration is not a number.
                        gameMinute = int.Parse(roundConfig.GoldenPointMinute);
                        gameSecond = int.Parse(roundConfig.GoldenPointSecond);
                        roundTimeLabel.Text = roundConfig.GoldenPointMinute + ":" + roundConfig.GoldenPointSecond.PadLeft(2, '0');
                        RoundTimeModel.roundTime.Time = roundTimeLabel.Text;
                    }));
                }
            }
            else
            {
                //非总分制
                if (currentRound <= Convert.ToInt32(roundConfig.Rounds))
                {
                    this.Dispatcher.Invoke((Action)(() =>
                    {
                        RoundsLabel.Text = Convert.ToString(currentRound);
                        InitMatchData_WinByThree();
                        InitInMatchControlStatus();
                        roundTimeLabel.Text = roundConfig.RoundMinute + ":" + roundConfig.RoundSecond.PadLeft(2, '0');
                        RoundTimeModel.roundTime.Time = roundTimeLabel.Text;
                    }));
                }
                else
                {
                    this.Dispatcher.Invoke((Action)(() =>
                    {
                        RoundsLabel.Text = "G";
                        InitAllControl_JMatch_OtherThread();
                        InitMatchData_JMatch();
                        gameMinute = int.Parse(roundConfig.GoldenPointMinute);
                        gameSecond = int.Parse(roundConfig.GoldenPointSecond);
                        roundTimeLabel.Text = roundConfig.GoldenPointMinute + ":" + roundConfig.GoldenPointSecond.PadLeft(2, '0');
                        RoundTimeModel.roundTime.Time = roundTimeLabel.Text;
                    }));
                }
            }
            // Reset last so the RoundEnd check above could read the finished round's value.
            IsGivePoint = false;
        }
    }
}
