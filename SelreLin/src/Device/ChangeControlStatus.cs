/*
 * Shows the state of the judge and athlete devices on screen and records which of them answered a
 * connect request. Each connect method calls ConnectEqu, which writes a request to the match
 * serial port and then reads the IsGetMac flag that the receive side of ProtocolResolve must set
 * during a 50 ms wait. A unit that answers is stored as enabled in the shared
 * MatchRoundRuleDetermineContext. A unit that does not answer clears FunctionWindow.IsConnectEqu
 * and turns its bar in the function window red. Separate methods reset the main window's seven
 * power bars to black (offline) or gray (not yet connected) and switch the match controls when the
 * judge receiver drops or returns. These methods marshal their work onto the UI thread through the
 * main window's Dispatcher.
 */
using SelreLin.Untiy;
using ControlByDynamic = SelreLin.Untiy.ControlByDynamic;
using SelreLin.Untiy.Enum;
using SelreLin.Untiy.StateExt;
using SelreLin.Untiy.UtilsExt;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using SelreLin.SerialPortContext;
using SelreLin.UI.ConfigWindow;


namespace SelreLin.Device
{
    /// <summary>
    /// 改变控件状态
    /// </summary>
    class ChangeControlStatus
    {
        /// <summary>
        /// 电力显示
        /// </summary>
        /// <param name="bar"></param>
        /// <param name="eleValue"></param>
        public static void DisplayDumpEnergy(ProgressBar bar, double eleValue)
        {
            // eleValue must lie in the bar's Minimum to Maximum range.
            bar.Value = eleValue;
            // Each call replaces the bar's background with the black gradient, whatever color the
            // bar had before.
            bar.Background= SelreLin.Untiy.ControlByDynamic.CColor.BlackLinearGradientBrush();
        }

        /// <summary>
        /// SendCount is not used. The unit is taken as connected if the receive side sets IsGetMac
        /// within 50 ms of the request.
        /// </summary>
        public static bool ConnectEqu(int SendCount, string EquNumber)
        {
            bool result = false;
            // The fixed prefix is joined directly to the unit number, so EquNumber is sent as
            // given, with no check or padding here.
            ProtocolResolve.WriteToPort(MainWindow.matchPort, "a52309" + EquNumber);
            // The sleep blocks whichever thread calls this method. Each probe costs at least 50
            // ms, so ConnectBodyEqu and ConnectHeadEqu each wait at least 100 ms.
            System.Threading.Thread.Sleep(50);
            // The result depends only on the shared flag, so a reply is matched to this unit only
            // by its timing.
            result = ProtocolResolve.IsGetMac;
            // The flag is reset after each read so that one unit's reply cannot count for the next
            // unit.
            ProtocolResolve.IsGetMac = false;
            return result;
        }

        /// <summary>
        /// 连接裁判机1号
        /// </summary>
        /// <param name="ConnectNumber"></param>
        /// <param name="equNumber"></param>
        /// <param name="alreadyConnectEquNumber"></param>
        /// <returns></returns>
        public static bool ConnectJudge1(int ConnectNumber, string equNumber,int alreadyConnectEquNumber)
        {
            // ConnectNumber is passed on to ConnectEqu, which ignores it.
            if (ConnectEqu(ConnectNumber, equNumber))
            {
                // The enable flag and the unit number are written only on success. A failed
                // attempt leaves any earlier values in place rather than clearing them.
                MatchRoundRuleDetermineContext.Instance.judgesEqu.Judges1Enable = true;
                MatchRoundRuleDetermineContext.Instance.judgesEqu.Judges1 = equNumber;
                // JudgesCount is overwritten with the caller's running total and not incremented
                // here.
                MatchRoundRuleDetermineContext.Instance.judgesEqu.JudgesCount = alreadyConnectEquNumber;
                return true;
            }
            else
            {
                // Nothing in this file sets IsConnectEqu back to true, so one failed unit leaves
                // it false for the rest of the attempt.
                FunctionWindow.IsConnectEqu = false;
                // The red brush goes on the function window's bar. The main window's bars, which
                // the offline and init methods reset, are not changed here.
                FunctionWindow.functionWindow.judge1PowerProgressBar_.Background = ControlByDynamic.CColor.RedLinearGradientBrush();
                return false;
            }
        }
        /// <summary>
        /// 连接裁判机2号
        /// </summary>
        /// <param name="ConnectNumber"></param>
        /// <param name="equNumber"></param>
        /// <param name="alreadyConnectEquNumber"></param>
        /// <returns></returns>
        public static bool ConnectJudge2(int ConnectNumber, string equNumber, int alreadyConnectEquNumber)
        {
            if (ConnectEqu(ConnectNumber, equNumber))
            {
                MatchRoundRuleDetermineContext.Instance.judgesEqu.Judges2Enable = true;
                MatchRoundRuleDetermineContext.Instance.judgesEqu.Judges2 = equNumber;
                // For example, a caller that passes 2 after judge 2 answers leaves JudgesCount at
                // 2, whether or not judge 1 connected.
                MatchRoundRuleDetermineContext.Instance.judgesEqu.JudgesCount = alreadyConnectEquNumber;
                return true;
            }
            else
            {
                FunctionWindow.IsConnectEqu = false;
                FunctionWindow.functionWindow.judge2PowerProgressBar_.Background = ControlByDynamic.CColor.RedLinearGradientBrush();
                return false;
            }
        }

        /// <summary>
        /// 连接裁判机3号
        /// </summary>
        /// <param name="ConnectNumber"></param>
        /// <param name="equNumber"></param>
        /// <param name="alreadyConnectEquNumber"></param>
        /// <returns></returns>
        public static bool ConnectJudge3(int ConnectNumber, string equNumber, int alreadyConnectEquNumber)
        {
            if (ConnectEqu(ConnectNumber, equNumber))
            {
                MatchRoundRuleDetermineContext.Instance.judgesEqu.Judges3Enable = true;
                MatchRoundRuleDetermineContext.Instance.judgesEqu.Judges3 = equNumber;
                MatchRoundRuleDetermineContext.Instance.judgesEqu.JudgesCount = alreadyConnectEquNumber;
                return true;
            }
            else
            {
                FunctionWindow.IsConnectEqu = false;
                FunctionWindow.functionWindow.judge3PowerProgressBar_.Background = ControlByDynamic.CColor.RedLinearGradientBrush();
                return false;
            }
        }

        /// <summary>
        /// 连接蓝红端身体
        /// </summary>
        /// <returns></returns>
        public static bool ConnectBodyEqu(int ConnectNumber, string blueBodyEquNumber, string redBodyEquNumber)
        {
            // Blue and red are tried separately, so one can succeed while the other fails. The
            // method returns false in every case.
            if (ConnectEqu(ConnectNumber, blueBodyEquNumber))
            {
                MatchRoundRuleDetermineContext.Instance.blueAthleteEqu.BodyEnable = true;
                MatchRoundRuleDetermineContext.Instance.blueAthleteEqu.Body = blueBodyEquNumber;
                // Nothing in this file resets EquCount, so calling again for a unit already
                // connected counts it a second time.
                MatchRoundRuleDetermineContext.Instance.blueAthleteEqu.EquCount++;
            }
            else
            {
                FunctionWindow.IsConnectEqu = false;
                FunctionWindow.functionWindow.blueBodyPowerProgressBar_.Background = ControlByDynamic.CColor.RedLinearGradientBrush();
            }
            // Red is probed even when blue failed, and right after it, so blue's wait ends before
            // red's request is sent.
            if (ConnectEqu(ConnectNumber, redBodyEquNumber))
            {
                MatchRoundRuleDetermineContext.Instance.redAthleteEqu.BodyEnable = true;
                MatchRoundRuleDetermineContext.Instance.redAthleteEqu.Body = redBodyEquNumber;
                // Each side increments its own EquCount.
                MatchRoundRuleDetermineContext.Instance.redAthleteEqu.EquCount++;
            }
            else
            {
                FunctionWindow.IsConnectEqu = false;
                FunctionWindow.functionWindow.redBodyPowerProgressBar_.Background = ControlByDynamic.CColor.RedLinearGradientBrush();
            }
            // Callers cannot learn the outcome from the return value; they must read the
            // BodyEnable flags or the bar colors.
            return false;
        }

       

        /// <summary>
        /// 蓝红安全头盔
        /// </summary>
        /// <param name="ConnectNumber"></param>
        /// <param name="blueHeadEquNumber"></param>
        /// <param name="redHeadEquNumber"></param>
        /// <returns></returns>
        public static bool ConnectHeadEqu(int ConnectNumber, string blueHeadEquNumber, string redHeadEquNumber)
        {
            // Head units write the Head fields and count in the same EquCount as the body units.
            if (ConnectEqu(ConnectNumber, blueHeadEquNumber))
            {
                // The blue side's EquCount is raised by both body and head successes, so it
                // reaches 2 when both blue units answer once.
                MatchRoundRuleDetermineContext.Instance.blueAthleteEqu.HeadEnable = true;
                MatchRoundRuleDetermineContext.Instance.blueAthleteEqu.Head = blueHeadEquNumber;
                MatchRoundRuleDetermineContext.Instance.blueAthleteEqu.EquCount++;
            }
            else
            {
                FunctionWindow.IsConnectEqu = false;
                FunctionWindow.functionWindow.blueHeadPowerProgressBar_.Background = ControlByDynamic.CColor.RedLinearGradientBrush();
            }
            if (ConnectEqu(ConnectNumber, redHeadEquNumber))
            {
                MatchRoundRuleDetermineContext.Instance.redAthleteEqu.HeadEnable = true;
                MatchRoundRuleDetermineContext.Instance.redAthleteEqu.Head = redHeadEquNumber;
                MatchRoundRuleDetermineContext.Instance.redAthleteEqu.EquCount++;
            }
            else
            {
                FunctionWindow.IsConnectEqu = false;
                FunctionWindow.functionWindow.redHeadPowerProgressBar_.Background = ControlByDynamic.CColor.RedLinearGradientBrush();
            }
            // As with the body units, success shows only through the HeadEnable flags and the bar
            // colors.
            return false;
        }

        //检查该文本填写框是否为空值
        public static void IsTextBoxValueEmptyAndSetToRed(TextBox tb)
        {
            // A null Text is treated the same as empty text.
            if (tb.Text == "" || tb.Text == null)
            {
                // A new brush is created on each call, so calling this repeatedly, for example on
                // every text change, simply replaces the border brush.
                tb.BorderBrush = new SolidColorBrush(Colors.Red);
            }
            else
            {
                // Color.FromArgb(127, 92, 92, 92) is a half-transparent gray, the border used for
                // a filled box.
                tb.BorderBrush = new SolidColorBrush(Color.FromArgb(127, 92, 92, 92));
            }
        }
        /// <summary>
        /// 裁判机掉线
        /// </summary>
        public static void ReceiverOffLineControlStatus()
        {
            // Invoke runs on the UI thread and blocks the calling thread, so this may be called
            // from the serial receive thread.
            MainWindow.pMainWindow.Dispatcher.Invoke(() =>
            {
                //停电
                MainWindow.pMainWindow.judge1PowerProgressBar.Value = 0;
                MainWindow.pMainWindow.judge1PowerProgressBar.Background = ControlByDynamic.CColor.BlackLinearGradientBrush();
                MainWindow.pMainWindow.judge2PowerProgressBar.Value = 0;
                MainWindow.pMainWindow.judge2PowerProgressBar.Background = ControlByDynamic.CColor.BlackLinearGradientBrush();
                MainWindow.pMainWindow.judge3PowerProgressBar.Value = 0;
                MainWindow.pMainWindow.judge3PowerProgressBar.Background = ControlByDynamic.CColor.BlackLinearGradientBrush();
                MainWindow.pMainWindow.blueBodyPowerProgressBar.Value = 0; ;
                MainWindow.pMainWindow.blueBodyPowerProgressBar.Background = ControlByDynamic.CColor.BlackLinearGradientBrush();
                MainWindow.pMainWindow.blueHeadPowerProgressBar.Value = 0;
                MainWindow.pMainWindow.blueHeadPowerProgressBar.Background = ControlByDynamic.CColor.BlackLinearGradientBrush();
                MainWindow.pMainWindow.redBodyPowerProgressBar.Value = 0;
                MainWindow.pMainWindow.redBodyPowerProgressBar.Background = ControlByDynamic.CColor.BlackLinearGradientBrush();
                MainWindow.pMainWindow.redHeadPowerProgressBar.Value = 0;
                MainWindow.pMainWindow.redHeadPowerProgressBar.Background = ControlByDynamic.CColor.BlackLinearGradientBrush();
                //开启参赛按钮
                if (MainWindow.IsMatching)
                {
                    MainWindow.pMainWindow.ConsiderationLabel.Visibility = Visibility.Visible;
                    MainWindow.pMainWindow.ConsiderationLabel.Content = IOUtils.GetVaule("MatchStop");
                    // matchConfigButton and cvOperate are disabled after
                    // InitSetButtonIsEnable(true), so they end up off whatever that call sets.
                    MainWindow.pMainWindow.InitSetButtonIsEnable(true);
                    MainWindow.pMainWindow.matchConfigButton.IsEnabled = false;
                    MainWindow.pMainWindow.cvOperate.IsEnabled = false;
                    // Time and score are frozen only when the clock was counting; the button then
                    // reads as continue.
                    if (MainWindow.matchProcessContext.matchStateEnum == MatchStateEnum.計時計數中)
                    {
                        // SetResourceReference binds the button text to the ContinueMatch
                        // resource, so the text follows later changes to that resource, unlike a
                        // fixed string.
                        MainWindow.pMainWindow.StopGameButton.SetResourceReference(ContentControl.ContentProperty, "ContinueMatch");
                        MainWindow.pMainWindow.BTimeOut.Visibility = Visibility.Visible;
                        MainWindow.matchProcessContext.receiveMatchDataEnum = ReceiveMatchDataEnum.NOCHANGE_SCROE_AND_TIME;
                        //停止念秒
                        MainWindow.TimerStatus(PssEnum.TimeType.匯);
                    }
                }
            });
        }

        /// <summary>
        /// 裁判机连线
        /// </summary>
        public static void ReceiverOnLineControlStatus()
        {
            // As in the offline handler, Invoke blocks the caller until the UI work has finished.
            MainWindow.pMainWindow.Dispatcher.Invoke(() =>
            {
                //关闭参赛按钮
                if (MainWindow.IsMatching)
                {
                    // This reverses the offline handler's enabling. matchConfigButton is not
                    // touched here, so if the offline handler disabled it, it stays disabled.
                    MainWindow.pMainWindow.InitSetButtonIsEnable(false);
                    MainWindow.pMainWindow.cvOperate.IsEnabled = true;
                    // On reconnect the clock restarts only when no timeout and no Kyeshi are in
                    // progress.
                    if (MainWindow.matchProcessContext.timeoutEnum == TimeoutEnum.TimeOut)
                    {
                        // During a timeout the clock is not restarted. The button keeps reading as
                        // continue and the timeout button stays visible.
                        MainWindow.pMainWindow.StopGameButton.SetResourceReference(ContentControl.ContentProperty, "ContinueMatch");
                        MainWindow.pMainWindow.BTimeOut.Visibility = Visibility.Visible;
                    }
                    else if (MainWindow.matchProcessContext.kyeshiStateEnum == KyeshiStateEnum.NoCutKyeshi)
                    {
                        MainWindow.TimerStatus(PssEnum.TimeType.計秒);
                    }
                }
                // The label is hidden even when no match is running. Its content is reset to the
                // same MatchStop text the offline handler uses.
                MainWindow.pMainWindow.ConsiderationLabel.Visibility = Visibility.Collapsed;
                MainWindow.pMainWindow.ConsiderationLabel.Content = IOUtils.GetVaule("MatchStop");

            });

        }


        /// <summary>
        /// 初始化进度条
        /// </summary>
        public static void InitMainWinEleProgress()
        {
            // The gray background means not yet connected, while the black background means
            // offline.
            MainWindow.pMainWindow.Dispatcher.Invoke(() =>
            {
                // Only the bar values and backgrounds are reset. The enable flags, unit numbers
                // and counts in MatchRoundRuleDetermineContext are left as they are.
                MainWindow.pMainWindow.judge1PowerProgressBar.Value = 0;
                MainWindow.pMainWindow.judge1PowerProgressBar.Background = ControlByDynamic.CColor.Gray3DLinearGradientBrush();
                MainWindow.pMainWindow.judge2PowerProgressBar.Value = 0;
                MainWindow.pMainWindow.judge2PowerProgressBar.Background = ControlByDynamic.CColor.Gray3DLinearGradientBrush();
                MainWindow.pMainWindow.judge3PowerProgressBar.Value = 0;
                MainWindow.pMainWindow.judge3PowerProgressBar.Background = ControlByDynamic.CColor.Gray3DLinearGradientBrush();
                MainWindow.pMainWindow.blueBodyPowerProgressBar.Value = 0; ;
                MainWindow.pMainWindow.blueBodyPowerProgressBar.Background = ControlByDynamic.CColor.Gray3DLinearGradientBrush();
                MainWindow.pMainWindow.blueHeadPowerProgressBar.Value = 0; ;
                MainWindow.pMainWindow.blueHeadPowerProgressBar.Background = ControlByDynamic.CColor.Gray3DLinearGradientBrush();
                MainWindow.pMainWindow.redBodyPowerProgressBar.Value = 0; ;
                MainWindow.pMainWindow.redBodyPowerProgressBar.Background = ControlByDynamic.CColor.Gray3DLinearGradientBrush();
                MainWindow.pMainWindow.redHeadPowerProgressBar.Value = 0;
                MainWindow.pMainWindow.redHeadPowerProgressBar.Background=ControlByDynamic.CColor.Gray3DLinearGradientBrush();
            });
        }
    }
}
