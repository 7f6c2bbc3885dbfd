/*
 * Drives the match's countdown clocks and pushes match state to external receivers. A
 * threading-timer callback counts the round clock down in 0.05-second steps. When that clock
 * reaches zero under round-based scoring, it shows a round-end dialog and waits for the operator's
 * answer. Under total scoring, it instead reports a tie and then the results, and ends the round
 * directly. Tick handlers also run a minute:second countdown, a para coach-timeout clock and the
 * rest interval, whose end resets the panels, advances the round and replays carried-over
 * penalties, while the shared fields gameSecond, gameMinute and RestDownCount hold the clock state
 * and SendToOVRList and SendMatchInfoToOVRList post JSON built from the shared match config to
 * enabled OvrEventList entries.
 */
using SelreLin.Communication.OVR.Context;
using SelreLin.Device;
using SelreLin.IMatchService;
using SelreLin.MatchService;
using SelreLin.Model.AppModel;
using SelreLin.Model.AppModel.WT.Enum;
using SelreLin.UI;
using SelreLin.Untiy.Enum;
using SelreLin.Untiy.JsonExt;
using SelreLin.Untiy.LogExt;
using SelreLin.Untiy.StateExt;
using SelreLin.Untiy.UtilsExt;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Json;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace SelreLin
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Runs on a timer thread, not the UI thread, so control changes go through
        /// Dispatcher.Invoke and most OVR and TVG sends are queued to the thread pool. Any
        /// exception is logged and the rest of that tick is skipped.
        /// </summary>
        private void OnTimedEvent_mill(object sender) //这里面的参数和方法都是封装好的 不需要也不能传入
        {
            try
            {
                // The parse succeeds only when gameSecond prints as a whole number. For example, 5
                // parses but 4.95 does not, so the action position is refreshed once per whole
                // second rather than on every 0.05-second tick.
                if (int.TryParse(MainWindow.gameSecond.ToString(), out int rsTimer))
                {
                    WTMatchActionPosition();
                }

                matchStatus = MatchAction.MATCH_TIME.ToString(); // 赛事进行中

                ThreadPool.QueueUserWorkItem(new WaitCallback(SendMatchInfoToWTOVR));
                ThreadPool.QueueUserWorkItem(new WaitCallback(SendInfoBroadcastToWTTVG));

                // 0.05 has no exact binary float form, so repeated subtraction drifts. Rounding to
                // two decimals after each step keeps the value landing on 10, 9.95, 9.9 and so on,
                // which the "0.00" display and the whole-number parse above rely on.
                MainWindow.gameSecond -= 0.05f;
                MainWindow.gameSecond = (float)(Math.Round((double)gameSecond, 2));

                // Invoke is synchronous, so the label shows the new value before the zero check
                // below runs.
                Dispatcher.Invoke(DispatcherPriority.Normal, new TimerDispatcherDelegate(this.updateUI_mill));

                // A step that goes past zero is clamped to 0 and redrawn, so the clock never shows
                // a negative time.
                if (gameSecond <= 0)
                {
                    if (gameSecond < 0)
                    {
                        gameSecond = 0;
                    }

                    Dispatcher.Invoke(DispatcherPriority.Normal, new TimerDispatcherDelegate(this.updateUI_mill));

                    // Round-based scoring: ending the round waits for the operator to confirm in
                    // the RoundEndWindow dialog.
                    if (!MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
                    {
                        bool? dialogresult = false;
                        // Dispatcher.Invoke blocks this timer thread until the modal dialog
                        // closes, so dialogresult already holds the dialog's answer when it is
                        // checked below.
                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            PauseMatch();
                            matchProcessContext.matchStateEnum = MatchStateEnum.Pause;
                            TimerStatus(PssEnum.TimeType.Round);
                            DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.BeforeStart, true);
                            WTMatchActionPosition();
                            matchStatus = MatchAction.MATCH_TIE.ToString(); // 赛事平局
                            ThreadPool.QueueUserWorkItem(new WaitCallback(SendMatchInfoToWTOVR));
                            ThreadPool.QueueUserWorkItem(new WaitCallback(SendInfoBroadcastToWTTVG));

                            RoundEndWindow roundEnd = new RoundEndWindow();
                            roundEnd.Owner = this;
                            // In the punch-differential state, the differential flag is raised and
                            // the timeout button is hidden before the dialog opens.
                            if (sentenceStateEnum == SentenceStateEnum.ACTION_PUNCH_DIFFERENTIAL)
                            {
                                DifferentialMsgResult = true;
                                BTimeOut.Visibility = Visibility.Hidden;


                            }
                            dialogresult = roundEnd.ShowDialog();
                        }));

                        // A false or null result leaves the round open. Only a true result clears
                        // the flags and the per-round penalty counts and then ends the round.
                        if (dialogresult.GetValueOrDefault())
                        {
                            DifferentialMsgResult = false;
                            MatchWinningCodePUN = false;
                            if (!MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
                            {
                                // Both athletes' per-round gam-jeom counts are reset to zero
                                // before RoundEnd is called.
                                MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeomCount = 0;
                                MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeomCount = 0;
                                
                            }
                            // A finished golden round goes to RoundEnd(false). Otherwise,
                            // RoundEnd(true) runs only when both the minute and the second fields
                            // are at zero.
                            if (IsGoldenMatchOver)
                            {
                                RoundEnd(false);
                            }
                            else
                            {
                                if (gameSecond <= 0 && gameMinute <= 0)
                                {
                                    RoundEnd(true);
                                }
                            }
                        }
                    }
                    else //总得分制
                    {
                        // Total scoring shows no dialog. A tie status and then the results are
                        // reported synchronously on this timer thread before RoundEnd is called.
                        if (IsGoldenMatchOver)
                        {
                            WTMatchActionPosition();
                            matchStatus = MatchAction.MATCH_TIE.ToString(); // 赛事平局
                            this.SendMatchInfoToWTOVR(null);
                            this.SendInfoBroadcastToWTTVG(null);

                            WTMatchActionPosition();
                            matchStatus = MatchAction.MATCH_RESULTS.ToString(); // 赛事结果
                            this.SendOperationMatchResultToWTOVR();

                            RoundEnd(false);
                        }
                        else //直接进入休息
                        {
                            // Unlike the golden-match path, this path sets the CONFIRM broadcast
                            // flag before the sends and plays the start sound before
                            // RoundEnd(true).
                            WTMatchActionPosition();
                            matchStatus = MatchAction.MATCH_TIE.ToString(); // 赛事平局
                            wtUDPBroadcaseFlag = "CONFIRM";
                            this.SendInfoBroadcastToWTTVG(null);
                            this.SendMatchInfoToWTOVR(null);

                            WTMatchActionPosition();
                            matchStatus = MatchAction.MATCH_RESULTS.ToString(); // 赛事结果
                            this.SendOperationMatchResultToWTOVR();
                            DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.BeforeStart, true);
                            RoundEnd(true);
                        }
                    }
                }
                // Outside the WT data protocol, each tick also queues a post to the OVR list with
                // no MatchInfo. SendToOVRList then sends a null event type along with the current
                // clock.
                if (!pMainWindow.isUseWTDataProtocol)
                {
                    ThreadPool.UnsafeQueueUserWorkItem(new WaitCallback(SendToOVRList), null);
                }
            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
            }

        }

        /// <summary>
        /// Must run on the UI thread. It writes the same "0.00" text (for example 9.95 becomes
        /// "9.95") to the shared round-time model and to the round label.
        /// </summary>
        private void updateUI_mill()
        {
            RoundTimeModel.roundTime.Time = gameSecond.ToString("0.00");
            this.roundTimeLabel.Text = (gameSecond.ToString("0.00"));
        }

        /// <summary>
        /// 读秒
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void KyeShiTimer_Tick(object sender, EventArgs e)
        {
            // When gameMinute is negative, the round clock is reloaded from the config strings:
            // golden-point values in a golden match, round values otherwise. int.Parse throws if
            // those strings are not numeric.
            var config = MatchRoundRuleDetermineContext.Instance.roundConfig;
            if (gameMinute < 0)
            {
                if (IsGoldenMatch)
                {
                    gameMinute = int.Parse(config.GoldenPointMinute);
                    gameSecond = int.Parse(config.GoldenPointSecond);
                }
                else
                {
                    gameMinute = int.Parse(config.RoundMinute);
                    gameSecond = int.Parse(config.RoundSecond);
                }
            }

            // Minute:second countdown. At 0:00 the KyeShi button handler runs on the UI thread and
            // the counters stay at 0:00. At 1:00 a minute is borrowed, giving 0:59. Otherwise only
            // the second drops by one.
            if (kyeshiSecond == 0)
            {
                if (kyeshiMinute == 0)
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        KyeShiButton_Click(null, null);
                    });
                }
                else
                {
                    kyeshiSecond = 59;
                    kyeshiMinute--;
                }
            }
            else
            {
                kyeshiSecond--;
            }

            // Only the seconds are compared, so the warning sounds at 1:15 as well as at 0:15.
            if (kyeshiSecond == 15)
            {
                DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.Du, true);
            }

            // The broadcast is queued to the pool, while both redraws run synchronously on the UI
            // thread.
            ThreadPool.QueueUserWorkItem(new WaitCallback(SendInfoBroadcastToWTTVG));
            Dispatcher.Invoke(DispatcherPriority.Normal, new TimerDispatcherDelegate(this.updateKyeShiUI));
            Dispatcher.Invoke(DispatcherPriority.Normal, new TimerDispatcherDelegate(this.updateDocShi));
        }

        private void updateKyeShiUI()
        {
            // Shows the KyeShi panel and formats the counters as m:ss (1 minute 5 seconds becomes
            // "1:05") into both the model and the text block.
            this.BKyeShi.Visibility = Visibility.Visible;
            KyeShiTimeModel.roundTime.Time = (kyeshiMinute.ToString() + ":" + kyeshiSecond.ToString().PadLeft(2, '0')).ToString();
            this.TbKyeShi.Text = kyeshiMinute.ToString() + ":" + kyeshiSecond.ToString().PadLeft(2, '0');
        }

        private void PARATimeoutByCoach_Tick(object sender, EventArgs e)
        {
            try
            {
                Console.WriteLine(paraTimeoutByCoachMinute.ToString() + ":" + paraTimeoutByCoachSecond.ToString());
                // On the first tick the counter still holds the configured rest value; that tick
                // plays no warning.
                bool firstTick = paraTimeoutByCoachMinute == Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.roundConfig.RestMinute) && paraTimeoutByCoachSecond == Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.roundConfig.RestSecond);
                // Seconds never go negative. At 0 a minute is borrowed while any remain, and the
                // clock stops at 0:00.
                if (paraTimeoutByCoachSecond != 0)
                    paraTimeoutByCoachSecond--;
                else if (paraTimeoutByCoachMinute > 0)
                {
                    paraTimeoutByCoachMinute--;
                    paraTimeoutByCoachSecond = 59;
                }
                // The display is redrawn on every tick, including ticks after the clock has
                // stopped at 0:00.
                Dispatcher.Invoke(DispatcherPriority.Normal, new TimerDispatcherDelegate(this.UpdatePARATimeoutByCoach));

                // Only seconds are compared with eleccoe, so the sound can recur once per minute.
                // If the configured rest seconds are one above eleccoe, the first decrement lands
                // on eleccoe and the first-tick guard keeps that tick silent.
                if (!firstTick && paraTimeoutByCoachSecond == eleccoe)
                {
                    DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.Du, true);
                }
            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
            }
        }

        private void UpdatePARATimeoutByCoach()
        {
            // Writes to the same model and label as the round clock, so the coach timeout replaces
            // the round time on screen. For example, 0 and 9 display as "0:09".
            RoundTimeModel.roundTime.Time = (paraTimeoutByCoachMinute.ToString() + ":" + paraTimeoutByCoachSecond.ToString().PadLeft(2, '0')).ToString();
            this.roundTimeLabel.Text = paraTimeoutByCoachMinute.ToString() + ":" + paraTimeoutByCoachSecond.ToString().PadLeft(2, '0');
        }

        public void clearRoundTie()
        {
            // The round winner colour is set only in a non-golden round under round-based scoring.
            // The method touches controls directly, so it must run on the UI thread.
            if (!IsGoldenMatch)
            {
                if (!MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
                {
                    this.RoundWinnerSetColor();
                }
            }

            // Hides the round-tie overlay and backdrop and blanks the per-athlete statistics
            // labels and the winner label.
            BBackdrop.Visibility = Visibility.Hidden;
            GRoundSup.Visibility = Visibility.Hidden;
            gridroundtie.Visibility = Visibility.Hidden;
            pq_PunchPointsBlueLabel.Text = "";
            pq_PssHitCountsBlueLabel.Text = "";
            pq_WinRoundCountsBlueLabel.Text = "";
            pq_GamJeomBlueLabel.Text = "";
            pq_bluelablea4.Text = "";
            pq_bluelablea5.Text = "";
            pq_PunchPointsRedLabel.Text = "";
            pq_PssHitCountsRedLabel.Text = "";
            pq_WinRoundCountsRedLabel.Text = "";
            pq_GamJeomRedLabel.Text = "";
            pq_redable4.Text = "";
            pq_redlable5.Text = "";
            pq_winner.Text = "";

        }

        private void RestTimer_Click(object sender, EventArgs e)
        {
            // Post-decrement means the old value is compared. With RestDownCount at 1, this tick
            // shows 0:00, and the interval only ends on the following tick, when the count goes
            // from 0 to -1.
            if (RestDownCount-- <= 0)
            {
                RestLabel.Dispatcher.Invoke(() =>
                {
                    this.RestLabel.Text = "0:00";
                    this.RestLabelTie.Text = "0:00";
                });
                // The rest flags and match state are reset and the round timer type is selected
                // before the next-round controls are prepared.
                IsResttime = false;
                IsRestTimerStart = false;
                matchProcessContext.receiveMatchDataEnum = ReceiveMatchDataEnum.IntervalEnd;
                matchProcessContext.matchStateEnum = MatchStateEnum.Pause;
                matchStatus = MatchAction.INTERVAL_END.ToString(); // 场间休息结束
                TimerStatus(PssEnum.TimeType.Round);
                
                this.NextRound_ButtonControlStatus();
                // On the UI thread, the next-round button is disabled, then SetRound and
                // clearRoundTie run in that order.
                Dispatcher.Invoke(() =>
                 {
                     NextRoundButton.IsEnabled = false;
                     SetRound();
                     clearRoundTie();
                 });
                matchPortPara.AddLogParameterToList("NEXT_ROUND", 0, 0, 0, 0, 0, 0, 0, "", false);

                this.Dispatcher.Invoke(() =>
                {
                    if (!MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
                    {
                        // Round-win markers: a count of 0 hides both markers, 1 shows the first,
                        // and 2 or more shows both.
                        if (blueWinRoundCount >= 1)
                        {
                            this.blue1new.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            this.blue1new.Visibility = Visibility.Hidden;
                        }
                        if (blueWinRoundCount >= 2)
                        {
                            this.blue2new.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            this.blue2new.Visibility = Visibility.Hidden;
                        }

                        if (redWinRoundCount >= 1)
                        {
                            this.red1new.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            this.red1new.Visibility = Visibility.Hidden;
                        }
                        if (redWinRoundCount >= 2)
                        {
                            this.red2new.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            this.red2new.Visibility = Visibility.Hidden;
                        }

                        restblueScorePanel.Visibility = Visibility.Hidden;
                        restredScorePanel.Visibility = Visibility.Hidden;
                        blueScoreLabel.Visibility = Visibility.Visible;
                        redScoreLabel.Visibility = Visibility.Visible;

                        WinBlue.Visibility = Visibility.Visible;
                        WinRed.Visibility = Visibility.Visible;

                        // Penalties carried over from the previous round are replayed, one call
                        // per counted item. bluenext and rednext pass 1, and the double gam-jeom
                        // counters pass 2.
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
                        // The counters are zeroed after the replay so the same carried penalties
                        // are not applied again at a later interval end.
                        bluenext = 0;
                        rednext = 0;
                        blueNextDoubleGamJeom = 0;
                        redNextDoubleGamJeom = 0;
                    }
                });
            }
            else
            {
                // The warning sound plays on the tick when the remaining seconds equal eleccoe.
                if (RestDownCount == eleccoe)
                {
                    DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.Du, true);
                }
                RestLabel.Dispatcher.Invoke(() =>
                {
                    // Total seconds are shown as m:ss, so 75 becomes "1:15" and 5 becomes "0:05".
                    // The tie label copies the same text.
                    this.RestLabel.Text = (RestDownCount / 60).ToString() + ":" + (RestDownCount % 60).ToString().PadLeft(2, '0');
                    this.RestLabelTie.Text = this.RestLabel.Text;
                });

                // With the WT protocol, or any UDP target whose supplier is WT, the REST flag is
                // set and broadcast to TVG. Otherwise, a post with a null event goes to the OVR
                // list.
                if (pMainWindow.isUseWTDataProtocol || wtUDPUrlList.Any(item => item.supplier == "WT"))
                {
                    wtUDPBroadcaseFlag = "REST";
                    pMainWindow.SendInfoBroadcastToWTTVG(null);
                }
                else
                {
                    ThreadPool.QueueUserWorkItem(new WaitCallback(SendToOVRList), null);
                }
            }
        }

        /// <summary>
        /// Treats the work-item state as a MatchInfo. The timer paths pass null, which leaves the
        /// event type, winner and decision null and the levels and AddType at 0. Nothing is built
        /// while OvrEventList is empty. Any exception, including one thrown by a post, is logged
        /// and stops the remaining posts.
        /// </summary>
        public void SendToOVRList(object _matchInfo)
        {
            try
            {
                var matchInfo = _matchInfo as MatchInfo;
                if (OvrEventList.Count > 0)
                {
                    var gameConfig = MatchRoundRuleDetermineContext.Instance.newMatchConfig;

                    // Before the game starts, the displayed time string is sent. After it starts,
                    // the time is minutes plus seconds rounded up, without padding, so 1 and 4.95
                    // give "1:5.000".
                    string time = StartGame == false ? RoundTimeModel.roundTime.Time : gameMinute.ToString() + ":" + Math.Ceiling(gameSecond) + ".000";

                    string winner = string.Empty;
                    // A round winner is set only for END_ROUND events: 1 maps to BLUE, 2 to RED,
                    // and anything else to an empty string.
                    if (matchInfo?.type == "END_ROUND")
                    {
                        if (matchInfo.RoundWinner == 1)
                        {
                            winner = "BLUE";
                        }
                        else if (matchInfo.RoundWinner == 2)
                        {
                            winner = "RED";
                        }
                        else
                        {
                            winner = "";
                        }
                    }

                    int blueGamjeomSecondsDeduct = pMainWindow.blueGamJeomList.Count();
                    int redGamjeomSecondsDeduct = pMainWindow.redGamJeomList.Count();

                    int blueGamjeomScoreMinus = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeom;
                    int redGamjeomScoreMinus = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeom;

                    // With the double-gam-jeom setting, points become parsed score + (GamJeom −
                    // listed count) + listed count × 2. For example, GamJeom 3 with 1 listed gives
                    // parsed + 2 + 2, which is parsed + 4.
                    int blueScoreAdd = blueGamjeomScoreMinus - blueGamjeomSecondsDeduct;
                    int redScoreAdd = redGamjeomScoreMinus - redGamjeomSecondsDeduct;

                    // bluePenalties is read from the red athlete and redPenalties from the blue
                    // one. Total scoring sends GamJeomCount, and round scoring sends GamJeom. Any
                    // UseDoubleGamJeom value other than "0" selects the double-gam-jeom points
                    // formula.
                    EventJson eventConifg = new EventJson
                    {
                        bluePenalties = MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore ? MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeomCount : MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeom,
                        bluePoints = (AppSettingHelper.GetSettingString("UseDoubleGamJeom") == "0" ? gameConfig.BlueAthletes.AthletesScore.ToInt() : (int.Parse(gameConfig.BlueAthletes.AthletesScore.CalculateScoreByDoubleGamJeomConditionToString()) + blueScoreAdd + blueGamjeomSecondsDeduct * 2)),
                        eventType = matchInfo?.type,
                        matchWinner = matchInfo?.winner,
                        matchFinalDecision = matchInfo?.winnerby,
                        matchNumber = gameConfig.MatchNumber,
                        tkStrikeSystemTimestamp = Utils.ConvertDateTimeToInt(DateTime.Now),
                        tkStrikeSystemTimestampStr = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff"),
                        redPenalties = MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore ? MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeomCount : MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeom,
                       redPoints = (AppSettingHelper.GetSettingString("UseDoubleGamJeom") == "0" ? gameConfig.RedAthletes.AthletesScore.ToInt() : (int.Parse(gameConfig.RedAthletes.AthletesScore.CalculateScoreByDoubleGamJeomConditionToString()) + redScoreAdd + redGamjeomSecondsDeduct * 2)),
                        blueRoundWins = blueWinRoundCount,
                        redRoundWins = redWinRoundCount,
                        roundNumber = currentRound,
                        roundTimestamp = Utils.ConvertDateTimeToInt(DateTime.Now),
                        roundTimestampStr = time,
                        RoundMinute = Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.roundConfig.RoundMinute),
                        RoundSecond = Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.roundConfig.RoundSecond),
                        bodylevel = (double)MatchRoundRuleDetermineContext.Instance.newMatchConfig.BodyLevel,
                        RoundWin = winner,
                        AddType = matchInfo != null ? matchInfo.AddType : 0,
                        blueBodyLevel = matchInfo == null ? 0 : matchInfo.blueBodyLevel,
                        blueHeadLevel = matchInfo == null ? 0 : matchInfo.blueHeadLevel,
                        redBodyLevel = matchInfo == null ? 0 : matchInfo.redBodyLevel,
                        redHeadLevel = matchInfo == null ? 0 : matchInfo.redHeadLevel
                    };

                    // Four exact incoming type strings are renamed to the GAME_JEON spellings sent
                    // out. The add checks match GAME_JEOM, and the remove checks match GAM_JEOM.
                    if (matchInfo?.type == "BLUE_ADD_GAME_JEOM")
                    {
                        eventConifg.eventType = "BLUE_ADD_GAME_JEON";
                    }
                    if (matchInfo?.type == "RED_ADD_GAME_JEOM")
                    {
                        eventConifg.eventType = "RED_ADD_GAME_JEON";
                    }
                    if (matchInfo?.type == "BLUE_REMOVE_GAM_JEOM")
                    {
                        eventConifg.eventType = "BLUE_REMOVE_GAME_JEON";
                    }
                    if (matchInfo?.type == "RED_REMOVE_GAM_JEOM")
                    {
                        eventConifg.eventType = "RED_REMOVE_GAME_JEON";
                    }

                    //消息发到横幅
                    foreach (var ov in OvrEventList)
                    {
                        // Disabled endpoints are skipped, and the post result is not read.
                        if (ov.isEnable)
                        {
                            var result = OVRManager.PostMatchEvent(ov.url, JsonUtils.GetJson(eventConifg));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
            }
        }

        /// <summary>
        /// Posts the match setup as JSON to each enabled OVR endpoint: round length, weight
        /// division, phase, match number, and athlete names and flags, with an empty category name.
        /// It does nothing when the list is empty and logs any exception.
        /// </summary>
        public void SendMatchInfoToOVRList()
        {
            try
            {                
                if (OvrEventList.Count > 0)
                {                   
                    var gameConfig = MatchRoundRuleDetermineContext.Instance.newMatchConfig;
                    var roundConfig = MatchRoundRuleDetermineContext.Instance.roundConfig;

                    MatchInfoJson matchInfo = new MatchInfoJson
                    {
                        roundsConfig = new MatchRoundSetting
                        {
                            roundTimeMinutes = Convert.ToInt32(roundConfig.RoundMinute),
                            roundTimeSeconds = Convert.ToInt32(roundConfig.RoundSecond)
                        },
                        category = new MatchCategory
                        {
                            subCategory = gameConfig.WeightDivision,
                            name = ""
                        },
                        phase = gameConfig.Phase,
                        matchNumber = gameConfig.MatchNumber,
                        blueAthlete = new MatchAthlete
                        {
                            name = gameConfig.BlueAthletes.AthletesName,
                            flagAbbreviation = gameConfig.BlueAthletes.FlagName,
                        },
                        redAthlete = new MatchAthlete
                        {
                            name = gameConfig.RedAthletes.AthletesName,
                            flagAbbreviation = gameConfig.RedAthletes.FlagName,
                        }
                    };
                    foreach (var ov in OvrEventList)
                    {
                        if (ov.isEnable)
                        {
                            var result = OVRManager.PostNewMatchConfig(ov.url, JsonUtils.GetJson(matchInfo));
                        }
                    }                        
                }
            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
            }
        }
    }
}
