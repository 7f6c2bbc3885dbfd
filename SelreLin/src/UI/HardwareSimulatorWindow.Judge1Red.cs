/*
 * Handles judge 1's red punch and turning-kick presses in the hardware simulator. Both handlers
 * act only while MainWindow.matchStatus equals MATCH_TIME, and then branch on judgeNumOption (1, 2
 * or 3 judges). A press can score at once, pair with recent judge 2 and judge 3 presses, or leave
 * a pending entry in RedAddScoreListView. Pairing uses shared nullable DateTime fields and allows
 * 1000 ms with two judges and 2000 ms with three. A pending entry's Guid goes to a removal method
 * that is invoked asynchronously. The pro_red_* flags and lastBtnRed*Click times decide when
 * JudgeConfirmTechPoint is called, and every score is followed by a broadcast while matchStatus is
 * briefly set to the scoring action.
 */
using SelreLin.Untiy;
using SelreLin.Untiy.UtilsExt;
using System;
using System.IO.Ports;
using System.Timers;
using System.Windows;
using log4net;
using SelreLin.Model.AppModel;
using SelreLin.Device;
using System.Windows.Media;
using System.Management;
using System.Windows.Controls;
using SelreLin.Untiy.StateExt;
using SelreLin.Model.AppModel.WT;
using SelreLin.Model.AppModel.WT.Enum;
using System.Windows.Media.Animation;

namespace SelreLin.UI
{
    /// <summary>
    /// HardwareSimulatorWindow.xaml 的交互逻辑
    /// </summary>
    public partial class HardwareSimulatorWindow : Window
    {
        /// <summary>
        /// Judge 1's red punch press. The path depends on judgeNumOption and, for one or two
        /// judges, on DoubleHelper.GetPunchMode(). Mode 1 compares judge timestamps only, while
        /// mode 2 also uses pro_red_punch and lastBtnRedPunchClick. Any other judgeNumOption only
        /// logs the press and records its time.
        /// </summary>
        private void BtnJ1RedPunch_Click(object sender, RoutedEventArgs e)
        {
            // Presses outside MATCH_TIME are ignored entirely, log entry included. Each scoring
            // path below resets matchStatus to MATCH_TIME after broadcasting, so the next press
            // passes this test.
            if (MainWindow.matchStatus == MatchAction.MATCH_TIME.ToString())
            {
                // Logged before any pairing check, so every accepted press is logged whether or
                // not it leads to a point.
                AddLogParameterToList("RED_JUDGE_PUNCH", 1, 1, 0, 0, 0, 0);
                DateTime currentTime = DateTime.Now;
                // Recorded before branching; the pairing branches below set it back to null once a
                // point is awarded.
                lastBtnJ1RedPunchClick = currentTime;
                if (judgeNumOption == 2)
                {
                    if (DoubleHelper.GetPunchMode() == 1)
                    {
                        // With two judges, one other judge agreeing is enough. For example, J2 at
                        // t=0 and J1 at t=700 ms gives 700 <= 1000 and scores; J1 at t=1200 ms
                        // fails and leaves a pending entry. A null timestamp means that judge has
                        // no press waiting.
                        if ((lastBtnJ2RedPunchClick.HasValue && (currentTime - lastBtnJ2RedPunchClick.Value).TotalMilliseconds <= 1000)
                            || (lastBtnJ3RedPunchClick.HasValue && (currentTime - lastBtnJ3RedPunchClick.Value).TotalMilliseconds <= 1000))
                        {
                            // The agreeing presses are cleared before scoring, so one of them
                            // cannot be paired again with a later press.
                            lastBtnJ1RedPunchClick = null;
                            lastBtnJ2RedPunchClick = null;
                            lastBtnJ3RedPunchClick = null;

                            JudgePoint("redPunch", 1);
                            MainWindow.pMainWindow.WTMatchActionPosition();
                            // matchStatus holds SCORE_POINT only around the two Send calls and
                            // returns to MATCH_TIME right after. The same pattern, with BODY_HIT
                            // or HEAD_HIT where fitting, follows each confirmed score below.
                            MainWindow.matchStatus = MatchAction.SCORE_POINT.ToString();
                            MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                            MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                            MainWindow.matchStatus = MatchAction.MATCH_TIME.ToString();

                            // Drops the stored removal delegate after a paired score; the else
                            // branch assigns it again before using it.
                            deleteRedPunch = null;
                        }
                        else
                        {
                            lastBtnJ1RedPunchClick = currentTime;
                            // The entry shows the rule set's JudgeLeftBottomPoints as text in
                            // judges1, and judge1 = "1" with the yellow background marks it as
                            // judge 1's press. IsGetScore stays false because no other judge
                            // agreed.
                            int punchPoints = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftBottomPoints;
                            //仲裁裁判的独立判分逻辑
                            tempRedJudgeScoreContent = new ScoreContent { IsSensor = true, Guid = Guid.NewGuid() };
                            tempRedJudgeScoreContent.IsJudge1 = true;
                            tempRedJudgeScoreContent.judges1 = punchPoints.ToString();
                            tempRedJudgeScoreContent.judge1 = "1";

                            tempRedJudgeScoreContent.judge1Background = new SolidColorBrush(Colors.Yellow);
                            tempRedJudgeScoreContent.Corner = 80;
                            tempRedJudgeScoreContent.imagepath = "/Images/punch.png";
                            tempRedJudgeScoreContent.IsGetScore = false;
                            // The list view is changed through the main window's Dispatcher, and
                            // Invoke waits until the item is added. The Guid passed below
                            // therefore belongs to an entry that is already in the list.
                            MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                            {
                                MainWindow.pMainWindow.RedAddScoreListView.Items.Add(tempRedJudgeScoreContent);
                            });
                            // The entry's Guid goes to DeleteNoEffectiveRedPunchNosyn through the
                            // deleteRedPunch field. BeginInvoke runs it asynchronously, so the
                            // click handler does not wait for it. The null test always passes
                            // because the field was just assigned.
                            deleteRedPunch = DeleteNoEffectiveRedPunchNosyn;
                            if (deleteRedPunch != null)
                            {
                                deleteRedPunch.BeginInvoke(tempRedJudgeScoreContent.Guid, null, null);
                            }
                        }
                    }
                    else if (DoubleHelper.GetPunchMode() == 2)
                    {
                        // A fresh ScoreContent handed to JudgeConfirmTechPoint; its Guid is what
                        // the removal method receives below.
                        ScoreContent cacheScoreContent = new ScoreContent();
                        // Three cases record judge 1's press. The first is no pro_red_punch flag,
                        // the second is a flag whose lastBtnRedPunchClick is over 1000 ms old, and
                        // the third is a fresh flag with judge 2 absent or over 1000 ms old; only
                        // the third passes "RedPunch". A gap of exactly 1000 ms, or a set flag
                        // with a null lastBtnRedPunchClick, matches none of them, and no call is
                        // made.
                        if (!pro_red_punch)
                        {
                            JudgeConfirmTechPoint("Red", "", "punch", 2 ,1, true, cacheScoreContent);
                        }
                        else if (pro_red_punch && lastBtnRedPunchClick.HasValue && (currentTime - lastBtnRedPunchClick.Value).TotalMilliseconds > 1000)
                        {
                            JudgeConfirmTechPoint("Red", "", "punch", 2, 1, true, cacheScoreContent);
                        }
                        else if (pro_red_punch && lastBtnRedPunchClick.HasValue && (currentTime - lastBtnRedPunchClick.Value).TotalMilliseconds < 1000
                            && (lastBtnJ2RedPunchClick == null || (currentTime - lastBtnJ2RedPunchClick.Value).TotalMilliseconds > 1000))
                        {
                            JudgeConfirmTechPoint("Red", "RedPunch",
                               "punch", 2, 1, true, cacheScoreContent);
                        }
                        // In this mode the removal method is RemoveRedInvalidTechPointWhen2Judges,
                        // and it runs on every press, whichever case above matched.
                        deleteRedPunch = RemoveRedInvalidTechPointWhen2Judges;
                        if (deleteRedPunch != null)
                        {
                            deleteRedPunch.BeginInvoke(cacheScoreContent.Guid, null, null);
                        }
                        // Confirmation needs judge 2 or 3 within 1000 ms, pro_red_punch still set,
                        // and lastBtnRedPunchClick within 1000 ms of a fresh DateTime.Now.
                        // Example: lastBtnRedPunchClick at t=0, J2 at t=300 and J1 at t=600
                        // confirms. If lastBtnRedPunchClick is 1100 ms old, nothing is confirmed
                        // and the flag stays set.
                        if ((lastBtnJ2RedPunchClick.HasValue && (currentTime - lastBtnJ2RedPunchClick.Value).TotalMilliseconds <= 1000)
                           || (lastBtnJ3RedPunchClick.HasValue && (currentTime - lastBtnJ3RedPunchClick.Value).TotalMilliseconds <= 1000))
                        {
                            if (pro_red_punch)
                            {
                                DateTime currentTime22 = DateTime.Now;
                                if (lastBtnRedPunchClick.HasValue && (currentTime22 - lastBtnRedPunchClick.Value).TotalMilliseconds <= 1000)
                                {
                                    // The confirming call gets its own ScoreContent and Guid, with
                                    // false as the sixth argument, apart from the object already
                                    // handed to the removal method.
                                    cacheScoreContent = new ScoreContent { IsSensor = true, Guid = Guid.NewGuid() };
                                    JudgeConfirmTechPoint("Red", "RedPunch",
                                            "", 2, 1, false, cacheScoreContent);
                                    // Judge 1 and judge 2 times and the flag are cleared so these
                                    // presses cannot confirm again; lastBtnJ3RedPunchClick is not
                                    // touched.
                                    lastBtnJ1RedPunchClick = null;
                                    lastBtnJ2RedPunchClick = null;
                                    pro_red_punch = false;

                                    MainWindow.pMainWindow.WTMatchActionPosition();
                                    MainWindow.matchStatus = MatchAction.SCORE_POINT.ToString();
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
                    // Three judges need both other judges, each within 2000 ms. Example: J2 at
                    // t=0, J3 at t=1500 and J1 at t=1800 give gaps of 1800 and 300, both <= 2000,
                    // so a point is scored. With J2 at t=0 and J1 at t=2100, the J2 test fails.
                    if ((lastBtnJ2RedPunchClick.HasValue && (currentTime - lastBtnJ2RedPunchClick.Value).TotalMilliseconds <= 2000)
                        && (lastBtnJ3RedPunchClick.HasValue && (currentTime - lastBtnJ3RedPunchClick.Value).TotalMilliseconds <= 2000))
                    {
                        lastBtnJ1RedPunchClick = null;
                        lastBtnJ2RedPunchClick = null;
                        lastBtnJ3RedPunchClick = null;

                        JudgePoint("redPunch", 1);
                        MainWindow.pMainWindow.WTMatchActionPosition();
                        MainWindow.matchStatus = MatchAction.SCORE_POINT.ToString();
                        MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                        MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                        MainWindow.matchStatus = MatchAction.MATCH_TIME.ToString();
                    }
                    else
                    {
                        // Without agreement the press goes into a list entry. The redquan image
                        // path is what later presses test to decide whether to reuse it.
                        lastBtnJ1RedPunchClick = currentTime;
                        // A null shared entry means nothing is pending, so a new one is created
                        // and its removal scheduled.
                        if (tempRedJudgeScoreContent == null)
                        {
                            int punchPoints = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftBottomPoints;
                            //仲裁裁判的独立判分逻辑
                            tempRedJudgeScoreContent = new ScoreContent { IsSensor = true, Guid = Guid.NewGuid() };
                            tempRedJudgeScoreContent.IsJudge1 = true;
                            tempRedJudgeScoreContent.judges1 = punchPoints.ToString();
                            tempRedJudgeScoreContent.judge1 = "1";

                            tempRedJudgeScoreContent.judge1Background = new SolidColorBrush(Colors.Yellow);
                            tempRedJudgeScoreContent.Corner = 80;
                            tempRedJudgeScoreContent.imagepath = "/Images/NewImages/redquan.png";
                            tempRedJudgeScoreContent.IsGetScore = false;
                            MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                            {
                                MainWindow.pMainWindow.RedAddScoreListView.Items.Add(tempRedJudgeScoreContent);

                            });
                            deleteRedPunch = DeleteNoEffectiveRedPunchNosyn;
                            if (deleteRedPunch != null)
                            {
                                deleteRedPunch.BeginInvoke(tempRedJudgeScoreContent.Guid, null, null);
                            }
                        }
                        else
                        {
                            // An entry already marked scored, or one with another image (punch.png
                            // from two-judge mode, MYT.png from the kick handler), is not reused.
                            // A new entry takes over the field, and the old item stays in the
                            // list.
                            if (tempRedJudgeScoreContent.IsGetScore || tempRedJudgeScoreContent.imagepath != "/Images/NewImages/redquan.png")
                            {
                                int punchPoints = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftBottomPoints;
                                //仲裁裁判的独立判分逻辑
                                tempRedJudgeScoreContent = new ScoreContent { IsSensor = true, Guid = Guid.NewGuid() };
                                tempRedJudgeScoreContent.IsJudge1 = true;
                                tempRedJudgeScoreContent.judges1 = punchPoints.ToString();
                                tempRedJudgeScoreContent.judge1 = "1";

                                tempRedJudgeScoreContent.judge1Background = new SolidColorBrush(Colors.Yellow);
                                tempRedJudgeScoreContent.Corner = 80;
                                tempRedJudgeScoreContent.imagepath = "/Images/NewImages/redquan.png";
                                tempRedJudgeScoreContent.IsGetScore = false;
                                MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                                {
                                    MainWindow.pMainWindow.RedAddScoreListView.Items.Add(tempRedJudgeScoreContent);
                                });
                                deleteRedPunch = DeleteNoEffectiveRedPunchNosyn;
                                if (deleteRedPunch != null)
                                {
                                    deleteRedPunch.BeginInvoke(tempRedJudgeScoreContent.Guid, null, null);
                                }
                            }
                            else
                            {
                                // An unscored redquan entry exists, so judge 1's marks are added
                                // to it in place and IsGetScore becomes true. No row is added and
                                // no removal is scheduled, and the next press builds a fresh entry
                                // because of the IsGetScore test above.
                                int punchPoints = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftBottomPoints;
                                //仲裁裁判的独立判分逻辑
                                tempRedJudgeScoreContent.IsJudge1 = true;
                                tempRedJudgeScoreContent.judges1 = punchPoints.ToString();
                                tempRedJudgeScoreContent.judge1 = "1";
                                tempRedJudgeScoreContent.judge1Background = new SolidColorBrush(Colors.Yellow);
                                tempRedJudgeScoreContent.Corner = 80;
                                tempRedJudgeScoreContent.imagepath = "/Images/NewImages/redquan.png";
                                tempRedJudgeScoreContent.IsGetScore = true;

                                // Both list views are refreshed so the changed properties of the
                                // existing item are redrawn.
                                MainWindow.pMainWindow.BlueAddScoreListView.Items.Refresh();
                                MainWindow.pMainWindow.RedAddScoreListView.Items.Refresh();

                            }
                        }
                    }
                }
                else if (judgeNumOption == 1)
                {
                    // A single judge in punch mode 1 scores at once, with no pairing and no
                    // pending entry.
                    if (DoubleHelper.GetPunchMode() == 1)
                    {
                        var punchPoint = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftBottomPoints;
                        AddLogParameterToList("RED_JUDGE_TOPOINTS", 1, punchPoint, 0, 0);
                        DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.punchPath, true);
                        // IsSensor is true from the initializer and is then set to false below, so
                        // its final value is false.
                        var redScore = new ScoreContent { IsSensor = true, Guid = Guid.NewGuid() };
                        redScore.IsJudge1 = true;
                        redScore.imagepath = "/Images/punch.png";
                        redScore.Corner = 2;
                        redScore.IsGetScore = true;
                        redScore.IsSensor = false;
                        redScore.IsPunch = true;
                        // The points are written into the "PunchScores" property of
                        // temp_RedAthletesScore by name through ReflectionUtils. Renaming that
                        // property therefore breaks this at run time, not at compile time.
                        ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "PunchScores", punchPoint);
                        // The label reads RedAthletes.AthletesScore from newMatchConfig inside the
                        // dispatcher call, after the SetValue above.
                        MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                        {
                            MainWindow.pMainWindow.RedAddScoreListView.Items.Add(redScore);
                            MainWindow.pMainWindow.redScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToString();
                        });
                        // After the row is shown, the one-referee style update and
                        // AutomaticDecisionContext(true) run before the point log and the
                        // broadcast.
                        MainWindow.pMainWindow.AddScoreToOneRefereeStyleForRed(redScore);
                        MainWindow.pMainWindow.AutomaticDecisionContext(true);
                        AddLogParameterToList("RED_PUNCH_POINT", 0, 0, 0, 0, 0, 0, punchPoint);
                        MainWindow.pMainWindow.WTMatchActionPosition();
                        MainWindow.matchStatus = MatchAction.SCORE_POINT.ToString();
                        MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                        MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                        MainWindow.matchStatus = MatchAction.MATCH_TIME.ToString();
                    }
                    else if (DoubleHelper.GetPunchMode() == 2)
                    {
                        // With one judge in mode 2, a press is recorded only when pro_red_punch is
                        // unset or its lastBtnRedPunchClick is over 1000 ms old. A fresh flag
                        // skips recording and goes straight to confirmation below.
                        ScoreContent cacheScoreContent = new ScoreContent();
                        if (!pro_red_punch)
                        {
                            JudgeConfirmTechPoint("Red", "", "punch", 1, 1, true, cacheScoreContent);
                        }
                        else if (pro_red_punch && lastBtnRedPunchClick.HasValue && (currentTime - lastBtnRedPunchClick.Value).TotalMilliseconds > 1000)
                        {
                            JudgeConfirmTechPoint("Red", "", "punch", 1, 1, true, cacheScoreContent);
                        }
                        // The single-judge RemoveRedInvalidTechPoint receives the cache entry's
                        // Guid on each press in this mode.
                        deleteRedPunch = RemoveRedInvalidTechPoint;
                        if (deleteRedPunch != null)
                        {
                            deleteRedPunch.BeginInvoke(cacheScoreContent.Guid, null, null);
                        }
                        // With one judge, confirmation needs only lastBtnRedPunchClick within 1000
                        // ms and pro_red_punch set. For example, lastBtnRedPunchClick at t=0 and
                        // the press at t=800 confirms.
                        if (lastBtnRedPunchClick.HasValue && (currentTime - lastBtnRedPunchClick.Value).TotalMilliseconds <= 1000)
                        {
                            if (pro_red_punch)
                            {
                                cacheScoreContent = new ScoreContent { IsSensor = true, Guid = Guid.NewGuid() };
                                JudgeConfirmTechPoint("Red", "RedPunch",
                                        "", 1, 1, false, cacheScoreContent);
                                lastBtnJ1RedPunchClick = null;
                                pro_red_punch = false;

                                MainWindow.pMainWindow.WTMatchActionPosition();
                                MainWindow.matchStatus = MatchAction.SCORE_POINT.ToString();
                                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                                MainWindow.matchStatus = MatchAction.MATCH_TIME.ToString();
                            }
                        }
                        else
                        {
                            // A missing or stale lastBtnRedPunchClick clears pro_red_punch, so an
                            // old flag cannot be confirmed by a later press.
                            pro_red_punch = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Judge 1's red turning-kick press. It is driven by pro_red_head and pro_red_body with
        /// their lastBtnRedHeadClick and lastBtnRedTrunkClick times and by judgeNumOption. It uses
        /// the same 1000 ms and 2000 ms pairing windows as the punch handler.
        /// </summary>
        private void BtnJ1RedTKick_Click(object sender, RoutedEventArgs e)
        {
            if (MainWindow.matchStatus == MatchAction.MATCH_TIME.ToString())
            {
                // The first log depends on classification. GB logs a head or body tech press, with
                // head winning when both flags are set, while PARA logs only a body press. Nothing
                // is logged for GB with neither flag set, or for other classifications.
                if (DoubleHelper.GetMatchClassification() == (int)MatchClassification.GB)
                {
                    if (pro_red_head)
                    {
                        AddLogParameterToList("RED_JUDGE_HEAD_TECH", 1, 2, 0, 0, 0, 0);
                    }
                    else if (pro_red_body)
                    {
                        AddLogParameterToList("RED_JUDGE_BODY_TECH", 1, 2, 0, 0, 0, 0);
                    }
                }
                else if (DoubleHelper.GetMatchClassification() == (int)MatchClassification.PARA)
                {
                    // In PARA, a turning-kick value of zero disables this button: the handler
                    // returns before any timestamp or score state changes. int.Parse needs the
                    // rule text to be an integer.
                    if (int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARATurningKickPoints) == 0)
                    {
                        return;
                    }
                    if (pro_red_body)
                    {
                        AddLogParameterToList("RED_JUDGE_BODY_T_TECH", 1, 1, 0, 0, 0, 0);
                    }
                }
                // currentTime only feeds lastBtnRedJudgeClick. Every window test below uses
                // defaultDateTime, a second DateTime.Now read.
                DateTime currentTime = DateTime.Now;
                lastBtnRedJudgeClick = currentTime;
                DateTime defaultDateTime = DateTime.Now;
                if (judgeNumOption == 2)
                {
                    ScoreContent cacheScoreContent = new ScoreContent();
                    // The recording cases follow the punch handler, with head tested before body.
                    // When both flags are set and the head time is fresh, the body tests are
                    // skipped. With a fresh head time, both values of lastBtnJ2RedTKickClick lead
                    // to the same "RedHead" call. A gap of exactly 1000 ms matches no case.
                    if (!pro_red_head && !pro_red_body)
                    {
                        JudgeConfirmTechPoint("Red", "", "", 2, 1, true, cacheScoreContent);
                    }
                    else if (pro_red_head && lastBtnRedHeadClick.HasValue && (defaultDateTime - lastBtnRedHeadClick.Value).TotalMilliseconds > 1000)
                    {
                        JudgeConfirmTechPoint("Red", "", "", 2, 1, true, cacheScoreContent);
                    }
                    else if (pro_red_head && lastBtnRedHeadClick.HasValue && (defaultDateTime - lastBtnRedHeadClick.Value).TotalMilliseconds < 1000
                        && lastBtnJ2RedTKickClick == null)
                    {
                        JudgeConfirmTechPoint("Red", "RedHead",
                           "", 2, 1, true, cacheScoreContent);
                    }
                    else if (pro_red_head && lastBtnRedHeadClick.HasValue && (defaultDateTime - lastBtnRedHeadClick.Value).TotalMilliseconds < 1000
                        && lastBtnJ2RedTKickClick != null)
                    {
                        JudgeConfirmTechPoint("Red", "RedHead",
                           "", 2, 1, true, cacheScoreContent);
                    }
                    else if (pro_red_body && lastBtnRedTrunkClick.HasValue && (defaultDateTime - lastBtnRedTrunkClick.Value).TotalMilliseconds > 1000)
                    {
                        JudgeConfirmTechPoint("Red", "", "", 2, 1, true, cacheScoreContent);
                    }
                    else if (pro_red_body && lastBtnRedTrunkClick.HasValue && (defaultDateTime - lastBtnRedTrunkClick.Value).TotalMilliseconds < 1000
                        && lastBtnJ2RedTKickClick == null)
                    {
                        JudgeConfirmTechPoint("Red", "RedBody",
                           "", 2, 1, true, cacheScoreContent);
                    }
                    else if (pro_red_body && lastBtnRedTrunkClick.HasValue && (defaultDateTime - lastBtnRedTrunkClick.Value).TotalMilliseconds < 1000
                        && lastBtnJ2RedTKickClick != null)
                    {
                        JudgeConfirmTechPoint("Red", "RedBody",
                           "", 2, 1, true, cacheScoreContent);
                    }


                    // deleteRedTechPoint is subscribed only while it is null, so repeated presses
                    // do not add the method again. BeginInvoke needs a delegate with a single
                    // target.
                    if (deleteRedTechPoint == null)
                    {
                        deleteRedTechPoint += RemoveRedInvalidTechPointWhen2Judges;
                    }
                    if (deleteRedTechPoint != null)
                    {
                        deleteRedTechPoint.BeginInvoke(cacheScoreContent.Guid, null, null);
                    }

                    // Judge 1's kick time is stored only after the recording step, using the same
                    // defaultDateTime as the tests.
                    lastBtnJ1RedTKickClick = defaultDateTime;

                    // Judge 2 or judge 3 within 1000 ms is enough here. Example: J3 at t=0 and J1
                    // at t=900 passes.
                    if ((lastBtnJ2RedTKickClick.HasValue && (defaultDateTime - lastBtnJ2RedTKickClick.Value).TotalMilliseconds <= 1000)
                        || (lastBtnJ3RedTKickClick.HasValue && (defaultDateTime - lastBtnJ3RedTKickClick.Value).TotalMilliseconds <= 1000))
                    {
                        // When both pro_red_body and pro_red_head are set and the body hit is
                        // confirmed, head stays pending for a later press.
                        if (pro_red_body)
                        {
                            DateTime currentTime22 = DateTime.Now;
                            if (lastBtnRedTrunkClick.HasValue && (currentTime22 - lastBtnRedTrunkClick.Value).TotalMilliseconds <= 1000)
                            {
                                cacheScoreContent = new ScoreContent { IsSensor = true, Guid = Guid.NewGuid() };
                                JudgeConfirmTechPoint("Red", "RedBody",
                                        "", 2, 1, false, cacheScoreContent);
                                lastBtnJ1RedTKickClick = null;
                                lastBtnJ2RedTKickClick = null;
                                pro_red_body = false;

                                MainWindow.pMainWindow.WTMatchActionPosition();
                                MainWindow.matchStatus = MatchAction.BODY_HIT.ToString();
                                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                                MainWindow.matchStatus = MatchAction.MATCH_TIME.ToString();
                            }
                        }
                        // The HasValue test is what keeps head pending: the body branch above sets
                        // lastBtnJ1RedTKickClick to null, so the head branch is skipped in that
                        // press.
                        if (pro_red_head && lastBtnJ1RedTKickClick.HasValue)
                        {
                            DateTime currentTime22 = DateTime.Now;
                            if (lastBtnRedHeadClick.HasValue && (currentTime22 - lastBtnRedHeadClick.Value).TotalMilliseconds <= 1000)
                            {
                                cacheScoreContent = new ScoreContent { IsSensor = true, Guid = Guid.NewGuid() };
                                JudgeConfirmTechPoint("Red", "RedHead",
                                        "", 2, 1, false, cacheScoreContent);
                                lastBtnJ1RedTKickClick = null;
                                lastBtnJ2RedTKickClick = null;
                                pro_red_head = false;

                                MainWindow.pMainWindow.WTMatchActionPosition();
                                MainWindow.matchStatus = MatchAction.HEAD_HIT.ToString();
                                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                                MainWindow.matchStatus = MatchAction.MATCH_TIME.ToString();
                            }
                        }
                    }
                }
                // 支持3个和2个裁判
                else if (judgeNumOption == 3)
                {
                    // Three judges need both other kick times within 2000 ms. Head is tested first
                    // here, and redHeadScored stops a body point in the same press.
                    if ((lastBtnJ2RedTKickClick.HasValue && (defaultDateTime - lastBtnJ2RedTKickClick.Value).TotalMilliseconds <= 2000)
                        && (lastBtnJ3RedTKickClick.HasValue && (defaultDateTime - lastBtnJ3RedTKickClick.Value).TotalMilliseconds <= 2000))
                    {
                        bool redHeadScored = false;
                        if (pro_red_head)
                        {
                            DateTime currentTimeSmall = DateTime.Now;
                            if (lastBtnRedHeadClick.HasValue && (currentTimeSmall - lastBtnRedHeadClick.Value).TotalMilliseconds <= 2000)
                            {
                                JudgePoint("redTKick", 1);
                                AddLogParameterToList("RED_HEAD_TECH_POINT", 0, 0, 0, 0, 0, 0, 2);
                                pro_red_head = false;
                                redHeadScored = true;
                                MainWindow.pMainWindow.WTMatchActionPosition();
                                MainWindow.matchStatus = MatchAction.HEAD_HIT.ToString();
                                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                                MainWindow.matchStatus = MatchAction.MATCH_TIME.ToString();
                            }
                        }
                        if (pro_red_body && !redHeadScored)
                        {
                            DateTime currentTimeSmall = DateTime.Now;
                            if (lastBtnRedTrunkClick.HasValue && (currentTimeSmall - lastBtnRedTrunkClick.Value).TotalMilliseconds <= 2000)
                            {
                                // Clears a head flag that did not score, for example one older
                                // than 2000 ms, together with the body flag further down.
                                pro_red_head = false;
                                JudgePoint("redTKick", 1);
                                // GB logs 2 body points and PARA logs 1. Any other classification
                                // logs nothing, even though JudgePoint has already run.
                                if (DoubleHelper.GetMatchClassification() == (int)MatchClassification.GB)
                                {
                                    AddLogParameterToList("RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, 2);
                                }
                                else if (DoubleHelper.GetMatchClassification() == (int)MatchClassification.PARA)
                                {
                                    AddLogParameterToList("RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, 1);
                                }
                                pro_red_body = false;
                                MainWindow.pMainWindow.WTMatchActionPosition();
                                MainWindow.matchStatus = MatchAction.BODY_HIT.ToString();
                                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                                MainWindow.matchStatus = MatchAction.MATCH_TIME.ToString();
                            }
                        }
                        // All three judge times and ClearTimeRecord() are reset whenever the three
                        // presses agree, even when neither sensor time was fresh and no point was
                        // given.
                        lastBtnJ1RedTKickClick = null;
                        lastBtnJ2RedTKickClick = null;
                        lastBtnJ3RedTKickClick = null;
                        ClearTimeRecord();
                    }
                    else
                    {
                        // Without agreement every press creates a new pending entry with
                        // JudgeLeftTechPoints, a green background and the MYT image. Unlike the
                        // punch handler, it never reuses tempRedJudgeScoreContent.
                        lastBtnJ1RedTKickClick = defaultDateTime;
                        int punchPoints = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftTechPoints;
                        //仲裁裁判的独立判分逻辑
                        tempRedJudgeScoreContent = new ScoreContent { IsSensor = true, Guid = Guid.NewGuid() };
                        tempRedJudgeScoreContent.IsJudge1 = true;
                        tempRedJudgeScoreContent.judges1 = punchPoints.ToString();
                        tempRedJudgeScoreContent.judge1 = "1";

                        tempRedJudgeScoreContent.judge1Background = new SolidColorBrush(Colors.Green);
                        tempRedJudgeScoreContent.Corner = 2;
                        tempRedJudgeScoreContent.imagepath = "/Images/MYT.png";
                        tempRedJudgeScoreContent.IsGetScore = false;
                        MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                        {
                            MainWindow.pMainWindow.RedAddScoreListView.Items.Add(tempRedJudgeScoreContent);
                        });
                        // The same deleteRedPunch field and DeleteNoEffectiveRedPunchNosyn method
                        // as the punch path receive this entry's Guid.
                        deleteRedPunch = DeleteNoEffectiveRedPunchNosyn;
                        if (deleteRedPunch != null)
                        {
                            deleteRedPunch.BeginInvoke(tempRedJudgeScoreContent.Guid, null, null);
                        }
                    }
                }
                else if (judgeNumOption == 1)
                {
                    ScoreContent cacheScoreContent = new ScoreContent();
                    // A single judge's press is recorded only when neither flag is set or a set
                    // flag's time is over 1000 ms old, with head tested before body.
                    if (!pro_red_head && !pro_red_body)
                    {
                        JudgeConfirmTechPoint("Red", "", "", 1, 1, true, cacheScoreContent);
                    }
                    else if (pro_red_head && lastBtnRedHeadClick.HasValue && (defaultDateTime - lastBtnRedHeadClick.Value).TotalMilliseconds > 1000)
                    {
                        JudgeConfirmTechPoint("Red", "", "", 1, 1, true, cacheScoreContent);
                    }
                    else if (pro_red_body && lastBtnRedTrunkClick.HasValue && (defaultDateTime - lastBtnRedTrunkClick.Value).TotalMilliseconds > 1000)
                    {
                        JudgeConfirmTechPoint("Red", "", "", 1, 1, true, cacheScoreContent);
                    }
                    deleteRedPunch = RemoveRedInvalidTechPoint;
                    if (deleteRedPunch != null)
                    {
                        deleteRedPunch.BeginInvoke(cacheScoreContent.Guid, null, null);
                    }
                    // Body and head are tested independently, so one press can confirm both. Each
                    // part needs its own time within 1000 ms and its flag set.
                    if (lastBtnRedTrunkClick.HasValue && (defaultDateTime - lastBtnRedTrunkClick.Value).TotalMilliseconds <= 1000)
                    {
                        if (pro_red_body)
                        {
                            cacheScoreContent = new ScoreContent { IsSensor = true, Guid = Guid.NewGuid() };
                            JudgeConfirmTechPoint("Red", "RedBody",
                                    "", 1, 1, false, cacheScoreContent);
                            // Unlike two-judge mode, the sensor-side time is cleared here rather
                            // than a judge timestamp.
                            lastBtnRedTrunkClick = null;
                            pro_red_body = false;

                            MainWindow.pMainWindow.WTMatchActionPosition();
                            MainWindow.matchStatus = MatchAction.BODY_HIT.ToString();
                            MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                            MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                            MainWindow.matchStatus = MatchAction.MATCH_TIME.ToString();
                        }
                    }
                    else
                    {
                        // A missing or stale body time drops pro_red_body so it cannot be
                        // confirmed later. The head flag is handled the same way below.
                        pro_red_body = false;
                    }
                    if (lastBtnRedHeadClick.HasValue && (defaultDateTime - lastBtnRedHeadClick.Value).TotalMilliseconds <= 1000)
                    {
                        if (pro_red_head)
                        {
                            cacheScoreContent = new ScoreContent { IsSensor = true, Guid = Guid.NewGuid() };
                            JudgeConfirmTechPoint("Red", "RedHead",
                                    "", 1, 1, false, cacheScoreContent);
                            lastBtnRedHeadClick = null;
                            pro_red_head = false;

                            MainWindow.pMainWindow.WTMatchActionPosition();
                            MainWindow.matchStatus = MatchAction.HEAD_HIT.ToString();
                            MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                            MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                            MainWindow.matchStatus = MatchAction.MATCH_TIME.ToString();
                        }
                    }
                    else
                    {
                        pro_red_head = false;
                    }
                }
            }
        }
    }
}
