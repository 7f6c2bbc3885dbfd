/*
 * Handles judge 2's buttons in the hardware simulator for three actions: blue turning kick, blue
 * spin kick and red punch. Each press becomes a log entry, a confirmation, a pending entry in the
 * main window's score lists, or a scored point. Every handler acts only while
 * MainWindow.matchStatus is MATCH_TIME, and then branches on judgeNumOption. With 2 judges, a
 * press counts when judge 1 or judge 3 pressed the same button within 1000 ms; with 3 judges, both
 * other judges must have pressed within 2000 ms. Kick scores and 2016-mode punch scores also need
 * the matching sensor flag, with its sensor time inside the same window. Each handler stores the
 * judge-2 press time, reads the judge-1 and judge-3 times kept in fields of this partial class,
 * and clears them once a score is made.
 */
using SelreLin.Data.Core;
using SelreLin.Model.AppModel;
using SelreLin.Model.AppModel.WT;
using SelreLin.Model.AppModel.WT.Enum;
using SelreLin.Untiy;
using SelreLin.Untiy.StateExt;
using SelreLin.Untiy.UtilsExt;
using Microsoft.Win32;
using NPOI.XSSF.UserModel;
using Newtonsoft.Json;
using System;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Messaging;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;
using System.Windows.Input.StylusPlugIns;

namespace SelreLin.UI
{
    /// <summary>
    /// HardwareSimulatorWindow.xaml 的交互逻辑
    /// </summary>
    public partial class HardwareSimulatorWindow : Window
    {
        /// <summary>
        /// Time of the latest judge-2 blue kick press from either kick handler; it stays null until
        /// the first press made during match time.
        /// </summary>
        private DateTime? lastBtnBlueJudgeClick;
        /// <summary>
        /// Sensor flag for a red punch, read and cleared by the 2016 punch path below. It is
        /// static, so every window instance shares one flag, and volatile, so a read on any thread
        /// sees the latest written value.
        /// </summary>
        public static volatile bool pro_red_punch;
        /// <summary>
        /// Judge 2 pressing blue turning kick. It logs the press. With 2 judges it confirms the
        /// press and pairs it with judge 1 or 3 for a sensor-backed score. With 3 judges it scores
        /// when judges 1 and 3 both pressed within 2000 ms, and otherwise shows a pending entry.
        /// </summary>
        private void BtnJ2BlueTKick_Click(object sender, RoutedEventArgs e)
        {
            // Presses outside match time leave every time field and sensor flag untouched, so they
            // cannot later pair with another judge's press.
            if (MainWindow.matchStatus == "MATCH_TIME")
            {
                #region 记录测试用的日志
                // For classification 0 the head flag is tested first, so if both flags are set
                // only the head entry is logged. With neither flag set nothing is logged here, but
                // the press is still processed below.
                if (DoubleHelper.GetMatchClassification() == 0)//成人
                {
                    if (pro_blue_head)//代表头部攻击成功
                    {
                        AddLogParameterToList("BLUE_JUDGE_HEAD_TECH", 2, 2, 0, 0, 0, 0, 0, "", false);
                    }
                    else if (pro_blue_body)//代表躯干攻击成功
                    {
                        AddLogParameterToList("BLUE_JUDGE_BODY_TECH", 2, 2, 0, 0, 0, 0, 0, "", false);
                    }
                }
                else if (DoubleHelper.GetMatchClassification() == 1)//青少年
                {
                    // For classification 1, a configured turning-kick value of 0 returns before
                    // any time is stored, so this press can neither pair nor score. A value that
                    // is not an integer makes int.Parse throw.
                    if (int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARATurningKickPoints) == 0)//如果转身踢分数为0，代表不计分
                    {
                        return;
                    }
                    // The youth branch tests only the body flag and logs with value 1 instead of
                    // 2; a head hit logs nothing here.
                    if (pro_blue_body)//代表躯干攻击成功
                    {
                        AddLogParameterToList("BLUE_JUDGE_BODY_T_TECH", 2, 1, 0, 0, 0, 0, 0, "", false);
                    }
                }
                #endregion
                DateTime clickTime = DateTime.Now;
                lastBtnBlueJudgeClick = clickTime;
                // now is read separately from clickTime. It is the value used in every timing test
                // below and the one stored as the judge-2 press time, while clickTime only feeds
                // lastBtnBlueJudgeClick.
                DateTime now = DateTime.Now;
                // 2-judge mode has two steps: first this press is passed to JudgeConfirmTechPoint
                // as a judge confirmation, then it is paired with judge 1 or judge 3 for a score
                // backed by the sensor.
                if (judgeNumOption == 2)
                {
                    ScoreContent sc = new ScoreContent();
                    // The second argument is chosen from the sensor state. It is empty when
                    // neither flag is set or the matching sensor hit is more than 1000 ms old, and
                    // BlueHead or BlueBody when that hit is under 1000 ms old. Example: body flag
                    // set and trunk hit 400 ms ago gives BlueBody. A flag whose time is null, or a
                    // gap of exactly 1000 ms, matches none of that flag's branches.
                    if (!pro_blue_head && !pro_blue_body)
                    {
                        JudgeConfirmTechPoint("Blue", "", "", 2, 2, true, sc);
                    }
                    else if (pro_blue_head && lastBtnBlueHeadClick.HasValue && (now - lastBtnBlueHeadClick.Value).TotalMilliseconds > 1000)
                    {
                        JudgeConfirmTechPoint("Blue", "", "", 2, 2, true, sc);
                    }
                    else if (pro_blue_head && lastBtnBlueHeadClick.HasValue && (now - lastBtnBlueHeadClick.Value).TotalMilliseconds < 1000 && !lastBtnJ2BlueTKickClick.HasValue)
                    {
                        JudgeConfirmTechPoint("Blue", "BlueHead", "", 2, 2, true, sc);
                    }
                    else if (pro_blue_head && lastBtnBlueHeadClick.HasValue && (now - lastBtnBlueHeadClick.Value).TotalMilliseconds < 1000 && lastBtnJ2BlueTKickClick.HasValue)
                    {
                        JudgeConfirmTechPoint("Blue", "BlueHead", "", 2, 2, true, sc);
                    }
                    else if (pro_blue_body && lastBtnBlueTrunkClick.HasValue && (now - lastBtnBlueTrunkClick.Value).TotalMilliseconds > 1000)
                    {
                        JudgeConfirmTechPoint("Blue", "", "", 2, 2, true, sc);
                    }
                    else if (pro_blue_body && lastBtnBlueTrunkClick.HasValue && (now - lastBtnBlueTrunkClick.Value).TotalMilliseconds < 1000 && !lastBtnJ2BlueTKickClick.HasValue)
                    {
                        JudgeConfirmTechPoint("Blue", "BlueBody", "", 2, 2, true, sc);
                    }
                    else if (pro_blue_body && lastBtnBlueTrunkClick.HasValue && (now - lastBtnBlueTrunkClick.Value).TotalMilliseconds < 1000 && lastBtnJ2BlueTKickClick.HasValue)
                    {
                        JudgeConfirmTechPoint("Blue", "BlueBody", "", 2, 2, true, sc);
                    }

                    // The clean-up handler is attached only while the delegate is null, so
                    // repeated presses do not attach it twice and it runs once per press.
                    if (deleteBlueTechPoint == null)
                    {
                        deleteBlueTechPoint += RemoveBlueInvalidTechPointWhen2Judges;
                    }
                    // The handler is started with BeginInvoke and receives sc's Guid, so this
                    // click returns without waiting for it. If no confirmation call was made
                    // above, sc is still the object just constructed.
                    if (deleteBlueTechPoint != null)
                    {
                        //异步
                        deleteBlueTechPoint.BeginInvoke(sc.Guid, null, null);
                    }
                    // Stored after the confirmation step, so the tests above saw the previous
                    // judge-2 press and not this one; the pairing test below reads only the
                    // judge-1 and judge-3 times.
                    lastBtnJ2BlueTKickClick = now;
                    // Console diagnostics only; they change no state.
                    Console.WriteLine("头部的标识：：：：：：：：：" + pro_blue_head.ToString());
                    if (lastBtnJ1BlueTKickClick.HasValue)
                    {
                        Console.WriteLine("2边和1边按下时间相减：" + (now - lastBtnJ1BlueTKickClick.Value).TotalMilliseconds.ToString());
                    }
                    // The pairing window is 1000 ms, inclusive, against either judge 1 or judge 3.
                    // Example: judge 1 at t = 0 and judge 2 at t = 800 gives 800 ≤ 1000, so the
                    // sensor tests run. At t = 1200 they do not, and the judge-2 time stays set
                    // for a later judge-1 or judge-3 press.
                    if ((lastBtnJ1BlueTKickClick.HasValue && (now - lastBtnJ1BlueTKickClick.Value).TotalMilliseconds <= 1000) || (lastBtnJ3BlueTKickClick.HasValue && (now - lastBtnJ3BlueTKickClick.Value).TotalMilliseconds <= 1000))
                    {
                        // Body is tested before head here. If both flags are set and the body hit
                        // is confirmed, the trunk score wins in the 2-judge path.
                        if (pro_blue_body)
                        {
                            DateTime nowTime = DateTime.Now;
                            // The trunk time is compared with a fresh clock value, so the sensor
                            // hit must also lie within 1000 ms of this press, not only the other
                            // judge's press.
                            if (lastBtnBlueTrunkClick.HasValue && (nowTime - lastBtnBlueTrunkClick.Value).TotalMilliseconds <= 1000)
                            {
                                // The scoring call gets a fresh ScoreContent with a new Guid and
                                // false instead of true. It is therefore separate from the
                                // confirmation entry whose Guid was handed to the clean-up
                                // handler.
                                sc = new ScoreContent() { IsSensor = true, Guid = System.Guid.NewGuid() };
                                JudgeConfirmTechPoint("Blue", "BlueBody", "", 2, 2, false, sc);
                                // Clearing judge 1, judge 2 and the body flag stops the same
                                // presses or sensor hit from scoring again. The judge-3 time is
                                // not cleared here.
                                lastBtnJ1BlueTKickClick = null;
                                lastBtnJ2BlueTKickClick = null;
                                pro_blue_body = false;
                                // matchStatus carries the action name only while the two
                                // broadcasts run, then is set back to MATCH_TIME so the gate at
                                // the top of each handler accepts the next press.
                                MainWindow.pMainWindow.WTMatchActionPosition();
                                MainWindow.matchStatus = MatchAction.MAIN_TURNING_KICK.ToString();
                                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                                MainWindow.matchStatus = MatchAction.MATCH_TIME.ToString();
                            }
                        }
                        // Requiring the judge-2 time is what lets the body block take priority:
                        // when the body scores it sets that time to null, so this block is skipped
                        // in the same click.
                        if (pro_blue_head && lastBtnJ2BlueTKickClick.HasValue)
                        {
                            DateTime nowTime = DateTime.Now;
                            // The head flag is static and the head time belongs to this window, so
                            // the time may be unset here; the line then logs no gap.
                            Console.WriteLine("现在的时间和上头的时间相减："+(nowTime - lastBtnBlueHeadClick)?.TotalMilliseconds.ToString());
                            // Head hits are held to the same 1000 ms limit as trunk hits, measured
                            // from this press.
                            if (lastBtnBlueHeadClick.HasValue && (nowTime - lastBtnBlueHeadClick.Value).TotalMilliseconds <= 1000)
                            {
                                sc = new ScoreContent() { IsSensor = true, Guid = System.Guid.NewGuid() };
                                JudgeConfirmTechPoint("Blue", "BlueHead", "", 2, 2, false, sc);
                                lastBtnJ1BlueTKickClick = null;
                                lastBtnJ2BlueTKickClick = null;
                                pro_blue_head = false;
                                MainWindow.pMainWindow.WTMatchActionPosition();
                                // Head scores are broadcast as HEAD_TURNING_KICK, body scores as
                                // MAIN_TURNING_KICK; both use the same JudgeConfirmTechPoint call
                                // apart from the tag.
                                MainWindow.matchStatus = MatchAction.HEAD_TURNING_KICK.ToString();
                                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                                MainWindow.matchStatus = MatchAction.MATCH_TIME.ToString();
                            }
                        }
                    }
                }
                else if (judgeNumOption == 3)
                {
                    // Both judge 1 and judge 3 must have pressed within 2000 ms, inclusive.
                    // Example: judge 1 at t = 0, judge 3 at t = 1500 and judge 2 at t = 1900 pass
                    // the test. With judge 2 at t = 2100, judge 1's gap is 2100, so the press
                    // becomes a pending entry instead.
                    if (lastBtnJ1BlueTKickClick.HasValue && (now - lastBtnJ1BlueTKickClick.Value).TotalMilliseconds <= 2000 && lastBtnJ3BlueTKickClick.HasValue && (now - lastBtnJ3BlueTKickClick.Value).TotalMilliseconds <= 2000)
                    {
                        // Set when the head scores, so the body block below cannot award the same
                        // kick a second time.
                        bool blueHeadScored = false;
                        if (pro_blue_head)
                        {
                            DateTime nowTime = DateTime.Now;
                            // The head sensor hit must lie within 2000 ms of this press; if it is
                            // older, or its time is null, the body block gets a turn.
                            if (lastBtnBlueHeadClick.HasValue && (nowTime - lastBtnBlueHeadClick.Value).TotalMilliseconds <= 2000)
                            {
                                JudgePoint("blueTKick", 2);
                                AddLogParameterToList("BLUE_HEAD_TECH_POINT", 0, 0, 0, 0, 0, 2, 0, "", false);
                                pro_blue_head = false;
                                blueHeadScored = true;
                                MainWindow.pMainWindow.WTMatchActionPosition();
                                MainWindow.matchStatus = MatchAction.HEAD_TURNING_KICK.ToString();
                                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                                MainWindow.matchStatus = MatchAction.MATCH_TIME.ToString();
                            }
                        }
                        // Body is tried only when the head did not score. It makes the same
                        // JudgePoint call but logs under the head log code, with value 2 for
                        // classification 0 and 1 for classification 1.
                        if (pro_blue_body && !blueHeadScored)
                        {
                            DateTime nowTime = DateTime.Now;
                            if (lastBtnBlueTrunkClick.HasValue && (nowTime - lastBtnBlueTrunkClick.Value).TotalMilliseconds <= 2000)
                            {
                                pro_blue_head = false;
                                JudgePoint("blueTKick", 2);
                                if (DoubleHelper.GetMatchClassification() == 0)
                                {
                                    AddLogParameterToList("BLUE_HEAD_TECH_POINT", 0, 0, 0, 0, 0, 2, 0, "", false);
                                }
                                else if (DoubleHelper.GetMatchClassification() == 1)
                                {
                                    AddLogParameterToList("BLUE_HEAD_TECH_POINT", 0, 0, 0, 0, 0, 1, 0, "", false);
                                }
                                pro_blue_body = false;
                                MainWindow.pMainWindow.WTMatchActionPosition();
                                MainWindow.matchStatus = MatchAction.MAIN_TURNING_KICK.ToString();
                                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                                MainWindow.matchStatus = MatchAction.MATCH_TIME.ToString();
                            }
                        }
                        // All three judge times are cleared whether or not a sensor test passed,
                        // so these presses are used up even when nothing scored.
                        lastBtnJ1BlueTKickClick = null;
                        lastBtnJ2BlueTKickClick = null;
                        lastBtnJ3BlueTKickClick = null;
                        ClearTimeRecord();
                    }
                    else
                    {
                        // No quorum yet, so the judge-2 time is kept for a later judge-1 or
                        // judge-3 press to complete, and a pending entry is shown.
                        lastBtnJ2BlueTKickClick = now;
                        int point = Untiy.StateExt.MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightTechPoints;
                        // tempBlueJudgeScoreContent is overwritten on each press that misses the
                        // quorum, so it always refers to the latest pending blue entry. The
                        // spin-kick handler shares the same field.
                        tempBlueJudgeScoreContent = new ScoreContent() { IsSensor = true, Guid = System.Guid.NewGuid() };
                        tempBlueJudgeScoreContent.IsRightJudge2 = true;
                        tempBlueJudgeScoreContent.judges2 = point.ToString();
                        tempBlueJudgeScoreContent.judge2 = "2";
                        tempBlueJudgeScoreContent.judge2Background = new SolidColorBrush(Colors.Green);
                        tempBlueJudgeScoreContent.Corner = 2;
                        tempBlueJudgeScoreContent.imagepath = @"/Images/MYT.png";
                        tempBlueJudgeScoreContent.IsGetScore = false;
                        // Dispatcher.Invoke runs the add on the main window's dispatcher thread
                        // and waits for it, so the entry is in the list before the clean-up
                        // handler starts.
                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                        {
                            MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(tempBlueJudgeScoreContent);
                        }));
                        // The delegate is replaced rather than added to, so only this handler
                        // runs. It receives this entry's Guid asynchronously.
                        deleteBluePunch = DeleteNoEffectiveBluePunchNosyn;
                        if (deleteBluePunch != null)
                        {
                            //异步
                            deleteBluePunch.BeginInvoke(tempBlueJudgeScoreContent.Guid, null, null);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Judge 2 pressing blue spin kick. It follows the turning-kick flow but tests only the
        /// body flag, uses separate spin-kick time fields, and scores as BODY_SPIN_KICK.
        /// </summary>
        private void BtnJ2BlueSKick_Click(object sender, RoutedEventArgs e)
        {
            if (MainWindow.matchStatus == "MATCH_TIME")
            {
                #region 记录测试用的日志
                // Only classification 1 logs this press, with value 2. Classification 0 logs
                // nothing here but still processes the press.
                if (DoubleHelper.GetMatchClassification() == 1)//青少年
                {
                    AddLogParameterToList("BLUE_JUDGE_BODY_S_TECH", 2, 2, 0, 0, 0, 0, 0, "", false);
                }
                #endregion
                DateTime clickTime = DateTime.Now;
                lastBtnBlueJudgeClick = clickTime;
                DateTime now = DateTime.Now;
                if (judgeNumOption == 2)
                {
                    ScoreContent sc = new ScoreContent();
                    // With no body flag, or a trunk hit older than 1000 ms, the press gets a plain
                    // confirmation tagged bodySKick. A trunk hit under 1000 ms old with no earlier
                    // judge-2 spin press gets BlueBodySKick. A null trunk time, a gap of exactly
                    // 1000 ms, or an earlier judge-2 spin press with a recent trunk hit makes no
                    // call.
                    if (!pro_blue_body)
                    {
                        JudgeConfirmTechPoint("Blue", "", "bodySKick", 2, 2, true, sc);
                    }
                    else if (pro_blue_body && lastBtnBlueTrunkClick.HasValue && (now - lastBtnBlueTrunkClick.Value).TotalMilliseconds > 1000)
                    {
                        JudgeConfirmTechPoint("Blue", "", "bodySKick", 2, 2, true, sc);
                    }
                    else if (pro_blue_body && lastBtnBlueTrunkClick.HasValue && (now - lastBtnBlueTrunkClick.Value).TotalMilliseconds < 1000 && !lastBtnJ2BlueSKickClick.HasValue)
                    {
                        JudgeConfirmTechPoint("Blue", "BlueBodySKick", "", 2, 2, true, sc);
                    }

                    // This uses the same one-time attachment as the turning kick and shares the
                    // same delegate field, so both kick handlers start the same clean-up handler.
                    if (deleteBlueTechPoint == null)
                    {
                        deleteBlueTechPoint += RemoveBlueInvalidTechPointWhen2Judges;
                    }
                    if (deleteBlueTechPoint != null)
                    {
                        //异步
                        deleteBlueTechPoint.BeginInvoke(sc.Guid, null, null);
                    }
                    // Stored after the confirmation step, so the earlier judge-2 spin time is what
                    // the third branch above tested.
                    lastBtnJ2BlueSKickClick = now;
                    // Pairing window of 1000 ms, inclusive, against judge 1 or judge 3 spin
                    // presses only; turning-kick presses do not count here.
                    if ((lastBtnJ1BlueSKickClick.HasValue && (now - lastBtnJ1BlueSKickClick.Value).TotalMilliseconds <= 1000) || (lastBtnJ3BlueSKickClick.HasValue && (now - lastBtnJ3BlueSKickClick.Value).TotalMilliseconds <= 1000))
                    {
                        if (pro_blue_body)
                        {
                            DateTime nowTime = DateTime.Now;
                            // The trunk sensor hit must also be within 1000 ms of this press for
                            // the spin kick to score.
                            if (lastBtnBlueTrunkClick.HasValue && (nowTime - lastBtnBlueTrunkClick.Value).TotalMilliseconds <= 1000)
                            {
                                sc = new ScoreContent() { IsSensor = true, Guid = System.Guid.NewGuid() };
                                JudgeConfirmTechPoint("Blue", "BlueBodySKick", "", 2, 2, false, sc);
                                // Only the judge-1 and judge-2 spin times and the body flag are
                                // cleared. Turning-kick times and the judge-3 spin time are left
                                // as they are.
                                lastBtnJ1BlueSKickClick = null;
                                lastBtnJ2BlueSKickClick = null;
                                pro_blue_body = false;
                                MainWindow.pMainWindow.WTMatchActionPosition();
                                MainWindow.matchStatus = MatchAction.BODY_SPIN_KICK.ToString();
                                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                                MainWindow.matchStatus = MatchAction.MATCH_TIME.ToString();
                            }
                        }
                    }
                }
                else if (judgeNumOption == 3)
                {
                    // 3-judge quorum: judge 1 and judge 3 spin presses within 2000 ms, inclusive.
                    // The trunk sensor hit must also be within 2000 ms for the point to be
                    // awarded.
                    if (lastBtnJ1BlueSKickClick.HasValue && (now - lastBtnJ1BlueSKickClick.Value).TotalMilliseconds <= 2000 && lastBtnJ3BlueSKickClick.HasValue && (now - lastBtnJ3BlueSKickClick.Value).TotalMilliseconds <= 2000)
                    {
                        if (pro_blue_body)
                        {
                            DateTime nowTime = DateTime.Now;
                            if (lastBtnBlueTrunkClick.HasValue && (nowTime - lastBtnBlueTrunkClick.Value).TotalMilliseconds <= 2000)
                            {
                                // The point goes through JudgePoint with key blueSKick and 2, and
                                // the log records 2 whatever the classification.
                                JudgePoint("blueSKick", 2);
                                AddLogParameterToList("BLUE_BODY_S_TECH_POINT", 0, 0, 0, 0, 0, 2, 0, "", false);
                                pro_blue_body = false;
                                MainWindow.pMainWindow.WTMatchActionPosition();
                                MainWindow.matchStatus = MatchAction.BODY_SPIN_KICK.ToString();
                                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                                MainWindow.matchStatus = MatchAction.MATCH_TIME.ToString();
                            }
                        }
                        // All three spin times are cleared even when the sensor test failed, so a
                        // quorum without a body hit is used up.
                        lastBtnJ1BlueSKickClick = null;
                        lastBtnJ2BlueSKickClick = null;
                        lastBtnJ3BlueSKickClick = null;
                    }
                    else
                    {
                        // Same pending-entry flow as the turning kick, shown with a purple
                        // background and the spin-kick image.
                        lastBtnJ2BlueSKickClick = now;
                        int point = Untiy.StateExt.MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightTechPoints;
                        tempBlueJudgeScoreContent = new ScoreContent() { IsSensor = true, Guid = System.Guid.NewGuid() };
                        tempBlueJudgeScoreContent.IsRightJudge2 = true;
                        tempBlueJudgeScoreContent.judges2 = point.ToString();
                        tempBlueJudgeScoreContent.judge2 = "2";
                        tempBlueJudgeScoreContent.judge2Background = new SolidColorBrush(Colors.Purple);
                        tempBlueJudgeScoreContent.Corner = 2;
                        tempBlueJudgeScoreContent.imagepath = @"/Images/STECH1.png";
                        tempBlueJudgeScoreContent.IsGetScore = false;
                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                        {
                            MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(tempBlueJudgeScoreContent);
                        }));
                        deleteBluePunch = DeleteNoEffectiveBluePunchNosyn;
                        if (deleteBluePunch != null)
                        {
                            //异步
                            deleteBluePunch.BeginInvoke(tempBlueJudgeScoreContent.Guid, null, null);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Judge 2 pressing red punch. Unlike the kicks, the press time is stored before any
        /// branch, the 2-judge path splits by punch mode, and the 3-judge path can reuse a pending
        /// entry.
        /// </summary>
        private void BtnJ2RedPunch_Click(object sender, RoutedEventArgs e)
        {
            if (MainWindow.matchStatus == "MATCH_TIME")
            {
                // Logged on every press during match time with value 1, regardless of
                // classification or punch mode.
                AddLogParameterToList("RED_JUDGE_PUNCH", 2, 1, 0, 0, 0, 0, 0, "", false);
                DateTime now = DateTime.Now;
                // Stored first, so a press that completes no pair stays on record for a later
                // judge-1 or judge-3 press.
                lastBtnJ2RedPunchClick = now;
                if (judgeNumOption == 2)
                {
                    // Mode 1 needs no sensor flag: any judge-1 or judge-3 punch within 1000 ms,
                    // inclusive, scores at once.
                    if (DoubleHelper.GetPunchMode() == 1)//2019电子拳击比赛模式
                    {
                        if ((lastBtnJ1RedPunchClick.HasValue && (now - lastBtnJ1RedPunchClick.Value).TotalMilliseconds <= 1000) || (lastBtnJ3RedPunchClick.HasValue && (now - lastBtnJ3RedPunchClick.Value).TotalMilliseconds <= 1000))
                        {
                            // J1, J2 and J3 are cleared, so none of these presses can pair with
                            // a later press.
                            lastBtnJ1RedPunchClick = null;
                            // The judge-2 time is set to null here even though it was stored at
                            // the start, so a scoring press leaves nothing behind.
                            lastBtnJ2RedPunchClick = null;
                            lastBtnJ3RedPunchClick = null;
                            JudgePoint("redPunch", 2);
                            MainWindow.pMainWindow.WTMatchActionPosition();
                            MainWindow.matchStatus = MatchAction.PUNCH.ToString();
                            MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                            MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                            MainWindow.matchStatus = MatchAction.MATCH_TIME.ToString();

                            // Setting the delegate to null clears it until the next pending punch
                            // attaches its handler again.
                            deleteRedPunch = null;
                        }
                        else
                        {
                            // Without a pair, a pending punch entry is made with
                            // JudgeLeftBottomPoints, Corner 80 and the punch image. It is added to
                            // the red list on the main window's dispatcher, and its Guid is handed
                            // to the asynchronous handler.
                            lastBtnJ2RedPunchClick = now;
                            int point = Untiy.StateExt.MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftBottomPoints;
                            tempRedJudgeScoreContent = new ScoreContent() { IsSensor = true, Guid = System.Guid.NewGuid() };
                            tempRedJudgeScoreContent.IsJudge2 = true;
                            tempRedJudgeScoreContent.judges2 = point.ToString();
                            tempRedJudgeScoreContent.judge2 = "2";
                            tempRedJudgeScoreContent.judge2Background = new SolidColorBrush(Colors.Yellow);
                            tempRedJudgeScoreContent.Corner = 80;
                            tempRedJudgeScoreContent.imagepath = @"/Images/punch.png";
                            tempRedJudgeScoreContent.IsGetScore = false;
                            MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                            {
                                MainWindow.pMainWindow.RedAddScoreListView.Items.Add(tempRedJudgeScoreContent);
                            }));
                            deleteRedPunch = DeleteNoEffectiveRedPunchNosyn;
                            if (deleteRedPunch != null)
                            {
                                //异步
                                deleteRedPunch.BeginInvoke(tempRedJudgeScoreContent.Guid, null, null);
                            }
                        }
                    }
                    else if (DoubleHelper.GetPunchMode() == 2)//2016电击拳击比赛模式
                    {
                        // Mode 2 mirrors the blue kick flow using pro_red_punch and
                        // lastBtnRedPunchClick. A punch mode other than 1 or 2 reaches neither
                        // branch, so the press is only logged and its time stored.
                        ScoreContent sc = new ScoreContent();
                        // The third case adds a condition on judge 1: it runs only when judge 1
                        // has not pressed, or pressed more than 1000 ms ago. A gap of exactly 1000
                        // ms on the sensor time matches no case.
                        if (!pro_red_punch)
                        {
                            JudgeConfirmTechPoint("Red", "", "punch", 2, 2, true, sc);
                        }
                        else if (pro_red_punch && lastBtnRedPunchClick.HasValue && (now - lastBtnRedPunchClick.Value).TotalMilliseconds > 1000)
                        {
                            JudgeConfirmTechPoint("Red", "", "punch", 2, 2, true, sc);
                        }
                        else if (pro_red_punch && lastBtnRedPunchClick.HasValue && (now - lastBtnRedPunchClick.Value).TotalMilliseconds < 1000 && (!lastBtnJ1RedPunchClick.HasValue || (now - lastBtnJ1RedPunchClick.Value).TotalMilliseconds > 1000))
                        {
                            JudgeConfirmTechPoint("Red", "RedPunch", "punch", 2, 2, true, sc);
                        }

                        // In mode 2 the red punch delegate holds the 2-judge clean-up handler.
                        deleteRedPunch = RemoveRedInvalidTechPointWhen2Judges;
                        // Unlike the blue kick delegate, this one is assigned on every mode-2
                        // press rather than attached once, so it holds a single handler.
                        if (deleteRedPunch != null)
                        {
                            //异步
                            deleteRedPunch.BeginInvoke(sc.Guid, null, null);
                        }
                        // Pairing window of 1000 ms, inclusive, against judge 1 or judge 3. A
                        // success also needs a sensor punch within 1000 ms of this press, and it
                        // clears the judge-1 and judge-2 times and the flag but not the judge-3
                        // time.
                        if ((lastBtnJ1RedPunchClick.HasValue && (now - lastBtnJ1RedPunchClick.Value).TotalMilliseconds <= 1000) || (lastBtnJ3RedPunchClick.HasValue && (now - lastBtnJ3RedPunchClick.Value).TotalMilliseconds <= 1000))
                        {
                            if (pro_red_punch)
                            {
                                DateTime nowTime = DateTime.Now;
                                if (lastBtnRedPunchClick.HasValue && (nowTime - lastBtnRedPunchClick.Value).TotalMilliseconds <= 1000)
                                {
                                    sc = new ScoreContent() { IsSensor = true, Guid = System.Guid.NewGuid() };
                                    JudgeConfirmTechPoint("Red", "RedPunch", "", 2, 2, false, sc);
                                    lastBtnJ1RedPunchClick = null;
                                    lastBtnJ2RedPunchClick = null;
                                    pro_red_punch = false;
                                    MainWindow.pMainWindow.WTMatchActionPosition();
                                    MainWindow.matchStatus = MatchAction.PUNCH.ToString();
                                    MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                    MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                                    MainWindow.matchStatus = MatchAction.MATCH_TIME.ToString();
                                }
                            }
                        }
                    }
                }
                else if (judgeNumOption == 3)
                {
                    // The 3-judge punch needs no sensor flag: judges 1 and 3 within 2000 ms is
                    // enough. All three times are cleared before the point is awarded, so none of
                    // these presses can pair again.
                    if (lastBtnJ1RedPunchClick.HasValue && (now - lastBtnJ1RedPunchClick.Value).TotalMilliseconds <= 2000 && lastBtnJ3RedPunchClick.HasValue && (now - lastBtnJ3RedPunchClick.Value).TotalMilliseconds <= 2000)
                    {
                        lastBtnJ1RedPunchClick = null;
                        lastBtnJ2RedPunchClick = null;
                        lastBtnJ3RedPunchClick = null;
                        JudgePoint("redPunch", 2);
                        MainWindow.pMainWindow.WTMatchActionPosition();
                        MainWindow.matchStatus = MatchAction.PUNCH.ToString();
                        MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                        MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                        MainWindow.matchStatus = MatchAction.MATCH_TIME.ToString();
                    }
                    else
                    {
                        // Without a quorum, the pending red entry is reused where possible instead
                        // of being rebuilt on every press.
                        lastBtnJ2RedPunchClick = now;
                        // Null means no pending red entry exists yet. One is built with the
                        // redquan image and its Guid is passed to the asynchronous handler.
                        if (tempRedJudgeScoreContent == null)
                        {
                            int point = Untiy.StateExt.MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftBottomPoints;
                            tempRedJudgeScoreContent = new ScoreContent() { IsSensor = true, Guid = System.Guid.NewGuid() };
                            tempRedJudgeScoreContent.IsJudge2 = true;
                            tempRedJudgeScoreContent.judges2 = point.ToString();
                            tempRedJudgeScoreContent.judge2 = "2";
                            tempRedJudgeScoreContent.judge2Background = new SolidColorBrush(Colors.Yellow);
                            tempRedJudgeScoreContent.Corner = 80;
                            tempRedJudgeScoreContent.imagepath = @"/Images/NewImages/redquan.png";
                            tempRedJudgeScoreContent.IsGetScore = false;
                            MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                            {
                                MainWindow.pMainWindow.RedAddScoreListView.Items.Add(tempRedJudgeScoreContent);
                            }));
                            deleteRedPunch = DeleteNoEffectiveRedPunchNosyn;
                            if (deleteRedPunch != null)
                            {
                                //异步
                                deleteRedPunch.BeginInvoke(tempRedJudgeScoreContent.Guid, null, null);
                            }
                        }
                        else
                        {
                            // An entry already marked as scored, or one with a different image, is
                            // not reused; mode 1 builds its entry with punch.png. A fresh entry
                            // replaces it in tempRedJudgeScoreContent and gets its own clean-up
                            // call.
                            if (tempRedJudgeScoreContent.IsGetScore || tempRedJudgeScoreContent.imagepath != "/Images/NewImages/redquan.png")
                            {
                                int point = Untiy.StateExt.MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftBottomPoints;
                                tempRedJudgeScoreContent = new ScoreContent() { IsSensor = true, Guid = System.Guid.NewGuid() };
                                tempRedJudgeScoreContent.IsJudge2 = true;
                                tempRedJudgeScoreContent.judges2 = point.ToString();
                                tempRedJudgeScoreContent.judge2 = "2";
                                tempRedJudgeScoreContent.judge2Background = new SolidColorBrush(Colors.Yellow);
                                tempRedJudgeScoreContent.Corner = 80;
                                tempRedJudgeScoreContent.imagepath = @"/Images/NewImages/redquan.png";
                                tempRedJudgeScoreContent.IsGetScore = false;
                                MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                                {
                                    MainWindow.pMainWindow.RedAddScoreListView.Items.Add(tempRedJudgeScoreContent);
                                }));
                                deleteRedPunch = DeleteNoEffectiveRedPunchNosyn;
                                if (deleteRedPunch != null)
                                {
                                    //异步
                                    deleteRedPunch.BeginInvoke(tempRedJudgeScoreContent.Guid, null, null);
                                }
                            }
                            else
                            {
                                // Otherwise the existing unscored redquan entry is updated in
                                // place with judge 2's marks and IsGetScore set to true. No new
                                // entry or clean-up call is made, and both lists are refreshed so
                                // the changed fields are redrawn.
                                int point = Untiy.StateExt.MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftBottomPoints;
                                tempRedJudgeScoreContent.IsJudge2 = true;
                                tempRedJudgeScoreContent.judges2 = point.ToString();
                                tempRedJudgeScoreContent.judge2 = "2";
                                tempRedJudgeScoreContent.judge2Background = new SolidColorBrush(Colors.Yellow);
                                tempRedJudgeScoreContent.Corner = 80;
                                tempRedJudgeScoreContent.imagepath = @"/Images/NewImages/redquan.png";
                                tempRedJudgeScoreContent.IsGetScore = true;
                                MainWindow.pMainWindow.BlueAddScoreListView.Items.Refresh();
                                MainWindow.pMainWindow.RedAddScoreListView.Items.Refresh();
                            }
                        }
                    }
                }
            }
        }
    }
}
