/*
 * A dialog that shows both sides' round counters from a RoundResultArg and picks a round winner.
 * The constructor resolves services from the Unity container, applies the language setting, then
 * fills the labels and chooses a winner by comparing the counters level by level. The selection
 * methods set Win (1 blue, 2 red, 0 tie), temp_winner and the highlighted button, whether they are
 * called from code or from a click. Confirming or closing succeeds only when Win is 1 or 2. That
 * copies Win into MainWindow.PQWin and sets DialogResult to true. A tie shows a message and keeps
 * the window open.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Practices.Unity;
using SelreLin.Untiy.StateExt;
using SelreLin.Untiy.UtilsExt;
using System.IO.Ports;
using SelreLin.Untiy.EventExt;
using SelreLin.IMatchService;
using SelreLin.Untiy.LogExt;
using System.Windows.Threading;
using SelreLin.Data.Core.IDataService;
using SelreLin.Model.AppModel;
using SelreLin.Model;
using SelreLin.Untiy;
namespace SelreLin.UI
{
    public partial class RoundTieWindow : DMSkin.DMSkinWindow
    {
        /// <summary>
        /// Event with the SendRoundResultToMainWindow signature declared below.
        /// </summary>
        public event SendRoundResultToMainWindow sendRoundResultToMainWindow;


        /// <summary>
        /// This service and the two below are resolved from the container in the constructor.
        /// </summary>
        IMatchResultService matchResultService;

        IPersonalMatchResult personalMatchResult;

        IMatchPortPara matchPortPara;


        public delegate void SendRoundResultToMainWindow(object sender, MyEventArgs e);



        /// <summary>
        /// Localized text of the current choice, taken from the "Blue", "Red" or "TieResult"
        /// resource by the selection methods.
        /// </summary>
        public string temp_winner = "";
        public string temp_winby = "";

        IUnityContainer _container;
        /// <summary>
        /// 获胜racer
        /// </summary>
        public int Win { get; set; }

        Task t;
        /// <summary>
        /// Any exception during setup is logged and swallowed, so a failing Resolve skips the later
        /// steps and leaves the labels unfilled.
        /// </summary>
        public RoundTieWindow(IUnityContainer container,RoundResultArg resultArg)
        {
            try
            {
                // Must run first, because every later step touches named controls from the XAML.
                InitializeComponent();

                matchResultService = container.Resolve<IMatchResultService>();
                //获得个人历史成绩逻辑层接口
                personalMatchResult = container.Resolve<IPersonalMatchResult>();
                //获得串口参数接口
                matchPortPara = container.Resolve<IMatchPortPara>();
                _container = container;
                // Applies the language named by the "CurrentLanguage" setting to this window.
                SelreLin.Untiy.UtilsExt.IOUtils.SetLanguage(IOUtils.GetVaule("CurrentLanguage"), this);

                //回合比赛分数
                DetermineWinnerAndWinBy(resultArg);

                InitButtonColor();
                this.Closing += MatchResultWindow_Closing;
            }
            catch (Exception es)
            {
                Log.Error(MatchException.GetError(es));
            }

        }

        private void DetermineWinnerAndWinBy(RoundResultArg resultArg)
        {
            //是否小分
            MatchRoundRuleDetermineContext.Instance.newMatchConfig.IsTotalScore = MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore;

            NewGameConfig newMatchConfig = MatchRoundRuleDetermineContext.Instance.newMatchConfig;
            PointsRules rulesPoints = MatchRoundRuleDetermineContext.Instance.rulesPoints;

            // Preselects from resultArg.Win (1 blue, 2 red, anything else tie). Every branch of
            // the comparison cascade below also ends in a selection call, so this choice is
            // replaced whenever the method runs to the end.
            if (resultArg.Win == 1)
            {
                BlueWin_Click();
            }
            else if (resultArg.Win == 2)
            {
                RedWinButton_Click();
            }
            else
            {
                TieWinButton_Click();
            }


            #region 常规计数器

            // Fills the blue row of counters with blue values, except the fourth label, which
            // shows the red value.
            PunchPointsBlueLabel.Text = resultArg.Blue.XuanZhuan.ToString() ;
            
            PssHitCountsBlueLabel.Text = resultArg.Blue.Three.ToString();
            WinRoundCountsBlueLabel.Text = resultArg.Blue.Two.ToString();

            GamJeomBlueLabel.Text = resultArg.Blue.One.ToString();
            //主办要求：蓝1上面的减点比分显示在对方计数器，把上轮次胜者中的 红蓝字母交换就可以解决这个问题
            bluelablea4.Text = resultArg.Red.Gamo.ToString();
            
            bluelablea5.Text = resultArg.Blue.Hit.ToString();
            #endregion
            #region 红

            PunchPointsRedLabel.Text = resultArg.Red.XuanZhuan.ToString();
            PssHitCountsRedLabel.Text = resultArg.Red.Three.ToString();
            WinRoundCountsRedLabel.Text = resultArg.Red.Two.ToString();

            GamJeomRedLabel.Text = resultArg.Red.One.ToString();
            // Mirrors the blue row: the red row's fourth label shows Blue.Gamo. The cascade below
            // still compares Blue.Gamo with Red.Gamo directly.
            redable4.Text = resultArg.Blue.Gamo.ToString();
            redlable5.Text = resultArg.Red.Hit.ToString();
            #endregion
            // Only this result label is cleared up front. The other result labels are written only
            // when the cascade reaches their level.
            PunchPointsResultLabel.Text = "";

            // TryFindResource returns null for a missing key, which would leave the result label
            // empty.
            var BlueWinResult = this.TryFindResource("TieDialog_BlueWinResult") as string;
            var RedWinResult = this.TryFindResource("TieDialog_RedWinResult") as string;
            var TieResult = this.TryFindResource("TieDialog_TIE") as string;

            {
                // Compares counters in a fixed priority order: XuanZhuan, Three, Two, One, Gamo,
                // Hit. At each level the higher value wins and lower levels are not examined.
                // Example: XuanZhuan 2 vs 2 clears its label and descends, then Three 1 vs 3 shows
                // RedWinResult in PssHitCountsResultLabel and selects red.
                if (resultArg.Blue.XuanZhuan > resultArg.Red.XuanZhuan)
                {
                    PunchPointsResultLabel.Text = BlueWinResult;
                    BlueWin_Click();
                }
                else if (resultArg.Blue.XuanZhuan < resultArg.Red.XuanZhuan)
                {
                    PunchPointsResultLabel.Text = RedWinResult;
                    RedWinButton_Click();
                }
                else
                {
                    PunchPointsResultLabel.Text = "";
                    if (resultArg.Blue.Three > resultArg.Red.Three)
                    {
                        PssHitCountsResultLabel.Text = BlueWinResult;

                        BlueWin_Click();
                    }
                    else if (resultArg.Blue.Three < resultArg.Red.Three)
                    {
                        PssHitCountsResultLabel.Text = RedWinResult;

                        RedWinButton_Click();
                    }
                    else
                    {
                        PssHitCountsResultLabel.Text = "";
                        if (resultArg.Blue.Two > resultArg.Red.Two)
                        {
                            WinRoundCountsResultLabel.Text = BlueWinResult;

                            BlueWin_Click();
                        }
                        else if (resultArg.Blue.Two < resultArg.Red.Two)
                        {
                            WinRoundCountsResultLabel.Text = RedWinResult;

                            RedWinButton_Click();
                        }
                        else
                        {
                            WinRoundCountsResultLabel.Text = "";
                            if (resultArg.Blue.One > resultArg.Red.One)
                            {
                                GamJeomResultLabel.Text = BlueWinResult;
                                BlueWin_Click();
                            }
                            else if (resultArg.Blue.One < resultArg.Red.One)
                            {
                                GamJeomResultLabel.Text = RedWinResult;
                                RedWinButton_Click();
                            }
                            else
                            {
                                GamJeomResultLabel.Text = "";
                                if (resultArg.Blue.Gamo > resultArg.Red.Gamo)
                                {
                                    roundresult5.Text = BlueWinResult;
                                    BlueWin_Click();
                                }
                                else if (resultArg.Blue.Gamo < resultArg.Red.Gamo)
                                {
                                    roundresult5.Text = RedWinResult;
                                    RedWinButton_Click();
                                }
                                else
                                {
                                    roundresult5.Text = "";
                                    if (resultArg.Blue.Hit > resultArg.Red.Hit)
                                    {
                                        roundresult6.Text = BlueWinResult;

                                        BlueWin_Click();
                                    }
                                    else if (resultArg.Blue.Hit < resultArg.Red.Hit)
                                    {
                                        roundresult6.Text = RedWinResult;
                                        RedWinButton_Click();
                                    }
                                    else
                                    {
                                        // Only when all six counters are equal does the dialog end
                                        // in a tie. The confirm step refuses a tie, so the
                                        // operator must then pick a winner by hand.
                                        roundresult6.Text = TieResult;
                                        TieWinButton_Click();
                                    }

                                }
                            }
                        }
                    }
                }
            }





        }

        private void MatchResultWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        /// <summary>
        /// Resets the three choice buttons to white so that only the button highlighted next stays
        /// colored.
        /// </summary>
        private void InitWinnerButtonBackground()
        {
            this.BlueWinButton1.Background = new SolidColorBrush(Colors.White);//WHITE
            this.BlueWinButton1.Foreground = new SolidColorBrush(Colors.Black);
            this.RedWinButton1.Background = new SolidColorBrush(Colors.White);
            this.RedWinButton1.Foreground = new SolidColorBrush(Colors.Black);
            this.TieWinButton1.Background = new SolidColorBrush(Colors.White);
        }

        /// <summary>
        /// Returns null if the image cannot be loaded, after logging the error. The two methods
        /// below behave the same way.
        /// </summary>
        private ImageBrush BlueSelectBackground()
        {
            ImageBrush ib = null;
            try
            {
                ib = new ImageBrush()
                {
                    ImageSource = new BitmapImage(new Uri("Images/result_blue-click.png", UriKind.Relative))
                };

            }
            catch (Exception ec)
            {
                Log.Error(MatchException.GetError(ec));
            }

            return ib;
        }

        private ImageBrush RedSelectBackground()
        {
            ImageBrush ib = null;
            try
            {
                ib = new ImageBrush()
                {
                    ImageSource = new BitmapImage(new Uri("Images/result_red-click.png", UriKind.Relative))
                };
            }

            catch (Exception ec)
            {
                Log.Error(MatchException.GetError(ec));
            }
            return ib;
        }

        private ImageBrush TieSelectBackground()
        {
            ImageBrush ib = null;
            try
            {
                ib = new ImageBrush()
                {
                    ImageSource = new BitmapImage(new Uri("Images/result_Btn-Click.png", UriKind.Relative))
                };
            }

            catch (Exception ec)
            {
                Log.Error(MatchException.GetError(ec));
            }
            return ib;
        }

        /// <summary>
        /// Operator click with the same effect as the no-argument overload. It resets all buttons
        /// first, then highlights blue.
        /// </summary>
        private void BlueWin_Click(object sender, RoutedEventArgs e)
        {
            InitWinnerButtonBackground();

            // ToString on a missing resource key would throw, because TryFindResource returns
            // null.
            temp_winner = TryFindResource("Blue").ToString();

            this.BlueWinButton1.Background = new SolidColorBrush(Colors.Blue);
            this.BlueWinButton1.Foreground = new SolidColorBrush(Colors.White);

            Win = 1;
            WinByButtonStatus(true);
        }
        public void BlueWin_Click()
        {
            InitWinnerButtonBackground();
            Win = 1;
            temp_winner = TryFindResource("Blue").ToString();
            this.BlueWinButton1.Background = new SolidColorBrush(Colors.Blue);
            this.BlueWinButton1.Foreground = new SolidColorBrush(Colors.White);
            WinByButtonStatus(true);
        }
        /// <summary>
        /// Win 0 marks a tie, which QUEDING_Click and Tie_Closing reject.
        /// </summary>
        private void TieWinButton_Click()
        {
            Win = 0;

            InitWinnerButtonBackground();

            temp_winner = TryFindResource("TieResult").ToString();
            TieWinButton1.Background = new SolidColorBrush(Colors.Yellow);
            WinByButtonStatus(true);
        }
        private void TieWinButton_Click(object sender, RoutedEventArgs e)
        {

            Win = 0;

            InitWinnerButtonBackground();

            temp_winner = TryFindResource("TieResult").ToString();
            TieWinButton1.Background = new SolidColorBrush(Colors.Yellow);
            WinByButtonStatus(true);
        }




        /// <summary>
        /// Operator click with the same effect as the no-argument RedWinButton_Click.
        /// </summary>
        private void RedWinButton_Click(object sender, RoutedEventArgs e)
        {
            Win = 2;
            InitWinnerButtonBackground();

            this.RedWinButton1.Background = new SolidColorBrush(Colors.Red);
            this.RedWinButton1.Foreground = new SolidColorBrush(Colors.White);

            temp_winner = TryFindResource("Red").ToString();

            WinByButtonStatus(true);
        }


        private void WinByButtonStatus(bool status)
        {
        }

        private void RedWinButton_Click()
        {
            Win = 2;
            InitWinnerButtonBackground();

            this.RedWinButton1.Background = new SolidColorBrush(Colors.Red);
            this.RedWinButton1.Foreground = new SolidColorBrush(Colors.White);

            temp_winner = TryFindResource("Red").ToString();
            WinByButtonStatus(true);
        }



        /// <summary>
        /// 初始化按钮颜色
        /// </summary>
        private void InitButtonColor()
        {

            try
            {
            }
            catch (Exception ec)
            {
                Log.Info(MatchException.GetError(ec));
            }
        }

        /// <summary>
        /// Copies match identity and round timings into prevMatch slots 0 to 10 of the shared
        /// context, so the array needs at least 11 entries. Times are built as minute + ":" +
        /// seconds padded to two digits. For example, RoundMinute "2" and RoundSecond "5" become
        /// "2:05".
        /// </summary>
        private void SaveToPrevMatch()
        {
            MatchRoundRuleDetermineContext.Instance.prevMatch[0] = MatchRoundRuleDetermineContext.Instance.newMatchConfig.MatchNumber;
            MatchRoundRuleDetermineContext.Instance.prevMatch[1] = MatchRoundRuleDetermineContext.Instance.newMatchConfig.Phase;
            MatchRoundRuleDetermineContext.Instance.prevMatch[2] = MatchRoundRuleDetermineContext.Instance.newMatchConfig.Contest;
            MatchRoundRuleDetermineContext.Instance.prevMatch[3] = MatchRoundRuleDetermineContext.Instance.newMatchConfig.WeightDivision;
            // Slots 4 and 5 hold the blue and red athlete names, in that order.
            MatchRoundRuleDetermineContext.Instance.prevMatch[4] = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesName;
            MatchRoundRuleDetermineContext.Instance.prevMatch[5] = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesName;
            MatchRoundRuleDetermineContext.Instance.prevMatch[6] = MatchRoundRuleDetermineContext.Instance.roundConfig.Rounds;
            MatchRoundRuleDetermineContext.Instance.prevMatch[7] = MatchRoundRuleDetermineContext.Instance.roundConfig.RoundMinute + ":"
                + MatchRoundRuleDetermineContext.Instance.roundConfig.RoundSecond.PadLeft(2, '0');
            MatchRoundRuleDetermineContext.Instance.prevMatch[8] = MatchRoundRuleDetermineContext.Instance.roundConfig.KyeShiMinute + ":"
                + MatchRoundRuleDetermineContext.Instance.roundConfig.KyeShiSecond.PadLeft(2, '0');
            MatchRoundRuleDetermineContext.Instance.prevMatch[9] = MatchRoundRuleDetermineContext.Instance.roundConfig.RestMinute + ":"
                + MatchRoundRuleDetermineContext.Instance.roundConfig.RestSecond.PadLeft(2, '0');
            MatchRoundRuleDetermineContext.Instance.prevMatch[10] = MatchRoundRuleDetermineContext.Instance.roundConfig.GoldenPointMinute + ":"
                + MatchRoundRuleDetermineContext.Instance.roundConfig.GoldenPointSecond.PadLeft(2, '0');
        }



        /// <summary>
        /// Accepts only a decisive result. PQWin is static, so it is set before DialogResult closes
        /// the window and is read by MainWindow afterwards. Setting DialogResult requires the
        /// window to have been opened with ShowDialog.
        /// </summary>
        private void QUEDING_Click(object sender, RoutedEventArgs e)
        {
            if (Win == 1 || Win == 2)
            {
                MainWindow.PQWin = Win; //为了修正状态机
                this.DialogResult = true;
            }
            else
            {
                // With a tie, the message is shown and the window stays open.
                MessageBox.Show(TryFindResource("TieDialog_Judge").ToString());
            }
        }


        /// <summary>
        /// Applies the same rule as QUEDING_Click when the window is closing. Cancelling the close
        /// on a tie stops the dialog being dismissed until blue or red is chosen.
        /// </summary>
        private void Tie_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (Win == 1 || Win == 2)
            {
                MainWindow.PQWin = Win;//为了修正状态机
                this.DialogResult = true;
                e.Cancel = false;
            }
            else
            {
                MessageBox.Show(TryFindResource("TieDialog_Judge").ToString());
                e.Cancel = true;
            }
        }
    }
}
