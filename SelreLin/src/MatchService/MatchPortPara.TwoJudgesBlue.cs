/*
 * Cleans up the blue side's score list when two judges score, acting only when the newest entry
 * has been marked by exactly one of the two judges. The method reads the last ScoreContent in the
 * list view on MainWindow.pMainWindow. It branches first on whether that entry has an icon path.
 * After a one-second wait, it branches again on which of six shared fields are set:
 * blueJ1/J2TechTime, blueJ1/J2PunchTime and blueJ1/J2STechTime. Depending on the case, it either
 * removes the entry through the window's dispatcher or resets its judge marks while keeping it,
 * and it sets the timestamps it has used back to null. The scored-entry path ends with a call to
 * ReviewBlueScoreRecordWhen2Judges. Any exception is logged instead of thrown.
 */
using LogExt = SelreLin.Untiy.LogExt;
using SelreLin.Communication.SerialPortContext;
using SelreLin.IMatchService;
using SelreLin.Untiy;
using SelreLin.Untiy.StateExt;
using SelreLin.Untiy.UtilsExt;
using System;
using System.Windows;
using System.Windows.Controls;

namespace SelreLin.MatchService
{
    public partial class MatchPortPara : InitialPortPara, IMatchPortPara, IInitialPortPara
    {
        /// <summary>
        /// The method returns nothing. Its only effects are removing items from
        /// BlueAddScoreListView, editing ScoreContent entries in place, and setting blueJ timestamp
        /// fields to null. The "one judge only" test repeated throughout is an exclusive or of
        /// IsRightJudge1 and IsRightJudge2, written out as two and-clauses. Example: true/false and
        /// false/true match, while true/true and false/false do not.
        /// </summary>
        private void RemoveBlueInvalidTechPointWhen2Judges(Guid guid)
        {
            // Both blocking waits and every dispatcher call sit inside this try. If an error
            // happens part-way, any removals, resets or cleared timestamps done before it stay in
            // place and are not rolled back.
            try
            {
                //蓝方
                if (MainWindow.pMainWindow.BlueAddScoreListView.Items.Count == 0)
                {
                    // With an empty list there is nothing to check, so the method leaves early and
                    // all six timestamp fields keep their values.
                    return;
                }
                // Only the newest entry, at index Count - 1, is examined. Example: with three
                // entries, index 2 is read. The as-cast gives null when the item is not a
                // ScoreContent, and the property reads that follow then throw into the catch
                // below.
                ScoreContent blueScoreItemTemp = MainWindow.pMainWindow.BlueAddScoreListView.Items[MainWindow.pMainWindow.BlueAddScoreListView.Items.Count - 1] as ScoreContent;
                // Only an entry that exactly one judge confirmed is handled. Entries confirmed by
                // both judges, or by neither, are left untouched and the method does nothing.
                if ((blueScoreItemTemp.IsRightJudge1 == true && blueScoreItemTemp.IsRightJudge2 == false) || (blueScoreItemTemp.IsRightJudge1 == false && blueScoreItemTemp.IsRightJudge2 == true))
                {
                    // When punch, head, body and spinning-kick flags are all set, the entry is
                    // left alone. Any other combination falls through to removal or reset.
                    if ((blueScoreItemTemp.IsPunchTech == true && blueScoreItemTemp.IsHeadTech == true && blueScoreItemTemp.IsBodyTech == true) && (blueScoreItemTemp.IsBodyTechSKick == true))
                    {

                    }
                    else
                    {
                        // A null imagepath marks a hit with no sensor signal. It is removed at
                        // once, and all six pending timestamps are cleared so a later judge input
                        // cannot pair with it.
                        if (blueScoreItemTemp.imagepath == null)//无效的情况（无感应）
                        {
                            // A shorter 100 ms pause than the scored branch, because an entry with
                            // no icon (no sensor signal) is dropped outright rather than waiting
                            // for a second judge. The wait blocks the calling thread, so this
                            // method must not run on the UI dispatcher thread, or the Invoke calls
                            // below cannot proceed until the wait ends.
                            System.Threading.Tasks.Task.Delay(100).Wait();
                            // These console lines trace the entry's judge flags, judge names,
                            // score and sensor flags, icon path and the two punch timestamps
                            // before those timestamps are cleared. They do not affect the list.
                            Console.WriteLine("--------------立即删除非法的--------------");
                            Console.WriteLine("1边是否存在：" + blueScoreItemTemp.IsRightJudge1.ToString());
                            Console.WriteLine("2边是否存在：" + blueScoreItemTemp.IsRightJudge2.ToString());
                            Console.WriteLine("1边名称：" + blueScoreItemTemp.judge1);
                            Console.WriteLine("2边名称：" + blueScoreItemTemp.judge2);
                            Console.WriteLine("是否得分：" + blueScoreItemTemp.IsGetScore.ToString());
                            Console.WriteLine("是否感应：" + blueScoreItemTemp.IsSensor.ToString());
                            Console.WriteLine("图标的路径：" + blueScoreItemTemp.imagepath);
                            Console.WriteLine("1号拳时间：" + blueJ1PunchTime.ToString());
                            Console.WriteLine("2号拳时间：" + blueJ2PunchTime.ToString());
                            blueJ1TechTime = null;
                            blueJ2TechTime = null;
                            blueJ1PunchTime = null;
                            blueJ2PunchTime = null;
                            blueJ1STechTime = null;
                            blueJ2STechTime = null;
                            // Items belongs to the WPF control, so removal and refresh are
                            // marshalled to its dispatcher. Dispatcher.Invoke is synchronous, so
                            // the Count read right after this already sees the removal.
                            MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                            {
                                // The removal uses the object reference captured before the 100 ms
                                // wait, not an index. The entry checked above is therefore the one
                                // removed, even if newer entries were appended during the wait.
                                MainWindow.pMainWindow.BlueAddScoreListView.Items.Remove(blueScoreItemTemp);
                            }));
                            // Refresh is a separate synchronous dispatcher call made after the
                            // removal has returned. It asks the collection view to rebuild, so the
                            // list view shows the reduced set of items.
                            MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                            {
                                MainWindow.pMainWindow.BlueAddScoreListView.Items.Refresh();
                            }));
                            //非空情况下需拳拳单独处理
                            if (MainWindow.pMainWindow.BlueAddScoreListView.Items.Count != 0)
                            {
                                //拳拳也无效就无效（比如拳拳的时候大屏就消失）
                                ScoreContent blueScoreItemTempPreOne = MainWindow.pMainWindow.BlueAddScoreListView.Items[MainWindow.pMainWindow.BlueAddScoreListView.Items.Count - 1] as ScoreContent;
                                // After the removal, a punch entry left at the end with only one
                                // judge is also dropped. This keeps a one-sided punch from staying
                                // on the list when the entry that followed it was invalid.
                                if (blueScoreItemTempPreOne.imagepath == "/Images/punch.png")
                                {
                                    // This is the same exactly-one-judge test used for the removed
                                    // entry. A punch entry marked by both judges or by neither
                                    // stays in the list.
                                    if ((blueScoreItemTempPreOne.IsRightJudge1 == true && blueScoreItemTempPreOne.IsRightJudge2 == false) || (blueScoreItemTempPreOne.IsRightJudge1 == false && blueScoreItemTempPreOne.IsRightJudge2 == true))
                                    {
                                        // This second removal uses its own pair of dispatcher
                                        // calls, so in this path the list is refreshed twice. The
                                        // null-icon path ends here without calling
                                        // ReviewBlueScoreRecordWhen2Judges.
                                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                                        {
                                            MainWindow.pMainWindow.BlueAddScoreListView.Items.Remove(blueScoreItemTempPreOne);
                                        }));
                                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                                        {
                                            MainWindow.pMainWindow.BlueAddScoreListView.Items.Refresh();
                                        }));
                                    }
                                }
                            }
                        }
                        else if (blueScoreItemTemp.imagepath != null && blueScoreItemTemp.IsGetScore == true)
                        {
                            // Waits a full second before re-reading the list, so a second judge's
                            // input that arrives late can still confirm the hit. The item is
                            // fetched again afterwards because the last entry may have changed
                            // during the wait.
                            System.Threading.Tasks.Task.Delay(1000).Wait();

                            // This is re-read from the list rather than reusing blueScoreItemTemp,
                            // so every branch below acts on whatever is last after the one-second
                            // wait.
                            ScoreContent blueScoreItemTempAfterOneSecond = MainWindow.pMainWindow.BlueAddScoreListView.Items[MainWindow.pMainWindow.BlueAddScoreListView.Items.Count - 1] as ScoreContent;
                            // These lines trace the re-read entry, not the one captured before the
                            // wait. The two punch timestamps are printed before any branch below
                            // clears them.
                            Console.WriteLine("--------------删除非法的--------------");
                            Console.WriteLine("1边是否存在：" + blueScoreItemTempAfterOneSecond.IsRightJudge1.ToString());
                            Console.WriteLine("2边是否存在：" + blueScoreItemTempAfterOneSecond.IsRightJudge2.ToString());
                            Console.WriteLine("1边名称：" + blueScoreItemTempAfterOneSecond.judge1);
                            Console.WriteLine("2边名称：" + blueScoreItemTempAfterOneSecond.judge2);
                            Console.WriteLine("是否得分：" + blueScoreItemTempAfterOneSecond.IsGetScore.ToString());
                            Console.WriteLine("是否感应：" + blueScoreItemTempAfterOneSecond.IsSensor.ToString());
                            Console.WriteLine("图标的路径：" + blueScoreItemTempAfterOneSecond.imagepath);
                            Console.WriteLine("1号拳时间：" + blueJ1PunchTime.ToString());
                            Console.WriteLine("2号拳时间：" + blueJ2PunchTime.ToString());
                            //脚脚的情况
                            if (blueJ1TechTime != null && blueJ2TechTime != null)//都脚
                            {
                                // These trace lines run whenever both kick times are set, before
                                // the exactly-one-judge test, so they also appear for entries that
                                // end up unchanged.
                                Console.WriteLine("存在都保留");
                                Console.WriteLine(blueScoreItemTempAfterOneSecond);
                                // With kick times from both judges, a one-judge entry is not
                                // deleted but reset. Judge marks, names and backgrounds are
                                // cleared, while IsGetScore and IsSensor stay true, so the
                                // sensor-scored point remains.
                                if (((blueScoreItemTempAfterOneSecond.IsRightJudge1 == true && blueScoreItemTempAfterOneSecond.IsRightJudge2 == false) || (blueScoreItemTempAfterOneSecond.IsRightJudge1 == false && blueScoreItemTempAfterOneSecond.IsRightJudge2 == true)))
                                {
                                    // This is the reset pattern repeated across the method: both
                                    // judge flags false, names empty, backgrounds null, Corner 0,
                                    // and IsGetScore and IsSensor true. Example: an entry with
                                    // IsRightJudge1 true and IsRightJudge2 false ends with both
                                    // false. The exactly-one-judge test later in the method then
                                    // no longer matches it, so the safety net and the final icon
                                    // checks leave it alone.
                                    blueScoreItemTempAfterOneSecond.IsRightJudge1 = false;
                                    blueScoreItemTempAfterOneSecond.IsRightJudge2 = false;
                                    blueScoreItemTempAfterOneSecond.judge1 = "";
                                    blueScoreItemTempAfterOneSecond.judge2 = "";
                                    blueScoreItemTempAfterOneSecond.judge1Background = null;
                                    blueScoreItemTempAfterOneSecond.judge2Background = null;
                                    blueScoreItemTempAfterOneSecond.Corner = 0;
                                    blueScoreItemTempAfterOneSecond.IsGetScore = true;
                                    blueScoreItemTempAfterOneSecond.IsSensor = true;
                                    // The entry before the last is reset the same way when it also
                                    // has only one judge, so a pair of half-confirmed kicks does
                                    // not leave one judge mark behind.
                                    ScoreContent cp = MainWindow.pMainWindow.BlueAddScoreListView.Items.Count > 1 ? MainWindow.pMainWindow.BlueAddScoreListView.Items[MainWindow.pMainWindow.BlueAddScoreListView.Items.Count - 2] as ScoreContent : null;
                                    // cp is null when the list holds a single entry, and the &&
                                    // then stops before reading its flags. Example: with Count 1,
                                    // Count > 1 is false, so cp is null and only the last entry is
                                    // reset. Neither kick timestamp is cleared in this branch, so
                                    // both stay set for the next call.
                                    if (cp != null && ((cp.IsRightJudge1 == true && cp.IsRightJudge2 == false) || (cp.IsRightJudge1 == false && cp.IsRightJudge2 == true)))
                                    {
                                        cp.IsRightJudge1 = false;
                                        cp.IsRightJudge2 = false;
                                        cp.judge1 = "";
                                        cp.judge2 = "";
                                        cp.judge1Background = null;
                                        cp.judge2Background = null;
                                        cp.Corner = 0;
                                        cp.IsGetScore = true;
                                        cp.IsSensor = true;
                                    }
                                }
                            }
                            else if (blueJ1TechTime == null && blueJ2TechTime == null && blueJ1STechTime == null && blueJ2STechTime == null)//都拳
                            {
                                // These trace lines add IsPunch to the usual fields. They run
                                // before the one-judge test, whatever the entry's icon.
                                Console.WriteLine("--------------删除非法的拳--------------");
                                Console.WriteLine("1边是否存在：" + blueScoreItemTempAfterOneSecond.IsRightJudge1.ToString());
                                Console.WriteLine("2边是否存在：" + blueScoreItemTempAfterOneSecond.IsRightJudge2.ToString());
                                Console.WriteLine("1边名称：" + blueScoreItemTempAfterOneSecond.judge1);
                                Console.WriteLine("2边名称：" + blueScoreItemTempAfterOneSecond.judge2);
                                Console.WriteLine("是拳吗：" + blueScoreItemTempAfterOneSecond.IsPunch.ToString());
                                Console.WriteLine("是否得分：" + blueScoreItemTempAfterOneSecond.IsGetScore.ToString());
                                Console.WriteLine("是否感应：" + blueScoreItemTempAfterOneSecond.IsSensor.ToString());
                                Console.WriteLine("图标的路径：" + blueScoreItemTempAfterOneSecond.imagepath);
                                Console.WriteLine("1号拳时间：" + blueJ1PunchTime.ToString());
                                Console.WriteLine("2号拳时间：" + blueJ2PunchTime.ToString());
                                // This branch runs only when all four kick and STech times are
                                // null. If the entry has both judges or neither, nothing here
                                // changes it, and the punch timestamps stay as they are.
                                if (((blueScoreItemTempAfterOneSecond.IsRightJudge1 == true && blueScoreItemTempAfterOneSecond.IsRightJudge2 == false) || (blueScoreItemTempAfterOneSecond.IsRightJudge1 == false && blueScoreItemTempAfterOneSecond.IsRightJudge2 == true)))
                                {
                                    // Punch entries are deleted rather than reset, and only the
                                    // punch timestamps are cleared, because here the kick
                                    // timestamps are already null.
                                    if (blueScoreItemTempAfterOneSecond.imagepath == "/Images/punch.png")//拳拳的情况（包括拳）--拳复位，其余的无效
                                    {
                                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                                        {
                                            // The removed object is the entry re-read after the
                                            // wait, which may differ from the one first checked
                                            // before it.
                                            MainWindow.pMainWindow.BlueAddScoreListView.Items.Remove(blueScoreItemTempAfterOneSecond);
                                        }));
                                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                                        {
                                            MainWindow.pMainWindow.BlueAddScoreListView.Items.Refresh();
                                        }));
                                        // The punch times are cleared only in this punch-icon
                                        // case, and only after both dispatcher calls have
                                        // returned. The trunk, helmet and other-icon cases leave
                                        // them set.
                                        blueJ1PunchTime = null;
                                        blueJ2PunchTime = null;
                                    }
                                    else if (blueScoreItemTempAfterOneSecond.imagepath == "/Images/NewImages/trunklogobluesky.png")
                                    {
                                        // Trunk-icon entries are kept and reset in place, as in
                                        // the kick branches, rather than deleted like punches.
                                        blueScoreItemTempAfterOneSecond.IsRightJudge1 = false;
                                        blueScoreItemTempAfterOneSecond.IsRightJudge2 = false;
                                        blueScoreItemTempAfterOneSecond.judge1 = "";
                                        blueScoreItemTempAfterOneSecond.judge2 = "";
                                        blueScoreItemTempAfterOneSecond.judge1Background = null;
                                        blueScoreItemTempAfterOneSecond.judge2Background = null;
                                        blueScoreItemTempAfterOneSecond.Corner = 0;
                                        blueScoreItemTempAfterOneSecond.IsGetScore = true;
                                        blueScoreItemTempAfterOneSecond.IsSensor = true;
                                    }
                                    else if (blueScoreItemTempAfterOneSecond.imagepath == "/Images/NewImages/Helmetlogopink.png")
                                    {
                                        // The helmet-icon case applies the same in-place reset as
                                        // the trunk case, so both icon types keep their sensor
                                        // score.
                                        blueScoreItemTempAfterOneSecond.IsRightJudge1 = false;
                                        blueScoreItemTempAfterOneSecond.IsRightJudge2 = false;
                                        blueScoreItemTempAfterOneSecond.judge1 = "";
                                        blueScoreItemTempAfterOneSecond.judge2 = "";
                                        blueScoreItemTempAfterOneSecond.judge1Background = null;
                                        blueScoreItemTempAfterOneSecond.judge2Background = null;
                                        blueScoreItemTempAfterOneSecond.Corner = 0;
                                        blueScoreItemTempAfterOneSecond.IsGetScore = true;
                                        blueScoreItemTempAfterOneSecond.IsSensor = true;
                                    }
                                    else//其余的直接删掉
                                    {
                                        // An entry with any other icon is deleted outright instead
                                        // of being reset.
                                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                                        {
                                            // Any icon other than punch, trunk or helmet,
                                            // including a null path, reaches this deletion.
                                            MainWindow.pMainWindow.BlueAddScoreListView.Items.Remove(blueScoreItemTempAfterOneSecond);
                                        }));
                                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                                        {
                                            MainWindow.pMainWindow.BlueAddScoreListView.Items.Refresh();
                                        }));
                                        // After the deletion, the new last entry is checked, to
                                        // see whether it too is a hit from one side only.
                                        ScoreContent blueScoreItemTempAfterOneSecondPreOneIsInvaild = MainWindow.pMainWindow.BlueAddScoreListView.Items.Count != 0 ? MainWindow.pMainWindow.BlueAddScoreListView.Items[MainWindow.pMainWindow.BlueAddScoreListView.Items.Count - 1] as ScoreContent : null; //看看是不是单独一方击中
                                        // The null check covers a list emptied by the deletion
                                        // above. This test accepts a punch icon with either judge
                                        // flag set, so a punch confirmed by both judges also
                                        // enters here. The inner test then separates that case
                                        // out.
                                        if (blueScoreItemTempAfterOneSecondPreOneIsInvaild != null && (((blueScoreItemTempAfterOneSecondPreOneIsInvaild.imagepath == "/Images/punch.png" && blueScoreItemTempAfterOneSecondPreOneIsInvaild.IsRightJudge1 == true)) || (blueScoreItemTempAfterOneSecondPreOneIsInvaild.imagepath == "/Images/punch.png" && blueScoreItemTempAfterOneSecondPreOneIsInvaild.IsRightJudge2 == true)))
                                        {
                                            // A punch confirmed by both judges is kept. Only a
                                            // punch with exactly one judge is removed.
                                            if (blueScoreItemTempAfterOneSecondPreOneIsInvaild.IsRightJudge1 == true && blueScoreItemTempAfterOneSecondPreOneIsInvaild.IsRightJudge2 == true)
                                            {

                                            }
                                            else
                                            {
                                                // Only a one-judge punch that became last through
                                                // the deletion above is removed here, by reference.
                                                MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                                                {
                                                    MainWindow.pMainWindow.BlueAddScoreListView.Items.Remove(blueScoreItemTempAfterOneSecondPreOneIsInvaild);
                                                }));
                                                MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                                                {
                                                    MainWindow.pMainWindow.BlueAddScoreListView.Items.Refresh();
                                                }));
                                            }
                                        }
                                        else if (blueScoreItemTempAfterOneSecondPreOneIsInvaild != null && ((blueScoreItemTempAfterOneSecondPreOneIsInvaild.imagepath == "/Images/NewImages/trunklogobluesky.png" && blueScoreItemTempAfterOneSecondPreOneIsInvaild.IsRightJudge1 == true) || (blueScoreItemTempAfterOneSecondPreOneIsInvaild.imagepath == "/Images/NewImages/trunklogobluesky.png" && blueScoreItemTempAfterOneSecondPreOneIsInvaild.IsRightJudge2 == true)))
                                        {
                                            // This test only needs one judge flag to be true, so a
                                            // trunk-icon entry marked by both judges is reset too.
                                            // A new last entry with the helmet icon or any other
                                            // icon is left as it is.
                                            blueScoreItemTempAfterOneSecondPreOneIsInvaild.IsRightJudge1 = false;
                                            blueScoreItemTempAfterOneSecondPreOneIsInvaild.IsRightJudge2 = false;
                                            blueScoreItemTempAfterOneSecondPreOneIsInvaild.judge1 = "";
                                            blueScoreItemTempAfterOneSecondPreOneIsInvaild.judge2 = "";
                                            blueScoreItemTempAfterOneSecondPreOneIsInvaild.judge1Background = null;
                                            blueScoreItemTempAfterOneSecondPreOneIsInvaild.judge2Background = null;
                                            blueScoreItemTempAfterOneSecondPreOneIsInvaild.Corner = 0;
                                            blueScoreItemTempAfterOneSecondPreOneIsInvaild.IsGetScore = true;
                                            blueScoreItemTempAfterOneSecondPreOneIsInvaild.IsSensor = true;
                                        }
                                    }
                                }
                            }
                            else if (blueJ1TechTime != null && blueJ2TechTime == null)//单方
                            {
                                // Only judge 1 has a kick time. The reset here runs without the
                                // exactly-one-judge test used elsewhere, so it also clears an
                                // entry that both judges, or neither, had marked.
                                blueScoreItemTempAfterOneSecond.IsRightJudge1 = false;
                                blueScoreItemTempAfterOneSecond.IsRightJudge2 = false;
                                blueScoreItemTempAfterOneSecond.judge1 = "";
                                blueScoreItemTempAfterOneSecond.judge2 = "";
                                blueScoreItemTempAfterOneSecond.judge1Background = null;
                                blueScoreItemTempAfterOneSecond.judge2Background = null;
                                blueScoreItemTempAfterOneSecond.Corner = 0;
                                blueScoreItemTempAfterOneSecond.IsGetScore = true;
                                blueScoreItemTempAfterOneSecond.IsSensor = true;
                                // Only the judge-1 kick time is cleared. By this branch's
                                // condition the judge-2 kick time is already null, and the punch
                                // and STech times are untouched.
                                blueJ1TechTime = null;//置空
                            }
                            else if (blueJ1TechTime == null && blueJ2TechTime != null)//单方
                            {
                                // This mirrors the judge-1 case: the same unconditional reset, and
                                // only blueJ2TechTime is cleared. Any pending punch or STech time
                                // survives for a later call.
                                blueScoreItemTempAfterOneSecond.IsRightJudge1 = false;
                                blueScoreItemTempAfterOneSecond.IsRightJudge2 = false;
                                blueScoreItemTempAfterOneSecond.judge1 = "";
                                blueScoreItemTempAfterOneSecond.judge2 = "";
                                blueScoreItemTempAfterOneSecond.judge1Background = null;
                                blueScoreItemTempAfterOneSecond.judge2Background = null;
                                blueScoreItemTempAfterOneSecond.Corner = 0;
                                blueScoreItemTempAfterOneSecond.IsGetScore = true;
                                blueScoreItemTempAfterOneSecond.IsSensor = true;
                                blueJ2TechTime = null;//置空
                            }
                            //单拳单脚
                            else if (blueJ1PunchTime != null && blueJ2PunchTime != null)
                            {
                                // This branch is reached only with both kick times null and at
                                // least one STech time set, because the four branches above take
                                // every other combination of kick and STech times. With both punch
                                // times set, a one-judge entry is deleted, but neither punch time
                                // is cleared.
                                if (((blueScoreItemTempAfterOneSecond.IsRightJudge1 == true && blueScoreItemTempAfterOneSecond.IsRightJudge2 == false) || (blueScoreItemTempAfterOneSecond.IsRightJudge1 == false && blueScoreItemTempAfterOneSecond.IsRightJudge2 == true)))//无效（拳拳）
                                {
                                    // The removal goes by reference to the re-read entry.
                                    // Afterwards that object is no longer in the list, although
                                    // later steps still hold the reference.
                                    MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                                    {
                                        MainWindow.pMainWindow.BlueAddScoreListView.Items.Remove(blueScoreItemTempAfterOneSecond);
                                    }));
                                    MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                                    {
                                        MainWindow.pMainWindow.BlueAddScoreListView.Items.Refresh();
                                    }));
                                }
                            }
                            else if (blueJ1PunchTime != null && blueJ2PunchTime == null && blueJ1TechTime == null && blueJ2TechTime == null)//单方拳
                            {
                                // Both kick times are already null when this branch runs, so the
                                // extra kick conditions always hold. The entry is deleted only
                                // when exactly one judge marked it, but blueJ1PunchTime is cleared
                                // either way.
                                if (((blueScoreItemTempAfterOneSecond.IsRightJudge1 == true && blueScoreItemTempAfterOneSecond.IsRightJudge2 == false) || (blueScoreItemTempAfterOneSecond.IsRightJudge1 == false && blueScoreItemTempAfterOneSecond.IsRightJudge2 == true)))
                                {
                                    MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                                    {
                                        MainWindow.pMainWindow.BlueAddScoreListView.Items.Remove(blueScoreItemTempAfterOneSecond);
                                    }));
                                    MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                                    {
                                        MainWindow.pMainWindow.BlueAddScoreListView.Items.Refresh();
                                    }));
                                }
                                // This runs whether or not the entry was deleted, so a judge-1
                                // punch time is used up even when the entry had both judges.
                                blueJ1PunchTime = null;
                            }
                            else if (blueJ1PunchTime == null && blueJ2PunchTime != null && blueJ1TechTime == null && blueJ2TechTime == null)//单方拳
                            {
                                // This mirrors the judge-1 punch branch: deleted only when one
                                // judge marked it, with blueJ2PunchTime cleared in every case.
                                if (((blueScoreItemTempAfterOneSecond.IsRightJudge1 == true && blueScoreItemTempAfterOneSecond.IsRightJudge2 == false) || (blueScoreItemTempAfterOneSecond.IsRightJudge1 == false && blueScoreItemTempAfterOneSecond.IsRightJudge2 == true)))
                                {
                                    MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                                    {
                                        MainWindow.pMainWindow.BlueAddScoreListView.Items.Remove(blueScoreItemTempAfterOneSecond);
                                    }));
                                    MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                                    {
                                        MainWindow.pMainWindow.BlueAddScoreListView.Items.Refresh();
                                    }));
                                }
                                blueJ2PunchTime = null;
                            }
                            //单脚单手
                            else if (blueJ1STechTime != null && blueJ2STechTime != null)//都手
                            {
                                // Reaching here means both punch times are null, because every
                                // case with one or both punch times set was taken above. The
                                // handling matches the two-kick branch: the last entry is reset,
                                // then the one before it if it too has one judge. Neither STech
                                // time is cleared.
                                if (((blueScoreItemTempAfterOneSecond.IsRightJudge1 == true && blueScoreItemTempAfterOneSecond.IsRightJudge2 == false) || (blueScoreItemTempAfterOneSecond.IsRightJudge1 == false && blueScoreItemTempAfterOneSecond.IsRightJudge2 == true)))
                                {
                                    blueScoreItemTempAfterOneSecond.IsRightJudge1 = false;
                                    blueScoreItemTempAfterOneSecond.IsRightJudge2 = false;
                                    blueScoreItemTempAfterOneSecond.judge1 = "";
                                    blueScoreItemTempAfterOneSecond.judge2 = "";
                                    blueScoreItemTempAfterOneSecond.judge1Background = null;
                                    blueScoreItemTempAfterOneSecond.judge2Background = null;
                                    blueScoreItemTempAfterOneSecond.Corner = 0;
                                    blueScoreItemTempAfterOneSecond.IsGetScore = true;
                                    blueScoreItemTempAfterOneSecond.IsSensor = true;
                                    // bar plays the same role as cp in the two-kick branch. It is
                                    // null when one entry remains and otherwise holds the entry
                                    // just before the last.
                                    ScoreContent bar = MainWindow.pMainWindow.BlueAddScoreListView.Items.Count > 1 ? MainWindow.pMainWindow.BlueAddScoreListView.Items[MainWindow.pMainWindow.BlueAddScoreListView.Items.Count - 2] as ScoreContent : null;
                                    if (bar != null && ((bar.IsRightJudge1 == true && bar.IsRightJudge2 == false) || (bar.IsRightJudge1 == false && bar.IsRightJudge2 == true)))
                                    {
                                        bar.IsRightJudge1 = false;
                                        bar.IsRightJudge2 = false;
                                        bar.judge1 = "";
                                        bar.judge2 = "";
                                        bar.judge1Background = null;
                                        bar.judge2Background = null;
                                        bar.Corner = 0;
                                        bar.IsGetScore = true;
                                        bar.IsSensor = true;
                                    }
                                }
                            }
                            else if (blueJ1STechTime != null && blueJ2STechTime == null)//单方手
                            {
                                // Only judge 1 has an STech time. The entry is reset without the
                                // one-judge test, and only blueJ1STechTime is cleared.
                                blueScoreItemTempAfterOneSecond.IsRightJudge1 = false;
                                blueScoreItemTempAfterOneSecond.IsRightJudge2 = false;
                                blueScoreItemTempAfterOneSecond.judge1 = "";
                                blueScoreItemTempAfterOneSecond.judge2 = "";
                                blueScoreItemTempAfterOneSecond.judge1Background = null;
                                blueScoreItemTempAfterOneSecond.judge2Background = null;
                                blueScoreItemTempAfterOneSecond.Corner = 0;
                                blueScoreItemTempAfterOneSecond.IsGetScore = true;
                                blueScoreItemTempAfterOneSecond.IsSensor = true;
                                blueJ1STechTime = null;
                            }
                            else if (blueJ1STechTime == null && blueJ2STechTime != null)
                            {
                                // This mirrors the previous branch for judge 2. The same
                                // unconditional reset applies, and only blueJ2STechTime is
                                // cleared.
                                blueScoreItemTempAfterOneSecond.IsRightJudge1 = false;
                                blueScoreItemTempAfterOneSecond.IsRightJudge2 = false;
                                blueScoreItemTempAfterOneSecond.judge1 = "";
                                blueScoreItemTempAfterOneSecond.judge2 = "";
                                blueScoreItemTempAfterOneSecond.judge1Background = null;
                                blueScoreItemTempAfterOneSecond.judge2Background = null;
                                blueScoreItemTempAfterOneSecond.Corner = 0;
                                blueScoreItemTempAfterOneSecond.IsGetScore = true;
                                blueScoreItemTempAfterOneSecond.IsSensor = true;
                                blueJ2STechTime = null;
                            }
                            // This is a safety net for an entry that is still one-sided after the
                            // branches above. It is the only reset that also sets IsGetScore and
                            // IsSensor to false, so the entry stays in the list but no longer
                            // counts as a sensor score.
                            if (MainWindow.pMainWindow.BlueAddScoreListView.Items.Count != 0)
                            {
                                //可能会出现无效击中（不是红黄牌也不是有效击中）
                                if ((blueScoreItemTempAfterOneSecond.IsRightJudge1 == true && blueScoreItemTempAfterOneSecond.IsRightJudge2 == false) || (blueScoreItemTempAfterOneSecond.IsRightJudge1 == false && blueScoreItemTempAfterOneSecond.IsRightJudge2 == true))
                                {
                                    // An entry with head, body and spinning-kick flags all set is
                                    // skipped, so a half-confirmed entry does not clear hit data
                                    // that both sides hold.
                                    if (!(blueScoreItemTempAfterOneSecond.IsHeadTech == true && blueScoreItemTempAfterOneSecond.IsBodyTech == true && blueScoreItemTempAfterOneSecond.IsBodyTechSKick == true))//单边不要清除2边具备的有效击中时间
                                    {
                                        // The fields are changed inside the dispatcher here,
                                        // unlike the other resets, which write them on the calling
                                        // thread.
                                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                                        {
                                            // Invoke is synchronous, so these writes have finished
                                            // on the UI thread before the last entry is read again
                                            // below.
                                            blueScoreItemTempAfterOneSecond.IsRightJudge1 = false;
                                            blueScoreItemTempAfterOneSecond.IsRightJudge2 = false;
                                            blueScoreItemTempAfterOneSecond.judge1 = "";
                                            blueScoreItemTempAfterOneSecond.judge2 = "";
                                            blueScoreItemTempAfterOneSecond.judge1Background = null;
                                            blueScoreItemTempAfterOneSecond.judge2Background = null;
                                            blueScoreItemTempAfterOneSecond.Corner = 0;
                                            blueScoreItemTempAfterOneSecond.IsGetScore = false;
                                            blueScoreItemTempAfterOneSecond.IsSensor = false;
                                        }));
                                    }
                                }
                            }
                            //对最后一个元素进行处理
                            ScoreContent blueScoreItemTempRightNow = MainWindow.pMainWindow.BlueAddScoreListView.Items.Count != 0 ? MainWindow.pMainWindow.BlueAddScoreListView.Items[MainWindow.pMainWindow.BlueAddScoreListView.Items.Count - 1] as ScoreContent : null;
                            // A one-sided punch still at the end is removed at this point,
                            // whichever timestamp branch ran above.
                            if (blueScoreItemTempRightNow != null && (blueScoreItemTempRightNow.imagepath == "/Images/punch.png"))//删除图片为拳的（包括拳拳的单边）
                            {
                                // The entry is read fresh after every step above. When a branch
                                // removed the re-read entry, this is the one that was before it.
                                // Null means the list is now empty, and both icon checks are then
                                // skipped.
                                if ((blueScoreItemTempRightNow.IsRightJudge1 == true && blueScoreItemTempRightNow.IsRightJudge2 == false) || (blueScoreItemTempRightNow.IsRightJudge1 == false && blueScoreItemTempRightNow.IsRightJudge2 == true))
                                {
                                    MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                                    {
                                        MainWindow.pMainWindow.BlueAddScoreListView.Items.Remove(blueScoreItemTempRightNow);
                                    }));
                                    MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                                    {
                                        MainWindow.pMainWindow.BlueAddScoreListView.Items.Refresh();
                                    }));
                                }
                            }
                            else if (blueScoreItemTempRightNow != null && (blueScoreItemTempRightNow.imagepath == "/Images/NewImages/Helmetlogopink.png" || blueScoreItemTempRightNow.imagepath == "/Images/NewImages/trunklogobluesky.png"))
                            {
                                // Helmet and trunk icons are reset here instead of removed, as in
                                // the punch-only branch, so they keep IsGetScore and IsSensor
                                // true.
                                if ((blueScoreItemTempRightNow.IsRightJudge1 == true && blueScoreItemTempRightNow.IsRightJudge2 == false) || (blueScoreItemTempRightNow.IsRightJudge1 == false && blueScoreItemTempRightNow.IsRightJudge2 == true))
                                {
                                    // After this reset the entry no longer passes the
                                    // exactly-one-judge test. ReviewBlueScoreRecordWhen2Judges,
                                    // called next, therefore sees it with both judge flags false.
                                    blueScoreItemTempRightNow.IsRightJudge1 = false;
                                    blueScoreItemTempRightNow.IsRightJudge2 = false;
                                    blueScoreItemTempRightNow.judge1 = "";
                                    blueScoreItemTempRightNow.judge2 = "";
                                    blueScoreItemTempRightNow.judge1Background = null;
                                    blueScoreItemTempRightNow.judge2Background = null;
                                    blueScoreItemTempRightNow.Corner = 0;
                                    blueScoreItemTempRightNow.IsGetScore = true;
                                    blueScoreItemTempRightNow.IsSensor = true;
                                }
                            }
                            //总判断可能会产生无效击中的记录
                            ReviewBlueScoreRecordWhen2Judges();
                        }
                    }
                }


            }
            catch (Exception exc1)
            {
                // Any exception, such as a list changed by another thread between reads, is logged
                // and swallowed, so the method never throws to its caller.
                LogExt.Log.Error(MatchException.GetError(exc1));
            }
        }
    }
    
}
