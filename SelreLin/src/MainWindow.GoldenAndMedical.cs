/*
 * Shows the tie-break and superiority result panels, runs the medical-stop (KyeShi) toggle, and
 * handles the blue add-point button for the main window. The result code reads one shared state,
 * MatchRoundRuleDetermineContext.Instance, which holds the round configuration, the match
 * configuration and the per-side lists and counters. jvshengShow and DeterMineGolden both compare
 * the two sides in a fixed order and fill a row's result label only when every row before it is
 * tied. The medical stop treats KyeShiButton's own Content as its state.
 * KyeShi_ButtonControlStatus reads that Content, so it has to run before the click handler swaps
 * the Content. Blue add-point clicks either score through BlueAddPointButtonPQ or only increment
 * bluenext, depending on rest time, match start and the WarnDialog result.
 */
using SelreLin.Communication;
using SelreLin.Device;
using SelreLin.IMatchService;
using SelreLin.Model.AppModel;
using SelreLin.UI;
using SelreLin.Untiy.Enum;
using SelreLin.Untiy.StateExt;
using SelreLin.Untiy.UtilsExt;
using Microsoft.Practices.Unity;
using Newtonsoft.Json;
using System;
using System.Net.Sockets;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using SelreLin.Untiy;

namespace SelreLin
{
    public partial class MainWindow : Window
    {
        #region 显示
        /// <summary>
        /// jvshengShow
        /// </summary>
        private void jvshengShow()
        {
            // Acts only for a superiority win (MatchWinBy "SUP") in a match that is not decided by
            // total score; in every other case the method returns without changing any control.
            if (MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore == false && MatchRoundRuleDetermineContext.Instance.matchResult.MatchWinBy == "SUP")
            {
                // The stored language picks Chinese or English text for each label below; any
                // value that does not match the tested code falls back to English.
                var currentLanguage = IOUtils.GetVaule("CurrentLanguage");
                MainCanvas.Visibility = Visibility.Collapsed;
                MatchFianlResultCanvas.Visibility = Visibility.Collapsed;
                // Hides the normal canvas and the standard result canvas, then shows the golden
                // result canvas, so that only one result view is visible.
                MatchFianlResultCanvasGolden.Visibility = Visibility.Visible;
                matchPhaseMatchFianlResultLabel.Content = matchPhaseLabel.Text;
                WinnerNameBack.Visibility = Visibility.Visible;
                var match=MatchRoundRuleDetermineContext.Instance.newMatchConfig;
                // Winner
                img_WinnerFlagGolden.Visibility = Visibility.Hidden;
                // Winner is compared with the two Chinese side names; if it matches neither, the
                // winner name and the name background keep whatever they held before.
                if (Winner == "青方")
                {
                    lbl_WinnerName1Golden.Text = blueNameLabel.Text;
                    WinnerNameBack.Background = new SolidColorBrush(Colors.Blue);
                }
                else if (Winner == "红方")
                {
                    lbl_WinnerName1Golden.Text = redNameLabel.Text;
                    WinnerNameBack.Background = new SolidColorBrush(Colors.Red);
                }
                // The three column headers take Chinese text only when the language value is
                // "CHN".
                txtitle2.Text = currentLanguage == "CHN" ? "局分" : "RoundScore";
                txtitle3.Text = currentLanguage == "CHN" ? "总分" : "Total";
                RoundWinCount.Text = currentLanguage == "CHN" ? "技术分" : "Tech";
                // In this view the punch-points row shows the number of rounds each side has won,
                // not punch scores.
                PunchPointsBlueLabel.Text = blueWinRoundCount.ToString();
                PunchPointsRedLabel.Text = redWinRoundCount.ToString();
                // Each side's hit total is the sum of ToInt() over that side's entries in blueList
                // or redList.
                PssHitCountsBlueLabel.Text = MatchRoundRuleDetermineContext.Instance.blueList.Sum(r => r.ToInt()).ToString();
                PssHitCountsRedLabel.Text = MatchRoundRuleDetermineContext.Instance.redList.Sum(r => r.ToInt()).ToString();
                // Technical points are the sum of body, head and other tech points over every
                // entry in the side's list.
                WinRoundCountsBlueLabel.Text = MatchRoundRuleDetermineContext.Instance.blueList.Sum(r=>r.BodyTechSocres+r.HeadTechScores+r.techPoints).ToString();
                WinRoundCountsRedLabel.Text = MatchRoundRuleDetermineContext.Instance.redList.Sum(r => r.BodyTechSocres + r.HeadTechScores + r.techPoints).ToString();
                GamJeomRedLabel.Text =MatchRoundRuleDetermineContext.Instance.redList.Sum(r => r.GamJeomCount).ToString();
                GamJeomBlueLabel.Text = MatchRoundRuleDetermineContext.Instance.blueList.Sum(r => r.GamJeomCount).ToString();
                // All result labels are cleared first, so a row that the comparison chain below
                // never reaches stays empty and does not show a stale result.
                PssHitCountsResultLabel.Text ="";
                WinRoundCountsResultLabel.Text ="";
                GamJeomResultLabel.Text ="";
                // The round-score row is always shown as a tie here, and the deciding comparisons
                // start with the hit totals.
                PunchPointsResultLabel.Text = currentLanguage == "ZH" ? "平局" : "Tie" ;
                // The comparison chain runs hits, then tech points, then GamJeom. For example,
                // hits of 7 against 7 give a tie, and tech points of 4 against 2 then mark Blue as
                // the winner while the GamJeom row stays empty.
                if (MatchRoundRuleDetermineContext.Instance.blueList.Sum(r => r.ToInt()) > MatchRoundRuleDetermineContext.Instance.redList.Sum(r => r.ToInt()))
                {
                    PssHitCountsResultLabel.Text = currentLanguage == "ZH" ? "青方胜" : "Blue Win";
                }
                else if (MatchRoundRuleDetermineContext.Instance.blueList.Sum(r => r.ToInt()) < MatchRoundRuleDetermineContext.Instance.redList.Sum(r => r.ToInt()))
                {
                    PssHitCountsResultLabel.Text = currentLanguage == "ZH" ? "红方胜" : "Red Win";
                }
                else
                {
                    PssHitCountsResultLabel.Text = currentLanguage == "ZH" ? "平局" : "Tie";
                    // Tech points are compared only when the hit totals are equal.
                    if (MatchRoundRuleDetermineContext.Instance.blueList.Sum(r => r.BodyTechSocres + r.HeadTechScores+r.techPoints) > MatchRoundRuleDetermineContext.Instance.redList.Sum(r => r.BodyTechSocres + r.HeadTechScores+r.techPoints))
                    {
                        WinRoundCountsResultLabel.Text = currentLanguage == "ZH" ? "青方胜" : "Blue Win";
                    }
                    else if (MatchRoundRuleDetermineContext.Instance.blueList.Sum(r => r.BodyTechSocres + r.HeadTechScores + r.techPoints) < MatchRoundRuleDetermineContext.Instance.redList.Sum(r => r.BodyTechSocres + r.HeadTechScores + r.techPoints))
                    {
                        WinRoundCountsResultLabel.Text = currentLanguage == "ZH" ? "红方胜" : "Red Win";
                    }
                    else
                    {
                        WinRoundCountsResultLabel.Text = currentLanguage == "ZH" ? "平局" : "Tie";
                        // GamJeom sums are compared only when both hits and tech points are tied,
                        // and the label names the side whose sum is greater.
                        if (MatchRoundRuleDetermineContext.Instance.blueList.Sum(r => r.GamJeomCount) > MatchRoundRuleDetermineContext.Instance.redList.Sum(r => r.GamJeomCount))
                        {
                            GamJeomResultLabel.Text = currentLanguage == "ZH" ? "青方胜" : "Blue Win";
                        }
                        else if (MatchRoundRuleDetermineContext.Instance.blueList.Sum(r => r.GamJeomCount) < MatchRoundRuleDetermineContext.Instance.redList.Sum(r => r.GamJeomCount))
                        {
                            GamJeomResultLabel.Text = currentLanguage == "ZH" ? "红方胜" : "Red Win";
                        }
                        else
                        {
                            GamJeomResultLabel.Text = currentLanguage == "ZH" ? "平局" : "Tie";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 显示局分详情表
        /// </summary>
        private void ResultTableShow()
        {
            // Fills the value cells of the golden result table but none of the result cells;
            // DeterMineGolden writes those.
            NewGameConfig match = MatchRoundRuleDetermineContext.Instance.newMatchConfig;
            PunchPointsBlueLabel.Text = Convert.ToString(match.BlueAthletes.AthletesScore.PunchScores);
            PunchPointsRedLabel.Text = Convert.ToString(match.RedAthletes.AthletesScore.PunchScores);
            // Uses the golden-round hit counters from the context, not the per-round lists that
            // jvshengShow sums.
            PssHitCountsBlueLabel.Text = MatchRoundRuleDetermineContext.Instance.GoldenBlueHitCount.ToString();
            PssHitCountsRedLabel.Text = MatchRoundRuleDetermineContext.Instance.GoldenRedHitCount.ToString();
            GamJeomRedLabel.Text = Convert.ToString(MatchRoundRuleDetermineContext.Instance.BlueGamJeomCounts + match.BlueAthletes.AthletesScore.GoldGamJeom);
            GamJeomBlueLabel.Text = Convert.ToString(MatchRoundRuleDetermineContext.Instance.RedGamJeomCounts + match.RedAthletes.AthletesScore.GoldGamJeom);
        }
        #endregion

        #region 判定金点游戏

        /// <summary>
        /// 判定金点结果
        /// </summary>
        private void DeterMineGolden()
        {
            // The round configuration's IsTotalScore is copied onto the match configuration before
            // any reading, so both agree for the rest of this method.
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.IsTotalScore = MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore;
            NewGameConfig match = MatchRoundRuleDetermineContext.Instance.newMatchConfig;
            PointsRules rules = MatchRoundRuleDetermineContext.Instance.rulesPoints;
            int maxScore = Convert.ToInt32(rules.CellingScore);

            // [Changed 修改本局赛结果]
            if (Convert.ToInt32(match.BlueAthletes.AthletesScore.PunchScores)
                    == Convert.ToInt32(match.RedAthletes.AthletesScore.PunchScores))
            {
                // TryFindResource returns null when a key is missing, so the resources TieResult,
                // BlueWinResult and RedWinResult must exist or the ToString call will throw.
                PunchPointsResultLabel.Text = this.TryFindResource("TieResult").ToString();
                // [Changed 修改打击部位有效击中次数]
                int blueSc = MatchRoundRuleDetermineContext.Instance.GoldenBlueHitCount;
                int redSc = MatchRoundRuleDetermineContext.Instance.GoldenRedHitCount;
                if (blueSc == redSc)
                {
                    PssHitCountsResultLabel.Text = this.TryFindResource("TieResult").ToString();
                    // A total-score match breaks the tie by rounds won; any other match uses
                    // blueWinScores and redWinScores instead.
                    if (MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
                    {
                        if (blueWinRoundCount == redWinRoundCount)
                        {
                            WinRoundCountsResultLabel.Text = this.TryFindResource("TieResult").ToString();
                        }
                        else if (blueWinRoundCount > redWinRoundCount)
                        {
                            WinRoundCountsResultLabel.Text = this.TryFindResource("BlueWinResult").ToString();
                            // An early return ends the method here, so the GamJeom row is left
                            // unevaluated once rounds decide the result.
                            return;
                        }
                        else
                        {
                            WinRoundCountsResultLabel.Text = this.TryFindResource("RedWinResult").ToString();
                            return;
                        }
                    }
                    else
                    {
                        // Works the same way as the total-score branch above but compares the
                        // accumulated win scores. A difference also returns early.
                        if (blueWinScores == redWinScores)
                        {
                            WinRoundCountsResultLabel.Text = this.TryFindResource("TieResult").ToString();
                        }
                        else if (blueWinScores > redWinScores)
                        {
                            WinRoundCountsResultLabel.Text = this.TryFindResource("BlueWinResult").ToString();
                            return;
                        }
                        else
                        {
                            WinRoundCountsResultLabel.Text = this.TryFindResource("RedWinResult").ToString();
                            return;
                        }
                    }
                    // [Changed 修改总减点分判定结果]
                    if (Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.BlueGamJeomCounts
                            + match.BlueAthletes.AthletesScore.GamJeom) ==
                            Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.RedGamJeomCounts
                            + match.RedAthletes.AthletesScore.GamJeom))
                    {
                        // Reached only when punch scores, hits and the round or score comparison
                        // are all tied. Each side's total is the context GamJeom count plus the
                        // GamJeom stored in that athlete's score.
                        GamJeomResultLabel.Text = this.TryFindResource("TieResult").ToString();
                    }
                    else if (Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.BlueGamJeomCounts
                            + match.BlueAthletes.AthletesScore.GamJeom) >
                            Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.RedGamJeomCounts
                            + match.RedAthletes.AthletesScore.GamJeom))
                    {
                        GamJeomResultLabel.Text = this.TryFindResource("BlueWinResult").ToString();
                    }
                    else
                    {
                        GamJeomResultLabel.Text = this.TryFindResource("RedWinResult").ToString();
                    }
                }
                else if (blueSc > redSc)
                {
                    // A hit-count win settles the result, and the round and GamJeom rows keep
                    // their earlier text.
                    PssHitCountsResultLabel.Text = this.TryFindResource("BlueWinResult").ToString();
                }
                else
                {
                    PssHitCountsResultLabel.Text = this.TryFindResource("RedWinResult").ToString();
                }
            }
            else if (Convert.ToInt32(match.BlueAthletes.AthletesScore.PunchScores)
                    > Convert.ToInt32(match.RedAthletes.AthletesScore.PunchScores))
            {
                // A punch-score win settles the result at the first row, and no other result label
                // is written.
                PunchPointsResultLabel.Text = this.TryFindResource("BlueWinResult").ToString();
            }
            else
            {
                PunchPointsResultLabel.Text = this.TryFindResource("RedWinResult").ToString();
            }
        }
        #endregion

        #region 主界面医事停止
        /// <summary>
        /// Toggles the medical stop. The button's Content resource, KyeShi or EndKyeShi, is the
        /// state that decides whether this click starts or ends the stop, and the Content is
        /// swapped on each click.
        /// </summary>
        private void KyeShiButton_Click(object sender, RoutedEventArgs e)
        {
            // The sound plays on every click, before the state is checked, even when the Content
            // matches neither resource.
            DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.WhenKyongGoPath, true);
            //1、When the mouse is pressed on the competitor interface to judge the medical stop
            if (KyeShiButton.Content.ToString() == this.TryFindResource("KyeShi").ToString())
            {
                //Button status control
                KyeShi_ButtonControlStatus();
                // The Content is swapped only after KyeShi_ButtonControlStatus has run, because
                // that method chooses its branch from the current Content.
                KyeShiButton.SetResourceReference(ContentProperty, "EndKyeShi");
                TimerStatus(PssEnum.TimeType.IsKyeshi);
                //Kyeshi
                isMainInterfaceKyeShiStart = true;
                //update timer
                kyeshiMinute = Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.roundConfig.KyeShiMinute);
                // The countdown minutes and seconds are reloaded from the round configuration each
                // time a medical stop starts.
                kyeshiSecond = Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.roundConfig.KyeShiSecond);
                //强行切回计时
                wtUDPBroadcaseFlag = "INJURY_SHOW";
                // wtUDPBroadcaseFlag is set right before each SendInfoBroadcastToWTTVG call, so
                // here INJURY_SHOW is sent first and INJURY_TIME is sent after the UI and doctor
                // updates.
                pMainWindow.SendInfoBroadcastToWTTVG(null);
                //update ui
                updateKyeShiUI();
                //Doc
                updateDocShi();
                // Adds a KYE_SHI entry to the match log; RESUME is logged when the stop ends.
                matchPortPara.AddLogParameterToList("KYE_SHI", 0, 0, 0, 0, 0, 0, 0, "", false, 0);
                wtUDPBroadcaseFlag = "INJURY_TIME";
                pMainWindow.SendInfoBroadcastToWTTVG(null);
                // Within this file IsKyeshi is always written while holding _kyeshiStatus, in both
                // the start branch and the end branch.
                lock (_kyeshiStatus)
                {
                    IsKyeshi = true;
                }
            }
            //2、When you finish pressing the mouse on the competitor's interface for medical stop
            else if (KyeShiButton.Content.ToString() == this.TryFindResource("EndKyeShi").ToString())
            {
                // The YiBuMu element is hidden on ending only when doct is set.
                if (doct)
                {
                    YiBuMu.Visibility = Visibility.Hidden;
                }
                // Runs while the Content still reads EndKyeShi, so the end-of-stop button layout
                // is the one applied.
                KyeShi_ButtonControlStatus();
                KyeShiButton.SetResourceReference(ContentProperty, "KyeShi");
                //Kyeshi
                isMainInterfaceKyeShiStart = false;
                lock (_kyeshiStatus)
                {
                    IsKyeshi = false;
                }
                TimerStatus(PssEnum.TimeType.None);
                //restore timer
                if (StartGame)
                {
                    // The BTimeOut element is shown again only when the match has started.
                    BTimeOut.Visibility = Visibility.Visible;
                }
                else
                {
                    BTimeOut.Visibility = Visibility.Collapsed;
                }
                // Adds a RESUME entry to the log, then broadcasts INJURY_HIDE to clear the injury
                // display.
                matchPortPara.AddLogParameterToList("RESUME", 0, 0, 0, 0, 0, 0, 0, "", false, 0);
                wtUDPBroadcaseFlag = "INJURY_HIDE";
                pMainWindow.SendInfoBroadcastToWTTVG(null);
            }
            // Runs for both branches and for unmatched Content, so the button never keeps keyboard
            // focus after a click.
            KyeShiButton.Focusable = false;
        }

        /// <summary>
        /// KyeShiButton状态设置
        /// </summary>
        private void KyeShi_ButtonControlStatus()
        {
            // Dispatcher.Invoke runs the body synchronously on the UI thread, so the method can be
            // called from threads other than the UI thread.
            this.Dispatcher.Invoke(() =>
            {
                // Nothing changes when the Content matches neither the KyeShi nor the EndKyeShi
                // resource.
                if (KyeShiButton.Content.ToString() == this.TryFindResource("KyeShi").ToString())
                {
                    BTimeOut.Visibility = Visibility.Visible;
                    KyeShiButton.IsEnabled = true;
                    BlueReducePointButton.IsEnabled = true;
                    BlueAddPointButton.IsEnabled = true;
                    RedAddPointButton.IsEnabled = true;
                    RedReducePointButton.IsEnabled = true;
                    BtnDoubleGamJeomStatus(2);
                    equTestButton.IsEnabled = true;
                    if (blueVideoQuateButton.IsEnabled)
                    {
                        blueVideoQuateButton.IsEnabled = true;
                    }
                    refereeVideoQuateButton.IsEnabled = true;
                    if (redVideoQuateButton.IsEnabled)
                    {
                        redVideoQuateButton.IsEnabled = true;
                    }
                    if (StartGame)
                    {
                        StartGameButton.IsEnabled = false;
                        StopGameButton.IsEnabled = true;
                        FinalResultButton.IsEnabled = true;
                        Doctor.IsEnabled = true;
                        PointScoreButton.IsEnabled = true;
                        RecordCompetition.IsEnabled = true;
                        // NextRound stays disabled when the match is over or no round remains. For
                        // example, with Rounds 3 and golden point enabled the limit is 4, so
                        // currentRound 3 enables the button and currentRound 4 disables it.
                        if (IsMatchOver(MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore) ||
                           !(currentRound < Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.roundConfig.Rounds) +
                           (MatchRoundRuleDetermineContext.Instance.roundConfig.GoldenPointEnable ? 1 : 0)))
                        {
                            NextRoundButton.IsEnabled = false;
                        }
                        else
                        {
                            NextRoundButton.IsEnabled = true;
                        }
                    }
                    else
                    {
                        // Before the match starts, only Start and Doctor remain usable among the
                        // flow buttons.
                        StartGameButton.IsEnabled = true;
                        StopGameButton.IsEnabled = false;
                        FinalResultButton.IsEnabled = false;
                        Doctor.IsEnabled = true;
                        PointScoreButton.IsEnabled = false;
                        RecordCompetition.IsEnabled = false;
                        NextRoundButton.IsEnabled = false;
                    }
                }
                else if (KyeShiButton.Content.ToString() == this.TryFindResource("EndKyeShi").ToString())
                {
                    // Hides both the KyeShi element and the BTimeOut element and re-enables the
                    // scoring buttons.
                    BKyeShi.Visibility = Visibility.Collapsed;
                    BTimeOut.Visibility = Visibility.Collapsed;
                    equTestButton.IsEnabled = true;
                    BlueReducePointButton.IsEnabled = true;
                    BlueAddPointButton.IsEnabled = true;
                    RedAddPointButton.IsEnabled = true;
                    RedReducePointButton.IsEnabled = true;
                    BtnDoubleGamJeomStatus(2);
                    KyeShiButton.IsEnabled = true;
                    Doctor.IsEnabled = true;
                    if (StartGame)
                    {
                        // Once the match has started, Start, Stop and NextRound are all enabled
                        // together here, without the round-limit check used in the other branch.
                        NextRoundButton.IsEnabled = true;
                        StartGameButton.IsEnabled = true;
                        StopGameButton.IsEnabled = true;
                        FinalResultButton.IsEnabled = true;
                        PointScoreButton.IsEnabled = true;
                        RecordCompetition.IsEnabled = true;
                    }
                    else
                    {
                        NextRoundButton.IsEnabled = false;
                        StartGameButton.IsEnabled = true;
                        StopGameButton.IsEnabled = false;
                        FinalResultButton.IsEnabled = false;
                        PointScoreButton.IsEnabled = false;
                        RecordCompetition.IsEnabled = false;
                    }
                }
            });
        }

        /// <summary>
        /// Doctor状态设置
        /// </summary>
        private void DocShi_ButtonControlStatus()
        {
            // Locks the screen for a doctor stop: scoring, video review, equipment test, Start and
            // round flow are disabled, while KyeShi, Doctor and Stop stay usable.
            this.Dispatcher.Invoke(() =>
            {
                NextRoundButton.IsEnabled = false;
                PointScoreButton.IsEnabled = false;
                FinalResultButton.IsEnabled = false;
                KyeShiButton.IsEnabled = true;
                Doctor.IsEnabled = true;
                RecordCompetition.IsEnabled = false;
                BlueReducePointButton.IsEnabled = false;
                BlueAddPointButton.IsEnabled = false;
                RedAddPointButton.IsEnabled = false;
                RedReducePointButton.IsEnabled = false;
                equTestButton.IsEnabled = false;
                blueVideoQuateButton.IsEnabled = false;
                redVideoQuateButton.IsEnabled = false;
                StartGameButton.IsEnabled = false;
                StopGameButton.IsEnabled = true;
            });
        }
        #endregion

        /// <summary>
        /// Decides whether a blue point click scores through BlueAddPointButtonPQ(1) or only
        /// increments bluenext.
        /// </summary>
        private void BlueAddPointButton_Click(object sender, RoutedEventArgs e)
        {
            // During rest time in a match not decided by total score, the click first asks for
            // confirmation with a modal WarnDialog.
            if (MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore == false && IsResttime == true)
            {
                var wd = new UI.WarnDialog { Owner = this };
                // Nothing happens unless the dialog returns true; after that, num equal to 1
                // scores the point, and any other value increments bluenext.
                if (wd.ShowDialog() == true)
                {
                    if (wd.num == 1)
                    {
                        BlueAddPointButtonPQ(1);
                    }
                    else
                    {
                        bluenext++;
                    }
                }
            }
            else
            {
                // When the match has not started or the GamJeom round flag is off, the click only
                // increments bluenext and adds no point.
                if (StartGame == false || isStartMatchRoundForGamJeom == false)
                {
                    bluenext++;
                }
                else
                {
                    BlueAddPointButtonPQ(1);
                }
            }
        }
    }
}
