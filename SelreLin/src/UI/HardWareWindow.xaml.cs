/*
 * Partial window class holding the handlers that add ScoreContent entries to the main window's red
 * and blue add-score list views and remove entries that never scored. Every change to those lists
 * goes through MainWindow.pMainWindow.Dispatcher.Invoke, while reads of Items happen directly on
 * the calling thread. The blue paths also copy each addition or removal into the one-referee blue
 * display through AddScoreToOneRefereeStyleForBlue and RemoveScoreToOneRefereeStyleForBlue; the
 * red paths change only the list view. The Judge methods decide whether a new press is appended,
 * and the Remove methods wait briefly before removing unscored entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using SelreLin.Untiy;
using SelreLin.Untiy.StateExt;
using SelreLin.Untiy.UtilsExt;
using Microsoft.Win32;
using LogExt = SelreLin.Untiy.LogExt;

namespace SelreLin.UI
{
    /// <summary>
    /// HardwareSimulatorWindow.xaml 的交互逻辑
    /// </summary>
    public partial class HardwareSimulatorWindow : Window
    {      
        #region 蓝方传入加分按钮的按压事件
        /// <summary>
        /// Appends the press to the blue list and copies it into the one-referee blue display when
        /// the list is empty. Once the list has entries, the press is appended and copied only when
        /// isTemp is true; any other press is dropped.
        /// </summary>
        private void JudgeAddBlueTechScoreCondition(bool isTemp, ScoreContent tempScoreContent)
        {
            //加分区域至少有一项加分情况的时候，进入判定条件
            if (MainWindow.pMainWindow.BlueAddScoreListView.Items.Count == 0)
            {
                MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                {
                    MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(tempScoreContent);
                }
                );
                MainWindow.pMainWindow.AddScoreToOneRefereeStyleForBlue(tempScoreContent);
            }
            else
            {
                ScoreContent TemscoreContent = MainWindow.pMainWindow.BlueAddScoreListView.Items[MainWindow.pMainWindow.BlueAddScoreListView.Items.Count - 1] as ScoreContent;
               
                if (isTemp)
                {
                    MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                    {
                        MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(tempScoreContent);
                    }
                    );
                    MainWindow.pMainWindow.AddScoreToOneRefereeStyleForBlue(tempScoreContent);
                }
            }
        }

        #endregion

        #region 红方传入加分按钮的按压事件
        /// <summary>
        /// Follows the blue method's rule on the red list: the press is added when the list is
        /// empty or when isTemp is true. Nothing is copied into a one-referee display here.
        /// </summary>
        private void JudgeAddRedTechScoreCondition(bool isTemp, ScoreContent tempScoreContent)
        {
            //加分区域至少有一项加分情况的时候，进入判定条件
            if (MainWindow.pMainWindow.RedAddScoreListView.Items.Count == 0)
            {
                MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                {
                    MainWindow.pMainWindow.RedAddScoreListView.Items.Add(tempScoreContent);
                }
                );
            }
            else
            {
                ScoreContent scoreContent1 = MainWindow.pMainWindow.RedAddScoreListView.Items[MainWindow.pMainWindow.RedAddScoreListView.Items.Count - 1] as ScoreContent;

                if (isTemp)
                {
                    MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                    {
                        MainWindow.pMainWindow.RedAddScoreListView.Items.Add(tempScoreContent);
                    }
                    );
                }     
            }
        }
        #endregion

        #region 传入有效加分情况的加分按钮状态
        /// <summary>
        /// This red-list variant also checks the last entry. When the list is empty the press is
        /// always added, whatever isTemp is. Example: the last entry has IsGetScore true and isTemp
        /// is false, so the press is dropped. With IsGetScore false it is added.
        /// </summary>
        private void JudgeAddTechScoreCondition(bool isTemp, ScoreContent tempScoreContent)
        {

            if (MainWindow.pMainWindow.RedAddScoreListView.Items.Count == 0)
            {            

                MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                {
                    MainWindow.pMainWindow.RedAddScoreListView.Items.Add(tempScoreContent);
                }
                );

            }
            else
            {
                // The last red entry decides whether the press is added; it is added at most once.
                ScoreContent scoreContentTemp = MainWindow.pMainWindow.RedAddScoreListView.Items[MainWindow.pMainWindow.RedAddScoreListView.Items.Count - 1] as ScoreContent;
                if (!scoreContentTemp.IsGetScore)
                {
                    MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                    {
                        MainWindow.pMainWindow.RedAddScoreListView.Items.Add(tempScoreContent);
                    }
                    );
                }

                // Otherwise a temporary press is still added when the list is non-empty.
                else if (isTemp)
                {
                    MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                    {
                        MainWindow.pMainWindow.RedAddScoreListView.Items.Add(tempScoreContent);
                    }
                    );
                }

               
            }
        }
        #endregion

        #region 去除一直处于按压且未按按钮的队员

        /// <summary>
        /// 蓝方去除允许加分情况的代码
        /// </summary>
        /// <param name="guid"></param>
        private void RemoveBlueInvalidTechPoint(Guid guid)
        {
            try
            {
                // Blocks the calling thread for 100 ms before the scan starts.
                Task.Delay(100).Wait();
                // Count is re-read every pass, and after removing item i the index steps back so
                // the item shifted into slot i is checked too.
                for (int i = 0; i < MainWindow.pMainWindow.BlueAddScoreListView.Items.Count; i++)
                {

                    ScoreContent BlueScoreItemTemp = MainWindow.pMainWindow.BlueAddScoreListView.Items[i] as ScoreContent;
                    // An entry is removed when it came from right judge 1, has not scored, and
                    // either lacks one of punch, head or body or has IsBodyTechSKick false.
                    // Example: all four tech flags true keeps the entry, and the same entry with
                    // IsBodyTechSKick false is removed.
                    if (BlueScoreItemTemp.IsRightJudge1 && !BlueScoreItemTemp.IsGetScore && (!(BlueScoreItemTemp.IsPunchTech && BlueScoreItemTemp.IsHeadTech && BlueScoreItemTemp.IsBodyTech) || !BlueScoreItemTemp.IsBodyTechSKick))
                    {
                        // The removal and the following Refresh each run in a separate
                        // Dispatcher.Invoke call, so the loop waits for both before it reads Items
                        // again.
                        MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                        {
                            MainWindow.pMainWindow.BlueAddScoreListView.Items.Remove(BlueScoreItemTemp);
                        }
                        );
                        MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                        {
                            MainWindow.pMainWindow.BlueAddScoreListView.Items.Refresh();
                        }
                           );
                        i--;
                    }
                }
                // Applies the same test to the one-referee blue display's list and adds the
                // condition imagepath == null. Only the last match is removed, so at most one
                // display entry goes per call, however many list entries were removed above.
                var tempScoreContentBlue = MainWindow.pMainWindow.SSROneRefereeStyleForBlueControl.blueScoreItemsList.LastOrDefault(ssror => ssror.IsRightJudge1 && !ssror.IsGetScore && ssror.imagepath == null && (!(ssror.IsPunchTech && ssror.IsHeadTech && ssror.IsBodyTech) || !ssror.IsBodyTechSKick));
                if (tempScoreContentBlue != null)
                {
                    MainWindow.pMainWindow.RemoveScoreToOneRefereeStyleForBlue(tempScoreContentBlue);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown. Removals made before the failure stay in
                // place.
                LogExt.Log.Error(MatchException.GetError(ex));
            }
        }

        /// <summary>
        /// 去除红方处于非允许加分情况按钮的方法
        /// </summary>
        /// <param name="guid"></param>
        private void RemoveRedInvalidTechPoint(Guid guid)
        {
            try
            {
                // Uses the same 100 ms blocking wait as the blue side before scanning the red
                // list.
                Task.Delay(100).Wait();
                // As on the blue side, the index steps back after each removal so the following
                // item is checked.
                for (int i = 0; i < MainWindow.pMainWindow.RedAddScoreListView.Items.Count; i++)
                {

                    ScoreContent RedScoreItemTemp = MainWindow.pMainWindow.RedAddScoreListView.Items[i] as ScoreContent;
                    // Uses IsJudge1 where the blue side checks IsRightJudge1. The tech-flag test
                    // is the same.
                    if (RedScoreItemTemp.IsJudge1 && !RedScoreItemTemp.IsGetScore && (!(RedScoreItemTemp.IsPunchTech && RedScoreItemTemp.IsHeadTech && RedScoreItemTemp.IsBodyTech) || !RedScoreItemTemp.IsBodyTechSKick))
                    {
                        MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                        {
                            MainWindow.pMainWindow.RedAddScoreListView.Items.Remove(RedScoreItemTemp);
                        }
                        );
                        MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                        {
                            // After the loop, unlike the blue side, no one-referee display entry
                            // is removed.
                            MainWindow.pMainWindow.RedAddScoreListView.Items.Refresh();
                        }
                           );
                        i--;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, and any entries already removed from the red list stay
                // removed.
                LogExt.Log.Error(MatchException.GetError(ex));
            }
        }
        #endregion
    }
}
