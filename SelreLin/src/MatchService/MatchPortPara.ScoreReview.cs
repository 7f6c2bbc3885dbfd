/*
 * Reviews and cleans up the red and blue score entries in the main window's score lists, and
 * redraws both scoreboard totals. ReviewRedScoreRecordWhen2Judges makes one delayed pass over the
 * red list. In that pass it marks entries with a technical flag as confirmed by both judges, and
 * it drops punch entries lacking both judge confirmations. The two StartProcessRemovePunchMode
 * methods run background polling loops until their token is cancelled, removing sensor punch
 * entries that stay unscored after a one-second wait. The loops reach the list views through the
 * main window's Dispatcher, and the static volatile fields hold flags and strings shared across
 * threads.
 */
using SelreLin.Communication.SerialPortContext;
using SelreLin.IMatchService;
using SelreLin.Untiy.StateExt;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using SelreLin;

namespace SelreLin.MatchService
{
    public partial class MatchPortPara : InitialPortPara, IMatchPortPara, IInitialPortPara
    {
        public static string getPointReason = "";
        /// <summary>
        /// Volatile so each read on a polling or UI thread sees the latest write rather than a
        /// cached value; all of these are static, so one copy serves every MatchPortPara instance.
        /// </summary>
        public static volatile bool pro_blue_body = false;
        public static volatile bool pro_blue_head = false;
        public static volatile bool pro_red_body = false;
        public static volatile bool pro_red_head = false;
        public static volatile bool pro_blue_bodyBypunch = false;
        public static volatile bool pro_red_bodyBypunch = false;
        public static volatile bool pro_blue_bodyBypunchNew = false;
        public static volatile bool pro_red_bodyBypunchNew = false;
        public static volatile int blueFoot = 0;
        public static volatile int redFoot = 0;
        public static volatile string redFootStr = string.Empty;
        public static volatile string blueFootStr = string.Empty;

        /// <summary>
        /// These delegate types take the Guid of the entry to delete, except the two TechPunch
        /// ones, which take no arguments.
        /// </summary>
        public delegate void DeleteBluePunch(Guid guid);
        private delegate void DeleteBluePunchSatisfyHitLevel(Guid guid);
        public delegate void DeleteBlueTechPoint(Guid guid);
        public delegate void DeleteBlueTechPunch();
        private delegate void DeleteBlueTechPunchNew(Guid guid);
        public delegate void DeleteRedPunch(Guid guid);
        private delegate void DeleteRedPunchSatisfyHitLevel(Guid guid);
        public delegate void DeleteRedTechPoint(Guid guid);
        public delegate void DeleteRedTechPunch();
        private delegate void DeleteRedTechPunchNew(Guid guid);

        /// <summary>
        /// Waits one second before its single pass, so only entries already in the red list by then
        /// are reviewed.
        /// </summary>
        private async void ReviewRedScoreRecordWhen2Judges()
        {
            await Task.Delay(1000);

            // Items.Count is read on every step, so the bound follows removals made in the loop
            // body.
            for (int i = 0; i < MainWindow.pMainWindow.RedAddScoreListView.Items.Count; i++)
            {
                var redScoreItemNeedReview = MainWindow.pMainWindow.RedAddScoreListView.Items[i] as ScoreContent;
                // Each entry takes exactly one branch, because the else-if below is the exact
                // negation of this test.
                if (redScoreItemNeedReview.IsHeadTech || redScoreItemNeedReview.IsBodyTech || redScoreItemNeedReview.IsPunchTech || redScoreItemNeedReview.IsBodyTechSKick)  //有電子錄影
                {
                    #region
                    // The first true flag decides, in the order head, body, punch, body side-kick,
                    // so an entry with several flags is handled only by the first. Each branch
                    // marks both judges as given with labels "1" and "2", sets IsGetScore and
                    // IsSensor, and picks the background and Corner for its kind.
                    if (redScoreItemNeedReview.IsHeadTech)
                    {
                        MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                        {
                            redScoreItemNeedReview.IsJudge1 = true;
                            redScoreItemNeedReview.IsJudge2 = true;
                            redScoreItemNeedReview.judge1 = "1";
                            redScoreItemNeedReview.judge2 = "2";
                            // #00ff00 is pure green in hex RGB; head and body entries use it,
                            // punch entries use yellow and side-kick entries use the purple value.
                            redScoreItemNeedReview.judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                            redScoreItemNeedReview.judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                            redScoreItemNeedReview.Corner = 2;
                            redScoreItemNeedReview.IsGetScore = true;
                            redScoreItemNeedReview.IsSensor = true;
                        });
                    }
                    else if (redScoreItemNeedReview.IsBodyTech)
                    {
                        MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                        {
                            redScoreItemNeedReview.IsJudge1 = true;
                            redScoreItemNeedReview.IsJudge2 = true;
                            redScoreItemNeedReview.judge1 = "1";
                            redScoreItemNeedReview.judge2 = "2";
                            redScoreItemNeedReview.judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                            redScoreItemNeedReview.judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                            redScoreItemNeedReview.Corner = 2;
                            redScoreItemNeedReview.IsGetScore = true;
                            redScoreItemNeedReview.IsSensor = true;
                        });
                    }
                    else if (redScoreItemNeedReview.IsPunchTech)
                    {
                        MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                        {
                            redScoreItemNeedReview.IsJudge1 = true;
                            redScoreItemNeedReview.IsJudge2 = true;
                            redScoreItemNeedReview.judge1 = "1";
                            redScoreItemNeedReview.judge2 = "2";
                            redScoreItemNeedReview.judge1Background = new SolidColorBrush(Colors.Yellow);
                            redScoreItemNeedReview.judge2Background = new SolidColorBrush(Colors.Yellow);
                            // Corner is 80 only for punch entries; the other technical kinds set
                            // 2.
                            redScoreItemNeedReview.Corner = 80;
                            redScoreItemNeedReview.IsGetScore = true;
                            redScoreItemNeedReview.IsSensor = true;
                        });
                    }
                    else if (redScoreItemNeedReview.IsBodyTechSKick)
                    {
                        MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                        {
                            redScoreItemNeedReview.IsJudge1 = true;
                            redScoreItemNeedReview.IsJudge2 = true;
                            redScoreItemNeedReview.judge1 = "1";
                            redScoreItemNeedReview.judge2 = "2";
                            redScoreItemNeedReview.judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#da54e5"));    //紫色
                            redScoreItemNeedReview.judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#da54e5"));    //紫色
                            redScoreItemNeedReview.Corner = 2;
                            redScoreItemNeedReview.IsGetScore = true;
                            redScoreItemNeedReview.IsSensor = true;
                        });
                    }
                    #endregion
                }
                else if (!redScoreItemNeedReview.IsHeadTech && !redScoreItemNeedReview.IsBodyTech && !redScoreItemNeedReview.IsPunchTech && !redScoreItemNeedReview.IsBodyTechSKick)  //無電子錄影
                {
                    #region
                    // The whole no-technique branch runs inside one Invoke, so the removal and the
                    // step back of i happen on the UI thread while the loop waits.
                    MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                    {
                        // Entries showing either of these two icons stay in the list but have both
                        // judge marks and backgrounds cleared, Corner set to 0, and are marked
                        // scored.
                        if (redScoreItemNeedReview.imagepath == "/Images/NewImages/Helmetlogopink.png" || redScoreItemNeedReview.imagepath == "/Images/NewImages/trunklogobluesky.png")
                        {
                            redScoreItemNeedReview.IsJudge1 = false;
                            redScoreItemNeedReview.IsJudge2 = false;
                            redScoreItemNeedReview.judge1 = "";
                            redScoreItemNeedReview.judge2 = "";
                            redScoreItemNeedReview.judge1Background = null;
                            redScoreItemNeedReview.judge2Background = null;
                            redScoreItemNeedReview.Corner = 0;
                            redScoreItemNeedReview.IsGetScore = true;
                            redScoreItemNeedReview.IsSensor = true;
                        }
                        else if (redScoreItemNeedReview.imagepath == "/Images/punch.png" && !redScoreItemNeedReview.IsPunchTech)
                        {
                            // int.Parse throws FormatException if the UsePunch setting is not an
                            // integer; any value other than 1 leaves punch entries untouched.
                            if (int.Parse(AppSettingHelper.GetSettingString("UsePunch")) == 1)
                            {
                                // Only a punch entry confirmed by both judges is kept; one judge
                                // alone is not enough.
                                if (redScoreItemNeedReview.IsJudge1 && redScoreItemNeedReview.IsJudge2)
                                {
                                }
                                else    //一個額射訊號都沒有，則將打拳得分從左邊取消。
                                {
                                    // Removing inside the index loop shifts the next item down
                                    // into slot i, so i is stepped back to review that item.
                                    MainWindow.pMainWindow.RedAddScoreListView.Items.Remove(redScoreItemNeedReview);
                                    MainWindow.pMainWindow.RedAddScoreListView.Items.Refresh();
                                    i--;
                                }
                            }
                        }
                    });
                    #endregion
                }
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread and polls every 100 ms until the token is cancelled;
        /// passing the same token to Task.Run keeps the loop from starting if it is already
        /// cancelled. Which list is scanned depends on whether the one-referee blue control is
        /// visible, checked afresh on each pass.
        /// </summary>
        public static async void StartProcessRemovePunchModeBluePunchIcon(CancellationTokenSource cancellationTokenSource)
        {
            await Task.Run(() =>
            {
                while (!cancellationTokenSource.Token.IsCancellationRequested)
                {
                    Thread.Sleep(100);
                    // Visibility belongs to a UI element, so it is read on the UI thread through
                    // Invoke.
                    if (MainWindow.pMainWindow.Dispatcher.Invoke(() => MainWindow.pMainWindow.SSROneRefereeStyleForBlueControl.Visibility) == Visibility.Visible)
                    {
                        foreach (ScoreContent scoreContent in MainWindow.pMainWindow.SSROneRefereeStyleForBlueControl.blueScoreItemsList)
                        {
                            // Candidates are sensor punch entries not yet scored and not marked as
                            // punch technique; after the one-second wait the flags are read again,
                            // so an entry that got scored or flagged in the meantime is kept.
                            if (scoreContent.imagepath == "/Images/punch.png" && scoreContent.IsSensor && !scoreContent.IsGetScore && !scoreContent.IsPunchTech)
                            {
                                Task.Delay(1000).Wait();    //增加電子訊號上傳偵錯的延遲時間
                                if (scoreContent.IsSensor && !scoreContent.IsGetScore && !scoreContent.IsPunchTech)
                                {
                                    MainWindow.pMainWindow.SSROneRefereeStyleForBlueControl.RemoveBlueScoreItem(scoreContent);
                                    // Leaving the foreach right after the removal stops
                                    // enumerating a list that just changed, so in this mode at
                                    // most one entry goes per 100 ms pass.
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Declared outside the loop so the removal lambda captures the entry
                        // fetched on the current step.
                        ScoreContent scoreContentTemp = null;
                        // These list reads and the removal itself are sent to the UI thread
                        // through the Dispatcher.
                        for (int i = 0; i < MainWindow.pMainWindow.Dispatcher.Invoke(() => MainWindow.pMainWindow.BlueAddScoreListView.Items.Count); i++)
                        {
                            // The count may have dropped between the loop test and this read; the
                            // bounds check then yields null and the step is skipped instead of
                            // throwing.
                            scoreContentTemp = MainWindow.pMainWindow.Dispatcher.Invoke(() => i < MainWindow.pMainWindow.BlueAddScoreListView.Items.Count ? MainWindow.pMainWindow.BlueAddScoreListView.Items[i] as ScoreContent : null);
                            if (scoreContentTemp == null)
                            {
                                continue;
                            }
                            if (scoreContentTemp.imagepath == "/Images/punch.png" && scoreContentTemp.IsSensor && !scoreContentTemp.IsGetScore && !scoreContentTemp.IsPunchTech)
                            {
                                Task.Delay(1000).Wait();    //增加電子訊號上傳偵錯的延遲時間
                                if (scoreContentTemp.IsSensor && !scoreContentTemp.IsGetScore && !scoreContentTemp.IsPunchTech)
                                {
                                    MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                                    {
                                        MainWindow.pMainWindow.BlueAddScoreListView.Items.Remove(scoreContentTemp);
                                    });
                                    // Stepping back rechecks the slot that the next entry shifted
                                    // into after the removal.
                                    i--;
                                }
                            }
                        }
                    }
                }
            }, cancellationTokenSource.Token);
        }

        /// <summary>
        /// Same polling as the blue list-view branch, but always on the red list view, with no
        /// one-referee alternative.
        /// </summary>
        public static async void StartProcessRemovePunchModeRedPunchIcon(CancellationTokenSource cancellationTokenSource)
        {
            await Task.Run(() =>
            {
                while (!cancellationTokenSource.Token.IsCancellationRequested)
                {
                    Thread.Sleep(100);
                    ScoreContent scoreContentTemp = null;
                    for (int i = 0; i < MainWindow.pMainWindow.Dispatcher.Invoke(() => MainWindow.pMainWindow.RedAddScoreListView.Items.Count); i++)
                    {
                        scoreContentTemp = MainWindow.pMainWindow.Dispatcher.Invoke(() => i < MainWindow.pMainWindow.RedAddScoreListView.Items.Count ? MainWindow.pMainWindow.RedAddScoreListView.Items[i] as ScoreContent : null);
                        if (scoreContentTemp == null)
                        {
                            continue;
                        }
                        if (scoreContentTemp.imagepath == "/Images/punch.png" && scoreContentTemp.IsSensor && !scoreContentTemp.IsGetScore && !scoreContentTemp.IsPunchTech)
                        {
                            Task.Delay(1000).Wait();    //增加電子訊號上傳偵錯的延遲時間
                            // Flags are read again after the wait, so an entry scored or flagged
                            // as punch technique during that second is kept.
                            if (scoreContentTemp.IsSensor && !scoreContentTemp.IsGetScore && !scoreContentTemp.IsPunchTech)
                            {
                                MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                                {
                                    MainWindow.pMainWindow.RedAddScoreListView.Items.Remove(scoreContentTemp);
                                });
                                i--;
                            }
                        }
                    }
                }
            }, cancellationTokenSource.Token);
        }

        /// <summary>
        /// Writes both scoreboard labels directly, so it has to run on the UI thread; with
        /// UseDoubleGamJeom set to anything other than "0" or "1" the labels stay as they are.
        /// </summary>
        private void ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition()
        {
            var newMatchConfig = MatchRoundRuleDetermineContext.Instance.newMatchConfig;
            if (AppSettingHelper.GetSettingString("UseDoubleGamJeom") == "0")
            {
                MainWindow.pMainWindow.blueScoreLabel.Text = newMatchConfig.BlueAthletes.AthletesScore.ToString();
                MainWindow.pMainWindow.redScoreLabel.Text = newMatchConfig.RedAthletes.AthletesScore.ToString();
            }
            else if (AppSettingHelper.GetSettingString("UseDoubleGamJeom") == "1")
            {
                // Count() gives the number of entries in each side's GamJeom list on the main
                // window.
                int minusGamJeomCountBlue = MainWindow.pMainWindow.blueGamJeomList.Count();
                int minusGamJeomCountRed = MainWindow.pMainWindow.redGamJeomList.Count();

                int realGamJeomCountBlue = newMatchConfig.BlueAthletes.AthletesScore.GamJeom;    //加/扣分項目後方區域的數量
                int realGamJeomCountRed = newMatchConfig.RedAthletes.AthletesScore.GamJeom;

                int countForRealGamJeomSubtractedMinusGamJeom_Blue = realGamJeomCountBlue - minusGamJeomCountBlue;
                int countForRealGamJeomSubtractedMinusGamJeom_Red = realGamJeomCountRed - minusGamJeomCountRed;

                // Adding (real minus listed) plus twice listed nets to base + real + listed. For
                // example, base "10", GamJeom 3 and one entry in blueGamJeomList give 10 + 2 + 2 =
                // 14. int.Parse throws if the calculated string is not an integer.
                MainWindow.pMainWindow.blueScoreLabel.Text = (int.Parse(newMatchConfig.BlueAthletes.AthletesScore.CalculateScoreByDoubleGamJeomConditionToString()) + countForRealGamJeomSubtractedMinusGamJeom_Blue + minusGamJeomCountBlue * 2).ToString();
                MainWindow.pMainWindow.redScoreLabel.Text = (int.Parse(newMatchConfig.RedAthletes.AthletesScore.CalculateScoreByDoubleGamJeomConditionToString()) + countForRealGamJeomSubtractedMinusGamJeom_Red + minusGamJeomCountRed * 2).ToString();
            }
        }
    }
}
