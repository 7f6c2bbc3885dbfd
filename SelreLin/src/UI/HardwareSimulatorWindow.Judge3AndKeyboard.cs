using SelreLin.MatchService;
using SelreLin.Model.AppModel;
using SelreLin.Model.AppModel.WT.Enum;
using SelreLin.Untiy;
using SelreLin.Untiy.LogExt;
using SelreLin.Untiy.StateExt;
using SelreLin.Untiy.UtilsExt;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace SelreLin.UI
{
    /// <summary>
    /// HardwareSimulatorWindow.xaml 的交互逻辑
    /// </summary>
    public partial class HardwareSimulatorWindow : Window
    {
        /// <summary>
        /// 蓝盖手刀
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnJ3Blue_SKick_Click(object sender, RoutedEventArgs e)
        {
            // Passes the same sender and arguments on unchanged, so this handler and
            // BtnJ3BlueSKick_Click run identical logic.
            BtnJ3BlueSKick_Click(sender, e);
        }

        /// <summary>
        /// 蓝盖手刀
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnJ3BlueSKick_Click(object sender, RoutedEventArgs e)
        {
            // The status is compared as the enum name string, so any other value, including a
            // scoring action string or a paused state, makes the press do nothing at all, not even
            // logging.
            if (MainWindow.matchStatus == MatchStatusEnum.MATCH_TIME.ToString()) //比赛中的状态
            {
                // The judge-press log for the blue spinning kick is written only under
                // classification 1 with three judges; under classification 0 nothing is logged
                // here, but timing and matching still run below.
                if (DoubleHelper.GetMatchClassification() == 1)
                {
                    if (judgeNumOption == 3)
                    {
                        // Logged before the judge window is checked, so every such judge 3 press
                        // is recorded whether or not it later scores.
                        AddLogParameterToList("BLUE_JUDGE_BODY_S_TECH", 3, 2, 0, 0, 0, 0, 0, "", false, 0);
                    }
                }

                // The clock is read more than once; the window test uses btnJ3BlueSKickTime, not
                // this value.
                var now = DateTime.Now;
                // Recorded before the two-judge return, so the latest blue judge press time is
                // kept under either judge count.
                lastBtnBlueJudgeClick = now;
                DateTime btnJ3BlueSKickTime = DateTime.Now;
                // With two judges, judge 3 only has its time recorded here; scoring is handled by
                // the key handler through ReviewBlueScoreRecordWhen2Judges.
                if (judgeNumOption == 2) 
                {
                    return; 
                }
                else if (judgeNumOption == 3)
                {
                    // Judge 3 completes the spinning-kick score only if judges 1 and 2 both
                    // pressed within 2000 ms before now; each one is compared with this press, not
                    // with each other.
                    if (lastBtnJ1BlueSKickClick != null
                                           && (btnJ3BlueSKickTime - lastBtnJ1BlueSKickClick.Value).TotalMilliseconds <= 2000
                                           && lastBtnJ2BlueSKickClick != null
                                           && (btnJ3BlueSKickTime - lastBtnJ2BlueSKickClick.Value).TotalMilliseconds <= 2000)
                    {
                        // Points are awarded only when a blue body hit is pending and the trunk
                        // sensor fired within the last 2000 ms; without both, the judge timestamps
                        // are still cleared below.
                        if (pro_blue_body)
                        {
                            // A fresh clock read for the sensor window; for example, a trunk hit
                            // at 10.0 s with now at 11.5 s gives 1500 ms and scores, while now at
                            // 12.1 s gives 2100 ms and fails, leaving pro_blue_body set.
                            DateTime nowTrunck = DateTime.Now;
                            if (lastBtnBlueTrunkClick != null && (nowTrunck - lastBtnBlueTrunkClick.Value).TotalMilliseconds <= 2000)
                            {
                                // The score itself is handed to JudgePoint with the action key and
                                // the judge count 3.
                                JudgePoint("blueSKick", 3);
                                // Blue point entries put their value in the sixth numeric
                                // argument, while red point entries use the seventh.
                                AddLogParameterToList("BLUE_BODY_S_TECH_POINT", 0, 0, 0, 0, 0, 2, 0, "", false,0);
                                // Clearing the pending flag stops a second matching press from
                                // scoring the same sensor hit twice.
                                pro_blue_body = false;
                                MainWindow.pMainWindow.WTMatchActionPosition();
                                MatchAction tempMatchAction = MatchAction.JUDGE_POINT_BLUE_BODY_S_TECH;
                                // The status is briefly set to the scoring action so both
                                // broadcasts carry it, then put back to MATCH_TIME; if that order
                                // changes, either the broadcasts send the wrong action or later
                                // presses fail the MATCH_TIME check and are ignored.
                                MainWindow.matchStatus = tempMatchAction.ToString();
                                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                                 tempMatchAction = MatchAction.MATCH_TIME;
                                MainWindow.matchStatus = tempMatchAction.ToString();
                            }
                        }
                        // All three timestamps are reset after a match, even if no points were
                        // given, so a new score needs three fresh presses.
                        lastBtnJ1BlueSKickClick = null;
                        lastBtnJ2BlueSKickClick = null;
                        lastBtnJ3BlueSKickClick = null;
                    }
                    else
                    {
                        // Reaching here means judge 1 or judge 2 has no stored time or pressed
                        // over 2000 ms ago; for example, J1 at 0 ms, J2 at 500 ms and J3 at 2100
                        // ms fails because 2100 − 0 = 2100 > 2000, so only judge 3's time is kept.
                        lastBtnJ3BlueSKickClick = btnJ3BlueSKickTime;
                        // Blue technique entries take their displayed value from
                        // JudgeRightTechPoints, while the red technique handlers use
                        // JudgeLeftTechPoints.
                        var bluePointsSkick = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightTechPoints;
                        // Every unmatched press creates a new pending entry, replacing the earlier
                        // reference, unlike the red punch, which reuses an unscored entry.
                        tempBlueJudgeScoreContent = new ScoreContent() { IsSensor = true, Guid = Guid.NewGuid() };
                        // Blue entries mark judge 3 through IsRightJudge3, whereas red entries use
                        // IsJudge3.
                        tempBlueJudgeScoreContent.IsRightJudge3 = true;
                        tempBlueJudgeScoreContent.judges3 = bluePointsSkick.ToString();
                        tempBlueJudgeScoreContent.judge3 = "3";
                        // Purple with the STECH1 image and Corner 2 marks a spinning-kick entry;
                        // red punches use yellow, redquan.png and Corner 80, and red turning kicks
                        // use green and MYT.png.
                        tempBlueJudgeScoreContent.judge3Background = new SolidColorBrush(Colors.Purple);
                        tempBlueJudgeScoreContent.Corner = 2;
                        tempBlueJudgeScoreContent.imagepath = "/Images/STECH1.png";
                        // With IsSensor true and IsGetScore false, the delayed delete takes its
                        // unscored-sensor branch and removes this entry once the delay ends.
                        tempBlueJudgeScoreContent.IsGetScore = false;
                        MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                        {
                            // The entry is added to the blue list so the delete method can later
                            // find it by its Guid.
                            MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(tempBlueJudgeScoreContent);
                        });
                        // The blue delete is used for the blue spinning kick as well, so this
                        // field is shared by every blue pending entry started here.
                        deleteBluePunch = DeleteNoEffectiveBluePunchNosyn;
                        if (deleteBluePunch != null)
                        {
                            // BeginInvoke runs the delayed delete on a pool thread, so the click
                            // returns at once while the entry waits out the configured delay.
                            deleteBluePunch.BeginInvoke(tempBlueJudgeScoreContent.Guid,null,null);//也就是说此方法会一直开一个线程去处理
                        }
                    }

                }
            }
        }

      

        /// <summary>
        /// Unlike the kick handlers, this one does no classification-based logging and does not set
        /// a red judge press time.
        /// </summary>
        private void BtnJ3RedPunch_Click(object sender, RoutedEventArgs e)
        {

            
            if (MainWindow.matchStatus == MatchStatusEnum.MATCH_TIME.ToString())//比赛状态
            {
                var now = DateTime.Now;
                // Stored before the judge-count check, so a two-judge setup still records judge
                // 3's punch time even though it returns at once.
                lastBtnJ3RedPunchClick = now;
                if (judgeNumOption == 2) { return; }
                else if (judgeNumOption == 3)
                {
                    // Written for every judge 3 red punch under three judges, before the window
                    // test, regardless of classification.
                    AddLogParameterToList("RED_JUDGE_PUNCH",3, 1, 0, 0, 0, 0, 0, "",false,0);
                    // This is the same three-judge window: judges 1 and 2 must each be within 2000
                    // ms of judge 3's press; no sensor check is made for punches.
                    if (lastBtnJ1RedPunchClick != null
                                            && (now - lastBtnJ1RedPunchClick.Value).TotalMilliseconds <= 2000
                                            && lastBtnJ2RedPunchClick != null
                                            && (now - lastBtnJ2RedPunchClick.Value).TotalMilliseconds <= 2000)
                    {
                        // The timestamps are cleared before scoring so a repeated press cannot
                        // match the same earlier presses again.
                        lastBtnJ1RedPunchClick = null;
                        lastBtnJ2RedPunchClick = null;
                        lastBtnJ3RedPunchClick = null;
                        // Judges alone award the punch once the window matches; no pro_red flag or
                        // sensor time is consulted.
                        JudgePoint("redPunch", 3);
                        
                        MainWindow.pMainWindow.WTMatchActionPosition();
                        // The status switch and restore happen on this thread in direct sequence,
                        // so no other click handler on the UI thread sees the scoring status in
                        // between.
                        MainWindow.matchStatus = MatchAction.JUDGE_POINT_RED_BODY_PUNCH.ToString();
                        MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                        MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                        MainWindow.matchStatus = MatchAction.MATCH_TIME.ToString();
                    }
                    else
                    {
                        // Same value as stored above; the failure path leaves judge 3's time in
                        // place for judges 1 and 2 to match later.
                        lastBtnJ3RedPunchClick = now;
                        // When there is no current red entry, a fresh one is created and removed
                        // later if it stays unscored.
                        if (tempRedJudgeScoreContent == null)
                        {
                            // Red punch entries show JudgeLeftBottomPoints, not the technique
                            // points used by the red kick handlers.
                            var redPoints = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftBottomPoints;
                            tempRedJudgeScoreContent = new ScoreContent() { IsSensor = true, Guid = Guid.NewGuid() };
                            tempRedJudgeScoreContent.IsJudge3 = true;
                            tempRedJudgeScoreContent.judges3 = redPoints.ToString();
                            tempRedJudgeScoreContent.judge3 = "3";
                            tempRedJudgeScoreContent.judge3Background = new SolidColorBrush(Colors.Yellow);
                            // Corner 80 here matches the punch entries below, while kick entries
                            // use Corner 2.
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
                                // The Guid is passed by value now, so even if
                                // tempRedJudgeScoreContent is replaced by a later press, this
                                // delete still targets this entry.
                                deleteRedPunch.BeginInvoke(tempRedJudgeScoreContent.Guid, null, null);//也就是说此方法会一直开一个线程去处理
                            }
                      
                        }//已经加分后继续开始计算是否加分
                        else
                        {
                            // A red entry that has already scored, or is not a punch entry, is
                            // not reused; a new one is started for the next punch.
                            if (tempRedJudgeScoreContent.IsGetScore || tempRedJudgeScoreContent.imagepath != "/Images/NewImages/redquan.png")
                            {
                                // For example, if the current red entry came from a turning kick
                                // with "/Images/MYT.png", it fails the redquan.png test and a
                                // fresh punch entry is started.
                                var redPoints = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftBottomPoints;
                                tempRedJudgeScoreContent = new ScoreContent() { IsSensor = true, Guid = Guid.NewGuid() };
                                tempRedJudgeScoreContent.IsJudge3 = true;
                                tempRedJudgeScoreContent.judges3 = redPoints.ToString();
                                tempRedJudgeScoreContent.judge3 = "3";
                                tempRedJudgeScoreContent.judge3Background = new SolidColorBrush(Colors.Yellow);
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
                                    // This replacement entry gets its own Guid and its own delayed
                                    // delete, and the previous entry keeps whatever delete was
                                    // already scheduled for it.
                                    deleteRedPunch.BeginInvoke(tempRedJudgeScoreContent.Guid, null, null);//也就是说此方法会一直开一个线程去处理
                                }
                              
                            }
                            else
                            { 
                                // If an unscored entry is still pending, judge 3's mark is added
                                // to it and it is flagged as scored, which stops the delayed
                                // delete from removing it.
                                var redPoints = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftBottomPoints;
                                tempRedJudgeScoreContent.IsJudge3 = true;
                                tempRedJudgeScoreContent.judges3 = redPoints.ToString();
                                tempRedJudgeScoreContent.judge3 = "3";
                                tempRedJudgeScoreContent.judge3Background = new SolidColorBrush(Colors.Yellow);
                                tempRedJudgeScoreContent.Corner = 80;
                                tempRedJudgeScoreContent.imagepath = "/Images/NewImages/redquan.png";
                                // After this flag is set, the delete's unscored-sensor branch no
                                // longer applies, and the punch.png branch does not match
                                // redquan.png, so this entry stays in the list.
                                tempRedJudgeScoreContent.IsGetScore = true;
                                // Both lists are refreshed because the entry's fields changed in
                                // place and the item collection does not notify about that.
                                MainWindow.pMainWindow.BlueAddScoreListView.Items.Refresh();
                                MainWindow.pMainWindow.RedAddScoreListView.Items.Refresh();
                            }

                        }


                    }
                }
            }
        }

        /// <summary>
        /// Judge press logs here depend on the classification and on which red sensor flag is
        /// pending, and they are written before the judge-count check, so they appear under two
        /// judges as well.
        /// </summary>
        private void BtnJ3RedTKick_Click(object sender, RoutedEventArgs e)
        {
           
            if (MainWindow.matchStatus == MatchStatusEnum.MATCH_TIME.ToString())//比赛中的状态
            {
                // Classification 0 logs head or body techniques by which sensor is pending;
                // classification 1 logs body only, and the numeric argument differs, 2 or 1.
                if (DoubleHelper.GetMatchClassification() == 0)
                {
                    // Head is tested first; when both pro_red_head and pro_red_body are set under
                    // classification 0, only the head press is logged.
                    if (pro_red_head)
                    {
                        AddLogParameterToList("RED_JUDGE_HEAD_TECH", 3, 2, 0, 0, 0, 0, 0, "", false,0);
                    }
                    else if (pro_red_body)
                    {
                        AddLogParameterToList("RED_JUDGE_BODY_TECH", 3, 2, 0, 0, 0, 0, 0, "", false,0);
                    }
                }
                else if (DoubleHelper.GetMatchClassification() == 1)
                {
                    if (pro_red_body)
                    {
                        // Under classification 1, a turning kick is logged as a body technique
                        // with value 1, and only when a red body hit is pending.
                        AddLogParameterToList("RED_JUDGE_BODY_T_TECH", 3, 1, 0, 0, 0, 0, 0, "", false,0);
                    }
                }
                var now = DateTime.Now;
                // Kept before the two-judge return, like the blue spinning kick, so the latest red
                // judge press time is always updated in MATCH_TIME.
                lastBtnRedJudgeClick = now;
                DateTime btnJ3RedTKickTime = DateTime.Now;
                if (judgeNumOption == 2) { return; }
                else if (judgeNumOption == 3)
                {
                    if (lastBtnJ1RedTKickClick != null
                                            && (btnJ3RedTKickTime - lastBtnJ1RedTKickClick.Value).TotalMilliseconds <= 2000
                                            && lastBtnJ2RedTKickClick != null
                                            && (btnJ3RedTKickTime - lastBtnJ2RedTKickClick.Value).TotalMilliseconds <= 2000)
                    {
                        // Head takes priority over body; when the head hit scores, the body hit
                        // cannot score from this press.
                        bool redHeadScored = false;
                        if (pro_red_head)
                        {
                            DateTime nowHead = DateTime.Now;
                            // Example: a head sensor time 1200 ms before this read is within 2000
                            // ms and scores the head technique; at 2500 ms it fails and control
                            // falls through to the body check.
                            if (lastBtnRedHeadClick != null && (nowHead - lastBtnRedHeadClick.Value).TotalMilliseconds <= 2000)
                            {
                                // Head and body scoring both pass the same "redTKick" key to
                                // JudgePoint; the log entry and the broadcast status are what tell
                                // them apart.
                                JudgePoint("redTKick", 3);
                                AddLogParameterToList("RED_HEAD_TECH_POINT", 0, 0, 0, 0, 0, 0, 2, "", false,0);
                                pro_red_head = false;
                                // This flag is what keeps the body block below from scoring again
                                // on the same press.
                                redHeadScored = true;
                                MainWindow.pMainWindow.WTMatchActionPosition();
                                MainWindow.matchStatus = MatchAction.JUDGE_POINT_RED_HEAD_TECH.ToString();
                                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                                MainWindow.matchStatus = MatchAction.MATCH_TIME.ToString();
                            }
                        }
                        if (pro_red_body && !redHeadScored)
                        {
                            DateTime nowTrunck = DateTime.Now;
                            if (lastBtnRedTrunkClick != null && (nowTrunck - lastBtnRedTrunkClick.Value).TotalMilliseconds <= 2000)
                            {
                                // Body scoring also clears pro_red_head, so a head flag whose
                                // sensor window had already lapsed, for example 2500 ms earlier,
                                // is dropped here too.
                                pro_red_head = false;
                                JudgePoint("redTKick", 3);
                                // Body technique points are logged as 2 under classification 0 and
                                // as 1 under classification 1.
                                if (DoubleHelper.GetMatchClassification() == 0)
                                {
                                    AddLogParameterToList("RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, 2, "", false,0);
                                }
                                else if (DoubleHelper.GetMatchClassification() == 1)
                                {
                                    AddLogParameterToList("RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, 1, "", false,0);
                                }
                                // The body flag is cleared after logging, so one trunk hit can
                                // score at most once through this handler.
                                pro_red_body = false;
                                MainWindow.pMainWindow.WTMatchActionPosition();
                                MainWindow.matchStatus = MatchAction.JUDGE_POINT_RED_BODY_TECH.ToString();
                                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                                MainWindow.matchStatus = MatchAction.MATCH_TIME.ToString();
                            }
                        }
                        // Cleared whether head, body or neither scored, so the next turning kick
                        // needs three new presses.
                        lastBtnJ1RedTKickClick = null;
                        lastBtnJ2RedTKickClick = null;
                        lastBtnJ3RedTKickClick = null;
                    }
                    else
                    {
                        // The failure path always starts a new red entry, which replaces any
                        // pending punch reference; a later judge 3 punch then sees MYT.png instead
                        // of redquan.png and starts its own punch entry.
                        lastBtnJ3RedTKickClick = btnJ3RedTKickTime;
                        // The turning kick shows JudgeLeftTechPoints, the same value the red
                        // spinning kick uses.
                        var redPointsTkick = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftTechPoints;
                        tempRedJudgeScoreContent = new ScoreContent() { IsSensor = true, Guid = Guid.NewGuid() };
                        tempRedJudgeScoreContent.IsJudge3 = true;
                        tempRedJudgeScoreContent.judges3 = redPointsTkick.ToString();
                        tempRedJudgeScoreContent.judge3 = "3";
                        tempRedJudgeScoreContent.judge3Background = new SolidColorBrush(Colors.Green);
                        tempRedJudgeScoreContent.Corner = 2;
                        tempRedJudgeScoreContent.imagepath = "/Images/MYT.png";
                        tempRedJudgeScoreContent.IsGetScore = false;
                        MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                        {
                            MainWindow.pMainWindow.RedAddScoreListView.Items.Add(tempRedJudgeScoreContent);
                        });
                        // Red kicks use the same deleteRedPunch field as red punches, so each new
                        // assignment points it at the red delete method again.
                        deleteRedPunch = DeleteNoEffectiveRedPunchNosyn;
                        if (deleteRedPunch != null)
                        {
                            deleteRedPunch.BeginInvoke(tempRedJudgeScoreContent.Guid, null, null);//也就是说此方法会一直开一个线程去处理
                        }
                    }

                }
            }
        }

        /// <summary>
        /// 红盖手刀
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnJ3RedSKick_Click(object sender, RoutedEventArgs e)
        { 
            // Mirrors the blue spinning-kick handler but uses the red trunk sensor, the red flags
            // and the red list.
            if (MainWindow.matchStatus == MatchStatusEnum.MATCH_TIME.ToString())//比赛中的状态             
            { 
                // Follows the blue rule: the press is logged only under classification 1 with
                // three judges.
                if (DoubleHelper.GetMatchClassification() == 1)
                {
                    if (judgeNumOption == 3)
                    {
                        AddLogParameterToList("RED_JUDGE_BODY_S_TECH",3, 2,  0, 0, 0, 0, 0, "", false,0);
                    }
                }

                var now = DateTime.Now;
                // Same shared red judge press time that the turning-kick handler sets.
                lastBtnRedJudgeClick = now;
                DateTime btnJ3RedSKickTime = DateTime.Now;
                if (judgeNumOption == 2) { return; }
                else if (judgeNumOption == 3)
                {
                    if (lastBtnJ1RedSKickClick != null
                                            && (btnJ3RedSKickTime - lastBtnJ1RedSKickClick.Value).TotalMilliseconds <= 2000
                                            && lastBtnJ2RedSKickClick != null
                                            && (btnJ3RedSKickTime - lastBtnJ2RedSKickClick.Value).TotalMilliseconds <= 2000)
                    {
                        if (pro_red_body)
                        {
                            DateTime nowTrunck = DateTime.Now;
                            // Example: a trunk hit 800 ms before this read scores; at 2300 ms the
                            // points are not given, pro_red_body stays set, and the judge times
                            // are still cleared below.
                            if (lastBtnRedTrunkClick != null && (nowTrunck - lastBtnRedTrunkClick.Value).TotalMilliseconds <= 2000)
                            {
                                JudgePoint("redSKick", 3);
                                // Logged with value 2 in the seventh numeric argument, the red
                                // position, with no classification split as the turning kick has.
                                AddLogParameterToList("RED_BODY_S_TECH_POINT", 0, 0, 0, 0, 0, 0, 2, "", false,0);
                                pro_red_body = false;
                                MainWindow.pMainWindow.WTMatchActionPosition();
                                MatchAction tempMatchAction = MatchAction.JUDGE_POINT_RED_BODY_S_TECH;
                                MainWindow.matchStatus = tempMatchAction.ToString();
                                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                                tempMatchAction = MatchAction.MATCH_TIME;
                                MainWindow.matchStatus = tempMatchAction.ToString();
                            }
                        }
                        lastBtnJ1RedSKickClick = null;
                        lastBtnJ2RedSKickClick = null;
                        lastBtnJ3RedSKickClick = null;
                    }
                    else
                    {
                        lastBtnJ3RedSKickClick = btnJ3RedSKickTime;
                        var redPointsSkick = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftTechPoints;
                        // This replaces the current red entry, so any unscored red punch entry
                        // loses its reference here, although its own scheduled delete still runs.
                        tempRedJudgeScoreContent = new ScoreContent() { IsSensor = true, Guid = Guid.NewGuid() };
                        tempRedJudgeScoreContent.IsJudge3 = true;
                        tempRedJudgeScoreContent.judges3 = redPointsSkick.ToString();
                        tempRedJudgeScoreContent.judge3 = "3";
                        // Purple and STECH1.png mark a red spinning kick the same way as the blue
                        // one, but the entry goes into the red list.
                        tempRedJudgeScoreContent.judge3Background = new SolidColorBrush(Colors.Purple);
                        tempRedJudgeScoreContent.Corner = 2;
                        tempRedJudgeScoreContent.imagepath = "/Images/STECH1.png";
                        tempRedJudgeScoreContent.IsGetScore = false;
                        MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                        {
                            MainWindow.pMainWindow.RedAddScoreListView.Items.Add(tempRedJudgeScoreContent);
                        });
                        deleteRedPunch = DeleteNoEffectiveRedPunchNosyn;
                        if (deleteRedPunch != null)
                        {
                            // Uses the red delete, so this entry is looked up later in
                            // RedAddScoreListView by its Guid.
                            deleteRedPunch.BeginInvoke(tempRedJudgeScoreContent.Guid, null, null);//也就是说此方法会一直开一个线程去处理
                        }
                    }

                }
            }
        }


        /// <summary>
        /// 键盘模拟裁判及护具击打
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HardwareSimulatorWindow_KeyDown(object sender, KeyEventArgs e)
        {
            // Q–Y are judge 1, A–H judge 2 and Z–N judge 3; blue keys come first in each row, then
            // red. With two judges, a judge 1 or 2 key also runs the two-judge review after the
            // click, and judge 3 keys do not.
            if (e.Key == Key.Q)
            {
                Console.WriteLine("你按了Q");
                // KeyEventArgs derives from RoutedEventArgs, so the key event can be passed
                // straight to the click handlers.
                BtnJ1BluePunch_Click(sender, e);
                if (judgeNumOption == 2)
                {
                    // The review runs after the click handler, so it sees the timestamp that
                    // handler has just stored.
                    ReviewBlueScoreRecordWhen2Judges();
                }

            }
            else if (e.Key == Key.W)
            {
                Console.WriteLine("你按了W");
                BtnJ1BlueTKick_Click(sender, e);
                if (judgeNumOption == 2)
                {
                    ReviewBlueScoreRecordWhen2Judges();
                }
            }
            else if (e.Key == Key.E)
            {
                Console.WriteLine("你按了E");
                BtnJ1BlueSKick_Click(sender, e);
                if (judgeNumOption == 2)
                {
                    ReviewBlueScoreRecordWhen2Judges();
                }
            }
            else if (e.Key == Key.R)
            {
                Console.WriteLine("你按了R");
                BtnJ1RedPunch_Click(sender, e);
                if (judgeNumOption == 2)
                {
                    // Red keys run the red review and blue keys the blue review, so each review
                    // only checks its own side's records.
                    ReviewRedScoreRecordWhen2Judges();
                }
            }
            else if (e.Key == Key.T)
            {
                Console.WriteLine("你按了T");
                BtnJ1RedTKick_Click(sender, e);
                if (judgeNumOption == 2)
                {
                    ReviewRedScoreRecordWhen2Judges();
                }
            }
            else if (e.Key == Key.Y)
            {
                Console.WriteLine("你按了Y");
                BtnJ1RedSKick_Click(sender, e);
                if (judgeNumOption == 2)
                {
                    ReviewRedScoreRecordWhen2Judges();
                }
            }
            else if (e.Key == Key.A)
            {
                Console.WriteLine("你按了A");
                // Judge 2's keys follow the same pattern as judge 1's, with the matching review
                // after each click under two judges.
                BtnJ2BluePunch_Click(sender, e);
                if (judgeNumOption == 2)
                {
                    ReviewBlueScoreRecordWhen2Judges();
                }
            }
            else if (e.Key == Key.S)
            {
                Console.WriteLine("你按了S");
                BtnJ2BlueTKick_Click(sender, e);
                if (judgeNumOption == 2)
                {
                    ReviewBlueScoreRecordWhen2Judges();
                }
            }
            else if (e.Key == Key.D)
            {
                Console.WriteLine("你按了D");
                BtnJ2BlueSKick_Click(sender, e);
                if (judgeNumOption == 2)
                {
                    ReviewBlueScoreRecordWhen2Judges();
                }
            }
            else if (e.Key == Key.F)
            {
                Console.WriteLine("你按了F");
                BtnJ2RedPunch_Click(sender, e);
                if (judgeNumOption == 2)
                {
                    ReviewRedScoreRecordWhen2Judges();
                }
            }
            else if (e.Key == Key.G)
            {
                Console.WriteLine("你按了G");
                BtnJ2RedTKick_Click(sender, e);
                if (judgeNumOption == 2)
                {
                    ReviewRedScoreRecordWhen2Judges();
                }
            }
            else if (e.Key == Key.H)
            {
                Console.WriteLine("你按了H");
                BtnJ2RedSKick_Click(sender, e);
                if (judgeNumOption == 2)
                {
                    ReviewRedScoreRecordWhen2Judges();
                }
            }
            else if (e.Key == Key.Z)
            {
                Console.WriteLine("你按了Z");
                // Judge 3 keys call the same handlers as the judge 3 buttons, so they share the
                // MATCH_TIME check and the two-judge early return.
                BtnJ3BluePunch_Click(sender, e);
            }
            else if (e.Key == Key.X)
            {
                Console.WriteLine("你按了X");
                BtnJ3BlueTKick_Click(sender, e);
            }
            else if (e.Key == Key.C)
            {
                Console.WriteLine("你按了C");
                // C reaches BtnJ3BlueSKick_Click directly, the handler that BtnJ3Blue_SKick_Click
                // forwards to.
                BtnJ3BlueSKick_Click(sender, e);
            }
            else if (e.Key == Key.V)
            {
                Console.WriteLine("你按了V");
                BtnJ3RedPunch_Click(sender, e);
            }
            else if (e.Key == Key.B)
            {
                Console.WriteLine("你按了B");
                BtnJ3RedTKick_Click(sender, e);
            }
            else if (e.Key == Key.N)
            {
                Console.WriteLine("你按了N");
                BtnJ3RedSKick_Click(sender, e);
            }
            else if (e.Key == Key.I)
            {
                Console.WriteLine("你按了I");
                // Head sensor keys work only when the MatchClassification setting is exactly "0";
                // body and punch sensor keys always fire.
                if (AppSettingHelper.GetSettingString("MatchClassification") == "0")
                {
                    BtnBlueHeadKick_Click(sender, e);
                }
            }
            else if (e.Key == Key.K)
            {
                Console.WriteLine("你按了K");
                // Body sensor presses are expected to set pro_blue_body and the blue trunk time,
                // which a later judge 3 spinning kick checks within 2000 ms.
                BtnBlueBodyKick_Click(sender, e);
            }
            else if (e.Key == Key.OemComma)
            {
                Console.WriteLine("你按了,");
                // The comma key stands in for the blue punch sensor; any key not listed falls
                // through every branch and does nothing.
                BtnBluePunch_Click(sender, e);
            }
            else if (e.Key == Key.O)
            {
                Console.WriteLine("你按了O");
                if (AppSettingHelper.GetSettingString("MatchClassification") == "0")
                {
                    // Same classification gate as key I, applied to the red head sensor.
                    BtnRedHeadKick_Click(sender, e);
                }
            }
            else if (e.Key == Key.L)
            {
                Console.WriteLine("你按了L");
                // Stands in for the red trunk sensor that the red turning-kick and spinning-kick
                // handlers compare against.
                BtnRedBodyKick_Click(sender, e);
            }
            else if (e.Key == Key.OemPeriod)
            {
                Console.WriteLine("你按了.");
                // The period key stands in for the red punch sensor.
                BtnRedPunch_Click(sender, e);
            }
        }

        /// <summary>
        /// 国际军团的蓝方删除
        /// </summary>
        /// <param name="guid"></param>
        private void DeleteNoEffectiveBluePunchNosyn(Guid guid)
        {
            try
            {
                // Read at the moment the delete starts, so the delay follows whatever the setting
                // holds when the entry is created.
                var teachingEffective = DoubleHelper.GetTeachEffective();
                // The delay setting is in seconds; for example a setting of 1.5 gives 1500 ms
                // before the pending entry is checked.
                int teachingTimeOut = Convert.ToInt32(teachingEffective * 1000);
                // This runs on the thread-pool thread started by BeginInvoke, so blocking here
                // does not freeze the window; the list is then read and changed on the UI
                // thread through the dispatcher.
                Task.Delay(teachingTimeOut).Wait();
                // The whole scan runs inside one dispatcher call, so the list is not changed by
                // click handlers while it is read.
                MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                {
                // Count is read again on each pass, so removing an item shortens the loop.
                for (int i = 0; i < MainWindow.pMainWindow.BlueAddScoreListView.Items.Count; i++)
                {
                    // Any item that is not a ScoreContent becomes null through the as-cast and is
                    // skipped by the next check.
                    var temp = MainWindow.pMainWindow.BlueAddScoreListView.Items[i] as ScoreContent;
                    if (temp == null || temp.Guid != guid)
                    {
                        continue;
                    }
                    // Entries whose first judge field is "P" are never removed by this method.
                    if (temp.judge1 == "P")
                    {
                        continue;
                    }
                    // Manual entries are checked with IsRightEffictive, using 1 when one judge is
                    // configured and 3 otherwise.
                    if (!temp.IsSensor)//此处只为了手动录加分无效的
                    {
                        if (MainWindow.matchProcessContext.judgeCounts == 1)
                        {
                            if (!temp.IsRightEffictive(1))
                            {
                                // This nested dispatcher call is made from the UI thread that the
                                // scan already runs on.
                                MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                                {
                                    MainWindow.pMainWindow.BlueAddScoreListView.Items.Remove(temp);
                                });
                            }
                        }
                        else
                        {
                            if (!temp.IsRightEffictive(3))
                            {
                                MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                                {
                                    MainWindow.pMainWindow.BlueAddScoreListView.Items.Remove(temp);
                                });
                            }
                        }

                    }
                    else if (temp.IsSensor && !temp.IsGetScore)//没有得分的传感器击打
                    {
                        // Example: a judge 3 purple spinning-kick entry that no matching score
                        // updated before the delay ends is still IsSensor true with IsGetScore
                        // false, so it is removed here.
                        MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                        {
                            MainWindow.pMainWindow.BlueAddScoreListView.Items.Remove(temp);
                        });
                    }
                    else if (temp.imagepath == "/Images/punch.png" && temp.IsGetScore == true
                        && temp.IsSensor && (temp.judges1 != "1" || temp.judges2 != "1"))
                    {
                        // A scored sensor entry with punch.png is still removed unless judges1 and
                        // judges2 are both "1"; for example, judges1 "1" with judges2 "" is
                        // removed, while entries made in this file never use punch.png and skip
                        // this branch.
                        MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                        {
                            MainWindow.pMainWindow.BlueAddScoreListView.Items.Remove(temp);
                        });
                    }
                    // The refresh runs once for every item visited, matching or not, so a long
                    // list causes several dispatcher round trips.
                    MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                    {
                        MainWindow.pMainWindow.BlueAddScoreListView.Items.Refresh();

                    });
                }
                });
            }
            catch (Exception exc)
            {
                // Any exception from the wait or the dispatcher work is logged here and not
                // rethrown, so the background thread ends without further effect.
                Log.Error(MatchException.GetError(exc));
            }
        }

        /// <summary>
        /// 国际军团的红方删除
        /// </summary>
        /// <param name="guid"></param>
        private void DeleteNoEffectiveRedPunchNosyn(Guid guid)
        {
            try
            {
                var teachingEffective = DoubleHelper.GetTeachEffective();
                // Example: a setting of 2 gives 2000 ms, the same length as the judge windows
                // above.
                int teachingTimeOut = Convert.ToInt32(teachingEffective * 1000);
                // Same delay as on the blue side: the configured seconds times 1000, blocking only
                // the background thread.
                Task.Delay(teachingTimeOut).Wait();
                // As on the blue side, the red list is read and changed only inside this
                // dispatcher call.
                MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                {
                for (int i = 0; i < MainWindow.pMainWindow.RedAddScoreListView.Items.Count; i++)
                {
                    var temp = MainWindow.pMainWindow.RedAddScoreListView.Items[i] as ScoreContent;
                    // Only the entry with the Guid passed at creation is acted on; every other
                    // item is skipped.
                    if (temp == null || temp.Guid != guid)
                    {
                        continue;
                    }
                    if (temp.judge1 == "P")
                    {
                        continue;
                    }
                    // Manual entries on the red side use IsEffictive rather than IsRightEffictive,
                    // with the same rule for one judge versus three.
                    if (!temp.IsSensor)//此处只为了手动录加分无效的
                    {
                        if (MainWindow.matchProcessContext.judgeCounts == 1)
                        {
                            // With one judge, the entry must pass IsEffictive(1); with any other
                            // count, it must pass IsEffictive(3).
                            if (!temp.IsEffictive(1))
                            {
                                MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                                {
                                    MainWindow.pMainWindow.RedAddScoreListView.Items.Remove(temp);
                                });
                            }
                        }
                        else
                        {
                            if (!temp.IsEffictive(3))
                            {
                                MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                                {
                                    MainWindow.pMainWindow.RedAddScoreListView.Items.Remove(temp);
                                });
                            }
                        }

                    }
                    else if (temp.IsSensor && !temp.IsGetScore)//没有得分的传感器击打
                    {
                        // Red punch or kick entries still carrying IsGetScore false are removed
                        // here; a punch entry that judge 3 completed has IsGetScore true and is
                        // not.
                        MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                        {
                            MainWindow.pMainWindow.RedAddScoreListView.Items.Remove(temp);
                        });
                    }
                    else if (temp.imagepath == "/Images/punch.png" && temp.IsGetScore == true
                        && temp.IsSensor && (temp.judges1 != "1" || temp.judges2 != "1"))
                    {
                        // Same rule as the blue side: a scored sensor punch.png entry is kept only
                        // when judges1 and judges2 both equal "1".
                        MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                        {
                            MainWindow.pMainWindow.RedAddScoreListView.Items.Remove(temp);
                        });
                    }
                    // The refresh redraws entries whose fields were changed in place, such as a
                    // red punch entry completed by judge 3.
                    MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                    {
                        MainWindow.pMainWindow.RedAddScoreListView.Items.Refresh();

                    });
                }
                });
            }
            catch (Exception exc)
            {
                // Errors are logged through MatchException.GetError and not rethrown, so a failed
                // red delete does not end the match flow.
                Log.Error(MatchException.GetError(exc));
            }
        }
    }
}
