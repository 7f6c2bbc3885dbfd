/*
 * Removes red-side score entries that did not become effective from the main window's
 * RedAddScoreListView, once the teaching-mode effective time has passed. Both methods block the
 * calling thread for that time plus 100 ms. They then make one pass on the window's Dispatcher,
 * from the last item to the first, deleting manual entries that fail IsEffictive and sensor
 * entries that never scored, while keeping items whose judge1 is "P".
 * DeleteNoEffictiveRedPunchNosyn limits the pass to one Guid and also drops scored sensor punches
 * that both judges have not confirmed. Each ends by clearing IsTestRedPoint and logs any exception
 * instead.
 */
using LogExt = SelreLin.Untiy.LogExt;
using SelreLin.Communication;
using SelreLin.IMatchService;
using SelreLin.Model;
using SelreLin.Untiy;
using SelreLin.Untiy.StateExt;
using SelreLin.Untiy.UtilsExt;
using Microsoft.Practices.Unity;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Threading;
using SelreLin.Communication.SerialPortContext;

namespace SelreLin.MatchService
{
    public partial class MatchPortPara : InitialPortPara, IMatchPortPara, IInitialPortPara
    {
        /// <summary>
        /// Cleans up only the entries tagged with the given guid. Because the wait blocks the
        /// caller, running this on the Dispatcher thread would freeze the window for the whole
        /// delay.
        /// </summary>
        private void DeleteNoEffictiveRedPunchNosyn(Guid guid)
        {
            try
            {
                double effectiveSeconds = DoubleHelper.GetTeachEffective();
                // Example: an effective time of 1.5 s gives 1500 + 100 = 1600 ms, so the pass runs
                // a little after the effective time has elapsed.
                int delayMilliseconds = Convert.ToInt32(effectiveSeconds * 1000) + 100;
                Task.Delay(delayMilliseconds).Wait();
                List<ScoreContent> list = new List<ScoreContent>();
                // The list is walked from the end because the Dispatcher calls below can shrink
                // it during the loop.
                MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                {
                for (int i = MainWindow.pMainWindow.RedAddScoreListView.Items.Count - 1; i >= 0; i--)
                {
                    object item = MainWindow.pMainWindow.RedAddScoreListView.Items[i];
                    ScoreContent temp = item as ScoreContent;
                    if (temp == null)
                    {
                        continue;
                    }
                    // Entries belonging to other guids keep their place in the list.
                    if (temp.Guid != guid)
                    {
                        continue;
                    }

                    // Entries whose judge1 is "P" are kept, whatever their effectiveness or sensor
                    // state.
                    if (temp.judge1 == "P")
                    {
                        continue;
                    }

                    if (!temp.IsSensor)
                    {
                        //手动裁判得分
                        if (MainWindow.matchProcessContext.judgeCounts == 1)
                        {
                            // With a single judge IsEffictive is asked with 1, otherwise with 3.
                            // The inner Invoke is made from the Dispatcher thread itself, so the
                            // removal happens before the next index is read.
                            if (!temp.IsEffictive(1))
                            {
                                MainWindow.pMainWindow.Dispatcher.Invoke((Action)delegate ()
                                {
                                    MainWindow.pMainWindow.RedAddScoreListView.Items.Remove(temp);
                                });
                            }
                        }
                        else
                        {
                            if (!temp.IsEffictive(3))
                            {
                                MainWindow.pMainWindow.Dispatcher.Invoke((Action)delegate ()
                                {
                                    MainWindow.pMainWindow.RedAddScoreListView.Items.Remove(temp);
                                });
                            }
                        }

                    }
                    else if (temp.IsSensor && !temp.IsGetScore)
                    {
                        //电子裁判引起的得分 且没有得分
                        MainWindow.pMainWindow.Dispatcher.Invoke((Action)delegate ()
                        {
                            MainWindow.pMainWindow.RedAddScoreListView.Items.Remove(temp);
                        });

                    }
                    else if (temp.imagepath == "/Images/punch.png" && temp.IsGetScore && temp.IsSensor)
                    {
                        //电子裁判引起的得分 且得分
                        if (!(temp.judges1 == "1" && temp.judges2 == "1"))
                        {
                            //裁判没有确认得分
                            MainWindow.pMainWindow.Dispatcher.Invoke((Action)delegate ()
                            {
                                // A scored sensor punch survives only when judges1 and judges2 are
                                // both "1". Any other pair, such as "1" and "0", removes it.
                                MainWindow.pMainWindow.RedAddScoreListView.Items.Remove(temp);
                            });
                        }
                    }
                    // Refresh runs once for every item that passes the type, guid and "P" checks,
                    // whether or not that item was removed.
                    MainWindow.pMainWindow.Dispatcher.Invoke((Action)delegate ()
                    {
                        MainWindow.pMainWindow.RedAddScoreListView.Items.Refresh();
                    });

                }
                });

                // Reached only when the pass finishes without an exception. If one is thrown,
                // IsTestRedPoint keeps its previous value.
                IsTestRedPoint = false;
            }
            catch (Exception ex)
            {
                // Errors are logged here, and the caller is not told that the cleanup stopped.
                LogExt.Log.Error(MatchException.GetError(ex));
            }

        }


        /// <summary>
        /// 删除比赛时无效的红方判罚
        /// </summary>
        private void DeleteNoEffictiveRedPunch(IAsyncResult ar)
        {
            // Same pass as DeleteNoEffictiveRedPunchNosyn, but over every item regardless of Guid
            // and without the rule on scored sensor punches, so a scored sensor entry is always
            // kept here.
            try
            {
                double effectiveSeconds = DoubleHelper.GetTeachEffective(); //获取教学模式下的有效时间
                int delayMilliseconds = Convert.ToInt32(effectiveSeconds * 1000) + 100;
                Task.Delay(delayMilliseconds).Wait();//休眠
                List<ScoreContent> list = new List<ScoreContent>();

                MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                {
                for (int i = MainWindow.pMainWindow.RedAddScoreListView.Items.Count - 1; i >= 0; i--)
                {
                    object item = MainWindow.pMainWindow.RedAddScoreListView.Items[i];
                    ScoreContent temp = item as ScoreContent;
                    if (temp == null)
                    {
                        continue;
                    }
                    if (temp.judge1 == "P")
                    {
                        continue;
                    }
                    if (!temp.IsSensor)
                    {
                        //手动裁判得分
                        if (MainWindow.matchProcessContext.judgeCounts == 1)
                        {
                            if (!temp.IsEffictive(1))
                            {
                                MainWindow.pMainWindow.Dispatcher.Invoke((Action)delegate ()
                                {
                                    MainWindow.pMainWindow.RedAddScoreListView.Items.Remove(temp);
                                });
                            }
                        }
                        else
                        {
                            if (!temp.IsEffictive(3))
                            {
                                MainWindow.pMainWindow.Dispatcher.Invoke((Action)delegate ()
                                {
                                    MainWindow.pMainWindow.RedAddScoreListView.Items.Remove(temp);
                                });
                            }
                        }

                    }
                    else if (temp.IsSensor && !temp.IsGetScore)
                    {
                        //电子裁判引起的得分 且没有得分
                        MainWindow.pMainWindow.Dispatcher.Invoke((Action)delegate ()
                        {
                            MainWindow.pMainWindow.RedAddScoreListView.Items.Remove(temp);
                        });

                    }
                    // As in the guid version, Refresh follows each ScoreContent item whose judge1
                    // is not "P".
                    MainWindow.pMainWindow.Dispatcher.Invoke((Action)delegate ()
                    {
                        MainWindow.pMainWindow.RedAddScoreListView.Items.Refresh();
                    });
                }
                });

                // Cleared here too, so either cleanup leaves the red test flag off after a
                // successful pass.
                IsTestRedPoint = false;
            }
            catch (Exception ex)
            {
                LogExt.Log.Error(MatchException.GetError(ex));
            }

        }

    }
}
