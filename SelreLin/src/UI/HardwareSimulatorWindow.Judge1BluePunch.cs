/*
 * Simulates scoring hardware through buttons in a WPF window. It covers a red punch entry checked
 * against a hit level, saving the head, trunk and punch hit levels to SQLite, choosing the number
 * of judges, and judge 1 pressing the blue punch button. The judge handler reads shared press
 * timestamps (lastBtnJ1/J2/J3BluePunchClick, lastBtnBluePunchClick), the static pro_blue_punch
 * flag and judgeNumOption, which RbJudgeNum_Click sets. It awards a punch when enough presses fall
 * inside a time window and pushes the award to MainWindow.pMainWindow's list views, status string
 * and broadcast methods. A press with no match leaves a provisional marker in the blue list and
 * hands its Guid to a removal method that runs asynchronously.
 */
using SelreLin.Data.Core.DataService;
using SelreLin.Data.Core.DataProvider;
using System.Data.SQLite;
using System.Data.Common;
using SelreLin.Model.AppModel;
using System;
using System.Windows;
using System.Windows.Controls;
using SelreLin.Model.AppModel.WT.Enum;
using SelreLin.Model.AppModel.WT;
using System.Windows.Media;
using SelreLin.Communication;
using SelreLin.Untiy.StateExt;
using SelreLin.Untiy.Enum;
using SelreLin.Untiy.UtilsExt;
using SelreLin.Device;
using SelreLin.Untiy.LogExt;
namespace SelreLin.UI
{
public partial class HardwareSimulatorWindow : Window
    {
        /// <summary>
        /// Acts only while MainWindow.matchStatus equals MATCH_TIME. If TbPunch does not hold an
        /// integer, the handler ends with nothing logged.
        /// </summary>
        private void BtnRedPunch_Click(object sender, RoutedEventArgs e)
        {
            if (MainWindow.matchStatus == PssEnum.MatchStatus.MATCH_TIME.ToString())
            {
                if (!int.TryParse(TbPunch.Text, out _)) return;
                // The comparison with MainWindow.PunchHitLevel is inclusive. With a level of 20,
                // an entry of 20 or 25 adds a marker, and an entry of 19 is only logged.
                if (int.Parse(TbPunch.Text) >= MainWindow.PunchHitLevel)
                {
                    // The marker is added through the list view's dispatcher so its Items
                    // collection changes on its owning thread. The scroll to the last row runs in
                    // the same call, so it sees the new item.
                    MainWindow.pMainWindow.RedAddScoreListView.Dispatcher.Invoke(delegate
                    {
                        MainWindow.pMainWindow.RedAddScoreListView.Items.Add(new ScoreContent
                        {
                            imagepath = "/Images/punch.png",
                            IsGetScore = false,
                            SensorsTime = DateTime.Now,
                            IsSensor = true,
                            DeviceType = PssEnum.DeviceType.DEVICE,
                            IsPunchTech = false
                        });
                        RedScoreListViewToLast();
                    });
                    // Both branches write the same RED_PUNCH_HIT entry, so every integer entry
                    // during match time is logged with its value, whether or not it reached the
                    // hit level.
                    AddLogParameterToList(PssEnum.LogMatchEvent.RED_PUNCH_HIT.ToString(), 0, 0, 1, int.Parse(TbPunch.Text), 1);
                    // Only a press at or above the hit level sets pro_red_punch and records the
                    // press time. A weaker entry leaves both untouched.
                    pro_red_punch = true;
                    var currerTime = DateTime.Now;
                    lastBtnRedPunchClick = currerTime;
                }
                else
                {
                    AddLogParameterToList(PssEnum.LogMatchEvent.RED_PUNCH_HIT.ToString(), 0, 0, 1, int.Parse(TbPunch.Text), 1);
                }
            }
        }
        /// <summary>
        /// Writes the three hit levels and the selected judge count to row id 1 inside one
        /// transaction. The window data is reloaded only after the commit succeeds.
        /// </summary>
        private void BtnSetHitLevel_Click(object sender, RoutedEventArgs e)
        {
            SimulatorHitLevelService hitLevelService = new SimulatorHitLevelService();
            SQLiteConnection connection = SQLiteHelper.GetCon();
            connection.Open();
            using (SQLiteTransaction transaction = connection.BeginTransaction())
            {
                try
                {
                    // int.Parse runs inside the try, so a non-numeric head, trunk or punch box
                    // throws here and takes the rollback path with nothing written.
                    hitLevelService.UpdateSimulatorHitLevelById(1, int.Parse(TbHead.Text), int.Parse(TbTrunk.Text), int.Parse(TbPunch.Text), judgeNumOption, connection, transaction);
                    transaction.Commit();
                    loadData();
                }
                catch (Exception ex)
                {
                    // The rollback undoes any partial update. The exception is logged and not
                    // rethrown, so the click ends quietly and loadData is skipped.
                    transaction.Rollback();
                    Log.Error(MatchException.GetError(ex));
                }
            }
            connection.Close();
            UpdateLayout();
        }
        /// <summary>
        /// The radio button's caption is used as the judge count itself. Captions therefore have to
        /// be integers such as 1, 2 or 3 for the branches of BtnJ1BluePunch_Click to match.
        /// </summary>
        private void RbJudgeNum_Click(object sender, RoutedEventArgs e)
        {
            RadioButton radio = sender as RadioButton;
            if (radio != null)
            {
                string str = radio.Content.ToString();
                Console.WriteLine(str);
                judgeNumOption = int.Parse(str);
            }
        }
        /// <summary>
        /// Handles judge 1's blue punch press. Every press during match time is logged and
        /// timestamped first, then the branch for the current judge count decides whether it
        /// completes a punch. A judge count other than 1, 2 or 3 stops after the log entry.
        /// </summary>
        private void BtnJ1BluePunch_Click(object sender, RoutedEventArgs e)
        {
            if (MainWindow.matchStatus == PssEnum.MatchStatus.MATCH_TIME.ToString())
            {
                AddLogParameterToList(PssEnum.LogMatchEvent.BLUE_JUDGE_PUNCH.ToString(), 1, 1);
                DateTime currerTime = DateTime.Now;
                lastBtnJ1BluePunchClick = currerTime;
                // Two-judge mode runs in one of two punch modes taken from
                // DoubleHelper.GetPunchMode. Mode 1 pairs judge presses only, while mode 2 also
                // uses pro_blue_punch and the blue punch button's press time.
                if (judgeNumOption == 2)
                {
                    if (DoubleHelper.GetPunchMode() == 1)
                    {
                        // With two judges, agreement from either judge 2 or judge 3 within 1000 ms
                        // of this press is enough to award the punch; all three timestamps are
                        // cleared so the same presses cannot pair up again.
                        if ((lastBtnJ2BluePunchClick.HasValue && (currerTime - lastBtnJ2BluePunchClick.Value).TotalMilliseconds <= 1000.0) || (lastBtnJ3BluePunchClick.HasValue && (currerTime - lastBtnJ3BluePunchClick.Value).TotalMilliseconds <= 1000.0))
                        {
                            lastBtnJ1BluePunchClick = null;
                            lastBtnJ2BluePunchClick = null;
                            lastBtnJ3BluePunchClick = null;
                            JudgePoint("bluePunch", 1);
                            // Status is Blue_Three_Point only while the broadcasts to the TV
                            // graphics and OVR outputs are sent, and is then left at Blue_Punch.
                            // Because that differs from MATCH_TIME, this handler and
                            // BtnRedPunch_Click do nothing for as long as it stays so.
                            MainWindow.pMainWindow.WTMatchActionPosition();
                            MainWindow.matchStatus = MatchAction.Blue_Three_Point.ToString();
                            MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                            MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                            MainWindow.matchStatus = MatchAction.Blue_Punch.ToString();
                            // Clearing the delegate drops the reference to the last removal method
                            // once a punch has been awarded.
                            deleteBluePunch = null;
                        }
                        else
                        {
                            // With no partner press yet, this press is kept as the one a later
                            // judge 2 or 3 press can pair with. A yellow judge 1 marker worth
                            // JudgeRightBottomPoints is shown meanwhile.
                            lastBtnJ1BluePunchClick = currerTime;
                            int addPoints7 = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightBottomPoints;
                            tempBlueJudgeScoreContent = new ScoreContent
                            {
                                IsSensor = true,
                                Guid = Guid.NewGuid()
                            };
                            tempBlueJudgeScoreContent.IsRightJudge1 = true;
                            tempBlueJudgeScoreContent.judges1 = addPoints7.ToString();
                            tempBlueJudgeScoreContent.judge1 = "1";
                            tempBlueJudgeScoreContent.judge1Background = new SolidColorBrush(Colors.Yellow);
                            tempBlueJudgeScoreContent.Corner = 80;
                            tempBlueJudgeScoreContent.imagepath = "/Images/punch.png";
                            tempBlueJudgeScoreContent.IsGetScore = false;
                            MainWindow.pMainWindow.Dispatcher.Invoke(delegate
                            {
                                MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(tempBlueJudgeScoreContent);
                            });
                            // BeginInvoke runs the removal method on a thread-pool thread with the
                            // marker's Guid, so the click returns at once while removal continues
                            // in the background.
                            deleteBluePunch = DeleteNoEffectiveBluePunchNosyn;
                            if (deleteBluePunch != null)
                            {
                                deleteBluePunch.BeginInvoke(tempBlueJudgeScoreContent.Guid, null, null);
                            }
                        }
                    }
                    else if (DoubleHelper.GetPunchMode() == 2)
                    {
                        // The first matching branch asks JudgeConfirmTechPoint for a provisional
                        // entry. When the blue punch press is under 1000 ms old and there is no
                        // judge 2 press in the last 1000 ms, it also passes BluePunch. For
                        // example, with the flag set, a blue press 400 ms ago and a judge 2 press
                        // 1500 ms ago, the third branch runs.
                        ScoreContent scoreContent = new ScoreContent();
                        if (!HardwareSimulatorWindow.pro_blue_punch)
                        {
                            JudgeConfirmTechPoint("Blue", "", "punch", 2, 1, true, scoreContent);
                        }
                        else if (HardwareSimulatorWindow.pro_blue_punch && lastBtnBluePunchClick.HasValue && (currerTime - lastBtnBluePunchClick.Value).TotalMilliseconds > 1000.0)
                        {
                            JudgeConfirmTechPoint("Blue", "", "punch", 2, 1, true, scoreContent);
                        }
                        else if (HardwareSimulatorWindow.pro_blue_punch && lastBtnBluePunchClick.HasValue && (currerTime - lastBtnBluePunchClick.Value).TotalMilliseconds < 1000.0 && (!lastBtnJ2BluePunchClick.HasValue || (currerTime - lastBtnJ2BluePunchClick.Value).TotalMilliseconds > 1000.0))
                        {
                            JudgeConfirmTechPoint("Blue", "BluePunch", "punch", 2, 1, true, scoreContent);
                        }
                        // The removal task starts with this scoreContent's Guid whichever branch
                        // ran above, including when none of them did.
                        deleteBluePunch = RemoveBlueInvalidTechPointWhen2Judges;
                        if (deleteBluePunch != null)
                        {
                            deleteBluePunch.BeginInvoke(scoreContent.Guid, null, null);
                        }
                        // Prints the judge 1 and judge 2 press times to the console.
                        Console.WriteLine("1号拳时间：" + lastBtnJ1BluePunchClick);
                        Console.WriteLine("2号拳时间：" + lastBtnJ2BluePunchClick);
                        // A judge 2 or 3 press within 1000 ms completes the punch only if
                        // pro_blue_punch is also set and the blue punch press lies within 1000 ms
                        // of a fresh DateTime.Now. Otherwise nothing is cleared and the flag keeps
                        // its value.
                        if ((lastBtnJ2BluePunchClick.HasValue && (currerTime - lastBtnJ2BluePunchClick.Value).TotalMilliseconds <= 1000.0) || (lastBtnJ3BluePunchClick.HasValue && (currerTime - lastBtnJ3BluePunchClick.Value).TotalMilliseconds <= 1000.0))
                        {
                            if (HardwareSimulatorWindow.pro_blue_punch)
                            {
                                DateTime dateTimeNow = DateTime.Now;
                                if (lastBtnBluePunchClick.HasValue && (dateTimeNow - lastBtnBluePunchClick.Value).TotalMilliseconds <= 1000.0)
                                {
                                    scoreContent = new ScoreContent
                                    {
                                        IsSensor = true,
                                        Guid = Guid.NewGuid()
                                    };
                                    // A fresh marker with its own Guid is confirmed as final
                                    // (false), so it is not tied to the provisional one handed to
                                    // the removal task.
                                    JudgeConfirmTechPoint("Blue", "BluePunch", "", 2, 1, false, scoreContent);
                                    // The judge 1 and 2 times and the flag are reset so these
                                    // presses cannot complete a second punch. Judge 3's time is
                                    // kept.
                                    lastBtnJ1BluePunchClick = null;
                                    lastBtnJ2BluePunchClick = null;
                                    HardwareSimulatorWindow.pro_blue_punch = false;
                                    MainWindow.pMainWindow.WTMatchActionPosition();
                                    MainWindow.matchStatus = MatchAction.Blue_Three_Point.ToString();
                                    MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                    MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                                    MainWindow.matchStatus = MatchAction.Blue_Punch.ToString();
                                }
                            }
                        }
                    }
                }
                else if (judgeNumOption == 3)
                {
                    // Three-judge mode needs both other judges within 2000 ms of this press. For
                    // example, judge 2 at 1500 ms ago and judge 3 at 300 ms ago awards the punch.
                    // A judge 2 press 2100 ms ago does not, and this press is stored instead.
                    if (lastBtnJ2BluePunchClick.HasValue && (currerTime - lastBtnJ2BluePunchClick.Value).TotalMilliseconds <= 2000.0 && lastBtnJ3BluePunchClick.HasValue && (currerTime - lastBtnJ3BluePunchClick.Value).TotalMilliseconds <= 2000.0)
                    {
                        lastBtnJ1BluePunchClick = null;
                        lastBtnJ2BluePunchClick = null;
                        lastBtnJ3BluePunchClick = null;
                        JudgePoint("bluePunch", 1);
                        MainWindow.pMainWindow.WTMatchActionPosition();
                        MainWindow.matchStatus = MatchAction.Blue_Three_Point.ToString();
                        MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                        MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                        MainWindow.matchStatus = MatchAction.Blue_Punch.ToString();
                    }
                    else
                    {
                        // The press time is kept so a later judge 2 or 3 press can complete the
                        // set of three with it.
                        lastBtnJ1BluePunchClick = currerTime;
                        int judgePoints = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightBottomPoints;
                        // A marker is reused only while it is an unscored punch. Otherwise a new one
                        // is created with its own Guid, so the removal task can tell which marker
                        // it belongs to.
                        if (tempBlueJudgeScoreContent == null || tempBlueJudgeScoreContent.IsGetScore || tempBlueJudgeScoreContent.imagepath != "/Images/NewImages/BluePunch.png")
                        {
                            tempBlueJudgeScoreContent = new ScoreContent
                            {
                                IsSensor = true,
                                Guid = Guid.NewGuid()
                            };
                            tempBlueJudgeScoreContent.IsRightJudge1 = true;
                            tempBlueJudgeScoreContent.judges1 = judgePoints.ToString();
                            tempBlueJudgeScoreContent.judge1 = "1";
                            tempBlueJudgeScoreContent.judge1Background = new SolidColorBrush(Colors.Yellow);
                            tempBlueJudgeScoreContent.Corner = 80;
                            tempBlueJudgeScoreContent.imagepath = "/Images/NewImages/BluePunch.png";
                            tempBlueJudgeScoreContent.IsGetScore = false;
                            // The new marker is added on the main window's dispatcher, and its
                            // Guid goes to the asynchronous removal method, as in two-judge mode.
                            MainWindow.pMainWindow.Dispatcher.Invoke(delegate
                            {
                                MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(tempBlueJudgeScoreContent);
                            });
                            deleteBluePunch = DeleteNoEffectiveBluePunchNosyn;
                            if (deleteBluePunch != null)
                            {
                                deleteBluePunch.BeginInvoke(tempBlueJudgeScoreContent.Guid, null, null);
                            }
                        }
                        else
                        {
                            // An existing unscored BluePunch marker is updated in place and
                            // flagged as scored. The next press therefore builds a new marker
                            // instead of reusing this one.
                            tempBlueJudgeScoreContent.IsRightJudge1 = true;
                            tempBlueJudgeScoreContent.judges1 = judgePoints.ToString();
                            tempBlueJudgeScoreContent.judge1 = "1";
                            tempBlueJudgeScoreContent.judge1Background = new SolidColorBrush(Colors.Yellow);
                            tempBlueJudgeScoreContent.Corner = 80;
                            tempBlueJudgeScoreContent.imagepath = "/Images/NewImages/BluePunch.png";
                            tempBlueJudgeScoreContent.IsGetScore = true;
                            // Both list views are refreshed so the changed marker is redrawn
                            // without adding or removing an item.
                            MainWindow.pMainWindow.BlueAddScoreListView.Items.Refresh();
                            MainWindow.pMainWindow.RedAddScoreListView.Items.Refresh();
                        }
                    }
                }
                else if (judgeNumOption == 1)
                {
                    // With one judge in punch mode 1, the press alone awards the points at once.
                    // No other press or time window is checked.
                    if (DoubleHelper.GetPunchMode() == 1)
                    {
                        int addPoints8 = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightBottomPoints;
                        AddLogParameterToList(PssEnum.LogMatchEvent.BLUE_JUDGE_TOPOINTS.ToString(), 1, addPoints8);
                        DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.punchPath, true);
                        ScoreContent tempBlueJudgePunchScoreContent = new ScoreContent
                        {
                            IsSensor = true,
                            Guid = Guid.NewGuid()
                        };
                        tempBlueJudgePunchScoreContent.IsRightJudge1 = true;
                        tempBlueJudgePunchScoreContent.imagepath = "/Images/punch.png";
                        tempBlueJudgePunchScoreContent.Corner = 2;
                        tempBlueJudgePunchScoreContent.IsGetScore = true;
                        // This overwrites the initializer's IsSensor = true, so the finished
                        // marker counts as a scored judge punch, not a sensor entry.
                        tempBlueJudgePunchScoreContent.IsSensor = false;
                        tempBlueJudgePunchScoreContent.IsPunch = true;
                        // PunchScores on the temporary blue score object is set by name through
                        // reflection to the configured points.
                        ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "PunchScores", addPoints8);
                        MainWindow.pMainWindow.Dispatcher.Invoke(delegate
                        {
                            MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(tempBlueJudgePunchScoreContent);
                            // The score label is refreshed from BlueAthletes.AthletesScore within
                            // the same dispatcher call that adds the marker.
                            MainWindow.pMainWindow.blueScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToString();
                        });
                        MainWindow.pMainWindow.AddScoreToOneRefereeStyleForBlue(tempBlueJudgePunchScoreContent);
                        MainWindow.pMainWindow.AutomaticDecisionContext(true);
                        AddLogParameterToList(PssEnum.LogMatchEvent.BLUE_PUNCH_POINT.ToString(), 0, 0, 0, 0, 0, addPoints8);
                        MainWindow.pMainWindow.WTMatchActionPosition();
                        MainWindow.matchStatus = MatchAction.Blue_Three_Point.ToString();
                        MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                        MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                        MainWindow.matchStatus = MatchAction.Blue_Punch.ToString();
                    }
                    else if (DoubleHelper.GetPunchMode() == 2)
                    {
                        // One-judge mode 2 follows the two-judge version with three differences:
                        // it passes 1 as the judge count, starts RemoveBlueInvalidTechPoint, and
                        // checks only the blue punch press time, not other judges.
                        ScoreContent scoreContent = new ScoreContent();
                        if (!HardwareSimulatorWindow.pro_blue_punch)
                        {
                            JudgeConfirmTechPoint("Blue", "", "punch", 1, 1, true, scoreContent);
                        }
                        else if (HardwareSimulatorWindow.pro_blue_punch && lastBtnBluePunchClick.HasValue && (currerTime - lastBtnBluePunchClick.Value).TotalMilliseconds > 1000.0)
                        {
                            JudgeConfirmTechPoint("Blue", "", "punch", 1, 1, true, scoreContent);
                        }
                        deleteBluePunch = RemoveBlueInvalidTechPoint;
                        if (deleteBluePunch != null)
                        {
                            deleteBluePunch.BeginInvoke(scoreContent.Guid, null, null);
                        }
                        // A blue punch press within 1000 ms completes the punch when
                        // pro_blue_punch is set. An older press, or none at all, clears the flag
                        // so a stale press cannot be matched later. Within the window but with the
                        // flag clear, nothing happens.
                        if (lastBtnBluePunchClick.HasValue && (currerTime - lastBtnBluePunchClick.Value).TotalMilliseconds <= 1000.0)
                        {
                            if (HardwareSimulatorWindow.pro_blue_punch)
                            {
                                scoreContent = new ScoreContent
                                {
                                    IsSensor = true,
                                    Guid = Guid.NewGuid()
                                };
                                JudgeConfirmTechPoint("Blue", "BluePunch", "", 1, 1, false, scoreContent);
                                // Only judge 1's time is cleared here, since one judge's press is
                                // all this mode uses.
                                lastBtnJ1BluePunchClick = null;
                                HardwareSimulatorWindow.pro_blue_punch = false;
                                MainWindow.pMainWindow.WTMatchActionPosition();
                                MainWindow.matchStatus = MatchAction.Blue_Three_Point.ToString();
                                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                                MainWindow.matchStatus = MatchAction.Blue_Punch.ToString();
                            }
                        }
                        else
                        {
                            HardwareSimulatorWindow.pro_blue_punch = false;
                        }
                    }
                }
            }
        }
    }

}
