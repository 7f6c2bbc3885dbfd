/*
 * Drives the single start/end button of the match window and the decision that follows each round.
 * StartGameButton_Click picks its branch by comparing the button's text with the "StartRound" and
 * "EndRound" resource strings. On start it marks the match as running (IsMatching and PQMatching
 * under _lockIsMatching, receive mode and match state under _lock_bAcceptAtMatching), starts the
 * timers, applies carried-over penalties and swaps the button to "EndRound". On end it saves the
 * round result, pauses receiving and calls RoundEnd(true), first through a RoundEndWindow
 * confirmation when IsTotalScore is false. RoundEnd compares currentRound with the configured
 * round count to either close the match through ConfirmMatchResult or prepare the rest countdown
 * and the next round's clock, with IsGivePoint keeping that decision from running twice.
 */
using SelreLin.Device;
using SelreLin.IMatchService;
using SelreLin.Model.AppModel;
using SelreLin.Model.AppModel.WT;
using SelreLin.Model.AppModel.WT.Enum;
using SelreLin.Untiy;
using LogExt = SelreLin.Untiy.LogExt;
using SelreLin.Untiy.Enum;
using SelreLin.Untiy.StateExt;
using SelreLin.Untiy.UtilsExt;
using SelreLin.UI;
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using Path = System.IO.Path;
using System.Management.Instrumentation;
using System.Windows.Threading;
using Microsoft.Win32;

namespace SelreLin
{
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// One button serves both phases; if its Content matches neither resource string, only the
        /// focus and SwitchFlag resets at the end run.
        /// </summary>
        private void StartGameButton_Click(object sender, RoutedEventArgs e)
        {
            // When the click arrives on the dispatcher thread, this Invoke runs the body inline
            // and synchronously.
            Dispatcher.Invoke(() =>
            {
                // The timeout button is hidden on every click; the end-round branch can show it
                // again for a DIFFERENTIAL sentence.
                this.BTimeOut.Visibility = Visibility.Collapsed;
                //开始比赛
                if (this.StartGameButton.Content.ToString() == this.TryFindResource("StartRound").ToString())
                {
                    // Only for the first round of a freshly loaded match: two status messages go
                    // out in order, MATCH_COURTESY then MATCH_PLAYERINTRODUCTION, each sent after
                    // matchStatus is set so the send carries the new value.
                    if (WTMatchActionName.Of(MainWindow.matchStatus) == "MATCH_LOADED" && this.currentRound == 0)
                    {
                        WTMatchActionPosition();
                        matchStatus = MatchAction.MATCH_COURTESY.ToString();
                        SendMatchInfoToWTOVR();
                        WTMatchActionPosition();
                        matchStatus = MatchAction.MATCH_PLAYERINTRODUCTION.ToString();
                        SendMatchInfoToWTOVR();
                    }
                    // Later rounds send only MATCH_PLAYERINTRODUCTION; a round 0 whose status is
                    // not MATCH_LOADED sends nothing here.
                    if (this.currentRound != 0)
                    {
                        matchStatus = MatchAction.MATCH_PLAYERINTRODUCTION.ToString();
                        WTMatchActionPosition();
                        SendMatchInfoToWTOVR();
                    }
                    //更新静态StartGame
                    StartGame = true;
                    // Both flags are raised before any scoring state changes below.
                    isStartMatchRoundForGamJeom = true;
                    
                    // The three result flags from the previous round are cleared so their prompts
                    // do not carry into the new round; each if has the same effect as an
                    // unconditional false assignment.
                    if (DifferentialMsgResult)
                    {
                        DifferentialMsgResult = false;
                    }
                    if (MatchWinningCodePUN)
                    {
                        MatchWinningCodePUN = false;
                    }
                    if (PARAMaximumAllowableScoreMsgResult)
                    {
                        PARAMaximumAllowableScoreMsgResult = false;
                    }
                    //清除判分权
                    clearRoundTie();
                    //敲击START按钮 先结束比赛 再开始回合
                    this.StopGameButton.SetResourceReference(ContentProperty, "StopMatch");
                    // After this swap the next click takes the EndRound branch, which is how the
                    // button toggles.
                    this.StartGameButton.SetResourceReference(ContentProperty, "EndRound");
                    DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.BeforeStart);
                    this.matchConfigButton.IsEnabled = false;
                    this.equTestButton.IsEnabled = false;

                    // The receive mode, match state and IsMatchConduct change inside one lock, so
                    // code taking _lock_bAcceptAtMatching sees them switch together; the end
                    // branch reverts the first two under the same lock.
                    lock (_lock_bAcceptAtMatching)
                    {
                        matchProcessContext.receiveMatchDataEnum = ReceiveMatchDataEnum.RECEIVE_DATA;
                        matchProcessContext.matchStateEnum = MatchStateEnum.MatchConduct;
                        IsMatchConduct = true;
                    }

                    IsResttime = false;
                    IsTimeout = false;
                    // A pending Kyeshi state is cancelled: its button label returns to "KyeShi"
                    // and the flag drops.
                    if (IsKyeshi)
                    {
                        this.KyeShiButton.SetResourceReference(ContentProperty, "KyeShi");
                        this.BTimeOut.Visibility = Visibility.Collapsed;
                        IsKyeshi = false;
                    }
                    // IsGivePoint false lets the next RoundEnd call run its scoring decision
                    // again.
                    IsGivePoint = false;
                    IsMillTimerStart = false;
                    // Timer calls are made in this order, START then GAP.
                    TimerStatus(PssEnum.TimeType.START);
                    TimerStatus(PssEnum.TimeType.GAP);
                    // RoundEnd does nothing unless IsMatching is true, so this assignment is what
                    // enables the round-end logic for this round.
                    lock (_lockIsMatching)
                    {
                        IsMatching = true;
                        this.PQMatching = true;
                        showFinalResult = false;
                    }
                    // The start time is overwritten at each round start, not only at the first.
                    MatchRoundRuleDetermineContext.Instance.newMatchConfig.MatchStartTime = DateTime.Now;
                    SetRound();
                    matchPortPara.AddLogParameterToList("START_MATCH", 0, 0, 0, 0, 0, 0, 0, "", false);
                    matchPortPara.AddLogParameterToList("START_ROUND", 0, 0, 0, 0, 0, 0, 0, "", false);

                    // The clock text is minutes plus zero-padded seconds, e.g. gameMinute 2 and
                    // gameSecond 5 give "2:05"; RoundEnd reloads both values from the config for
                    // the next round.
                    this.roundTimeLabel.Text = gameMinute.ToString() + ":" + gameSecond.ToString().PadLeft(2, '0');
                    RoundTimeModel.roundTime.Time = gameMinute.ToString() + ":" + gameSecond.ToString().PadLeft(2, '0');
                    pMainWindow.SendInfoBroadcastToWTTVG();
                    // InitMatchData runs at each round start only when scores are not totalled
                    // across rounds.
                    if (!MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
                    {
                        InitMatchData();
                    }

                    // Penalties deferred from the previous round are applied now: each single one
                    // calls the add method with 1, each double one with 2. E.g. bluenext 2 and
                    // blueNextDoubleGamJeom 1 make three blue calls: 1, 1, 2.
                    for (int i = 1; i <= bluenext; i++)
                    {
                        this.BlueAddPointButtonPQ(1);
                    }
                    for (int i = 1; i <= rednext; i++)
                    {
                        this.RedAddPointButtonPQ(1);
                    }
                    for (int i = 1; i <= blueNextDoubleGamJeom; i++)
                    {
                        this.BlueAddPointButtonPQ(2);
                    }
                    for (int i = 1; i <= redNextDoubleGamJeom; i++)
                    {
                        this.RedAddPointButtonPQ(2);
                    }
                    // Counters are zeroed after being applied so the same carried penalties are
                    // not applied again next round.
                    bluenext = 0;
                    rednext = 0;
                    blueNextDoubleGamJeom = 0;
                    redNextDoubleGamJeom = 0;
                    StartRound_ButtonControlStatus();
                }
                else if (this.StartGameButton.Content.ToString() == this.TryFindResource("EndRound").ToString())
                {
                    //非全局计数判罚的分别是比分判罚 2 1 0
                    if (!MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
                    {
                        // ShowDialog returns null, false or true; only true continues the end of
                        // round, anything else leaves the match paused with the button still on
                        // "EndRound".
                        bool? dialogresult = false;
                        // The outer Invoke already runs on the dispatcher thread, so this nested
                        // call runs inline and dialogresult is set before it is read below.
                        this.Dispatcher.Invoke(() =>
                        {
                            // Match pause and SUSPEND status are set before the dialog opens; they
                            // stay in effect if the dialog is cancelled.
                            PauseMatch();
                            matchProcessContext.matchStateEnum = MatchStateEnum.MatchPause;
                            matchStatus = MatchAction.MATCH_SUSPEND.ToString();
                            TimerStatus(PssEnum.TimeType.START);
                            DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.BeforeStart);
                            RoundEndWindow roundEnd = new RoundEndWindow();
                            roundEnd.Owner = this;
                            // With a DIFFERENTIAL sentence, the flag is raised and the timeout
                            // button shown while the dialog is open.
                            if (this.sentenceStateEnum == SentenceStateEnum.DIFFERENTIAL)
                            {
                                this.DifferentialMsgResult = true;
                                this.BTimeOut.Visibility = Visibility.Visible;
                            }
                            WTMatchActionPosition();
                            matchStatus = MatchAction.MATCH_PLAYERINTRODUCTION_RESULT.ToString();
                            // Both sends are queued to the thread pool so they run while the modal
                            // dialog blocks this thread.
                            ThreadPool.QueueUserWorkItem(new WaitCallback(SendMatchInfoToWTOVR));
                            ThreadPool.QueueUserWorkItem(new WaitCallback(SendInfoBroadcastToWTTVG));
                            dialogresult = roundEnd.ShowDialog();
                        });
                        if (dialogresult == true)
                        {
                            this.DifferentialMsgResult = false;
                            this.MatchWinningCodePUN = false;
                            // The round result is saved before any state is reset.
                            savePerRoundResult();
                            this.StartGameButton.SetResourceReference(ContentProperty, "StartRound");
                            isSetRound = false;
                            lock (_lock_bAcceptAtMatching)
                            {
                                // Receiving switches to RECEIVE_DATA_RADIO, the counterpart of
                                // RECEIVE_DATA set at round start.
                                matchProcessContext.receiveMatchDataEnum = ReceiveMatchDataEnum.RECEIVE_DATA_RADIO;
                                matchProcessContext.matchStateEnum = MatchStateEnum.MatchPause;
                                matchStatus = MatchAction.MATCH_SUSPEND.ToString();
                            }
                            TimerStatus(PssEnum.TimeType.START);
                            // The end time is overwritten at each round end.
                            MatchRoundRuleDetermineContext.Instance.newMatchConfig.MatchEndTime = DateTime.Now;
                            matchPortPara.AddLogParameterToList("END_ROUND", 0, 0, 0, 0, 0, 0, 0, "", false);
                            // The button stays disabled until EndRound_ButtonControlStatus or the
                            // round-end decision sets it again.
                            StartGameButton.IsEnabled = false;
                            // IsMatching is still true from the start branch, so RoundEnd runs its
                            // full body; true selects the rest-countdown paths.
                            RoundEnd(true);
                            EndRound_ButtonControlStatus();
                        }
                    }
                    else
                    {
                        // In total-score mode the round ends without the confirmation dialog,
                        // PauseMatch or the DIFFERENTIAL handling, and the status is sent after
                        // the state changes rather than before.
                        savePerRoundResult();
                        DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.BeforeStart);
                        this.StartGameButton.SetResourceReference(ContentProperty, "StartRound");
                        isSetRound = false;
                        lock (_lock_bAcceptAtMatching)
                        {
                            matchProcessContext.receiveMatchDataEnum = ReceiveMatchDataEnum.RECEIVE_DATA_RADIO;
                            matchProcessContext.matchStateEnum = MatchStateEnum.MatchPause;
                            matchStatus = MatchAction.MATCH_SUSPEND.ToString();
                        }

                        TimerStatus(PssEnum.TimeType.START);
                        MatchRoundRuleDetermineContext.Instance.newMatchConfig.MatchEndTime = DateTime.Now;
                        matchPortPara.AddLogParameterToList("END_ROUND", 0, 0, 0, 0, 0, 0, 0, "", false);
                        WTMatchActionPosition();
                        matchStatus = MatchAction.MATCH_PLAYERINTRODUCTION_RESULT.ToString();
                        // These sends read matchStatus, which was set to
                        // MATCH_PLAYERINTRODUCTION_RESULT just before.
                        ThreadPool.QueueUserWorkItem(SendMatchInfoToWTOVR);
                        ThreadPool.QueueUserWorkItem(SendInfoBroadcastToWTTVG);
                        StartGameButton.IsEnabled = false;
                        RoundEnd(true);
                        EndRound_ButtonControlStatus();

                    }
                }
                // Runs after either branch, or on its own when the text matches neither.
                this.StartGameButton.Focusable = false;
                // RoundEnd, called above inside this handler, reads SwitchFlag before this reset,
                // so it sees the value from before the click.
                SwitchFlag = false;
            });
        }

        //倒计时结束后或回合结束后调用 IsRest倒计时结束
        public void RoundEnd(bool IsRest)
        {
            // Any exception is logged and swallowed; state changed before the throw stays as it
            // is.
            try
            {
                // Nothing runs when IsMatching is false, e.g. on a later call after a match-ending
                // path below has cleared it.
                if (IsMatching)      //IsMatching表示是否通过回合结束按钮来结束回合，是则为true
                {
                    IsMillTimerStart = false;
                    // Sets the same pause state as the end-round button, so a call from elsewhere
                    // ends in the same receive mode.
                    matchProcessContext.receiveMatchDataEnum = ReceiveMatchDataEnum.RECEIVE_DATA_RADIO;
                    matchProcessContext.matchStateEnum = MatchStateEnum.MatchPause;
                    // Non-total mode reports SUSPEND; total mode reports the introduction-result
                    // status.
                    if (!MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
                    {
                        matchStatus = MatchAction.MATCH_SUSPEND.ToString();
                    }
                    else
                    {
                        matchStatus = MatchAction.MATCH_PLAYERINTRODUCTION_RESULT.ToString();
                    }

                    InitHitLevl();

                    // IsGivePoint makes the decision run once per round: it is set here, cleared
                    // at round start and cleared again when ConfirmMatchResult is declined so the
                    // decision can be redone.
                    if (!IsGivePoint)
                    {
                        IsGivePoint = true;
                        RoundConfig roundConfig = MatchRoundRuleDetermineContext.Instance.roundConfig;
                        PointsRules rulesPoints = MatchRoundRuleDetermineContext.Instance.rulesPoints;
                        Athletes blueAthletes = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes;
                        Athletes redAthletes = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes;
                        // Both totals are read once here; only the total-score final-round
                        // comparison uses them.
                        int intBlueScore = blueAthletes.AthletesScore.ToInt();
                        int intRedScore = redAthletes.AthletesScore.ToInt();
                        int roundCount = Convert.ToInt32(roundConfig.Rounds);
                        // Round wins are tallied outside a golden match; SwitchFlag chooses which
                        // method does it.
                        if (!IsGoldenMatch)
                        {
                            //大于2局或2亿或5局的获胜情况
                            if (!SwitchFlag)
                            {
                                ShowWinRoundCount();
                            }
                            else
                            {
                                WinStateContext();
                            }
                        }
                        // Total-score mode, e.g. roundCount 3: rounds 1 and 2 continue (round 2
                        // also runs the automatic decision), round 3 compares totals, round 4 is
                        // the golden round when enabled.
                        if (roundConfig.IsTotalScore)
                        {

                            //前2局
                            if (this.currentRound < roundCount)
                            {
                                // This checks round 2 directly, regardless of roundCount.
                                if (this.currentRound == 2)
                                {
                                    IsDiffScore = true;
                                    AutomaticDecisionContext(true);
                                }

                                EndRound_ButtonControlStatus();
                            }
                            //第3局
                            else if (this.currentRound == roundCount)
                            {
                                // On the last regular round, unequal totals end the match; equal
                                // totals set IsGoldenMatch and fall through to the rest countdown.
                                IsDiffScore = false;

                                //此处做3局2胜局和累计总分判断  
                                //3局1胜，需要判断总得分是否相等 走赛场判罚规则
                                if (intBlueScore != intRedScore)//总分不同
                                {
                                    // The match is stopped before the confirmation, so a declined
                                    // confirmation leaves IsMatching false and only IsGivePoint
                                    // reset.
                                    matchProcessContext.matchStateEnum = MatchStateEnum.MatchPause;
                                    matchStatus = MatchAction.MATCH_SUSPEND.ToString();

                                    lock (_lockIsMatching)
                                    {
                                        IsMatching = false;
                                    }

                                    TimerStatus(PssEnum.TimeType.START);

                                    // A confirmed result opens the final result window; a declined
                                    // one re-enables the decision through IsGivePoint.
                                    this.Dispatcher.Invoke(() =>
                                    {
                                        if (ConfirmMatchResult())
                                        {
                                            EndRound_ButtonControlStatus();
                                            CreateFinalResultWindow();
                                        }
                                        else
                                        {
                                            IsGivePoint = false;
                                        }
                                    });

                                    // Returning skips the rest countdown, the clock reload and the
                                    // GamJeom list clears.
                                    return;
                                }
                                // Tied totals: the golden match is flagged and the code continues
                                // to the rest countdown below.
                                this.Dispatcher.Invoke(() =>
                                {
                                    IsGoldenMatch = true;
                                    EndRound_ButtonControlStatus();
                                });

                            }
                            else if (this.currentRound == roundCount + (roundConfig.GoldenPointEnable ? 1 : 0))//金点那一回合
                            {
                                // When GoldenPointEnable is false this target equals roundCount,
                                // which the previous branch already takes, so this branch is
                                // reached only with golden point on, e.g. round 4 of 3.
                                IsGoldenMatchOver = true;
                                matchProcessContext.matchStateEnum = MatchStateEnum.MatchPause;
                                matchStatus = MatchAction.MATCH_SUSPEND.ToString();

                                lock (_lockIsMatching)
                                {
                                    IsMatching = false;
                                }

                                TimerStatus(PssEnum.TimeType.START);

                                this.Dispatcher.Invoke(() =>
                                {
                                    if (ConfirmMatchResult())
                                    {
                                        // In total-score mode a confirmed golden result goes to
                                        // the automatic decision with true, without opening the
                                        // final result window here.
                                        AutomaticDecisionContext(true);
                                    }
                                    else
                                    {
                                        IsGivePoint = false;
                                    }
                                });

                                // Returning skips the rest setup for a finished match.
                                return;
                            }

                        }
                        else//GB
                        {
                            //1分钟休息时间结束后  在弹出暂停显示
                            if (IsRest)
                            {
                                //5局结束结算点数
                                if (this.currentRound == roundCount)
                                {
                                    // In round-win mode the last regular round ends the match
                                    // whatever the win counts are.
                                    lock (_lockIsMatching)
                                    {
                                        IsMatching = false;
                                    }
                                    matchProcessContext.matchStateEnum = MatchStateEnum.MatchPause;
                                    matchStatus = MatchAction.MATCH_SUSPEND.ToString();
                                    TimerStatus(PssEnum.TimeType.START);

                                    this.Dispatcher.Invoke(() =>
                                    {
                                        if (ConfirmMatchResult())
                                        {
                                            EndRound_ButtonControlStatus();
                                            CreateFinalResultWindow();
                                        }
                                        else
                                        {
                                            IsGivePoint = false;
                                        }
                                    });
                                    return;
                                }
                                //2局赢判断 不进行点数结算
                                else if(this.currentRound < roundCount)
                                {
                                    //2局赢判断 不进行点数结算
                                    if ((roundCount - currentRound) < ((blueWinRoundCount - redWinRoundCount) < 0 ? (-(blueWinRoundCount - redWinRoundCount)):(blueWinRoundCount - redWinRoundCount))
                                        || (roundCount - currentRound) < ((redWinRoundCount - blueWinRoundCount) < 0 ? (-(redWinRoundCount - blueWinRoundCount)):(redWinRoundCount - blueWinRoundCount)))
                                    {
                                        // The condition above ends the match early when the
                                        // absolute win difference exceeds the rounds left; both
                                        // halves compute the same absolute value. E.g. roundCount
                                        // 5, round 3, blue 3 and red 0: 2 < 3, so it ends; blue 2
                                        // and red 1: 2 < 1 is false, so play goes on.
                                        lock (_lockIsMatching)
                                        {
                                            IsMatching = false;
                                        }
                                        matchProcessContext.matchStateEnum = MatchStateEnum.MatchPause;
                                        matchStatus = MatchAction.MATCH_SUSPEND.ToString();
                                        TimerStatus(PssEnum.TimeType.START);

                                        this.Dispatcher.Invoke(() =>
                                        {
                                            if (ConfirmMatchResult())
                                            {
                                                EndRound_ButtonControlStatus();
                                                // The final window opens only if PQMatching is set,
                                                // which the start branch does.
                                                if (this.PQMatching)
                                                {
                                                    CreateFinalResultWindow();
                                                }
                                            }
                                            else
                                            {
                                                IsGivePoint = false;
                                            }

                                        });
                                        // This return keeps an early-decided match from reaching
                                        // the rest countdown.
                                        return;
                                    }
                                    else
                                    {
                                        // Undecided: buttons are set and the code falls through to
                                        // the rest countdown.
                                        EndRound_ButtonControlStatus();
                                    }
                                }
                                //金点那一回合
                                else if (this.currentRound == Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.roundConfig.Rounds)  + Convert.ToInt32((MatchRoundRuleDetermineContext.Instance.roundConfig.GoldenPointEnable ? 1:0)))
                                {
                                    // Golden round in round-win mode: after confirmation the
                                    // decision runs with false, then the buttons and the final
                                    // result window follow.
                                    IsGoldenMatchOver = true;
                                    matchProcessContext.matchStateEnum = MatchStateEnum.MatchPause;
                                    matchStatus = MatchAction.MATCH_SUSPEND.ToString();

                                    lock (_lockIsMatching)
                                    {
                                        IsMatching = false;
                                    }

                                    TimerStatus(PssEnum.TimeType.START);

                                    this.Dispatcher.Invoke(() =>
                                    {
                                        if (ConfirmMatchResult())
                                        {
                                            AutomaticDecisionContext(false);
                                            EndRound_ButtonControlStatus();
                                            CreateFinalResultWindow();
                                        }
                                        else
                                        {
                                            IsGivePoint = false;
                                        }
                                    });

                                    return;
                                }
                            }
                            else
                            {
                                //5局结束结算点数
                                if (this.currentRound == roundCount)
                                {
                                    // With IsRest false the same checks run, and the rest
                                    // countdown below is skipped because it needs IsRest.
                                    lock (_lockIsMatching)
                                    {
                                        IsMatching = false;
                                    }
                                    matchProcessContext.matchStateEnum = MatchStateEnum.MatchPause;
                                    matchStatus = MatchAction.MATCH_SUSPEND.ToString();
                                    TimerStatus(PssEnum.TimeType.START);

                                    this.Dispatcher.Invoke(() =>
                                    {
                                        if (ConfirmMatchResult())
                                        {
                                            EndRound_ButtonControlStatus();
                                            CreateFinalResultWindow();
                                        }
                                        else
                                        {
                                            IsGivePoint = false;
                                        }
                                    });
                                    return;
                                }
                                //2局赢判断 不进行点数结算
                                else if (this.currentRound < roundCount)
                                {
                                    // Same early-win rule as the rest path: the win gap must
                                    // exceed the rounds left.
                                    if ((roundCount - currentRound) < ((blueWinRoundCount - redWinRoundCount) < 0 ? (-(blueWinRoundCount - redWinRoundCount)) : (blueWinRoundCount - redWinRoundCount))
                                        || (roundCount - currentRound) < ((redWinRoundCount - blueWinRoundCount) < 0 ? (-(redWinRoundCount - blueWinRoundCount)) : (redWinRoundCount - blueWinRoundCount)))
                                    {
                                        // Unlike the rest path there is no return after this
                                        // block, so the clock reload and GamJeom clears below
                                        // still run.
                                        lock (_lockIsMatching)
                                        {
                                            IsMatching = false;
                                        }
                                        matchProcessContext.matchStateEnum = MatchStateEnum.MatchPause;
                                        matchStatus = MatchAction.MATCH_SUSPEND.ToString();
                                        TimerStatus(PssEnum.TimeType.START);

                                        this.Dispatcher.Invoke(() =>
                                        {
                                            if (ConfirmMatchResult())
                                            {
                                                EndRound_ButtonControlStatus();
                                                if (this.PQMatching)
                                                {
                                                    CreateFinalResultWindow();
                                                }
                                            }
                                            else
                                            {
                                                IsGivePoint = false;
                                            }

                                        });
                                    }
                                    else
                                    {
                                        // Undecided: only the button states change.
                                        EndRound_ButtonControlStatus();
                                    }
                                }
                                //金点那一回合
                                else if (this.currentRound == Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.roundConfig.Rounds) + Convert.ToInt32((MatchRoundRuleDetermineContext.Instance.roundConfig.GoldenPointEnable ? 1 : 0)))
                                {
                                    // Golden round without rest: same steps as the rest path.
                                    IsGoldenMatchOver = true;
                                    matchProcessContext.matchStateEnum = MatchStateEnum.MatchPause;
                                    matchStatus = MatchAction.MATCH_SUSPEND.ToString();

                                    lock (_lockIsMatching)
                                    {
                                        IsMatching = false;
                                    }

                                    TimerStatus(PssEnum.TimeType.START);

                                    this.Dispatcher.Invoke(() =>
                                    {
                                        if (ConfirmMatchResult())
                                        {
                                            AutomaticDecisionContext(false);
                                            EndRound_ButtonControlStatus();
                                            CreateFinalResultWindow();
                                        }
                                        else
                                        {
                                            IsGivePoint = false;
                                        }
                                    });

                                    return;
                                }

                            }
                            
                        }

                        //倒计时60秒，用于换触手休息时间
                        if (IsRest && !RestOut)
                        {
                            // Rest countdown in total seconds, e.g. RestMinute 1 and RestSecond 0
                            // give 60, shown as "1:00".
                            RestMinute = Convert.ToInt32(roundConfig.RestMinute);
                            RestSecond = Convert.ToInt32(roundConfig.RestSecond);
                            RestDownCount = RestMinute * 60 + RestSecond;
                            EndRound_ButtonControlStatus();
                            this.Dispatcher.Invoke(() =>
                            {
                                this.RestLabel.Text = RestMinute.ToString() + ":" + RestSecond.ToString().PadLeft(2, '0');
                                // The REST timer and round score panel are started on the
                                // dispatcher thread after the label is set.
                                TimerStatus(PssEnum.TimeType.REST);
                                ShowRoundScorePanel();
                            });
                        }
                        // The next round's clock is reloaded from the config unless RestOut is
                        // set; Int32.Parse throws on non-numeric text, which the catch logs,
                        // skipping the clears below.
                        if (!RestOut)
                        {
                            gameMinute = Int32.Parse(roundConfig.RoundMinute);
                            gameSecond = Int32.Parse(roundConfig.RoundSecond);
                        }
                        // RestOut is cleared so the next call reloads the clock and can run the
                        // rest countdown again.
                        RestOut = false;//休息60秒结束
                    }

                    // GamJeom lists are cleared whenever IsMatching was true and no branch
                    // returned early, including calls where IsGivePoint was already set.
                    ClearBlueGamJeomList();
                    ClearRedGamJeomList();
                }
            }
            catch (Exception err)
            {
                // Errors are logged only, not rethrown to the caller.
                LogExt.Log.Error(MatchException.GetError(err));
            }
        }
    }
}
