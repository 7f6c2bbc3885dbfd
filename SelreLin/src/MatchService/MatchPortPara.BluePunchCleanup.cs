/*
 * Removes blue-side score entries that did not turn out valid from the main window's
 * BlueAddScoreListView, after first waiting out the period given by
 * DoubleHelper.GetTeachEffective. Each of the three methods blocks its calling thread on a delay.
 * It then does all list work inside one Dispatcher.Invoke on the UI thread, reading each item as
 * ScoreContent and dropping those that fail a per-kind test. Entries whose judge1 is "P" are
 * skipped by every method. One method sweeps only entries with a given Guid and adds a judges
 * check on scored sensor punches; the other two take an IAsyncResult, matching the AsyncCallback
 * delegate, and sweep every entry.
 */
using SelreLin.Communication.SerialPortContext;
using SelreLin.IMatchService;
using SelreLin.Model;
using SelreLin.Untiy.LogExt;
using SelreLin.Untiy.StateExt;
using SelreLin.Untiy.UtilsExt;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading.Tasks;
using System.Windows.Controls;
using static System.Windows.Forms.AxHost;

namespace SelreLin.MatchService
{
    public partial class MatchPortPara : InitialPortPara, IMatchPortPara
    {
        /// <summary>
        /// Only entries whose Guid equals the argument are tested; entries with any other Guid, and
        /// items that are not ScoreContent, are left alone.
        /// </summary>
        private void DeleteNoEffectiveBluePunchNosyn(Guid guid)
        {
            try
            {
                var time = DoubleHelper.GetTeachEffective();
                // The setting is scaled by 1000 to milliseconds, and 100 ms is added as a margin;
                // for a value of 1.5 the delay is 1600 ms. Convert.ToInt32 rounds to the nearest
                // integer, with ties going to even.
                int waittime = Convert.ToInt32(time * 1000) + 100;
                var newtask = Task.Delay(waittime);
                // Wait blocks the calling thread for the whole delay; the list is only touched
                // after it, through the dispatcher.
                newtask.Wait();
                // The list is walked from the end, so a removal does not make the loop skip the
                // entry that slides into slot i.
                MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                {
                for (var i = MainWindow.pMainWindow.BlueAddScoreListView.Items.Count - 1; i >= 0; i--)
                {
                    var temp = MainWindow.pMainWindow.BlueAddScoreListView.Items[i] as ScoreContent;
                    if (temp == null || temp.Guid != guid)
                        continue;
                    if (temp.judge1 == "P")
                        continue;
                    if (!temp.IsSensor)
                    {
                        // With one judge, an entry must pass IsRightEffictive(1); any other judge
                        // count tests with 3 instead, so judgeCounts 3 also uses
                        // IsRightEffictive(3).
                        if (MainWindow.matchProcessContext.judgeCounts == 1)
                        {
                            if (!temp.IsRightEffictive(1))
                                MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                                {
                                    // This inner Invoke is made from inside the outer dispatcher
                                    // call, so it runs at once on the UI thread, and the removal
                                    // is done before the loop moves on to i - 1.
                                    MainWindow.pMainWindow.BlueAddScoreListView.Items.Remove(temp);
                                }));
                        }
                        else
                        {
                            if (!temp.IsRightEffictive(3))
                                MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                                {
                                    MainWindow.pMainWindow.BlueAddScoreListView.Items.Remove(temp);
                                }));
                        }
                    }
                    else
                    {
                        // Sensor entries that never got a score are removed whatever the judge
                        // count.
                        if (temp.IsSensor && !temp.IsGetScore)
                            MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                            {
                                MainWindow.pMainWindow.BlueAddScoreListView.Items.Remove(temp);
                            }));
                        else if (temp.imagepath == @"/Images/punch.png" && temp.IsGetScore && temp.IsSensor)
                        {
                            // A scored sensor punch with the punch image stays only when both
                            // judges1 and judges2 are "1"; if either differs, for example judges1
                            // "1" and judges2 "0", it is removed.
                            if (temp.judges1 != "1" || temp.judges2 != "1")
                            {
                                MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                                {

                                    MainWindow.pMainWindow.BlueAddScoreListView.Items.Remove(temp);

                                }));
                            }
                        }
                    }
                    // Refresh runs once for each entry the loop gets past the guards for, even
                    // when nothing was removed, so the view is rebuilt after each such step.
                    MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                    {
                        MainWindow.pMainWindow.BlueAddScoreListView.Items.Refresh();
                    }));
                }
                });
            }
            catch (Exception ex)
            {
                // Any exception, including one raised inside the dispatcher call, is logged and
                // swallowed; removals already made stay in place.
                Log.Error(MatchException.GetError(ex));
            }



        }
        /// <summary>
        /// Runs the same sweep as the Guid variant but over every entry, and without the judges
        /// check, so a scored sensor punch stays once IsGetScore is set.
        /// </summary>
        private void DeleteNoEffectiveBluePunch(IAsyncResult ar)
        {
            try
            {
                var time = DoubleHelper.GetTeachEffective();
                int waittime = Convert.ToInt32(time * 1000) + 100;
                var newtask = Task.Delay(waittime);
                newtask.Wait();
                MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                {
                for (var i = MainWindow.pMainWindow.BlueAddScoreListView.Items.Count - 1; i >= 0; i--)
                {
                    var temp = MainWindow.pMainWindow.BlueAddScoreListView.Items[i] as ScoreContent;
                    if (temp == null)
                        continue;
                    if (temp.judge1 == "P")
                        continue;
                    if (!temp.IsSensor)
                    {
                        if (MainWindow.matchProcessContext.judgeCounts == 1)
                        {
                            if (!temp.IsRightEffictive(1))
                                MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                                {
                                    MainWindow.pMainWindow.BlueAddScoreListView.Items.Remove(temp);
                                }));
                        }
                        else
                        {
                            if (!temp.IsRightEffictive(3))
                                MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                                {
                                    MainWindow.pMainWindow.BlueAddScoreListView.Items.Remove(temp);
                                }));
                        }
                    }
                    else
                    {
                        if (temp.IsSensor && !temp.IsGetScore)
                            MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                            {
                                MainWindow.pMainWindow.BlueAddScoreListView.Items.Remove(temp);
                            }));
                    }
                    MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                    {
                        MainWindow.pMainWindow.BlueAddScoreListView.Items.Refresh();
                    }));
                }
                });
            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
            }



        }
        /// <summary>
        /// Unlike the other two methods, a non-sensor entry is dropped only when it is unscored and
        /// also fails IsRightEffictive(3), and 3 is used whatever judgeCounts holds.
        /// </summary>
        private void DeleteNoEffectiveTechBluePunch(IAsyncResult ar)
        {
            try
            {
                var time = DoubleHelper.GetTeachEffective();
                int waittime = Convert.ToInt32(time * 1000) + 100;
                var newtask = Task.Delay(waittime);
                newtask.Wait();

                MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                {
                for (var i = MainWindow.pMainWindow.BlueAddScoreListView.Items.Count - 1; i >= 0; i--)
                {
                    var temp = MainWindow.pMainWindow.BlueAddScoreListView.Items[i] as ScoreContent;
                    if (temp.judge1 == "P")
                        continue;
                    if (!temp.IsSensor && !temp.IsRightEffictive(3) && !temp.IsGetScore)
                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                        {
                            MainWindow.pMainWindow.BlueAddScoreListView.Items.Remove(temp);
                        }));
                    else
                    {
                        // Non-sensor entries that did not meet the removal test above also land
                        // here, but they pass untouched because IsSensor is false.
                        if (temp.IsSensor && !temp.IsGetScore)
                            MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                            {
                                MainWindow.pMainWindow.BlueAddScoreListView.Items.Remove(temp);
                            }));
                    }
                    MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                    {
                        MainWindow.pMainWindow.BlueAddScoreListView.Items.Refresh();
                    }));
                }
                });
                // Set only after the sweep finishes; an exception before this line leaves the flag
                // unchanged.
                IsTestRedPoint = false;
            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
            }
           


        }
    }
}
