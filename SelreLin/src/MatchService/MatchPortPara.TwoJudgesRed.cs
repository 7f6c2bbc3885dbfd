/*
 * Cleans up the red and blue score records shown in the main window's two score list views when a
 * bout uses two judges. The red routine examines the newest red entry marked by exactly one judge.
 * It waits, then uses the six red time fields (redJ1TechTime through redJ2STechTime) to decide
 * whether to drop that entry, clear its judge marks or leave it, and it clears the time fields it
 * has used. It ends by calling ReviewRedScoreRecordWhen2Judges. The blue routine waits one second,
 * marks every technique-flagged blue entry as confirmed by both judges, and resets or drops the
 * rest.
 */
using log4net;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;

using System.Windows.Media.Animation;
using Newtonsoft.Json;

using System.Media;
using SelreLin.Model;
using SelreLin.Untiy.UtilsExt;
using SelreLin.Untiy.StateExt;
using System.Windows.Controls;
using SelreLin.Communication.SerialPortContext;
using SelreLin.IMatchService;

using SelreLin.Untiy.LogExt;
using SelreLin.Untiy;

namespace SelreLin.MatchService
{
    public partial class MatchPortPara : InitialPortPara, IMatchPortPara
    {





        /// <summary>
        /// 2个裁判，只有技术得分，并且有一个裁判的记录失效
        /// 
        /// 移除最后一个记录，以前得分红后蓝得分蓝字符选手后红记录无效情况
        /// 复核添加新的记录：以前得分蓝4，上一次+1和下一次直接红8，这种情况只需移除头部仍然保留得分即可;    
        /// </summary>
        private void RemoveRedInvalidTechPointWhen2Judges(Guid guid)
        {

            // Any exception in the steps below is logged by the catch at the end, and the method
            // returns without rethrowing. This includes an index or cast failure while reading the
            // list.
            try
            {



                // There is nothing to clean up when the red list is empty, and the last-item read
                // below needs at least one entry.
                if (MainWindow.pMainWindow.RedAddScoreListView.Items.Count == 0)
                    return;

                // At first only the newest red entry is examined. Older entries are touched only
                // by the later steps that look one place further back.
                ScoreContent redScoreItemTemp = MainWindow.pMainWindow.RedAddScoreListView.Items[MainWindow.pMainWindow.RedAddScoreListView.Items.Count - 1] as ScoreContent;






                // This test recurs throughout the method: exactly one of IsJudge1 and IsJudge2 is
                // true, which marks an entry confirmed by a single judge. Entries with both flags
                // or neither flag set are left untouched by the whole method.
                if ((redScoreItemTemp.IsJudge1 && !redScoreItemTemp.IsJudge2) || (!redScoreItemTemp.IsJudge1 && redScoreItemTemp.IsJudge2))
                {
                    // The whole condition is false only when IsPunchTech, IsHeadTech, IsBodyTech
                    // and IsBodyTechSKick are all true, so almost every entry gets through. For
                    // example, a head-only entry has IsPunchTech false, so the first part is
                    // already true.
                    if (!(redScoreItemTemp.IsPunchTech && redScoreItemTemp.IsHeadTech && redScoreItemTemp.IsBodyTech) || !redScoreItemTemp.IsBodyTechSKick)
                    {

                        // An entry with no image path is treated as incomplete. After a 100 ms
                        // blocking pause, all six red time fields are cleared and the entry is
                        // removed.
                        if (redScoreItemTemp.imagepath == null)
                        {

                            //存在序列化成功，但是多延迟一段时间
                            Task.Delay(100).Wait();

                            // The time fields are reset here so that the next run of this method
                            // starts from the all-null case, unless something sets them again
                            // first.
                            redJ1TechTime = null;
                            redJ2TechTime = null;

                            redJ1PunchTime = null;
                            redJ2PunchTime = null;

                            redJ1STechTime = null;
                            redJ2STechTime = null;

                            // Dispatcher.Invoke runs the removal on the UI thread and waits for it
                            // to finish, so the Count read just below already reflects the
                            // removal. Refresh then redraws the list.
                            MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() => { MainWindow.pMainWindow.RedAddScoreListView.Items.Remove(redScoreItemTemp); }));
                            MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() => { MainWindow.pMainWindow.RedAddScoreListView.Items.Refresh(); }));

                            // 如果 remove 掉上一个为打击，因为这种情况 上次得分是打击无效后续得分前一个裁判必须一个裁判必须一个不失效 上一个为5，然后0，这个时候来了个1//个数大于上次多1分，下次为2分可以得分实际是无效，必须把5删除才可以把1记录 
                            if (MainWindow.pMainWindow.RedAddScoreListView.Items.Count != 0)
                            {
                                // After that drop, the entry now last is checked, and a
                                // single-judge punch entry is removed too. Example: [punch with
                                // IsJudge1 only, null-image entry with IsJudge2 only] becomes an
                                // empty list after both removals.
                                ScoreContent redScoreItemTempPreOne = MainWindow.pMainWindow.RedAddScoreListView.Items[MainWindow.pMainWindow.RedAddScoreListView.Items.Count - 1] as ScoreContent;

                                // Only punch entries are removed at this step. A single-judge
                                // helmet or trunk entry now at the end is kept unchanged.
                                if (redScoreItemTempPreOne.imagepath == "/Images/punch.png" && ((redScoreItemTempPreOne.IsJudge1 && !redScoreItemTempPreOne.IsJudge2) || (!redScoreItemTempPreOne.IsJudge1 && redScoreItemTempPreOne.IsJudge2)))
                                {
                                    {
                                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() => { MainWindow.pMainWindow.RedAddScoreListView.Items.Remove(redScoreItemTempPreOne); }));
                                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() => { MainWindow.pMainWindow.RedAddScoreListView.Items.Refresh(); }));
                                    }
                                }
                            }


                        }
                        else if (redScoreItemTemp.imagepath != null && redScoreItemTemp.IsGetScore == true)
                        {
                            // Entries that already have an image and count as scoring get a
                            // one-second wait. Task.Delay(...).Wait() blocks the calling thread
                            // for that second, and the time fields and list are read only
                            // afterwards, so anything recorded during the wait is taken into
                            // account.
                            Task.Delay(1000).Wait();





                            // The last entry is read again after the wait and may not be the one
                            // checked above; every case below works on this later entry. If the
                            // list emptied meanwhile, the index is -1 and the catch logs the
                            // resulting error.
                            ScoreContent redScoreItemTempAfterOneSecond = MainWindow.pMainWindow.RedAddScoreListView.Items[MainWindow.pMainWindow.RedAddScoreListView.Items.Count - 1] as ScoreContent;


                            // The else-if chain below is tested in order, so an earlier case wins.
                            // When both redJ1TechTime and redJ2TechTime are set, a single-judge
                            // newest entry is reset in place instead of removed, and so is a
                            // single-judge entry before it. Neither tech time is cleared in this
                            // case.
                            if (redJ1TechTime != null && redJ2TechTime != null)
                            {


                                //记录1.001后把为无效的批改过来
                                Console.WriteLine("存在都保留");
                                Console.WriteLine(redScoreItemTempAfterOneSecond);


                                if ((redScoreItemTempAfterOneSecond.IsJudge1 && !redScoreItemTempAfterOneSecond.IsJudge2) || (!redScoreItemTempAfterOneSecond.IsJudge1 && redScoreItemTempAfterOneSecond.IsJudge2))
                                {
                                    // Clearing both judge flags makes the single-judge test false.
                                    // Because of that, the later single-judge checks in this
                                    // method skip this entry.
                                    redScoreItemTempAfterOneSecond.IsJudge1 = false;
                                    redScoreItemTempAfterOneSecond.IsJudge2 = false;
                                    redScoreItemTempAfterOneSecond.judge1 = "";
                                    redScoreItemTempAfterOneSecond.judge2 = "";
                                    redScoreItemTempAfterOneSecond.judge1Background = null;
                                    redScoreItemTempAfterOneSecond.judge2Background = null;
                                    redScoreItemTempAfterOneSecond.Corner = 0;

                                    // IsGetScore and IsSensor stay true, so the reset entry still
                                    // counts as a score and only its judge marks disappear. This
                                    // differs from the later step, which sets both to false.
                                    redScoreItemTempAfterOneSecond.IsGetScore = true;
                                    redScoreItemTempAfterOneSecond.IsSensor = true;



                                    // This reads the second-to-last item when the list still
                                    // holds at least two entries after the one-second wait.
                                    // With a single item there is none, and bt stays null.
                                    var bt = MainWindow.pMainWindow.RedAddScoreListView.Items.Count > 1 ? MainWindow.pMainWindow.RedAddScoreListView.Items[MainWindow.pMainWindow.RedAddScoreListView.Items.Count - 2] as ScoreContent : null;

                                    // The earlier entry gets the same reset, but only if it too
                                    // carries exactly one judge flag.
                                    if (bt != null && ((bt.IsJudge1 && !bt.IsJudge2) || (!bt.IsJudge1 && bt.IsJudge2)))
                                    {
                                        bt.IsJudge1 = false;
                                        bt.IsJudge2 = false;
                                        bt.judge1 = "";
                                        bt.judge2 = "";
                                        bt.judge1Background = null;
                                        bt.judge2Background = null;
                                        bt.Corner = 0;
                                        bt.IsGetScore = true;
                                        bt.IsSensor = true;
                                    }

                                }

                            }
                            else if (redJ1TechTime == null && redJ2TechTime == null && redJ1STechTime == null && redJ2STechTime == null)
                            {
                                // This case is reached only when all four tech and STech times are
                                // null. What happens then depends on the image path. Punch entries
                                // are dropped and both punch times are cleared. Trunk and helmet
                                // entries are reset but kept. Any other image is dropped, and the
                                // entry behind it is checked as well.
                                if ((redScoreItemTempAfterOneSecond.IsJudge1 && !redScoreItemTempAfterOneSecond.IsJudge2) || (!redScoreItemTempAfterOneSecond.IsJudge1 && redScoreItemTempAfterOneSecond.IsJudge2))
                                {
                                    //亮灯后两个都没亮
                                    if (redScoreItemTempAfterOneSecond.imagepath == "/Images/punch.png")
                                    {
                                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() => { MainWindow.pMainWindow.RedAddScoreListView.Items.Remove(redScoreItemTempAfterOneSecond); }));
                                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() => { MainWindow.pMainWindow.RedAddScoreListView.Items.Refresh(); }));

                                        // Both punch times are cleared together with the removal,
                                        // so the punch cases further down cannot match on these
                                        // values later.
                                        redJ1PunchTime = null;
                                        redJ2PunchTime = null;
                                    }
                                    else if (redScoreItemTempAfterOneSecond.imagepath == "/Images/NewImages/trunklogobluesky.png")
                                    {
                                        // The trunk entry keeps its place and becomes a plain
                                        // scoring entry: judge texts emptied, backgrounds null,
                                        // Corner 0, and IsGetScore and IsSensor true.
                                        redScoreItemTempAfterOneSecond.IsJudge1 = false;
                                        redScoreItemTempAfterOneSecond.IsJudge2 = false;
                                        redScoreItemTempAfterOneSecond.judge1 = "";
                                        redScoreItemTempAfterOneSecond.judge2 = "";
                                        redScoreItemTempAfterOneSecond.judge1Background = null;
                                        redScoreItemTempAfterOneSecond.judge2Background = null;
                                        redScoreItemTempAfterOneSecond.Corner = 0;
                                        redScoreItemTempAfterOneSecond.IsGetScore = true;
                                        redScoreItemTempAfterOneSecond.IsSensor = true;
                                    }
                                    else if (redScoreItemTempAfterOneSecond.imagepath == "/Images/NewImages/Helmetlogopink.png")
                                    {
                                        // Helmet entries get exactly the same in-place reset as
                                        // trunk entries.
                                        redScoreItemTempAfterOneSecond.IsJudge1 = false;
                                        redScoreItemTempAfterOneSecond.IsJudge2 = false;
                                        redScoreItemTempAfterOneSecond.judge1 = "";
                                        redScoreItemTempAfterOneSecond.judge2 = "";
                                        redScoreItemTempAfterOneSecond.judge1Background = null;
                                        redScoreItemTempAfterOneSecond.judge2Background = null;
                                        redScoreItemTempAfterOneSecond.Corner = 0;
                                        redScoreItemTempAfterOneSecond.IsGetScore = true;
                                        redScoreItemTempAfterOneSecond.IsSensor = true;
                                    }
                                    else
                                    {

                                        // An entry with any other image path is removed outright,
                                        // and the entry that then becomes last is examined next.
                                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() => { MainWindow.pMainWindow.RedAddScoreListView.Items.Remove(redScoreItemTempAfterOneSecond); }));
                                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() => { MainWindow.pMainWindow.RedAddScoreListView.Items.Refresh(); }));

                                        // This reads the list again right after the removal above.
                                        // If that removal emptied the list, the item is null and
                                        // is skipped.
                                        ScoreContent redScoreItemTempAfterOneSecondPreOneIsInvaild = MainWindow.pMainWindow.RedAddScoreListView.Items.Count != 0 ? MainWindow.pMainWindow.RedAddScoreListView.Items[MainWindow.pMainWindow.RedAddScoreListView.Items.Count - 1] as ScoreContent : null;

                                        if (redScoreItemTempAfterOneSecondPreOneIsInvaild != null && ((redScoreItemTempAfterOneSecondPreOneIsInvaild.imagepath == "/Images/punch.png" && redScoreItemTempAfterOneSecondPreOneIsInvaild.IsJudge1) || (redScoreItemTempAfterOneSecondPreOneIsInvaild.imagepath == "/Images/punch.png" && redScoreItemTempAfterOneSecondPreOneIsInvaild.IsJudge2)))
                                        {
                                            // A punch entry with both judge flags set is kept.
                                            // Only a punch entry carrying a single flag is
                                            // removed.
                                            if (!(redScoreItemTempAfterOneSecondPreOneIsInvaild.IsJudge1 && redScoreItemTempAfterOneSecondPreOneIsInvaild.IsJudge2))
                                            {
                                                MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() => { MainWindow.pMainWindow.RedAddScoreListView.Items.Remove(redScoreItemTempAfterOneSecondPreOneIsInvaild); }));
                                                MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() => { MainWindow.pMainWindow.RedAddScoreListView.Items.Refresh(); }));
                                            }
                                        }
                                        else if (redScoreItemTempAfterOneSecondPreOneIsInvaild != null && ((redScoreItemTempAfterOneSecondPreOneIsInvaild.imagepath == "/Images/NewImages/trunklogobluesky.png" && redScoreItemTempAfterOneSecondPreOneIsInvaild.IsJudge1) || (redScoreItemTempAfterOneSecondPreOneIsInvaild.imagepath == "/Images/NewImages/trunklogobluesky.png" && redScoreItemTempAfterOneSecondPreOneIsInvaild.IsJudge2)))
                                        {
                                            // A trunk entry with either judge flag, both included,
                                            // is reset in place instead of removed. An entry with
                                            // neither flag, or with another image, is left as it
                                            // is.
                                            redScoreItemTempAfterOneSecondPreOneIsInvaild.IsJudge1 = false;
                                            redScoreItemTempAfterOneSecondPreOneIsInvaild.IsJudge2 = false;
                                            redScoreItemTempAfterOneSecondPreOneIsInvaild.judge1 = "";
                                            redScoreItemTempAfterOneSecondPreOneIsInvaild.judge2 = "";
                                            redScoreItemTempAfterOneSecondPreOneIsInvaild.judge1Background = null;
                                            redScoreItemTempAfterOneSecondPreOneIsInvaild.judge2Background = null;
                                            redScoreItemTempAfterOneSecondPreOneIsInvaild.Corner = 0;
                                            redScoreItemTempAfterOneSecondPreOneIsInvaild.IsGetScore = true;
                                            redScoreItemTempAfterOneSecondPreOneIsInvaild.IsSensor = true;
                                        }

                                    }
                                }
                            }
                            else if (redJ1TechTime != null && redJ2TechTime == null)
                            {
                                // In this case only redJ1TechTime is set. The newest entry is
                                // reset without the single-judge test used elsewhere, and then
                                // only redJ1TechTime is cleared.
                                redScoreItemTempAfterOneSecond.IsJudge1 = false;
                                redScoreItemTempAfterOneSecond.IsJudge2 = false;
                                redScoreItemTempAfterOneSecond.judge1 = "";
                                redScoreItemTempAfterOneSecond.judge2 = "";
                                redScoreItemTempAfterOneSecond.judge1Background = null;
                                redScoreItemTempAfterOneSecond.judge2Background = null;
                                redScoreItemTempAfterOneSecond.Corner = 0;
                                redScoreItemTempAfterOneSecond.IsGetScore = true;
                                redScoreItemTempAfterOneSecond.IsSensor = true;
                                redJ1TechTime = null;
                            }
                            else if (redJ1TechTime == null && redJ2TechTime != null)
                            {
                                // This mirrors the previous case: only redJ2TechTime is set, the
                                // newest entry is reset regardless of its flags, and only
                                // redJ2TechTime is cleared.
                                redScoreItemTempAfterOneSecond.IsJudge1 = false;
                                redScoreItemTempAfterOneSecond.IsJudge2 = false;
                                redScoreItemTempAfterOneSecond.judge1 = "";
                                redScoreItemTempAfterOneSecond.judge2 = "";
                                redScoreItemTempAfterOneSecond.judge1Background = null;
                                redScoreItemTempAfterOneSecond.judge2Background = null;
                                redScoreItemTempAfterOneSecond.Corner = 0;
                                redScoreItemTempAfterOneSecond.IsGetScore = true;
                                redScoreItemTempAfterOneSecond.IsSensor = true;
                                redJ2TechTime = null;
                            }
                            else if (redJ1PunchTime != null && redJ2PunchTime != null)
                            {
                                // From here on, both tech times are null, because the three tech
                                // cases above cover every other combination. Since the all-null
                                // case was taken earlier, at least one STech time is also set.
                                // With both punch times set, a single-judge newest entry is
                                // removed, and the punch times stay as they are.
                                if ((redScoreItemTempAfterOneSecond.IsJudge1 && !redScoreItemTempAfterOneSecond.IsJudge2) || (!redScoreItemTempAfterOneSecond.IsJudge1 && redScoreItemTempAfterOneSecond.IsJudge2))
                                {
                                    MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() => { MainWindow.pMainWindow.RedAddScoreListView.Items.Remove(redScoreItemTempAfterOneSecond); }));
                                    MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() => { MainWindow.pMainWindow.RedAddScoreListView.Items.Refresh(); }));
                                }


                            }
                            else if (redJ1PunchTime != null && redJ2PunchTime == null && redJ1TechTime == null && redJ2TechTime == null)
                            {


                                // The tech-time null checks in this condition always hold at this
                                // point. With only redJ1PunchTime set, a single-judge newest entry
                                // is removed, and redJ1PunchTime is cleared whether or not
                                // anything was removed.
                                if ((redScoreItemTempAfterOneSecond.IsJudge1 && !redScoreItemTempAfterOneSecond.IsJudge2) || (!redScoreItemTempAfterOneSecond.IsJudge1 && redScoreItemTempAfterOneSecond.IsJudge2))
                                {
                                    MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() => { MainWindow.pMainWindow.RedAddScoreListView.Items.Remove(redScoreItemTempAfterOneSecond); }));
                                    MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() => { MainWindow.pMainWindow.RedAddScoreListView.Items.Refresh(); }));
                                }


                                redJ1PunchTime = null;
                            }
                            else if (redJ1PunchTime == null && redJ2PunchTime != null && redJ1TechTime == null && redJ2TechTime == null)
                            {


                                //中闭合一次打击无效数据去除
                                if ((redScoreItemTempAfterOneSecond.IsJudge1 && !redScoreItemTempAfterOneSecond.IsJudge2) || (!redScoreItemTempAfterOneSecond.IsJudge1 && redScoreItemTempAfterOneSecond.IsJudge2))
                                {
                                    MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() => { MainWindow.pMainWindow.RedAddScoreListView.Items.Remove(redScoreItemTempAfterOneSecond); }));
                                    MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() => { MainWindow.pMainWindow.RedAddScoreListView.Items.Refresh(); }));
                                }

                                // This mirrors the redJ1PunchTime case: redJ2PunchTime is cleared
                                // whether or not the entry was removed.
                                redJ2PunchTime = null;
                            }
                            else if ((redJ1STechTime != null && redJ2STechTime != null))
                            {
                                // This case is reached only when no punch case matched. With both
                                // STech times set, it works like the both-tech case: it resets a
                                // single-judge newest entry and a single-judge entry before it,
                                // and leaves the STech times set.
                                if ((redScoreItemTempAfterOneSecond.IsJudge1 && !redScoreItemTempAfterOneSecond.IsJudge2) || (!redScoreItemTempAfterOneSecond.IsJudge1 && redScoreItemTempAfterOneSecond.IsJudge2))
                                {
                                    redScoreItemTempAfterOneSecond.IsJudge1 = false;
                                    redScoreItemTempAfterOneSecond.IsJudge2 = false;
                                    redScoreItemTempAfterOneSecond.judge1 = "";
                                    redScoreItemTempAfterOneSecond.judge2 = "";
                                    redScoreItemTempAfterOneSecond.judge1Background = null;
                                    redScoreItemTempAfterOneSecond.judge2Background = null;
                                    redScoreItemTempAfterOneSecond.Corner = 0;

                                    redScoreItemTempAfterOneSecond.IsGetScore = true;
                                    redScoreItemTempAfterOneSecond.IsSensor = true;

                                    // As in the tech branch above, this reads it only when at least
                                    // two items are still present. The item before the newest is reset only
                                    // if it too was confirmed by exactly one judge.
                                    var bt = MainWindow.pMainWindow.RedAddScoreListView.Items.Count > 1 ? MainWindow.pMainWindow.RedAddScoreListView.Items[MainWindow.pMainWindow.RedAddScoreListView.Items.Count - 2] as ScoreContent : null;

                                    if (bt != null && ((bt.IsJudge1 && !bt.IsJudge2) || (!bt.IsJudge1 && bt.IsJudge2)))
                                    {
                                        bt.IsJudge1 = false;
                                        bt.IsJudge2 = false;
                                        bt.judge1 = "";
                                        bt.judge2 = "";
                                        bt.judge1Background = null;
                                        bt.judge2Background = null;
                                        bt.Corner = 0;
                                        bt.IsGetScore = true;
                                        bt.IsSensor = true;
                                    }
                                }
                            }
                            else if (redJ1STechTime != null && redJ2STechTime == null)
                            {
                                // With one STech time set, the newest entry is reset without a
                                // judge-flag test, and only that time field is cleared. The next
                                // case is the mirror for redJ2STechTime.
                                redScoreItemTempAfterOneSecond.IsJudge1 = false;
                                redScoreItemTempAfterOneSecond.IsJudge2 = false;
                                redScoreItemTempAfterOneSecond.judge1 = "";
                                redScoreItemTempAfterOneSecond.judge2 = "";
                                redScoreItemTempAfterOneSecond.judge1Background = null;
                                redScoreItemTempAfterOneSecond.judge2Background = null;
                                redScoreItemTempAfterOneSecond.Corner = 0;
                                redScoreItemTempAfterOneSecond.IsGetScore = true;
                                redScoreItemTempAfterOneSecond.IsSensor = true;
                                redJ1STechTime = null;
                            }
                            else if (redJ1STechTime == null && redJ2STechTime != null)
                            {
                                redScoreItemTempAfterOneSecond.IsJudge1 = false;
                                redScoreItemTempAfterOneSecond.IsJudge2 = false;
                                redScoreItemTempAfterOneSecond.judge1 = "";
                                redScoreItemTempAfterOneSecond.judge2 = "";
                                redScoreItemTempAfterOneSecond.judge1Background = null;
                                redScoreItemTempAfterOneSecond.judge2Background = null;
                                redScoreItemTempAfterOneSecond.Corner = 0;
                                redScoreItemTempAfterOneSecond.IsGetScore = true;
                                redScoreItemTempAfterOneSecond.IsSensor = true;
                                redJ2STechTime = null;
                            }

                            // This step runs after whichever case matched, or when none did.
                            // Entries reset above have both judge flags false and fail the
                            // single-judge test. So it only affects a newest entry still marked by
                            // one judge, possibly one already removed from the list, and makes it
                            // non-scoring.
                            if (MainWindow.pMainWindow.RedAddScoreListView.Items.Count != 0)
                            {
                                if ((redScoreItemTempAfterOneSecond.IsJudge1 && !redScoreItemTempAfterOneSecond.IsJudge2) || (!redScoreItemTempAfterOneSecond.IsJudge1 && redScoreItemTempAfterOneSecond.IsJudge2))
                                {
                                    // Here the test is false only when IsHeadTech, IsBodyTech and
                                    // IsBodyTechSKick are all true. Unlike the opening test,
                                    // IsPunchTech plays no part.
                                    if (!(redScoreItemTempAfterOneSecond.IsHeadTech && redScoreItemTempAfterOneSecond.IsBodyTech) || !redScoreItemTempAfterOneSecond.IsBodyTechSKick)
                                    {
                                        // Unlike the earlier resets, these property changes run on
                                        // the UI thread. They finish before the list is read again
                                        // below.
                                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                                        {
                                            redScoreItemTempAfterOneSecond.IsJudge1 = false;
                                            redScoreItemTempAfterOneSecond.IsJudge2 = false;
                                            redScoreItemTempAfterOneSecond.judge1 = "";
                                            redScoreItemTempAfterOneSecond.judge2 = "";
                                            redScoreItemTempAfterOneSecond.judge1Background = null;
                                            redScoreItemTempAfterOneSecond.judge2Background = null;
                                            redScoreItemTempAfterOneSecond.Corner = 0;

                                            redScoreItemTempAfterOneSecond.IsGetScore = false;
                                            redScoreItemTempAfterOneSecond.IsSensor = false;
                                        }));
                                    }
                                }
                            }


                            // This re-reads the last item because the steps above may have removed
                            // the newest one. Whatever is now last gets the punch and head/body
                            // clean-up. If the list is empty at this point, the item is null and
                            // is skipped.
                            ScoreContent redScoreItemTempRightNow = MainWindow.pMainWindow.RedAddScoreListView.Items.Count != 0 ? MainWindow.pMainWindow.RedAddScoreListView.Items[MainWindow.pMainWindow.RedAddScoreListView.Items.Count - 1] as ScoreContent : null;

                            // Whatever is last now gets one more pass. A single-judge punch entry
                            // is removed, and a single-judge helmet or trunk entry is reset as a
                            // scoring entry. Example: if the newest entry was removed above and
                            // the one before it is a punch with only IsJudge2 set, that punch
                            // entry is removed too.
                            if (redScoreItemTempRightNow != null && (redScoreItemTempRightNow.imagepath == "/Images/punch.png"))
                            {
                                if ((redScoreItemTempRightNow.IsJudge1 && !redScoreItemTempRightNow.IsJudge2) || (!redScoreItemTempRightNow.IsJudge1 && redScoreItemTempRightNow.IsJudge2))
                                {
                                    MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() => { MainWindow.pMainWindow.RedAddScoreListView.Items.Remove(redScoreItemTempRightNow); }));
                                    MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() => { MainWindow.pMainWindow.RedAddScoreListView.Items.Refresh(); }));
                                }

                            }
                            else if (redScoreItemTempRightNow != null && (redScoreItemTempRightNow.imagepath == "/Images/NewImages/Helmetlogopink.png" || redScoreItemTempRightNow.imagepath == "/Images/NewImages/trunklogobluesky.png"))
                            {
                                if ((redScoreItemTempRightNow.IsJudge1 && !redScoreItemTempRightNow.IsJudge2) || (!redScoreItemTempRightNow.IsJudge1 && redScoreItemTempRightNow.IsJudge2))
                                {
                                    redScoreItemTempRightNow.IsJudge1 = false;
                                    redScoreItemTempRightNow.IsJudge2 = false;
                                    redScoreItemTempRightNow.judge1 = "";
                                    redScoreItemTempRightNow.judge2 = "";
                                    redScoreItemTempRightNow.judge1Background = null;
                                    redScoreItemTempRightNow.judge2Background = null;
                                    redScoreItemTempRightNow.Corner = 0;
                                    redScoreItemTempRightNow.IsGetScore = true;
                                    redScoreItemTempRightNow.IsSensor = true;
                                }

                            }




                            //最后复核不允许不允许个数大于前一个大于一个
                            ReviewRedScoreRecordWhen2Judges();

                        }












                    }

                }

            }
            catch (Exception ex)
            {
                // Errors are logged through MatchException.GetError and are not rethrown. Any list
                // changes made before the failure stay in place.
                Log.Error(MatchException.GetError(ex));
            }

        }



        //蓝方
        private async void ReviewBlueScoreRecordWhen2Judges()
        {

            // The review starts one second after the call. Because the method is async void, the
            // caller does not wait for it and cannot observe its exceptions.
            await Task.Delay(1000);

            // Count is read again on every loop pass. Removing an item below shifts the next one
            // into index i, so the index is stepped back to review that item.
            for (int i = 0; i < MainWindow.pMainWindow.BlueAddScoreListView.Items.Count; i++)
            {
                var blueScoreItemNeedReview = MainWindow.pMainWindow.BlueAddScoreListView.Items[i] as ScoreContent;
                // An entry with any technique flag is marked as confirmed by both judges. The
                // flags are tested in the order head, body, punch, IsBodyTechSKick, and only the
                // first one set decides the colour and the Corner value.
                if (blueScoreItemNeedReview.IsHeadTech || blueScoreItemNeedReview.IsBodyTech || blueScoreItemNeedReview.IsPunchTech || blueScoreItemNeedReview.IsBodyTechSKick)
                {
                    if (blueScoreItemNeedReview.IsHeadTech)
                    {


                        // These lines set IsRightJudge1 and IsRightJudge2, not the
                        // IsJudge1/IsJudge2 pair that the red clean-up tests. Head entries get
                        // green marks labelled "1" and "2", and Corner 2.
                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                        {
                            blueScoreItemNeedReview.IsRightJudge1 = true;
                            blueScoreItemNeedReview.IsRightJudge2 = true;
                            blueScoreItemNeedReview.judge1 = "1";
                            blueScoreItemNeedReview.judge2 = "2";

                            // ColorConverter.ConvertFromString returns an object, so it is cast to
                            // Color before the brush is built. Each background gets its own new
                            // brush.
                            blueScoreItemNeedReview.judge1Background = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#00ff00")));
                            blueScoreItemNeedReview.judge2Background = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#00ff00")));



                            blueScoreItemNeedReview.Corner = 2;
                            blueScoreItemNeedReview.IsGetScore = true;
                            blueScoreItemNeedReview.IsSensor = true;


                        }));


                    }
                    else if (blueScoreItemNeedReview.IsBodyTech)
                    {


                        // Body entries are shown the same way as head entries: green marks and
                        // Corner 2.
                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                        {
                            blueScoreItemNeedReview.IsRightJudge1 = true;
                            blueScoreItemNeedReview.IsRightJudge2 = true;
                            blueScoreItemNeedReview.judge1 = "1";
                            blueScoreItemNeedReview.judge2 = "2";

                            blueScoreItemNeedReview.judge1Background = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#00ff00")));
                            blueScoreItemNeedReview.judge2Background = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#00ff00")));



                            blueScoreItemNeedReview.Corner = 2;
                            blueScoreItemNeedReview.IsGetScore = true;
                            blueScoreItemNeedReview.IsSensor = true;


                        }));

                    }

                    else if (blueScoreItemNeedReview.IsPunchTech)
                    {
                        // Punch entries use yellow marks and Corner 80 instead of 2. Every other
                        // field matches the head case.
                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                        {
                            blueScoreItemNeedReview.IsRightJudge1 = true;
                            blueScoreItemNeedReview.IsRightJudge2 = true;
                            blueScoreItemNeedReview.judge1 = "1";
                            blueScoreItemNeedReview.judge2 = "2";

                            blueScoreItemNeedReview.judge1Background = new SolidColorBrush(Colors.Yellow);
                            blueScoreItemNeedReview.judge2Background = new SolidColorBrush(Colors.Yellow);



                            blueScoreItemNeedReview.Corner = 80;
                            blueScoreItemNeedReview.IsGetScore = true;
                            blueScoreItemNeedReview.IsSensor = true;


                        }));
                    }

                    else if (blueScoreItemNeedReview.IsBodyTechSKick)
                    {
                        // IsBodyTechSKick entries use a separate colour from a hex string, keep
                        // Corner 2, and count as scoring like the other technique cases.
                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                        {
                            blueScoreItemNeedReview.IsRightJudge1 = true;
                            blueScoreItemNeedReview.IsRightJudge2 = true;
                            blueScoreItemNeedReview.judge1 = "1";
                            blueScoreItemNeedReview.judge2 = "2";

                            blueScoreItemNeedReview.judge1Background = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#da54e5")));
                            blueScoreItemNeedReview.judge2Background = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#da54e5")));



                            blueScoreItemNeedReview.Corner = 2;
                            blueScoreItemNeedReview.IsGetScore = true;
                            blueScoreItemNeedReview.IsSensor = true;


                        }));
                    }

                }
                else if (!blueScoreItemNeedReview.IsHeadTech && !blueScoreItemNeedReview.IsBodyTech && !blueScoreItemNeedReview.IsPunchTech && !blueScoreItemNeedReview.IsBodyTechSKick)
                {
                    //亮灯后两个都没亮

                    MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                    {
                        // This branch handles entries with no technique flag. Helmet and trunk
                        // entries keep their place with their judge marks cleared and Corner 0,
                        // and they still count as scoring.
                        if (blueScoreItemNeedReview.imagepath == "/Images/NewImages/Helmetlogopink.png" || blueScoreItemNeedReview.imagepath == "/Images/NewImages/trunklogobluesky.png")
                        {
                            blueScoreItemNeedReview.IsRightJudge1 = false;
                            blueScoreItemNeedReview.IsRightJudge2 = false;
                            blueScoreItemNeedReview.judge1 = "";
                            blueScoreItemNeedReview.judge2 = "";
                            blueScoreItemNeedReview.judge1Background = null;
                            blueScoreItemNeedReview.judge2Background = null;
                            blueScoreItemNeedReview.Corner = 0;
                            blueScoreItemNeedReview.IsGetScore = true;
                            blueScoreItemNeedReview.IsSensor = true;
                        }
                        else if (blueScoreItemNeedReview.imagepath == "/Images/punch.png" && !blueScoreItemNeedReview.IsPunchTech)
                        {
                            // The !IsPunchTech test on the branch above always holds here, because
                            // the outer case requires every technique flag to be false. A flagless
                            // punch entry is removed only when the UsePunch setting parses to 1
                            // and it lacks at least one IsRightJudge flag. int.Parse throws if the
                            // setting is not an integer.
                            if (int.Parse(AppSettingHelper.GetSettingString("UsePunch")) == 1)
                            {
                                // An entry with both IsRightJudge flags set falls into this empty
                                // branch and is kept.
                                if (blueScoreItemNeedReview.IsRightJudge1 && blueScoreItemNeedReview.IsRightJudge2)
                                {
                                }
                                else
                                {
                                    // This runs inside the Dispatcher.Invoke lambda, which
                                    // captures i. Because Invoke returns only after the lambda has
                                    // run, the decrement is already applied before the loop's i++.
                                    MainWindow.pMainWindow.BlueAddScoreListView.Items.Remove(blueScoreItemNeedReview);
                                    MainWindow.pMainWindow.BlueAddScoreListView.Items.Refresh();
                                    i--;
                                }
                            }
                        }
                    }));


                }

            }

        }
      
    }
}
