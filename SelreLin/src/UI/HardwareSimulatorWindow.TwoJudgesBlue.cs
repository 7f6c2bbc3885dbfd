/*
 * Cleans up the blue side's score list when two judges are in use, acting on entries that only one
 * of the two judges has marked. The method reads the newest ScoreContent in the main window's
 * BlueAddScoreListView. After a blocking wait, it either removes entries or resets their judge
 * fields in place. The choice depends on the entry's icon path and on which of the six last-click
 * fields (TKick, Punch and SKick for judges 1 and 2) are still set. Those fields are class fields
 * that branches clear as they act, so their values carry over between calls and steer later ones.
 * Removals and refreshes go through the main window's Dispatcher, while reads of the list happen
 * directly on the calling thread, and any exception is logged rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using SelreLin.Model;
using SelreLin.Untiy.UtilsExt;
using System.Threading.Tasks;
using System.Media;
using System.Collections.Concurrent;
using SelreLin.Untiy;
using SelreLin.Untiy.StateExt;
using LogExt = SelreLin.Untiy.LogExt;

namespace SelreLin.UI
{
    /// <summary>
    /// HardwareSimulatorWindow.xaml 的交互逻辑
    /// </summary>
    public partial class HardwareSimulatorWindow : Window
    {
        /// <summary>
        /// Nothing happens unless the newest entry has exactly one judge flag set and its four
        /// technique flags are not all true. The null-icon path removes entries, while the icon
        /// path mostly resets them and ends with ReviewBlueScoreRecordWhen2Judges.
        /// </summary>
        private void RemoveBlueInvalidTechPointWhen2Judges(Guid guid)
        {
            // Failures such as a failed cast to ScoreContent, or an index of -1 when the list
            // empties during a wait, end in the catch at the bottom, so the caller does not see an
            // exception from this method.
            try
            {
                // An empty list returns at once; otherwise Count - 1 below would be -1.
                if (MainWindow.pMainWindow.BlueAddScoreListView.Items.Count == 0)
                {
                    return;
                }
                // Only the newest entry is examined, and the cast expects every item in the list
                // to be a ScoreContent.
                ScoreContent blueScoreItemTemp = (ScoreContent)MainWindow.pMainWindow.BlueAddScoreListView.Items[MainWindow.pMainWindow.BlueAddScoreListView.Items.Count - 1];

                // Since & binds tighter than ||, the first part is an exclusive-or: it is true for
                // judge 1 only or judge 2 only, and false when both or neither marked the entry.
                // The second part is false only when IsPunchTech, IsHeadTech, IsBodyTech and
                // IsBodyTechSKick are all true. For example, an entry marked by judge 1 alone with
                // all four flags true is left untouched.
                if ((blueScoreItemTemp.IsRightJudge1 & !blueScoreItemTemp.IsRightJudge2 || !blueScoreItemTemp.IsRightJudge1 & blueScoreItemTemp.IsRightJudge2)
                    && (!(blueScoreItemTemp.IsPunchTech && blueScoreItemTemp.IsHeadTech && blueScoreItemTemp.IsBodyTech) || !blueScoreItemTemp.IsBodyTechSKick)
                    )
                {
                    // A null icon path takes the quick route, in which entries are removed
                    // outright instead of reset in place.
                    if (blueScoreItemTemp.imagepath == null)
                    {
                        // Blocks the calling thread for 100 ms. The entry removed afterwards is
                        // still the one captured above, even if newer entries arrive during the
                        // wait.
                        Task.Delay(100).Wait();

                        // Dumps the entry's judge state and the pending click times to the console
                        // before the cleanup.
                        Console.WriteLine("--------------立即删除非法的--------------");
                        Console.WriteLine("1边是否存在：" + blueScoreItemTemp.IsRightJudge1.ToString());
                        Console.WriteLine("2边是否存在：" + blueScoreItemTemp.IsRightJudge2.ToString());
                        Console.WriteLine("1边名称：" + blueScoreItemTemp.judge1);
                        Console.WriteLine("2边名称：" + blueScoreItemTemp.judge2);
                        Console.WriteLine("是否得分：" + blueScoreItemTemp.IsGetScore.ToString());
                        Console.WriteLine("是否感应：" + blueScoreItemTemp.IsSensor.ToString());
                        Console.WriteLine("图标的路径：" + blueScoreItemTemp.imagepath);
                        Console.WriteLine("1号拳时间：" + lastBtnJ1BluePunchClick);
                        Console.WriteLine("2号拳时间：" + lastBtnJ2BluePunchClick);
                        Console.WriteLine("1号残疾人4分技术时间：" + lastBtnJ1BlueSKickClick);
                        Console.WriteLine("2号残疾人4分技术时间：" + lastBtnJ2BlueSKickClick);

                        // All six last-click fields are cleared here, so no pending click time
                        // from either judge survives this removal and the next call chooses its
                        // branch from all-null fields.
                        lastBtnJ1BlueTKickClick = null;
                        lastBtnJ2BlueTKickClick = null;
                        lastBtnJ1BluePunchClick = null;
                        lastBtnJ2BluePunchClick = null;
                        lastBtnJ1BlueSKickClick = null;
                        lastBtnJ2BlueSKickClick = null;

                        // Dispatcher.Invoke runs the removal and the Refresh synchronously on the
                        // UI thread, so the Count read just after already sees the shorter list.
                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() => MainWindow.pMainWindow.BlueAddScoreListView.Items.Remove(blueScoreItemTemp)));
                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() => MainWindow.pMainWindow.BlueAddScoreListView.Items.Refresh()));

                        // If the list is not empty, the entry that became last is checked: a punch
                        // entry marked by one judge only is removed too, while one marked by both
                        // judges, or one with another icon, stays.
                        if (MainWindow.pMainWindow.BlueAddScoreListView.Items.Count != 0)
                        {
                            // Items[Count - 1] now yields the entry that was second to last before
                            // the removal.
                            ScoreContent blueScoreItemTempPreOne = (ScoreContent)MainWindow.pMainWindow.BlueAddScoreListView.Items[MainWindow.pMainWindow.BlueAddScoreListView.Items.Count - 1];
                            if (blueScoreItemTempPreOne.imagepath == "/Images/punch.png")
                            {
                                if ((blueScoreItemTempPreOne.IsRightJudge1 && !blueScoreItemTempPreOne.IsRightJudge2) || (!blueScoreItemTempPreOne.IsRightJudge1 && blueScoreItemTempPreOne.IsRightJudge2))
                                {
                                    MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() => MainWindow.pMainWindow.BlueAddScoreListView.Items.Remove(blueScoreItemTempPreOne)));
                                    MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() => MainWindow.pMainWindow.BlueAddScoreListView.Items.Refresh()));
                                }
                            }
                        }
                    }
                    else if (blueScoreItemTemp.imagepath != null)
                    {
                        // An entry with an icon is only processed when IsGetScore is set;
                        // otherwise the method ends here without logging or cleanup.
                        if (blueScoreItemTemp.IsGetScore)
                        {
                            // Other code may append entries during this one-second block, so the
                            // last entry is read again and may differ from blueScoreItemTemp.
                            // Everything below acts on the re-read entry, and if the list emptied
                            // meanwhile the index is -1 and the exception goes to the catch.
                            Task.Delay(1000).Wait();
                            ScoreContent blueScoreItemTempAfterOneSecond = (ScoreContent)MainWindow.pMainWindow.BlueAddScoreListView.Items[MainWindow.pMainWindow.BlueAddScoreListView.Items.Count - 1];

                            // Logs the re-read entry's judge flags and names, its technique flags
                            // and every pending click time before the branch choice.
                            Console.WriteLine("--------------删除非法的--------------");
                            Console.WriteLine("1边是否存在：" + blueScoreItemTempAfterOneSecond.IsRightJudge1.ToString());
                            Console.WriteLine("2边是否存在：" + blueScoreItemTempAfterOneSecond.IsRightJudge2.ToString());
                            Console.WriteLine("1边名称：" + blueScoreItemTempAfterOneSecond.judge1);
                            Console.WriteLine("2边名称：" + blueScoreItemTempAfterOneSecond.judge2);
                            Console.WriteLine("是否得分：" + blueScoreItemTempAfterOneSecond.IsGetScore.ToString());
                            Console.WriteLine("是否感应：" + blueScoreItemTempAfterOneSecond.IsSensor.ToString());
                            Console.WriteLine("图标的路径：" + blueScoreItemTempAfterOneSecond.imagepath);
                            Console.WriteLine("1号旋转时间：" + lastBtnJ1BlueTKickClick);
                            Console.WriteLine("2号旋转时间：" + lastBtnJ2BlueTKickClick);
                            Console.WriteLine("1号拳时间：" + lastBtnJ1BluePunchClick);
                            Console.WriteLine("2号拳时间：" + lastBtnJ2BluePunchClick);
                            Console.WriteLine("1号残疾人4分技术时间：" + lastBtnJ1BlueSKickClick);
                            Console.WriteLine("2号残疾人4分技术时间：" + lastBtnJ2BlueSKickClick);
                            Console.WriteLine("是否是头部旋转：" + blueScoreItemTempAfterOneSecond.IsHeadTech.ToString());
                            Console.WriteLine("是否是躯干旋转：" + blueScoreItemTempAfterOneSecond.IsBodyTech.ToString());
                            Console.WriteLine("是否是直拳技术：" + blueScoreItemTempAfterOneSecond.IsPunchTech.ToString());
                            Console.WriteLine("是否是残疾人4分技术旋转：" + blueScoreItemTempAfterOneSecond.IsBodyTechSKick.ToString());
                            // Exactly one branch of this else-if chain runs, chosen from the six
                            // click fields in order. This first one needs both judges' TKick
                            // times, and unlike the single-TKick branches it leaves those fields
                            // set.
                            if (lastBtnJ1BlueTKickClick != null && lastBtnJ2BlueTKickClick != null)//1多2少，2边未清除为两边点击都保留
                            {
                                Console.WriteLine("存在都保留");
                                Console.WriteLine(blueScoreItemTempAfterOneSecond);

                                // Only an entry marked by exactly one judge is changed. The reset
                                // sets both judge flags to false, empties the names, nulls the
                                // backgrounds, zeroes Corner, and sets IsGetScore and IsSensor to
                                // true; the same reset recurs in several branches below.
                                if ((blueScoreItemTempAfterOneSecond.IsRightJudge1 & !blueScoreItemTempAfterOneSecond.IsRightJudge2) || (!blueScoreItemTempAfterOneSecond.IsRightJudge1 & blueScoreItemTempAfterOneSecond.IsRightJudge2))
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

                                    // Reads the entry before the latest one when the list holds at
                                    // least two items. Any exception from here is caught below and
                                    // only logged.
                                    ScoreContent blueScoreItemTempPre = MainWindow.pMainWindow.BlueAddScoreListView.Items.Count > 1 ? (ScoreContent)MainWindow.pMainWindow.BlueAddScoreListView.Items[MainWindow.pMainWindow.BlueAddScoreListView.Items.Count - 2] : null;
                                    // The earlier entry gets the same reset only if it too carries
                                    // exactly one judge's mark.
                                    if (blueScoreItemTempPre != null && ((blueScoreItemTempPre.IsRightJudge1 & !blueScoreItemTempPre.IsRightJudge2) || (!blueScoreItemTempPre.IsRightJudge1 & blueScoreItemTempPre.IsRightJudge2)))
                                    {
                                        blueScoreItemTempPre.IsRightJudge1 = false;
                                        blueScoreItemTempPre.IsRightJudge2 = false;
                                        blueScoreItemTempPre.judge1 = "";
                                        blueScoreItemTempPre.judge2 = "";
                                        blueScoreItemTempPre.judge1Background = null;
                                        blueScoreItemTempPre.judge2Background = null;
                                        blueScoreItemTempPre.Corner = 0;
                                        blueScoreItemTempPre.IsGetScore = true;
                                        blueScoreItemTempPre.IsSensor = true;
                                    }
                                }
                            }
                            else if (lastBtnJ1BlueTKickClick == null && lastBtnJ2BlueTKickClick == null && lastBtnJ1BlueSKickClick == null && lastBtnJ2BlueSKickClick == null)
                            {
                                // Reached when no TKick or SKick time is pending for either judge.
                                // The action then depends on the entry's icon, after this extra
                                // log of the punch flag and click times.
                                Console.WriteLine("--------------删除非法的拳--------------");
                                Console.WriteLine("1边是否存在：" + blueScoreItemTempAfterOneSecond.IsRightJudge1.ToString());
                                Console.WriteLine("2边是否存在：" + blueScoreItemTempAfterOneSecond.IsRightJudge2.ToString());
                                Console.WriteLine("1边名称：" + blueScoreItemTempAfterOneSecond.judge1);
                                Console.WriteLine("2边名称：" + blueScoreItemTempAfterOneSecond.judge2);
                                Console.WriteLine("是拳吗：" + blueScoreItemTempAfterOneSecond.IsPunch);
                                Console.WriteLine("是否得分：" + blueScoreItemTempAfterOneSecond.IsGetScore.ToString());
                                Console.WriteLine("是否感应：" + blueScoreItemTempAfterOneSecond.IsSensor.ToString());
                                Console.WriteLine("图标的路径：" + blueScoreItemTempAfterOneSecond.imagepath);
                                Console.WriteLine("1号拳时间：" + lastBtnJ1BluePunchClick);
                                Console.WriteLine("2号拳时间：" + lastBtnJ2BluePunchClick);
                                Console.WriteLine("1号残疾人4分技术时间：" + lastBtnJ1BlueSKickClick);
                                Console.WriteLine("2号残疾人4分技术时间：" + lastBtnJ2BlueSKickClick);
                                Console.WriteLine("是否是头部旋转：" + blueScoreItemTempAfterOneSecond.IsHeadTech.ToString());
                                Console.WriteLine("是否是躯干旋转：" + blueScoreItemTempAfterOneSecond.IsBodyTech.ToString());
                                Console.WriteLine("是否是直拳技术：" + blueScoreItemTempAfterOneSecond.IsPunchTech.ToString());
                                Console.WriteLine("是否是残疾人4分技术旋转：" + blueScoreItemTempAfterOneSecond.IsBodyTechSKick.ToString());
                                // Nothing is done in this branch unless exactly one judge marked
                                // the entry.
                                if ((blueScoreItemTempAfterOneSecond.IsRightJudge1 & !blueScoreItemTempAfterOneSecond.IsRightJudge2) || (!blueScoreItemTempAfterOneSecond.IsRightJudge1 & blueScoreItemTempAfterOneSecond.IsRightJudge2))
                                {
                                    if (blueScoreItemTempAfterOneSecond.imagepath == "/Images/punch.png")//蓝3 拳图标
                                    {
                                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() => MainWindow.pMainWindow.BlueAddScoreListView.Items.Remove(blueScoreItemTempAfterOneSecond)));
                                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() => MainWindow.pMainWindow.BlueAddScoreListView.Items.Refresh()));

                                        // Both punch times are cleared along with the removal, so
                                        // later calls see them as null.
                                        lastBtnJ1BluePunchClick = null;
                                        lastBtnJ2BluePunchClick = null;
                                    }
                                    else if (blueScoreItemTempAfterOneSecond.imagepath == "/Images/NewImages/trunklogobluesky.png")
                                    {
                                        // A trunk-icon entry is kept in the list but reset in
                                        // place rather than removed.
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
                                        // A helmet-icon entry gets the same in-place reset as the
                                        // trunk icon.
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
                                    else
                                    {
                                        //描述：点击快速先出示一次判罚，把2个判罚都亮了前面出示的判罚栏目被删除了，尝试去删除前一个判罚来规避扣掉的判罚
                                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() => MainWindow.pMainWindow.BlueAddScoreListView.Items.Remove(blueScoreItemTempAfterOneSecond)));
                                        // Any other icon is removed, after which the entry that
                                        // has become last is examined.
                                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() => MainWindow.pMainWindow.BlueAddScoreListView.Items.Refresh()));

                                        #region 点击快速先出示一次判罚，把2个判罚都亮了前面出示的判罚栏目被删除了，尝试去删除前一个判罚来规避扣掉的判罚

                                        // The newly last entry is read, or null if the list is now
                                        // empty. A punch entry marked by exactly one judge is
                                        // removed, and a trunk entry with any judge mark is reset.
                                        ScoreContent blueScoreItemTempAfterOneSecondPreOneIsInvaild = MainWindow.pMainWindow.BlueAddScoreListView.Items.Count != 0 ? (ScoreContent)MainWindow.pMainWindow.BlueAddScoreListView.Items[MainWindow.pMainWindow.BlueAddScoreListView.Items.Count - 1] : null;

                                        if (blueScoreItemTempAfterOneSecondPreOneIsInvaild != null && ((blueScoreItemTempAfterOneSecondPreOneIsInvaild.imagepath == "/Images/punch.png" && blueScoreItemTempAfterOneSecondPreOneIsInvaild.IsRightJudge1) || (blueScoreItemTempAfterOneSecondPreOneIsInvaild.imagepath == "/Images/punch.png" && blueScoreItemTempAfterOneSecondPreOneIsInvaild.IsRightJudge2)))
                                        {
                                            // The empty block keeps a punch entry that both judges
                                            // marked; only a single-judge punch entry reaches the
                                            // removal below.
                                            if (blueScoreItemTempAfterOneSecondPreOneIsInvaild.IsRightJudge1 && blueScoreItemTempAfterOneSecondPreOneIsInvaild.IsRightJudge2)
                                            {

                                            }
                                            else
                                            {
                                                MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() => MainWindow.pMainWindow.BlueAddScoreListView.Items.Remove(blueScoreItemTempAfterOneSecondPreOneIsInvaild)));
                                                MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() => MainWindow.pMainWindow.BlueAddScoreListView.Items.Refresh()));
                                            }
                                        }
                                        else if (blueScoreItemTempAfterOneSecondPreOneIsInvaild != null && ((blueScoreItemTempAfterOneSecondPreOneIsInvaild.imagepath == "/Images/NewImages/trunklogobluesky.png" && blueScoreItemTempAfterOneSecondPreOneIsInvaild.IsRightJudge1) || (blueScoreItemTempAfterOneSecondPreOneIsInvaild.imagepath == "/Images/NewImages/trunklogobluesky.png" && blueScoreItemTempAfterOneSecondPreOneIsInvaild.IsRightJudge2)))
                                        {
                                            // This reset uses an OR test instead of the
                                            // exclusive-or used elsewhere, so it also applies when
                                            // both judges marked the trunk entry.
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

                                        #endregion

                                    }
                                }
                            }
                            else if (lastBtnJ1BlueTKickClick != null && lastBtnJ2BlueTKickClick == null)
                            {
                                // Only judge 1's TKick time is pending. The entry is reset
                                // whatever its judge flags, and only that one field is cleared.
                                blueScoreItemTempAfterOneSecond.IsRightJudge1 = false;
                                blueScoreItemTempAfterOneSecond.IsRightJudge2 = false;
                                blueScoreItemTempAfterOneSecond.judge1 = "";
                                blueScoreItemTempAfterOneSecond.judge2 = "";
                                blueScoreItemTempAfterOneSecond.judge1Background = null;
                                blueScoreItemTempAfterOneSecond.judge2Background = null;
                                blueScoreItemTempAfterOneSecond.Corner = 0;
                                blueScoreItemTempAfterOneSecond.IsGetScore = true;
                                blueScoreItemTempAfterOneSecond.IsSensor = true;
                                lastBtnJ1BlueTKickClick = null;
                            }
                            else if (lastBtnJ1BlueTKickClick == null && lastBtnJ2BlueTKickClick != null)
                            {
                                // Mirror of the previous branch: only judge 2's TKick time is
                                // pending, so the entry is reset unconditionally and that field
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
                                lastBtnJ2BlueTKickClick = null;
                            }
                            else if (lastBtnJ1BluePunchClick != null && lastBtnJ2BluePunchClick != null)//残留1判罚
                            {
                                // By this point both TKick fields are null and at least one SKick
                                // time is set, because the earlier branches take every other
                                // TKick/SKick combination. With both punch times set, a
                                // single-judge entry is removed but the punch times stay set.
                                if ((blueScoreItemTempAfterOneSecond.IsRightJudge1 & !blueScoreItemTempAfterOneSecond.IsRightJudge2) || (!blueScoreItemTempAfterOneSecond.IsRightJudge1 & blueScoreItemTempAfterOneSecond.IsRightJudge2))
                                {
                                    MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() => MainWindow.pMainWindow.BlueAddScoreListView.Items.Remove(blueScoreItemTempAfterOneSecond)));
                                    MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() => MainWindow.pMainWindow.BlueAddScoreListView.Items.Refresh()));
                                }
                            }
                            else if (lastBtnJ1BluePunchClick != null && lastBtnJ2BluePunchClick == null && lastBtnJ1BlueTKickClick == null && lastBtnJ2BlueTKickClick == null)//残留1判罚
                            {
                                // Only judge 1's punch time is pending. The entry is removed
                                // whatever its judge flags, and that time is cleared.
                                MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() => MainWindow.pMainWindow.BlueAddScoreListView.Items.Remove(blueScoreItemTempAfterOneSecond)));
                                MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() => MainWindow.pMainWindow.BlueAddScoreListView.Items.Refresh()));
                                lastBtnJ1BluePunchClick = null;


                            }
                            else if (lastBtnJ1BluePunchClick == null && lastBtnJ2BluePunchClick != null && lastBtnJ1BlueTKickClick == null && lastBtnJ2BlueTKickClick == null)
                            {
                                // Mirror for judge 2: the entry is removed unconditionally and
                                // judge 2's punch time cleared.
                                MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() => MainWindow.pMainWindow.BlueAddScoreListView.Items.Remove(blueScoreItemTempAfterOneSecond)));
                                MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() => MainWindow.pMainWindow.BlueAddScoreListView.Items.Refresh()));
                                lastBtnJ2BluePunchClick = null;
                            }
                            else if (lastBtnJ1BlueSKickClick != null && lastBtnJ2BlueSKickClick != null)//1多2少，2边未清除为两边点击都保留
                            {
                                // Both punch times are null here. With both SKick times set, a
                                // single-judge entry and a single-judge entry before it get the
                                // same reset as in the first TKick branch, and the SKick times
                                // stay set.
                                if ((blueScoreItemTempAfterOneSecond.IsRightJudge1 & !blueScoreItemTempAfterOneSecond.IsRightJudge2) || (!blueScoreItemTempAfterOneSecond.IsRightJudge1 & blueScoreItemTempAfterOneSecond.IsRightJudge2))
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

                                    // This reads the previous entry only when at least two remain.
                                    ScoreContent blueScoreItemTempPre = MainWindow.pMainWindow.BlueAddScoreListView.Items.Count > 1 ? (ScoreContent)MainWindow.pMainWindow.BlueAddScoreListView.Items[MainWindow.pMainWindow.BlueAddScoreListView.Items.Count - 2] : null;
                                    if (blueScoreItemTempPre != null && ((blueScoreItemTempPre.IsRightJudge1 & !blueScoreItemTempPre.IsRightJudge2) || (!blueScoreItemTempPre.IsRightJudge1 & blueScoreItemTempPre.IsRightJudge2)))
                                    {
                                        blueScoreItemTempPre.IsRightJudge1 = false;
                                        blueScoreItemTempPre.IsRightJudge2 = false;
                                        blueScoreItemTempPre.judge1 = "";
                                        blueScoreItemTempPre.judge2 = "";
                                        blueScoreItemTempPre.judge1Background = null;
                                        blueScoreItemTempPre.judge2Background = null;
                                        blueScoreItemTempPre.Corner = 0;
                                        blueScoreItemTempPre.IsGetScore = true;
                                        blueScoreItemTempPre.IsSensor = true;
                                    }
                                }
                            }
                            else if (lastBtnJ1BlueSKickClick != null && lastBtnJ2BlueSKickClick == null)
                            {
                                // Only judge 1's SKick time is pending: the entry is reset
                                // whatever its judge flags, and that field is cleared.
                                blueScoreItemTempAfterOneSecond.IsRightJudge1 = false;
                                blueScoreItemTempAfterOneSecond.IsRightJudge2 = false;
                                blueScoreItemTempAfterOneSecond.judge1 = "";
                                blueScoreItemTempAfterOneSecond.judge2 = "";
                                blueScoreItemTempAfterOneSecond.judge1Background = null;
                                blueScoreItemTempAfterOneSecond.judge2Background = null;
                                blueScoreItemTempAfterOneSecond.Corner = 0;
                                blueScoreItemTempAfterOneSecond.IsGetScore = true;
                                blueScoreItemTempAfterOneSecond.IsSensor = true;
                                lastBtnJ1BlueSKickClick = null;
                            }
                            else if (lastBtnJ1BlueSKickClick == null && lastBtnJ2BlueSKickClick != null)
                            {
                                // Mirror for judge 2's SKick time: unconditional reset, then that
                                // field is cleared.
                                blueScoreItemTempAfterOneSecond.IsRightJudge1 = false;
                                blueScoreItemTempAfterOneSecond.IsRightJudge2 = false;
                                blueScoreItemTempAfterOneSecond.judge1 = "";
                                blueScoreItemTempAfterOneSecond.judge2 = "";
                                blueScoreItemTempAfterOneSecond.judge1Background = null;
                                blueScoreItemTempAfterOneSecond.judge2Background = null;
                                blueScoreItemTempAfterOneSecond.Corner = 0;
                                blueScoreItemTempAfterOneSecond.IsGetScore = true;
                                blueScoreItemTempAfterOneSecond.IsSensor = true;
                                lastBtnJ2BlueSKickClick = null;
                            }

                            // This final pass runs after whichever branch was taken. It tests
                            // blueScoreItemTempAfterOneSecond even when a branch removed it from
                            // the list, and entries reset above have both flags false, so they
                            // fail the test.
                            if (MainWindow.pMainWindow.BlueAddScoreListView.Items.Count != 0)
                            {
                                if ((blueScoreItemTempAfterOneSecond.IsRightJudge1 & !blueScoreItemTempAfterOneSecond.IsRightJudge2) || (!blueScoreItemTempAfterOneSecond.IsRightJudge1 & blueScoreItemTempAfterOneSecond.IsRightJudge2))
                                {
                                    // This is weaker than the entry test at the top. It is false
                                    // only when IsHeadTech, IsBodyTech and IsBodyTechSKick are all
                                    // true, and IsPunchTech plays no part.
                                    if (!(blueScoreItemTempAfterOneSecond.IsHeadTech && blueScoreItemTempAfterOneSecond.IsBodyTech) || !blueScoreItemTempAfterOneSecond.IsBodyTechSKick)
                                    {
                                        // This reset runs on the UI thread and sets IsGetScore and
                                        // IsSensor to false, whereas every other reset in this
                                        // method sets them to true.
                                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                                        {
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

                            // Branches above may have removed entries, so the current last entry
                            // is read again; it is null when the list is empty.
                            ScoreContent blueScoreItemTempRightNow = MainWindow.pMainWindow.BlueAddScoreListView.Items.Count != 0 ? (ScoreContent)MainWindow.pMainWindow.BlueAddScoreListView.Items[MainWindow.pMainWindow.BlueAddScoreListView.Items.Count - 1] : null;

                            // A single-judge punch entry at the end is removed, the same rule as
                            // after the null-icon removal.
                            if (blueScoreItemTempRightNow != null && blueScoreItemTempRightNow.imagepath == "/Images/punch.png")
                            {
                                if ((blueScoreItemTempRightNow.IsRightJudge1 & !blueScoreItemTempRightNow.IsRightJudge2) || (!blueScoreItemTempRightNow.IsRightJudge1 & blueScoreItemTempRightNow.IsRightJudge2))
                                {
                                    MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() => MainWindow.pMainWindow.BlueAddScoreListView.Items.Remove(blueScoreItemTempRightNow)));
                                    MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() => MainWindow.pMainWindow.BlueAddScoreListView.Items.Refresh()));
                                }
                            }
                            else if (blueScoreItemTempRightNow != null && (blueScoreItemTempRightNow.imagepath == "/Images/NewImages/Helmetlogopink.png" || blueScoreItemTempRightNow.imagepath == "/Images/NewImages/trunklogobluesky.png"))
                            {
                                // Helmet and trunk entries with a single judge mark are reset in
                                // place, with IsGetScore and IsSensor set to true.
                                if ((blueScoreItemTempRightNow.IsRightJudge1 & !blueScoreItemTempRightNow.IsRightJudge2) || (!blueScoreItemTempRightNow.IsRightJudge1 & blueScoreItemTempRightNow.IsRightJudge2))
                                {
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

                            // Only the path with an icon and IsGetScore reaches this call; the
                            // null-icon path finishes without it.
                            ReviewBlueScoreRecordWhen2Judges();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // MatchException.GetError builds the logged text. The method then returns
                // normally, and any removals, resets and cleared click fields done before the
                // failure stay in place.
                LogExt.Log.Error(MatchException.GetError(ex));
            }
        }
        
    }
}
