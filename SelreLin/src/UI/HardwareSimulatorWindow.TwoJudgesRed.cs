/*
 * Reconciles the red and blue score lists of the main window for a bout scored by two judges. The
 * red routine takes the newest entry of RedAddScoreListView, waits, reads the newest entry again,
 * and picks one branch by which of the six red click fields below are non-null, resetting fields
 * as it goes. Each branch either removes entries through the main window's Dispatcher or keeps
 * them with their judge marks wiped, and the routine then calls ReviewRedScoreRecordWhen2Judges.
 * The blue routine waits one second without blocking, then walks BlueAddScoreListView by index. It
 * styles each entry that has a technique flag as marked by both judges, and it removes flagless
 * punch entries when the UsePunch setting is 1.
 */
using SelreLin.Untiy;
using SelreLin.Untiy.StateExt;
using System;
using System.Collections.Generic;
using System.Windows;
using SelreLin.Data;
using System.Windows.Controls;
using System.Windows.Media;
using System.IO.Ports;
using Microsoft.Practices.Unity;
using SelreLin.Data.Core;
using System.Windows.Interop;
using Newtonsoft.Json;
using System.Threading.Tasks;
using NPOI.Util;
using System.Runtime.InteropServices;
using iTextSharp.text;
using iTextSharp.text.pdf;
using SelreLin.MatchService;
using LogExt = SelreLin.Untiy.LogExt;
using UtilsExt = SelreLin.Untiy.UtilsExt;

namespace SelreLin.UI
{
    /// <summary>
    /// HardwareSimulatorWindow.xaml 的交互逻辑
    /// </summary>
    public partial class HardwareSimulatorWindow : Window
    {
        /// <summary>
        /// Six per-judge fields for the red corner, one pair each for punch, T-kick and S-kick. The
        /// methods here only test them against null and reset them to null. Whether each one is
        /// null is what selects the branch in RemoveRedInvalidTechPointWhen2Judges.
        /// </summary>
        DateTime? lastBtnJ1RedPunchClick = null;
        DateTime? lastBtnJ2RedPunchClick = null;

        DateTime? lastBtnJ1RedTKickClick = null;
        DateTime? lastBtnJ2RedTKickClick = null;

        DateTime? lastBtnJ1RedSKickClick = null;
        DateTime? lastBtnJ2RedSKickClick = null;

        /// <summary>
        /// Decides what happens to the newest red entry when exactly one of the two judges marked
        /// it. The whole body sits in one try block, so a throw at any step ends the call. Removals
        /// already made before the throw stay in place.
        /// </summary>
        private void RemoveRedInvalidTechPointWhen2Judges(Guid guid)
        {
            try
            {
                // An empty list has no newest entry to judge, so the call ends at once and leaves
                // the click fields as they are.
                if (MainWindow.pMainWindow.RedAddScoreListView.Items.Count == 0)
                {
                    return;
                }
                // Only the last item, the newest entry, is judged here. Earlier entries are
                // touched only when a branch below looks at the one just before it.
                ScoreContent redScoreItemTemp = MainWindow.pMainWindow.RedAddScoreListView.Items[MainWindow.pMainWindow.RedAddScoreListView.Items.Count - 1] as ScoreContent;

                // The first half is an exclusive or, true when exactly one of IsJudge1 and
                // IsJudge2 is set. The second half is false only when all four tech flags (punch,
                // head, body and S-kick body) are set. Example: IsJudge1 true, IsJudge2 false and
                // only IsHeadTech set gives true, so the entry is handled. With both judges set,
                // the call does nothing at all.
                if (((redScoreItemTemp.IsJudge1 && !redScoreItemTemp.IsJudge2) || (!redScoreItemTemp.IsJudge1 && redScoreItemTemp.IsJudge2)) && (!(redScoreItemTemp.IsPunchTech && redScoreItemTemp.IsHeadTech && redScoreItemTemp.IsBodyTech) || !redScoreItemTemp.IsBodyTechSKick))
                {
                    // An entry without an image path is dropped outright after a short pause.
                    // Every red click field is reset first, so the next call starts with no press
                    // recorded.
                    if (redScoreItemTemp.imagepath == null)
                    {

                        // Wait blocks the calling thread for 100 ms rather than yielding it.
                        Task.Delay(100).Wait();
                        lastBtnJ1RedTKickClick = null;
                        lastBtnJ2RedTKickClick = null;
                        lastBtnJ1RedPunchClick = null;
                        lastBtnJ2RedPunchClick = null;
                        lastBtnJ1RedSKickClick = null;
                        lastBtnJ2RedSKickClick = null;
                        // Dispatcher.Invoke runs the removal synchronously on the main window's
                        // thread, so it has finished before the Count check that follows.
                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                        {
                            MainWindow.pMainWindow.RedAddScoreListView.Items.Remove(redScoreItemTemp);

                        }));
                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                        {
                            MainWindow.pMainWindow.RedAddScoreListView.Items.Refresh();
                        }));

                        // After the removal the previous entry becomes the newest. A punch entry
                        // there with only one judge mark is removed too. Any other entry is kept
                        // as it is.
                        if (MainWindow.pMainWindow.RedAddScoreListView.Items.Count != 0)
                        {
                            ScoreContent redScoreItemTempPreOne = MainWindow.pMainWindow.RedAddScoreListView.Items[MainWindow.pMainWindow.RedAddScoreListView.Items.Count - 1] as ScoreContent;
                            if (redScoreItemTempPreOne.imagepath == "/Images/punch.png")
                            {
                                if ((redScoreItemTempPreOne.IsJudge1 && !redScoreItemTempPreOne.IsJudge2) || (!redScoreItemTempPreOne.IsJudge1 && redScoreItemTempPreOne.IsJudge2) 
                                    )
                                {
                                    MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                                    {
                                        MainWindow.pMainWindow.RedAddScoreListView.Items.Remove(redScoreItemTempPreOne);

                                    }));
                                    MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                                    {
                                        MainWindow.pMainWindow.RedAddScoreListView.Items.Refresh();
                                    }));

                                }
                            }
                        }


                    }
                    else if (redScoreItemTemp.imagepath != null && redScoreItemTemp.IsGetScore == true)
                    {
                        // This path handles an entry that has an image and is already counted as
                        // scored. The one-second blocking wait lets more presses land before the
                        // newest entry is read again, so the entry read next may differ from the
                        // one tested above.
                        Task.Delay(1000).Wait();
                        // If the list has emptied during the wait, indexing at Count - 1 throws
                        // and the catch at the end logs it.
                        ScoreContent redScoreItemTempAfterOneSecond = MainWindow.pMainWindow.RedAddScoreListView.Items[MainWindow.pMainWindow.RedAddScoreListView.Items.Count - 1] as ScoreContent;
                        // The branches below are tested in order, and at most one of them runs.
                        // With both T-kick fields set, the newest entry and the one before it lose
                        // a single-judge mark but stay counted, with IsGetScore and IsSensor set
                        // true. The T-kick fields are not reset in this branch.
                        if (lastBtnJ1RedTKickClick != null && lastBtnJ2RedTKickClick != null)
                        {
                            Console.WriteLine("存在都保留");
                            Console.WriteLine(redScoreItemTempAfterOneSecond);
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
                                // Index Count - 2 is read only when two or more entries exist.
                                // With a single entry, bt is null and only the newest entry is
                                // changed.
                                ScoreContent bt = MainWindow.pMainWindow.RedAddScoreListView.Items.Count > 1 ? MainWindow.pMainWindow.RedAddScoreListView.Items[MainWindow.pMainWindow.RedAddScoreListView.Items.Count - 2] as ScoreContent : null;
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
                        else if (lastBtnJ1RedTKickClick == null && lastBtnJ2RedTKickClick == null && lastBtnJ1RedSKickClick == null && lastBtnJ2RedSKickClick == null)
                        {

                            // No kick press from either judge is recorded. A one-judge entry is
                            // then handled by its image: punch is removed, trunk and helmet are
                            // kept with their marks wiped, and any other image is removed before
                            // the entry beneath it is checked.
                            if ((redScoreItemTempAfterOneSecond.IsJudge1 && !redScoreItemTempAfterOneSecond.IsJudge2) || (!redScoreItemTempAfterOneSecond.IsJudge1 && redScoreItemTempAfterOneSecond.IsJudge2))
                            {
                                // Both punch fields are cleared after the removal, so a later call
                                // sees no punch press left over from this one.
                                if (redScoreItemTempAfterOneSecond.imagepath == "/Images/punch.png")
                                {
                                    MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                                    {
                                        MainWindow.pMainWindow.RedAddScoreListView.Items.Remove(redScoreItemTempAfterOneSecond);

                                    }));
                                    MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                                    {
                                        MainWindow.pMainWindow.RedAddScoreListView.Items.Refresh();
                                    }));
                                    lastBtnJ1RedPunchClick = null;
                                    lastBtnJ2RedPunchClick = null;
                                }
                                else if (redScoreItemTempAfterOneSecond.imagepath == "/Images/NewImages/trunklogobluesky.png")
                                {
                                    // Trunk entries stay in the list but lose their judge marks,
                                    // labels, brushes and Corner, and they remain counted as
                                    // scored.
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
                                    // Helmet entries get the same treatment as trunk entries.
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
                                    // Any image path other than the three tested above lands here,
                                    // and the entry is removed.
                                    MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                                    {
                                        MainWindow.pMainWindow.RedAddScoreListView.Items.Remove(redScoreItemTempAfterOneSecond);

                                    }));
                                    MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                                    {
                                        MainWindow.pMainWindow.RedAddScoreListView.Items.Refresh();
                                    }));
                                    // After the removal, the new newest entry is checked. A punch
                                    // entry there is removed unless both judges marked it. A trunk
                                    // entry there is kept with its marks cleared. This read
                                    // gives null when no entry is left after the removal.
                                    ScoreContent redScoreItemTempAfterOneSecondPreOneIsInvaild = MainWindow.pMainWindow.RedAddScoreListView.Items.Count != 0 ? MainWindow.pMainWindow.RedAddScoreListView.Items[MainWindow.pMainWindow.RedAddScoreListView.Items.Count - 1] as ScoreContent : null;
                                    if (redScoreItemTempAfterOneSecondPreOneIsInvaild != null && ((redScoreItemTempAfterOneSecondPreOneIsInvaild.imagepath == "/Images/punch.png" && redScoreItemTempAfterOneSecondPreOneIsInvaild.IsJudge1) || (redScoreItemTempAfterOneSecondPreOneIsInvaild.imagepath == "/Images/punch.png" && redScoreItemTempAfterOneSecondPreOneIsInvaild.IsJudge2)))
                                    {
                                        if (redScoreItemTempAfterOneSecondPreOneIsInvaild.IsJudge1 && redScoreItemTempAfterOneSecondPreOneIsInvaild.IsJudge2)
                                        {

                                        }
                                        else
                                        {
                                            MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                                            {
                                                MainWindow.pMainWindow.RedAddScoreListView.Items.Remove(redScoreItemTempAfterOneSecondPreOneIsInvaild);

                                            }));
                                            MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                                            {
                                                MainWindow.pMainWindow.RedAddScoreListView.Items.Refresh();
                                            }));
                                        }


                                    }
                                    else if (redScoreItemTempAfterOneSecondPreOneIsInvaild != null && ((redScoreItemTempAfterOneSecondPreOneIsInvaild.imagepath == "/Images/NewImages/trunklogobluesky.png" && redScoreItemTempAfterOneSecondPreOneIsInvaild.IsJudge1) || (redScoreItemTempAfterOneSecondPreOneIsInvaild.imagepath == "/Images/NewImages/trunklogobluesky.png" && redScoreItemTempAfterOneSecondPreOneIsInvaild.IsJudge2)))
                                    {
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
                        else if (lastBtnJ1RedTKickClick != null && lastBtnJ2RedTKickClick == null)
                        {
                            // Only judge 1's T-kick field is set. Unlike the branch for both
                            // judges, the newest entry is cleared whether or not it has a single
                            // mark. Only lastBtnJ1RedTKickClick is reset, so judge 2's field is
                            // left as it was.
                            redScoreItemTempAfterOneSecond.IsJudge1 = false;
                            redScoreItemTempAfterOneSecond.IsJudge2 = false;
                            redScoreItemTempAfterOneSecond.judge1 = "";
                            redScoreItemTempAfterOneSecond.judge2 = "";
                            redScoreItemTempAfterOneSecond.judge1Background = null;
                            redScoreItemTempAfterOneSecond.judge2Background = null;
                            redScoreItemTempAfterOneSecond.Corner = 0;
                            redScoreItemTempAfterOneSecond.IsGetScore = true;
                            redScoreItemTempAfterOneSecond.IsSensor = true;
                            lastBtnJ1RedTKickClick = null;
                        }
                        else if (lastBtnJ1RedTKickClick == null && lastBtnJ2RedTKickClick != null)
                        {
                            // Mirror of the previous branch for judge 2's T-kick press alone. Only
                            // lastBtnJ2RedTKickClick is reset.
                            redScoreItemTempAfterOneSecond.IsJudge1 = false;
                            redScoreItemTempAfterOneSecond.IsJudge2 = false;
                            redScoreItemTempAfterOneSecond.judge1 = "";
                            redScoreItemTempAfterOneSecond.judge2 = "";
                            redScoreItemTempAfterOneSecond.judge1Background = null;
                            redScoreItemTempAfterOneSecond.judge2Background = null;
                            redScoreItemTempAfterOneSecond.Corner = 0;
                            redScoreItemTempAfterOneSecond.IsGetScore = true;
                            redScoreItemTempAfterOneSecond.IsSensor = true;
                            lastBtnJ2RedTKickClick = null;
                        }

                        else if (lastBtnJ1RedPunchClick != null && lastBtnJ2RedPunchClick != null)
                        {
                            // Every combination with a T-kick field set, and the case where all
                            // four kick fields are null, were taken above. So from here on both
                            // T-kick fields are null and at least one S-kick field is set, which
                            // means the punch fields matter only alongside an S-kick press. With
                            // both punch fields set, a one-judge newest entry is removed and the
                            // punch fields are kept.
                            if ((redScoreItemTempAfterOneSecond.IsJudge1 && !redScoreItemTempAfterOneSecond.IsJudge2) || (!redScoreItemTempAfterOneSecond.IsJudge1 && redScoreItemTempAfterOneSecond.IsJudge2))
                            {
                                MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                                {
                                    MainWindow.pMainWindow.RedAddScoreListView.Items.Remove(redScoreItemTempAfterOneSecond);

                                }));
                                MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                                {
                                    MainWindow.pMainWindow.RedAddScoreListView.Items.Refresh();
                                }));
                            }


                        }
                        else if (lastBtnJ1RedPunchClick != null && lastBtnJ2RedPunchClick == null && lastBtnJ1RedTKickClick == null && lastBtnJ2RedTKickClick == null)
                        {

                            // Only judge 1's punch field is set, so the newest entry is removed
                            // without checking its marks. Only lastBtnJ1RedPunchClick is cleared.
                            MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                            {
                                MainWindow.pMainWindow.RedAddScoreListView.Items.Remove(redScoreItemTempAfterOneSecond);

                            }));
                            MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                            {
                                MainWindow.pMainWindow.RedAddScoreListView.Items.Refresh();
                            }));
                            lastBtnJ1RedPunchClick = null;
                        }
                        else if (lastBtnJ1RedPunchClick == null && lastBtnJ2RedPunchClick != null && lastBtnJ1RedTKickClick == null && lastBtnJ2RedTKickClick == null)
                        {

                            // Mirror of the previous branch for judge 2's punch press alone.
                            MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                            {
                                MainWindow.pMainWindow.RedAddScoreListView.Items.Remove(redScoreItemTempAfterOneSecond);

                            }));
                            MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                            {
                                MainWindow.pMainWindow.RedAddScoreListView.Items.Refresh();
                            }));
                            lastBtnJ2RedPunchClick = null;
                        }
                        else if (lastBtnJ1RedSKickClick != null && lastBtnJ2RedSKickClick != null)
                        {
                            // Both S-kick fields set: this gets the same treatment as the pair of
                            // T-kick fields above. The newest entry and, when present, the one
                            // before it lose a single-judge mark but stay counted.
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
                                // Index Count - 2 is read only when two or more entries exist;
                                // otherwise ali is null.
                                ScoreContent ali = MainWindow.pMainWindow.RedAddScoreListView.Items.Count > 1 ? MainWindow.pMainWindow.RedAddScoreListView.Items[MainWindow.pMainWindow.RedAddScoreListView.Items.Count - 2] as ScoreContent : null;
                                if (ali != null && ((ali.IsJudge1 && !ali.IsJudge2) || (!ali.IsJudge1 && ali.IsJudge2)))
                                {
                                    ali.IsJudge1 = false;
                                    ali.IsJudge2 = false;
                                    ali.judge1 = "";
                                    ali.judge2 = "";
                                    ali.judge1Background = null;
                                    ali.judge2Background = null;
                                    ali.Corner = 0;
                                    ali.IsGetScore = true;
                                    ali.IsSensor = true;
                                }


                            }
                        }
                        else if (lastBtnJ1RedSKickClick != null && lastBtnJ2RedSKickClick == null)
                        {
                            // Only judge 1's S-kick field is set. The newest entry is cleared
                            // regardless of its marks, and only that judge's field is reset.
                            redScoreItemTempAfterOneSecond.IsJudge1 = false;
                            redScoreItemTempAfterOneSecond.IsJudge2 = false;
                            redScoreItemTempAfterOneSecond.judge1 = "";
                            redScoreItemTempAfterOneSecond.judge2 = "";
                            redScoreItemTempAfterOneSecond.judge1Background = null;
                            redScoreItemTempAfterOneSecond.judge2Background = null;
                            redScoreItemTempAfterOneSecond.Corner = 0;
                            redScoreItemTempAfterOneSecond.IsGetScore = true;
                            redScoreItemTempAfterOneSecond.IsSensor = true;
                            lastBtnJ1RedSKickClick = null;
                        }
                        else if (lastBtnJ1RedSKickClick == null && lastBtnJ2RedSKickClick != null)
                        {
                            // Mirror of the previous branch for judge 2's S-kick press alone.
                            redScoreItemTempAfterOneSecond.IsJudge1 = false;
                            redScoreItemTempAfterOneSecond.IsJudge2 = false;
                            redScoreItemTempAfterOneSecond.judge1 = "";
                            redScoreItemTempAfterOneSecond.judge2 = "";
                            redScoreItemTempAfterOneSecond.judge1Background = null;
                            redScoreItemTempAfterOneSecond.judge2Background = null;
                            redScoreItemTempAfterOneSecond.Corner = 0;
                            redScoreItemTempAfterOneSecond.IsGetScore = true;
                            redScoreItemTempAfterOneSecond.IsSensor = true;
                            lastBtnJ2RedSKickClick = null;
                        }


                        // A last check on the entry captured after the wait, made even when a
                        // branch above already removed it from the list. The Count test only
                        // guards that something remains. Branches that clear marks set both judge
                        // flags false, so only an entry still holding exactly one mark gets
                        // through. Its judge fields are then wiped on the UI thread with
                        // IsGetScore and IsSensor set false, where every other wipe here sets them
                        // true.
                        if (MainWindow.pMainWindow.RedAddScoreListView.Items.Count != 0)
                        {
                            if ((redScoreItemTempAfterOneSecond.IsJudge1 && !redScoreItemTempAfterOneSecond.IsJudge2) || (!redScoreItemTempAfterOneSecond.IsJudge1 && redScoreItemTempAfterOneSecond.IsJudge2))
                            {
                                if (!(redScoreItemTempAfterOneSecond.IsHeadTech && redScoreItemTempAfterOneSecond.IsBodyTech) || !redScoreItemTempAfterOneSecond.IsBodyTechSKick)
                                {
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


                        // The newest entry is read yet again, because the branches above may have
                        // removed entries. This read gives null when the list is empty by now.
                        ScoreContent redScoreItemTempRightNow = MainWindow.pMainWindow.RedAddScoreListView.Items.Count != 0 ? MainWindow.pMainWindow.RedAddScoreListView.Items[MainWindow.pMainWindow.RedAddScoreListView.Items.Count - 1] as ScoreContent : null;

                        // The newest entry is tidied once more. A one-judge punch entry is
                        // removed, and a one-judge helmet or trunk entry is kept with its marks
                        // cleared and counted as scored.
                        if (redScoreItemTempRightNow != null && redScoreItemTempRightNow.imagepath == "/Images/punch.png")
                        {
                            if ((redScoreItemTempRightNow.IsJudge1 && !redScoreItemTempRightNow.IsJudge2) || (!redScoreItemTempRightNow.IsJudge1 && redScoreItemTempRightNow.IsJudge2))
                            {
                                MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                                {
                                    MainWindow.pMainWindow.RedAddScoreListView.Items.Remove(redScoreItemTempRightNow);

                                }));
                                MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                                {
                                    MainWindow.pMainWindow.RedAddScoreListView.Items.Refresh();
                                }));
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


                        // This call is reached only on the image-and-scored path. The null-image
                        // path above ends without it.
                        ReviewRedScoreRecordWhen2Judges();



                    }
                }
            }
            catch (Exception exp)
            {
                // Any exception on either path is logged through MatchException.GetError and goes
                // no further, so the caller never sees it.
                LogExt.Log.Error(UtilsExt.MatchException.GetError(exp));
            }
        }

        /// <summary>
        /// Restyles every blue entry according to the technique flags it carries. It is async void,
        /// so callers cannot await it, and control returns to them at the first await. This method
        /// has no try block, unlike the red routine.
        /// </summary>
        private async void ReviewBlueScoreRecordWhen2Judges()
        {
            // Unlike the red routine, the one-second pause here awaits and does not block the
            // thread.
            await Task.Delay(1000);
            // Count is read again on every pass, so removals made inside the loop shorten the
            // walk.
            for (int i = 0; i < MainWindow.pMainWindow.BlueAddScoreListView.Items.Count; i++)
            {
                ScoreContent blueScoreItemNeedReview = MainWindow.pMainWindow.BlueAddScoreListView.Items[i] as ScoreContent;
                Console.WriteLine(blueScoreItemNeedReview);
                // Flags are checked in the order head, body, punch, S-kick, and an entry with
                // several flags takes the style of the first one only. Each styled entry gets both
                // IsRightJudge flags, the labels 1 and 2, and IsGetScore and IsSensor set true.
                // These are different fields from the IsJudge flags the red routine uses.
                if (blueScoreItemNeedReview.IsHeadTech || blueScoreItemNeedReview.IsBodyTech  || blueScoreItemNeedReview.IsPunchTech || blueScoreItemNeedReview.IsBodyTechSKick)
                {
                    if (blueScoreItemNeedReview.IsHeadTech)
                    {
                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                        {
                            blueScoreItemNeedReview.IsRightJudge1 = true;
                            blueScoreItemNeedReview.IsRightJudge2 = true;
                            blueScoreItemNeedReview.judge1 = "1";
                            blueScoreItemNeedReview.judge2 = "2";
                            // ColorConverter.ConvertFromString parses the hex string into a Color.
                            // Head and body entries share this brush and a Corner of 2.
                            blueScoreItemNeedReview.judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                            blueScoreItemNeedReview.judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                            blueScoreItemNeedReview.Corner = 2;
                            blueScoreItemNeedReview.IsGetScore = true;
                            blueScoreItemNeedReview.IsSensor = true;
                        }));

                    }
                    else if (blueScoreItemNeedReview.IsBodyTech)
                    {
                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                        {
                            blueScoreItemNeedReview.IsRightJudge1 = true;
                            blueScoreItemNeedReview.IsRightJudge2 = true;
                            blueScoreItemNeedReview.judge1 = "1";
                            blueScoreItemNeedReview.judge2 = "2";
                            blueScoreItemNeedReview.judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                            blueScoreItemNeedReview.judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                            blueScoreItemNeedReview.Corner = 2;
                            blueScoreItemNeedReview.IsGetScore = true;
                            blueScoreItemNeedReview.IsSensor = true;
                        }));

                    }
                    else if (blueScoreItemNeedReview.IsPunchTech)
                    {
                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                        {
                            blueScoreItemNeedReview.IsRightJudge1 = true;
                            blueScoreItemNeedReview.IsRightJudge2 = true;
                            blueScoreItemNeedReview.judge1 = "1";
                            blueScoreItemNeedReview.judge2 = "2";
                            // Punch entries use yellow brushes and a Corner of 80, unlike the
                            // Corner of 2 used for the other three techniques.
                            blueScoreItemNeedReview.judge1Background = new SolidColorBrush(Colors.Yellow);
                            blueScoreItemNeedReview.judge2Background = new SolidColorBrush(Colors.Yellow);
                            blueScoreItemNeedReview.Corner = 80;
                            blueScoreItemNeedReview.IsGetScore = true;
                            blueScoreItemNeedReview.IsSensor = true;
                        }));

                    }
                    else if (blueScoreItemNeedReview.IsBodyTechSKick)
                    {
                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                        {
                            blueScoreItemNeedReview.IsRightJudge1 = true;
                            blueScoreItemNeedReview.IsRightJudge2 = true;
                            blueScoreItemNeedReview.judge1 = "1";
                            blueScoreItemNeedReview.judge2 = "2";
                            // S-kick entries get a brush of their own and a Corner of 2.
                            blueScoreItemNeedReview.judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#da54e5"));
                            blueScoreItemNeedReview.judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#da54e5"));
                            blueScoreItemNeedReview.Corner = 2;
                            blueScoreItemNeedReview.IsGetScore = true;
                            blueScoreItemNeedReview.IsSensor = true;
                        }));

                    }

                }
                else if (!blueScoreItemNeedReview.IsHeadTech && !blueScoreItemNeedReview.IsBodyTech && !blueScoreItemNeedReview.IsPunchTech && !blueScoreItemNeedReview.IsBodyTechSKick)
                {
                    // Entries with none of the four flags end up here. This test is the exact
                    // negation of the one above, so every entry goes into one of the two blocks.
                    MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                    {
                        // Helmet and trunk entries are kept but lose their labels, brushes and
                        // Corner, and they stay counted as scored.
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
                        else if (blueScoreItemNeedReview.imagepath == "/Images/punch.png" && !blueScoreItemNeedReview.IsPunchTech )
                        {
                            // Int32.Parse throws if the UsePunch setting is not a whole number.
                            // The punch handling below runs only when the setting parses to 1; any
                            // other value keeps the entry untouched.
                            if (Int32.Parse(AppSettingHelper.GetSettingString("UsePunch")) == 1 )
                            {
                                if (blueScoreItemNeedReview.IsRightJudge1 && blueScoreItemNeedReview.IsRightJudge2)
                                {
                                    // This return leaves only the dispatched lambda, not the loop.
                                    // An entry with both right-judge marks is kept, and the loop
                                    // goes on to the next index.
                                    return;
                                    
                                }
                                MainWindow.pMainWindow.BlueAddScoreListView.Items.Remove(blueScoreItemNeedReview);
                                MainWindow.pMainWindow.BlueAddScoreListView.Items.Refresh();
                                // The lambda changes the loop variable itself, and Invoke runs it
                                // before the loop goes on. A removal shifts later entries down one
                                // slot, so i steps back to reread slot i. Example: with three
                                // entries, removing index 1 sets i to 0, the loop raises it to 1,
                                // and the former index 2 is read next.
                                i--;
                                
                            }
                                
                        }
                        
                    }));
                }
            }

        }
        
    }
}
