/*
 * Turns two blue-side J1 button clicks, T-kick and S-kick, into technical-point entries, and only
 * while MainWindow.matchStatus is "MATCH_TIME". Each handler branches on judgeNumOption. With 1 or
 * 2 it calls JudgeConfirmTechPoint and starts an asynchronous removal keyed by a Guid. With 3 it
 * either awards through JudgePoint, when the J2 and J3 presses fall within 2000 ms, or adds a
 * pending entry to the main window's blue score list. Agreement comes from shared nullable
 * timestamp fields and the pro_blue_head and pro_blue_body flags, which are cleared once a point
 * is taken. A confirmed sensor point briefly sets matchStatus to a sensor action, sends two
 * broadcasts, then restores MATCH_TIME.
 */
using SelreLin.Model.AppModel.WT;
using SelreLin.Untiy.StateExt;
using SelreLin.Untiy.UtilsExt;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ModelWTOVR = SelreLin.Model.AppModel;
using DeleteBluePunch = SelreLin.MatchService.MatchPortPara.DeleteBluePunch;
using DeleteBlueTechPoint = SelreLin.MatchService.MatchPortPara.DeleteBlueTechPoint;
namespace SelreLin.UI
{
    public partial class HardwareSimulatorWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// Click handler for the J1 blue T-kick button. It logs the press, stamps
        /// lastBtnBlueJudgeClick, then resolves the press by the branch that judgeNumOption
        /// selects. Every timestamp comparison is against the now value taken once near the top,
        /// except where a fresh DateTime.Now is read just before a sensor check.
        /// </summary>
        private void BtnJ1BlueTKick_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The literal equals MatchAction.MATCH_TIME.ToString(), which the confirmation blocks
            // below restore after their broadcasts. In any other status the press does nothing at
            // all: no log entry and no timestamp changes.
            if (MainWindow.matchStatus == "MATCH_TIME")
            {
                // With classification 0, the log key depends on which flag is set, head first. If
                // neither flag is set, nothing is logged, but the press still goes on to the judge
                // logic below.
                if (DoubleHelper.GetMatchClassification() == 0)
                {
                    // Head is tested before body, so when both flags are set only
                    // BLUE_JUDGE_HEAD_TECH is logged.
                    if (pro_blue_head)
                    {
                        AddLogParameterToList("BLUE_JUDGE_HEAD_TECH", 1, 2, 0, 0, 0, 0, 0, "", false, 0);
                    }
                    else if (pro_blue_body)
                    {
                        // The log call differs from the head case only in its key string; the
                        // numeric arguments are passed through unchanged.
                        AddLogParameterToList("BLUE_JUDGE_BODY_TECH", 1, 2, 0, 0, 0, 0, 0, "", false, 0);
                    }
                }   
                else if (DoubleHelper.GetMatchClassification() == 1)
                {
                    //回旋气
                    if (int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARATurningKickPoints) == 0)
                    {
                        // When the configured PARATurningKickPoints parses to 0, the press ends
                        // here, before any timestamp is stamped. int.Parse throws a
                        // FormatException if the setting is not an integer string.
                        return;
                    }
                    else if (pro_blue_body)
                    {
                        // With classification 1 and a non-zero turning-kick value, only the body
                        // flag leads to a log entry. A head-only press logs nothing but still
                        // continues.
                        AddLogParameterToList("BLUE_JUDGE_BODY_T_TECH", 1, 1, 0, 0, 0, 0, 0, "", false, 0);
                    }
                }
                // d and now are two separate DateTime.Now reads, so lastBtnBlueJudgeClick can
                // differ from now by a tiny amount. All window checks below use now.
                System.DateTime d = System.DateTime.Now;
                this.lastBtnBlueJudgeClick = new System.Nullable<System.DateTime>(d);
                System.DateTime now = System.DateTime.Now;
                // Only the values 2, 3 and 1 are handled. Any other judgeNumOption leaves the
                // press as just a log entry and a lastBtnBlueJudgeClick stamp.
                if (judgeNumOption == 2)
                {
                    // This object is handed to JudgeConfirmTechPoint, and its Guid is then passed
                    // to the removal delegate. If no branch of the chain below matches, the
                    // delegate still receives whatever Guid the new object holds.
                    ScoreContent scoreContent = new ScoreContent();
                    // The first matching branch wins. With no flag set, the call has an empty
                    // second argument. With a flag set, "BlueHead" or "BlueBody" is passed only
                    // when that sensor's timestamp is under 1000 ms old. For example, a head press
                    // 400 ms ago gives "BlueHead", while one 1500 ms ago gives the plain call. At
                    // exactly 1000 ms neither the > nor the < head test holds, so the chain falls
                    // through to the body tests.
                    if (!pro_blue_head && !pro_blue_body)
                    {
                        this.JudgeConfirmTechPoint("Blue", "", "", 2, 1, true, scoreContent);
                    }
                    else if ((pro_blue_head) && this.lastBtnBlueHeadClick.HasValue && (now - this.lastBtnBlueHeadClick.Value).TotalMilliseconds > 1000d)
                    {
                        this.JudgeConfirmTechPoint("Blue", "", "", 2, 1, true, scoreContent);

                    }
                    else if ((pro_blue_head && this.lastBtnBlueHeadClick.HasValue && (now - this.lastBtnBlueHeadClick.Value).TotalMilliseconds < 1000d) && !this.lastBtnJ2BlueTKickClick.HasValue)
                    {
                        // This branch and the next make the same call; they differ only in whether
                        // lastBtnJ2BlueTKickClick has a value.
                        this.JudgeConfirmTechPoint("Blue", "BlueHead", "", 2, 1, true, scoreContent);
                    }
                    else if ((pro_blue_head && this.lastBtnBlueHeadClick.HasValue && (now - this.lastBtnBlueHeadClick.Value).TotalMilliseconds < 1000d) && this.lastBtnJ2BlueTKickClick.HasValue)
                    {
                        this.JudgeConfirmTechPoint("Blue", "BlueHead", "", 2, 1, true, scoreContent);
                        //it is 2 judges confirmed to scored point.
                    }
                    else if ((pro_blue_body && this.lastBtnBlueTrunkClick.HasValue && (now - this.lastBtnBlueTrunkClick.Value).TotalMilliseconds > 1000d))
                    {
                        this.JudgeConfirmTechPoint("Blue", "", "", 2, 1, true, scoreContent);
                    }
                    else if (pro_blue_body && this.lastBtnBlueTrunkClick.HasValue && (now - this.lastBtnBlueTrunkClick.Value).TotalMilliseconds < 1000d && !this.lastBtnJ2BlueTKickClick.HasValue)
                    {
                        this.JudgeConfirmTechPoint("Blue", "BlueBody", "", 2, 1, true, scoreContent);
                    }
                    else if (pro_blue_body && this.lastBtnBlueTrunkClick.HasValue && (now - this.lastBtnBlueTrunkClick.Value).TotalMilliseconds < 1000d && this.lastBtnJ2BlueTKickClick.HasValue)
                    {

                        //it is 2 judges confirmed to scored point.
                        this.JudgeConfirmTechPoint("Blue", "BlueBody", "", 2, 1, true, scoreContent);
                    }

                    // The delegate is created on first use and kept in the field, so later presses
                    // reuse the same RemoveBlueInvalidTechPointWhen2Judges target.
                    if (deleteBlueTechPoint == null)
                    {
                        deleteBlueTechPoint = new DeleteBlueTechPoint(RemoveBlueInvalidTechPointWhen2Judges);
                    }
                    if (deleteBlueTechPoint != null)
                    {
                        // BeginInvoke runs the removal asynchronously with the Guid, and the click
                        // handler continues without waiting for it.
                        deleteBlueTechPoint.BeginInvoke(scoreContent.Guid, null, null);
                    }



                    // J1 is stamped only after the pending confirm and its removal are started.
                    // This stamp is what a later J2 or J3 press would compare against.
                    this.lastBtnJ1BlueTKickClick = new System.Nullable<DateTime>(now);
                    // Diagnostic console output of the head flag. It has no effect on scoring.
                    Console.WriteLine("头部的标识：：：：：：：：：" + pro_blue_head.ToString());
                    if (this.lastBtnJ2BlueTKickClick.HasValue)
                    {
                        Console.WriteLine("1边和2边按下时间相减：" + (now - this.lastBtnJ2BlueTKickClick.Value).TotalMilliseconds.ToString());
                    }
                    // The point counts as agreed when J2 or J3 pressed within the last 1000 ms,
                    // inclusive. For example, J2 at t=0 and this press at t=600 ms passes, but at
                    // t=1200 ms it fails and the press stays pending.
                    if ((this.lastBtnJ2BlueTKickClick.HasValue && (now - this.lastBtnJ2BlueTKickClick.Value).TotalMilliseconds <= 1000d) || (this.lastBtnJ3BlueTKickClick.HasValue && (now - this.lastBtnJ3BlueTKickClick.Value).TotalMilliseconds <= 1000d))
                    {
                        // Body is resolved before head. Both blocks can run in the same click when
                        // both flags are set and both sensor timestamps are recent.
                        if (pro_blue_body)
                        {
                            System.DateTime now1 = System.DateTime.Now;
                            // A fresh clock read is used here. The trunk press must also be within
                            // 1000 ms, so judge agreement alone never confirms a sensor point.
                            if (this.lastBtnBlueTrunkClick.HasValue && (now1 - this.lastBtnBlueTrunkClick.Value).TotalMilliseconds <= 1000d)
                            {
                                // The confirmed point gets its own new Guid with IsSensor set. It
                                // is therefore not the object whose Guid was just handed to the
                                // removal delegate.
                                scoreContent = new ScoreContent
                                {
                                    IsSensor = true,
                                    Guid = System.Guid.NewGuid()
                                };
                                this.JudgeConfirmTechPoint("Blue", "BlueBody", "", 2, 1, false, scoreContent);
                                // Clearing the J1 and J2 stamps stops the same pair of presses
                                // from confirming a second point. Clearing pro_blue_body does the
                                // same for the trunk flag.
                                this.lastBtnJ1BlueTKickClick = default(System.Nullable<DateTime>);
                                this.lastBtnJ2BlueTKickClick = default(System.Nullable<DateTime>);
                                pro_blue_body = false;
                                // The order is required. matchStatus carries the sensor action
                                // only while the two send calls run, and it is then reset so the
                                // MATCH_TIME guard at the top of the handlers passes on the next
                                // click.
                                MainWindow.pMainWindow.WTMatchActionPosition();
                                MainWindow.matchStatus = ModelWTOVR.WT.Enum.MatchAction.PART1_POINT_SENSOR_RIGHT.ToString();
                                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                                MainWindow.matchStatus = ModelWTOVR.WT.Enum.MatchAction.MATCH_TIME.ToString();

                            }
                            else
                            {
                            }
                        }
                        if (pro_blue_head)
                        {
                            System.DateTime now2 = System.DateTime.Now;

                            // The null-conditional keeps this log line from throwing when no head
                            // press is recorded; in that case it prints only the prefix.
                            Console.WriteLine("现在的时间和上头的时间相减：" + (now2 - this.lastBtnBlueHeadClick)?.TotalMilliseconds.ToString());
                            // This mirrors the body block, but for head. It confirms with
                            // "BlueHead" and broadcasts PART1_POINT_SENSOR_LEFT instead of the
                            // RIGHT action.
                            if (this.lastBtnBlueHeadClick.HasValue && (now2 - this.lastBtnBlueHeadClick.Value).TotalMilliseconds <= 1000d)
                            {
                                scoreContent = new ScoreContent
                                {
                                    IsSensor = true,
                                    Guid = System.Guid.NewGuid()
                                };
                                this.JudgeConfirmTechPoint("Blue", "BlueHead", "", 2, 1, false, scoreContent);
                                this.lastBtnJ1BlueTKickClick = default(System.Nullable<DateTime>);
                                this.lastBtnJ2BlueTKickClick = default(System.Nullable<DateTime>);
                                pro_blue_head = false;
                                MainWindow.pMainWindow.WTMatchActionPosition();
                                MainWindow.matchStatus = ModelWTOVR.WT.Enum.MatchAction.PART1_POINT_SENSOR_LEFT.ToString();
                                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                                MainWindow.matchStatus = ModelWTOVR.WT.Enum.MatchAction.MATCH_TIME.ToString();
                            }
                            else
                            {
                            }
                        }



                    }
                    else
                    {
                    }

                }
                else if (judgeNumOption == 3)
                {
                    // In this branch, both J2 and J3 must have pressed within 2000 ms of now. For
                    // example, J2 at t=-500 ms and J3 at t=-1800 ms qualify, but a missing J3
                    // stamp sends the press to the pending path below.
                    if ((this.lastBtnJ2BlueTKickClick.HasValue && (now - this.lastBtnJ2BlueTKickClick.Value).TotalMilliseconds <= 2000d) && (this.lastBtnJ3BlueTKickClick.HasValue && (now - this.lastBtnJ3BlueTKickClick.Value).TotalMilliseconds <= 2000d))
                    {
                        // The local flag makes head take precedence. If head scores in this click,
                        // the body block is skipped even when pro_blue_body is set.
                        bool blueHeadScored = false;
                        if (pro_blue_head)
                        {
                            System.DateTime now1 = System.DateTime.Now;
                            if (this.lastBtnBlueHeadClick.HasValue && (now1 - this.lastBtnBlueHeadClick.Value).TotalMilliseconds <= 2000d)
                            {
                                // Here the point is awarded through JudgePoint and logged
                                // directly, not through JudgeConfirmTechPoint as in the 1 and 2
                                // branches.
                                this.JudgePoint("blueTKick", 1);

                                this.AddLogParameterToList("BLUE_HEAD_TECH_POINT", 0, 0, 0, 0, 0, 2, 0, string.Empty, false, 0);
                                pro_blue_head = false;
                                blueHeadScored = true;
                                MainWindow.pMainWindow.WTMatchActionPosition();
                                MainWindow.matchStatus = ModelWTOVR.WT.Enum.MatchAction.PART1_POINT_SENSOR_LEFT.ToString();
                                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                                MainWindow.matchStatus = ModelWTOVR.WT.Enum.MatchAction.MATCH_TIME.ToString();
                            }
                        }
                        if (pro_blue_body && !blueHeadScored)
                        {
                            System.DateTime now2 = System.DateTime.Now;
                            if (this.lastBtnBlueTrunkClick.HasValue && (now2 - this.lastBtnBlueTrunkClick.Value).TotalMilliseconds <= 2000d)
                            {
                                // pro_blue_head is cleared here as well, so a body point also
                                // consumes any pending head flag.
                                pro_blue_head = false;
                                this.JudgePoint("blueTKick", 1);
                                // The two log calls differ only in the seventh argument, 2 or 1,
                                // chosen by classification. Any other classification awards the
                                // point without logging.
                                if (DoubleHelper.GetMatchClassification() == 0)
                                {
                                    this.AddLogParameterToList("BLUE_HEAD_TECH_POINT", 0, 0, 0, 0, 0, 2, 0, string.Empty, false, 0);
                                }
                                else if (DoubleHelper.GetMatchClassification() == 1)
                                {
                                    this.AddLogParameterToList("BLUE_HEAD_TECH_POINT", 0, 0, 0, 0, 0, 1, 0, string.Empty, false, 0);
                                }
                                pro_blue_body = false;
                                MainWindow.pMainWindow.WTMatchActionPosition();
                                MainWindow.matchStatus = ModelWTOVR.WT.Enum.MatchAction.PART1_POINT_SENSOR_RIGHT.ToString();
                                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                                MainWindow.matchStatus = ModelWTOVR.WT.Enum.MatchAction.MATCH_TIME.ToString();

                            }
                        }

                        // All three judge stamps are cleared whether or not a sensor check passed.
                        // Agreement that arrives without a recent sensor press is therefore
                        // dropped, and the next press starts a fresh round.
                        this.lastBtnJ1BlueTKickClick = default(System.Nullable<DateTime>);
                        this.lastBtnJ2BlueTKickClick = default(System.Nullable<DateTime>);
                        this.lastBtnJ3BlueTKickClick = default(System.Nullable<DateTime>);
                        ClearTimeRecord();
                    }
                    else
                    {
                        // Without agreement, J1's time is recorded for the J2 and J3 handlers to
                        // compare against, and a pending, unscored entry is shown.
                        this.lastBtnJ1BlueTKickClick = new System.Nullable<DateTime>(now);
                        // The JudgeRightTechPoints rule value is stored as a string in judges1 of
                        // the pending entry.
                        int gamjeomTCount = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightTechPoints;
                        // tempBlueJudgeScoreContent is a shared field. A later pending press
                        // replaces it, while the list keeps the earlier object it already added.
                        tempBlueJudgeScoreContent = new ScoreContent
                        {
                            IsSensor = true,
                            Guid = System.Guid.NewGuid()
                        };
                        tempBlueJudgeScoreContent.IsRightJudge1 = true;
                        tempBlueJudgeScoreContent.judges1 = (gamjeomTCount).ToString();
                        tempBlueJudgeScoreContent.judge1 = "1";
                        tempBlueJudgeScoreContent.judge1Background = new SolidColorBrush(Colors.Green);
                        tempBlueJudgeScoreContent.Corner = 2;
                        tempBlueJudgeScoreContent.imagepath = "/Images/MYT.png";
                        tempBlueJudgeScoreContent.IsGetScore = false;
                        // Dispatcher.Invoke runs the add synchronously on the main window's UI
                        // thread, so the entry is in the list before the removal delegate is
                        // started.
                        MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                        {
                            MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(tempBlueJudgeScoreContent);
                        });
                        // deleteBluePunch is reassigned on every use. Whichever target was
                        // assigned last, DeleteNoEffectiveBluePunchNosyn here or
                        // RemoveBlueInvalidTechPoint in the 1 branch, is what the field holds.
                        deleteBluePunch = new DeleteBluePunch(DeleteNoEffectiveBluePunchNosyn);
                        if (deleteBluePunch != null)
                        {
                            deleteBluePunch.BeginInvoke(tempBlueJudgeScoreContent.Guid, null, null);
                        }
                    }
                }
                else if (judgeNumOption == 1)
                {
                    // Here the first call is made only with no flag set, or with a flag set and
                    // the trunk stamp more than 1000 ms old. Both flag cases test
                    // lastBtnBlueTrunkClick, including the head case.
                    ScoreContent scoreContent = new ScoreContent();
                    if (!pro_blue_head && !pro_blue_body)
                    {
                        this.JudgeConfirmTechPoint("Blue", "", "", 1, 1, true, scoreContent);
                    }
                    else
                    {
                        if (pro_blue_head && this.lastBtnBlueTrunkClick.HasValue && (now - this.lastBtnBlueTrunkClick.Value).TotalMilliseconds > 1000d)
                        {
                            this.JudgeConfirmTechPoint("Blue", "", "", 1, 1, true, scoreContent);

                        }
                        else if (pro_blue_body && this.lastBtnBlueTrunkClick.HasValue && (now - this.lastBtnBlueTrunkClick.Value).TotalMilliseconds > 1000d)
                        {
                            this.JudgeConfirmTechPoint("Blue", "", "", 1, 1, true, scoreContent);
                        }
                    }
                    // The removal runs asynchronously with this scoreContent's Guid, before any
                    // sensor confirmation below replaces the local variable.
                    deleteBluePunch = new DeleteBluePunch(RemoveBlueInvalidTechPoint);
                    if (deleteBluePunch != null)
                    {
                        deleteBluePunch.BeginInvoke(scoreContent.Guid, null, null);
                    }
                    // Unlike the 2 and 3 branches, no other judge's stamp is required. A trunk
                    // press within 1000 ms is enough to confirm a body point.
                    if (this.lastBtnBlueTrunkClick.HasValue && (now - this.lastBtnBlueTrunkClick.Value).TotalMilliseconds <= 1000d)
                    {
                        if (pro_blue_body)
                        {
                            scoreContent = new ScoreContent
                            {
                                IsSensor = true,
                                Guid = System.Guid.NewGuid()
                            };
                            this.JudgeConfirmTechPoint("Blue", "BlueBody", "", 1, 1, false, scoreContent);
                            // The trunk stamp, not a judge stamp, is cleared, so the same trunk
                            // press cannot confirm again.
                            this.lastBtnBlueTrunkClick = default(System.Nullable<System.DateTime>);
                            pro_blue_body = false;
                            MainWindow.pMainWindow.WTMatchActionPosition();
                            MainWindow.matchStatus = ModelWTOVR.WT.Enum.MatchAction.PART1_POINT_SENSOR_RIGHT.ToString();
                            MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                            MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                            MainWindow.matchStatus = ModelWTOVR.WT.Enum.MatchAction.MATCH_TIME.ToString();
                        }
                    }
                    else
                    {
                        // If the trunk press is missing or older than 1000 ms, the body flag is
                        // dropped, so a late trunk press cannot pair with this click.
                        pro_blue_body = false;
                    }
                    // The head check runs even after a body point in the same click; it has its
                    // own 1000 ms window on lastBtnBlueHeadClick.
                    if (this.lastBtnBlueHeadClick.HasValue && (now - this.lastBtnBlueHeadClick.Value).TotalMilliseconds <= 1000d)
                    {
                        if (pro_blue_head)
                        {
                            scoreContent = new ScoreContent
                            {
                                IsSensor = true,
                                Guid = System.Guid.NewGuid()
                            };
                            this.JudgeConfirmTechPoint("Blue", "BlueHead", "", 1, 1, false, scoreContent);
                            this.lastBtnBlueHeadClick = default(System.Nullable<System.DateTime>);
                            pro_blue_head = false;
                            MainWindow.pMainWindow.WTMatchActionPosition();
                            MainWindow.matchStatus = ModelWTOVR.WT.Enum.MatchAction.PART1_POINT_SENSOR_LEFT.ToString();
                            MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                            MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                            MainWindow.matchStatus = ModelWTOVR.WT.Enum.MatchAction.MATCH_TIME.ToString();
                        }
                    }
                    else
                    {
                        // As with body, a stale or missing head press clears pro_blue_head.
                        pro_blue_head = false;
                    }
                }
            }
        }

        /// <summary>
        /// Click handler for the J1 blue S-kick button. It follows the T-kick handler's structure,
        /// but only the body flag and trunk timestamp are used for sensor confirmation, and the
        /// S-kick timestamp fields and the PART1_POINT_SENSOR_S_RIGHT action are used.
        /// </summary>
        private void BtnJ1BlueSKick_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (MainWindow.matchStatus == "MATCH_TIME")
            {
                // Only classification 1 logs the S-kick judge press. Under other classifications
                // the press is handled without a log entry.
                if (DoubleHelper.GetMatchClassification() == 1)
                {
                    this.AddLogParameterToList("BLUE_JUDGE_BODY_S_TECH", 1, 2, 0, 0, 0, 0, 0, string.Empty, false, 0);
                }
                System.DateTime d = System.DateTime.Now;

                this.lastBtnBlueJudgeClick = new System.Nullable<System.DateTime>(d);
                System.DateTime now = System.DateTime.Now;

                if (judgeNumOption == 2)
                {
                    ScoreContent scoreContent = new ScoreContent();
                    // The "bodySKick" marker goes in the third argument for plain presses. A
                    // recent trunk press instead passes "BlueBodySKick" as the second argument
                    // with an empty third.
                    if (!pro_blue_body)
                    {
                        this.JudgeConfirmTechPoint("Blue", "", "bodySKick", 2, 1, true, scoreContent);
                    }
                    else
                    {
                        // A trunk stamp older than 1000 ms gives the plain call. A newer one, with
                        // no J2 S-kick stamp, gives the sensor-marked call. Other cases make no
                        // call, though the removal is still started with scoreContent's Guid.
                        if (pro_blue_body && this.lastBtnBlueTrunkClick.HasValue && (now - this.lastBtnBlueTrunkClick.Value).TotalMilliseconds > 1000d)
                        {
                            this.JudgeConfirmTechPoint("Blue", "", "bodySKick", 2, 1, true, scoreContent);
                        }
                        else if (pro_blue_body && this.lastBtnBlueTrunkClick.HasValue && (now - this.lastBtnBlueTrunkClick.Value).TotalMilliseconds < 1000d && !this.lastBtnJ2BlueSKickClick.HasValue)
                        {
                            this.JudgeConfirmTechPoint("Blue", "BlueBodySKick", "", 2, 1, true, scoreContent);
                        }
                    }
                    if (deleteBlueTechPoint == null)
                    {
                        deleteBlueTechPoint = new DeleteBlueTechPoint(RemoveBlueInvalidTechPointWhen2Judges);
                    }
                    if (deleteBlueTechPoint != null)
                    {
                        deleteBlueTechPoint.BeginInvoke(scoreContent.Guid, null, null);
                    }

                    this.lastBtnJ1BlueSKickClick = new System.Nullable<System.DateTime>(now);

                    // Same 1000 ms judge window as the T-kick handler, using the S-kick stamps of
                    // J2 and J3.
                    if ((this.lastBtnJ2BlueSKickClick.HasValue && (now - this.lastBtnJ2BlueSKickClick.Value).TotalMilliseconds <= 1000d) || (this.lastBtnJ3BlueSKickClick.HasValue && (now - this.lastBtnJ3BlueSKickClick.Value).TotalMilliseconds <= 1000d))
                    {
                        if (pro_blue_body)
                        {
                            System.DateTime now1 = System.DateTime.Now;
                            if (this.lastBtnBlueTrunkClick.HasValue && (now1 - this.lastBtnBlueTrunkClick.Value).TotalMilliseconds <= 1000d)
                            {
                                scoreContent = new ScoreContent
                                {
                                    IsSensor = true,
                                    Guid = System.Guid.NewGuid()
                                };
                                this.JudgeConfirmTechPoint("Blue", "BlueBodySKick", "", 2, 1, false, scoreContent);
                                this.lastBtnJ1BlueSKickClick = default(System.Nullable<DateTime>);
                                this.lastBtnJ2BlueSKickClick = default(System.Nullable<DateTime>);
                                pro_blue_body = false;
                                MainWindow.pMainWindow.WTMatchActionPosition();
                                // The S_RIGHT action is broadcast for S-kick body points, and
                                // matchStatus is then returned to MATCH_TIME as in the T-kick
                                // handler.
                                MainWindow.matchStatus = ModelWTOVR.WT.Enum.MatchAction.PART1_POINT_SENSOR_S_RIGHT.ToString();
                                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                                MainWindow.matchStatus = ModelWTOVR.WT.Enum.MatchAction.MATCH_TIME.ToString();
                            }
                        }
                    }
                }
                else if (judgeNumOption == 3)
                {
                    // Three-judge agreement for S-kick uses the same 2000 ms window, but there is
                    // no head check, so only a recent trunk press can score.
                    if (this.lastBtnJ2BlueSKickClick.HasValue && (now - this.lastBtnJ2BlueSKickClick.Value).TotalMilliseconds <= 2000d && this.lastBtnJ3BlueSKickClick.HasValue && (now - this.lastBtnJ3BlueSKickClick.Value).TotalMilliseconds <= 2000d)
                    {
                        if (pro_blue_body)
                        {
                            System.DateTime now2 = System.DateTime.Now;
                            if (this.lastBtnBlueTrunkClick.HasValue && (now2 - this.lastBtnBlueTrunkClick.Value).TotalMilliseconds <= 2000d)
                            {
                                this.JudgePoint("blueSKick", 1);
                                this.AddLogParameterToList("BLUE_BODY_S_TECH_POINT", 0, 0, 0, 0, 0, 2, 0, string.Empty, false, 0);
                                pro_blue_body = false;
                                MainWindow.pMainWindow.WTMatchActionPosition();
                                MainWindow.matchStatus = ModelWTOVR.WT.Enum.MatchAction.PART1_POINT_SENSOR_S_RIGHT.ToString();
                                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                                MainWindow.matchStatus = ModelWTOVR.WT.Enum.MatchAction.MATCH_TIME.ToString();

                            }
                        }
                        // All three S-kick stamps are cleared after agreement regardless of the
                        // trunk check. The T-kick stamps are left untouched.
                        this.lastBtnJ1BlueSKickClick = default(System.Nullable<DateTime>);
                        this.lastBtnJ2BlueSKickClick = default(System.Nullable<DateTime>);
                        this.lastBtnJ3BlueSKickClick = default(System.Nullable<DateTime>);
                    }
                    else
                    {
                        this.lastBtnJ1BlueSKickClick = new System.Nullable<DateTime>(now);
                        int gamjeomsCount = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightTechPoints;
                        // The pending S-kick entry differs from the T-kick one only in its opaque
                        // purple brush and its image path.
                        tempBlueJudgeScoreContent = new ScoreContent
                        {
                            IsSensor = true,
                            Guid = System.Guid.NewGuid()
                        };
                        tempBlueJudgeScoreContent.IsRightJudge1 = true;
                        tempBlueJudgeScoreContent.judges1 = (gamjeomsCount).ToString();
                        tempBlueJudgeScoreContent.judge1 = "1";
                        tempBlueJudgeScoreContent.judge1Background = new SolidColorBrush(Color.FromArgb(255, 128, 0, 128));
                        tempBlueJudgeScoreContent.Corner = 2;
                        tempBlueJudgeScoreContent.imagepath = "/Images/STECH1.png";
                        tempBlueJudgeScoreContent.IsGetScore = false;
                        MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                        {
                            MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(tempBlueJudgeScoreContent);
                        });
                        // Same asynchronous removal path as the T-kick pending entry, keyed by the
                        // new entry's Guid.
                        deleteBluePunch = new DeleteBluePunch(DeleteNoEffectiveBluePunchNosyn);
                        if (deleteBluePunch != null)
                        {
                            deleteBluePunch.BeginInvoke(tempBlueJudgeScoreContent.Guid, null, null);
                        }
                    }
                }
                else if (judgeNumOption == 1)
                {
                    ScoreContent scoreContent = new ScoreContent();
                    // The plain call uses empty markers, like the T-kick 1 branch. The "bodySKick"
                    // marker used in the 2 branch is not passed here.
                    if (!pro_blue_head && !pro_blue_body)
                    {
                        this.JudgeConfirmTechPoint("Blue", "", "", 1, 1, true, scoreContent);
                    }
                    else
                    {
                        if (pro_blue_head && this.lastBtnBlueTrunkClick.HasValue && (now - this.lastBtnBlueTrunkClick.Value).TotalMilliseconds > 1000d)
                        {
                            this.JudgeConfirmTechPoint("Blue", "", "", 1, 1, true, scoreContent);

                        }
                        else if (pro_blue_body && this.lastBtnBlueTrunkClick.HasValue && (now - this.lastBtnBlueTrunkClick.Value).TotalMilliseconds > 1000d)
                        {
                            this.JudgeConfirmTechPoint("Blue", "", "", 1, 1, true, scoreContent);
                        }
                    }
                    deleteBluePunch = new DeleteBluePunch(RemoveBlueInvalidTechPoint);
                    if (deleteBluePunch != null)
                    {
                        deleteBluePunch.BeginInvoke(scoreContent.Guid, null, null);
                    }
                    // A trunk press within 1000 ms confirms an S-kick body point and clears the
                    // trunk stamp; otherwise pro_blue_body is dropped. This handler never clears
                    // or tests the head flag after the first call.
                    if (this.lastBtnBlueTrunkClick.HasValue && (now - this.lastBtnBlueTrunkClick.Value).TotalMilliseconds <= 1000d)
                    {
                        if (pro_blue_body)
                        {
                            scoreContent = new ScoreContent
                            {
                                IsSensor = true,
                                Guid = System.Guid.NewGuid()
                            };
                            this.JudgeConfirmTechPoint("Blue", "BlueBodySKick", "", 1, 1, false, scoreContent);
                            this.lastBtnBlueTrunkClick = default(System.Nullable<System.DateTime>);
                            pro_blue_body = false;
                            MainWindow.pMainWindow.WTMatchActionPosition();
                            MainWindow.matchStatus = ModelWTOVR.WT.Enum.MatchAction.PART1_POINT_SENSOR_S_RIGHT.ToString();
                            MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                            MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                            MainWindow.matchStatus = ModelWTOVR.WT.Enum.MatchAction.MATCH_TIME.ToString();
                        }
                    }
                    else
                    {
                        pro_blue_body = false;
                    }
                }
            }
        }
    }

}
