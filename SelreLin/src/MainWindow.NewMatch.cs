/*
 * Handles this window's buttons and resets the scoreboard for a new match. The config button opens
 * a modal function window. The full-screen button works out its state from its own caption, then
 * either opens the extra screens or closes the windows queued in MatchWindowDataQueue. The static
 * OnLine and OffLine methods reach the UI through pMainWindow while holding _lockIsMatching, and
 * what they change depends on matchProcessContext.matchStateEnum. The new-match handler clears
 * counters and controls, then refills them from MatchRoundRuleDetermineContext's roundConfig and
 * newMatchConfig, picks the rule-judging service and sends the match information to the WT or OVR
 * receivers.
 */
using SelreLin.Communication.OVR;
using SelreLin.Data.Core;
using SelreLin.Device;
using SelreLin.MatchService;
using SelreLin.Model.AppModel;
using SelreLin.Model.AppModel.WT;
using SelreLin.Model.AppModel.WT.Enum;
using SelreLin.Untiy;
using SelreLin.Untiy.ControlByDynamic;
using SelreLin.Untiy.Enum;
using SelreLin.Untiy.LogExt;
using SelreLin.Untiy.StateExt;
using SelreLin.Untiy.UtilsExt;
using SelreLin.UI.ConfigWindow;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using DataRow = System.Data.DataRow;

namespace SelreLin
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        #region 打开功能窗口

        /// <summary>
        /// Builds the function window from the shared container and shows it modally, so the focus
        /// change at the end only runs after the dialog has been closed.
        /// </summary>
        private void ConfigButton_Click(object sender, RoutedEventArgs e)
        {
            FunctionWindow functionWindow = new FunctionWindow(container)
            {
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
            // The power event is wired to RecvPowerFromConfigWindow before ShowDialog, so anything
            // the dialog raises while it is open reaches that handler.
            functionWindow.sendPowerToMainWindow += new FunctionWindow.SendPowerToMainWindow(RecvPowerFromConfigWindow);
            // CenterOwner has no effect without an Owner, so setting Owner is what places the
            // dialog over this window.
            functionWindow.Owner = this;
            functionWindow.ShowDialog();
            // Once the button can no longer take keyboard focus, a later Enter or Space press
            // cannot activate it again.
            configButton.Focusable = false;
        }
        #endregion

        #region 开启全屏或关闭全屏

        /// <summary>
        /// Toggles full-screen mirroring by checking the button's current caption against the
        /// OpenFullScreen and CloseFullScreen resources. If the caption matches neither, for
        /// example because a resource is missing, neither branch runs.
        /// </summary>
        private void FullScreenButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // TryFindResource returns null for a missing key, and "as string" also gives null
                // for a non-string resource, so the comparison then fails.
                if(fullScreenButton.Content.ToString() == this.TryFindResource("OpenFullScreen") as string)
                {
                    // widthw and heighth are fields, so the configured size is read only on the
                    // first open while both are still 0 and is reused after that.
                    if (widthw == 0 && heighth == 0) 
                    { 
                        // If the setting is missing or not a number, TryParse writes 0 and the
                        // code falls back to 1920. For example, ScreenWidth "abc" gives 1920,
                        // while "1600" is used as is; the height works the same way with 1080.
                        if (!int.TryParse(IOUtils.GetVaule("ScreenWidth"), out widthw)) 
                        { 
                            widthw = 1920; 
                        } 
                        if (!int.TryParse(IOUtils.GetVaule("ScreenHeight"), out heighth)) 
                        { 
                            heighth = 1080; 
                        } 
                    }
                    ExtraScreenDisplay.DisplayToAllScreen(widthw, heighth);

                    fullScreenButton.Focusable = false;
                    // A resource reference instead of fixed text sends the next click into the
                    // close branch and keeps following the resource if the dictionary changes.
                    fullScreenButton.SetResourceReference(ContentProperty, "CloseFullScreen");
                }
                else if(fullScreenButton.Content.ToString() == this.TryFindResource("CloseFullScreen") as string)
                {
                    // Drains the mirror-window queue. Each window is dequeued before it is closed,
                    // so one whose Close throws has already left the queue. The break then stops
                    // the loop, and any later windows stay queued for the next close click.
                    while (MatchWindowDataQueue.Instance.mainWindowCopies.Count > 0)
                    {
                        try
                        {
                            MainWindowScreen mainWindowScreen = MatchWindowDataQueue.Instance.mainWindowCopies.Dequeue();
                            mainWindowScreen.Close();
                        }
                        catch (Exception ex)
                        {
                            Log.Error(MatchException.GetError(ex));
                            break;
                        }
                    }
                    // Drains the second queue, of red-screen windows, the same way, with the same
                    // dequeue-before-close order and the same stop on the first error.
                    while (MatchWindowDataQueue.Instance.mainwindowScreenRed.Count > 0)
                    {
                        try
                        {
                            MainWindowScreenRed mainWindowScreenRed = MatchWindowDataQueue.Instance.mainwindowScreenRed.Dequeue();
                            mainWindowScreenRed.Close();
                        }
                        catch (Exception ex)
                        {
                            Log.Error(MatchException.GetError(ex));

                            break;
                        }
                    }
                    // Both flags are cleared only after both queues have been walked, whether or
                    // not each drain stopped early.
                    mainwindowbool = false;
                    mainwindowboolred = false;

                    fullScreenButton.Focusable = false;
                    fullScreenButton.SetResourceReference(ContentProperty, "OpenFullScreen");
                }
            }
            catch (Exception ex)
            {
                // An error before SetResourceReference leaves the caption unchanged, so the next
                // click takes the same branch again.
                Log.Error(MatchException.GetError(ex));
            }
        }
        #endregion

        #region 实时模式控制
        /// <summary>
        /// 在线模式控制按钮，可点击倒计时 按钮、加分按钮以及视频回放按钮
        /// </summary>
        public static void OnLine()
        {
            try
            {
                // _lockIsMatching is the same lock that OffLine and MainWindow_Close take, so
                // checks and changes of the match state from these paths cannot interleave.
                lock (_lockIsMatching)
                {
                    // Only an opened match locks the setup buttons again through
                    // InitSetButtonIsEnable(false). In any other state the code just re-enables
                    // the operate canvas and hides the notice.
                    if (matchProcessContext.matchStateEnum == MatchStateEnum.OpenMatch)
                    {
                        // Dispatcher.Invoke is synchronous, so the calling thread keeps
                        // _lockIsMatching until the UI thread has finished the delegate.
                        pMainWindow.Dispatcher.Invoke(new Action(()=>
                        {
                            pMainWindow.cvOperate.IsEnabled = true;
                            pMainWindow.InitSetButtonIsEnable(false);
                            pMainWindow.ConsiderationLabel.Visibility = Visibility.Collapsed;

                            if (matchProcessContext.timeoutEnum == TimeoutEnum.NoOperate)
                            {
                                lock (_kyeshiStatus)
                                {
                                }
                            }
                        }));                        
                    }
                    else
                    {
                        // This branch sets the controls without the dispatcher, so it depends on
                        // being called from the UI thread. A call from another thread would throw,
                        // and the catch below would log it.
                        pMainWindow.cvOperate.IsEnabled = true;
                        pMainWindow.ConsiderationLabel.Visibility = Visibility.Collapsed;
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure is only logged, and the control states stay as far as the code got
                // before the exception.
                Log.Error(e.ToString());
            }
        }

        /// <summary>
        /// 离线模式控制：暂停比赛
        /// </summary>
        public static void OffLine()
        {
            try
            {
                // Takes the same shared lock as OnLine, so a pause cannot overlap a resume.
                lock (_lockIsMatching)
                {
                    // Only an opened match is paused. In any other state the lock is released
                    // without UI changes, but the power bars below are still reset.
                    if (matchProcessContext.matchStateEnum == MatchStateEnum.OpenMatch)
                    {
                        pMainWindow.Dispatcher.Invoke(new Action(()=>
                        {
                            pMainWindow.cvOperate.IsEnabled = false;
                            // Pausing re-enables the setup buttons and the equipment test, but
                            // match configuration stays disabled while the match is open.
                            pMainWindow.InitSetButtonIsEnable(true);
                            pMainWindow.equTestButton.IsEnabled = true;
                            pMainWindow.matchConfigButton.IsEnabled = false;
                            // Stops the round timer with End before the pause notice is shown.
                            MainWindow.TimerStatus(PssEnum.TimeType.End);
                            pMainWindow.ConsiderationLabel.Visibility = Visibility.Visible;
                            pMainWindow.ConsiderationLabel.Content = pMainWindow.TryFindResource("MatchStop");
                            // The state is read again inside the delegate. Because the lock is
                            // held for the whole synchronous Invoke, it still holds OpenMatch
                            // here.
                            if (matchProcessContext.matchStateEnum == MatchStateEnum.OpenMatch)
                            {
                                // The stop button becomes a continue button, KyeShi is disabled,
                                // the timeout control is shown and the shared context records
                                // StopMatch.
                                pMainWindow.StopGameButton.SetResourceReference(ContentProperty, "ContinueMatch");
                                pMainWindow.KyeShiButton.IsEnabled = false;
                                pMainWindow.BTimeOut.Visibility = Visibility.Visible;
                                matchProcessContext.receiveMatchDataEnum = ReceiveMatchDataEnum.StopMatch;
                            }
                        }));
                    }
                }
                // The seven power bars are set to 0 and given the grey brush in every match state,
                // after the lock has been released and without the dispatcher.
                pMainWindow.judge1PowerProgressBar.Value = 0;
                pMainWindow.judge1PowerProgressBar.Background = CColor.Gray3DLinearGradientBrush();
                pMainWindow.judge2PowerProgressBar.Value = 0;
                pMainWindow.judge2PowerProgressBar.Background = CColor.Gray3DLinearGradientBrush();
                pMainWindow.judge3PowerProgressBar.Value = 0;
                pMainWindow.judge3PowerProgressBar.Background = CColor.Gray3DLinearGradientBrush();
                pMainWindow.blueBodyPowerProgressBar.Value = 0;
                pMainWindow.blueBodyPowerProgressBar.Background = CColor.Gray3DLinearGradientBrush();
                pMainWindow.blueHeadPowerProgressBar.Value = 0;
                pMainWindow.blueHeadPowerProgressBar.Background = CColor.Gray3DLinearGradientBrush();
                pMainWindow.redBodyPowerProgressBar.Value = 0;
                pMainWindow.redBodyPowerProgressBar.Background = CColor.Gray3DLinearGradientBrush();
                pMainWindow.redHeadPowerProgressBar.Value = 0;
                pMainWindow.redHeadPowerProgressBar.Background = CColor.Gray3DLinearGradientBrush();
            }
            catch (Exception e)
            {
                Log.Error(e.ToString());
            }
        }
        #endregion

        #region  测试窗口开始一个新的比赛

        /// <summary>
        /// Resets all match state and controls for a new match, then shows the new configuration.
        /// The order matters: InitAllControl blanks names, flags and layout first, and the steps
        /// after it fill them with the new match data. Doing it the other way round would wipe the
        /// new values.
        /// </summary>
        private void MatchManagerWindow_sendNewMatchToMainWindow(object sender, Untiy.EventExt.MyEventArgs e)
        {
            IsMatchIsOver = false;

            // Fresh lists, not cleared ones, so any code still holding the old lists does not see
            // them emptied.
            blueGamJeomList = new List<KeyValuePair<int, int>>();
            redGamJeomList = new List<KeyValuePair<int, int>>();

            clearRoundTie();
            TimerStatus(PssEnum.TimeType.End);
            // InitAllControl also parses the video replay quotas from newMatchConfig. A
            // non-numeric quota throws there, and the rest of this reset does not run.
            InitAllControl();
            isSetRound = false;

            //添加新局时重置分差等状态，避免前一局状态影响后一局
            DifferentialMsgResult = false;
            MatchWinningCodePUN = false;
            PARAMaximumAllowableScoreMsgResult = false;
            // New score lists for both sides, so scores from the previous match cannot feed the
            // round decisions of this one.
            MatchRoundRuleDetermineContext.Instance.blueList = new List<AthletesScore>();
            MatchRoundRuleDetermineContext.Instance.redList = new List<AthletesScore>();

            var roundConfig = MatchRoundRuleDetermineContext.Instance.roundConfig;
            var newMatchConfig = MatchRoundRuleDetermineContext.Instance.newMatchConfig;

            // The seconds are padded to two digits. For example, RoundMinute "2" and RoundSecond
            // "5" give "2:05", and the same text is written to the shared round-time model.
            roundTimeLabel.Text = roundConfig.RoundMinute + ":" + roundConfig.RoundSecond.PadLeft(2, '0');
            RoundTimeModel.roundTime.Time = roundConfig.RoundMinute + ":" + roundConfig.RoundSecond.PadLeft(2, '0');

            MatchIdLabel.Text = newMatchConfig.MatchNumber;
            // The phase label depends on the protocol. Supplier 1 gives "Phase Weight", supplier 2
            // gives "Contest Phase Weight", and any other supplier value leaves the label as it
            // was. int.Parse throws on a missing or non-numeric setting, and that stops the rest
            // of the reset.
            if (isUseWTDataProtocol)
            {
                if (int.Parse(AppSettingHelper.GetSettingString("DataProtocolSupplier")) == 1)
                {
                    matchPhaseLabel.Text = newMatchConfig.Phase + " " + newMatchConfig.WeightDivision;
                }
                else if (int.Parse(AppSettingHelper.GetSettingString("DataProtocolSupplier")) == 2)
                {
                    matchPhaseLabel.Text = newMatchConfig.Contest + " " + newMatchConfig.Phase + " " + newMatchConfig.WeightDivision;
                }
            }
            else
            {
                matchPhaseLabel.Text = newMatchConfig.Competitions + " " + newMatchConfig.Phase + " " + newMatchConfig.WeightDivision;
            }

            blueScoreLabel.Foreground = new SolidColorBrush(Colors.White);
            redScoreLabel.Foreground = new SolidColorBrush(Colors.White);

            blueNameLabel.Text = newMatchConfig.BlueAthletes.AthletesName;
            redNameLabel.Text = newMatchConfig.RedAthletes.AthletesName;

            IBlueIVR.Content = "";
            IRedIVR.Content = "";
            // The name-and-team grids are used only when both flag paths are null or both are
            // empty; every other case shows the flag-abbreviation view. For example, blue null
            // with red "" does not match either test and goes to the flag view.
            if (newMatchConfig.BlueAthletes.FlagPath == null && newMatchConfig.RedAthletes.FlagPath == null)
            {
                VbBlueName.Visibility = Visibility.Collapsed;
                VbRedName.Visibility = Visibility.Collapsed;
                GBlueNameAndTeamName.Visibility = Visibility.Visible;
                GRedNameAndTeamName.Visibility = Visibility.Visible;
                TbBlueName.Text = newMatchConfig.BlueAthletes.AthletesName;
                TbRedName.Text = newMatchConfig.RedAthletes.AthletesName;
                TbBlueTeamName.Text = newMatchConfig.BlueAthletes.FlagName;
                TbRedTeamName.Text = newMatchConfig.RedAthletes.FlagName;
            }
            else if (newMatchConfig.BlueAthletes.FlagPath == "" && newMatchConfig.RedAthletes.FlagPath == "")
            {
                VbBlueName.Visibility = Visibility.Collapsed;
                VbRedName.Visibility = Visibility.Collapsed;
                GBlueNameAndTeamName.Visibility = Visibility.Visible;
                GRedNameAndTeamName.Visibility = Visibility.Visible;
                TbBlueName.Text = newMatchConfig.BlueAthletes.AthletesName;
                TbRedName.Text = newMatchConfig.RedAthletes.AthletesName;
                TbBlueTeamName.Text = newMatchConfig.BlueAthletes.FlagName;
                TbRedTeamName.Text = newMatchConfig.RedAthletes.FlagName;
            }
            else
            {
                VbBlueName.Visibility = Visibility.Visible;
                VbRedName.Visibility = Visibility.Visible;
                GBlueNameAndTeamName.Visibility = Visibility.Collapsed;
                GRedNameAndTeamName.Visibility = Visibility.Collapsed;
                blueFlagAbbrLabel.Text = newMatchConfig.BlueAthletes.FlagName;
                redFlagAbbrLabel.Text = newMatchConfig.RedAthletes.FlagName;
            }

            // The hit levels are shown in the labels and also stored in the BodyLevel, HeadLevel
            // and PunchHitLevel fields.
            TbShowTrunkHitLevelOnly.Text = newMatchConfig.BodyLevel.ToString();
            BodyLevelLabel.Content = newMatchConfig.BodyLevel;
            HeadLevelLabel.Content = newMatchConfig.HeadLevel;
            LblPunchShowHitLevel.Content = newMatchConfig.PunchHitLevel;
            //配置-交手级别
            BodyLevel = newMatchConfig.BodyLevel;
            HeadLevel = newMatchConfig.HeadLevel;
            PunchHitLevel = newMatchConfig.PunchHitLevel;

            MainCanvas.Visibility = Visibility.Visible;
            MatchFianlResultCanvas.Visibility = Visibility.Collapsed;
            MatchFianlResultCanvasGolden.Visibility = Visibility.Collapsed;
            PARAGoldenMatchFianlResult.Visibility = Visibility.Collapsed;
            // RemoveRange(0, Count) empties the log parameter list in place, so the list object
            // stays the same.
            matchProcessContext.listLogParameters.RemoveRange(0, matchProcessContext.listLogParameters.Count);

            // IsTotalScore chooses the judging service: point-winning rules for total score,
            // game-winning rules otherwise. The new instance replaces the one from the previous
            // match.
            if (roundConfig.IsTotalScore)
            {
                //分差的比赛规则
                processRulesJudgingService = new PointWinningProcessRulesJudging();
                // Warns when the round difference is larger than the number of rounds, and only
                // for classification "0". For example, RoundDifference 3 with Rounds "2" shows
                // DifferenceNote. int.Parse throws if Rounds is not a number.
                if (MatchRoundRuleDetermineContext.Instance.roundConfig.RoundDifference > int.Parse(roundConfig.Rounds))
                {
                    if (AppSettingHelper.GetSettingString("MatchClassification") == "0")
                    {
                        MessageBox.Show(this.TryFindResource("DifferenceNote")?.ToString());
                    }
                }
            }
            else
            {
                //局分的比赛规则
                processRulesJudgingService = new GameWinningProcessRulesJudging();
            }
            IsGoldenMatch = false;
            IsGivePoint = false;
            IsGoldenMatchOver = false;
            // Classification "0" turns off IsDiffScore and the coach timeout. Classification "1"
            // clears the head level, sets IsDiffScore only for a one-round match and enables the
            // coach timeout. Any other value leaves both as the previous match left them.
            if (AppSettingHelper.GetSettingString("MatchClassification") == "0")
            {
                IsDiffScore = false;
                BtnTimeoutByCoach.IsEnabled = false;
            }
            else if (AppSettingHelper.GetSettingString("MatchClassification") == "1")
            {
                HeadLevelLabel.Content = "" ;
                if (int.Parse(roundConfig.Rounds) == 1)
                {
                    IsDiffScore = true;
                }
                else
                {
                    IsDiffScore = false;
                }
                BtnTimeoutByCoach.IsEnabled = true;
            }           

            try
            {
                // For example, RestMinute "1" and RestSecond "30" give a rest countdown of 90
                // seconds. A FormatException shows an error and returns early, so the counters,
                // round boxes, flags and receiver sends below are skipped. An OverflowException is
                // not caught here.
                RestMinute = Convert.ToInt32(roundConfig.RestMinute);
                RestSecond = Convert.ToInt32(roundConfig.RestSecond);
                RestDownCount = RestMinute * 60 + RestSecond;
            }
            catch (FormatException)
            {
                MessageBox.Show(this.TryFindResource("RoundTimeConfigError").ToString());
                return;
            }

            // Round wins, scores and GamJeom counts go back to zero, so the new match starts
            // level.
            blueWinRoundCount = 0;
            redWinRoundCount = 0;
            winner_prev = 0;
            blueWinScores = 0;
            redWinScores = 0;
            MatchRoundRuleDetermineContext.Instance.BlueGamJeomCounts = 0;
            MatchRoundRuleDetermineContext.Instance.RedGamJeomCounts = 0;

            //初始化局分
            blue1.Background = new SolidColorBrush((Color)System.Windows.Media.ColorConverter.ConvertFromString("#F8F8F8"));
            // All five round-score boxes per side get the default #F8F8F8 background and are
            // hidden until a round result fills them.
            blue1.Visibility = Visibility.Hidden;
            blue2.Background = new SolidColorBrush((Color)System.Windows.Media.ColorConverter.ConvertFromString("#F8F8F8"));
            blue2.Visibility = Visibility.Hidden;
            blue3.Background = new SolidColorBrush((Color)System.Windows.Media.ColorConverter.ConvertFromString("#F8F8F8"));
            blue3.Visibility = Visibility.Hidden;
            blue4.Background = new SolidColorBrush((Color)System.Windows.Media.ColorConverter.ConvertFromString("#F8F8F8"));
            blue4.Visibility = Visibility.Hidden;
            blue5.Background = new SolidColorBrush((Color)System.Windows.Media.ColorConverter.ConvertFromString("#F8F8F8"));
            blue5.Visibility = Visibility.Hidden;

            red1.Background = new SolidColorBrush((Color)System.Windows.Media.ColorConverter.ConvertFromString("#F8F8F8"));
            red1.Visibility = Visibility.Hidden;
            red2.Background = new SolidColorBrush((Color)System.Windows.Media.ColorConverter.ConvertFromString("#F8F8F8"));
            red2.Visibility = Visibility.Hidden;
            red3.Background = new SolidColorBrush((Color)System.Windows.Media.ColorConverter.ConvertFromString("#F8F8F8"));
            red3.Visibility = Visibility.Hidden;
            red4.Background = new SolidColorBrush((Color)System.Windows.Media.ColorConverter.ConvertFromString("#F8F8F8"));
            red4.Visibility = Visibility.Hidden;
            red5.Background = new SolidColorBrush((Color)System.Windows.Media.ColorConverter.ConvertFromString("#F8F8F8"));
            red5.Visibility = Visibility.Hidden;

            #region 枚举图片释放资源
            //蓝方国旗
            BitmapImage blueimg = new BitmapImage();
            // A flag is loaded only from a non-empty path. new Uri throws for a relative or
            // malformed path, and that error is only logged. The image then stays null, as
            // InitAllControl left it.
            try
            {
                if (!String.IsNullOrEmpty(newMatchConfig.BlueAthletes.FlagPath))
                {
                    blueimg.BeginInit();
                    blueimg.UriSource = new Uri(newMatchConfig.BlueAthletes.FlagPath);
                    blueimg.EndInit();
                    blueFlagImage.Source = blueimg;
                }
            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
            }
            //红方国旗
            BitmapImage redimg = new BitmapImage();
            try
            {
                if (!String.IsNullOrEmpty(newMatchConfig.RedAthletes.FlagPath))
                {
                    redimg.BeginInit();
                    redimg.UriSource = new Uri(newMatchConfig.RedAthletes.FlagPath);
                    redimg.EndInit();
                    redFlagImage.Source = redimg;
                }
            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
            }
            #endregion

            Sstatgame = true;
            //初始化比赛操作界面的按钮
            InitOperateAreaButton_Allfalse();
            BTimeOut.Visibility = Visibility.Collapsed;
            // Calling InitHitLevl from the UI thread is fine, because Dispatcher.Invoke runs the
            // delegate directly when it is already on the dispatcher's thread.
            InitHitLevl();

            // Splits a team name out of a bracketed athlete name. "Name (Team)" splits into "Name
            // " and "Team)", and dropping the last character gives "Team". With ASCII brackets the
            // label keeps the full text; with full-width brackets it shows only the part before
            // the bracket. Only the segment after the first bracket is used.
            if (newMatchConfig.BlueAthletes.AthletesName.Contains("("))
            {
                var blueAthletesName = newMatchConfig.BlueAthletes.AthletesName;
                string[] blueAthletesNameStr = blueAthletesName.Split(new char[]{ '(' });

                blueNameLabel.Text = newMatchConfig.BlueAthletes.AthletesName;
                // If the bracket is the last character, the second segment is empty and Remove(-1,
                // 1) throws. Nothing here catches that.
                newMatchConfig.BlueAthletes.TeamName = blueAthletesNameStr[1].Remove(blueAthletesNameStr[1].Length - 1, 1);
                newMatchConfig.BlueAthletes.AthletesName = blueNameLabel.Text.ToString();
            }
            else if (newMatchConfig.BlueAthletes.AthletesName.Contains("（"))
            {
                var blueAthletesName = newMatchConfig.BlueAthletes.AthletesName;
                string[] blueAthletesNameStr = blueAthletesName.Split(new char[] { '（' });
                blueNameLabel.Text = blueAthletesNameStr[0];
                newMatchConfig.BlueAthletes.TeamName = blueAthletesNameStr[1].Remove(blueAthletesNameStr[1].Length-1,1);                
            }
            else
            {
                // Without a bracket the team name is set to empty, so no team name carries over
                // from the previous match.
                newMatchConfig.BlueAthletes.TeamName = "";
            }
            
            // The red side follows the same bracket rules, and the split results are written to
            // the red label and to RedAthletes.TeamName.
            if (newMatchConfig.RedAthletes.AthletesName.Contains("("))
            {
                var blueAthletesName = newMatchConfig.RedAthletes.AthletesName;
                string[] blueAthletesNameStr = blueAthletesName.Split(new char[] { '(' });

                redNameLabel.Text = newMatchConfig.RedAthletes.AthletesName;
                newMatchConfig.RedAthletes.TeamName = blueAthletesNameStr[1].Remove(blueAthletesNameStr[1].Length - 1, 1);
            }
            else if (newMatchConfig.RedAthletes.AthletesName.Contains("（"))
            {
                var blueAthletesName = newMatchConfig.RedAthletes.AthletesName;
                string[] blueAthletesNameStr = blueAthletesName.Split(new char[] { '（' });

                redNameLabel.Text = blueAthletesNameStr[0];
                newMatchConfig.RedAthletes.TeamName = blueAthletesNameStr[1].Remove(blueAthletesNameStr[1].Length-1,1);                
            }
            else
            {
                newMatchConfig.RedAthletes.TeamName = "";                
            }

            showHitCount();
            InitDeterMindeGolden();
            showFinalResult = false;
            // The round counter starts at 0, and round-related state after this is reset through
            // InitMatchData and the flags below.
            currentRound = 0;
            
            InitMatchData();
            StartGame = false;
            SwitchFlag = false;
            isStartMatchRoundForGamJeom = false;
            bluenext = 0;
            rednext = 0;
            blueNextDoubleGamJeom = 0;
            redNextDoubleGamJeom = 0;
            // WT receivers are used when the WT protocol is on or when any UDP target lists
            // supplier "WT". The start flag, action position 1 and the Default status are set
            // before the two WT sends. Otherwise only the OVR list is sent to.
            if(pMainWindow.isUseWTDataProtocol || wtUDPUrlList.Any(item => item.supplier == "WT"))
            {
                wtIsMatchStart = true;
                matchActionPosition = 1;
                matchStatus = MatchAction.Default.ToString();
                SendMatchInfoToWTOVR(null);
                pMainWindow.SendInfoBroadcastToWTTVG(null);
            }
            else
            {
                SendMatchInfoToOVRList();
            }

            StartProcessRemovePunchModeInvalidPunchIcon();            
        }
        #endregion

        #region 主界面中，比赛界面中的Gameover界面中的连击值初始化 -- 初始化的过程中将蓝方和红方的消息提示信息初始化

        /// <summary>
        /// Blanks the result-comparison labels, sets the PARA golden-match counters to "0" and
        /// zeroes the hit counts in the shared rule context. The new-match handler calls it after
        /// InitAllControl has already zeroed the golden hit counts.
        /// </summary>
        public void InitDeterMindeGolden()
        {
            PunchPointsBlueLabel.Text = "";
            PunchPointsRedLabel.Text = "";
            PssHitCountsBlueLabel.Text = "";
            PssHitCountsRedLabel.Text = "";
            WinRoundCountsBlueLabel.Text = "";
            WinRoundCountsRedLabel.Text = "";
            GamJeomBlueLabel.Text = "";
            GamJeomRedLabel.Text = "";
            PunchPointsResultLabel.Text = "";
            PssHitCountsResultLabel.Text = "";
            WinRoundCountsResultLabel.Text = "";
            GamJeomResultLabel.Text = "";

            // The winner flag gets an empty BitmapImage instead of null, so no image from the
            // previous match is shown.
            BitmapImage PARA_iamge = new BitmapImage();
            PARAGoldenMatchWinnerFlag.Source = PARA_iamge;
            GPARAGoldenMatchWinnerNameBackground.Visibility = Visibility.Collapsed;

            TbPARAGoldenMatchSupBlueHits.Text = "0";
            TbPARAGoldenMatchSupRedHits.Text = "0";
            TbPARAGoldenMatchSupBlueRound.Text = "0";
            TbPARAGoldenMatchSupRedRound.Text = "0";
            TbPARAGoldenMatchSupBlue3_4Points.Text = "0";
            TbPARAGoldenMatchSupRed3_4Points.Text = "0";
            TbPARAGoldenMatchSupBlueGamJeom.Text = "0";
            TbPARAGoldenMatchSupRedGamJeom.Text = "0";

            MatchRoundRuleDetermineContext.Instance.BlueHitCount = 0;
            MatchRoundRuleDetermineContext.Instance.RedHitCount = 0;
            MatchRoundRuleDetermineContext.Instance.GoldenBlueHitCount = 0;
            MatchRoundRuleDetermineContext.Instance.GoldenRedHitCount = 0;
        }
        #endregion

        #region 控制主界面关闭事件的实现，并结束比赛的履行的操作业务，有相应的提示信息
        /// <summary>
        /// Closing asks for confirmation under _lockIsMatching. During a running match a Yes ends
        /// the process at once, and a No cancels without a second prompt. When no match is running,
        /// a single exit prompt decides.
        /// </summary>
        private void MainWindow_Close(object sender, System.ComponentModel.CancelEventArgs e)
        {
            lock (_lockIsMatching)
            {
                if (IsMatching)
                {
                    MessageBoxResult result = MessageBox.Show(this.TryFindResource("MatchIsRunningNotAllowedCloseWindow").ToString(), this.TryFindResource("Warning").ToString(), MessageBoxButton.YesNo, MessageBoxImage.Warning);
                    if (result == MessageBoxResult.Yes)
                    {
                        // Only an existing, open serial port is closed and disposed. This has to
                        // happen before Kill, because the process ends immediately and no later
                        // cleanup runs.
                        if (matchPort != null && matchPort.IsOpen == true)
                        {
                            matchPort.Close();
                            matchPort.Dispose();
                        }
                        e.Cancel = false;
                        Process.GetCurrentProcess().Kill();
                    }
                    else
                    {
                        // Cancelling and returning here keeps the window open and skips the
                        // second exit prompt.
                        e.Cancel = true;
                        return;
                    }
                }
            }
            // Reached only when no match is running, since both answers in the running-match
            // branch either end the process or return.
            MessageBoxResult result1 = MessageBox.Show(this.TryFindResource("ExitSoftware").ToString(), this.TryFindResource("Warning").ToString(), MessageBoxButton.YesNo, MessageBoxImage.Warning);

            if (result1 == MessageBoxResult.Yes)
            {
                if (matchPort != null && matchPort.IsOpen == true)
                {
                    matchPort.Close();
                    matchPort.Dispose();
                }
                e.Cancel = false;
                Process.GetCurrentProcess().Kill();
            }
            else
            {
                // Cancelling keeps the main window and the running application as they are.
                e.Cancel = true;
            }
        }

        #endregion

        #region 初始化进攻方的提示消息信息
        /// <summary>
        /// 初始化程序时需要将击打的实力显示到界面上，所以需要初始化进攻方的提示消息信息
        /// </summary>
        private void InitHitLevl()
        {
            // Runs through the dispatcher, so this can be called from a non-UI thread. Both near
            // hit levels show "0".
            this.Dispatcher.Invoke(new Action(()=>
            {
                redNearHitLevelLabel.Text = Convert.ToString(0);
                blueNearHitLevelLabel.Text = Convert.ToString(0);
            }));            
        }
        #endregion

        #region 初始化操作界面的功能按钮状态
        /// <summary>
        /// 初始化操作界面的功能按钮状态
        /// </summary>
        private void InitOperateAreaButton_Allfalse()
        {
            // Restores the operate-area button captions, and the button states as set below. Stop,
            // record, point-score and next-round stay disabled until a round starts; most other
            // buttons are enabled. The double GamJeom buttons are reset through
            // BtnDoubleGamJeomStatus(0), and the timer is ended again.
            StartGameButton.SetResourceReference(ContentProperty, "StartRound");
            KyeShiButton.SetResourceReference(ContentProperty, "KyeShi");
            StopGameButton.SetResourceReference(ContentProperty, "StopMatch");
            BTimeOut.Visibility = Visibility.Collapsed;
            KyeShiButton.IsEnabled = true;
            StopGameButton.IsEnabled = false;

            BlueReducePointButton.IsEnabled = true;
            BlueAddPointButton.IsEnabled = true;
            RedReducePointButton.IsEnabled = true;
            RedAddPointButton.IsEnabled = true;
            BtnDoubleGamJeomStatus(0);
            StartGameButton.IsEnabled = true;

            Doctor.IsEnabled = true;
            RecordCompetition.IsEnabled = false;
            PointScoreButton.IsEnabled = false;
            FinalResultButton.IsEnabled = true;
            NextRoundButton.IsEnabled = false;
            TimerStatus(PssEnum.TimeType.End);
        } 
        #endregion

        #region 初始化比赛画面的所有控件信息记录数据（显示在界面上的数据以及其他相关的数据）
        private void InitAllControl()
        {
            // Puts scores at 0 and the round at 1, and empties both score lists and all name and
            // flag texts. The default layout shows the name viewboxes and hides the team grids;
            // the new-match handler may switch this layout afterwards.
            blueScoreLabel.Text = 0.ToString();
            redScoreLabel.Text = 0.ToString();
            RoundsLabel.Text = Convert.ToString(1);
            BlueAddScoreListView.Items.Clear();
            RedAddScoreListView.Items.Clear();
            blueFlagAbbrLabel.Text = "";
            redFlagAbbrLabel.Text = "";
            TbBlueName.Text = "";
            TbRedName.Text = "";
            VbBlueName.Visibility = Visibility.Visible;
            VbRedName.Visibility = Visibility.Visible;
            GBlueNameAndTeamName.Visibility = Visibility.Collapsed;
            GRedNameAndTeamName.Visibility = Visibility.Collapsed;
            TbBlueTeamName.Text = "";
            TbRedTeamName.Text = "";
            IBlueIVR.Visibility = Visibility.Visible;
            IRedIVR.Visibility = Visibility.Visible;
            TbBlueHitsNum.Text = "0";
            TbRedHitsNum.Text = "0";
            // int.Parse throws on an empty or non-numeric quota. Because this runs near the start
            // of the new-match handler, such a value stops the whole reset.
            blueVideoReplayQuota = int.Parse(MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueVideoQuate);
            redVideoReplayQuota = int.Parse(MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedVideoQuate);
            BlueGamJeomLabel.Content = 0;
            RedGamJeomLabel.Content = 0;
            MatchRoundRuleDetermineContext.Instance.GoldenBlueHitCount = 0;
            MatchRoundRuleDetermineContext.Instance.GoldenRedHitCount = 0;

            blueFlagImage.Source = null;
            redFlagImage.Source = null;
            // Both branches show the sup panels and hide the rest-score panels. Only the
            // game-winning branch also makes the score labels and win markers visible again.
            if (MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
            {
                bluesup.Visibility = Visibility.Visible;
                redsup.Visibility = Visibility.Visible;
                restblueScorePanel.Visibility = Visibility.Hidden;
                restredScorePanel.Visibility = Visibility.Hidden;
            }
            else
            {
                bluesup.Visibility = Visibility.Visible;
                redsup.Visibility = Visibility.Visible;
                restblueScorePanel.Visibility = Visibility.Hidden;
                restredScorePanel.Visibility = Visibility.Hidden;
                blueScoreLabel.Visibility = Visibility.Visible;
                redScoreLabel.Visibility = Visibility.Visible;
                WinBlue.Visibility = Visibility.Visible;
                WinRed.Visibility = Visibility.Visible;
            }
            red1new.Visibility = Visibility.Hidden;
            red2new.Visibility = Visibility.Hidden;
            blue1new.Visibility = Visibility.Hidden;
            blue2new.Visibility = Visibility.Hidden;

            // Every border text in both side lists is collapsed, so no marker from the previous
            // match stays on screen.
            foreach (var item in blueBorderList)
                item.Visibility = Visibility.Collapsed;

            foreach (TextBlock item in redBorderList)
                item.Visibility = Visibility.Collapsed;
        } 
        #endregion

        private void RecvPowerFromConfigWindow(object sender, Untiy.EventExt.MyEventArgs e)
        {            
        }
    }
}
