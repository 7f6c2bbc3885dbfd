/*
 * Fills and shows the round-result overlay for the round that just ended, using a RoundResultArg
 * that carries blue and red tallies. The overlay's labels, winner name and flag are copied from
 * controls already on the main window. One row then shows the first scoring category where the two
 * sides differ, chosen by a fixed order of comparisons.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using SelreLin.Untiy.StateExt;
using SelreLin.Model;

namespace SelreLin
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Must run on the UI thread because it writes WPF controls directly; it only fills and
        /// shows the overlay and leaves hiding it to other code.
        /// </summary>
        private void CountRoundSup(RoundResultArg roundResultArg)
        {
            // The backdrop and the panel are both made visible so the panel shows over a dimmed
            // window.
            BBackdrop.Visibility = Visibility.Visible;
            GRoundSup.Visibility = Visibility.Visible;
            TbContest.Text = matchPhaseLabel.Text;
            TbRoundSupRoundNum.Text = currentRound.ToString();
            // Win 1 selects blue and Win 2 selects red; any other value leaves the previous winner
            // colour, name, country and flag in place.
            if (roundResultArg.Win == 1)
            {
                BRoundSupWinnerBg.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1500ff"));
                TbRoundSupWinnerByLabel.Text = blueNameLabel.Text;
                TbRoundSupWinnerCountry.Text = MatchRoundRuleDetermineContext.Instance.temp_BlueAthletes.FlagName;
                IRoundSupWinnerNationalFlag.Source = blueFlagImage.Source;
            }
            else if (roundResultArg.Win == 2)
            {
                BRoundSupWinnerBg.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ff0000"));
                TbRoundSupWinnerByLabel.Text = redNameLabel.Text;
                TbRoundSupWinnerCountry.Text = MatchRoundRuleDetermineContext.Instance.temp_RedAthletes.FlagName;
                IRoundSupWinnerNationalFlag.Source = redFlagImage.Source;
            }
            // The turning counts are always shown for both sides, whatever row is chosen below.
            TbRoundSupBlueTurningOrSpinning.Text = roundResultArg.Blue.XuanZhuan.ToString();
            TbRoundSupRedTurningOrSpinning.Text = roundResultArg.Red.XuanZhuan.ToString();

            // Each "greater or less" test is an inequality check. If the turning counts differ,
            // the tech row shows Gam-jeom counts, not turning counts.
            if (roundResultArg.Blue.XuanZhuan > roundResultArg.Red.XuanZhuan || roundResultArg.Blue.XuanZhuan < roundResultArg.Red.XuanZhuan)
            {
                TbRoundSupBlueTech.Text = roundResultArg.Blue.Gamo.ToString() + " - " + TryFindResource("Gam-JeomAbbreviation").ToString();
                TbRoundSupRedTech.Text = roundResultArg.Red.Gamo.ToString() + " - " + TryFindResource("Gam-JeomAbbreviation").ToString();
            }
            else
            {
                // Head counts are checked only when the turning counts tie.
                if (roundResultArg.Blue.Three > roundResultArg.Red.Three || roundResultArg.Blue.Three < roundResultArg.Red.Three)
                {
                    TbRoundSupBlueTech.Text = roundResultArg.Blue.Three.ToString() + " - " + TryFindResource("HeadAbbreviation").ToString();
                    TbRoundSupRedTech.Text = roundResultArg.Red.Three.ToString() + " - " + TryFindResource("HeadAbbreviation").ToString();
                }
                else
                {
                    // Example: turning 2 vs 2 and head 1 vs 1, then body 3 vs 2, gives "3 - " and
                    // "2 - " with the body abbreviation.
                    if (roundResultArg.Blue.Two > roundResultArg.Red.Two || roundResultArg.Blue.Two < roundResultArg.Red.Two)
                    {
                        TbRoundSupBlueTech.Text = roundResultArg.Blue.Two.ToString() + " - " + TryFindResource("BodyAbbreviation").ToString();
                        TbRoundSupRedTech.Text = roundResultArg.Red.Two.ToString() + " - " + TryFindResource("BodyAbbreviation").ToString();
                    }
                    else
                    {
                        // Punch counts are the last scoring tie-break before Gam-jeom.
                        if (roundResultArg.Blue.One > roundResultArg.Red.One || roundResultArg.Blue.One < roundResultArg.Red.One)
                        {
                            TbRoundSupBlueTech.Text = roundResultArg.Blue.One.ToString() + " - " + TryFindResource("PunchAbbreviation").ToString();
                            TbRoundSupRedTech.Text = roundResultArg.Red.One.ToString() + " - " + TryFindResource("PunchAbbreviation").ToString();
                        }
                        else
                        {
                            // Reached only when turning, head, body and punch counts all tie.
                            if (roundResultArg.Blue.Gamo > roundResultArg.Red.Gamo || roundResultArg.Blue.Gamo < roundResultArg.Red.Gamo)
                            {
                                TbRoundSupBlueTech.Text = roundResultArg.Blue.Gamo.ToString() + " - " + TryFindResource("Gam-JeomAbbreviation").ToString();
                                TbRoundSupRedTech.Text = roundResultArg.Red.Gamo.ToString() + " - " + TryFindResource("Gam-JeomAbbreviation").ToString();
                            }
                            else
                            {
                                // Here the Gam-jeom counts are equal, so writing red's value into
                                // blue's box and blue's into red's shows the same number in both.
                                TbRoundSupBlueTech.Text = roundResultArg.Red.Gamo.ToString() + " - " + TryFindResource("Gam-JeomAbbreviation").ToString();
                                TbRoundSupRedTech.Text = roundResultArg.Blue.Gamo.ToString() + " - " + TryFindResource("Gam-JeomAbbreviation").ToString();
                            }
                        }
                    }
                }
            }
            // Hit counts are shown for both sides whichever branch ran above.
            TbRoundSupBlueHits.Text = roundResultArg.Blue.Hit.ToString();
            TbRoundSupRedHits.Text = roundResultArg.Red.Hit.ToString();
        }
    }
}
