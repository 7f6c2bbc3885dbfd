/*
 * Turns one judge handheld press into red or blue score-list entries, score changes and
 * match-action broadcasts, all run inside one synchronous UI-thread dispatch. The button code
 * picks the corner and the kind of press. The match classification and punch mode then choose
 * between two-judge pairing against a sensor hit, three-judge marks on a shared entry, or a single
 * press that scores. Each path compares press times with sensor hit times and earlier presses held
 * in fields of the partial class, using one window in seconds. Tentative entries are handed by
 * Guid to delegates started with BeginInvoke for later removal.
 */
using DMSkin;
using SelreLin.Communication;
using SelreLin.Communication.SerialPortContext;
using SelreLin.Config;
using SelreLin.Device;
using SelreLin.IMatchService;
using SelreLin.Model.AppModel;
using SelreLin.Model.AppModel.WT;
using SelreLin.Untiy;
using SelreLin.Untiy.LogExt;
using SelreLin.Untiy.StateExt;
using SelreLin.Untiy.UtilsExt;
using Microsoft.Practices.Unity;
using Newtonsoft.Json;
using NPOI.POIFS.Storage;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using WT_MatchAction = SelreLin.Model.AppModel.WT.Enum.MatchAction;

namespace SelreLin.MatchService
{
    public partial class MatchPortPara : InitialPortPara , IMatchPortPara
    {
        /// <summary>
        /// Handles one press from a judge's handheld. cmd picks the corner and button, and
        /// judgeNumber is matched against the device names of judge1Device, judge2Device and
        /// judge3Device. A judgeNumber that matches none of them falls through every branch, and
        /// only the list refresh and the automatic decision at the end run.
        /// </summary>
        public void ReadJudgePoints_old(byte cmd, string judgeNumber)
        {
            // Dispatcher.Invoke is synchronous and passes an exception thrown inside the delegate
            // back to this caller. This try therefore covers all the work done on the UI thread
            // below, not only the dispatch call itself.
            try
            {
                // The whole body runs inside one synchronous Dispatcher.Invoke, so every field
                // read and write below happens on the UI thread, and presses are handled one at a
                // time in arrival order. The nested Dispatcher.Invoke calls further down are made
                // from that same thread, so they run inline and in order.
                MainWindow.pMainWindow.Dispatcher.Invoke(delegate
                {
                    // now is taken once, at the start, for the punch and no-sensor windows. The
                    // tech branches take their own now2 later, so the two stamps can differ
                    // slightly within one press.
                    DateTime now = DateTime.Now;
                    // teachEffective is the window in seconds used for every comparison here:
                    // judge against sensor, judge against judge, and judge against the previous
                    // entry. For example, with 1.0 a press 0.8 s after a sensor hit falls inside
                    // it and a press 1.3 s after falls outside.
                    double teachEffective = DoubleHelper.GetTeachEffective();
                    // punchEffective is read but not used in this method.
                    double punchEffective = DoubleHelper.GetPunchEffective();
                    // cmd 5 is the red punch or turning-kick button, and cmd 1 is its blue
                    // counterpart further down.
                    if (cmd == 5)
                    {
                        // A classification of 0 takes the punch-mode path in the else branch.
                        // Classification 1 takes the two-judge turning-kick path. Any other
                        // classification does nothing for this button.
                        if (DoubleHelper.GetMatchClassification() != 0)
                        {
                            // The classification is read again here instead of being kept in a
                            // local. A value other than 0 or 1 skips the whole red-button body, so
                            // such a press only reaches the list refresh and the automatic
                            // decision at the end.
                            if (DoubleHelper.GetMatchClassification() == 1)
                            {
                                //判断是否显示左下角文字
                                if (int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARATurningKickPoints) == 0)
                                {
                                    // PARATurningKickPoints is text, and int.Parse throws on
                                    // anything that is not a whole number, which ends the press in
                                    // the outer catch. A value of 0 returns from the delegate, so
                                    // for this press nothing is logged, added, queued or
                                    // refreshed.
                                    return;
                                }

                                // A pending body flag means a sensor hit is waiting to be matched.
                                // This line only logs that a judge pressed while it was pending.
                                if (pro_blue_body)
                                {
                                    // This log line is written before the entry branches below. It
                                    // appears even when the press later lands outside the window
                                    // and is stored as judge-only.
                                    AddLogParameterToList("RED_JUDGE_BODY_T_TECH", 1, 1);
                                }

                                // score is handed to ConfirmBlueOrRedAddTechScore and then its
                                // Guid is queued for removal, so it has to be created before
                                // either call.
                                ScoreContent score = new ScoreContent();
                                // now2 is the one stamp used for the sensor comparison, the
                                // per-judge time fields and the agreement test, so all three see
                                // the same instant for this press.
                                DateTime now2 = DateTime.Now;

                                // With no pending sensor hit, the press is recorded as a
                                // judge-only tech entry for judge 1 or 2. Judge 3 is not handled
                                // in this path.
                                if (!pro_blue_body)
                                {
                                    // A judge is known only by matching judgeNumber against the
                                    // device names, which are read again on each test. A press
                                    // from judge 3 or from an unknown device matches neither
                                    // branch, so score stays as constructed and no entry is added
                                    // here.
                                    if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                    {
                                        // Across this path, the second string is empty for a
                                        // judge-only entry and names the hit for a sensor-linked
                                        // one, and the fifth argument is the judge index, 1 or 2.
                                        // score is passed so the callee works on the same object
                                        // whose Guid is queued for removal below.
                                        ConfirmBlueOrRedAddTechScore("Red", "", "", 2, 1, true, score);
                                    }
                                    else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                    {
                                        ConfirmBlueOrRedAddTechScore("Red", "", "", 2, 2, true, score);
                                    }
                                }
                                else
                                {
                                    // The press came more than teachEffective seconds after the
                                    // last sensor hit, so it is not linked to that hit and is
                                    // recorded as judge-only. redEquHited at DateTime.MinValue
                                    // means no hit yet and skips both linked branches.
                                    if (pro_blue_body && redEquHited != DateTime.MinValue && (now2 - redEquHited).TotalSeconds > teachEffective)
                                    {
                                        // pro_blue_body is not cleared on this branch, so the
                                        // pending flag stays set for later presses. In this path,
                                        // only the confirmation further down clears it. The press
                                        // still sets this judge's live time below, so it can take
                                        // part in the agreement test.
                                        if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                        {
                                            ConfirmBlueOrRedAddTechScore("Red", "", "", 2, 1, true, score);
                                        }
                                        else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                        {
                                            ConfirmBlueOrRedAddTechScore("Red", "", "", 2, 2, true, score);
                                        }
                                    }
                                    else if ((pro_blue_body && redEquHited != DateTime.MinValue && ((now2 - redEquHited).TotalSeconds < teachEffective && !redJ1TechTime.HasValue)) ||
                          (pro_blue_body && redEquHited != DateTime.MinValue && (now2 - redEquHited).TotalSeconds < teachEffective && !redJ2TechTime.HasValue))
                                    {
                                        // The linked entry is written only while at least one
                                        // judge's live time is still null. Example with a 1.0 s
                                        // window: a hit at 5.0 and judge 1 pressing at 5.4 with
                                        // both live times null give a RedBody entry for judge 1. A
                                        // press exactly teachEffective after the hit matches
                                        // neither this branch nor the one above, so it writes no
                                        // entry.
                                        if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                        {
                                            ConfirmBlueOrRedAddTechScore("Red", "RedBody", "", 2, 1, true, score);
                                        }
                                        else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                        {
                                            ConfirmBlueOrRedAddTechScore("Red", "RedBody", "", 2, 2, true, score);
                                        }
                                    }
                                }
                                //添加技术掉分的处理
                                if (deleteRedTechPoint == null)
                                {
                                    // The field is bound once and reused. If it already holds a
                                    // handler, that handler is kept.
                                    this.deleteRedTechPoint = this.RemoveRedInvalidTechPointWhen2Judges;
                                }
                                // BeginInvoke runs the removal on a thread-pool thread with this
                                // entry's Guid, so the judge-only entry can later be dropped if it
                                // is never confirmed. The call returns at once, and its result is
                                // never collected.
                                if (deleteRedTechPoint != null) this.deleteRedTechPoint.BeginInvoke(score.Guid, null, null);

                                // The per-judge time is recorded after the entry is added, so the
                                // !HasValue checks above still see the state from before this
                                // press.
                                if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                {
                                    // The *TechTime fields are cleared once a score is confirmed.
                                    // The *TechTimeRecord fields are never cleared here, so they
                                    // keep the last press for the window check below.
                                    redJ1TechTime = now2;

                                    // Right after a press, the live time and the record hold the
                                    // same stamp. They differ once a confirmation nulls the live
                                    // times. The record then still lets the other judge's next
                                    // press pair with this one, if that press comes within
                                    // teachEffective.
                                    redJ1TechTimeRecord = now2;

                                }
                                else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                {
                                    // A judge-3 press sets none of these fields, so judge 3 never
                                    // takes part in the two-judge agreement test below.
                                    redJ2TechTime = now2;

                                    redJ2TechTimeRecord = now2;
                                }
                                // Two judges agree when this judge's live time is set and the
                                // other judge's last recorded press is within teachEffective of
                                // now2. For example, with a window of 1.0, J1 at 10.0 s and J2 at
                                // 10.6 s gives 0.6 ≤ 1.0, so they agree. If J2 came at 11.2 s, it
                                // would wait for another press.
                                if ((redJ1TechTime.HasValue && redJ2TechTimeRecord.HasValue && (now2 - redJ2TechTimeRecord.Value).TotalSeconds <= teachEffective) || (redJ2TechTime.HasValue && redJ1TechTimeRecord.HasValue && (now2 - redJ1TechTimeRecord.Value).TotalSeconds <= teachEffective))
                                {
                                    // Agreement alone scores nothing. Without a pending body flag,
                                    // the two live times stay set and only the two judge-only
                                    // entries written earlier remain, each with its own delayed
                                    // removal already queued.
                                    if (pro_blue_body)
                                    {
                                        // A fresh clock is read because the sensor hit must still
                                        // be inside the window at the moment of confirmation, not
                                        // only when the press began.
                                        DateTime now3 = DateTime.Now;
                                        // Example with a 1.0 s window and a hit at 5.0: agreement
                                        // checked at 5.9 confirms. At 6.1 nothing is confirmed,
                                        // and pro_blue_body and both live times stay as they were.
                                        if (redEquHited != DateTime.MinValue && (now3 - redEquHited).TotalSeconds <= teachEffective)
                                        {
                                            // A new entry with its own Guid is created so the
                                            // confirmed score is not the one just queued for
                                            // removal above.
                                            score = new ScoreContent();
                                            // The flag is set on the new entry before the callee
                                            // sees it, so the confirming call receives an entry
                                            // already marked as sensor-backed.
                                            score.IsSensor = true;
                                            // A fresh Guid keeps this confirmed entry apart from
                                            // the tentative score whose Guid was handed to the
                                            // removal delegate earlier in this same press.
                                            score.Guid = Guid.NewGuid();
                                            // The confirming call is made for the judge whose
                                            // press completed the pair, so that judge's index is
                                            // the one passed on.
                                            if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                            {
                                                // Passing false here, where true was passed above,
                                                // marks this as the confirming call for the linked
                                                // sensor score.
                                                ConfirmBlueOrRedAddTechScore("Red", "RedBody", "", 2, 1, false, score);
                                            }
                                            else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                            {
                                                ConfirmBlueOrRedAddTechScore("Red", "RedBody", "", 2, 2, false, score);
                                            }
                                            // Clearing both live times and the pending flag ends
                                            // this exchange, so a later press cannot confirm the
                                            // same sensor hit a second time.
                                            redJ1TechTime = null;
                                            redJ2TechTime = null;
                                            pro_blue_body = false;
                                            // matchStatus holds the action only during the two
                                            // sends, then goes back to NONE, so other readers see
                                            // NONE outside this block.
                                            MainWindow.pMainWindow.WTMatchActionPosition();
                                            MainWindow.matchStatus = WT_MatchAction.RED_BODY_HIT.ToString();
                                            MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                            MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                                            MainWindow.matchStatus = WT_MatchAction.NONE.ToString();
                                        }
                                    }
                                }


                                // The two-judge score record is reviewed on every press, whether
                                // or not a score was confirmed.
                                ReviewRedScoreRecordWhen2Judges();


                                // getPointReason is a field and is not cleared here, so a press
                                // that awards nothing logs the last reason set.
                                Log.Info(getPointReason);
                            }
                        }
                        else
                        {
                            // Punch mode 1 builds one shared entry from the three judges' presses
                            // and awards the punch once enough of them are marked on it.
                            if (DoubleHelper.GetPunchMode() == 1)
                            {
                                // This pair of fields only times two consecutive presses for
                                // console output. It resets after the second press, so it never
                                // holds more than two.
                                if (refereeJudgeRedPunchTime1 == DateTime.MinValue && refereeJudgeRedPunchTime2 == DateTime.MinValue)
                                {
                                    refereeJudgeRedPunchTime1 = now;
                                    // On the first press of a pair the second field is still
                                    // DateTime.MinValue, so this line prints that minimum value.
                                    Console.WriteLine("第一次" + refereeJudgeRedPunchTime1.ToString());
                                    Console.WriteLine("第二次" + refereeJudgeRedPunchTime2.ToString());
                                }
                                else if (refereeJudgeRedPunchTime1 != DateTime.MinValue && refereeJudgeRedPunchTime2 == DateTime.MinValue)
                                {
                                    refereeJudgeRedPunchTime2 = now;
                                    Console.WriteLine("第一次" + refereeJudgeRedPunchTime1.ToString());
                                    Console.WriteLine("第二次" + refereeJudgeRedPunchTime2.ToString());
                                    // Example: presses at 10.20 s and 10.75 s print 0.55. Both
                                    // fields then return to DateTime.MinValue, so the third press
                                    // starts a new pair. The pair is shared by all three judges
                                    // and has no effect on scoring.
                                    Console.WriteLine("相减" + (refereeJudgeRedPunchTime2 - refereeJudgeRedPunchTime1).TotalSeconds.ToString());
                                    refereeJudgeRedPunchTime1 = DateTime.MinValue;
                                    refereeJudgeRedPunchTime2 = DateTime.MinValue;
                                }

                                // The punch value is read from the rule settings on every press,
                                // so a settings change applies from the next press. It is stored
                                // as text in the pressing judge's judgesN field and passed to
                                // PunchScores when an entry is awarded.
                                int judgeLeftBottomPoints = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftBottomPoints;
                                // Duration() makes the gap absolute. On the first press,
                                // prevRedJudgePunchTime is DateTime.MinValue, so the gap is huge
                                // and a new entry is opened in the else branch.
                                TimeSpan timeSpan = prevRedJudgePunchTime.Subtract(now).Duration();
                                // Within the window, the press joins the current shared entry. The
                                // window is measured from the last time an entry was opened, not
                                // from this judge's own last press.
                                if (timeSpan.TotalSeconds <= teachEffective)
                                {
                                    // clos carries the judge index into the log call on the
                                    // marking branches. It stays 0 only when judgeNumber matches
                                    // no judge, and in that case no branch uses it.
                                    int clos = 0;
                                    if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                    {
                                        clos = 1;
                                        // If the same judge presses again inside the window, it is
                                        // treated as a new punch. A fresh entry is opened so a
                                        // duplicate press cannot count twice toward one entry.
                                        if (tempRedJudgePunchScoreContent.IsJudge1)
                                        {
                                            tempRedJudgePunchScoreContent = new ScoreContent
                                            {
                                                IsSensor = true,
                                                Guid = Guid.NewGuid()
                                            };
                                            // Only judge 1 is marked on the new entry. Marks from
                                            // judges 2 and 3 stay on the row that was current
                                            // before, and that row keeps whatever removal was
                                            // queued when it was opened.
                                            tempRedJudgePunchScoreContent.IsJudge1 = true;
                                            tempRedJudgePunchScoreContent.judges1 = judgeLeftBottomPoints.ToString();
                                            tempRedJudgePunchScoreContent.judge1 = "1";
                                            tempRedJudgePunchScoreContent.judge1Background = new SolidColorBrush(Colors.Yellow);
                                            // Corner 80 and the punch image make the list row show
                                            // as a judge punch. The row is added before any score
                                            // is awarded.
                                            tempRedJudgePunchScoreContent.Corner = 80;
                                            tempRedJudgePunchScoreContent.imagepath = "/Images/punch.png";
                                            // IsGetScore starts false so the marking branch can
                                            // still award this entry later, once enough judges
                                            // mark it inside the window.
                                            tempRedJudgePunchScoreContent.IsGetScore = false;
                                            MainWindow.pMainWindow.Dispatcher.Invoke(delegate
                                            {
                                                // The row is added while the entry is still
                                                // unscored, so the list shows the mark at once. A
                                                // later award edits this same object in place, and
                                                // the refresh at the end makes that edit visible.
                                                MainWindow.pMainWindow.RedAddScoreListView.Items.Add(tempRedJudgePunchScoreContent);
                                            });

                                            // IsTestRedPoint is set whenever a judge opens a red
                                            // punch row here. DeleteNoEffectiveTechBluePunch sets
                                            // the same field back to false after a pass that
                                            // completes without an exception.
                                            IsTestRedPoint = true;
                                            // prevRedJudgePunchTime is set again, so the window
                                            // restarts from this repeated press.
                                            prevRedJudgePunchTime = now;
                                            // The repeat branch logs the judge index as a literal.
                                            // clos holds the same value at this point, so both
                                            // forms log the same number.
                                            AddLogParameterToList("RED_JUDGE_PUNCH", 1, judgeLeftBottomPoints);
                                            // The delegate field is overwritten on every use.
                                            // Whatever handler it held before, possibly the
                                            // two-judge removal set by punch mode 2, is replaced
                                            // by the red punch cleanup before the call.
                                            deleteRedPunch = DeleteNoEffictiveRedPunchNosyn;
                                            // The new entry is queued for removal by Guid, so it
                                            // can be dropped if it never collects enough judges.
                                            deleteRedPunch?.BeginInvoke(tempRedJudgePunchScoreContent.Guid, null, null);
                                        }
                                        else
                                        {
                                            // When this judge has not marked the current entry
                                            // yet, the press adds its mark to it and no new row is
                                            // created.
                                            tempRedJudgePunchScoreContent.IsJudge1 = true;
                                            // The marking branch does not move
                                            // prevRedJudgePunchTime, so the window stays anchored
                                            // at the press that opened the entry. Example with a
                                            // 1.0 s window: an entry opened at 10.0 takes marks at
                                            // 10.5 and 10.9, but a press at 11.1 opens a new entry
                                            // even though the last mark was only 0.2 s earlier.
                                            tempRedJudgePunchScoreContent.judges1 = judgeLeftBottomPoints.ToString();
                                            tempRedJudgePunchScoreContent.judge1 = "1";
                                            tempRedJudgePunchScoreContent.judge1Background = new SolidColorBrush(Colors.Yellow);
                                            AddLogParameterToList("RED_JUDGE_PUNCH", clos, judgeLeftBottomPoints);
                                            // IsGetScore makes the award happen once per entry. A
                                            // judge who presses after the entry has scored only
                                            // adds a mark.
                                            if (tempRedJudgePunchScoreContent.IsEffictive(3) && !tempRedJudgePunchScoreContent.IsGetScore)
                                            {
                                                // The sound, IsGetScore and IsSensor all change
                                                // before the score is written. If SetValue throws,
                                                // the entry already counts as scored and the outer
                                                // catch only logs the error.
                                                DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.punchPath);
                                                tempRedJudgePunchScoreContent.IsGetScore = true;
                                                // Clearing IsSensor once scored sets this entry
                                                // apart from the ones still waiting.
                                                tempRedJudgePunchScoreContent.IsSensor = false;
                                                // The points are written to the temp score by
                                                // property name, so the property name string must
                                                // match the score model exactly.
                                                ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "PunchScores", judgeLeftBottomPoints);
                                                MainWindow.pMainWindow.Dispatcher.Invoke(delegate
                                                {
                                                    // The label is read after SetValue so it shows the
                                                    // total that includes this punch.
                                                    MainWindow.pMainWindow.redScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToString();
                                                });
                                                // The award log carries the points as the eighth
                                                // argument, after six zeros. The per-press log above
                                                // uses the three-argument form with the judge index.
                                                AddLogParameterToList("RED_PUNCH_POINT", 0, 0, 0, 0, 0, 0, judgeLeftBottomPoints);
                                                getPointReason = "Reason:Red_Punch(红方用拳击中对方得分) Points:" + judgeLeftBottomPoints.ToString();
                                            }
                                        }
                                    }
                                    else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                    {
                                        clos = 2;
                                        // Judges 2 and 3 follow the same rule as judge 1: a repeat
                                        // press from the same judge inside the window opens a new
                                        // entry.
                                        if (tempRedJudgePunchScoreContent.IsJudge2)
                                        {
                                            prevRedJudgePunchTime = now;
                                            tempRedJudgePunchScoreContent = new ScoreContent
                                            {
                                                IsSensor = true,
                                                Guid = Guid.NewGuid()
                                            };
                                            tempRedJudgePunchScoreContent.IsJudge2 = true;
                                            tempRedJudgePunchScoreContent.judges2 = judgeLeftBottomPoints.ToString();
                                            tempRedJudgePunchScoreContent.judge2 = "2";
                                            tempRedJudgePunchScoreContent.judge2Background = new SolidColorBrush(Colors.Yellow);
                                            tempRedJudgePunchScoreContent.Corner = 80;
                                            tempRedJudgePunchScoreContent.imagepath = "/Images/punch.png";
                                            tempRedJudgePunchScoreContent.IsGetScore = false;
                                            MainWindow.pMainWindow.Dispatcher.Invoke(delegate
                                            {
                                                MainWindow.pMainWindow.RedAddScoreListView.Items.Add(tempRedJudgePunchScoreContent);
                                            });

                                            IsTestRedPoint = true;
                                            prevRedJudgePunchTime = now;
                                            AddLogParameterToList("RED_JUDGE_PUNCH", 2, judgeLeftBottomPoints);
                                            deleteRedPunch = DeleteNoEffictiveRedPunchNosyn;
                                            // Each repeated press queues its own delayed pass with
                                            // its own Guid, so two repeats in one window lead to
                                            // two independent removal checks.
                                            deleteRedPunch?.BeginInvoke(tempRedJudgePunchScoreContent.Guid, null, null);
                                        }
                                        else
                                        {
                                            // Judge 2 is marked the same way as judge 1: its flag,
                                            // points text and digit are set on the shared entry,
                                            // which is already in the list.
                                            tempRedJudgePunchScoreContent.IsJudge2 = true;
                                            tempRedJudgePunchScoreContent.judges2 = judgeLeftBottomPoints.ToString();
                                            tempRedJudgePunchScoreContent.judge2 = "2";
                                            tempRedJudgePunchScoreContent.judge2Background = new SolidColorBrush(Colors.Yellow);
                                            AddLogParameterToList("RED_JUDGE_PUNCH", clos, judgeLeftBottomPoints);
                                            // IsEffictive is given 3 here. How many marks that
                                            // requires is decided inside ScoreContent, not in this
                                            // method. In punch mode 1, this method only ensures
                                            // that each judge adds at most one mark to any one
                                            // entry.
                                            if (tempRedJudgePunchScoreContent.IsEffictive(3) && !tempRedJudgePunchScoreContent.IsGetScore)
                                            {
                                                DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.punchPath);
                                                tempRedJudgePunchScoreContent.IsGetScore = true;
                                                tempRedJudgePunchScoreContent.IsSensor = false;
                                                ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "PunchScores", judgeLeftBottomPoints);
                                                MainWindow.pMainWindow.Dispatcher.Invoke(delegate
                                                {
                                                    MainWindow.pMainWindow.redScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToString();
                                                });
                                                AddLogParameterToList("RED_PUNCH_POINT", 0, 0, 0, 0, 0, 0, judgeLeftBottomPoints);
                                                getPointReason = "Reason:Red_Punch(红方用拳击中对方得分) Points:" + judgeLeftBottomPoints.ToString();
                                            }
                                        }
                                    }
                                    else if (judgeNumber == MainWindow.pMainWindow.judge3Device.getDeviceName())
                                    {
                                        clos = 3;
                                        // Punch mode 1 is the only red punch mode in which judge 3
                                        // takes part. Mode 2 matches only judges 1 and 2, and mode
                                        // 3 matches judge 1 alone.
                                        if (tempRedJudgePunchScoreContent.IsJudge3)
                                        {
                                            prevRedJudgePunchTime = now;
                                            tempRedJudgePunchScoreContent = new ScoreContent
                                            {
                                                IsSensor = true,
                                                Guid = Guid.NewGuid()
                                            };
                                            tempRedJudgePunchScoreContent.IsJudge3 = true;
                                            tempRedJudgePunchScoreContent.judges3 = judgeLeftBottomPoints.ToString();
                                            tempRedJudgePunchScoreContent.judge3 = "3";
                                            tempRedJudgePunchScoreContent.judge3Background = new SolidColorBrush(Colors.Yellow);
                                            tempRedJudgePunchScoreContent.Corner = 80;
                                            tempRedJudgePunchScoreContent.imagepath = "/Images/punch.png";
                                            tempRedJudgePunchScoreContent.IsGetScore = false;
                                            MainWindow.pMainWindow.Dispatcher.Invoke(delegate
                                            {
                                                MainWindow.pMainWindow.RedAddScoreListView.Items.Add(tempRedJudgePunchScoreContent);
                                            });

                                            IsTestRedPoint = true;
                                            prevRedJudgePunchTime = now;
                                            AddLogParameterToList("RED_JUDGE_PUNCH", 3, judgeLeftBottomPoints);
                                            deleteRedPunch = DeleteNoEffictiveRedPunchNosyn;
                                            deleteRedPunch?.BeginInvoke(tempRedJudgePunchScoreContent.Guid, null, null);
                                        }
                                        else
                                        {
                                            tempRedJudgePunchScoreContent.IsJudge3 = true;
                                            tempRedJudgePunchScoreContent.judges3 = judgeLeftBottomPoints.ToString();
                                            tempRedJudgePunchScoreContent.judge3 = "3";
                                            tempRedJudgePunchScoreContent.judge3Background = new SolidColorBrush(Colors.Yellow);
                                            AddLogParameterToList("RED_JUDGE_PUNCH", clos, judgeLeftBottomPoints);
                                            if (tempRedJudgePunchScoreContent.IsEffictive(3) && !tempRedJudgePunchScoreContent.IsGetScore)
                                            {
                                                DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.punchPath);
                                                tempRedJudgePunchScoreContent.IsGetScore = true;
                                                tempRedJudgePunchScoreContent.IsSensor = false;
                                                ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "PunchScores", judgeLeftBottomPoints);
                                                MainWindow.pMainWindow.Dispatcher.Invoke(delegate
                                                {
                                                    MainWindow.pMainWindow.redScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToString();
                                                });
                                                AddLogParameterToList("RED_PUNCH_POINT", 0, 0, 0, 0, 0, 0, judgeLeftBottomPoints);
                                                getPointReason = "Reason:Red_Punch(红方用拳击中对方得分) Points:" + judgeLeftBottomPoints.ToString();
                                            }
                                        }
                                    }
                                    // The punch status is broadcast on every in-window press, even
                                    // when this press adds only a mark and does not award.
                                    MainWindow.pMainWindow.WTMatchActionPosition();
                                    MainWindow.matchStatus = WT_MatchAction.RED_PUNCH.ToString();
                                    MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                    MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                                    MainWindow.matchStatus = WT_MatchAction.NONE.ToString();
                                }
                                else
                                {
                                    // This repeats the gap test from above. It is the only way
                                    // into the else branch, so the press always opens a new entry
                                    // here.
                                    timeSpan = prevRedJudgePunchTime.Subtract(now).Duration();
                                    if (timeSpan.TotalSeconds > teachEffective)
                                    {
                                        // A new entry replaces the shared one. Marks from the
                                        // previous window are not carried over.
                                        tempRedJudgePunchScoreContent = new ScoreContent
                                        {
                                            IsSensor = true,
                                            Guid = Guid.NewGuid()
                                        };
                                        // Only the judge who opened the entry gets a mark here.
                                        // The other judges' flags start false on the new entry,
                                        // and their in-window presses add them later through the
                                        // marking branches.
                                        if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                        {
                                            tempRedJudgePunchScoreContent.IsJudge1 = true;
                                            tempRedJudgePunchScoreContent.judges1 = judgeLeftBottomPoints.ToString();
                                            tempRedJudgePunchScoreContent.judge1 = "1";
                                            tempRedJudgePunchScoreContent.judge1Background = new SolidColorBrush(Colors.Yellow);
                                            tempRedJudgePunchScoreContent.Corner = 80;
                                            tempRedJudgePunchScoreContent.imagepath = "/Images/punch.png";
                                            tempRedJudgePunchScoreContent.IsGetScore = false;
                                            MainWindow.pMainWindow.Dispatcher.Invoke(delegate
                                            {
                                                MainWindow.pMainWindow.RedAddScoreListView.Items.Add(tempRedJudgePunchScoreContent);
                                            });

                                            IsTestRedPoint = true;
                                            // This is the window start that later presses are
                                            // measured from. It is written only when judgeNumber
                                            // matches a judge, so a press from an unknown device
                                            // opens an empty entry without moving the window.
                                            prevRedJudgePunchTime = now;
                                            AddLogParameterToList("RED_JUDGE_PUNCH", 1, judgeLeftBottomPoints);
                                        }
                                        else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                        {
                                            tempRedJudgePunchScoreContent.IsJudge2 = true;
                                            tempRedJudgePunchScoreContent.judges2 = judgeLeftBottomPoints.ToString();
                                            tempRedJudgePunchScoreContent.judge2 = "2";
                                            tempRedJudgePunchScoreContent.judge2Background = new SolidColorBrush(Colors.Yellow);
                                            tempRedJudgePunchScoreContent.Corner = 80;
                                            tempRedJudgePunchScoreContent.imagepath = "/Images/punch.png";
                                            tempRedJudgePunchScoreContent.IsGetScore = false;
                                            MainWindow.pMainWindow.Dispatcher.Invoke(delegate
                                            {
                                                MainWindow.pMainWindow.RedAddScoreListView.Items.Add(tempRedJudgePunchScoreContent);
                                            });
                                            IsTestRedPoint = true;
                                            prevRedJudgePunchTime = now;
                                            AddLogParameterToList("RED_JUDGE_PUNCH", 2, judgeLeftBottomPoints);
                                        }
                                        else if (judgeNumber == MainWindow.pMainWindow.judge3Device.getDeviceName())
                                        {
                                            tempRedJudgePunchScoreContent.IsJudge3 = true;
                                            tempRedJudgePunchScoreContent.judges3 = judgeLeftBottomPoints.ToString();
                                            tempRedJudgePunchScoreContent.judge3 = "3";
                                            tempRedJudgePunchScoreContent.judge3Background = new SolidColorBrush(Colors.Yellow);
                                            tempRedJudgePunchScoreContent.Corner = 80;
                                            tempRedJudgePunchScoreContent.imagepath = "/Images/punch.png";
                                            tempRedJudgePunchScoreContent.IsGetScore = false;
                                            MainWindow.pMainWindow.Dispatcher.Invoke(delegate
                                            {
                                                MainWindow.pMainWindow.RedAddScoreListView.Items.Add(tempRedJudgePunchScoreContent);
                                            });
                                            IsTestRedPoint = true;
                                            prevRedJudgePunchTime = now;
                                            AddLogParameterToList("RED_JUDGE_PUNCH", 3, judgeLeftBottomPoints);
                                        }
                                        // The removal is queued once, after the judge-specific
                                        // setup, because all three judges share the same
                                        // follow-up.
                                        deleteRedPunch = DeleteNoEffictiveRedPunchNosyn;
                                        deleteRedPunch?.BeginInvoke(tempRedJudgePunchScoreContent.Guid, null, null);
                                    }
                                }

                                // The two-judge review also runs in punch mode 1, after the
                                // shared-entry work. It is called without any values from this
                                // press.
                                ReviewRedScoreRecordWhen2Judges();


                                Log.Info(getPointReason);
                            }
                            else if (DoubleHelper.GetPunchMode() == 2)
                            {
                                // Punch mode 2 follows the two-judge pattern of the turning-kick
                                // path, but is matched against prevRedPuhchTime and the punch flag
                                // pro_red_bodyBypunchNew.
                                if (refereeJudgeRedPunchTime1 == DateTime.MinValue && refereeJudgeRedPunchTime2 == DateTime.MinValue)
                                {
                                    // Modes 1 and 2 share these timing fields. If the mode changes
                                    // between two presses, the first stamp is carried into the
                                    // other mode's console output.
                                    refereeJudgeRedPunchTime1 = now;
                                    Console.WriteLine("第一次" + refereeJudgeRedPunchTime1.ToString());
                                    Console.WriteLine("第二次" + refereeJudgeRedPunchTime2.ToString());
                                }
                                else if (refereeJudgeRedPunchTime1 != DateTime.MinValue && refereeJudgeRedPunchTime2 == DateTime.MinValue)
                                {
                                    refereeJudgeRedPunchTime2 = now;
                                    Console.WriteLine("第一次" + refereeJudgeRedPunchTime1.ToString());
                                    Console.WriteLine("第二次" + refereeJudgeRedPunchTime2.ToString());
                                    Console.WriteLine("相减" + (refereeJudgeRedPunchTime2 - refereeJudgeRedPunchTime1).TotalSeconds.ToString());
                                    refereeJudgeRedPunchTime1 = DateTime.MinValue;
                                    refereeJudgeRedPunchTime2 = DateTime.MinValue;
                                }

                                int judgeLeftBottomPoints = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftBottomPoints;

                                // score receives the judge-only or sensor-linked punch entry and
                                // supplies the Guid for removal below.
                                ScoreContent score = new ScoreContent();
                                // curTime plays the same part here that now2 plays in the
                                // turning-kick path: one stamp for the sensor comparison, the
                                // per-judge times and the agreement test.
                                DateTime curTime = DateTime.Now;

                                // The red punch path waits on pro_red_bodyBypunchNew, while the
                                // red tech paths wait on pro_blue_body. Each path reads only the
                                // flag named in it.
                                if (!pro_red_bodyBypunchNew)
                                {
                                    // Mode 2 pairs judges 1 and 2 only. A judge-3 press leaves
                                    // score as constructed, yet its Guid is still queued for
                                    // removal below.
                                    if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                    {
                                        // The third argument "punch" is passed on every tentative
                                        // call in this mode. The confirming calls further down
                                        // pass it empty.
                                        ConfirmBlueOrRedAddTechScore("Red", "", "punch", 2, 1, true, score);
                                    }
                                    else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                    {
                                        ConfirmBlueOrRedAddTechScore("Red", "", "punch", 2, 2, true, score);
                                    }
                                }
                                else
                                {
                                    // A press more than teachEffective seconds after the last
                                    // sensor punch is recorded as judge-only, even though the flag
                                    // is still set.
                                    if (pro_red_bodyBypunchNew && prevRedPuhchTime != DateTime.MinValue && (curTime - prevRedPuhchTime).TotalSeconds > teachEffective)
                                    {
                                        if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                        {
                                            // Outside the window from the sensor punch, the press
                                            // is stored as judge-only and pro_red_bodyBypunchNew
                                            // stays set for later presses.
                                            ConfirmBlueOrRedAddTechScore("Red", "", "punch", 2, 1, true, score);
                                        }
                                        else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                        {
                                            ConfirmBlueOrRedAddTechScore("Red", "", "punch", 2, 2, true, score);
                                        }
                                    }
                                    else if ((pro_red_bodyBypunchNew && prevRedPuhchTime != DateTime.MinValue && (curTime - prevRedPuhchTime).TotalSeconds < teachEffective && !redJ1PunchTime.HasValue) ||
                          (pro_red_bodyBypunchNew && prevRedPuhchTime != DateTime.MinValue && (curTime - prevRedPuhchTime).TotalSeconds < teachEffective && !redJ2PunchTime.HasValue))
                                    {
                                        // Example with a 1.0 s window: a sensor punch at 20.0 and
                                        // judge 2 pressing at 20.3 while redJ2PunchTime is null
                                        // write a RedPunch-linked entry for judge 2.
                                        if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                        {
                                            ConfirmBlueOrRedAddTechScore("Red", "RedPunch", "punch", 2, 1, true, score);
                                        }
                                        else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                        {
                                            ConfirmBlueOrRedAddTechScore("Red", "RedPunch", "punch", 2, 2, true, score);
                                        }

                                    }
                                }

                                //添加技术掉分的处理
                                deleteRedPunch = RemoveRedInvalidTechPointWhen2Judges;
                                // Mode 2 points the shared deleteRedPunch field at the two-judge
                                // removal, so the field holds that handler until another path
                                // reassigns it. The handler runs on a pool thread and receives the
                                // tentative entry's Guid.
                                deleteRedPunch?.BeginInvoke(score.Guid, null, null);

                                if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                {
                                    // The live time and the record time are set together. Only the
                                    // live time is cleared when a score is confirmed.
                                    redJ1PunchTime = curTime;
                                    redJ1PunchTimeRecord = curTime;
                                }
                                else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                {
                                    redJ2PunchTime = curTime;
                                    redJ2PunchTimeRecord = curTime;
                                }
                                // Same two-judge agreement rule as for the turning kick, applied
                                // to the punch times.
                                if ((redJ1PunchTime.HasValue && redJ2PunchTimeRecord.HasValue && (curTime - redJ2PunchTimeRecord.Value).TotalSeconds <= teachEffective) || (redJ2PunchTime.HasValue && redJ1PunchTimeRecord.HasValue && (curTime - redJ1PunchTimeRecord.Value).TotalSeconds <= teachEffective))
                                {
                                    // As in the turning-kick path, agreement without a pending
                                    // punch flag confirms nothing and leaves both live times set.
                                    if (pro_red_bodyBypunchNew)
                                    {
                                        DateTime time = DateTime.Now;
                                        // The sensor punch must still be within the window when
                                        // the judges agree. If it is not, nothing is confirmed and
                                        // the live times stay set.
                                        if (prevRedPuhchTime != DateTime.MinValue && (time - prevRedPuhchTime).TotalSeconds <= teachEffective)
                                        {
                                            score = new ScoreContent();
                                            score.IsSensor = true;
                                            score.Guid = Guid.NewGuid();
                                            if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                            {
                                                ConfirmBlueOrRedAddTechScore("Red", "RedPunch", "", 2, 1, false, score);
                                            }
                                            else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                            {
                                                ConfirmBlueOrRedAddTechScore("Red", "RedPunch", "", 2, 2, false, score);
                                            }
                                            // Clearing both live times and the flag ends this
                                            // punch, so the next press starts a fresh pairing.
                                            redJ1PunchTime = null;
                                            redJ2PunchTime = null;
                                            pro_red_bodyBypunchNew = false;
                                            MainWindow.pMainWindow.WTMatchActionPosition();
                                            MainWindow.matchStatus = WT_MatchAction.RED_PUNCH.ToString();
                                            MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                            MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                                            MainWindow.matchStatus = WT_MatchAction.NONE.ToString();
                                        }
                                    }
                                }


                                ReviewRedScoreRecordWhen2Judges();


                                Log.Info(getPointReason);
                            }
                            else if (DoubleHelper.GetPunchMode() == 3)
                            {
                                // Punch mode 3 awards on a single judge-1 press that lands within
                                // the window of a sensor punch. Judges 2 and 3 are not handled
                                // here.
                                int judgeLeftBottomPoints = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftBottomPoints;
                                // The gap is measured to the sensor punch time prevRedPuhchTime,
                                // not to the judges' previous press.
                                TimeSpan timeSpan = prevRedPuhchTime.Subtract(now).Duration();
                                // Duration() makes the gap absolute, so a judge-1 press up to
                                // teachEffective before the sensor time also falls inside. Example
                                // with a 1.0 s window and a sensor punch at 30.0: a press at 30.7
                                // enters here, and one at 31.4 goes to the else branch.
                                if (timeSpan.TotalSeconds <= teachEffective)
                                {
                                    int clos = 0;
                                    if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                    {
                                        clos = 1;

                                        // Each judge-1 press inside the window replaces the
                                        // current entry.
                                        tempRedJudgePunchScoreContent = new ScoreContent
                                        {
                                            IsSensor = true,
                                            Guid = Guid.NewGuid()
                                        };
                                        tempRedJudgePunchScoreContent.IsJudge1 = true;
                                        // The mark fields are filled even though the entry may
                                        // never be shown. Only the pending-flag branch below adds
                                        // it to the list.
                                        tempRedJudgePunchScoreContent.judges1 = judgeLeftBottomPoints.ToString();
                                        tempRedJudgePunchScoreContent.judge1 = "1";
                                        tempRedJudgePunchScoreContent.judge1Background = new SolidColorBrush(Colors.Yellow);
                                        tempRedJudgePunchScoreContent.Corner = 80;
                                        tempRedJudgePunchScoreContent.imagepath = "/Images/punch.png";

                                        // The press is logged before the flag test, so an
                                        // in-window press made after the punch was already awarded
                                        // is still logged as a judge punch.
                                        AddLogParameterToList("RED_JUDGE_PUNCH", clos, judgeLeftBottomPoints);

                                        // The score is awarded only while the sensor punch is
                                        // still pending. If the flag is already cleared, the entry
                                        // is built but never added to the list.
                                        if (pro_red_bodyBypunchNew)
                                        {
                                            DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.punchPath);
                                            // The entry is marked as scored and non-sensor before
                                            // the row is added, so the row enters the list already
                                            // in its final state.
                                            tempRedJudgePunchScoreContent.IsGetScore = true;
                                            tempRedJudgePunchScoreContent.IsSensor = false;
                                            ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "PunchScores", judgeLeftBottomPoints);
                                            MainWindow.pMainWindow.Dispatcher.Invoke(delegate
                                            {
                                                MainWindow.pMainWindow.RedAddScoreListView.Items.Add(tempRedJudgePunchScoreContent);
                                                // The row is added and the label updated in one UI
                                                // call, so they appear together.
                                                MainWindow.pMainWindow.redScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToString();
                                            });
                                            // This runs on the UI thread, because the whole method
                                            // does, so reading Items here is not a cross-thread
                                            // access.
                                            foreach (var item in MainWindow.pMainWindow.RedAddScoreListView.Items)
                                            {
                                                // Writes each row of the red list to the console. No
                                                // state changes here.
                                                Console.WriteLine(item);
                                            }
                                            AddLogParameterToList("RED_PUNCH_POINT", 0, 0, 0, 0, 0, 0, judgeLeftBottomPoints);
                                            getPointReason = "Reason:Red_Punch(红方用拳击中对方得分) Points:" + judgeLeftBottomPoints.ToString();
                                            // Clearing the flag makes a second judge-1 press for
                                            // the same sensor punch award nothing.
                                            pro_red_bodyBypunchNew = false;

                                            MainWindow.pMainWindow.WTMatchActionPosition();
                                            MainWindow.matchStatus = WT_MatchAction.RED_PUNCH.ToString();
                                            MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                            MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                                            MainWindow.matchStatus = WT_MatchAction.NONE.ToString();
                                        }
                                    }
                                }
                                else
                                {
                                    // Outside the window, only judge 1 opens a judge-only entry. A
                                    // press from another judge still replaces the current entry
                                    // with an empty one, and that empty entry is queued for
                                    // removal.
                                    timeSpan = prevRedPuhchTime.Subtract(now).Duration();
                                    if (timeSpan.TotalSeconds > teachEffective)
                                    {
                                        Console.WriteLine(judgeNumber);
                                        tempRedJudgePunchScoreContent = new ScoreContent
                                        {
                                            IsSensor = true,
                                            Guid = Guid.NewGuid()
                                        };
                                        if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                        {
                                            tempRedJudgePunchScoreContent.IsJudge1 = true;
                                            tempRedJudgePunchScoreContent.judges1 = judgeLeftBottomPoints.ToString();
                                            tempRedJudgePunchScoreContent.judge1 = "1";
                                            tempRedJudgePunchScoreContent.judge1Background = new SolidColorBrush(Colors.Yellow);
                                            tempRedJudgePunchScoreContent.Corner = 80;
                                            tempRedJudgePunchScoreContent.imagepath = "/Images/punch.png";
                                            tempRedJudgePunchScoreContent.IsGetScore = false;
                                            Console.WriteLine(tempRedJudgePunchScoreContent);
                                            MainWindow.pMainWindow.Dispatcher.Invoke(delegate
                                            {
                                                MainWindow.pMainWindow.RedAddScoreListView.Items.Add(tempRedJudgePunchScoreContent);
                                            });
                                            foreach (var item in MainWindow.pMainWindow.RedAddScoreListView.Items)
                                            {
                                                Console.WriteLine(item);
                                            }
                                            // Mode 3 measures its window from prevRedPuhchTime, so
                                            // this write to prevRedJudgePunchTime matters only to
                                            // later presses in punch mode 1.
                                            IsTestRedPoint = true;
                                            prevRedJudgePunchTime = now;
                                            AddLogParameterToList("RED_JUDGE_PUNCH", 1, judgeLeftBottomPoints);
                                        }

                                        Console.WriteLine("222222222222" + deleteRedPunch?.ToString());
                                        deleteRedPunch = DeleteNoEffictiveRedPunchNosyn;
                                        // The removal is queued with whichever entry was just
                                        // created, including the empty one from a judge other than
                                        // judge 1.
                                        deleteRedPunch?.BeginInvoke(tempRedJudgePunchScoreContent.Guid, null, null);
                                    }
                                }
                                Log.Info(getPointReason);
                            }
                        }
                    }
                    else if (cmd == 1)
                    {
                        // Blue press, mirroring the red cmd 5 logic. Blue is matched against
                        // blueEquHited and pro_red_body.
                        if (DoubleHelper.GetMatchClassification() != 0)
                        {
                            if (DoubleHelper.GetMatchClassification() == 1)
                            {
                                //判断是否显示左下角文字
                                if (int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARATurningKickPoints) == 0)
                                {
                                    // As on red, returning here skips the list refresh and the
                                    // automatic decision for this press.
                                    return;
                                }

                                // Blue scoring waits on pro_red_body, just as red scoring waits on
                                // pro_blue_body. The time compared is blueEquHited.
                                if (pro_red_body)
                                {
                                    // This log is written before the entry branches, so it appears
                                    // whether the press later links to the hit or is stored as
                                    // judge-only.
                                    AddLogParameterToList("BLUE_JUDGE_BODY_T_TECH", 1, 1);
                                }

                                ScoreContent score = new ScoreContent();
                                DateTime now2 = DateTime.Now;

                                if (!pro_red_body)
                                {
                                    if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                    {
                                        // Same argument pattern as on red, with "Blue" as the
                                        // side. A judge-3 press matches neither branch.
                                        ConfirmBlueOrRedAddTechScore("Blue", "", "", 2, 1, true, score);
                                    }
                                    else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                    {
                                        ConfirmBlueOrRedAddTechScore("Blue", "", "", 2, 2, true, score);
                                    }
                                }
                                else
                                {
                                    // Beyond the window from the blue sensor hit, the press is
                                    // recorded as judge-only.
                                    if (pro_red_body && blueEquHited != DateTime.MinValue && (now2 - blueEquHited).TotalSeconds > teachEffective)
                                    {
                                        if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                        {
                                            ConfirmBlueOrRedAddTechScore("Blue", "", "", 2, 1, true, score);
                                        }
                                        else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                        {
                                            ConfirmBlueOrRedAddTechScore("Blue", "", "", 2, 2, true, score);
                                        }
                                    }
                                    else if ((pro_red_body && blueEquHited != DateTime.MinValue && ((now2 - blueEquHited).TotalSeconds < teachEffective && !blueJ1TechTime.HasValue)) ||
                          (pro_red_body && blueEquHited != DateTime.MinValue && (now2 - blueEquHited).TotalSeconds < teachEffective && !blueJ2TechTime.HasValue))
                                    {
                                        // blueJ1TechTime and blueJ2TechTime are the same fields
                                        // that classification 0 blue tech presses use. Live times
                                        // left set by one kind of press therefore change the
                                        // outcome of this test for the other.
                                        if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                        {
                                            // Example with a 1.0 s window: a blue hit at 12.0 and
                                            // judge 2 pressing at 12.5 while blueJ2TechTime is
                                            // null write a BlueBody entry for judge 2.
                                            ConfirmBlueOrRedAddTechScore("Blue", "BlueBody", "", 2, 1, true, score);
                                        }
                                        else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                        {
                                            ConfirmBlueOrRedAddTechScore("Blue", "BlueBody", "", 2, 2, true, score);
                                        }
                                    }
                                }

                                //添加技术掉分的处理
                                if (deleteBlueTechPoint == null)
                                {
                                    // Bound once. A handler already present is kept.
                                    this.deleteBlueTechPoint = this.RemoveBlueInvalidTechPointWhen2Judges;
                                }
                                // Blue has its own delegate field, so binding deleteBlueTechPoint
                                // never changes the red one.
                                if (deleteBlueTechPoint != null) this.deleteBlueTechPoint.BeginInvoke(score.Guid, null, null);

                                if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                {
                                    blueJ1TechTime = now2;

                                    blueJ1TechTimeRecord = now2;

                                }
                                else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                {
                                    blueJ2TechTime = now2;

                                    blueJ2TechTimeRecord = now2;
                                }
                                // Blue two-judge agreement: this judge's live time against the
                                // other judge's last recorded press, within teachEffective.
                                if ((blueJ1TechTime.HasValue && blueJ2TechTimeRecord.HasValue && (now2 - blueJ2TechTimeRecord.Value).TotalSeconds <= teachEffective) || (blueJ2TechTime.HasValue && blueJ1TechTimeRecord.HasValue && (now2 - blueJ1TechTimeRecord.Value).TotalSeconds <= teachEffective))
                                {
                                    if (pro_red_body)
                                    {
                                        DateTime now3 = DateTime.Now;
                                        if (blueEquHited != DateTime.MinValue && (now3 - blueEquHited).TotalSeconds <= teachEffective)
                                        {
                                            score = new ScoreContent();
                                            score.IsSensor = true;
                                            score.Guid = Guid.NewGuid();
                                            if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                            {
                                                // The confirming blue call passes false with the new
                                                // sensor-backed entry, matching the red confirming
                                                // call.
                                                ConfirmBlueOrRedAddTechScore("Blue", "BlueBody", "", 2, 1, false, score);
                                            }
                                            else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                            {
                                                ConfirmBlueOrRedAddTechScore("Blue", "BlueBody", "", 2, 2, false, score);
                                            }
                                            // Clearing the live times and the flag stops a later
                                            // press from re-confirming the same hit.
                                            blueJ1TechTime = null;
                                            blueJ2TechTime = null;
                                            pro_red_body = false;
                                            MainWindow.pMainWindow.WTMatchActionPosition();
                                            MainWindow.matchStatus = WT_MatchAction.BLUE_BODY_HIT.ToString();
                                            MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                            MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                                            MainWindow.matchStatus = WT_MatchAction.NONE.ToString();
                                        }
                                    }
                                }


                                ReviewBlueScoreRecordWhen2Judges();


                                Log.Info(getPointReason);
                            }
                        }
                        else
                        {
                            // Blue punch mode 1 uses the blue judge flags IsRightJudge1-3 and
                            // IsRightEffictive instead of the red ones.
                            if (DoubleHelper.GetPunchMode() == 1)
                            {
                                // Blue keeps its own console timing pair, separate from red's, so
                                // a red press and a blue press are never paired in this output.
                                if (refereeJudgeBluePunchTime1 == DateTime.MinValue && refereeJudgeBluePunchTime2 == DateTime.MinValue)
                                {
                                    refereeJudgeBluePunchTime1 = now;
                                    Console.WriteLine("第一次" + refereeJudgeBluePunchTime1.ToString());
                                    Console.WriteLine("第二次" + refereeJudgeBluePunchTime2.ToString());
                                }
                                else if (refereeJudgeBluePunchTime1 != DateTime.MinValue && refereeJudgeBluePunchTime2 == DateTime.MinValue)
                                {
                                    refereeJudgeBluePunchTime2 = now;
                                    Console.WriteLine("第一次" + refereeJudgeBluePunchTime1.ToString());
                                    Console.WriteLine("第二次" + refereeJudgeBluePunchTime2.ToString());
                                    Console.WriteLine("相减" + (refereeJudgeBluePunchTime2 - refereeJudgeBluePunchTime1).TotalSeconds.ToString());
                                    refereeJudgeBluePunchTime1 = DateTime.MinValue;
                                    refereeJudgeBluePunchTime2 = DateTime.MinValue;
                                }

                                // Blue reads JudgeRightBottomPoints while red reads
                                // JudgeLeftBottomPoints, so the two corners can be given different
                                // punch values.
                                int judgeRightBottomPoints = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightBottomPoints;
                                // The first blue press ever sees prevBlueJudgePunchTime at
                                // MinValue, so it goes to the else branch and opens an entry.
                                TimeSpan timeSpan = prevBlueJudgePunchTime.Subtract(now).Duration();
                                if (timeSpan.TotalSeconds <= teachEffective)
                                {
                                    if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                    {
                                        // A repeat press from judge 1 inside the window opens a
                                        // new entry. PQdeleteBluePunch handles its follow-up
                                        // instead of the delegate used in the else branch.
                                        if (tempBlueJudgePunchScoreContent.IsRightJudge1)
                                        {
                                            tempBlueJudgePunchScoreContent = new ScoreContent
                                            {
                                                IsSensor = true,
                                                Guid = Guid.NewGuid()
                                            };
                                            prevBlueJudgePunchTime = now;
                                            AddLogParameterToList("BLUE_JUDGE_PUNCH", 1, judgeRightBottomPoints);
                                            // After a repeat press, the new entry holds only judge
                                            // 1's mark. The shared award check after the judge
                                            // branches then runs on this new entry.
                                            tempBlueJudgePunchScoreContent.IsRightJudge1 = true;
                                            tempBlueJudgePunchScoreContent.judges1 = judgeRightBottomPoints.ToString();
                                            tempBlueJudgePunchScoreContent.judge1 = "1";
                                            tempBlueJudgePunchScoreContent.judge1Background = new SolidColorBrush(Colors.Yellow);
                                            tempBlueJudgePunchScoreContent.Corner = 80;
                                            tempBlueJudgePunchScoreContent.imagepath = "/Images/punch.png";
                                            tempBlueJudgePunchScoreContent.IsGetScore = false;
                                            MainWindow.pMainWindow.Dispatcher.Invoke(delegate
                                            {
                                                MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(tempBlueJudgePunchScoreContent);
                                            });

                                            prevBlueJudgePunchTime = now;
                                            // IsTestBluePoint is set here as on the other blue
                                            // punch-mode-1 branches that open an entry.
                                            IsTestBluePoint = true;
                                            // PQdeleteBluePunch is called directly, with no Guid
                                            // and not through BeginInvoke. It runs on the UI
                                            // thread and returns before the award check below.
                                            PQdeleteBluePunch();
                                        }
                                        else
                                        {
                                            // The first press from this judge in the window only
                                            // adds its mark. The award check follows after the
                                            // judge branches.
                                            AddLogParameterToList("BLUE_JUDGE_PUNCH", 1, judgeRightBottomPoints);
                                            tempBlueJudgePunchScoreContent.IsRightJudge1 = true;
                                            tempBlueJudgePunchScoreContent.judges1 = judgeRightBottomPoints.ToString();
                                            tempBlueJudgePunchScoreContent.judge1 = "1";
                                            // No award is made here. The shared check after the
                                            // judge branches decides whether this mark completes
                                            // the entry.
                                            tempBlueJudgePunchScoreContent.judge1Background = new SolidColorBrush(Colors.Yellow);
                                        }
                                    }
                                    else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                    {
                                        if (tempBlueJudgePunchScoreContent.IsRightJudge2)
                                        {
                                            tempBlueJudgePunchScoreContent = new ScoreContent
                                            {
                                                IsSensor = true,
                                                Guid = Guid.NewGuid()
                                            };
                                            AddLogParameterToList("BLUE_JUDGE_PUNCH", 2, judgeRightBottomPoints);
                                            tempBlueJudgePunchScoreContent.IsRightJudge2 = true;
                                            tempBlueJudgePunchScoreContent.judges2 = judgeRightBottomPoints.ToString();
                                            tempBlueJudgePunchScoreContent.judge2 = "2";
                                            tempBlueJudgePunchScoreContent.judge2Background = new SolidColorBrush(Colors.Yellow);
                                            tempBlueJudgePunchScoreContent.Corner = 80;
                                            tempBlueJudgePunchScoreContent.imagepath = "/Images/punch.png";
                                            tempBlueJudgePunchScoreContent.IsGetScore = false;
                                            MainWindow.pMainWindow.Dispatcher.Invoke(delegate
                                            {
                                                MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(tempBlueJudgePunchScoreContent);
                                            });


                                            prevBlueJudgePunchTime = now;

                                            IsTestBluePoint = true;
                                            prevBlueJudgePunchTime = now;
                                            PQdeleteBluePunch();
                                        }
                                        else
                                        {
                                            AddLogParameterToList("BLUE_JUDGE_PUNCH", 2, judgeRightBottomPoints);
                                            tempBlueJudgePunchScoreContent.IsRightJudge2 = true;
                                            tempBlueJudgePunchScoreContent.judges2 = judgeRightBottomPoints.ToString();
                                            tempBlueJudgePunchScoreContent.judge2 = "2";
                                            tempBlueJudgePunchScoreContent.judge2Background = new SolidColorBrush(Colors.Yellow);
                                        }
                                    }
                                    else if (judgeNumber == MainWindow.pMainWindow.judge3Device.getDeviceName())
                                    {
                                        if (tempBlueJudgePunchScoreContent.IsRightJudge3)
                                        {
                                            tempBlueJudgePunchScoreContent = new ScoreContent
                                            {
                                                IsSensor = true,
                                                Guid = Guid.NewGuid()
                                            };
                                            prevBlueJudgePunchTime = now;
                                            AddLogParameterToList("BLUE_JUDGE_PUNCH", 3, judgeRightBottomPoints);
                                            tempBlueJudgePunchScoreContent.IsRightJudge3 = true;
                                            tempBlueJudgePunchScoreContent.judges3 = judgeRightBottomPoints.ToString();
                                            tempBlueJudgePunchScoreContent.judge3 = "3";
                                            tempBlueJudgePunchScoreContent.judge3Background = new SolidColorBrush(Colors.Yellow);
                                            tempBlueJudgePunchScoreContent.Corner = 80;
                                            tempBlueJudgePunchScoreContent.imagepath = "/Images/punch.png";
                                            tempBlueJudgePunchScoreContent.IsGetScore = false;
                                            MainWindow.pMainWindow.Dispatcher.Invoke(delegate
                                            {
                                                MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(tempBlueJudgePunchScoreContent);
                                            });


                                            prevBlueJudgePunchTime = now;

                                            IsTestBluePoint = true;
                                            PQdeleteBluePunch();
                                        }
                                        else
                                        {
                                            AddLogParameterToList("BLUE_JUDGE_PUNCH", 3, judgeRightBottomPoints);
                                            tempBlueJudgePunchScoreContent.IsRightJudge3 = true;
                                            tempBlueJudgePunchScoreContent.judges3 = judgeRightBottomPoints.ToString();
                                            tempBlueJudgePunchScoreContent.judge3 = "3";
                                            tempBlueJudgePunchScoreContent.judge3Background = new SolidColorBrush(Colors.Yellow);
                                        }
                                    }
                                    // Unlike the red side, the award check runs once after any
                                    // judge's press, including the press that opened a new entry.
                                    // IsGetScore keeps it to one award per entry.
                                    if (tempBlueJudgePunchScoreContent.IsRightEffictive(3) && !tempBlueJudgePunchScoreContent.IsGetScore)
                                    {
                                        // IsGetScore and IsSensor change before the sound and the
                                        // score write. If a later step throws, the entry still
                                        // counts as scored.
                                        tempBlueJudgePunchScoreContent.IsGetScore = true;
                                        tempBlueJudgePunchScoreContent.IsSensor = false;
                                        DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.punchPath);
                                        ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "PunchScores", judgeRightBottomPoints);
                                        // The blue log call passes one fewer zero than the red
                                        // calls. The argument position presumably matters to
                                        // AddLogParameterToList.
                                        AddLogParameterToList("BLUE_PUNCH_POINT", 0, 0, 0, 0, 0, judgeRightBottomPoints);
                                        MainWindow.pMainWindow.Dispatcher.Invoke(delegate
                                        {
                                            MainWindow.pMainWindow.blueScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToString();
                                        });
                                        getPointReason = "Reason:blue_punch_point(青方用拳击中对方得分) Points:" + judgeRightBottomPoints.ToString();
                                    }
                                    // The blue punch status is broadcast on every in-window press,
                                    // whether or not a score was awarded.
                                    MainWindow.pMainWindow.WTMatchActionPosition();
                                    MainWindow.matchStatus = WT_MatchAction.BLUE_PUNCH.ToString();
                                    MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                    MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                                    MainWindow.matchStatus = WT_MatchAction.NONE.ToString();
                                }
                                else
                                {
                                    // The gap test is repeated, so the else branch always opens a
                                    // new blue entry.
                                    timeSpan = prevBlueJudgePunchTime.Subtract(now).Duration();
                                    if (timeSpan.TotalSeconds > teachEffective)
                                    {
                                        tempBlueJudgePunchScoreContent = new ScoreContent
                                        {
                                            IsSensor = true,
                                            Guid = Guid.NewGuid()
                                        };
                                        if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                        {
                                            // On this blue path the judge press is logged first
                                            // and the entry filled after. The red path fills first
                                            // and logs after the row is added.
                                            AddLogParameterToList("BLUE_JUDGE_PUNCH", 1, judgeRightBottomPoints);
                                            tempBlueJudgePunchScoreContent.IsRightJudge1 = true;
                                            tempBlueJudgePunchScoreContent.judges1 = judgeRightBottomPoints.ToString();
                                            tempBlueJudgePunchScoreContent.judge1 = "1";
                                            tempBlueJudgePunchScoreContent.judge1Background = new SolidColorBrush(Colors.Yellow);
                                            tempBlueJudgePunchScoreContent.Corner = 80;
                                            tempBlueJudgePunchScoreContent.imagepath = "/Images/punch.png";
                                            tempBlueJudgePunchScoreContent.IsGetScore = false;
                                            MainWindow.pMainWindow.Dispatcher.Invoke(delegate
                                            {
                                                MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(tempBlueJudgePunchScoreContent);
                                            });

                                            // As on red, the window start moves only when
                                            // judgeNumber matches a judge. An unknown device gets
                                            // an empty entry that is still queued for removal.
                                            prevBlueJudgePunchTime = now;
                                            IsTestBluePoint = true;
                                        }
                                        else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                        {
                                            AddLogParameterToList("BLUE_JUDGE_PUNCH", 2, judgeRightBottomPoints);
                                            tempBlueJudgePunchScoreContent.IsRightJudge2 = true;
                                            tempBlueJudgePunchScoreContent.judges2 = judgeRightBottomPoints.ToString();
                                            tempBlueJudgePunchScoreContent.judge2 = "2";
                                            tempBlueJudgePunchScoreContent.judge2Background = new SolidColorBrush(Colors.Yellow);
                                            tempBlueJudgePunchScoreContent.Corner = 80;
                                            tempBlueJudgePunchScoreContent.imagepath = "/Images/punch.png";
                                            tempBlueJudgePunchScoreContent.IsGetScore = false;
                                            MainWindow.pMainWindow.Dispatcher.Invoke(delegate
                                            {
                                                MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(tempBlueJudgePunchScoreContent);
                                            });

                                            prevBlueJudgePunchTime = now;
                                            IsTestBluePoint = true;
                                        }
                                        else if (judgeNumber == MainWindow.pMainWindow.judge3Device.getDeviceName())
                                        {
                                            AddLogParameterToList("BLUE_JUDGE_PUNCH", 3, judgeRightBottomPoints);
                                            tempBlueJudgePunchScoreContent.IsRightJudge3 = true;
                                            tempBlueJudgePunchScoreContent.judges3 = judgeRightBottomPoints.ToString();
                                            tempBlueJudgePunchScoreContent.judge3 = "3";
                                            tempBlueJudgePunchScoreContent.judge3Background = new SolidColorBrush(Colors.Yellow);
                                            tempBlueJudgePunchScoreContent.Corner = 80;
                                            tempBlueJudgePunchScoreContent.imagepath = "/Images/punch.png";
                                            tempBlueJudgePunchScoreContent.IsGetScore = false;
                                            MainWindow.pMainWindow.Dispatcher.Invoke(delegate
                                            {
                                                MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(tempBlueJudgePunchScoreContent);
                                            });

                                            prevBlueJudgePunchTime = now;
                                            IsTestBluePoint = true;
                                        }
                                        // Rebound each time, so the shared blue delegate runs
                                        // this handler.
                                        deleteBluePunch = DeleteNoEffectiveBluePunchNosyn;
                                        deleteBluePunch?.BeginInvoke(tempBlueJudgePunchScoreContent.Guid, null, null);
                                    }
                                }



                                ReviewBlueScoreRecordWhen2Judges();


                                Log.Info(getPointReason);
                            }
                            else if (DoubleHelper.GetPunchMode() == 2)
                            {
                                // Blue mode 2 is the two-judge punch pairing, matched against
                                // prevBluePunchTime and pro_blue_bodyBypunchNew.
                                if (refereeJudgeBluePunchTime1 == DateTime.MinValue && refereeJudgeBluePunchTime2 == DateTime.MinValue)
                                {
                                    refereeJudgeBluePunchTime1 = now;
                                    Console.WriteLine("第一次" + refereeJudgeBluePunchTime1.ToString());
                                    Console.WriteLine("第二次" + refereeJudgeBluePunchTime2.ToString());
                                }
                                else if (refereeJudgeBluePunchTime1 != DateTime.MinValue && refereeJudgeBluePunchTime2 == DateTime.MinValue)
                                {
                                    refereeJudgeBluePunchTime2 = now;
                                    Console.WriteLine("第一次" + refereeJudgeBluePunchTime1.ToString());
                                    Console.WriteLine("第二次" + refereeJudgeBluePunchTime2.ToString());
                                    Console.WriteLine("相减" + (refereeJudgeBluePunchTime2 - refereeJudgeBluePunchTime1).TotalSeconds.ToString());
                                    refereeJudgeBluePunchTime1 = DateTime.MinValue;
                                    refereeJudgeBluePunchTime2 = DateTime.MinValue;
                                }

                                int judgeRightBottomPoints = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightBottomPoints;


                                ScoreContent score = new ScoreContent();
                                DateTime curTime = DateTime.Now;

                                if (!pro_blue_bodyBypunchNew)
                                {
                                    if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                    {
                                        ConfirmBlueOrRedAddTechScore("Blue", "", "punch", 2, 1, true, score);
                                    }
                                    else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                    {
                                        ConfirmBlueOrRedAddTechScore("Blue", "", "punch", 2, 2, true, score);
                                    }
                                }
                                else
                                {
                                    // More than teachEffective seconds after the sensor punch, the
                                    // press is recorded as judge-only.
                                    if (pro_blue_bodyBypunchNew && prevBluePunchTime != DateTime.MinValue && (curTime - prevBluePunchTime).TotalSeconds > teachEffective)
                                    {
                                        if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                        {
                                            ConfirmBlueOrRedAddTechScore("Blue", "", "punch", 2, 1, true, score);
                                        }
                                        else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                        {
                                            ConfirmBlueOrRedAddTechScore("Blue", "", "punch", 2, 2, true, score);
                                        }
                                    }
                                    else if ((pro_blue_bodyBypunchNew && prevBluePunchTime != DateTime.MinValue && (curTime - prevBluePunchTime).TotalSeconds < teachEffective && !blueJ1PunchTime.HasValue) ||
                          (pro_blue_bodyBypunchNew && prevBluePunchTime != DateTime.MinValue && (curTime - prevBluePunchTime).TotalSeconds < teachEffective && !blueJ2PunchTime.HasValue))
                                    {
                                        // Example with a 1.0 s window: a blue sensor punch at 25.0
                                        // and judge 1 pressing at 25.6 while blueJ1PunchTime is
                                        // null write a BluePunch-linked entry for judge 1.
                                        if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                        {
                                            ConfirmBlueOrRedAddTechScore("Blue", "BluePunch", "punch", 2, 1, true, score);
                                        }
                                        else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                        {
                                            ConfirmBlueOrRedAddTechScore("Blue", "BluePunch", "punch", 2, 2, true, score);
                                        }

                                    }
                                }

                                //添加技术掉分的处理
                                if (deleteBluePunchNew == null)
                                {
                                    // deleteBluePunchNew is bound once and then kept, whereas red
                                    // mode 2 reassigns deleteRedPunch on every press.
                                    this.deleteBluePunchNew = this.RemoveBlueInvalidTechPointWhen2Judges;
                                }
                                if (deleteBluePunchNew != null) this.deleteBluePunchNew.BeginInvoke(score.Guid, null, null);

                                if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                {
                                    // Blue punch times are separate from the blue tech times, so a
                                    // punch press never pairs with a tech press.
                                    blueJ1PunchTime = curTime;
                                    blueJ1PunchTimeRecord = curTime;
                                }
                                else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                {
                                    blueJ2PunchTime = curTime;
                                    blueJ2PunchTimeRecord = curTime;
                                }
                                // Blue two-judge agreement on punch times.
                                if ((blueJ1PunchTime.HasValue && blueJ2PunchTimeRecord.HasValue && (curTime - blueJ2PunchTimeRecord.Value).TotalSeconds <= teachEffective) || (blueJ2PunchTime.HasValue && blueJ1PunchTimeRecord.HasValue && (curTime - blueJ1PunchTimeRecord.Value).TotalSeconds <= teachEffective))
                                {
                                    if (pro_blue_bodyBypunchNew)
                                    {
                                        DateTime time = DateTime.Now;
                                        // The sensor punch must still be inside the window when
                                        // the judges agree.
                                        if (prevBluePunchTime != DateTime.MinValue && (time - prevBluePunchTime).TotalSeconds <= teachEffective)
                                        {
                                            score = new ScoreContent();
                                            score.IsSensor = true;
                                            score.Guid = Guid.NewGuid();
                                            if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                            {
                                                ConfirmBlueOrRedAddTechScore("Blue", "BluePunch", "", 2, 1, false, score);
                                            }
                                            else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                            {
                                                ConfirmBlueOrRedAddTechScore("Blue", "BluePunch", "", 2, 2, false, score);
                                            }
                                            // Clearing both live times and the flag closes this
                                            // punch.
                                            blueJ1PunchTime = null;
                                            blueJ2PunchTime = null;
                                            pro_blue_bodyBypunchNew = false;
                                            MainWindow.pMainWindow.WTMatchActionPosition();
                                            MainWindow.matchStatus = WT_MatchAction.BLUE_PUNCH.ToString();
                                            MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                            MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                                            MainWindow.matchStatus = WT_MatchAction.NONE.ToString();
                                        }
                                    }
                                }


                                ReviewBlueScoreRecordWhen2Judges();


                                Log.Info(getPointReason);
                            }
                            else if (DoubleHelper.GetPunchMode() == 3)
                            {
                                // Blue punch mode 3: a single judge-1 press within the window of
                                // the sensor punch scores while the flag is set.
                                int judgeRightBottomPoints = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightBottomPoints;
                                // As on red, the gap is measured to prevBluePunchTime and made
                                // absolute. A judge-1 press up to teachEffective before the sensor
                                // punch therefore also counts as inside.
                                TimeSpan timeSpan = prevBluePunchTime.Subtract(now).Duration();
                                if (timeSpan.TotalSeconds <= teachEffective)
                                {
                                    if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                    {
                                        tempBlueJudgePunchScoreContent = new ScoreContent
                                        {
                                            IsSensor = true,
                                            Guid = Guid.NewGuid()
                                        };
                                        tempBlueJudgePunchScoreContent.IsRightJudge1 = true;
                                        tempBlueJudgePunchScoreContent.judges1 = judgeRightBottomPoints.ToString();
                                        tempBlueJudgePunchScoreContent.judge1 = "1";
                                        tempBlueJudgePunchScoreContent.judge1Background = new SolidColorBrush(Colors.Yellow);
                                        tempBlueJudgePunchScoreContent.Corner = 80;
                                        tempBlueJudgePunchScoreContent.imagepath = "/Images/punch.png";

                                        AddLogParameterToList("BLUE_JUDGE_PUNCH", 1, judgeRightBottomPoints);
                                        tempBlueJudgePunchScoreContent.IsGetScore = false;

                                        // Unlike red mode 3, blue moves prevBlueJudgePunchTime and
                                        // sets IsTestBluePoint on every in-window judge-1 press,
                                        // before the flag test.
                                        prevBlueJudgePunchTime = now;
                                        IsTestBluePoint = true;
                                        // Only with a pending sensor punch is the entry added and
                                        // scored. Otherwise it is built and discarded.
                                        if (pro_blue_bodyBypunchNew)
                                        {
                                            DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.punchPath);
                                            tempBlueJudgePunchScoreContent.IsGetScore = true;
                                            tempBlueJudgePunchScoreContent.IsSensor = false;
                                            ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "PunchScores", judgeRightBottomPoints);
                                            AddLogParameterToList("BLUE_PUNCH_POINT", 0, 0, 0, 0, 0, judgeRightBottomPoints);
                                            MainWindow.pMainWindow.Dispatcher.Invoke(delegate
                                            {
                                                MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(tempBlueJudgePunchScoreContent);
                                                MainWindow.pMainWindow.blueScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToString();
                                            });
                                            getPointReason = "Reason:blue_punch_point(青方用拳击中对方得分) Points:" + judgeRightBottomPoints.ToString();
                                            // Clearing the flag makes further judge-1 presses for
                                            // this punch award nothing.
                                            pro_blue_bodyBypunchNew = false;

                                            MainWindow.pMainWindow.WTMatchActionPosition();
                                            MainWindow.matchStatus = WT_MatchAction.BLUE_PUNCH.ToString();
                                            MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                            MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                                            MainWindow.matchStatus = WT_MatchAction.NONE.ToString();
                                        }
                                    }

                                }
                                else
                                {
                                    // Outside the window, only judge 1 fills the new entry. Other
                                    // judges leave it empty, but it is still queued for removal.
                                    timeSpan = prevBluePunchTime.Subtract(now).Duration();
                                    if (timeSpan.TotalSeconds > teachEffective)
                                    {
                                        tempBlueJudgePunchScoreContent = new ScoreContent
                                        {
                                            IsSensor = true,
                                            Guid = Guid.NewGuid()
                                        };
                                        if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                        {
                                            tempBlueJudgePunchScoreContent.IsRightJudge1 = true;
                                            tempBlueJudgePunchScoreContent.judges1 = judgeRightBottomPoints.ToString();
                                            tempBlueJudgePunchScoreContent.judge1 = "1";
                                            tempBlueJudgePunchScoreContent.judge1Background = new SolidColorBrush(Colors.Yellow);
                                            tempBlueJudgePunchScoreContent.Corner = 80;
                                            tempBlueJudgePunchScoreContent.imagepath = "/Images/punch.png";
                                            tempBlueJudgePunchScoreContent.IsGetScore = false;
                                            MainWindow.pMainWindow.Dispatcher.Invoke(delegate
                                            {
                                                MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(tempBlueJudgePunchScoreContent);
                                            });

                                            IsTestBluePoint = true;
                                            prevBlueJudgePunchTime = now;
                                            AddLogParameterToList("BLUE_JUDGE_PUNCH", 1, judgeRightBottomPoints);
                                        }
                                        Console.WriteLine("111111111111111111" + deleteBluePunch?.ToString());
                                        // deleteBluePunch is reassigned right before each call, so
                                        // it holds the blue cleanup whichever path last used it.
                                        deleteBluePunch = DeleteNoEffectiveBluePunchNosyn;
                                        // The Guid passed is that of the entry just created, and
                                        // DeleteNoEffectiveBluePunchNosyn skips every row whose
                                        // Guid differs. Rows from other presses are therefore left
                                        // alone.
                                        deleteBluePunch?.BeginInvoke(tempBlueJudgePunchScoreContent.Guid, null, null);
                                    }
                                }



                                Log.Info(getPointReason);
                            }
                        }
                    }
                    else if (cmd == 7)
                    {
                        // cmd 7 is the red tech button. In classification 1 it becomes the
                        // two-judge body kick ("bodySKick").
                        if (DoubleHelper.GetMatchClassification() != 0)
                        {
                            if (DoubleHelper.GetMatchClassification() == 1)
                            {
                                ScoreContent score = new ScoreContent();
                                DateTime now2 = DateTime.Now;

                                // With no pending body hit, the press is recorded as a judge-only
                                // body-kick entry.
                                if (!pro_blue_body)
                                {
                                    // The third argument "bodySKick" marks judge-only body-kick
                                    // entries. Sensor-linked ones carry "RedBodySKick" as the
                                    // second argument instead.
                                    if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                    {
                                        ConfirmBlueOrRedAddTechScore("Red", "", "bodySKick", 2, 1, true, score);
                                    }
                                    else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                    {
                                        ConfirmBlueOrRedAddTechScore("Red", "", "bodySKick", 2, 2, true, score);
                                    }

                                }
                                else
                                {
                                    // Beyond the window from the red sensor hit, the press is
                                    // judge-only.
                                    if (pro_blue_body && redEquHited != DateTime.MinValue && (now2 - redEquHited).TotalSeconds > teachEffective)
                                    {
                                        if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                        {
                                            ConfirmBlueOrRedAddTechScore("Red", "", "bodySKick", 2, 1, true, score);
                                        }
                                        else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                        {
                                            ConfirmBlueOrRedAddTechScore("Red", "", "bodySKick", 2, 2, true, score);
                                        }
                                    }
                                    else if (pro_blue_body && redEquHited != DateTime.MinValue && ((now2 - redEquHited).TotalSeconds < teachEffective && !redJ1STechTime.HasValue) ||
                                      (pro_blue_body && redEquHited != DateTime.MinValue && (now2 - redEquHited).TotalSeconds < teachEffective && !redJ2STechTime.HasValue))
                                    {
                                        // && binds tighter than ||, so even without outer
                                        // parentheses this reads as two complete alternatives.
                                        // Each needs the flag, a recorded hit, an in-window press
                                        // and one null body-kick live time.
                                        if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                        {
                                            // Sensor-linked tentative body-kick entry, written
                                            // while at least one of the two body-kick live times
                                            // is still null.
                                            ConfirmBlueOrRedAddTechScore("Red", "RedBodySKick", "", 2, 1, true, score);
                                        }
                                        else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                        {
                                            ConfirmBlueOrRedAddTechScore("Red", "RedBodySKick", "", 2, 2, true, score);
                                        }

                                    }
                                }

                                //添加技术掉分的处理
                                if (deleteRedTechPoint == null)
                                {
                                    // cmd 7 uses the same deleteRedTechPoint field as the
                                    // turning-kick path, so both queue the same red two-judge
                                    // removal.
                                    this.deleteRedTechPoint = this.RemoveRedInvalidTechPointWhen2Judges;
                                }
                                if (deleteRedTechPoint != null) this.deleteRedTechPoint.BeginInvoke(score.Guid, null, null);

                                // The red body-kick times are kept apart from the red tech times,
                                // so a body-kick press never pairs with a turning-kick press.
                                if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                {
                                    redJ1STechTime = now2;

                                    redJ1STechTimeRecord = now2;

                                }
                                else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                {
                                    redJ2STechTime = now2;

                                    redJ2STechTimeRecord = now2;
                                }
                                // Red body-kick two-judge agreement within teachEffective.
                                if ((redJ1STechTime.HasValue && redJ2STechTimeRecord.HasValue && (now2 - redJ2STechTimeRecord.Value).TotalSeconds <= teachEffective) || (redJ2STechTime.HasValue && redJ1STechTimeRecord.HasValue && (now2 - redJ1STechTimeRecord.Value).TotalSeconds <= teachEffective))
                                {
                                    if (pro_blue_body)
                                    {
                                        DateTime now3 = DateTime.Now;
                                        if (redEquHited != DateTime.MinValue && (now3 - redEquHited).TotalSeconds <= teachEffective)
                                        {
                                            score = new ScoreContent();
                                            score.IsSensor = true;
                                            score.Guid = Guid.NewGuid();
                                            if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                            {
                                                ConfirmBlueOrRedAddTechScore("Red", "RedBodySKick", "", 2, 1, false, score);
                                            }
                                            else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                            {
                                                ConfirmBlueOrRedAddTechScore("Red", "RedBodySKick", "", 2, 2, false, score);
                                            }

                                            // Clearing the live times and the pending flag closes
                                            // this body kick.
                                            redJ1STechTime = null;
                                            redJ2STechTime = null;
                                            pro_blue_body = false;
                                            MainWindow.pMainWindow.WTMatchActionPosition();
                                            // This path broadcasts RED_BODY_T_HIT, while the
                                            // turning-kick path broadcasts RED_BODY_HIT.
                                            MainWindow.matchStatus = WT_MatchAction.RED_BODY_T_HIT.ToString();
                                            MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                            MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                                            MainWindow.matchStatus = WT_MatchAction.NONE.ToString();
                                        }
                                    }
                                }


                                ReviewRedScoreRecordWhen2Judges();


                                Log.Info(getPointReason);
                            }
                        }
                        else
                        {
                            // The log type is chosen from the pending flags, and the body flag
                            // wins when both are set.
                            string mCmdtype = "RED_JUDGE_TECH";
                            // Example: with pro_blue_body and pro_blue_head both set, the type is
                            // RED_JUDGE_BODY_TECH. With only the head flag it is
                            // RED_JUDGE_HEAD_TECH, and with neither it stays RED_JUDGE_TECH.
                            if (pro_blue_body)
                            {
                                mCmdtype = "RED_JUDGE_BODY_TECH";
                            }
                            else if (pro_blue_head)
                            {
                                mCmdtype = "RED_JUDGE_HEAD_TECH";
                            }

                            // Tech punch mode 3: only judge 2 is handled, and a single press
                            // within the window of a sensor hit scores.
                            if (DoubleHelper.GetPunchMode() == 3)
                            {
                                // In tech mode 3 one value, JudgeLeftTechPoints, is used for both
                                // the body award and the head award.
                                int judgeLeftTechPoints = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftTechPoints;

                                // The gap is measured against redEquHited, the last red sensor
                                // hit.
                                TimeSpan timeSpan = redEquHited.Subtract(now).Duration();
                                // Example with a 1.0 s window and a red hit at 40.0: judge 2 at
                                // 40.5 enters here, and a press at 41.2 goes to the else branch.
                                // With redEquHited at DateTime.MinValue, the gap is huge and every
                                // press goes to the else branch.
                                if (timeSpan.TotalSeconds <= teachEffective)
                                {
                                    // Only judge 2 is matched inside the window. A press from
                                    // judge 1 or judge 3 changes nothing here and goes straight on
                                    // to the refresh and the automatic decision.
                                    if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                    {
                                        // The press is logged with the type chosen from the
                                        // pending flags before the entry is built.
                                        AddLogParameterToList(mCmdtype, 2, judgeLeftTechPoints);
                                        // The entry is always replaced, so each judge-2 press
                                        // inside the window builds a new one.
                                        tempRedJudgeScoreContent = new ScoreContent
                                        {
                                            IsJudge2 = true,
                                            Guid = Guid.NewGuid()
                                        };
                                        tempRedJudgeScoreContent.IsJudge2 = true;
                                        tempRedJudgeScoreContent.judges2 = judgeLeftTechPoints.ToString();
                                        tempRedJudgeScoreContent.judge2 = "2";
                                        // The background is parsed from a hex color string, unlike
                                        // the Colors.Yellow used for punch marks.
                                        // ColorConverter.ConvertFromString throws on a malformed
                                        // string.
                                        tempRedJudgeScoreContent.judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00d000"));
                                        // Corner 2 and the MYT image mark a tech entry. Punch
                                        // entries use Corner 80.
                                        tempRedJudgeScoreContent.Corner = 2;
                                        tempRedJudgeScoreContent.imagepath = "/Images/MYT.png";


                                        // The score goes to the body or the head, depending on
                                        // which flag is pending. With neither set, the entry is
                                        // built but never shown.
                                        if (pro_blue_body || pro_blue_head)
                                        {
                                            // The scored tech entry keeps IsSensor true. This is
                                            // the reverse of the punch awards, which clear
                                            // IsSensor when they score.
                                            tempRedJudgeScoreContent.IsGetScore = true;
                                            tempRedJudgeScoreContent.IsSensor = true;
                                            // Body is tested first, so with both flags set the
                                            // score goes to BodyTechSocres. Both flags are still
                                            // cleared below, so the pending head flag is dropped
                                            // without scoring.
                                            if (pro_blue_body)
                                            {
                                                // "BodyTechSocres" is a property name read by
                                                // reflection and must match the model as spelled.
                                                ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "BodyTechSocres", judgeLeftTechPoints);
                                                AddLogParameterToList("RED_JUDGE_BODY_TECH", 3, judgeLeftTechPoints);
                                                AddLogParameterToList("RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, judgeLeftTechPoints);
                                                // redFootStr is read as it stands. This method never
                                                // sets it, so the reason text shows whatever value
                                                // it last held.
                                                getPointReason = "Reason:" + redFootStr + " Points:" + judgeLeftTechPoints.ToString() + "说明:red_body_tech_point(红方旋转踢踢中青方躯干得分) red_leftfoot_tech_body_point(红方左脚旋转踢踢中青方躯干得分) red_rightfoot_tech_body_point(红方右脚旋转踢踢中青方躯干得分)";
                                                MainWindow.pMainWindow.WTMatchActionPosition();
                                                MainWindow.matchStatus = WT_MatchAction.RED_BODY_HIT.ToString();
                                                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                                                MainWindow.matchStatus = WT_MatchAction.NONE.ToString();
                                            }
                                            else if (pro_blue_head)
                                            {
                                                // HeadTechScores receives the same
                                                // JudgeLeftTechPoints value that the body branch
                                                // uses.
                                                ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "HeadTechScores", judgeLeftTechPoints);
                                                AddLogParameterToList("RED_JUDGE_HEAD_TECH", 3, judgeLeftTechPoints);
                                                AddLogParameterToList("RED_HEAD_TECH_POINT", 0, 0, 0, 0, 0, 0, judgeLeftTechPoints);
                                                getPointReason = "Reason:" + redFootStr + " Points:" + judgeLeftTechPoints.ToString() + "说明:red_head_tech_point(红方旋转踢踢中青方护头得分) red_leftfoot_tech_head_point(红方左脚旋转踢踢中青方护头得分) red_rightfoot_tech_head_point(红方右脚旋转踢踢中青方护头得分)";

                                                MainWindow.pMainWindow.WTMatchActionPosition();
                                                MainWindow.matchStatus = WT_MatchAction.RED_HEAD_HIT.ToString();
                                                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                                                MainWindow.matchStatus = WT_MatchAction.NONE.ToString();
                                            }
                                            MainWindow.pMainWindow.Dispatcher.Invoke(delegate
                                            {
                                                // The total label is updated before the list order
                                                // is adjusted, and both happen in one UI call.
                                                MainWindow.pMainWindow.redScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToString();
                                                // If the entry is already in the list but not at the
                                                // end, it is moved to the end. If it is not in the
                                                // list at all, nothing is added, because the move
                                                // happens only when the list already has rows.
                                                if (MainWindow.pMainWindow.RedAddScoreListView.Items.Count > 0)
                                                {
                                                    // != compares references here, so only the very same
                                                    // entry object counts as already being the last row.
                                                    if (MainWindow.pMainWindow.RedAddScoreListView.Items[MainWindow.pMainWindow.RedAddScoreListView.Items.Count - 1] != tempRedJudgeScoreContent)
                                                    {
                                                        MainWindow.pMainWindow.RedAddScoreListView.Items.Remove(tempRedJudgeScoreContent);
                                                        MainWindow.pMainWindow.RedAddScoreListView.Items.Add(tempRedJudgeScoreContent);
                                                    }

                                                }
                                            });
                                            // Both flags are cleared, so one sensor hit yields one
                                            // tech score.
                                            pro_blue_body = false;
                                            pro_blue_head = false;
                                        }
                                    }
                                }
                                else
                                {
                                    // Outside the window, a new entry is made for any judge. Only
                                    // judge 2 fills it and adds a row, but the entry is queued for
                                    // removal either way.
                                    tempRedJudgeScoreContent = new ScoreContent
                                    {
                                        IsSensor = true,
                                        Guid = Guid.NewGuid()
                                    };
                                    if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                    {
                                        AddLogParameterToList(mCmdtype, 2, judgeLeftTechPoints);
                                        tempRedJudgeScoreContent.IsJudge2 = true;
                                        tempRedJudgeScoreContent.judges2 = judgeLeftTechPoints.ToString();
                                        tempRedJudgeScoreContent.judge2 = "2";
                                        tempRedJudgeScoreContent.judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00d000"));
                                        tempRedJudgeScoreContent.Corner = 2;
                                        tempRedJudgeScoreContent.imagepath = "/Images/MYT.png";
                                        tempRedJudgeScoreContent.IsGetScore = false;
                                        MainWindow.pMainWindow.Dispatcher.Invoke(delegate
                                        {
                                            MainWindow.pMainWindow.RedAddScoreListView.Items.Add(tempRedJudgeScoreContent);
                                        });

                                        // prevRedJudgeTime is set, which also moves the window
                                        // used by the no-sensor head and body paths.
                                        prevRedJudgeTime = now;
                                        IsTestBluePoint = true;
                                    }

                                    // The tech entry's Guid goes through deleteRedPunch, the field
                                    // the punch paths also use, overwriting whichever handler it
                                    // held.
                                    deleteRedPunch = DeleteNoEffictiveRedPunchNosyn;
                                    deleteRedPunch?.BeginInvoke(tempRedJudgeScoreContent.Guid, null, null);

                                }
                            }
                            else
                            {
                                #region CommonScore
                                // Console timing of consecutive presses. It resets after the
                                // second press.
                                if (refereeJudgeRedTechTime1 == DateTime.MinValue && refereeJudgeRedTechTime2 == DateTime.MinValue)
                                {
                                    refereeJudgeRedTechTime1 = now;
                                    Console.WriteLine("第一次" + refereeJudgeRedTechTime1.ToString());
                                    Console.WriteLine("第二次" + refereeJudgeRedTechTime2.ToString());
                                }
                                else if (refereeJudgeRedTechTime1 != DateTime.MinValue && refereeJudgeRedTechTime2 == DateTime.MinValue)
                                {
                                    refereeJudgeRedTechTime2 = now;
                                    Console.WriteLine("第一次" + refereeJudgeRedTechTime1.ToString());
                                    Console.WriteLine("第二次" + refereeJudgeRedTechTime2.ToString());
                                    Console.WriteLine("相减" + (refereeJudgeRedTechTime2 - refereeJudgeRedTechTime1).TotalSeconds.ToString());
                                    refereeJudgeRedTechTime1 = DateTime.MinValue;
                                    refereeJudgeRedTechTime2 = DateTime.MinValue;
                                }
                                // The sensor hit time is logged at error level as a trace. The
                                // same value fills both slots.
                                Log.Error(now.ToString() + "_" + judgeNumber + "红方按了旋转技术按钮护具击打时间" + redEquHited.ToString() + "上一次裁判按的时间" + redEquHited.ToString());
                                int judgeLeftTechPoints = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftTechPoints;
                                // int.Parse throws on bad settings, and the catch logs it. These
                                // values are not used in this branch.
                                int teachPoints = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.BodyTechPoints);
                                int headTechPoints = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.HeadTechPoints);
                                ScoreContent score = new ScoreContent();
                                DateTime now2 = DateTime.Now;

                                // With no pending head or body hit, the press is judge-only.
                                if (!pro_blue_head && !pro_blue_body)
                                {
                                    if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                    {
                                        // With no pending flag, the press is stored as judge-only
                                        // for judge 1 or 2. Judge 3 matches neither branch.
                                        ConfirmBlueOrRedAddTechScore("Red", "", "", 2, 1, true, score);
                                    }
                                    else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                    {
                                        ConfirmBlueOrRedAddTechScore("Red", "", "", 2, 2, true, score);
                                    }

                                }
                                else
                                {
                                    // The head is tested before the body. When both flags are set,
                                    // the head decides the entry.
                                    if (pro_blue_head && redEquHited != DateTime.MinValue && (now2 - redEquHited).TotalSeconds > teachEffective)
                                    {
                                        // Outside the window with a head flag pending, the press
                                        // is stored as judge-only and the head flag stays set.
                                        if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                        {
                                            ConfirmBlueOrRedAddTechScore("Red", "", "", 2, 1, true, score);
                                        }
                                        else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                        {
                                            ConfirmBlueOrRedAddTechScore("Red", "", "", 2, 2, true, score);
                                        }
                                    }
                                    else if (pro_blue_head && redEquHited != DateTime.MinValue && ((now2 - redEquHited).TotalSeconds < teachEffective && !redJ1TechTime.HasValue) ||
                          (pro_blue_head && redEquHited != DateTime.MinValue && (now2 - redEquHited).TotalSeconds < teachEffective && !redJ2TechTime.HasValue))
                                    {
                                        // Inside the window, a head-linked entry is written
                                        // whatever the live times hold. This branch takes the case
                                        // where a live time is null, and the next one the case
                                        // where one is set, so together they cover every state.
                                        if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                        {
                                            ConfirmBlueOrRedAddTechScore("Red", "RedHead", "", 2, 1, true, score);
                                        }
                                        else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                        {
                                            ConfirmBlueOrRedAddTechScore("Red", "RedHead", "", 2, 2, true, score);
                                        }
                                    }
                                    else if (pro_blue_head && redEquHited != DateTime.MinValue && ((now2 - redEquHited).TotalSeconds < teachEffective && redJ1TechTime.HasValue) ||
                          (pro_blue_head && redEquHited != DateTime.MinValue && (now2 - redEquHited).TotalSeconds < teachEffective && redJ2TechTime.HasValue))
                                    {
                                        if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                        {
                                            ConfirmBlueOrRedAddTechScore("Red", "RedHead", "", 2, 1, true, score);
                                        }
                                        else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                        {
                                            ConfirmBlueOrRedAddTechScore("Red", "RedHead", "", 2, 2, true, score);
                                        }
                                    }
                                    else if (pro_blue_body && redEquHited != DateTime.MinValue && (now2 - redEquHited).TotalSeconds > teachEffective)
                                    {
                                        // A body branch is reached only when no head branch
                                        // matched. With the head flag set, that needs redEquHited
                                        // at MinValue or a gap exactly equal to teachEffective,
                                        // and both fail the body tests too. In effect, the body
                                        // branches act only when pro_blue_head is false.
                                        if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                        {
                                            ConfirmBlueOrRedAddTechScore("Red", "", "", 2, 1, true, score);
                                        }
                                        else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                        {
                                            ConfirmBlueOrRedAddTechScore("Red", "", "", 2, 2, true, score);
                                        }
                                    }
                                    else if (pro_blue_body && redEquHited != DateTime.MinValue && ((now2 - redEquHited).TotalSeconds < teachEffective && !redJ1TechTime.HasValue) ||
                          (pro_blue_body && redEquHited != DateTime.MinValue && (now2 - redEquHited).TotalSeconds < teachEffective && !redJ2TechTime.HasValue))
                                    {
                                        if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                        {
                                            // Body-linked entry inside the window. As with the
                                            // head, this branch and the next one together cover
                                            // both live-time states.
                                            ConfirmBlueOrRedAddTechScore("Red", "RedBody", "", 2, 1, true, score);
                                        }
                                        else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                        {
                                            ConfirmBlueOrRedAddTechScore("Red", "RedBody", "", 2, 2, true, score);
                                        }
                                    }
                                    else if (pro_blue_body && redEquHited != DateTime.MinValue && ((now2 - redEquHited).TotalSeconds < teachEffective && redJ1TechTime.HasValue) ||
                          (pro_blue_body && redEquHited != DateTime.MinValue && (now2 - redEquHited).TotalSeconds < teachEffective && redJ2TechTime.HasValue))
                                    {
                                        if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                        {
                                            ConfirmBlueOrRedAddTechScore("Red", "RedBody", "", 2, 1, true, score);
                                        }
                                        else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                        {
                                            ConfirmBlueOrRedAddTechScore("Red", "RedBody", "", 2, 2, true, score);
                                        }
                                    }
                                }
                                //添加技术掉分的处理
                                if (deleteRedTechPoint == null)
                                {
                                    this.deleteRedTechPoint = this.RemoveRedInvalidTechPointWhen2Judges;
                                }
                                if (deleteRedTechPoint != null) this.deleteRedTechPoint.BeginInvoke(score.Guid, null, null);

                                if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                {
                                    // Classification 0 tech presses write the same redJ1TechTime
                                    // fields as classification 1 turning-kick presses.
                                    redJ1TechTime = now2;

                                    redJ1TechTimeRecord = now2;

                                }
                                else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                {
                                    redJ2TechTime = now2;

                                    redJ2TechTimeRecord = now2;
                                }
                                // Red tech two-judge agreement. On agreement, body is confirmed
                                // before head, which is the reverse of the order used for the
                                // entries above.
                                if ((redJ1TechTime.HasValue && redJ2TechTimeRecord.HasValue && (now2 - redJ2TechTimeRecord.Value).TotalSeconds <= teachEffective) || (redJ2TechTime.HasValue && redJ1TechTimeRecord.HasValue && (now2 - redJ1TechTimeRecord.Value).TotalSeconds <= teachEffective))
                                {
                                    if (pro_blue_body)
                                    {
                                        DateTime now3 = DateTime.Now;
                                        if (redEquHited != DateTime.MinValue && (now3 - redEquHited).TotalSeconds <= teachEffective)
                                        {
                                            score = new ScoreContent();
                                            score.IsSensor = true;
                                            score.Guid = Guid.NewGuid();
                                            if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                            {
                                                ConfirmBlueOrRedAddTechScore("Red", "RedBody", "", 2, 1, false, score);
                                            }
                                            else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                            {
                                                ConfirmBlueOrRedAddTechScore("Red", "RedBody", "", 2, 2, false, score);
                                            }
                                            // Only the flag that scored is cleared. The other
                                            // pending flag stays set for a later press.
                                            redJ1TechTime = null;
                                            redJ2TechTime = null;
                                            pro_blue_body = false;
                                            MainWindow.pMainWindow.WTMatchActionPosition();
                                            MainWindow.matchStatus = WT_MatchAction.RED_BODY_HIT.ToString();
                                            MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                            MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                                            MainWindow.matchStatus = WT_MatchAction.NONE.ToString();
                                        }
                                    }
                                    else if (pro_blue_head)
                                    {
                                        // The head is confirmed only when no body flag is pending.
                                        // With both flags set, the first agreement that confirms
                                        // scores the body, and a later agreement can then score
                                        // the head.
                                        DateTime now3 = DateTime.Now;
                                        if (redEquHited != DateTime.MinValue && (now3 - redEquHited).TotalSeconds <= teachEffective)
                                        {
                                            score = new ScoreContent();
                                            score.IsSensor = true;
                                            score.Guid = Guid.NewGuid();
                                            if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                            {
                                                ConfirmBlueOrRedAddTechScore("Red", "RedHead", "", 2, 1, false, score);
                                            }
                                            else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                            {
                                                ConfirmBlueOrRedAddTechScore("Red", "RedHead", "", 2, 2, false, score);
                                            }
                                            redJ1TechTime = null;
                                            redJ2TechTime = null;
                                            pro_blue_head = false;
                                            MainWindow.pMainWindow.WTMatchActionPosition();
                                            MainWindow.matchStatus = WT_MatchAction.RED_HEAD_HIT.ToString();
                                            MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                            MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                                            MainWindow.matchStatus = WT_MatchAction.NONE.ToString();
                                        }
                                    }
                                }


                                ReviewRedScoreRecordWhen2Judges();


                                Log.Info(getPointReason);
                                #endregion
                            }
                        }
                    }
                    else if (cmd == 3)
                    {
                        // cmd 3 is the blue tech button. It mirrors cmd 7 with the blue fields,
                        // pro_red_body and blueEquHited.
                        if (DoubleHelper.GetMatchClassification() != 0)
                        {
                            if (DoubleHelper.GetMatchClassification() == 1)
                            {
                                ScoreContent score = new ScoreContent();
                                DateTime now2 = DateTime.Now;

                                if (!pro_red_body)
                                {
                                    if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                    {
                                        ConfirmBlueOrRedAddTechScore("Blue", "", "bodySKick", 2, 1, true, score);
                                    }
                                    else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                    {
                                        ConfirmBlueOrRedAddTechScore("Blue", "", "bodySKick", 2, 2, true, score);
                                    }

                                }
                                else
                                {
                                    // Beyond the window from the blue sensor hit, the body-kick
                                    // press is judge-only.
                                    if (pro_red_body && blueEquHited != DateTime.MinValue && (now2 - blueEquHited).TotalSeconds > teachEffective)
                                    {
                                        if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                        {
                                            ConfirmBlueOrRedAddTechScore("Blue", "", "bodySKick", 2, 1, true, score);
                                        }
                                        else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                        {
                                            ConfirmBlueOrRedAddTechScore("Blue", "", "bodySKick", 2, 2, true, score);
                                        }
                                    }
                                    else if (pro_red_body && blueEquHited != DateTime.MinValue && ((now2 - blueEquHited).TotalSeconds < teachEffective && !blueJ1STechTime.HasValue) ||
                                      (pro_red_body && blueEquHited != DateTime.MinValue && (now2 - blueEquHited).TotalSeconds < teachEffective && !blueJ2STechTime.HasValue))
                                    {
                                        if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                        {
                                            // Blue body-kick entries name the hit BlueBodySKick on
                                            // both the linked and the confirming calls, just as
                                            // red uses RedBodySKick.
                                            ConfirmBlueOrRedAddTechScore("Blue", "BlueBodySKick", "", 2, 1, true, score);
                                        }
                                        else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                        {
                                            ConfirmBlueOrRedAddTechScore("Blue", "BlueBodySKick", "", 2, 2, true, score);
                                        }
                                    }
                                }

                                //添加技术掉分的处理
                                if (deleteBlueTechPoint == null)
                                {
                                    this.deleteBlueTechPoint = this.RemoveBlueInvalidTechPointWhen2Judges;
                                }
                                if (deleteBlueTechPoint != null) this.deleteBlueTechPoint.BeginInvoke(score.Guid, null, null);

                                if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                {
                                    // Blue body-kick times are kept apart from the blue tech
                                    // times, so a body-kick press never pairs with a tech press.
                                    blueJ1STechTime = now2;

                                    blueJ1STechTimeRecord = now2;

                                }
                                else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                {
                                    blueJ2STechTime = now2;

                                    blueJ2STechTimeRecord = now2;
                                }
                                // Blue body-kick two-judge agreement within teachEffective.
                                if ((blueJ1STechTime.HasValue && blueJ2STechTimeRecord.HasValue && (now2 - blueJ2STechTimeRecord.Value).TotalSeconds <= teachEffective) || (blueJ2STechTime.HasValue && blueJ1STechTimeRecord.HasValue && (now2 - blueJ1STechTimeRecord.Value).TotalSeconds <= teachEffective))
                                {
                                    if (pro_red_body)
                                    {
                                        DateTime now3 = DateTime.Now;
                                        if (blueEquHited != DateTime.MinValue && (now3 - blueEquHited).TotalSeconds <= teachEffective)
                                        {
                                            score = new ScoreContent();
                                            score.IsSensor = true;
                                            score.Guid = Guid.NewGuid();
                                            if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                            {
                                                ConfirmBlueOrRedAddTechScore("Blue", "BlueBodySKick", "", 2, 1, false, score);
                                            }
                                            else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                            {
                                                ConfirmBlueOrRedAddTechScore("Blue", "BlueBodySKick", "", 2, 2, false, score);
                                            }

                                            blueJ1STechTime = null;
                                            blueJ2STechTime = null;
                                            pro_red_body = false;
                                            MainWindow.pMainWindow.WTMatchActionPosition();
                                            // BLUE_BODY_T_HIT is broadcast for the body kick.
                                            MainWindow.matchStatus = WT_MatchAction.BLUE_BODY_T_HIT.ToString();
                                            MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                            MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                                            MainWindow.matchStatus = WT_MatchAction.NONE.ToString();
                                        }
                                    }
                                }


                                ReviewBlueScoreRecordWhen2Judges();


                                Log.Info(getPointReason);
                            }
                        }
                        else
                        {
                            // The blue log type comes from the pending flags, and body wins over
                            // head.
                            string mCmdtype = "BLUE_JUDGE_TECH";
                            if (pro_red_body)
                            {
                                mCmdtype = "BLUE_JUDGE_BODY_TECH";
                            }
                            else if (pro_red_head)
                            {
                                mCmdtype = "BLUE_JUDGE_HEAD_TECH";
                            }

                            // The local is named "Left", but it reads JudgeRightTechPoints, the
                            // blue tech points.
                            int judgeLeftTechPoints = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightTechPoints;
                            int teachPoints = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.BodyTechPoints);
                            int headTechPoints = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.HeadTechPoints);
                            // Unlike red, the blue points are read and both settings parsed before
                            // the mode test. A non-numeric BodyTechPoints or HeadTechPoints
                            // therefore also ends a mode 3 press in the outer catch.
                            if (DoubleHelper.GetPunchMode() == 3)
                            {
                                // Tech punch mode 3, blue: only judge 2 is handled, measured
                                // against blueEquHited.
                                TimeSpan timeSpan = blueEquHited.Subtract(now).Duration();
                                // Example with a 1.0 s window and a blue hit at 70.0: judge 2 at
                                // 70.4 enters here, and a press at 71.1 goes to the else branch.
                                if (timeSpan.TotalSeconds <= teachEffective)
                                {
                                    if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                    {
                                        // As on red, the press is logged before the entry is
                                        // built, and only judge 2 is matched inside the window.
                                        AddLogParameterToList(mCmdtype, 2, judgeLeftTechPoints);
                                        tempBlueJudgeScoreContent = new ScoreContent
                                        {
                                            IsJudge2 = true,
                                            Guid = Guid.NewGuid()
                                        };
                                        tempBlueJudgeScoreContent.IsRightJudge2 = true;
                                        tempBlueJudgeScoreContent.judges2 = judgeLeftTechPoints.ToString();
                                        tempBlueJudgeScoreContent.Corner = 2;
                                        tempBlueJudgeScoreContent.imagepath = "/Images/MYT.png";
                                        tempBlueJudgeScoreContent.judge2 = "2";
                                        tempBlueJudgeScoreContent.judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00d000"));

                                        // | evaluates both sides, but for two bools the result
                                        // equals ||.
                                        if (pro_red_body | pro_red_head)
                                        {
                                            // As on red, the scored blue tech entry keeps IsSensor
                                            // true.
                                            tempBlueJudgeScoreContent.IsGetScore = true;
                                            tempBlueJudgeScoreContent.IsSensor = true;
                                            // Body is tested first for blue too, and both blue
                                            // flags are cleared afterwards, so a pending head flag
                                            // is dropped when the body scores.
                                            if (pro_red_body)
                                            {
                                                ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "BodyTechSocres", judgeLeftTechPoints);
                                                AddLogParameterToList("BLUE_JUDGE_BODY_TECH", 3, judgeLeftTechPoints);
                                                AddLogParameterToList("BLUE_BODY_TECH_POINT", 0, 0, 0, 0, 0, judgeLeftTechPoints);
                                                getPointReason = "Reason:" + redFootStr + " Points:" + judgeLeftTechPoints.ToString() + "说明:blue_body_tech_point(青方旋转踢踢中红方躯干得分) blue_leftfoot_tech_body_point(青方左脚旋转踢踢中红方躯干得分) blue_rightfoot_tech_body_point(青方右脚旋转踢踢中红方躯干得分)";
                                                MainWindow.pMainWindow.WTMatchActionPosition();
                                                MainWindow.matchStatus = WT_MatchAction.BLUE_BODY_HIT.ToString();
                                                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                                                MainWindow.matchStatus = WT_MatchAction.NONE.ToString();
                                            }
                                            else if (pro_red_head)
                                            {
                                                ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "HeadTechScores", judgeLeftTechPoints);
                                                AddLogParameterToList("BLUE_JUDGE_HEAD_TECH", 3, judgeLeftTechPoints);
                                                AddLogParameterToList("BLUE_HEAD_TECH_POINT", 0, 0, 0, 0, 0, judgeLeftTechPoints);
                                                getPointReason = "Reason:" + redFootStr + " Points:" + judgeLeftTechPoints.ToString() + "说明:blue_head_tech_point(青方旋转踢踢中红方护头得分) blue_leftfoot_tech_head_point(青方左脚旋转踢踢中红方护头得分) blue_rightfoot_tech_head_point(青方右脚旋转踢踢中红方护头得分)";
                                                MainWindow.pMainWindow.WTMatchActionPosition();
                                                MainWindow.matchStatus = WT_MatchAction.BLUE_HEAD_HIT.ToString();
                                                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                                                MainWindow.matchStatus = WT_MatchAction.NONE.ToString();
                                            }
                                            MainWindow.pMainWindow.Dispatcher.Invoke(delegate
                                            {
                                                // The blue total is read after SetValue above, so
                                                // the label includes this tech score.
                                                MainWindow.pMainWindow.blueScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToString();
                                                // Same move-to-end rule as on the red side. The
                                                // entry is never added if it is not already present.
                                                if (MainWindow.pMainWindow.BlueAddScoreListView.Items.Count > 0)
                                                {
                                                    // As on red, the move-to-end test compares object
                                                    // references.
                                                    if (MainWindow.pMainWindow.BlueAddScoreListView.Items[MainWindow.pMainWindow.BlueAddScoreListView.Items.Count - 1] != tempBlueJudgeScoreContent)
                                                    {
                                                        MainWindow.pMainWindow.BlueAddScoreListView.Items.Remove(tempBlueJudgeScoreContent);
                                                        MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(tempBlueJudgeScoreContent);
                                                    }
                                                }
                                            });
                                            // Both flags are cleared, so one sensor hit yields one
                                            // blue tech score.
                                            pro_red_body = false;
                                            pro_red_head = false;
                                        }
                                    }
                                }
                                else
                                {
                                    // Outside the window, a new entry is queued for removal even
                                    // when the press is not from judge 2.
                                    tempBlueJudgeScoreContent = new ScoreContent
                                    {
                                        IsSensor = true,
                                        Guid = Guid.NewGuid()
                                    };
                                    if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                    {
                                        AddLogParameterToList(mCmdtype, 2, judgeLeftTechPoints);
                                        tempBlueJudgeScoreContent.IsRightJudge2 = true;
                                        tempBlueJudgeScoreContent.judges2 = judgeLeftTechPoints.ToString();
                                        tempBlueJudgeScoreContent.judge2 = "2";
                                        tempBlueJudgeScoreContent.judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00d000"));
                                        tempBlueJudgeScoreContent.Corner = 2;
                                        tempBlueJudgeScoreContent.imagepath = "/Images/MYT.png";
                                        tempBlueJudgeScoreContent.IsGetScore = false;
                                        MainWindow.pMainWindow.Dispatcher.Invoke(delegate
                                        {
                                            MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(tempBlueJudgeScoreContent);
                                        });

                                        // prevBlueJudgeTime is also the window start for the blue
                                        // no-sensor body path, so this press moves that window
                                        // too.
                                        prevBlueJudgeTime = now;
                                        IsTestBluePoint = true;
                                    }

                                    deleteBluePunch = DeleteNoEffectiveBluePunchNosyn;
                                    // The Guid queued belongs to the new entry, whether filled or
                                    // empty. DeleteNoEffectiveBluePunchNosyn only looks at rows
                                    // with that Guid.
                                    deleteBluePunch?.BeginInvoke(tempBlueJudgeScoreContent.Guid, null, null);
                                }
                                // getPointReason is logged from whatever was last set.
                                Log.Info(getPointReason);
                            }
                            else
                            {
                                #region CommonScore
                                if (refereeJudgeBlueTechTime1 == DateTime.MinValue && refereeJudgeBlueTechTime2 == DateTime.MinValue)
                                {
                                    refereeJudgeBlueTechTime1 = now;
                                    Console.WriteLine("第一次" + refereeJudgeBlueTechTime1.ToString());
                                    Console.WriteLine("第二次" + refereeJudgeBlueTechTime2.ToString());
                                }
                                else if (refereeJudgeBlueTechTime1 != DateTime.MinValue && refereeJudgeBlueTechTime2 == DateTime.MinValue)
                                {
                                    refereeJudgeBlueTechTime2 = now;
                                    Console.WriteLine("第一次" + refereeJudgeBlueTechTime1.ToString());
                                    Console.WriteLine("第二次" + refereeJudgeBlueTechTime2.ToString());
                                    Console.WriteLine("相减" + (refereeJudgeBlueTechTime2 - refereeJudgeBlueTechTime1).TotalSeconds.ToString());
                                    refereeJudgeBlueTechTime1 = DateTime.MinValue;
                                    refereeJudgeBlueTechTime2 = DateTime.MinValue;
                                }
                                ScoreContent score = new ScoreContent();
                                DateTime now2 = DateTime.Now;

                                // Judge-only blue tech entry when neither head nor body hit is
                                // pending.
                                if (!pro_red_head && !pro_red_body)
                                {
                                    if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                    {
                                        // With no pending flag, a blue tech press from judge 1 or
                                        // 2 is stored as judge-only. Judge 3 matches neither
                                        // branch.
                                        ConfirmBlueOrRedAddTechScore("Blue", "", "", 2, 1, true, score);
                                    }
                                    else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                    {
                                        ConfirmBlueOrRedAddTechScore("Blue", "", "", 2, 2, true, score);
                                    }

                                }
                                else
                                {
                                    // The head is tested before the body when both flags are
                                    // pending.
                                    if (pro_red_head && blueEquHited != DateTime.MinValue && (now2 - blueEquHited).TotalSeconds > teachEffective)
                                    {
                                        // Outside the window with a head flag pending, the blue
                                        // press is stored as judge-only and the flag stays set.
                                        if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                        {
                                            ConfirmBlueOrRedAddTechScore("Blue", "", "", 2, 1, true, score);
                                        }
                                        else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                        {
                                            ConfirmBlueOrRedAddTechScore("Blue", "", "", 2, 2, true, score);
                                        }
                                    }
                                    else if (pro_red_head && blueEquHited != DateTime.MinValue && ((now2 - blueEquHited).TotalSeconds < teachEffective && !blueJ1TechTime.HasValue) ||
                          (pro_red_head && blueEquHited != DateTime.MinValue && (now2 - blueEquHited).TotalSeconds < teachEffective && !blueJ2TechTime.HasValue))
                                    {
                                        if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                        {
                                            ConfirmBlueOrRedAddTechScore("Blue", "BlueHead", "", 2, 1, true, score);
                                        }
                                        else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                        {
                                            ConfirmBlueOrRedAddTechScore("Blue", "BlueHead", "", 2, 2, true, score);
                                        }
                                    }
                                    else if (pro_red_head && blueEquHited != DateTime.MinValue && ((now2 - blueEquHited).TotalSeconds < teachEffective && blueJ1TechTime.HasValue) ||
                          (pro_red_head && blueEquHited != DateTime.MinValue && (now2 - blueEquHited).TotalSeconds < teachEffective && blueJ2TechTime.HasValue))
                                    {
                                        if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                        {
                                            // This branch and the one above cover both states of
                                            // the blue live times. Inside the window, a
                                            // head-linked entry is therefore always written for
                                            // judge 1 or 2.
                                            ConfirmBlueOrRedAddTechScore("Blue", "BlueHead", "", 2, 1, true, score);
                                        }
                                        else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                        {
                                            ConfirmBlueOrRedAddTechScore("Blue", "BlueHead", "", 2, 2, true, score);
                                        }
                                    }
                                    else if (pro_red_body && blueEquHited != DateTime.MinValue && (now2 - blueEquHited).TotalSeconds > teachEffective)
                                    {
                                        if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                        {
                                            // As on red, the body branches act in effect only when
                                            // pro_red_head is false.
                                            ConfirmBlueOrRedAddTechScore("Blue", "", "", 2, 1, true, score);
                                        }
                                        else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                        {
                                            ConfirmBlueOrRedAddTechScore("Blue", "", "", 2, 2, true, score);
                                        }
                                    }
                                    else if (pro_red_body && blueEquHited != DateTime.MinValue && ((now2 - blueEquHited).TotalSeconds < teachEffective && !blueJ1TechTime.HasValue) ||
                          (pro_red_body && blueEquHited != DateTime.MinValue && (now2 - blueEquHited).TotalSeconds < teachEffective && !blueJ2TechTime.HasValue))
                                    {
                                        if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                        {
                                            ConfirmBlueOrRedAddTechScore("Blue", "BlueBody", "", 2, 1, true, score);
                                        }
                                        else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                        {
                                            ConfirmBlueOrRedAddTechScore("Blue", "BlueBody", "", 2, 2, true, score);
                                        }
                                    }
                                    else if (pro_red_body && blueEquHited != DateTime.MinValue && ((now2 - blueEquHited).TotalSeconds < teachEffective && blueJ1TechTime.HasValue) ||
                          (pro_red_body && blueEquHited != DateTime.MinValue && (now2 - blueEquHited).TotalSeconds < teachEffective && blueJ2TechTime.HasValue))
                                    {
                                        if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                        {
                                            ConfirmBlueOrRedAddTechScore("Blue", "BlueBody", "", 2, 1, true, score);
                                        }
                                        else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                        {
                                            ConfirmBlueOrRedAddTechScore("Blue", "BlueBody", "", 2, 2, true, score);
                                        }
                                    }
                                }
                                //添加技术掉分的处理
                                if (deleteBlueTechPoint == null)
                                {
                                    this.deleteBlueTechPoint = this.RemoveBlueInvalidTechPointWhen2Judges;
                                }
                                if (deleteBlueTechPoint != null) this.deleteBlueTechPoint.BeginInvoke(score.Guid, null, null);

                                if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                {
                                    // Blue classification 0 tech presses share these fields with
                                    // blue classification 1 turning-kick presses.
                                    blueJ1TechTime = now2;

                                    blueJ1TechTimeRecord = now2;

                                }
                                else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                {
                                    blueJ2TechTime = now2;

                                    blueJ2TechTimeRecord = now2;
                                }
                                // These blocks only write timings to the console. They do not
                                // change any state.
                                if (blueJ1TechTime.HasValue)
                                {
                                    Console.WriteLine("J1按下时间-----------" + blueJ1TechTime);
                                    if (blueJ2TechTimeRecord.HasValue)
                                    {
                                        Console.WriteLine("护具击打时间" + blueEquHited.ToString());
                                        // Example: judge 2 recorded at 50.0 and judge 1 pressing
                                        // at 50.6 prints 0.6. That is the same gap the agreement
                                        // test below compares with teachEffective.
                                        Console.WriteLine("相减时间-------------" + (now2 - blueJ2TechTimeRecord.Value).TotalSeconds);
                                    }

                                }
                                if (blueJ2TechTime.HasValue)
                                {
                                    Console.WriteLine("J2按下时间-----------" + blueJ2TechTime);
                                    if (blueJ1TechTimeRecord.HasValue)
                                    {
                                        Console.WriteLine("护具击打时间" + blueEquHited.ToString());
                                        Console.WriteLine("相减时间-------------" + (now2 - blueJ1TechTimeRecord.Value).TotalSeconds);
                                    }

                                }
                                if (blueJ1TechTime.HasValue && blueJ2TechTime.HasValue)
                                {
                                    // This gap is signed, judge 1 minus judge 2, so it is negative
                                    // when judge 2's live time is the later one.
                                    Console.WriteLine("111相减时间-------------" + (blueJ1TechTime.Value - blueJ2TechTime.Value).TotalSeconds);
                                }
                                // Blue tech two-judge agreement. On agreement, the body is
                                // confirmed before the head.
                                if ((blueJ1TechTime.HasValue && blueJ2TechTimeRecord.HasValue && (now2 - blueJ2TechTimeRecord.Value).TotalSeconds <= teachEffective) || (blueJ2TechTime.HasValue && blueJ1TechTimeRecord.HasValue && (now2 - blueJ1TechTimeRecord.Value).TotalSeconds <= teachEffective))
                                {
                                    if (pro_red_body)
                                    {
                                        DateTime now3 = DateTime.Now;
                                        if (blueEquHited != DateTime.MinValue && (now3 - blueEquHited).TotalSeconds <= teachEffective)
                                        {
                                            score = new ScoreContent();
                                            score.IsSensor = true;
                                            score.Guid = Guid.NewGuid();
                                            if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                            {
                                                ConfirmBlueOrRedAddTechScore("Blue", "BlueBody", "", 2, 1, false, score);
                                            }
                                            else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                            {
                                                ConfirmBlueOrRedAddTechScore("Blue", "BlueBody", "", 2, 2, false, score);
                                            }

                                            blueJ1TechTime = null;
                                            blueJ2TechTime = null;
                                            pro_red_body = false;
                                            MainWindow.pMainWindow.WTMatchActionPosition();
                                            MainWindow.matchStatus = WT_MatchAction.BLUE_BODY_HIT.ToString();
                                            MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                            MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                                            MainWindow.matchStatus = WT_MatchAction.NONE.ToString();
                                        }
                                    }
                                    else if (pro_red_head)
                                    {
                                        // Blue head confirmation runs only when no blue body flag
                                        // is pending. With both flags set, the body scores first.
                                        DateTime now3 = DateTime.Now;
                                        if (blueEquHited != DateTime.MinValue && (now3 - blueEquHited).TotalSeconds <= teachEffective)
                                        {
                                            score = new ScoreContent();
                                            score.IsSensor = true;
                                            score.Guid = Guid.NewGuid();
                                            if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                            {
                                                ConfirmBlueOrRedAddTechScore("Blue", "BlueHead", "", 2, 1, false, score);
                                            }
                                            else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                            {
                                                ConfirmBlueOrRedAddTechScore("Blue", "BlueHead", "", 2, 2, false, score);
                                            }

                                            // Only the scored flag is cleared. A pending body flag
                                            // would stay set.
                                            blueJ1TechTime = null;
                                            blueJ2TechTime = null;
                                            pro_red_head = false;
                                            MainWindow.pMainWindow.WTMatchActionPosition();
                                            MainWindow.matchStatus = WT_MatchAction.BLUE_HEAD_HIT.ToString();
                                            MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                            MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                                            MainWindow.matchStatus = WT_MatchAction.NONE.ToString();
                                        }
                                    }
                                }


                                ReviewBlueScoreRecordWhen2Judges();


                                Log.Info(getPointReason);
                                #endregion
                            }
                        }
                    }
                    else
                    {
                        #region 没有身体头部传感器需处理逻辑
                        // Manual scoring without sensors, used only when no device is counted. cmd
                        // 6 and cmd 2 are body presses, for red and blue.
                        if (MainWindow.DeviceCounts == 0)
                        {

                            // This is also gated on the body sensor being disabled in the main
                            // window.
                            if (cmd == 6 && !MainWindow.pMainWindow.isEnableBodySensor)
                            {
                                int judgeLeftCenterPoints = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftCenterPoints;
                                // Judges' presses are grouped by the time the current entry was
                                // opened. The first press ever is far from MinValue and opens one.
                                TimeSpan timeSpan = prevRedJudgeTime.Subtract(now).Duration();
                                // Example with a 1.0 s window and prevRedJudgeTime at 60.0: a
                                // press at 60.8 marks the open entry, and one at 61.3 opens a new
                                // entry.
                                if (timeSpan.TotalSeconds <= teachEffective)
                                {
                                    if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                    {
                                        // The mark goes onto whatever tempRedJudgeScoreContent
                                        // holds. Red tech mode 3 writes the same field, so an
                                        // entry it left there can receive this mark.
                                        AddLogParameterToList("RED_BODY_HIT_BYJUDGE", 1, judgeLeftCenterPoints);
                                        // Inside the window, the press marks the existing entry. A
                                        // repeat press from the same judge only sets the same mark
                                        // again.
                                        tempRedJudgeScoreContent.IsJudge1 = true;
                                        tempRedJudgeScoreContent.judges1 = judgeLeftCenterPoints.ToString();
                                        tempRedJudgeScoreContent.judge1 = "1";
                                        tempRedJudgeScoreContent.judge1Background = new SolidColorBrush(Colors.Yellow);
                                    }
                                    else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                    {
                                        AddLogParameterToList("RED_BODY_HIT_BYJUDGE", 2, judgeLeftCenterPoints);
                                        tempRedJudgeScoreContent.IsJudge2 = true;
                                        tempRedJudgeScoreContent.judges2 = judgeLeftCenterPoints.ToString();
                                        tempRedJudgeScoreContent.judge2 = "2";
                                        tempRedJudgeScoreContent.judge2Background = new SolidColorBrush(Colors.Yellow);
                                    }
                                    else if (judgeNumber == MainWindow.pMainWindow.judge3Device.getDeviceName())
                                    {
                                        AddLogParameterToList("RED_BODY_HIT_BYJUDGE", 3, judgeLeftCenterPoints);
                                        tempRedJudgeScoreContent.IsJudge3 = true;
                                        tempRedJudgeScoreContent.judges3 = judgeLeftCenterPoints.ToString();
                                        tempRedJudgeScoreContent.judge3 = "3";
                                        tempRedJudgeScoreContent.judge3Background = new SolidColorBrush(Colors.Yellow);
                                    }
                                    // One award per entry, guarded by IsGetScore.
                                    if (tempRedJudgeScoreContent.IsEffictive(3) && !tempRedJudgeScoreContent.IsGetScore)
                                    {
                                        tempRedJudgeScoreContent.IsGetScore = true;
                                        // The award clears IsSensor and sets IsGetScore, so this
                                        // entry scores once even if more judges mark it in the
                                        // same window.
                                        tempRedJudgeScoreContent.IsSensor = false;
                                        // Body points are written to BodyScores on the temp red
                                        // score, looked up by property name.
                                        ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "BodyScores", judgeLeftCenterPoints);
                                        AddLogParameterToList("RED_BODY_JUDGE_TO_POINTS", 0, 0, 0, 0, 0, 0, judgeLeftCenterPoints);
                                        MainWindow.pMainWindow.Dispatcher.Invoke(delegate
                                        {
                                            MainWindow.pMainWindow.redScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToString();
                                        });
                                        getPointReason = "Reason:Blue_Punch(青方用拳击中对方得分) Points:" + judgeLeftCenterPoints.ToString();
                                    }
                                }
                                else
                                {
                                    timeSpan = prevRedJudgeTime.Subtract(now).Duration();
                                    if (timeSpan.TotalSeconds > teachEffective)
                                    {
                                        // The new entry has no Guid set here, so removal is queued
                                        // with the default Guid value.
                                        tempRedJudgeScoreContent = new ScoreContent();
                                        // The new entry replaces the shared one. Marks left on the
                                        // previous row stay there, and that row keeps its own
                                        // queued removal.
                                        if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                        {
                                            // The opening press of judge 1 or 2 logs
                                            // RED_BODY_JUDGE_TO_POINTS, while in-window marks log
                                            // RED_BODY_HIT_BYJUDGE.
                                            AddLogParameterToList("RED_BODY_JUDGE_TO_POINTS", 1, judgeLeftCenterPoints);
                                            tempRedJudgeScoreContent.IsJudge1 = true;
                                            tempRedJudgeScoreContent.judges1 = judgeLeftCenterPoints.ToString();
                                            tempRedJudgeScoreContent.judge1 = "1";
                                            tempRedJudgeScoreContent.judge1Background = new SolidColorBrush(Colors.Yellow);
                                            // No-sensor body rows also use Corner 80, here
                                            // together with the MYT image.
                                            tempRedJudgeScoreContent.Corner = 80;
                                            tempRedJudgeScoreContent.imagepath = "/Images/MYT.png";
                                            tempRedJudgeScoreContent.IsGetScore = false;
                                            MainWindow.pMainWindow.Dispatcher.Invoke(delegate
                                            {
                                                MainWindow.pMainWindow.RedAddScoreListView.Items.Add(tempRedJudgeScoreContent);
                                            });
                                            // Each judge's opening press sets prevRedJudgeTime,
                                            // which is shared with the red tech mode 3 path.
                                            prevRedJudgeTime = now;
                                            IsTestBluePoint = true;
                                        }
                                        else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                        {
                                            AddLogParameterToList("RED_BODY_JUDGE_TO_POINTS", 2, judgeLeftCenterPoints);
                                            tempRedJudgeScoreContent.IsJudge2 = true;
                                            tempRedJudgeScoreContent.judges2 = judgeLeftCenterPoints.ToString();
                                            tempRedJudgeScoreContent.judge2 = "2";
                                            tempRedJudgeScoreContent.judge2Background = new SolidColorBrush(Colors.Yellow);
                                            tempRedJudgeScoreContent.Corner = 80;
                                            tempRedJudgeScoreContent.imagepath = "/Images/MYT.png";
                                            tempRedJudgeScoreContent.IsGetScore = false;
                                            MainWindow.pMainWindow.Dispatcher.Invoke(delegate
                                            {
                                                MainWindow.pMainWindow.RedAddScoreListView.Items.Add(tempRedJudgeScoreContent);
                                            });
                                            prevRedJudgeTime = now;
                                            IsTestBluePoint = true;
                                        }
                                        else if (judgeNumber == MainWindow.pMainWindow.judge3Device.getDeviceName())
                                        {
                                            AddLogParameterToList("RED_BODY_GET_POINTS_JUDGE", 3, judgeLeftCenterPoints);
                                            tempRedJudgeScoreContent.IsJudge3 = true;
                                            tempRedJudgeScoreContent.judges3 = judgeLeftCenterPoints.ToString();
                                            tempRedJudgeScoreContent.judge3 = "3";
                                            tempRedJudgeScoreContent.judge3Background = new SolidColorBrush(Colors.Yellow);
                                            tempRedJudgeScoreContent.Corner = 80;
                                            tempRedJudgeScoreContent.imagepath = "/Images/MYT.png";
                                            tempRedJudgeScoreContent.IsGetScore = false;
                                            MainWindow.pMainWindow.Dispatcher.Invoke(delegate
                                            {
                                                MainWindow.pMainWindow.RedAddScoreListView.Items.Add(tempRedJudgeScoreContent);
                                            });
                                            prevRedJudgeTime = now;
                                            IsTestBluePoint = true;
                                        }
                                        deleteRedPunch = DeleteNoEffictiveRedPunchNosyn;
                                        // The red no-sensor entry goes through deleteRedPunch,
                                        // overwriting whatever handler that field held.
                                        deleteRedPunch?.BeginInvoke(tempRedJudgeScoreContent.Guid, null, null);
                                    }
                                }

                                Log.Info(getPointReason);
                            }
                            else if (cmd == 2 && !MainWindow.pMainWindow.isEnableBodySensor)
                            {
                                // Blue body without sensors. It mirrors red, using the
                                // IsRightJudge flags.
                                int judgeRightCenterPoints = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightCenterPoints;
                                // Same grouping as the red body path, timed from
                                // prevBlueJudgeTime. Example with a 1.0 s window and an entry
                                // opened at 80.0: a press at 80.9 marks it, and one at 81.05 opens
                                // a new one.
                                TimeSpan timeSpan = prevBlueJudgeTime.Subtract(now).Duration();
                                if (timeSpan.TotalSeconds <= teachEffective)
                                {
                                    if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                    {
                                        AddLogParameterToList("BLUE_BODY_HIT_BYJUDGE", 1, judgeRightCenterPoints);
                                        tempBlueJudgeScoreContent.IsRightJudge1 = true;
                                        tempBlueJudgeScoreContent.judges1 = judgeRightCenterPoints.ToString();
                                        tempBlueJudgeScoreContent.judge1 = "1";
                                        tempBlueJudgeScoreContent.judge1Background = new SolidColorBrush(Colors.Yellow);
                                    }
                                    else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                    {
                                        AddLogParameterToList("BLUE_BODY_HIT_BYJUDGE", 2, judgeRightCenterPoints);
                                        tempBlueJudgeScoreContent.IsRightJudge2 = true;
                                        tempBlueJudgeScoreContent.judges2 = judgeRightCenterPoints.ToString();
                                        tempBlueJudgeScoreContent.judge2 = "2";
                                        tempBlueJudgeScoreContent.judge2Background = new SolidColorBrush(Colors.Yellow);
                                    }
                                    else if (judgeNumber == MainWindow.pMainWindow.judge3Device.getDeviceName())
                                    {
                                        AddLogParameterToList("BLUE_BODY_HIT_BYJUDGE", 3, judgeRightCenterPoints);
                                        tempBlueJudgeScoreContent.IsRightJudge3 = true;
                                        tempBlueJudgeScoreContent.judges3 = judgeRightCenterPoints.ToString();
                                        tempBlueJudgeScoreContent.judge3 = "3";
                                        tempBlueJudgeScoreContent.judge3Background = new SolidColorBrush(Colors.Yellow);
                                    }
                                    // Blue entries are judged by IsRightEffictive, matching the
                                    // IsRightJudge flags set just above.
                                    if (tempBlueJudgeScoreContent.IsRightEffictive(3) && !tempBlueJudgeScoreContent.IsGetScore)
                                    {
                                        // As on red, the award is made only once per entry,
                                        // because IsGetScore is set here.
                                        tempBlueJudgeScoreContent.IsGetScore = true;
                                        tempBlueJudgeScoreContent.IsSensor = false;
                                        // Blue body points are written to BodyScores on the temp
                                        // blue score, looked up by property name.
                                        ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "BodyScores", judgeRightCenterPoints);
                                        AddLogParameterToList("BLUE_BODY_GET_POINTS_JUDGE", 0, 0, 0, 0, 0, judgeRightCenterPoints);
                                        MainWindow.pMainWindow.Dispatcher.Invoke(delegate
                                        {
                                            MainWindow.pMainWindow.blueScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToString();
                                        });
                                        getPointReason = "Reason:Blue_Punch() Points:" + judgeRightCenterPoints.ToString();
                                    }
                                }
                                else
                                {
                                    timeSpan = prevBlueJudgeTime.Subtract(now).Duration();
                                    if (timeSpan.TotalSeconds > teachEffective)
                                    {
                                        // As on red, this new entry carries the default Guid into
                                        // the removal queue.
                                        tempBlueJudgeScoreContent = new ScoreContent();
                                        // As on red, the new blue entry is shown straight away,
                                        // carrying only the opening judge's mark.
                                        if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                        {
                                            AddLogParameterToList("BLUE_BODY_JUDGE_TO_POINTS", 1, judgeRightCenterPoints);
                                            tempBlueJudgeScoreContent.IsRightJudge1 = true;
                                            tempBlueJudgeScoreContent.judges1 = judgeRightCenterPoints.ToString();
                                            tempBlueJudgeScoreContent.judge1 = "1";
                                            tempBlueJudgeScoreContent.judge1Background = new SolidColorBrush(Colors.Yellow);
                                            tempBlueJudgeScoreContent.Corner = 80;
                                            tempBlueJudgeScoreContent.imagepath = "/Images/NewImages/trunklogobluesky.png";
                                            tempBlueJudgeScoreContent.IsGetScore = false;
                                            MainWindow.pMainWindow.Dispatcher.Invoke(delegate
                                            {
                                                MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(tempBlueJudgeScoreContent);
                                            });
                                            prevBlueJudgeTime = now;
                                            IsTestBluePoint = true;
                                        }
                                        else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                        {
                                            AddLogParameterToList("BLUE_BODY_JUDGE_TO_POINTS", 2, judgeRightCenterPoints);
                                            tempBlueJudgeScoreContent.IsRightJudge2 = true;
                                            tempBlueJudgeScoreContent.judges2 = judgeRightCenterPoints.ToString();
                                            tempBlueJudgeScoreContent.judge2 = "2";
                                            tempBlueJudgeScoreContent.judge2Background = new SolidColorBrush(Colors.Yellow);
                                            tempBlueJudgeScoreContent.Corner = 80;
                                            tempBlueJudgeScoreContent.imagepath = "/Images/NewImages/trunklogobluesky.png";
                                            tempBlueJudgeScoreContent.IsGetScore = false;
                                            MainWindow.pMainWindow.Dispatcher.Invoke(delegate
                                            {
                                                MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(tempBlueJudgeScoreContent);
                                            });
                                            prevBlueJudgeTime = now;
                                            IsTestBluePoint = true;
                                        }
                                        else if (judgeNumber == MainWindow.pMainWindow.judge3Device.getDeviceName())
                                        {
                                            AddLogParameterToList("BLUE_BODY_JUDGE_TO_POINTS", 3, judgeRightCenterPoints);
                                            tempBlueJudgeScoreContent.IsRightJudge3 = true;
                                            tempBlueJudgeScoreContent.judges3 = judgeRightCenterPoints.ToString();
                                            tempBlueJudgeScoreContent.judge3 = "3";
                                            tempBlueJudgeScoreContent.judge3Background = new SolidColorBrush(Colors.Yellow);
                                            tempBlueJudgeScoreContent.Corner = 80;
                                            tempBlueJudgeScoreContent.imagepath = "/Images/NewImages/trunklogobluesky.png";
                                            tempBlueJudgeScoreContent.IsGetScore = false;
                                            MainWindow.pMainWindow.Dispatcher.Invoke(delegate
                                            {
                                                MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(tempBlueJudgeScoreContent);
                                            });
                                            prevBlueJudgeTime = now;
                                            IsTestBluePoint = true;
                                        }
                                        deleteBluePunch = DeleteNoEffectiveBluePunchNosyn;
                                        // The entry goes to DeleteNoEffectiveBluePunchNosyn. That
                                        // handler waits out the window and then drops rows
                                        // carrying this Guid that fail its judge-agreement check.
                                        deleteBluePunch?.BeginInvoke(tempBlueJudgeScoreContent.Guid, null, null);
                                    }
                                }


                                Log.Info(getPointReason);
                            }
                            else if (cmd == 7 && !MainWindow.pMainWindow.isEnableHeadSensor)
                            {
                                // The red head path without sensors shares prevRedJudgeTime and
                                // tempRedJudgeScoreContent with the red body path, so head and
                                // body presses can land on one entry.
                                int judgeLeftTopPoints = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftTopPoints;
                                TimeSpan timeSpan = prevRedJudgeTime.Subtract(now).Duration();
                                if (timeSpan.TotalSeconds <= teachEffective)
                                {
                                    if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                    {
                                        AddLogParameterToList("RED_HEAD_HIT_BYJUDGE", 1, judgeLeftTopPoints);
                                        tempRedJudgeScoreContent.IsJudge1 = true;
                                        tempRedJudgeScoreContent.judges1 = judgeLeftTopPoints.ToString();
                                        tempRedJudgeScoreContent.judge1 = "1";
                                        tempRedJudgeScoreContent.judge1Background = new SolidColorBrush(Colors.Yellow);
                                    }
                                    else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                    {
                                        AddLogParameterToList("RED_HEAD_HIT_BYJUDGE", 2, judgeLeftTopPoints);
                                        tempRedJudgeScoreContent.IsJudge2 = true;
                                        tempRedJudgeScoreContent.judges2 = judgeLeftTopPoints.ToString();
                                        tempRedJudgeScoreContent.judge2 = "2";
                                        tempRedJudgeScoreContent.judge2Background = new SolidColorBrush(Colors.Yellow);
                                    }
                                    else if (judgeNumber == MainWindow.pMainWindow.judge3Device.getDeviceName())
                                    {
                                        AddLogParameterToList("RED_HEAD_HIT_BYJUDGE", 3, judgeLeftTopPoints);
                                        tempRedJudgeScoreContent.IsJudge3 = true;
                                        tempRedJudgeScoreContent.judges3 = judgeLeftTopPoints.ToString();
                                        tempRedJudgeScoreContent.judge3 = "3";
                                        tempRedJudgeScoreContent.judge3Background = new SolidColorBrush(Colors.Yellow);
                                    }
                                    if (tempRedJudgeScoreContent.IsEffictive(3) && !tempRedJudgeScoreContent.IsGetScore)
                                    {
                                        tempRedJudgeScoreContent.IsGetScore = true;
                                        tempRedJudgeScoreContent.IsSensor = false;
                                        // Head points go to the HeadScores property by name.
                                        ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "HeadScores", judgeLeftTopPoints);
                                        AddLogParameterToList("RED_HEAD_GET_POINTS_JUDGE", 0, 0, 0, 0, 0, 0, judgeLeftTopPoints);
                                        MainWindow.pMainWindow.Dispatcher.Invoke(delegate
                                        {
                                            MainWindow.pMainWindow.redScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToString();
                                        });
                                        getPointReason = "Reason:Blue_Punch(青方用拳击中对方得分) Points:" + judgeLeftTopPoints.ToString();
                                    }
                                }
                                else
                                {
                                    timeSpan = prevRedJudgeTime.Subtract(now).Duration();
                                    if (timeSpan.TotalSeconds > teachEffective)
                                    {
                                        tempRedJudgeScoreContent = new ScoreContent();
                                        if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                        {
                                            AddLogParameterToList("RED_HEAD_JUDGE_TO_POINTS", 1, judgeLeftTopPoints);
                                            tempRedJudgeScoreContent.IsJudge1 = true;
                                            tempRedJudgeScoreContent.judges1 = judgeLeftTopPoints.ToString();
                                            tempRedJudgeScoreContent.judge1 = "1";
                                            tempRedJudgeScoreContent.judge1Background = new SolidColorBrush(Colors.Yellow);
                                            tempRedJudgeScoreContent.Corner = 80;
                                            tempRedJudgeScoreContent.imagepath = "/Images/NewImages/Helmetlogopink.png";
                                            tempRedJudgeScoreContent.IsGetScore = false;
                                            MainWindow.pMainWindow.Dispatcher.Invoke(delegate
                                            {
                                                MainWindow.pMainWindow.RedAddScoreListView.Items.Add(tempRedJudgeScoreContent);
                                            });
                                            prevRedJudgeTime = now;
                                            IsTestBluePoint = true;
                                        }
                                        else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                        {
                                            AddLogParameterToList("RED_HEAD_JUDGE_TO_POINTS", 2, judgeLeftTopPoints);
                                            tempRedJudgeScoreContent.IsJudge2 = true;
                                            tempRedJudgeScoreContent.judges2 = judgeLeftTopPoints.ToString();
                                            tempRedJudgeScoreContent.judge2 = "2";
                                            tempRedJudgeScoreContent.judge2Background = new SolidColorBrush(Colors.Yellow);
                                            tempRedJudgeScoreContent.Corner = 80;
                                            tempRedJudgeScoreContent.imagepath = "/Images/NewImages/Helmetlogopink.png";
                                            tempRedJudgeScoreContent.IsGetScore = false;
                                            MainWindow.pMainWindow.Dispatcher.Invoke(delegate
                                            {
                                                MainWindow.pMainWindow.RedAddScoreListView.Items.Add(tempRedJudgeScoreContent);
                                            });
                                            prevRedJudgeTime = now;
                                            IsTestBluePoint = true;
                                        }
                                        else if (judgeNumber == MainWindow.pMainWindow.judge3Device.getDeviceName())
                                        {
                                            AddLogParameterToList("RED_HEAD_JUDGE_TO_POINTS", 3, judgeLeftTopPoints);
                                            tempRedJudgeScoreContent.IsJudge3 = true;
                                            tempRedJudgeScoreContent.judges3 = judgeLeftTopPoints.ToString();
                                            tempRedJudgeScoreContent.judge3 = "3";
                                            tempRedJudgeScoreContent.judge3Background = new SolidColorBrush(Colors.Yellow);
                                            tempRedJudgeScoreContent.Corner = 80;
                                            tempRedJudgeScoreContent.imagepath = "/Images/NewImages/Helmetlogopink.png";
                                            tempRedJudgeScoreContent.IsGetScore = false;
                                            MainWindow.pMainWindow.Dispatcher.Invoke(delegate
                                            {
                                                MainWindow.pMainWindow.RedAddScoreListView.Items.Add(tempRedJudgeScoreContent);
                                            });
                                            prevRedJudgeTime = now;
                                            IsTestBluePoint = true;
                                        }
                                        deleteRedPunch = DeleteNoEffictiveRedPunchNosyn;
                                        // Removal is queued with the Guid of
                                        // tempRedJudgePunchScoreContent, not of the head entry
                                        // just created.
                                        deleteRedPunch?.BeginInvoke(tempRedJudgePunchScoreContent.Guid, null, null);
                                    }
                                }

                                Log.Info(getPointReason);
                            }
                            else if (cmd == 3 && !MainWindow.pMainWindow.isEnableHeadSensor)
                            {
                                // The blue head path without sensors shares prevBlueJudgeTime and
                                // tempBlueJudgeScoreContent with the blue body path.
                                int judgeRightTopPoints = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightTopPoints;
                                TimeSpan timeSpan = prevBlueJudgeTime.Subtract(now).Duration();
                                if (timeSpan.TotalSeconds <= teachEffective)
                                {
                                    if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                    {
                                        AddLogParameterToList("BLUE_HEAD_HIT_BYJUDGE", 1, judgeRightTopPoints);
                                        tempBlueJudgeScoreContent.IsRightJudge1 = true;
                                        tempBlueJudgeScoreContent.judges1 = judgeRightTopPoints.ToString();
                                        tempBlueJudgeScoreContent.judge1 = "1";
                                        tempBlueJudgeScoreContent.judge1Background = new SolidColorBrush(Colors.Yellow);
                                    }
                                    else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                    {
                                        AddLogParameterToList("BLUE_HEAD_HIT_BYJUDGE", 2, judgeRightTopPoints);
                                        tempBlueJudgeScoreContent.IsRightJudge2 = true;
                                        tempBlueJudgeScoreContent.judges2 = judgeRightTopPoints.ToString();
                                        tempBlueJudgeScoreContent.judge2 = "2";
                                        tempBlueJudgeScoreContent.judge2Background = new SolidColorBrush(Colors.Yellow);
                                    }
                                    else if (judgeNumber == MainWindow.pMainWindow.judge3Device.getDeviceName())
                                    {
                                        AddLogParameterToList("BLUE_HEAD_HIT_BYJUDGE", 3, judgeRightTopPoints);
                                        tempBlueJudgeScoreContent.IsRightJudge3 = true;
                                        tempBlueJudgeScoreContent.judges3 = judgeRightTopPoints.ToString();
                                        tempBlueJudgeScoreContent.judge3 = "3";
                                        tempBlueJudgeScoreContent.judge3Background = new SolidColorBrush(Colors.Yellow);
                                    }
                                    if (tempBlueJudgeScoreContent.IsRightEffictive(3) && !tempBlueJudgeScoreContent.IsGetScore)
                                    {
                                        tempBlueJudgeScoreContent.IsGetScore = true;
                                        tempBlueJudgeScoreContent.IsSensor = false;
                                        ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "HeadScores", judgeRightTopPoints);
                                        AddLogParameterToList("BLUE_HEAD_GET_POINTS_JUDGE", 0, 0, 0, 0, 0, judgeRightTopPoints);
                                        MainWindow.pMainWindow.Dispatcher.Invoke(delegate
                                        {
                                            MainWindow.pMainWindow.blueScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToString();
                                        });
                                        getPointReason = "Reason:Blue_Punch(青方用拳击中对方得分) Points:" + judgeRightTopPoints.ToString();
                                    }
                                }
                                else
                                {
                                    timeSpan = prevBlueJudgeTime.Subtract(now).Duration();
                                    if (timeSpan.TotalSeconds > teachEffective)
                                    {
                                        tempBlueJudgeScoreContent = new ScoreContent();
                                        if (judgeNumber == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                        {
                                            AddLogParameterToList("BLUE_HEAD_JUDGE_TO_POINTS", 1, judgeRightTopPoints);
                                            tempBlueJudgeScoreContent.IsRightJudge1 = true;
                                            tempBlueJudgeScoreContent.judges1 = judgeRightTopPoints.ToString();
                                            tempBlueJudgeScoreContent.judge1 = "1";
                                            tempBlueJudgeScoreContent.judge1Background = new SolidColorBrush(Colors.Yellow);
                                            tempBlueJudgeScoreContent.Corner = 80;
                                            tempBlueJudgeScoreContent.imagepath = "/Images/NewImages/Helmetlogopink.png";
                                            tempBlueJudgeScoreContent.IsGetScore = false;
                                            MainWindow.pMainWindow.Dispatcher.Invoke(delegate
                                            {
                                                MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(tempBlueJudgeScoreContent);
                                            });
                                            prevBlueJudgeTime = now;
                                            IsTestBluePoint = true;
                                        }
                                        else if (judgeNumber == MainWindow.pMainWindow.judge2Device.getDeviceName())
                                        {
                                            AddLogParameterToList("BLUE_HEAD_JUDGE_TO_POINTS", 2, judgeRightTopPoints);
                                            tempBlueJudgeScoreContent.IsRightJudge2 = true;
                                            tempBlueJudgeScoreContent.judges2 = judgeRightTopPoints.ToString();
                                            tempBlueJudgeScoreContent.judge2 = "2";
                                            tempBlueJudgeScoreContent.judge2Background = new SolidColorBrush(Colors.Yellow);
                                            tempBlueJudgeScoreContent.Corner = 80;
                                            tempBlueJudgeScoreContent.imagepath = "/Images/NewImages/Helmetlogopink.png";
                                            tempBlueJudgeScoreContent.IsGetScore = false;
                                            MainWindow.pMainWindow.Dispatcher.Invoke(delegate
                                            {
                                                MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(tempBlueJudgeScoreContent);
                                            });
                                            prevBlueJudgeTime = now;
                                            IsTestBluePoint = true;
                                        }
                                        else if (judgeNumber == MainWindow.pMainWindow.judge3Device.getDeviceName())
                                        {
                                            AddLogParameterToList("BLUE_HEAD_JUDGE_TO_POINTS", 3, judgeRightTopPoints);
                                            tempBlueJudgeScoreContent.IsRightJudge3 = true;
                                            tempBlueJudgeScoreContent.judges3 = judgeRightTopPoints.ToString();
                                            tempBlueJudgeScoreContent.judge3 = "3";
                                            tempBlueJudgeScoreContent.judge3Background = new SolidColorBrush(Colors.Yellow);
                                            tempBlueJudgeScoreContent.Corner = 80;
                                            tempBlueJudgeScoreContent.imagepath = "/Images/NewImages/Helmetlogopink.png";
                                            tempBlueJudgeScoreContent.IsGetScore = false;
                                            MainWindow.pMainWindow.Dispatcher.Invoke(delegate
                                            {
                                                MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(tempBlueJudgeScoreContent);
                                            });
                                            prevBlueJudgeTime = now;
                                            IsTestBluePoint = true;
                                        }
                                        deleteBluePunch = DeleteNoEffectiveBluePunchNosyn;
                                        deleteBluePunch?.BeginInvoke(tempBlueJudgeScoreContent.Guid, null, null);
                                    }
                                }

                                Log.Info(getPointReason);
                            }
                        }
                        #endregion
                    }
                    // Both lists are refreshed because ScoreContent fields were changed in place.
                    // Added rows already appear, but edits to existing rows need the refresh.
                    MainWindow.pMainWindow.BlueAddScoreListView.Items.Refresh();
                    // Blue is refreshed before red. Both are refreshed on every path that reaches
                    // here, even when only one side changed.
                    MainWindow.pMainWindow.RedAddScoreListView.Items.Refresh();
                    // The automatic decision runs after every handled press, except for the early
                    // returns on a zero turning-kick setting.
                    MainWindow.pMainWindow.AutomaticDecisionContext(true);
                });
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed, including a bad int.Parse or a missing
                // device. The press is then lost, and state set before the throw stays as it is.
                Log.Error(MatchException.GetError(ex));
            }
        }
    }
}
