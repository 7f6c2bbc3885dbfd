/*
 * Handles the main window's scoring and control events: undoing a gam-jeom from the blue-side
 * delete button, keyboard shortcuts, switching between two sensor device groups, switching the UI
 * language, and the modal point-score window whose callbacks update scores, round time and
 * video-review quotas. Scores and gam-jeom values live in the shared
 * MatchRoundRuleDetermineContext.Instance.newMatchConfig. Handlers change or read that config and
 * then copy its values into labels, and each gam-jeom label shows the opposite athlete's value.
 * The undo and video-review paths send updates through SendMatchInfoToWTOVR and
 * SendInfoBroadcastToWTTVG, with matchStatus or wtUDPBroadcaseFlag set just before each send. The
 * UseDoubleGamJeom setting chooses between the plain score text and a derived score that adds the
 * gam-jeom list counts twice.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using SelreLin.MatchService;
using SelreLin.Model.AppModel;
using SelreLin.Model.AppModel.WT.Enum;
using SelreLin.Model.EventModel;
using SelreLin.UI;
using SelreLin.UI.ConfigWindow;
using SelreLin.Untiy.Enum;
using SelreLin.Untiy.EventExt;
using SelreLin.Untiy.LogExt;
using SelreLin.Untiy.StateExt;
using SelreLin.Untiy.UtilsExt;
using Application = System.Windows.Application;
using LanguageType = SelreLin.Untiy.Enum.PssEnum.LanguageType;
using VideoQuota = SelreLin.Untiy.Enum.PssEnum.VideoQuota;
using TimeType = SelreLin.Untiy.Enum.PssEnum.TimeType;

namespace SelreLin
{
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Undoes one gam-jeom from the blue-side delete button. It lowers the red athlete's
        /// penalty values in the shared match config, refreshes the crossed gam-jeom labels and the
        /// score labels, and sends an UndoLastScore update. Apart from saving the previous values,
        /// nothing happens unless red's GamJeom differs from the number of entries in
        /// redGamJeomList.
        /// </summary>
        private void BlueDeletePointButton_Click(object sender, RoutedEventArgs e)
        {
            NewGameConfig newGameConfig = MatchRoundRuleDetermineContext.Instance.newMatchConfig;
            // The previous totals and gam-jeom values are captured before any change below. They
            // therefore hold the values from before this undo, even when the guard further down
            // skips the undo.
            blueTotalScore_prev = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore
                .ToInt();
            redTotalScore_prev = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore
                .ToInt();
            blueTotalScore_prev_gamJeom =
                newGameConfig.BlueAthletes.AthletesScore.GamJeom;
            redTotalScore_prev_gamJeom = newGameConfig.RedAthletes.AthletesScore.GamJeom;

            var blueGamJeomCount = blueGamJeomList.Count();
            var redGamJeomCount = redGamJeomList.Count();

            var blueActualGamJeomCount =
                MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeom;
            var redActualGamJeomCount =
                MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeom;
            // Unlike the score helpers further down, these differences are absolute values. For
            // example, GamJeom 3 with one list entry gives 2, and GamJeom 0 with two list entries
            // also gives 2.
            var blueGamJeomDisparity = Math.Abs(blueActualGamJeomCount - blueGamJeomCount);
            var redGamJeomDisparity = Math.Abs(redActualGamJeomCount - redGamJeomCount);
            Console.WriteLine(redGamJeomDisparity);
            // Guard: when red's GamJeom equals redGamJeomList.Count(), the disparity is 0 and the
            // rest of the handler is skipped.
            if (redGamJeomDisparity > 0)
            {
                // Outside the golden round, the regular GamJeom and GamJeomCount are both
                // decremented, but only when GamJeom is above 0. Inside the golden round, only
                // GoldGamJeom is decremented, and only when it is above 0.
                if (IsGoldenMatch == false)
                {
                    if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeom > 0)
                    {
                        MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeom -=
                            1;
                        MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore
                            .GamJeomCount -= 1;
                        // With total scoring the labels show GamJeomCount, otherwise GamJeom. Each
                        // label shows the opposite athlete's value, so RedGamJeomLabel reads from
                        // BlueAthletes.
                        if (MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
                        {
                            RedGamJeomLabel.Content =
                                newGameConfig.BlueAthletes.AthletesScore.GamJeomCount;
                            BlueGamJeomLabel.Content = newGameConfig.RedAthletes.AthletesScore.GamJeomCount;
                        }
                        else
                        {
                            RedGamJeomLabel.Content = newGameConfig.BlueAthletes.AthletesScore.GamJeom;
                            BlueGamJeomLabel.Content = newGameConfig.RedAthletes.AthletesScore.GamJeom;
                        }

                        BlueReducePointButton
                            .Focusable = false; //减分后关闭 减分按键的 focus属性 焦点回到主界面
                        // The win state is re-evaluated only during rest time.
                        if (IsResttime) WinStateContext();
                        pMainWindow.WTMatchActionPosition();
                        // matchStatus holds UndoLastScore only for the two sends that follow and
                        // is set back to Pause right after. The outgoing OVR and TVG messages
                        // therefore carry the undo status, and later sends carry Pause.
                        matchStatus = MatchAction.UndoLastScore
                            .ToString(); //发送的json 和加分 只是status不一样
                        pMainWindow.SendMatchInfoToWTOVR();
                        SendInfoBroadcastToWTTVG();
                        matchStatus = MatchAction.Pause.ToString();
                        AutomaticDecisionContext(true);
                        matchPortPara.AddLogParameterToList("BLUE_REMOVE_GAME_JEON", 0,
                            0, 0, 0, 0, 0, -1, "");
                    }
                }
                else
                {
                    // Golden round: GoldGamJeom is decremented on its own, and GamJeom and
                    // GamJeomCount stay untouched. This means the red bracket in the
                    // double-gam-jeom formula below stays 0 on this path.
                    if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GoldGamJeom > 0)
                    {
                        MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GoldGamJeom -=
                            1;
                        RedGamJeomLabel.Content = newGameConfig.BlueAthletes.AthletesScore.GoldGamJeom;
                        BlueGamJeomLabel.Content =
                            newGameConfig.RedAthletes.AthletesScore.GoldGamJeom; //金点也是在这里删除的
                        BlueReducePointButton
                            .Focusable = false; //减分后关闭 减分按键的 focus属性 焦点回到主界面
                        if (IsResttime) WinStateContext();
                        pMainWindow.WTMatchActionPosition();
                        matchStatus = MatchAction.UndoLastScore
                            .ToString(); //发送的json 和加分 只是status不一样
                        pMainWindow.SendMatchInfoToWTOVR();
                        SendInfoBroadcastToWTTVG();
                        matchStatus = MatchAction.Pause.ToString();
                        AutomaticDecisionContext(true);
                        matchPortPara.AddLogParameterToList("BLUE_REMOVE_GAME_JEON", 0,
                            0, 0, 0, 0, 0, -1, "");
                    }
                }


                // The score labels are refreshed whichever branch ran above. Any UseDoubleGamJeom
                // value other than "0" or "1" leaves them unchanged.
                if (AppSettingHelper.GetSettingString("UseDoubleGamJeom") == "0")
                {
                    blueScoreLabel.Text =
                        newGameConfig.BlueAthletes.AthletesScore
                            .ToString(); //发送成绩是 正常减分后的成绩
                    redScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
                }
                else if (AppSettingHelper.GetSettingString("UseDoubleGamJeom") == "1")
                {
                    // Blue score = parsed double-gam-jeom score + the absolute disparity captured
                    // before the undo + twice the blue list count. For example, parsed 5, GamJeom
                    // 3 and one list entry give 5 + 2 + 2 = 9.
                    blueScoreLabel.Text =
                        (int.Parse(
                             newGameConfig.BlueAthletes.AthletesScore.CalculateScoreByDoubleGamJeomConditionToString()) +
                         blueGamJeomDisparity + blueGamJeomCount * 2).ToString();
                    // redActualGamJeomCount was read before the decrement, so the bracket is 1
                    // when a regular gam-jeom was just removed and 0 otherwise. For example,
                    // GamJeom 3 → 2 with one list entry gives 2 − (3 − 2) = 1, so red shows parsed
                    // + 1 + 2.
                    redScoreLabel.Text =
                        (int.Parse(
                             newGameConfig.RedAthletes.AthletesScore.CalculateScoreByDoubleGamJeomConditionToString()) +
                         (redGamJeomDisparity - (redActualGamJeomCount -
                                                 newGameConfig.RedAthletes.AthletesScore.GamJeom)) +
                         redGamJeomCount * 2).ToString();
                }
            }
        }


        /// <summary>
        /// isLoaded stays false until the window-message hook is attached. RdbtnGroup1_Checked
        /// ignores checks while it is false.
        /// </summary>
        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            isLoaded = false;

            var wpfHandle = (PresentationSource.FromVisual(this) as HwndSource);
            // The as-cast yields null when no HwndSource is found, and the null-conditional then
            // skips the hook instead of throwing.
            wpfHandle?.AddHook(DeveiceChangedAsync);
            isLoaded = true;
        }
        #region 辅助方法

        public void InitSetButtonIsEnable(bool isEnable)
        {
        }

        #endregion
        #region 键盘事件

        /// <summary>
        /// Space and Up both trigger StopGameButton, Left adds a point for blue, Right adds one for
        /// red, and Down triggers KyeShiButton. Each key is marked handled even when its button is
        /// disabled, but the click handler runs only if the button is enabled.
        /// </summary>
        private void MainWindow_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
                if (StopGameButton.IsEnabled)
                    StopGameButton_Click(sender, e);
            }
            else if (e.Key == Key.Up)
            {
                e.Handled = true;
                if (StopGameButton.IsEnabled)
                    StopGameButton_Click(sender, e);
            }
            else if (e.Key == Key.Left)
            {
                e.Handled = true;
                if (BlueAddPointButton.IsEnabled)
                    BlueAddPointButton_Click(sender, e);
            }
            else if (e.Key == Key.Right)
            {
                e.Handled = true;
                if (RedAddPointButton.IsEnabled)
                    RedAddPointButton_Click(sender, e);
            }
            else if (e.Key == Key.Down)
            {
                e.Handled = true;
                if (KyeShiButton.IsEnabled)
                    KyeShiButton_Click(sender, e);
            }
        }

        #endregion
        #region 按项得分制切换

        private void MatchToPointType_2_Checked(object sender, RoutedEventArgs e)
        {
        }

        #endregion
        #region 使用设备组切换v1.9.9

        /// <summary>
        ///     首先 Group1 和 Group2 都没有选中 开始 检录按钮是禁用的禁止开赛
        ///     Group1选中 Group2 未选中 启用 检录  加载Group1的设备组                    当前检录的设备组 应该为保存好的设备组
        ///     Group1 未选中   Group2 选中  启用 检录  加载Group2的设备组
        ///     经过上一步骤 必然Group1 Group2中有一个Enable 进入检录模式  可以点击切换 检录状态获取切换之后对应的设备组  直接读取Group1 和 Group2 获取 检录状态和禁用设置
        ///     以下代码主要让 选中组 初始配置启用 另一组 设备禁止
        /// </summary>
        private void RdbtnGroup1_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Checked events raised before MetroWindow_Loaded finishes are ignored, so the
                // initial radio state does not overwrite the active devices or the saved config.
                if (isLoaded)
                {
                    isGroup1 = true;
                    // The four active device slots are pointed at Group 1's blue and red head and
                    // body devices.
                    blueUseBodyDevice.Set(blueBodyDevice1);
                    blueUseHeadDevice.Set(blueHeadDevice1);
                    redUseHeadDevice.Set(redHeadDevice1);
                    redUseBodyDevice.Set(redBodyDevice1);

                    // The function window's disable boxes change only while rdbtnGroup2 is
                    // enabled. Group 1's head and body become enabled and Group 2's disabled, then
                    // Config_Click saves the result. Unchecking rdbtnGroup2 here keeps only one
                    // group selected.
                    if (pMainWindow.rdbtnGroup2.IsEnabled)
                    {
                        rdbtnGroup2.IsChecked = false;
                        // 2.设备和传感器配置 设备禁用配置
                        FunctionWindow.functionWindow.HeadDisEnableCheckBox.IsChecked = false;
                        FunctionWindow.functionWindow.BodyDisEnableCheckBox.IsChecked = false;

                        FunctionWindow.functionWindow.HeadDisEnableGroup2CheckBox.IsChecked = true;
                        FunctionWindow.functionWindow.BodyDisEnableGroup2CheckBox.IsChecked = true;

                        FunctionWindow.functionWindow.Config_Click(); //保存 检录 头部和 身体 设备的重要属性
                    }
                }
            }
            catch (Exception exception)
            {
                Log.Error(MatchException.GetError(exception));
            }
        }

        /// <summary>
        /// Mirror of RdbtnGroup1_Checked: it selects Group 2's devices, disables Group 1's head and
        /// body in the function window, enables Group 2's, and saves. It runs whether or not
        /// isLoaded is set.
        /// </summary>
        private void RdbtnGroup2_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                isGroup1 = false;
                blueUseBodyDevice.Set(blueBodyDevice2);
                blueUseHeadDevice.Set(blueHeadDevice2);
                redUseHeadDevice.Set(redHeadDevice2);
                redUseBodyDevice.Set(redBodyDevice2);
                if (pMainWindow.rdbtnGroup2.IsEnabled)
                {
                    rdbtnGroup1.IsChecked = false;
                    //2.设备和传感器配置
                    //Group1 中的头部和身体禁用
                    //Group2 中的头部和身体 设备启用
                    FunctionWindow.functionWindow.HeadDisEnableCheckBox.IsChecked = true;
                    FunctionWindow.functionWindow.BodyDisEnableCheckBox.IsChecked = true;

                    FunctionWindow.functionWindow.HeadDisEnableGroup2CheckBox.IsChecked = false;
                    FunctionWindow.functionWindow.BodyDisEnableGroup2CheckBox.IsChecked = false;

                    FunctionWindow.functionWindow.Config_Click(); //保存 检录 头部和 身体 设备的重要属性
                }
            }
            catch (Exception exception)
            {
                Log.Error(MatchException.GetError(exception));
            }
        }

        #endregion
        #region 界面语言和字体设置

        /// <summary>
        /// 界面语言和字体设置中语言选择框改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // On the first call, the saved "CurrentLanguage" value is restored and firstSetlangage
            // is cleared. Later calls take DefaultLanguage from the selected UseLanguage item. An
            // empty key returns before anything changes.
            if (LanguageCombobox.SelectedItem.ToString().Replace("System.Windows.Controls.ComboBoxItem: ", "") !=
                null)
            {
                string key = string.Empty;
                if (firstSetlangage == true)
                {
                    key = IOUtils.GetVaule("CurrentLanguage");
                    firstSetlangage = false;
                }
                else
                {
                    var language = LanguageCombobox.SelectedItem as UseLanguage;
                    key = language.DefaultLanguage;
                }

                if (key == string.Empty)
                    return;
                // The known codes ZH, EN, KO, RU and ES set languageType and are saved back as
                // CurrentLanguage. Any other non-empty key is neither mapped nor saved, but
                // loading its dictionary is still attempted below.
                if (key == "ZH")
                {
                    key = "ZH";
                    languageType = LanguageType.ZH;
                    IOUtils.SetValue("CurrentLanguage", "ZH");
                }
                else if (key == "EN")
                {
                    key = "EN";
                    languageType = LanguageType.EN;
                    IOUtils.SetValue("CurrentLanguage", "EN");
                }
                else if (key == "KO")
                {
                    key = "KO";
                    languageType = LanguageType.KO;
                    IOUtils.SetValue("CurrentLanguage", "KO");
                }
                else if (key == "RU")
                {
                    key = "RU";
                    languageType = LanguageType.RU;
                    IOUtils.SetValue("CurrentLanguage", "RU");
                }
                else if (key == "ES")
                {
                    key = "ES";
                    languageType = LanguageType.ES;
                    IOUtils.SetValue("CurrentLanguage", "ES");
                }

                ResourceDictionary dictionary = null;

                try
                {
                    // The resource path is built from the key, so for example "KO" loads
                    // Resource\Language\KO.xaml as a relative resource URI.
                    dictionary =
                        Application.LoadComponent(
                            new Uri(
                                @"Resource\Language\" + key + ".xaml",
                                UriKind.Relative)) as ResourceDictionary;
                }
                catch (IOException exception)
                {
                    // An IOException from loading is logged at info level. The dictionary stays
                    // null, and the window keeps its current resources.
                    Log.Info(MatchException.GetError(exception));
                }

                if (dictionary != null)
                {
                    // Every merged dictionary on the window is removed before the new one is
                    // added, so afterwards the window's merged resources hold only the chosen
                    // language.
                    if (Resources.MergedDictionaries.Count > 0)
                    {
                        Resources.MergedDictionaries.Clear();
                    }

                    Resources.MergedDictionaries.Add(dictionary);
                }
            }
        }
        #endregion
        #region 显示积分窗口

        /// <summary>
        /// Resets videoQuota to Init and sets the static PointScoreWindow.enumQuate to 观点分 before
        /// the window is created and shown.
        /// </summary>
        private void PointScoreButton_Click(object sender, RoutedEventArgs e)
        {
            videoQuota = VideoQuota.Init;
            PointScoreButton.Focusable = false;
            PointScoreWindow.enumQuate = ChangeScoresEnum.观点分;
            CreatePointScoreButton();
        }


        /// <summary>
        /// 创建观点分窗口
        /// </summary>
        public void CreatePointScoreButton()
        {
            // A new window is created and subscribed on every call. Its score event feeds
            // PointScoreWindow_sendNewScoreToMainWindow, and its change event feeds
            // PointScoreWindow_sendChangeScoreToMainWindow.
            pointScoreWindow = new PointScoreWindow(container);
            pointScoreWindow.sendNewScoreToMainWindow += PointScoreWindow_sendNewScoreToMainWindow;
            pointScoreWindow.sendChangeScore += PointScoreWindow_sendChangeScoreToMainWindow;
            pointScoreWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            //设置积分窗口父窗体
            pointScoreWindow.Owner = this;
            //显示窗口
            pointScoreWindow.ShowDialog();
            // ShowDialog blocks until the point-score window closes, so these Focusable resets run
            // afterwards. They keep focus off the review and quota buttons so that focus returns
            // to the main window.
            PointScoreButton.Focusable = false;
            BtnTechnicalReview.Focusable = false;
            blueVideoQuateButton.Focusable = false;
            refereeVideoQuateButton.Focusable = false;
            redVideoQuateButton.Focusable = false;
        }

        /// <summary>
        /// 观点分--执行录像
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void PointScoreWindow_sendChangeScoreToMainWindow(object sender, ChangeEventArgs e)
        {
            // An IsChange result shows yuan.png. Otherwise cha.png is shown, and for a blue or red
            // video request that side's replay quota is consumed.
            if (e.IsChange)
            {
                ShenYiTuPian.Source = new BitmapImage(new Uri("/Images/NewImages/yuan.png", UriKind.Relative));
            }
            else
            {
                ShenYiTuPian.Source = new BitmapImage(new Uri("/Images/NewImages/cha.png", UriKind.Relative));
                if (e.changeScoresEnum == ChangeScoresEnum.录像_Blue) //蓝
                {
                    // The quota is decremented in both branches. When it is 1 or less before the
                    // call, the indicator is collapsed and marked "×", the request button is
                    // disabled and an OUT entry is logged. For example, quota 2 → 1 keeps the
                    // indicator, while quota 1 → 0 disables the button.
                    if (blueVideoReplayQuota - 1 > 0)
                    {
                        IBlueIVR.Visibility = Visibility.Visible;
                        blueVideoReplayQuota--;
                    }
                    else
                    {
                        IBlueIVR.Visibility = Visibility.Collapsed;
                        IBlueIVR.Content = "×";
                        blueVideoQuateButton.IsEnabled = false;
                        matchPortPara.AddLogParameterToList("BLUE_VIDEO_REQUEST_OUT", 0, 0, 0, 0, 0, 0, 0, "");
                        blueVideoReplayQuota--;
                    }
                }
                else if (e.changeScoresEnum == ChangeScoresEnum.录像_Red) //红
                {
                    // Same quota rule as the blue branch, applied to redVideoReplayQuota, IRedIVR
                    // and redVideoQuateButton.
                    if (redVideoReplayQuota - 1 > 0)
                    {
                        IRedIVR.Visibility = Visibility.Visible;
                        redVideoReplayQuota--;
                    }
                    else
                    {
                        IRedIVR.Visibility = Visibility.Collapsed;
                        IRedIVR.Content = "×";
                        redVideoQuateButton.IsEnabled = false;
                        matchPortPara.AddLogParameterToList("RED_VIDEO_REQUEST_OUT", 0, 0, 0, 0, 0, 0, 0, "");
                        redVideoReplayQuota--;
                    }
                }
            }

            // Focus returns to the main window at once, and the graphics are hidden two seconds
            // later. The wait sleeps a thread-pool task rather than the UI thread, and ShowRecv
            // marshals back through the Dispatcher.
            pMainWindow.Focus();
            Task task = new Task(() =>
            {
                Thread.Sleep(2000);
                ShowRecv(e.changeScoresEnum);
            });
            task.Start();
        }

        /// <summary>
        /// 视频（观点）2秒内提交观点以后,控制上下场显示,
        /// </summary>
        public void ShowRecv(ChangeScoresEnum changeScoresEnum)
        {
            // Dispatcher.Invoke runs the body on the UI thread and blocks the caller until it
            // finishes. This lets the background task in
            // PointScoreWindow_sendChangeScoreToMainWindow call the method.
            this.Dispatcher.Invoke(new Action(() =>
            {
                SpTechnicalReview.Visibility = Visibility.Hidden;
                blueVideoQuateBu.Visibility = Visibility.Hidden;
                BuMu.Visibility = Visibility.Hidden;
                // Only the three video values send a broadcast, each after setting
                // wtUDPBroadcaseFlag to the matching HIDE flag. Any other value only hides the
                // panels.
                if (changeScoresEnum == ChangeScoresEnum.录像_Blue)
                {
                    wtUDPBroadcaseFlag = "HIDE_BLUE_IVR_GRAPHIC";
                    SendInfoBroadcastToWTTVG();
                }
                else if (changeScoresEnum == ChangeScoresEnum.录像_Red)
                {
                    wtUDPBroadcaseFlag = "HIDE_RED_IVR_GRAPHIC";
                    SendInfoBroadcastToWTTVG();
                }
                else if (changeScoresEnum == ChangeScoresEnum.Video_Referee)
                {
                    wtUDPBroadcaseFlag = "HIDE_REFEREE_IVR_GRAPHIC";
                    SendInfoBroadcastToWTTVG();
                }
            }));
        }

        /// <summary>
        /// 在积分窗口选择选手加分时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PointScoreWindow_sendNewScoreToMainWindow(object sender, MyEventArgs e)
        {
            #region 1加分逻辑 为Score属性赋值

            // Step by step, this refreshes score and gam-jeom labels from the shared config, takes
            // the round time from the point-score window, re-runs AutomaticDecisionContext, and
            // may end the round during rest time.
            NewGameConfig newGameConfig = MatchRoundRuleDetermineContext.Instance.newMatchConfig;
            // With total scoring outside the golden round, both score labels are always rewritten.
            // In the golden round, MatchClassification "0" rewrites them, "1" rewrites them only
            // when red's GoldGamJeom equals 2, and other values leave them. Without total scoring,
            // the UseDoubleGamJeom helper decides.
            if (MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
            {
                if (IsGoldenMatch)
                {
                    if (AppSettingHelper.GetSettingString("MatchClassification") == "0")
                    {
                        blueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
                        redScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
                    }
                    else if (AppSettingHelper.GetSettingString("MatchClassification") == "1")
                    {
                        if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GoldGamJeom ==
                            2)
                        {
                            blueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
                            redScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
                        }
                    }
                }
                else
                {
                    blueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
                    redScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
                }
            }
            else
            {
                ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
            }

            #endregion
            #region 2修改 总分、警告分和上一个修改

            //金点分赛制下
            if (MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
            {
                // The labels are crossed, so BlueGamJeomLabel shows red's value. Total scoring
                // shows GoldGamJeom in the golden round and GamJeomCount otherwise, and other
                // scoring shows GamJeom.
                if (IsGoldenMatch)
                {
                    //到了加时赛才得金点 更新金点
                    BlueGamJeomLabel.Content = newGameConfig.RedAthletes.AthletesScore.GoldGamJeom.ToString();
                    RedGamJeomLabel.Content = newGameConfig.BlueAthletes.AthletesScore.GoldGamJeom.ToString();
                }
                else
                {
                    BlueGamJeomLabel.Content = newGameConfig.RedAthletes.AthletesScore.GamJeomCount;
                    RedGamJeomLabel.Content = newGameConfig.BlueAthletes.AthletesScore.GamJeomCount;
                }
            }
            else
            {
                BlueGamJeomLabel.Content = newGameConfig.RedAthletes.AthletesScore.GamJeom;
                RedGamJeomLabel.Content = newGameConfig.BlueAthletes.AthletesScore.GamJeom;
            }

            #endregion
            //同步本次时间
            gameMinute = ChangesScore.Minute;
            // The time comes from ChangesScore. At 0 minutes with 10 seconds or less, the
            // millisecond display is used, so 0:08 goes to UpdateMillisecondUI. At 0:11 or 1:05,
            // the last-10-second flash stops and the normal time display is restored.
            gameSecond = ChangesScore.Second;
            //时间小于10秒
            if (gameMinute == 0f && gameSecond <= 10f)
            {
                //修改毫秒时触发
                UpdateMillisecondUI();
            }
            else
            {
                //恢复10秒闪烁UI
                StopLast10sTimeBorderFlash();
                RecoverRoundTimeUI();
            }

            // The round time text is copied from the static p_pointScoreWindow instance into both
            // the main label and RoundTimeModel, so a time edited there becomes the round time
            // here.
            roundTimeLabel.Text = UI.PointScoreWindow.p_pointScoreWindow.RoundTimeLabel.Text;
            RoundTimeModel.roundTime.Time = UI.PointScoreWindow.p_pointScoreWindow.RoundTimeLabel.Text;
            AutomaticDecisionContext(true);
            pMainWindow.Focus();
            
            // DifferentialMsgResult is kept only while the sentence state is 继续_Diffrential and is
            // reset to false in every other state.
            if (sentenceStateEnum != SentenceStateEnum.继续_Diffrential)
            {
                DifferentialMsgResult = false;
            }
            
            //3 检查是否达到 多次犯规的 判定条件
            if (IsResttime && IsGoldenMatch == false)
            {
                // During rest outside the golden round, the round is closed only when neither
                // athlete's GamJeomCount has reached MaxGamJeom. For example, MaxGamJeom 5 with
                // counts 3 and 4 ends the round, while counts 5 and 4 leave it as it is.
                int gamJeomCountCondition = Convert.ToInt32(MatchRoundRuleDetermineContext
                    .Instance.rulesPoints.MaxGamJeom);
                if (newGameConfig.BlueAthletes.AthletesScore.GamJeomCount >= gamJeomCountCondition)
                {
                }
                else if (newGameConfig.RedAthletes.AthletesScore.GamJeomCount >= gamJeomCountCondition)
                {
                }
                else
                {
                    // IsGivePoint and SwitchFlag are set before RoundEnd(false) is called, and the
                    // rest timer is started last.
                    IsGivePoint = false; //弃权为false
                    SwitchFlag = true;
                    RoundEnd(false);
                    TimerStatus(TimeType.回合局间休息_WT);
                }
            }
        }

        /// <summary>
        /// 按本回合优势者设置比分颜色
        /// </summary>
        public void RoundWinnerSetColor()
        {
            // Runs through Dispatcher.Invoke, so it can be called off the UI thread.
            // GetSuperiorityRoundWinner returning 1 colours blue's score yellow, 2 colours red's,
            // and any other value leaves both white. Both hit counts are refreshed on every call,
            // whatever the code.
            this.Dispatcher.Invoke(new Action(() =>
            {
                int winnerColorCode = GetSuperiorityRoundWinner(); //获取本回合优势者
                if (winnerColorCode == 1)
                {
                    //蓝色颜色为黄色
                    blueScoreLabel.Foreground = new SolidColorBrush(Colors.Yellow);
                    redScoreLabel.Foreground = new SolidColorBrush(Colors.White);
                }
                else if (winnerColorCode == 2)
                {
                    blueScoreLabel.Foreground = new SolidColorBrush(Colors.White);
                    redScoreLabel.Foreground = new SolidColorBrush(Colors.Yellow);
                }
                else
                {
                    blueScoreLabel.Foreground = new SolidColorBrush(Colors.White);
                    redScoreLabel.Foreground = new SolidColorBrush(Colors.White);
                }

                //@ 设置颜色之后 更新（hits）击打数
                TbBlueHitsNum.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore
                    .HitCount
                    .ToString();
                TbRedHitsNum.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore
                    .HitCount
                    .ToString();
            }));
        }

        #region 得分计数逻辑方法

        /// <summary>
        /// 控制台显示得分数
        /// v2.1.8 已经抛弃加时赛逻辑，以Judge判断的优势者为准
        /// </summary>
        private void ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition()
        {
            // Writes the scores for non-total scoring. "0" shows the plain score text, and "1"
            // shows parsed double-gam-jeom score + (GamJeom − list count) + 2 × list count. Other
            // values leave the labels. For example, parsed 5 with GamJeom 3 and one entry gives 5
            // + 2 + 2 = 9, and GamJeom 0 with two entries gives 5 − 2 + 4 = 7.
            NewGameConfig newGameConfig = MatchRoundRuleDetermineContext.Instance.newMatchConfig;
            if (AppSettingHelper.GetSettingString("UseDoubleGamJeom") == "0")
            {
                blueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
                redScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
            }
            else if (AppSettingHelper.GetSettingString("UseDoubleGamJeom") == "1")
            {
                var blueGamJeomCount = pMainWindow.blueGamJeomList.Count();
                var redGamJeomCount = pMainWindow.redGamJeomList.Count();

                var blueActualGamJeomCount = newGameConfig.BlueAthletes.AthletesScore.GamJeom;
                var redActualGamJeomCount = newGameConfig.RedAthletes.AthletesScore.GamJeom;
                var blueGamJeomDisparity = blueActualGamJeomCount - blueGamJeomCount;
                var redGamJeomDisparity = redActualGamJeomCount - redGamJeomCount;
                blueScoreLabel.Text =
                    (int.Parse(newGameConfig.BlueAthletes.AthletesScore
                        .CalculateScoreByDoubleGamJeomConditionToString()) +
                     blueGamJeomDisparity + blueGamJeomCount * 2).ToString();
                redScoreLabel.Text = (int.Parse(newGameConfig.RedAthletes.AthletesScore
                                         .CalculateScoreByDoubleGamJeomConditionToString()) +
                                     redGamJeomDisparity + redGamJeomCount * 2).ToString();
            }
        }

        /// <summary>
        /// Returns the same score as an int. color must be exactly "blue" or "red"; any other color
        /// or UseDoubleGamJeom value returns 0. In mode "0" the score comes from ToInt() rather
        /// than from parsing text.
        /// </summary>
        private int ReturnBlueAndRedScoreOnScoreboardByChosenGamJeomConditionForWTProtocol(string color)
        {
            NewGameConfig newGameConfig = MatchRoundRuleDetermineContext.Instance.newMatchConfig;
            int score = 0;
            if (AppSettingHelper.GetSettingString("UseDoubleGamJeom") == "0")
            {
                if (color == "blue")
                {
                    score = newGameConfig.BlueAthletes.AthletesScore.ToInt();
                }
                else if (color == "red")
                {
                    score = newGameConfig.RedAthletes.AthletesScore.ToInt();
                }
            }
            else if (AppSettingHelper.GetSettingString("UseDoubleGamJeom") == "1")
            {
                if (color == "blue")
                {
                    var blueGamJeomCount = pMainWindow.blueGamJeomList.Count();
                    var blueActualGamJeomCount = newGameConfig.BlueAthletes.AthletesScore.GamJeom;
                    var blueGamJeomDisparity = blueActualGamJeomCount - blueGamJeomCount;
                    score = int.Parse(newGameConfig.BlueAthletes.AthletesScore
                            .CalculateScoreByDoubleGamJeomConditionToString()) +
                        blueGamJeomDisparity + blueGamJeomCount * 2;
                }
                else if (color == "red")
                {
                    var redGamJeomCount = pMainWindow.redGamJeomList.Count();
                    var redActualGamJeomCount = newGameConfig.RedAthletes.AthletesScore.GamJeom;
                    var redGamJeomDisparity = redActualGamJeomCount - redGamJeomCount;
                    score = int.Parse(newGameConfig.RedAthletes.AthletesScore
                            .CalculateScoreByDoubleGamJeomConditionToString()) +
                        redGamJeomDisparity + redGamJeomCount * 2;
                }
            }

            return score;
        }

        /// <summary>
        /// 控制台显示的BlueOrRed得分数      这个方法控制台显示的分数 和 计算所有分的 方法是一致的 所以可以替换使用
        /// </summary>
        private int CountBlueOrRedScoreOnScoreboardByChosenGamJeomCondition(string color)
        {
            // Gives the same result as the helper above, but mode "0" parses
            // AthletesScore.ToString(). That parse and the int.Parse in mode "1" throw
            // FormatException if the text is not an integer. Both colours' values are computed
            // before color is checked, and an unknown color returns 0.
            NewGameConfig newGameConfig = MatchRoundRuleDetermineContext.Instance.newMatchConfig;
            int score = 0;
            if (AppSettingHelper.GetSettingString("UseDoubleGamJeom") == "0")
            {
                if (color == "blue")
                {
                    score = int.Parse(newGameConfig.BlueAthletes.AthletesScore.ToString());
                }
                else if (color == "red")
                {
                    score = int.Parse(newGameConfig.RedAthletes.AthletesScore.ToString());
                }
            }
            else if (AppSettingHelper.GetSettingString("UseDoubleGamJeom") == "1")
            {
                var blueGamJeomCount = blueGamJeomList.Count();
                var redGamJeomCount = redGamJeomList.Count();
                var blueActualGamJeomCount = newGameConfig.BlueAthletes.AthletesScore.GamJeom;
                var redActualGamJeomCount = newGameConfig.RedAthletes.AthletesScore.GamJeom;
                var blueGamJeomDisparity = blueActualGamJeomCount - blueGamJeomCount;
                var redGamJeomDisparity = redActualGamJeomCount - redGamJeomCount;
                if (color == "blue")
                {
                    score = int.Parse(
                        newGameConfig.BlueAthletes.AthletesScore
                            .CalculateScoreByDoubleGamJeomConditionToString()) +
                        blueGamJeomDisparity + blueGamJeomCount * 2;
                }
                else if (color == "red")
                {
                    score = int.Parse(newGameConfig.RedAthletes.AthletesScore
                            .CalculateScoreByDoubleGamJeomConditionToString()) +
                        redGamJeomDisparity + redGamJeomCount * 2;
                }
            }

            return score;
        }

        #endregion

        #endregion
    }
}
