/*
 * Keeps the window's per-round scoring in step with the shared MatchRoundRuleDetermineContext
 * singleton: it snapshots each athlete's live AthletesScore into blueList/redList, redraws the
 * round result labels, and clears controls and per-round counters between rounds. The context's
 * newMatchConfig holds the live scores. Each list holds one snapshot per round at index
 * currentRound - 1, so currentRound must be 1-based. updatePerRoundResult only replaces a snapshot
 * that savePerRoundResult has already added, so the save has to run first for a round's winner to
 * reach its list entry. The InitMatchData_* methods add each side's gam-jeom count to the running
 * totals before zeroing the live score fields. The methods wrapped in Dispatcher.Invoke can be
 * called from worker threads; the others touch controls directly and need the UI thread.
 */
using System;
using System.Windows.Controls;
using SelreLin.MatchService;
using System.Windows;
using Newtonsoft.Json;
using SelreLin.Model.AppModel;
using SelreLin.Untiy.StateExt;

namespace SelreLin
{
    public partial class MainWindow : System.Windows.Window, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Sets the four double gam-jeom buttons from the setting, the clock fields and
        /// matchStatus. They are enabled only when the setting is not "0", the clock reads 0
        /// minutes and at most 10 seconds, and matchStatus is 2 or 3. For example, 0:08 with status
        /// 2 enables them, 0:08 with status 1 disables them, and 0:11 with any status disables
        /// them. A status other than 0 to 3 inside the window leaves the buttons as they were.
        /// </summary>
        private void BtnDoubleGamJeomStatus( int matchStatus )
        {
            // The comparison is an ordinal string check, so any value other than exactly "0",
            // including a null return, falls through to the clock and status rules.
            if (AppSettingHelper.GetSettingString("UseDoubleGamJeom") == "0")
            {
                BtnRemoveBlueDoubleGamJeom.IsEnabled = false;
                BtnAddBlueDoubleGamJeom.IsEnabled = false;
                BtnRemoveRedDoubleGamJeom.IsEnabled = false;
                BtnAddRedDoubleGamJeom.IsEnabled = false;
            }
            else
            {
                // gameSecond values 0 through 10 inclusive pass, and only while gameMinute is
                // exactly 0.
                if (gameMinute == 0 && gameSecond <= 10)
                {
                    // Statuses 0 and 1 both disable and 2 and 3 both enable. There is no final
                    // else, so an unlisted status changes nothing.
                    if (matchStatus == 0)
                    {
                        BtnRemoveBlueDoubleGamJeom.IsEnabled = false;
                        BtnAddBlueDoubleGamJeom.IsEnabled = false;
                        BtnRemoveRedDoubleGamJeom.IsEnabled = false;
                        BtnAddRedDoubleGamJeom.IsEnabled = false;
                    }
                    else if (matchStatus == 1)
                    {
                        BtnRemoveBlueDoubleGamJeom.IsEnabled = false;
                        BtnAddBlueDoubleGamJeom.IsEnabled = false;
                        BtnRemoveRedDoubleGamJeom.IsEnabled = false;
                        BtnAddRedDoubleGamJeom.IsEnabled = false;
                    }
                    else if (matchStatus == 2)
                    {
                        BtnRemoveBlueDoubleGamJeom.IsEnabled = true;
                        BtnAddBlueDoubleGamJeom.IsEnabled = true;
                        BtnRemoveRedDoubleGamJeom.IsEnabled = true;
                        BtnAddRedDoubleGamJeom.IsEnabled = true;
                    }
                    else if (matchStatus == 3)
                    {
                        BtnRemoveBlueDoubleGamJeom.IsEnabled = true;
                        BtnAddBlueDoubleGamJeom.IsEnabled = true;
                        BtnRemoveRedDoubleGamJeom.IsEnabled = true;
                        BtnAddRedDoubleGamJeom.IsEnabled = true;
                    }
                }
                else
                {
                    // Outside the ten-second window all four buttons are disabled whatever the
                    // status.
                    BtnRemoveBlueDoubleGamJeom.IsEnabled = false;
                    BtnAddBlueDoubleGamJeom.IsEnabled = false;
                    BtnRemoveRedDoubleGamJeom.IsEnabled = false;
                    BtnAddRedDoubleGamJeom.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Decides the round winner and files a snapshot of both live scores for the current round.
        /// Each list is handled in one of three ways. If Count is greater than currentRound,
        /// nothing is stored. If Count equals currentRound, the last entry is overwritten. If Count
        /// is smaller, a new entry is appended. Example with currentRound 2: Count 1 appends to
        /// index 1, Count 2 replaces index 1, Count 3 leaves the list alone. Appending lands at
        /// index currentRound - 1 only when Count was exactly currentRound - 1.
        /// </summary>
        private void savePerRoundResult()
        {
            int resultWinner = GetSuperiorityRoundWinner();
            // Both sides get the same winner value, so either stored snapshot records the round
            // outcome.
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.winner = resultWinner;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.winner = resultWinner;

            if (!(MatchRoundRuleDetermineContext.Instance.blueList.Count > this.currentRound))
            {
                if (MatchRoundRuleDetermineContext.Instance.blueList.Count == this.currentRound)
                {
                    // The serialize and deserialize round trip creates a separate AthletesScore
                    // object, so the later zeroing in InitMatchData_* does not change the stored
                    // round. Only members that Json.NET serializes are carried into the copy.
                    MatchRoundRuleDetermineContext.Instance.blueList[currentRound - 1] = JsonConvert.DeserializeObject<AthletesScore>(JsonConvert.SerializeObject(MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore));
                }
                else
                {
                    MatchRoundRuleDetermineContext.Instance.blueList.Add(JsonConvert.DeserializeObject<AthletesScore>(JsonConvert.SerializeObject(MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore)));
                }
            }

            // Red is checked against its own Count, independently of blue, so the two lists can
            // end up with different lengths.
            if (!(MatchRoundRuleDetermineContext.Instance.redList.Count > this.currentRound))
            {
                if (MatchRoundRuleDetermineContext.Instance.redList.Count == this.currentRound)
                {
                    MatchRoundRuleDetermineContext.Instance.redList[currentRound - 1] = JsonConvert.DeserializeObject<AthletesScore>(JsonConvert.SerializeObject(MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore));
                }
                else
                {
                    MatchRoundRuleDetermineContext.Instance.redList.Add(JsonConvert.DeserializeObject<AthletesScore>(JsonConvert.SerializeObject(MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore)));
                }
            }
        }

        /// <summary>
        /// Runs synchronously on the UI thread and picks the round-1, round-2 or round-3 winner
        /// labels and score text blocks from currentRound. The round scores come from
        /// CountBlueOrRedScoreOnScoreboardByChosenGamJeomCondition. It then writes winner_prev into
        /// the live scores and into this round's snapshot, shows the winner label, and refreshes
        /// the round-win totals. Unlike savePerRoundResult, it never appends to the lists.
        /// </summary>
        private void updatePerRoundResult()
        {
            // The labels are declared outside the lambda so the branches can assign them and the
            // later steps can use them.
            System.Windows.Controls.Border rd_win = null;
            System.Windows.Controls.Border bl_win = null;
            // Invoke blocks the caller until the lambda has run on the UI thread, so everything
            // below has finished when the method returns.
            Dispatcher.Invoke(() =>
            {
                if (currentRound == 1)
                {
                    bl_win = this.lblbluerR1win;
                    rd_win = this.lblredrR1win;

                    this.lblblueR1Score.Text = CountBlueOrRedScoreOnScoreboardByChosenGamJeomCondition("blue").ToString();
                    this.lblredR1Score.Text = CountBlueOrRedScoreOnScoreboardByChosenGamJeomCondition("red").ToString();
                }
                else if (currentRound == 2)
                {
                    bl_win = this.lblbluerR2win;
                    rd_win = this.lblredrR2win;

                    this.lblblueR2Score.Text = CountBlueOrRedScoreOnScoreboardByChosenGamJeomCondition("blue").ToString();
                    this.lblredR2Score.Text = CountBlueOrRedScoreOnScoreboardByChosenGamJeomCondition("red").ToString();
                }
                else if (currentRound == 3)
                {
                    bl_win = this.lblbluerR3win;
                    rd_win = this.lblredrR3win;

                    this.lblblueR3Score.Text = CountBlueOrRedScoreOnScoreboardByChosenGamJeomCondition("blue").ToString();
                    this.lblredR3Score.Text = CountBlueOrRedScoreOnScoreboardByChosenGamJeomCondition("red").ToString();
                }

                // For a currentRound outside 1 to 3 both labels stay null. This return then leaves
                // the lambda before the context, the snapshots or any label is touched.
                if (bl_win == null || rd_win == null) return;

                //win 정보 저장
                MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.winner = winner_prev;
                MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.winner = winner_prev;

                // Only an entry already added for this round is refreshed. If savePerRoundResult
                // has not run for this round, winner_prev stays in the live objects only.
                if (MatchRoundRuleDetermineContext.Instance.blueList.Count == this.currentRound)
                {
                    MatchRoundRuleDetermineContext.Instance.blueList[currentRound - 1] = JsonConvert.DeserializeObject<AthletesScore>(JsonConvert.SerializeObject(MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore));
                }

                if (MatchRoundRuleDetermineContext.Instance.redList.Count == this.currentRound)
                {
                    MatchRoundRuleDetermineContext.Instance.redList[currentRound - 1] = JsonConvert.DeserializeObject<AthletesScore>(JsonConvert.SerializeObject(MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore));
                }

                // Both labels are hidden first so a changed result does not leave the previous
                // winner's label showing.
                bl_win.Visibility = Visibility.Hidden;
                rd_win.Visibility = Visibility.Hidden;

                //승패가 나온 경우 승자 라운드 라벨 표시해주자
                if (winner_prev == 1) // 'blue'
                {
                    bl_win.Visibility = Visibility.Visible;
                }
                else if (winner_prev == 2) // 'red'
                {
                    rd_win.Visibility = Visibility.Visible;
                }

                //현재 승리 횟수를 표시해주자
                lblblueCurrentScore.Text = blueWinRoundCount.ToString();
                // Both totals are rewritten even when winner_prev is neither 1 nor 2 and no round
                // label is shown.
                lblredCurrentScore.Text = redWinRoundCount.ToString();
            });
        }

        /// <summary>
        /// Resets score text, point lists and near-hit indicators for a new round. It touches
        /// controls without the Dispatcher, so it must be called on the UI thread. The gam-jeom
        /// labels are filled from the context instead of zero; which field is used depends on
        /// roundConfig.IsTotalScore.
        /// </summary>
        private void InitInMatchControlStatus()
        {

            blueScoreLabel.Text = 0.ToString();
            redScoreLabel.Text = 0.ToString();
            BlueAddScoreListView.Items.Clear();
            RedAddScoreListView.Items.Clear();

            if (MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore == true)
            {
                // The labels are crossed: the blue label takes the red athlete's value and the red
                // label the blue one's. IsTotalScore chooses GamJeomCount; otherwise the per-round
                // GamJeom is used.
                BlueGamJeomLabel.Content = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeomCount;
                RedGamJeomLabel.Content = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeomCount;
            }
            else
            {
                BlueGamJeomLabel.Content = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeom;
                RedGamJeomLabel.Content = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeom;
            }

            // The foreach casts each element to TextBlock, so every entry in blueBorderList and
            // redBorderList must be a TextBlock or the loop throws InvalidCastException.
            foreach (TextBlock item in blueBorderList)
            {
                item.Visibility = System.Windows.Visibility.Collapsed;
            }
            blueNearHitLevelLabel.Text = Convert.ToString(0);

            foreach (TextBlock item in redBorderList)
            {
                item.Visibility = System.Windows.Visibility.Collapsed;
            }
            redNearHitLevelLabel.Text = Convert.ToString(0);
        }

        /// <summary>
        /// Closes out a round for this mode. TypeWinScores runs first, then each side's
        /// GamJeomCount is added to the context totals, then the per-round scoring fields of both
        /// athletes are zeroed. Example: BlueGamJeomCounts 1 plus a live GamJeomCount of 2 gives 3.
        /// GamJeomCount, ThreeRoundCount and winner are not cleared here, so calling the method
        /// twice without changing GamJeomCount adds it twice.
        /// </summary>
        private void InitMatchData_WinByThree()
        {
            // Called before any field is zeroed, so whatever it reads from the live scores still
            // holds this round's values.
            TypeWinScores();

            MatchRoundRuleDetermineContext.Instance.BlueGamJeomCounts += MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeomCount;
            MatchRoundRuleDetermineContext.Instance.RedGamJeomCounts += MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeomCount;

            // The same sixteen fields are cleared for blue and then for red, ending with GamJeom,
            // GoldGamJeom and HitCount.
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.BodyScores = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.BodyTechSocres = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.HeadScores = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.HeadTechScores = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.LeftFootScores_Body = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.LeftFootScores_Head = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.LeftFootTechScores_Body = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.LeftFootTechScores_Head = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.PunchScores = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.RightFootScores_Body = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.RightFootScores_Head = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.RightFootTechScores_Body = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.RightFootTechScores_Head = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeom = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GoldGamJeom = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.HitCount = 0;

            MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.BodyScores = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.BodyTechSocres = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.HeadScores = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.HeadTechScores = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.LeftFootScores_Body = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.LeftFootScores_Head = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.LeftFootTechScores_Body = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.LeftFootTechScores_Head = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.PunchScores = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.RightFootScores_Body = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.RightFootScores_Head = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.RightFootTechScores_Body = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.RightFootTechScores_Head = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeom = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GoldGamJeom = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.HitCount = 0;
        }

        /// <summary>
        /// Same sequence as InitMatchData_WinByThree, with one addition: each live score's ToInt()
        /// result is saved into ThreeRoundCount before its fields are cleared. Unlike that method,
        /// HitCount is left as it is.
        /// </summary>
        private void InitMatchData_JMatch()
        {
            TypeWinScores();

            MatchRoundRuleDetermineContext.Instance.BlueGamJeomCounts += MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeomCount;
            MatchRoundRuleDetermineContext.Instance.RedGamJeomCounts += MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeomCount;

            // ToInt() is evaluated before any field on this object is zeroed, so moving the resets
            // above this line would change what ThreeRoundCount receives.
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ThreeRoundCount = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToInt();
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.BodyScores = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.BodyTechSocres = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeom = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.HeadScores = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.HeadTechScores = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.LeftFootScores_Body = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.LeftFootScores_Head = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.LeftFootTechScores_Body = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.LeftFootTechScores_Head = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.PunchScores = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.RightFootScores_Body = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.RightFootScores_Head = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.RightFootTechScores_Body = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.RightFootTechScores_Head = 0;
            // GoldGamJeom is the last field cleared for blue; HitCount keeps its value into the
            // next round.
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GoldGamJeom = 0;

            // Red repeats the same order: ThreeRoundCount is captured first, then fields are
            // zeroed.
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ThreeRoundCount = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToInt();
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.BodyScores = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.BodyTechSocres = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeom = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.HeadScores = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.HeadTechScores = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.LeftFootScores_Body = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.LeftFootScores_Head = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.LeftFootTechScores_Body = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.LeftFootTechScores_Head = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.PunchScores = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.RightFootScores_Body = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.RightFootScores_Head = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.RightFootTechScores_Body = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.RightFootTechScores_Head = 0;
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GoldGamJeom = 0;
        }

        /// <summary>
        /// Resets the scoreboard through the Dispatcher so a worker thread can call it. Unlike
        /// InitInMatchControlStatus, it sets both gam-jeom labels to 0 instead of reading the
        /// context. It also writes "G" into the round label.
        /// </summary>
        private void InitAllControl_JMatch_OtherThread()
        {
            Dispatcher.Invoke(() =>
            {
                blueScoreLabel.Text = 0.ToString();
                redScoreLabel.Text = 0.ToString();
                RoundsLabel.Text = "G";
                BlueAddScoreListView.Items.Clear();
                RedAddScoreListView.Items.Clear();
                // Literal zeros here, so any gam-jeom count still held in the context is not shown
                // after this reset.
                BlueGamJeomLabel.Content = 0;
                RedGamJeomLabel.Content = 0;

                foreach (TextBlock item in blueBorderList)
                {
                    item.Visibility = System.Windows.Visibility.Collapsed;
                }

                foreach (TextBlock item in redBorderList)
                {
                    item.Visibility = System.Windows.Visibility.Collapsed;
                }

                // Near-hit levels are reset together with the border indicators they sit beside.
                blueNearHitLevelLabel.Text = Convert.ToString(0);
                redNearHitLevelLabel.Text = Convert.ToString(0);
            });
        }


        /// <summary>
        /// A narrower reset than InitAllControl_JMatch_OtherThread. It clears only the point lists,
        /// border indicators and near-hit levels on the UI thread. Score text, gam-jeom labels and
        /// the round label are left as they are.
        /// </summary>
        private void InitPointListView()
        {
            Dispatcher.Invoke(() =>
            {
                // Clearing Items directly requires that neither list view has an ItemsSource
                // bound; WPF throws if Items is changed while one is set.
                BlueAddScoreListView.Items.Clear();
                RedAddScoreListView.Items.Clear();

                foreach (TextBlock item in blueBorderList)
                {
                    item.Visibility = System.Windows.Visibility.Collapsed;
                }

                foreach (TextBlock item in redBorderList)
                {
                    item.Visibility = System.Windows.Visibility.Collapsed;
                }

                blueNearHitLevelLabel.Text = Convert.ToString(0);
                redNearHitLevelLabel.Text = Convert.ToString(0);
            });
        }
    }

}
