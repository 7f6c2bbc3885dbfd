/*
 * Handles the three video-review request buttons and the button that ends a review, loads default
 * scoring rules and round settings into the shared MatchRoundRuleDetermineContext singleton, and
 * keeps the device battery and online displays in step with device events. Each review request
 * plays a looping sound, shows an overlay naming the requester, logs the request, broadcasts it
 * and builds point-score buttons; the resume handler applies the chosen points and restarts the
 * clock. Device handlers follow one pattern: offline handlers set saveLastDeviceOffLineStatus and
 * paint a bar red at zero, and for the four PSS sensors they also call OffLine() and show the
 * offline overlay. Online and battery handlers first call ReSetAllDeviceIsOnline, which clears the
 * overlay only when DeviceStatus reports every device connected. The rdbtnGroup2 radio button
 * decides whether the primary or the second set of PSS bars is updated, and an open functionWindow
 * gets a mirrored red bar.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using SelreLin.ConfigFile;
using SelreLin.Device;
using SelreLin.Model.AppModel.WT.Enum;
using SelreLin.UI;
using SelreLin.Untiy.ControlByDynamic;
using SelreLin.Untiy.Enum;
using SelreLin.Untiy.StateExt;

namespace SelreLin
{
    public partial class MainWindow
    {
        /// <summary>
        /// Opens a review requested by red. The order of steps matters because matchStatus holds
        /// PushGong only while the two send calls run and is then put back to NoAction, so code
        /// reading it later sees no action.
        /// </summary>
        private void redVideoQuateButton_Click(object sender, RoutedEventArgs e)
        {
            // loopFlag: true asks for the review sound to repeat rather than play once.
            DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.TechMettingPath, loopFlag: true);


            IsIVR = true;
            ShenYiName.Text = "RED";
            ShenYiName.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#E30000"));
            ShenYiTuPian.Source = new BitmapImage(new Uri("/Images/NewImages/luxiang.png", UriKind.Relative));
            // Records the requesting side as RedPoint in a static field on PointScoreWindow, so
            // the value is shared rather than held by any one window instance.
            PointScoreWindow.enumQuate = ChangeScoresEnum.RedPoint;
            // Dispatcher.Invoke runs the visibility changes synchronously on pMainWindow's UI
            // thread and returns only after they are applied; when already on that thread it runs
            // them inline.
            pMainWindow.Dispatcher.Invoke(() =>
            {
                BuMu.Visibility = Visibility.Visible;
                blueVideoQuateBu.Visibility = Visibility.Visible;
            });
            matchPortPara.AddLogParameterToList("RED_VIDEO_REQUEST");
            redVideoQuateButton.Focusable = false;
            // The requesting role is stored as the enum's name string, Player1 for red.
            wtIVRRole = RequestIVRRole.Player1.ToString();
            pMainWindow.WTMatchActionPosition();
            // matchStatus is set only around SendMatchInfoToWTOVR and SendInfoBroadcastToWTTVG and
            // reset to NoAction right after them.
            matchStatus = MatchAction.PushGong.ToString();
            pMainWindow.SendMatchInfoToWTOVR();
            pMainWindow.SendInfoBroadcastToWTTVG();
            matchStatus = MatchAction.NoAction.ToString();
            CreatePointScoreButton();


            // Red's request increments wtAthlete2RoundIVRTotal, while the blue handler increments
            // wtAthlete1RoundIVRTotal; keep this pairing when reading or changing these counters.
            wtAthlete2RoundIVRTotal = wtAthlete2RoundIVRTotal + 1;
        }

        /// <summary>
        /// Referee-requested review: same sound, overlay and point-score setup as the player
        /// handlers, but it sets wtUDPBroadcaseFlag instead of matchStatus, skips
        /// WTMatchActionPosition and SendMatchInfoToWTOVR, and increments no review counter.
        /// </summary>
        private void RefereeVideoQuateButton_Click(object sender, RoutedEventArgs e)
        {

            // Same looping review sound as the player handlers.
            DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.TechMettingPath, loopFlag: true);

            IsIVR = true;
            ShenYiName.Text = "REFEREE";
            ShenYiName.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFF"));
            ShenYiTuPian.Source = new BitmapImage(new Uri("/Images/NewImages/luxiang.png", UriKind.Relative));
            // RefereePoint marks the review as referee-requested in the shared static field.
            PointScoreWindow.enumQuate = ChangeScoresEnum.RefereePoint;

            pMainWindow.Dispatcher.Invoke(() =>
            {
                BuMu.Visibility = Visibility.Visible;
                blueVideoQuateBu.Visibility = Visibility.Visible;
            });
            matchPortPara.AddLogParameterToList("REFEREE_VIDEO_REQUEST");
            refereeVideoQuateButton.Focusable = false;
            wtIVRRole = RequestIVRRole.REFEREE.ToString();
            // The flag string is stored in a field and echoed to the console before the TVG
            // broadcast.
            wtUDPBroadcaseFlag = "VR_REFEREE_REQUEST";
            Console.WriteLine(wtUDPBroadcaseFlag);
            pMainWindow.SendInfoBroadcastToWTTVG();
            CreatePointScoreButton();
        }
        /// <summary>
        /// Blue's review request mirrors the red handler with Player2, BluePoint and a
        /// BlueVideoRequest status that exists only for the duration of the two sends.
        /// </summary>
        private void BlueVideoQuateButton_Click(object sender, RoutedEventArgs e)
        {
            DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.TechMettingPath, loopFlag: true);
            IsIVR = true;
            ShenYiName.Text = "BLUE";
            ShenYiName.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#2621B9"));
            ShenYiTuPian.Source = new BitmapImage(new Uri("/Images/NewImages/luxiang.png", UriKind.Relative));
            pMainWindow.Dispatcher.Invoke(() =>
            {
                BuMu.Visibility = Visibility.Visible;
                blueVideoQuateBu.Visibility = Visibility.Visible;
            });
            // Here enumQuate is set after the overlay appears instead of before it; since Invoke
            // finishes before returning, either order gives the same state when
            // CreatePointScoreButton runs.
            PointScoreWindow.enumQuate = ChangeScoresEnum.BluePoint;
            matchPortPara.AddLogParameterToList("BLUE_VIDEO_REQUEST");
            blueVideoQuateButton.Focusable = false;
            wtIVRRole = RequestIVRRole.Player2.ToString();
            pMainWindow.WTMatchActionPosition();
            matchStatus = MatchAction.BlueVideoRequest.ToString();
            pMainWindow.SendMatchInfoToWTOVR();
            pMainWindow.SendInfoBroadcastToWTTVG();
            matchStatus = MatchAction.NoAction.ToString();
            CreatePointScoreButton();

            // Blue's request increments the athlete-1 counter.
            wtAthlete1RoundIVRTotal = wtAthlete1RoundIVRTotal + 1;
        }

        /// <summary>
        /// Ends a review and resumes the match: reuses PointScoreButton_Click with the same sender
        /// and args, then clears pending received data, puts the match state to Stop and sets
        /// matchStatus to Start. Its name differs from redVideoQuateButton_Click only by the
        /// capital R.
        /// </summary>
        private void RedVideoQuateButton_Click(object sender, RoutedEventArgs e)
        {

            PointScoreButton_Click(sender, e);
            matchProcessContext.receiveMatchDataEnum = ReceiveMatchDataEnum.Null;
            matchProcessContext.matchStateEnum = MatchStateEnum.Stop;
            //未结束，继续比赛
            matchStatus = MatchAction.Start.ToString();
            // Chooses how the clock resumes: at 0:07, gameMinute 0 and gameSecond 7 go through
            // TimerStatus(Standard); at 0:10 or 1:05 the existing aTimer is simply started again.
            if (gameMinute == 0 && gameSecond < 10)
            {
                TimerStatus(PssEnum.TimeType.Standard);
            }
            else
            {
                aTimer.Start();
            }
            // BlueVideoQuate from the match config is converted with Convert.ToInt32, which throws
            // on non-numeric text; a result of 0 or less leaves the blue button's IsEnabled as it
            // was. Only the blue button is re-enabled here.
            if (Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueVideoQuate) > 0)
            {
                blueVideoQuateButton.IsEnabled = true;
            }
        }

        private void lblClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void Determinate_Click(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// 通过静态资源Key获得动态的配置 
        /// </summary>
        public string GetResourceString(string resourceKey)
        {
            // TryFindResource returns null for a missing key and the as-cast returns null for a
            // non-string resource, so callers get null rather than an exception in both cases.
            return TryFindResource(resourceKey) as string;
        }
        /// <summary>
        /// 获得默认的得分规则配置 
        /// </summary>
        public void GetDefaultRulesPoints()
        {
            // Copies each default rule value from RulesData.Default into the shared rulesPoints
            // object, overwriting whatever an earlier match set there.
            MatchRoundRuleDetermineContext.Instance.rulesPoints.BodyPoints =
                ConfigFile.RulesData.Default.BodyPoints;
            MatchRoundRuleDetermineContext.Instance.rulesPoints.BodyTechPoints =
                ConfigFile.RulesData.Default.BodyTechPoints;
            MatchRoundRuleDetermineContext.Instance.rulesPoints.HeadPoints =
                ConfigFile.RulesData.Default.HeadPoints;
            MatchRoundRuleDetermineContext.Instance.rulesPoints.HeadTechPoints =
                ConfigFile.RulesData.Default.HeadTechPoints;
            MatchRoundRuleDetermineContext.Instance.rulesPoints.NearMissLevel =
                ConfigFile.RulesData.Default.NearMissLevel;
            // OvertimePoints is the only setting passed through Convert.ToInt32; if it cannot be
            // converted, this throws and the remaining copies and round settings are skipped.
            MatchRoundRuleDetermineContext.Instance.rulesPoints.OvertimePoints =
                Convert.ToInt32(ConfigFile.RulesData.Default.OvertimePoints);
            MatchRoundRuleDetermineContext.Instance.rulesPoints.PARASpinningKickPoints =
                ConfigFile.RulesData.Default.PARASpinningKickPoints;
            MatchRoundRuleDetermineContext.Instance.rulesPoints.PARATurningKickPoints =
                ConfigFile.RulesData.Default.PARATurningKickPoints;
            MatchRoundRuleDetermineContext.Instance.rulesPoints.PunchPoints =
                ConfigFile.RulesData.Default.PunchPoints;
            MatchRoundRuleDetermineContext.Instance.rulesPoints.CellingScore =
                ConfigFile.RulesData.Default.CellingScore;
            MatchRoundRuleDetermineContext.Instance.rulesPoints.DiffScore =
                ConfigFile.RulesData.Default.DiffScore;
            MatchRoundRuleDetermineContext.Instance.rulesPoints.MaxGamJeom =
                ConfigFile.RulesData.Default.MaxGamJeom;
            // Only the first row of the default round config is read; an empty table makes Rows[0]
            // throw before any round setting is applied.
            DataTable RecordData = _functionManagerService.GetPDefaultRoundConfig();
            // MatchType "0" selects total-score mode and "1" best-of mode; any other value leaves
            // IsTotalScore and the button caption unchanged. TryFindResource(...).ToString()
            // throws if the caption key is missing.
            if (RecordData.Rows[0]["MatchType"].ToString() == "0")
            {

                MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore = true;
                pMainWindow.IsTotalScorebutton.Content = this.TryFindResource("Totalsom").ToString();
            }
            else if (RecordData.Rows[0]["MatchType"].ToString() == "1")
            {
                MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore = false;
                pMainWindow.IsTotalScorebutton.Content = this.TryFindResource("BestOfsom").ToString();
            }

            // The next-match URL and round number are copied only when both are non-empty; if
            // either is empty, ovr_HostUrl, ovr_NextMatchRNumber and wtMat keep their previous
            // values.
            if (OvrUrl.Default.NextMatchUrl != "" && OvrUrl.Default.NextMatchRNumber != "")
            {
                MatchRoundRuleDetermineContext.Instance.ovr_HostUrl = OvrUrl.Default.NextMatchUrl;
                MatchRoundRuleDetermineContext.Instance.ovr_NextMatchRNumber = OvrUrl.Default.NextMatchRNumber;
                wtMat = OvrUrl.Default.NextMatchRNumber;
            }
        }
        #region 一下是设备上线和下线的状态
        /// <summary>
        /// Judge battery update: ReSetAllDeviceIsOnline is called for its side effects and its
        /// result ignored, so the judge bar is repainted and filled from getEle even while another
        /// device is offline, unlike the PSS handlers, which update only when all devices are
        /// online.
        /// </summary>
        private void judge1DeviceEleChange()
        {
            ReSetAllDeviceIsOnline();
            judge1PowerProgressBar.Background = CColor.BlackLinearGradientBrush();
            judge1PowerProgressBar.Value = judge1Device.getEle();
        }
        /// <summary>
        /// Same pattern as judge1DeviceEleChange for judge 2's bar.
        /// </summary>
        private void judge2DeviceEleChange()
        {
            ReSetAllDeviceIsOnline();
            judge2PowerProgressBar.Background = CColor.BlackLinearGradientBrush();
            judge2PowerProgressBar.Value = judge2Device.getEle();
        }
        /// <summary>
        /// 裁判设备下线
        /// </summary>
        private void judge2DeviceOffline()
        {
            // Judge offline handlers set the flag and zero the bar, but unlike the PSS offline
            // handlers they neither call OffLine() nor show the offline overlay.
            saveLastDeviceOffLineStatus = true;
            judge2PowerProgressBar.Background = CColor.RedLinearGradientBrush();
            judge2PowerProgressBar.Value = 0;
            // functionWindow is mirrored only when it exists; these writes are not wrapped in
            // Dispatcher.Invoke, so they run on whichever thread called the handler.
            if (functionWindow != null)
            {
                functionWindow.judge2PowerProgressBar_.Background = CColor.RedLinearGradientBrush();
                functionWindow.judge2PowerProgressBar_.Value = 0;
            }
        }

        /// <summary>
        /// Same pattern as judge1DeviceEleChange for judge 3's bar.
        /// </summary>
        private void judge3DeviceEleChange()
        {
            ReSetAllDeviceIsOnline();
            judge3PowerProgressBar.Background = CColor.BlackLinearGradientBrush();
            judge3PowerProgressBar.Value = judge3Device.getEle();
        }
        /// <summary>
        /// 裁判设备下线
        /// </summary>
        private void judge3DeviceOffline()
        {
            // Judge 3 offline: flag, red bar at 0, and the mirror in functionWindow when open.
            saveLastDeviceOffLineStatus = true;
            judge3PowerProgressBar.Background = CColor.RedLinearGradientBrush();
            judge3PowerProgressBar.Value = 0;
            if (functionWindow != null)
            {
                functionWindow.judge3PowerProgressBar_.Background = CColor.RedLinearGradientBrush();
                functionWindow.judge3PowerProgressBar_.Value = 0;
            }
        }
        private void judge1DeviceOffline()
        {
            // Judge 1 offline: same steps as the other judge offline handlers.
            saveLastDeviceOffLineStatus = true;
            judge1PowerProgressBar.Background = CColor.RedLinearGradientBrush();
            judge1PowerProgressBar.Value = 0;
            if (functionWindow != null)
            {
                functionWindow.judge1PowerProgressBar_.Background = CColor.RedLinearGradientBrush();
                functionWindow.judge1PowerProgressBar_.Value = 0;
            }
        }
        /// <summary>
        /// 检测所有设备是否处于上线状态，如果有一个在下线状态，则系统处于下线状态
        /// </summary>
        public bool DeviceStatus()
        {
            // All seven devices must report getStatus true, three judges and four PSS sensors, and
            // && stops at the first false. The PSS sensors then also need InterfaceStatus true;
            // for example, every getStatus true but redUseHeadDevice.InterfaceStatus false still
            // returns false.
            if (judge2Device.getStatus() && judge3Device.getStatus() && judge1Device.getStatus() && redUseBodyDevice.getStatus() && blueUseHeadDevice.getStatus() && redUseHeadDevice.getStatus()
              && blueUseBodyDevice.getStatus())
            {
                if (blueUseBodyDevice.InterfaceStatus && blueUseHeadDevice.InterfaceStatus && redUseHeadDevice.InterfaceStatus && redUseBodyDevice.InterfaceStatus)
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// When DeviceStatus is true it calls OnLine(), hides the offline overlay and clears
        /// saveLastDeviceOffLineStatus; when false it touches nothing, so an overlay shown by an
        /// earlier offline event stays up.
        /// </summary>
        private bool ReSetAllDeviceIsOnline()
        {
            if (DeviceStatus())
            {
                OnLine();
                Equipment.Visibility = Visibility.Hidden;
                SheBeiBuMu.Visibility = Visibility.Hidden;
                saveLastDeviceOffLineStatus = false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 蓝躯干设备电量发生变化
        /// </summary>
        public void blueBodyDeviceEleChange()
        {
            // The battery reading is applied only after every device is back online; while any
            // device is offline the bar keeps the red zero set by the offline handler.
            if (ReSetAllDeviceIsOnline())
            {
                // GetValueOrDefault treats an unset (null) radio state as false, so the primary
                // bar is updated in that case.
                if (rdbtnGroup2.IsChecked.GetValueOrDefault())
                {
                    blueBodyPowerProgressBar2.Background = CColor.BlackLinearGradientBrush();
                    blueBodyPowerProgressBar2.Value = blueUseBodyDevice.getEle();
                }
                else
                {
                    blueBodyPowerProgressBar.Background = CColor.BlackLinearGradientBrush();
                    blueBodyPowerProgressBar.Value = blueUseBodyDevice.getEle();
                }
            }
        }
        /// <summary>
        /// 蓝躯干设备下线
        /// </summary>
        private void blueBodyDeviceOffline()
        {
            // Steps run flag, OffLine(), then overlay; because Invoke is synchronous, the overlay
            // and red bar are in place before the functionWindow mirror runs and before the caller
            // continues.
            saveLastDeviceOffLineStatus = true;
            OffLine();
            pMainWindow.Dispatcher.Invoke(new Action(() =>
            {
                SheBeiBuMu.Visibility = Visibility.Visible;
                Equipment.Visibility = Visibility.Visible;
                // The overlay names the body sensor and colours the label blue;
                // TryFindResource(...).ToString() throws if the key is missing.
                camp.Text = this.TryFindResource("TrunkPSS").ToString();
                camp.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#2d00e1"));
                Offline.Source = new BitmapImage(new Uri("/Images/equTestpng/bluebody.png", UriKind.Relative));
                string text = this.TryFindResource("Devicedropped").ToString();
                // When PQMatching is true, the word for offline ("下线") in the message is swapped
                // for the word for dropped ("掉线"); if the resource text lacks that word, Replace
                // leaves it unchanged.
                if (PQMatching)
                {
                    text = text.Replace("下线", "掉线");
                }
                tbxiaxian.Text = text;
                // Only the bar of the selected group turns red; the other group's bar keeps its
                // last value.
                if (rdbtnGroup2.IsChecked.GetValueOrDefault())
                {
                    blueBodyPowerProgressBar2.Background = CColor.RedLinearGradientBrush();
                    blueBodyPowerProgressBar2.Value = 0;
                }
                else
                {
                    blueBodyPowerProgressBar.Background = CColor.RedLinearGradientBrush();
                    blueBodyPowerProgressBar.Value = 0;
                }

            }));
            if (functionWindow != null)
            {
                functionWindow.blueBodyPowerProgressBar_.Background = CColor.RedLinearGradientBrush();
                functionWindow.blueBodyPowerProgressBar_.Value = 0;
            }
        }

        /// <summary>
        /// 蓝头部设备电量发生变化
        /// </summary>
        public void blueHeadDeviceEleChange()
        {
            // Blue head battery: applied only when ReSetAllDeviceIsOnline reports every device
            // online, to the group chosen by rdbtnGroup2.
            if (ReSetAllDeviceIsOnline())
            {
                if (rdbtnGroup2.IsChecked.GetValueOrDefault())
                {
                    blueHeadPowerProgressBar2.Background = CColor.BlackLinearGradientBrush();
                    blueHeadPowerProgressBar2.Value = blueUseHeadDevice.getEle();
                }
                else
                {
                    blueHeadPowerProgressBar.Background = CColor.BlackLinearGradientBrush();
                    blueHeadPowerProgressBar.Value = blueUseHeadDevice.getEle();
                }
            }
        }
        /// <summary>
        /// Runs the full offline path, then turns the primary bar yellow. This always targets the
        /// primary bar: with rdbtnGroup2 checked, the second bar is red and the primary turns
        /// yellow; otherwise yellow replaces the red just set.
        /// </summary>
        private void blueBodyDeviceInterfaceOffLine()
        {
            blueBodyDeviceOffline();
            blueBodyPowerProgressBar.Background = Brushes.Yellow;
        }
        /// <summary>
        /// The primary bar is first set black at 99, then overwritten with the real reading only if
        /// every device is online. Example: the blue body interface reconnects while judge 2 is
        /// offline, so the primary bar shows black at 99 and the overlay stays.
        /// </summary>
        private void blueBodyDeviceInterfaceOnLine()
        {

            blueBodyPowerProgressBar.Background = CColor.BlackLinearGradientBrush();
            blueBodyPowerProgressBar.Value = 99;
            if (ReSetAllDeviceIsOnline())
            {
                if (rdbtnGroup2.IsChecked.GetValueOrDefault())
                {
                    blueBodyPowerProgressBar2.Background = CColor.BlackLinearGradientBrush();
                    blueBodyPowerProgressBar2.Value = blueUseBodyDevice.getEle();
                }
                else
                {
                    blueBodyPowerProgressBar.Background = CColor.BlackLinearGradientBrush();
                    blueBodyPowerProgressBar.Value = blueUseBodyDevice.getEle();
                }
            }
        }


        /// <summary>
        /// 蓝头部设备下线
        /// </summary>
        private void blueHeadDeviceOffline()
        {
            // Blue head offline follows the same steps as blueBodyDeviceOffline with the head
            // label and image.
            saveLastDeviceOffLineStatus = true;
            OffLine();
            pMainWindow.Dispatcher.Invoke(new Action(() =>
            {
                SheBeiBuMu.Visibility = Visibility.Visible;
                Equipment.Visibility = Visibility.Visible;
                camp.Text = this.TryFindResource("HeadPSS").ToString();
                camp.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#2d00e1"));
                Offline.Source = new BitmapImage(new Uri("/Images/equTestpng/bluehead.png", UriKind.Relative));
                string text = this.TryFindResource("Devicedropped").ToString();
                if (PQMatching)
                {
                    text = text.Replace("下线", "掉线");
                }
                tbxiaxian.Text = text;
                // rdbtnGroup2 checked means the second device set is in use, so its bar is the one
                // turned red.
                if (rdbtnGroup2.IsChecked.GetValueOrDefault()) /////////////第二个设备连接
                {
                    blueHeadPowerProgressBar2.Background = CColor.RedLinearGradientBrush();
                    blueHeadPowerProgressBar2.Value = 0;
                }
                else
                {
                    blueHeadPowerProgressBar.Background = CColor.RedLinearGradientBrush();
                    blueHeadPowerProgressBar.Value = 0;
                }
            }));
            if (functionWindow != null)
            {
                functionWindow.blueHeadPowerProgressBar_.Background = CColor.RedLinearGradientBrush();
                functionWindow.blueHeadPowerProgressBar_.Value = 0;
            }
        }
        /// <summary>
        /// Offline path first, then yellow on the primary head bar regardless of the selected
        /// group.
        /// </summary>
        private void blueHeadDeviceInterfaceOffLine()
        {
            blueHeadDeviceOffline();
            blueHeadPowerProgressBar.Background = Brushes.Yellow;

        }
        /// <summary>
        /// Same sequence as blueBodyDeviceInterfaceOnLine: a provisional 99, replaced by getEle
        /// only when all devices are online.
        /// </summary>
        private void blueHeadDeviceInterfaceOnLine()
        {
            blueHeadPowerProgressBar.Background = CColor.BlackLinearGradientBrush();
            blueHeadPowerProgressBar.Value = 99;
            if (ReSetAllDeviceIsOnline())
            {
                if (rdbtnGroup2.IsChecked.GetValueOrDefault())
                {
                    blueHeadPowerProgressBar2.Background = CColor.BlackLinearGradientBrush();
                    blueHeadPowerProgressBar2.Value = blueUseHeadDevice.getEle();
                }
                else
                {
                    blueHeadPowerProgressBar.Background = CColor.BlackLinearGradientBrush();
                    blueHeadPowerProgressBar.Value = blueUseHeadDevice.getEle();
                }
            }
        }


        /// <summary>
        /// 红躯干设备电量发生变化
        /// </summary>
        public void redBodyDeviceEleChange()
        {
            // Red body battery: updated only when every device is online, on the group chosen by
            // rdbtnGroup2.
            if (ReSetAllDeviceIsOnline())
            {
                if (rdbtnGroup2.IsChecked.GetValueOrDefault())
                {
                    redBodyPowerProgressBar2.Background = CColor.BlackLinearGradientBrush();
                    redBodyPowerProgressBar2.Value = redUseBodyDevice.getEle();
                }
                else
                {
                    redBodyPowerProgressBar.Background = CColor.BlackLinearGradientBrush();
                    redBodyPowerProgressBar.Value = redUseBodyDevice.getEle();
                }
            }
        }

        /// <summary>
        /// 红躯干设备下线
        /// </summary>
        private void redBodyDeviceOffline()
        {
            // Red body offline mirrors the blue body handler, with a red label and the red body
            // image.
            saveLastDeviceOffLineStatus = true;
            OffLine();
            pMainWindow.Dispatcher.Invoke(new Action(() =>
            {
                SheBeiBuMu.Visibility = Visibility.Visible;
                Equipment.Visibility = Visibility.Visible;
                camp.Text = this.TryFindResource("TrunkPSS").ToString();
                camp.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ff0000"));
                Offline.Source = new BitmapImage(new Uri("/Images/equTestpng/redbody.png", UriKind.Relative));
                string text = this.TryFindResource("Devicedropped").ToString();
                // PQMatching == true behaves the same as the plain bool test in the blue handlers.
                if (PQMatching == true)
                {
                    text = text.Replace("下线", "掉线");
                }
                tbxiaxian.Text = text;
                if (rdbtnGroup2.IsChecked.GetValueOrDefault())
                {
                    redBodyPowerProgressBar2.Background = CColor.RedLinearGradientBrush();
                    redBodyPowerProgressBar2.Value = 0;
                }
                else
                {
                    redBodyPowerProgressBar.Background = CColor.RedLinearGradientBrush();
                    redBodyPowerProgressBar.Value = 0;

                }
            }));
            if (functionWindow != null)
            {
                functionWindow.redBodyPowerProgressBar_.Background = CColor.RedLinearGradientBrush();
                functionWindow.redBodyPowerProgressBar_.Value = 0;
            }
        }
        /// <summary>
        /// Offline path, then yellow on the primary red body bar even when the second group is
        /// selected.
        /// </summary>
        private void redBodyDeviceInterfaceOffLine()
        {
            redBodyDeviceOffline();
            redBodyPowerProgressBar.Background = Brushes.Yellow;

        }
        /// <summary>
        /// Black at 99 first; the true reading replaces it only if ReSetAllDeviceIsOnline returns
        /// true.
        /// </summary>
        private void redBodyDeviceInterfaceOnLine()
        {
            redBodyPowerProgressBar.Background = CColor.BlackLinearGradientBrush();
            redBodyPowerProgressBar.Value = 99;
            if (ReSetAllDeviceIsOnline())
            {
                if (rdbtnGroup2.IsChecked.GetValueOrDefault())
                {
                    redBodyPowerProgressBar2.Background = CColor.BlackLinearGradientBrush();
                    redBodyPowerProgressBar2.Value = redUseBodyDevice.getEle();
                }
                else
                {
                    redBodyPowerProgressBar.Background = CColor.BlackLinearGradientBrush();
                    redBodyPowerProgressBar.Value = redUseBodyDevice.getEle();
                }
            }
        }

        /// <summary>
        /// 红头部设备电量发生变化
        /// </summary>
        public void redHeadDeviceEleChange()
        {
            // Red head battery: ignored while any device is offline, otherwise written to the
            // selected group's bar.
            if (ReSetAllDeviceIsOnline())
            {
                if (rdbtnGroup2.IsChecked.GetValueOrDefault())
                {
                    redHeadPowerProgressBar2.Background = CColor.BlackLinearGradientBrush();
                    redHeadPowerProgressBar2.Value = redUseHeadDevice.getEle();
                }
                else
                {
                    redHeadPowerProgressBar.Background = CColor.BlackLinearGradientBrush();
                    redHeadPowerProgressBar.Value = redUseHeadDevice.getEle();
                }
            }
        }

        /// <summary>
        /// 红头部设备下线
        /// </summary>
        private void redHeadDeviceOffline()
        {
            // Red head offline mirrors the blue head handler, with a red label and the red head
            // image.
            saveLastDeviceOffLineStatus = true;
            OffLine();
            pMainWindow.Dispatcher.Invoke(new Action(() =>
            {
                SheBeiBuMu.Visibility = Visibility.Visible;
                Equipment.Visibility = Visibility.Visible;
                camp.Text = this.TryFindResource("HeadPSS").ToString();
                camp.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ff0000"));
                Offline.Source = new BitmapImage(new Uri("/Images/equTestpng/redhead.png", UriKind.Relative));
                string text = this.TryFindResource("Devicedropped").ToString();
                if (PQMatching == true)
                {
                    text = text.Replace("下线", "掉线");
                }
                tbxiaxian.Text = text;
                if (rdbtnGroup2.IsChecked.GetValueOrDefault())
                {
                    redHeadPowerProgressBar2.Background = CColor.RedLinearGradientBrush();
                    redHeadPowerProgressBar2.Value = 0;
                }
                else
                {
                    redHeadPowerProgressBar.Background = CColor.RedLinearGradientBrush();
                    redHeadPowerProgressBar.Value = 0;
                }
            }));
            if (functionWindow != null)
            {
                functionWindow.redHeadPowerProgressBar_.Background = CColor.RedLinearGradientBrush();
                functionWindow.redHeadPowerProgressBar_.Value = 0;
            }
        }
        /// <summary>
        /// Offline path, then yellow on the primary red head bar.
        /// </summary>
        private void redHeadDeviceInterfaceOffLine()
        {
            redHeadDeviceOffline();
            redHeadPowerProgressBar.Background = Brushes.Yellow;

        }
        /// <summary>
        /// Provisional 99 on the primary bar, replaced by getEle on the selected group only once
        /// every device is online.
        /// </summary>
        private void redHeadDeviceInterfaceOnLine()
        {
            redHeadPowerProgressBar.Background = CColor.BlackLinearGradientBrush();
            redHeadPowerProgressBar.Value = 99;
            if (ReSetAllDeviceIsOnline())
            {
                if (rdbtnGroup2.IsChecked.GetValueOrDefault())
                {
                    redHeadPowerProgressBar2.Background = CColor.BlackLinearGradientBrush();
                    redHeadPowerProgressBar2.Value = redUseHeadDevice.getEle();
                }
                else
                {
                    redHeadPowerProgressBar.Background = CColor.BlackLinearGradientBrush();
                    redHeadPowerProgressBar.Value = redUseHeadDevice.getEle();
                }
            }
        }
        #endregion
    }
}
