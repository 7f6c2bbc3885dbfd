/*
 * Keeps the blue and red technical-score list views on the main window up to date. The two judge
 * methods append a score entry to one side's list, and the two remove methods sweep one side's
 * list and delete entries that carry a judge flag but have no score yet. Both sides share the
 * static MainWindow.pMainWindow instance. Every Add, Remove and Refresh runs on the UI thread
 * through its Dispatcher, while counts and item reads happen on the calling thread.
 */
using LogExt = SelreLin.Untiy.LogExt;
using SelreLin.Communication;
using SelreLin.IMatchService;
using SelreLin.Model;
using SelreLin.Untiy;
using SelreLin.Untiy.StateExt;
using SelreLin.Untiy.UtilsExt;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows;

namespace SelreLin.MatchService
{
    public partial class MatchPortPara : Communication.SerialPortContext.InitialPortPara, IMatchPortPara
    {
        /// <summary>
        /// Adds tempScoreContent to the blue list whenever the list is empty. If the list already
        /// has items, it adds the entry only when isTemp is true, so a non-empty list with isTemp
        /// false is left unchanged.
        /// </summary>
        private void JudgeAddBlueTechScoreCondition(bool isTemp, ScoreContent tempScoreContent)
        {
            // Only the Add call goes through the Dispatcher; this emptiness check runs on the
            // caller's thread.
            if (MainWindow.pMainWindow.BlueAddScoreListView.Items.Count == 0)
            {
                //技术分入队 运动员分数集合中没有任何数据
                MainWindow.pMainWindow.Dispatcher.Invoke(
                    new Action(
                        () =>
                        {
                            MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(tempScoreContent);
                        }

                    ));
            }
            else
            {
                ScoreContent LastBlueScoreItemTemp = MainWindow.pMainWindow.BlueAddScoreListView.Items[MainWindow.pMainWindow.BlueAddScoreListView.Items.Count - 1] as ScoreContent;
                if (isTemp)
                {
                    //临时分入队列
                    MainWindow.pMainWindow.Dispatcher.Invoke(
                        new Action(
                            () =>
                            {
                                MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(tempScoreContent);
                            }

                        ));

                }
            }
        }

        /// <summary>
        /// Works the same way as the blue method, but on the red list: an empty list always gets
        /// the entry, and a non-empty list gets it only when isTemp is true.
        /// </summary>
        private void JudgeAddRedTechScoreCondition(bool isTemp, ScoreContent tempScoreContent)
        {
            if (MainWindow.pMainWindow.RedAddScoreListView.Items.Count == 0)
            {
                //技术分入队 运动员分数集合中没有任何数据
                MainWindow.pMainWindow.Dispatcher.Invoke(
                    new Action(
                        () =>
                        {
                            MainWindow.pMainWindow.RedAddScoreListView.Items.Add(tempScoreContent);
                        }

                    ));
            }
            else
            {
                ScoreContent LastRedScoreItemTemp = MainWindow.pMainWindow.RedAddScoreListView.Items[MainWindow.pMainWindow.RedAddScoreListView.Items.Count - 1] as ScoreContent;
                if (isTemp)
                {
                    //临时分入队列
                    MainWindow.pMainWindow.Dispatcher.Invoke(
                        new Action(
                            () =>
                            {
                                MainWindow.pMainWindow.RedAddScoreListView.Items.Add(tempScoreContent);
                            }

                        ));

                }
            }
        }
        
        /// <summary>
        /// Waits 100 ms, then removes every blue entry whose IsRightJudge1 is true and IsGetScore
        /// is false. Any exception stops the sweep and is logged instead of propagated.
        /// </summary>
        private void RemoveBlueInvalidTechPoint(Guid guid)
        {
            try
            {
                // Blocks the calling thread for the full 100 ms before the scan starts.
                System.Threading.Tasks.Task.Delay(100).Wait();
                for (int i = 0; i < MainWindow.pMainWindow.BlueAddScoreListView.Items.Count; i++)
                {
                    // The cast uses as, so an item that is not a ScoreContent becomes null; the
                    // next property read then throws, and the catch below ends the sweep.
                    ScoreContent BlueScoreItemTemp = MainWindow.pMainWindow.BlueAddScoreListView.Items[i] as ScoreContent;
                    // Writes each item's flags to the console, with a separator line between
                    // items.
                    Console.WriteLine(BlueScoreItemTemp.IsJudge1);
                    Console.WriteLine(BlueScoreItemTemp.judge1);
                    Console.WriteLine(BlueScoreItemTemp.IsGetScore);
                    Console.WriteLine(BlueScoreItemTemp.IsSensor);
                    Console.WriteLine("----------------");
                    if ((BlueScoreItemTemp.IsRightJudge1) && !(BlueScoreItemTemp.IsGetScore))
                    {
                        MainWindow.pMainWindow.Dispatcher.Invoke(
                        new Action(
                            () =>
                            {
                                // Remove and Refresh are sent as two separate synchronous
                                // Dispatcher calls, and each one finishes before the loop
                                // continues.
                                MainWindow.pMainWindow.BlueAddScoreListView.Items.Remove(BlueScoreItemTemp);
                            }
                            ));
                        MainWindow.pMainWindow.Dispatcher.Invoke(
                        new Action(
                            () =>
                            {
                                MainWindow.pMainWindow.BlueAddScoreListView.Items.Refresh();
                            }
                            ));
                        // Removing an item shifts the next one down into index i, so i steps back
                        // to recheck that slot. For example, with [A,B,C], removing A at i=0 moves
                        // B to index 0; i becomes -1, then the loop increment brings it back to 0
                        // so B is checked.
                        i--;
                    }
                }
            }
            catch (Exception e)
            {
                // Logs the error text built by MatchException.GetError; the caller is not told
                // that the sweep stopped.
                LogExt.Log.Error(MatchException.GetError(e));
            }
        }

        /// <summary>
        /// Red version of the blue sweep, with the same delay, console output, index step-back and
        /// logging.
        /// </summary>
        private void RemoveRedInvalidTechPoint(Guid guid)
        {
            try
            {
                System.Threading.Tasks.Task.Delay(100).Wait();
                for (int i = 0; i < MainWindow.pMainWindow.RedAddScoreListView.Items.Count; i++)
                {
                    ScoreContent RedScoreItemTemp = MainWindow.pMainWindow.RedAddScoreListView.Items[i] as ScoreContent;

                    Console.WriteLine(RedScoreItemTemp.IsJudge1);
                    Console.WriteLine(RedScoreItemTemp.judge1);
                    Console.WriteLine(RedScoreItemTemp.IsGetScore);
                    Console.WriteLine(RedScoreItemTemp.IsSensor);
                    Console.WriteLine("----------------");
                    // On this side the removal test uses IsJudge1 together with IsGetScore being
                    // false.
                    if ((RedScoreItemTemp.IsJudge1) && !(RedScoreItemTemp.IsGetScore))
                    {
                        MainWindow.pMainWindow.Dispatcher.Invoke(
                        new Action(
                            () =>
                            {
                                MainWindow.pMainWindow.RedAddScoreListView.Items.Remove(RedScoreItemTemp);
                            }
                            ));
                        MainWindow.pMainWindow.Dispatcher.Invoke(
                        new Action(
                            () =>
                            {
                                MainWindow.pMainWindow.RedAddScoreListView.Items.Refresh();
                            }
                            ));
                        // Steps i back so the item that moved into this slot is not skipped.
                        i--;
                    }
                }
            }
            catch (Exception e)
            {
                LogExt.Log.Error(MatchException.GetError(e));
            }
        }

    }
}
