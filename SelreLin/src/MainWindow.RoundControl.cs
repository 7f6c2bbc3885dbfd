/*
 * Drives the round lifecycle of the match window: advancing and labelling the round, loading its
 * clock, switching which timer runs, gating device data, and enabling or disabling operator
 * buttons as a round starts, pauses, resumes or ends. TimerStatus is the single switch that, on
 * the main window's dispatcher, starts one shared static timer, stops the rest and sets whether
 * matchProcessContext accepts incoming data. Pause paths call StopRound_ButtonControlStatus before
 * relabelling StopGameButton, because that method picks its branch from the button's current
 * label. Round state is shared through currentRound, isSetRound, IsGoldenMatch, the win counters
 * and MatchRoundRuleDetermineContext.Instance. isSetRound is cleared only by the rest-timer case
 * of TimerStatus, so SetRound advances the round once per rest period.
 */
#region namespace

using System;
using System.ComponentModel;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Brush = System.Drawing.Brush;
using Point = System.Drawing.Point;
using Timer = System.Timers.Timer;
using TimeType = SelreLin.Untiy.Enum.PssEnum.TimeType;


using Microsoft.Practices.Unity;

using json = Newtonsoft.Json;


using SelreLin.Communication;
using SelreLin.Data.Core;
using SelreLin.IMatchService;
using SelreLin.Model;
using SelreLin.Model.AppModel;
using SelreLin.Model.AppModel.WT.Enum;
using SelreLin.MatchService;
using SelreLin.Untiy;
using SelreLin.Untiy.Enum;
using SelreLin.Untiy.StateExt;
using SelreLin.Untiy.UtilsExt;
using SelreLin.Untiy.LogExt;
using Key = System.Windows.Input.Key;
using log4net;
using System.Drawing;
using Color = System.Windows.Media.Color;

#endregion


namespace SelreLin
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        #region trouble area 
        /// <summary>
        /// 本轮是否平局方法
        /// </summary>
        /// <param name="resultArg"></param>
        public void showHideRoundTieAndJudgeByJudge(RoundResultArg resultArg)
        {
            // Under total-score rules no per-round summary is shown, so nothing is counted and no
            // hide timer is created.
            if (MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
            {
                return;
            }

            // CountRoundSup runs first; the timer below only takes care of hiding BBackdrop and
            // GRoundSup again after 10 seconds.
            CountRoundSup(resultArg);
            // Each call creates its own local DispatcherTimer that is not kept in a field, so two
            // calls within 10 seconds produce two independent hide timers.
            DispatcherTimer timer = new DispatcherTimer();
            timer.Interval = TimeSpan.FromSeconds(10);
            // Stopping the timer inside its own Tick makes it fire once; without that the panels
            // would be hidden again every 10 seconds.
            timer.Tick += (s, args) =>
            {
                timer.Stop();
                BBackdrop.Visibility = Visibility.Hidden;
                GRoundSup.Visibility = Visibility.Hidden;
            };
            timer.Start();
        }

        /// <summary>
        /// Has the same body as showHideRoundTieAndJudgeByJudge: skip under total score, otherwise
        /// run CountRoundSup and hide BBackdrop and GRoundSup after a single 10-second tick.
        /// </summary>
        public void showHideRoundTie(RoundResultArg resultArg)
        {
            if (MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
            {
                return;
            }

            CountRoundSup(resultArg);
            DispatcherTimer timer = new DispatcherTimer();
            timer.Interval = TimeSpan.FromSeconds(10);
            timer.Tick += (s, args) =>
            {
                timer.Stop();
                BBackdrop.Visibility = Visibility.Hidden;
                GRoundSup.Visibility = Visibility.Hidden;
            };
            timer.Start();
        }

        /// <summary>
        /// 当点击该局比赛结束后弹出判吏指示器后同裁判确认比赛结果，继而显示该局最终结果
        /// </summary>
        /// <returns></returns>
        public bool ConfirmMatchResult()
        {
           
            // 开始或暂停按钮控制
            StopRound_ButtonControlStatus();
            // The relabel comes after StopRound_ButtonControlStatus because that method reads the
            // label; while it still says StopMatch, the paused-state buttons are enabled.
            StopGameButton.SetResourceReference(ContentProperty, "ContinueMatch");
            // WT/PSS在比赛结束后，第一个start需要仲裁确认，确认后开始计时
            lock (_lock_bAcceptAtMatching)
            {
                // These three values change together under _lock_bAcceptAtMatching, so code taking
                // the same lock never sees data still accepted while the state already says
                // timeout.
                matchProcessContext.receiveMatchDataEnum = ReceiveMatchDataEnum.BeNotAcceptData;   //设置为不接受数据
                matchProcessContext.matchStateEnum = MatchStateEnum.MatchTimeoutTime; // 超时阶段
                matchStatus = MatchAction.ACTION_PAUSE.ToString();
            }

            // Marks the match as being in a timeout; EndRound_ButtonControlStatus clears this flag
            // again when the round ends.
            IsTimeout = true;
            // The static pause case stops all seven timers and sets data to not accepted, which
            // freezes the clock at its current value.
            TimerStatus(SelreLin.Untiy.Enum.PssEnum.TimeType.最近五秒时间静态暂停动作);
            matchPortPara.AddLogParameterToList("TIMEOUT", 0, 0, 0, 0, 0, 0, 0, "", false, 0);

            // Every path returns true; the method has no failure branch.
            return true;
        }

        /// <summary>
        /// 统计双方得分：总分制取当前总分，否则逐局累加
        /// </summary>
        public void TypeWinScores()
        {
            // Total-score mode takes a snapshot of the current totals; otherwise each call adds
            // this round's value, so it must run once per round. Example: blue 5 in round 1 and 3
            // in round 2 gives blueWinScores 8 after two calls, but 11 if round 2 is counted
            // twice.
            if (MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
            {
                blueWinScores = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToInt();
                redWinScores = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToInt();
            }
            else
            {
                blueWinScores += MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToInt();
                redWinScores += MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToInt();
            }
        }

        #endregion

        #region private method
        /// <summary>
        /// Guarded by isSetRound, so repeated calls do nothing until the rest-timer case of
        /// TimerStatus resets the flag.
        /// </summary>
        private void SetRound()
        {
            RoundConfig roundConfig = MatchRoundRuleDetermineContext.Instance.roundConfig;
            if (!isSetRound)
            {
                // The round number goes up before the golden-round test, so the test sees the
                // round that is about to be played.
                currentRound++;
                RoundsLabel.Text = Convert.ToString(currentRound);

                // Reset first so a regular round never inherits the golden flag from earlier
                // state; only the branch below sets it back to true.
                IsGoldenMatch = false;

                // Any round past the configured count is the golden round. Example: Rounds "3" and
                // currentRound 4 shows "G" and loads the golden point clock.
                if (currentRound > Convert.ToInt32(roundConfig.Rounds))
                {
                    IsGoldenMatch = true;
                    RoundsLabel.Text = "G";
                  
                    // The golden-round clock comes from GoldenPointMinute and GoldenPointSecond
                    // instead of the regular round time.
                    gameMinute = int.Parse(roundConfig.GoldenPointMinute);
                    gameSecond = int.Parse(roundConfig.GoldenPointSecond);

                    // Marshalled to the window dispatcher because hit panels and text are UI
                    // elements; the context hit counters are zeroed in the same step so the panels
                    // and the counts both start at 0.
                    pMainWindow.Dispatcher.Invoke(() =>
                    {
                        SpBlueHits.Visibility = Visibility.Visible;
                        TbBlueHitsNum.Text = "0";

                        SpRedHits.Visibility = Visibility.Visible;
                        TbRedHitsNum.Text = "0";

                        MatchRoundRuleDetermineContext.Instance.GoldenBlueHitCount = 0;
                        MatchRoundRuleDetermineContext.Instance.GoldenRedHitCount = 0;
                    });

                    //金分回合显示的时间
                    roundTimeLabel.Text =
                    roundConfig.GoldenPointMinute + ":" + roundConfig.GoldenPointSecond.PadLeft(2, '0');

                }
                else
                {
                    // If a round time value is not numeric, the error is logged and gameMinute and
                    // gameSecond keep their previous values; isSetRound is still set below.
                    try
                    {
                        gameMinute = int.Parse(roundConfig.RoundMinute);
                        gameSecond = int.Parse(roundConfig.RoundSecond);
                    }
                    catch (Exception ex)
                    {
                        Log.Error(MatchException.GetError(ex));
                    }
                }
                // Setting the flag here, after both branches, prevents a second increment until
                // the next rest period.
                isSetRound = true;
            }
        }


        /// <summary>
        /// 点击了，结束该局比赛按钮后，按钮状态改变
        /// </summary>
        private void EndRound_ButtonControlStatus()
        {
            // All work runs on the window dispatcher so this can be called from timer or
            // communication threads.
            this.Dispatcher.Invoke(() =>
            {
                Console.WriteLine(PQMatching);
                Console.WriteLine(IsMatching);
                // Without PQ mode every timer is stopped; in PQ mode the rest timer starts, which
                // also clears isSetRound so the next SetRound call advances the round.
                if (false == this.PQMatching)
                {
                    // 停止Timer
                    TimerStatus(TimeType.最近五秒时间静态暂停动作);
                }
                else
                {
                    // PQ模式，局间休息
                    TimerStatus(Untiy.Enum.PssEnum.TimeType.局间休息计时器);
                }



                // 将倒计时归位
                StopLast10sTimeBorderFlash();
                // The round clock display, the last-10-seconds border and the score panel are
                // reset before the button states are changed.
                RecoverRoundTimeUI();
                ShowRoundScorePanel();
                StartGameButton.IsEnabled = false;
                // The round-level flags are cleared so that timeout, KyeShi and GamJeom handling
                // start fresh in the next round.
                IsTimeout = false;
                IsKyeshi = false;
                IsResttime = true;
                isStartMatchRoundForGamJeom = false;
                PointScoreButton.IsEnabled = true;
                FinalResultButton.IsEnabled = true;
                BlueReducePointButton.IsEnabled = true;
                BlueAddPointButton.IsEnabled = true;
                RedAddPointButton.IsEnabled = true;
                RedReducePointButton.IsEnabled = true;
                // BtnDoubleGamJeomStatus takes a mode value; 3 is used here at round end, while
                // start uses 1 and pause uses 2.
                BtnDoubleGamJeomStatus(3);
                KyeShiButton.SetResourceReference(ContentProperty, "KyeShi");
                KyeShiButton.IsEnabled = false;

                StopGameButton.SetResourceReference(ContentProperty, "StopMatch");

                BTimeOut.Visibility = Visibility.Collapsed;
                StopGameButton.IsEnabled = false;
                BtnTechnicalReview.IsEnabled = true;
                blueVideoQuateButton.IsEnabled = true;
                refereeVideoQuateButton.IsEnabled = true;
                redVideoQuateButton.IsEnabled = true;


                equTestButton.IsEnabled = true;


                // In a golden round the hit counters shown on screen go back to 0 when it ends.
                if (IsGoldenMatch)
                {
                    TbBlueHitsNum.Text = "0";
                    TbRedHitsNum.Text = "0";
                }

                // NextRound stays disabled once the match is decided or no rounds remain. Example:
                // Rounds 3 with golden point enabled gives a limit of 4; at currentRound 4, !(4 <
                // 4) is true, so the button stays off.
                if (IsMatchOver(MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore) ||
                !(currentRound < Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.roundConfig.Rounds) 
                    + (MatchRoundRuleDetermineContext.Instance.roundConfig.GoldenPointEnable ? 1 : 0)))
                {
                    NextRoundButton.IsEnabled = false;
                    // END_ROUND is logged in both branches, so every round end produces exactly
                    // one log entry whatever the next-round state is.
                    matchPortPara.AddLogParameterToList("END_ROUND", 0, 0, 0, 0, 0, 0, 0, "", false, 0);
                }
                else
                {
                    NextRoundButton.IsEnabled = true;
                    matchPortPara.AddLogParameterToList("END_ROUND", 0, 0, 0, 0, 0, 0, 0, "", false, 0);
                }
            });
        }

        /// <summary>
        /// Istotal selects the rule set: compare total scores under total-score rules, otherwise
        /// compare rounds won; rounds before the final regular one always return false.
        /// </summary>
        private bool IsMatchOver(bool Istotal)
        {
            var roundConfig = MatchRoundRuleDetermineContext.Instance.roundConfig;
            var totalRounds = Convert.ToInt32(roundConfig.Rounds);
            var matchConfig = MatchRoundRuleDetermineContext.Instance.newMatchConfig;

            ///判断比赛是否根据比赛规则进行需要进行的比赛轮次
            if (Istotal)
            {
                // At the final regular round the match is over only if the scores differ; a tie at
                // that point returns false so a golden round can follow.
                if (currentRound == totalRounds)
                {
                    if (matchConfig.BlueAthletes.AthletesScore.ToInt() != matchConfig.RedAthletes.AthletesScore.ToInt())
                    {
                        return true;
                    }
                }
                else if (currentRound >= totalRounds + Convert.ToInt32(roundConfig.GoldenPointEnable ? 1 : 0))
                {
                    return true;
                }
            }
            else if (!Istotal)
            {
                // Same structure on round wins. Example: with 3 rounds, after round 3 with blue 2
                // wins and red 1, the result is true; at 1–1 it is false.
                if (currentRound == totalRounds)
                {
                    if (blueWinRoundCount != redWinRoundCount)
                    {
                        return true;
                    }
                }
                else if (currentRound >= totalRounds + Convert.ToInt32(roundConfig.GoldenPointEnable ? 1 : 0))
                {
                    return true;
                }
                else if (currentRound < totalRounds)
                {
                    return false;
                }
                else if (totalRounds - currentRound > blueWinRoundCount - redWinRoundCount ||
                    totalRounds - currentRound > redWinRoundCount - blueWinRoundCount)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 新回合比赛数据的初始化操作
        /// </summary>
        private void InitMatchData()
        {
            // currentRound is checked before SetRound advances it, so 0 means the first round of
            // the match, when everything including GamJeom is reset.
            Console.WriteLine(MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeom);
            Console.WriteLine(currentRound);

            if (currentRound == 0)
            {
                MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeom = 0;
                MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeomCount = 0;

                MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeom = 0;
                MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeomCount = 0;

                MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.Init();
                MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.Init();
            }
            else
            {
                // In later rounds a side with no GamJeom gets a full reset, while a side with
                // GamJeom keeps it through InitWithOutGamJeom, so penalties carry into the next
                // round.
                if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeom == 0)
                {
                    MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeom = 0;
                    MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeomCount = 0;
                    MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.Init();
                }
                else
                {
                    MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.InitWithOutGamJeom();
                }

                if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeom == 0)
                {
                    MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeom = 0;
                    MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeomCount = 0;
                    MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.Init();
                }
                else
                {
                    MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.InitWithOutGamJeom();
                }
            }
            // Both max-GamJeom win flags are cleared on every call, whichever reset path each side
            // took.
            MatchRoundRuleDetermineContext.Instance.blueMaxGamJeomWin = false;
            MatchRoundRuleDetermineContext.Instance.redMaxGamJeomWin = false;
        }
        #endregion

        /// <summary>
        /// 控制timer状态
        /// </summary>
        /// <param name="timerType"></param>
        public static void TimerStatus(TimeType timerType)
        {
            // 改变UI状态
            pMainWindow.Dispatcher.Invoke(() =>
            {
                // Static and marshalled through pMainWindow's dispatcher, so it can be called from
                // any thread; timer starts and stops and the RestCanvas change happen on the UI
                // thread.
                switch (timerType)
                {
                    // Only this case and the last-ten-seconds case set data to accepted and device
                    // handling to on; every other case blocks incoming data.
                    case TimeType.比赛计时器:
                        matchProcessContext.receiveMatchDataEnum = ReceiveMatchDataEnum.BeAcceptData;   // 接受数据
                        matchProcessContext.IsHandleDeviceData = true;              // 制导,其中其他一切行为都会被禁止
                        // aTimer drives the normal match clock; millTimer is stopped here so the
                        // two clocks never run together.
                        aTimer.Start();
                        millTimer.Stop();
                        KyeShiTimer.Stop();
                        IVRKyeShiTimer.Stop();
                        RestTimer.Stop();
                        pMainWindow.RestCanvas.Visibility = Visibility.Collapsed;
                        DocTimer.Stop();
                        PARATimeoutByCoach.Stop();
                        break;

                    // Used once the clock is at or under ten seconds; millTimer takes over from
                    // aTimer while data stays accepted.
                    case TimeType.最近十秒动态计时App正式按一秒一调:
                        matchProcessContext.receiveMatchDataEnum = ReceiveMatchDataEnum.BeAcceptData;   // 接受数据
                        matchProcessContext.IsHandleDeviceData = true;              // 制导,其中其他一切行为都会被禁止
                        aTimer.Stop();
                        KyeShiTimer.Stop();
                        IVRKyeShiTimer.Stop();
                        RestTimer.Stop();
                        pMainWindow.RestCanvas.Visibility = Visibility.Collapsed;
                        DocTimer.Stop();
                        millTimer.Start();
                        PARATimeoutByCoach.Stop();
                        break;

                    // KyeShiTimer runs alone with data blocked; RestCanvas visibility is not
                    // changed in this case.
                    case TimeType.暂停即受伤KyeShi调用:
                        matchProcessContext.receiveMatchDataEnum = ReceiveMatchDataEnum.BeNotAcceptData;  // 不接受数据
                        matchProcessContext.IsHandleDeviceData = false;             // 非制导，全权由UI线程控制


                        aTimer.Stop();
                        millTimer.Stop();
                        KyeShiTimer.Start();
                        IVRKyeShiTimer.Stop();
                        RestTimer.Stop();
                        DocTimer.Stop();
                        PARATimeoutByCoach.Stop();
                        break;

                    // Clearing isSetRound here is what lets the next SetRound call advance the
                    // round; RestCanvas is shown while the rest timer runs.
                    case TimeType.局间休息计时器:
                        isSetRound = false;
                        matchProcessContext.receiveMatchDataEnum = ReceiveMatchDataEnum.BeNotAcceptData;  // 不接受数据
                        matchProcessContext.IsHandleDeviceData = false;             // 非制导，全权由UI线程控制

                        aTimer.Stop();
                        millTimer.Stop();
                        KyeShiTimer.Stop();
                        IVRKyeShiTimer.Stop();
                        RestTimer.Start();
                        pMainWindow.RestCanvas.Visibility = Visibility.Visible;
                        DocTimer.Stop();
                        PARATimeoutByCoach.Stop();
                        break;
                    // Stops all seven timers and hides RestCanvas, so the clock values stay frozen
                    // until another case starts a timer.
                    case TimeType.最近五秒时间静态暂停动作:
                        matchProcessContext.receiveMatchDataEnum = ReceiveMatchDataEnum.BeNotAcceptData;   // 不接受数据
                        matchProcessContext.IsHandleDeviceData = false;             // 非制导，全权由UI线程控制
                        aTimer.Stop();
                        millTimer.Stop();
                        KyeShiTimer.Stop();
                        IVRKyeShiTimer.Stop();
                        RestTimer.Stop();
                        pMainWindow.RestCanvas.Visibility = Visibility.Collapsed;
                        DocTimer.Stop();
                        PARATimeoutByCoach.Stop();


                        break;
                    // Only DocTimer runs, with data blocked.
                    case TimeType.比赛超时较准:
                        matchProcessContext.receiveMatchDataEnum = ReceiveMatchDataEnum.BeNotAcceptData;
                        matchProcessContext.IsHandleDeviceData = false;
                        aTimer.Stop();
                        millTimer.Stop();
                        KyeShiTimer.Stop();
                        IVRKyeShiTimer.Stop();
                        RestTimer.Stop();
                        pMainWindow.RestCanvas.Visibility = Visibility.Collapsed;
                        DocTimer.Start();
                        PARATimeoutByCoach.Stop();
                        break;
                    // Only IVRKyeShiTimer runs, with data blocked; RestCanvas is left as it was.
                    case TimeType.检录页面开启Timer:
                        matchProcessContext.receiveMatchDataEnum = ReceiveMatchDataEnum.BeNotAcceptData;
                        matchProcessContext.IsHandleDeviceData = false;
                        aTimer.Stop();
                        millTimer.Stop();
                        KyeShiTimer.Stop();
                        IVRKyeShiTimer.Start();
                        RestTimer.Stop();
                        DocTimer.Stop();
                        PARATimeoutByCoach.Stop();
                        break;
                    // Only PARATimeoutByCoach runs, with data blocked; RestCanvas is left as it
                    // was.
                    case TimeType.教练员暂停挑战:
                        matchProcessContext.receiveMatchDataEnum = ReceiveMatchDataEnum.BeNotAcceptData;
                        matchProcessContext.IsHandleDeviceData = false;
                        aTimer.Stop();
                        millTimer.Stop();
                        KyeShiTimer.Stop();
                        IVRKyeShiTimer.Stop();
                        RestTimer.Stop();
                        DocTimer.Stop();
                        PARATimeoutByCoach.Start();
                        break;
                    // An unlisted TimeType leaves all timers and data flags as they were.
                    default:
                        break;
                }
            });
        }


        #region External call methods(比赛方法调用)
        /// <summary>
        /// 开始或暂停按钮控制--->比赛开始前(计时器开始暂停均要调用该方法)
        /// </summary>
        private void StartRound_ButtonControlStatus()
        {
            // Sets the buttons for a running round: scoring, penalty, review and video-quota
            // buttons are off, the request buttons are on, and both added-score lists are emptied.
            this.Dispatcher.Invoke(() =>
            {
                Doctor.IsEnabled = false;
                RecordCompetition.IsEnabled = false;
                StopGameButton.SetResourceReference(ContentProperty, "StopMatch");
                StopGameButton.IsEnabled = true;
                KyeShiButton.IsEnabled = false;
                BlueReducePointButton.IsEnabled = false;
                BlueAddPointButton.IsEnabled = false;
                RedAddPointButton.IsEnabled = false;
                RedReducePointButton.IsEnabled = false;
                // Mode 1 is the running-round setting for the double GamJeom buttons, the same one
                // used in the resume branch of StopRound_ButtonControlStatus.
                BtnDoubleGamJeomStatus(1);
                BtnTechnicalReview.IsEnabled = false;
                blueVideoQuateButton.IsEnabled = false;
                refereeVideoQuateButton.IsEnabled = false;
                redVideoQuateButton.IsEnabled = false;
                BtnRejectBlueRrquest.IsEnabled = true;
                BtnAddBlueRrquest.IsEnabled = true;
                BtnRejectRedRrquest.IsEnabled = true;
                BtnAddRedRrquest.IsEnabled = true;
                NextRoundButton.IsEnabled = false;
                PointScoreButton.IsEnabled = false;
                FinalResultButton.IsEnabled = false;
                StartGameButton.IsEnabled = false;
                equTestButton.IsEnabled = false;
                BlueAddScoreListView.Items.Clear();
                RedAddScoreListView.Items.Clear();
                BtnTimeoutByCoach.IsEnabled = false;

            });
        }

        /// <summary>
        /// The branch depends on StopGameButton's current label compared with the StopMatch and
        /// ContinueMatch resources; with any other label nothing changes.
        /// </summary>
        private void StopRound_ButtonControlStatus()
        {
            this.Dispatcher.Invoke(() =>
            {
                // The StopMatch label means the round was running and is now being paused, so the
                // paused-state controls are enabled.
                if (StopGameButton.Content.ToString() == TryFindResource("StopMatch").ToString())
                {

                    BTimeOut.Visibility = Visibility.Visible;
                    LblTimeOut.Text = TryFindResource("TimeOut").ToString();

                    // Same next-round rule as EndRound_ButtonControlStatus: off if the match is
                    // over or currentRound has reached Rounds plus one when golden point is
                    // enabled.
                    if (IsMatchOver(MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore) ||
                    !(currentRound < Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.roundConfig.Rounds)
                        + (MatchRoundRuleDetermineContext.Instance.roundConfig.GoldenPointEnable ? 1 : 0)))
                    {
                        NextRoundButton.IsEnabled = false;
                    }
                    else
                    {
                        NextRoundButton.IsEnabled = true;
                    }
                    PointScoreButton.IsEnabled = true;
                    FinalResultButton.IsEnabled = true;
                    StopGameButton.IsEnabled = true;
                    Doctor.IsEnabled = true;
                    RecordCompetition.IsEnabled = true;
                    StartGameButton.IsEnabled = true;
                    BlueReducePointButton.IsEnabled = true;
                    BlueAddPointButton.IsEnabled = true;
                    RedAddPointButton.IsEnabled = true;
                    RedReducePointButton.IsEnabled = true;
                    BtnDoubleGamJeomStatus(2);
                    // The coach timeout button depends on the MatchClassification setting: "0"
                    // disables it, "1" enables it, and any other value leaves it as it was.
                    if (AppSettingHelper.GetSettingString("MatchClassification") == "0")
                    {
                        BtnTimeoutByCoach.IsEnabled = false;
                    }
                    else if (AppSettingHelper.GetSettingString("MatchClassification") == "1")
                    {
                        BtnTimeoutByCoach.IsEnabled = true;
                    }
                    BtnTechnicalReview.IsEnabled = true;
                    // Each side's video review button is enabled only while that side has quota
                    // left; a quota of 0 or less disables it.
                    if (blueVideoReplayQuota > 0)
                    {
                        blueVideoQuateButton.IsEnabled = true;
                    }
                    else
                    {
                        blueVideoQuateButton.IsEnabled = false;
                    }

                    if (redVideoReplayQuota > 0)
                    {
                        redVideoQuateButton.IsEnabled = true;
                    }
                    else
                    {
                        redVideoQuateButton.IsEnabled = false;
                    }
                    refereeVideoQuateButton.IsEnabled = true;
                    KyeShiButton.IsEnabled = true;
                    configButton.IsEnabled = true;
                    equTestButton.IsEnabled = true;
                }
                else if (StopGameButton.Content.ToString() == TryFindResource("ContinueMatch").ToString())
                {
                    BKyeShi.Visibility = Visibility.Collapsed;
                    BTimeOut.Visibility = Visibility.Collapsed;
                    NextRoundButton.IsEnabled = false;
                    BtnTechnicalReview.IsEnabled = false;
                    blueVideoQuateButton.IsEnabled = false;
                    refereeVideoQuateButton.IsEnabled = false;
                    redVideoQuateButton.IsEnabled = false;
                    PointScoreButton.IsEnabled = false;
                    Doctor.IsEnabled = false;
                    FinalResultButton.IsEnabled = false;
                    StartGameButton.IsEnabled = false;
                    BlueReducePointButton.IsEnabled = false;
                    BlueAddPointButton.IsEnabled = false;
                    RedAddPointButton.IsEnabled = false;
                    RedReducePointButton.IsEnabled = false;
                    BtnDoubleGamJeomStatus(1);
                    RecordCompetition.IsEnabled = false;
                    StopGameButton.IsEnabled = true;
                    KyeShiButton.IsEnabled = false;
                    configButton.IsEnabled = true;
                    equTestButton.IsEnabled = false;
                    BtnTimeoutByCoach.IsEnabled = false;
                }
            });

        }


        /// <summary>
        /// 比赛中--当在比赛中进行暂停比赛的动作
        /// </summary>
        public void PauseMatch()
        {
            // Clearing IsGivePoint first stops point handling during the pause.
            IsGivePoint = false;
            // 按钮控制转换
            StopRound_ButtonControlStatus();
            // The relabel comes after StopRound_ButtonControlStatus, which still needs to read
            // StopMatch to enable the paused-state buttons.
            StopGameButton.SetResourceReference(ContentProperty, "ContinueMatch");
            lock (_lock_bAcceptAtMatching)
            {
                matchProcessContext.receiveMatchDataEnum = ReceiveMatchDataEnum.BeNotAcceptData;  // 设置成不接受数据
                matchProcessContext.matchStateEnum = MatchStateEnum.MatchTimeoutTime; // 设置为超时态
                matchStatus = MatchAction.ACTION_PAUSE.ToString();
            }
            // Unlike ConfirmMatchResult, this path also records the long timeout kind and makes
            // the button non-focusable, but does not set IsTimeout.
            matchProcessContext.timeoutEnum = TimeoutEnum.LontTimeTimeout;
            TimerStatus(SelreLin.Untiy.Enum.PssEnum.TimeType.最近五秒时间静态暂停动作);
            matchPortPara.AddLogParameterToList("TIMEOUT", 0, 0, 0, 0, 0, 0, 0, "", false, 0);
            StopGameButton.Focusable = false;
        }

        #endregion

        #region Button events
        /// <summary>
        /// Toggles between pause and resume using the button's label, so the label is the state the
        /// next click depends on.
        /// </summary>
        public void StopGameButton_Click(object sender, RoutedEventArgs e)
        {
            IsGivePoint = false;
            // 处理WT的比赛停止情况状态
            if (StopGameButton.Content.ToString() == TryFindResource("StopMatch").ToString())
            {
                // 按钮控制转换
                StopRound_ButtonControlStatus();
                StopGameButton.SetResourceReference(ContentProperty, "ContinueMatch");

                lock (_lock_bAcceptAtMatching)
                {
                    matchProcessContext.receiveMatchDataEnum = ReceiveMatchDataEnum.BeNotAcceptData;  // 设置成不接受数据
                    matchProcessContext.matchStateEnum = MatchStateEnum.MatchTimeoutTime; // 设置为超时态
                }
                matchProcessContext.timeoutEnum = TimeoutEnum.LontTimeTimeout;
                TimerStatus(SelreLin.Untiy.Enum.PssEnum.TimeType.最近五秒时间静态暂停动作);

                // 校验WT的活动区域
                matchPortPara.AddLogParameterToList("TIMEOUT", 0, 0, 0, 0, 0, 0, 0, "", false, 0);
                // matchStatus is set to ACTION_PAUSE only after WTMatchActionPosition and right
                // before the two sends, so both outgoing messages go out after the pause status is
                // in place.
                WTMatchActionPosition();
                matchStatus = MatchAction.ACTION_PAUSE.ToString();
                SendMatchInfoToWTOVR();
                pMainWindow.SendInfoBroadcastToWTTVG();
            }
            else if (StopGameButton.Content.ToString() == TryFindResource("ContinueMatch").ToString())
            {


                Console.WriteLine("****" + gameMinute.ToString() + ":" + gameSecond.ToString());
                // 按钮控制转换
                StopRound_ButtonControlStatus();
                StopGameButton.SetResourceReference(ContentProperty, "StopMatch");

                #region 医疗暂停与教练员暂停后继续比赛
                //判断是医疗暂停之后继续比赛
                if (doct || IsKyeshi)
                {
                    if (doct)
                    {
                        Doctor_Click(sender, e);
                    }
                    //发送数据，WT的UDP广播
                    if (IsKyeshi)
                    {
                        //把《医疗暂停按钮》变成 《医疗》
                        KyeShiButton.SetResourceReference(ContentProperty, "KyeShi");

                        wtUDPBroadcaseFlag = "INJURY_HIDE";
                        pMainWindow.SendInfoBroadcastToWTTVG();
                        IsKyeshi = false;
                    }
                }



                // After a coach timeout the UI is refreshed and the flag is cleared so this runs
                // only once.
                if (IsTimeoutByCoach)
                {
                    updateUI();
                    IsTimeoutByCoach = false;
                }
                #endregion


                // The last-ten-seconds clock is chosen from the remaining time. Example: 0:08
                // starts millTimer through the tenth-second case, while 0:11 or 1:05 starts
                // aTimer.
                if (gameMinute == 0 && gameSecond <= 10)
                {
                    IsMillTimerStart = true;
                    // Tag:最后十秒的动态读秒修改
                    TimerStatus(TimeType.最近十秒动态计时App正式按一秒一调);
                }
                else
                {
                    TimerStatus(TimeType.比赛计时器);
                    Console.WriteLine("****" + gameMinute.ToString() + ":" + gameSecond.ToString());
                }
                // Data acceptance and the normal-time state are restored together under the lock;
                // the resume is sent with ACTION_CONTINUE, and matchStatus becomes GRANT only
                // after both sends.
                lock (_lock_bAcceptAtMatching)
                {
                    matchProcessContext.receiveMatchDataEnum = ReceiveMatchDataEnum.BeAcceptData;  // 设置成接受数据
                    matchProcessContext.matchStateEnum = MatchStateEnum.MatchNormalTime; // 设置为继续态
                    WTMatchActionPosition();
                    matchStatus = MatchAction.ACTION_CONTINUE.ToString();
                    SendMatchInfoToWTOVR();
                    pMainWindow.SendInfoBroadcastToWTTVG();
                    matchStatus = MatchAction.GRANT.ToString(); //行动中
                }

                // The timeout kind is switched back from LontTimeTimeout, which the pause branch
                // set, to InTimeout once play resumes.
                matchProcessContext.timeoutEnum = TimeoutEnum.InTimeout;
                Console.WriteLine("****" + gameMinute.ToString() + ":" + gameSecond.ToString());
                // RESUME is logged after the timers and state are restored, and pairs with the
                // TIMEOUT entry logged by the pause branch.
                matchPortPara.AddLogParameterToList("RESUME", 0, 0, 0, 0, 0, 0, 0, "", false, 0);
            }
            StopGameButton.Focusable = false; // 避免按钮焦点问题
        }
        #endregion

    }
}
