/*
 * Extends the main window with the device and clock side of a match: a Unity container builder, a
 * blocking serial read loop, handlers that turn launcher status and battery frames into per-device
 * events and displays, and the per-second round and doctor clocks. Each frame handler reads bytes
 * 3 to 6 of a received list as a hex device identifier and compares it with getDeviceName of the
 * window's device objects in a fixed order, so the first match wins and an unknown identifier
 * changes nothing. UI writes go through Dispatcher.Invoke, so the calling thread blocks until the
 * UI thread has applied them. The round clock counts gameMinute and gameSecond down, the doctor
 * clock counts docshiMinute and docshiSecond up, and both restart once gameMinute has gone below
 * zero.
 */
using SelreLin.Data.Core.DataService;
using SelreLin.Data.Core.IDataService;
using SelreLin.Device;
using SelreLin.Model.AppModel;
using SelreLin.Model.AppModel.WT.Enum;
using SelreLin.SerialPortContext;
using SelreLin.Untiy;
using LogExt = SelreLin.Untiy.LogExt;
using SelreLin.Untiy.ControlByDynamic;
using SelreLin.Untiy.StateExt;
using SelreLin.Untiy.UtilsExt;
using SelreLin.UI.ConfigWindow;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Unity.Configuration;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using SelreLin.Untiy.Enum;

namespace SelreLin
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Builds the dependency container in two stages: the service interfaces are mapped to
        /// their implementations in code, then the application configuration is applied on top.
        /// </summary>
        private static IUnityContainer CreateContainer()
        {
            var container = new UnityContainer();
            {
                container.RegisterType<IContestWeightService, ContestWeightService>();//注册重量赛事
                container.RegisterType<IStagerInfoService, StagerInfoService>();
                container.RegisterType<BrataVik.Data.Core.IDataService.IAthleteInfoService, AthleteInfoService>();//注册选手单位服务
                container.RegisterType<IFlagInfoService, FlagInfoService>();
                container.RegisterType<IPDefaultRoundConfig, PDefaultRoundConfig>();
                container.RegisterType<IPersonalMatchService, PersonalMatchService>();
                container.RegisterType<IPMatchLogService, PMatchLogService>();
                container.RegisterType<IPersonalMatchResult, PersonalMatchResult>();
                container.RegisterType<IOvrUrlService, OvrUrlService>();
                container.RegisterType<IWTUDPUrlService, WTUDPUrlService>();
                container.RegisterType<IPersonalMatchAlreadyService, PersonalMatchAlreadyService>();
                container.RegisterType<IPersonalMatch, PersonalMatch>();
                container.RegisterType<IMacInfoService, MacInfoService>();
                // The configuration file must hold a "unity" section that defines a container
                // named "MyContainer"; a mapping there for an interface already registered above
                // replaces the code mapping, because in Unity the later registration wins.
                var section = ((UnityConfigurationSection)ConfigurationManager.GetSection("unity"));
                section.Configure(container, "MyContainer");

                // The caller owns the returned container; nothing in this method keeps a reference
                // to it.
                return container;
            }
        }
        //创建一个供设备使用的委托
        public static void testDelegate()
        {
            // Invoking the delegate runs ReactionFun synchronously on the calling thread, so this
            // call does not return until bl_getMessage is false.
            Reaction rt = new Reaction(ReactionFun);
            rt.Invoke();
        }
        /// <summary>
        /// The outer loop only re-enters AcceptData, which already loops on the same flag, so both
        /// stop together when bl_getMessage is cleared.
        /// </summary>
        public static void ReactionFun()
        {
            // bl_getMessage is read on every pass, so another thread can stop reading by setting
            // it to false.
            while (bl_getMessage)
            {
                AcceptData();
            }
        }
        /// <summary>
        /// Repeatedly polls the match serial port until bl_getMessage turns false; each call hands
        /// matchPort and the shared byte list matchProcessContext.ls to the protocol resolver.
        /// </summary>
        public static void AcceptData()
        {
            while (bl_getMessage)
            {
                // Runs with no delay between calls, so the pace of this loop depends entirely on
                // how long GetSerialPortData takes to return.
                SerialPortContext.ProtocolResolve.GetSerialPortData(matchPort, matchProcessContext.ls, false);
            }
        }
        /// <summary>
        /// 处理启动器的状态数据
        /// </summary>
        /// <param name="list"></param>
        public static void LanucherStatus(List<byte> list)
        {
            // The list must hold at least 8 bytes, because indexes 3 to 7 are read here and there
            // is no try/catch, so a shorter frame throws to the caller.
            string mac = CRC.ByteArrayToHexString(new List<byte>() { list[3], list[4], list[5], list[6] }.ToArray());
            // Byte 7 selects the action: 0 enables a device, 1 marks it exited and 16 reports its
            // query button; any other value falls through every branch and nothing happens.
            byte flagByte = list[7];
            // The whole comparison and update runs inside one synchronous Dispatcher.Invoke, so
            // device events are raised on the UI thread in the order frames arrive.
            pMainWindow.Dispatcher.Invoke(() =>
            {
                //byte 启用（0），退出（1），查询（16）
                #region 启用0
                if (flagByte == 0)//启用（0）
                {
                    // For the four in-use scoring devices, enabling sets InterfaceStatus before
                    // raising the reset and interface-status events, so handlers of those events
                    // already see the new status; the three judge devices only raise the reset
                    // event.
                    if (mac == pMainWindow.blueUseBodyDevice.getDeviceName())
                    {
                        pMainWindow.blueUseBodyDevice.InterfaceStatus = true;//使用标识符
                        pMainWindow.blueUseBodyDevice.emitRestEvent();//触发设备已经复位信号
                        pMainWindow.blueUseBodyDevice.emitInterfaceStatus();//触发界面状态信号
                    }
                    else if (mac == pMainWindow.blueUseHeadDevice.getDeviceName())
                    {
                        pMainWindow.blueUseHeadDevice.InterfaceStatus = true;
                        pMainWindow.blueUseHeadDevice.emitRestEvent();
                        pMainWindow.blueUseHeadDevice.emitInterfaceStatus();
                    }
                    else if (mac == pMainWindow.redUseBodyDevice.getDeviceName())
                    {
                        pMainWindow.redUseBodyDevice.InterfaceStatus = true;
                        pMainWindow.redUseBodyDevice.emitRestEvent();
                        pMainWindow.redUseBodyDevice.emitInterfaceStatus();
                    }
                    else if (mac == pMainWindow.redUseHeadDevice.getDeviceName())
                    {
                        pMainWindow.redUseHeadDevice.InterfaceStatus = true;
                        pMainWindow.redUseHeadDevice.emitRestEvent();
                        pMainWindow.redUseHeadDevice.emitInterfaceStatus();
                    }
                    else if (mac == pMainWindow.judge1Device.getDeviceName())
                    {
                        pMainWindow.judge1Device.emitRestEvent();
                    }
                    else if (mac == pMainWindow.judge2Device.getDeviceName())
                    {
                        pMainWindow.judge2Device.emitRestEvent();
                    }
                    else if (mac == pMainWindow.judge3Device.getDeviceName())
                    {
                        pMainWindow.judge3Device.emitRestEvent();
                    }
                }
                #endregion
                #region 启动器退出1
                else if (flagByte == 1)//启动器退出（1）
                {
                    // Exit is handled only for the four in-use scoring devices; an exit frame from
                    // a judge device matches no branch and is ignored.
                    if (mac == pMainWindow.blueUseBodyDevice.getDeviceName())
                    {
                        pMainWindow.blueUseBodyDevice.InterfaceStatus = false;
                        pMainWindow.blueUseBodyDevice.emitInterfaceStatus();
                    }
                    else if (mac == pMainWindow.blueUseHeadDevice.getDeviceName())
                    {
                        pMainWindow.blueUseHeadDevice.InterfaceStatus = false;
                        pMainWindow.blueUseHeadDevice.emitInterfaceStatus();
                    }
                    else if (mac == pMainWindow.redUseBodyDevice.getDeviceName())
                    {
                        pMainWindow.redUseBodyDevice.InterfaceStatus = false;
                        pMainWindow.redUseBodyDevice.emitInterfaceStatus();
                    }
                    else if (mac == pMainWindow.redUseHeadDevice.getDeviceName())
                    {
                        pMainWindow.redUseHeadDevice.InterfaceStatus = false;
                        pMainWindow.redUseHeadDevice.emitInterfaceStatus();
                    }
                }
                #endregion
                else if (flagByte == 16)//启动器单击查询按钮（16）
                {
                    // A query press raises the inquire event on whichever of the seven devices
                    // matches, without changing InterfaceStatus.
                    if (mac == pMainWindow.blueUseBodyDevice.getDeviceName())
                    {
                        pMainWindow.blueUseBodyDevice.emitInquireEvent();
                    }
                    else if (mac == pMainWindow.blueUseHeadDevice.getDeviceName())
                    {
                        pMainWindow.blueUseHeadDevice.emitInquireEvent();
                    }
                    else if (mac == pMainWindow.redUseBodyDevice.getDeviceName())
                    {
                        pMainWindow.redUseBodyDevice.emitInquireEvent();
                    }
                    else if (mac == pMainWindow.redUseHeadDevice.getDeviceName())
                    {
                        pMainWindow.redUseHeadDevice.emitInquireEvent();
                    }
                    else if (mac == pMainWindow.judge1Device.getDeviceName())
                    {
                        pMainWindow.judge1Device.emitInquireEvent();
                    }
                    else if (mac == pMainWindow.judge2Device.getDeviceName())
                    {
                        pMainWindow.judge2Device.emitInquireEvent();
                    }
                    else if (mac == pMainWindow.judge3Device.getDeviceName())
                    {
                        pMainWindow.judge3Device.emitInquireEvent();
                    }
                }
            }
            );
        }
        /// <summary>
        /// 解析Return（6）
        /// </summary>
        /// <param name="ls"></param>
        public static void Showelectricity(List<byte> ls)
        {
            // Any exception, including one thrown inside a Dispatcher.Invoke callback (which
            // Invoke passes back to this thread), is logged below instead of reaching the caller.
            try
            {
                // Needs at least 9 bytes: indexes 3 to 6 form the device identifier and index 8
                // the battery reading, while index 7 is not read here.
                byte[] MACstr = { ls[3], ls[4], ls[5], ls[6] };
                // Uses CRC.ByteToHexStr, not the ByteArrayToHexString call used in LanucherStatus,
                // so identifiers are matched against getDeviceName in whatever format this helper
                // returns.
                string deviceName = CRC.ByteToHexStr(MACstr);
                // The raw byte is scaled by eleccoe before display; for example a byte of 50 is
                // shown as 50 × eleccoe followed by "%".
                byte dumpEnergy = ls[8];
                string receTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff");
                // First stage: only the seven devices in use on the main window receive the scaled
                // value through setEle, and at most one of them does.
                pMainWindow.Dispatcher.Invoke(() =>
                {
                    if (pMainWindow.blueUseHeadDevice.getDeviceName() == deviceName)
                    {
                        pMainWindow.blueUseHeadDevice.setEle(dumpEnergy * eleccoe);//设置电显
                    }
                    else if (pMainWindow.blueUseBodyDevice.getDeviceName() == deviceName)
                    {
                        pMainWindow.blueUseBodyDevice.setEle(dumpEnergy * eleccoe);
                    }
                    else if (pMainWindow.redUseHeadDevice.getDeviceName() == deviceName)
                    {
                        pMainWindow.redUseHeadDevice.setEle(dumpEnergy * eleccoe);
                    }
                    else if (pMainWindow.redUseBodyDevice.getDeviceName() == deviceName)
                    {
                        pMainWindow.redUseBodyDevice.setEle(dumpEnergy * eleccoe);
                    }
                    else if (pMainWindow.judge1Device.getDeviceName() == deviceName)
                    {
                        pMainWindow.judge1Device.setEle(dumpEnergy * eleccoe);
                    }
                    else if (pMainWindow.judge2Device.getDeviceName() == deviceName)
                    {
                        pMainWindow.judge2Device.setEle(dumpEnergy * eleccoe);
                    }
                    else if (pMainWindow.judge3Device.getDeviceName() == deviceName)
                    {
                        pMainWindow.judge3Device.setEle(dumpEnergy * eleccoe);
                    }
                });
                // Second stage runs only while the function window exists and checks the
                // identifier again against the judges and both groups of body and head devices, so
                // one frame can update the main window and the function window.
                if (functionWindow != null)
                {
                    // Each branch performs its own Dispatcher.Invoke on the function window's
                    // dispatcher, which may differ from the main window's, and sets the same
                    // scaled value on a progress bar and a percentage text.
                    if (deviceName == pMainWindow.judge1Device.getDeviceName())
                    {
                        FunctionWindow.functionWindow.Dispatcher.Invoke(() =>
                        {
                            FunctionWindow.functionWindow.judge1PowerProgressBar_.Background = CColor.BlackLinearGradientBrush();
                            FunctionWindow.functionWindow.judge1PowerProgressBar_.Value = dumpEnergy * eleccoe;
                            FunctionWindow.functionWindow.Judge1EleLabel.Text = (dumpEnergy * eleccoe).ToString() + "%";
                        });
                    }
                    else if (deviceName == pMainWindow.judge2Device.getDeviceName())
                    {
                        FunctionWindow.functionWindow.Dispatcher.Invoke(() =>
                        {
                            FunctionWindow.functionWindow.judge2PowerProgressBar_.Background = CColor.BlackLinearGradientBrush();
                            FunctionWindow.functionWindow.judge2PowerProgressBar_.Value = dumpEnergy * eleccoe;
                            FunctionWindow.functionWindow.Judge2EleLabel.Text = (dumpEnergy * eleccoe).ToString() + "%";
                        });
                    }
                    else if (deviceName == pMainWindow.judge3Device.getDeviceName())
                    {
                        FunctionWindow.functionWindow.Dispatcher.Invoke(() =>
                        {
                            FunctionWindow.functionWindow.judge3PowerProgressBar_.Background = CColor.BlackLinearGradientBrush();
                            FunctionWindow.functionWindow.judge3PowerProgressBar_.Value = dumpEnergy * eleccoe;
                            FunctionWindow.functionWindow.Judge3EleLabel.Text = (dumpEnergy * eleccoe).ToString() + "%";
                        });
                    }
                    else if (deviceName == pMainWindow.blueBodyDevice1.getDeviceName())
                    {
                        // Group 1 and group 2 devices have separate controls; group 1 uses the
                        // controls with a trailing underscore, group 2 the Group2 controls.
                        FunctionWindow.functionWindow.Dispatcher.Invoke(() =>
                        {
                            FunctionWindow.functionWindow.blueBodyPowerProgressBar_.Background = CColor.BlackLinearGradientBrush();
                            FunctionWindow.functionWindow.blueBodyPowerProgressBar_.Value = dumpEnergy * eleccoe;
                            FunctionWindow.functionWindow.blueBodyPowertext_.Text = (dumpEnergy * eleccoe).ToString() + "%";
                        });
                    }
                    else if (deviceName == pMainWindow.blueBodyDevice2.getDeviceName())
                    {
                        FunctionWindow.functionWindow.Dispatcher.Invoke(() =>
                        {
                            FunctionWindow.functionWindow.blueBodyPowerGroup2ProgressBar.Background = CColor.BlackLinearGradientBrush();
                            FunctionWindow.functionWindow.blueBodyPowerGroup2text.Text = (dumpEnergy * eleccoe).ToString() + "%";
                            FunctionWindow.functionWindow.blueBodyPowerGroup2ProgressBar.Value = dumpEnergy * eleccoe;
                        });
                    }
                    else if (deviceName == pMainWindow.redBodyDevice1.getDeviceName())
                    {
                        FunctionWindow.functionWindow.Dispatcher.Invoke(() =>
                        {
                            FunctionWindow.functionWindow.redBodyPowerProgressBar_.Background = CColor.BlackLinearGradientBrush();
                            FunctionWindow.functionWindow.redBodyPowertext_.Text = (dumpEnergy * eleccoe).ToString() + "%";
                            FunctionWindow.functionWindow.redBodyPowerProgressBar_.Value = dumpEnergy * eleccoe;
                        });
                    }
                    else if (deviceName == pMainWindow.redBodyDevice2.getDeviceName())
                    {
                        FunctionWindow.functionWindow.Dispatcher.Invoke(() =>
                        {
                            FunctionWindow.functionWindow.redBodyPowerGroup2ProgressBar.Background = CColor.BlackLinearGradientBrush();
                            FunctionWindow.functionWindow.redBodyPowerGroup2text.Text = (dumpEnergy * eleccoe).ToString() + "%";
                            FunctionWindow.functionWindow.redBodyPowerGroup2ProgressBar.Value = dumpEnergy * eleccoe;
                        });
                    }
                    else if (deviceName == pMainWindow.blueHeadDevice1.getDeviceName())
                    {
                        FunctionWindow.functionWindow.Dispatcher.Invoke(() =>
                        {
                            FunctionWindow.functionWindow.blueHeadPowerProgressBar_.Background = CColor.BlackLinearGradientBrush();
                            FunctionWindow.functionWindow.BlueHeadSensorEleLabel.Text = (dumpEnergy * eleccoe).ToString() + "%";
                            FunctionWindow.functionWindow.blueHeadPowerProgressBar_.Value = dumpEnergy * eleccoe;
                        });
                    }
                    else if (deviceName == pMainWindow.blueHeadDevice2.getDeviceName())
                    {
                        FunctionWindow.functionWindow.Dispatcher.Invoke(() =>
                        {
                            FunctionWindow.functionWindow.blueHeadPowerGroup2ProgressBar.Background = CColor.BlackLinearGradientBrush();
                            FunctionWindow.functionWindow.blueHeadPowerGroup2text.Text = (dumpEnergy * eleccoe).ToString() + "%";
                            FunctionWindow.functionWindow.blueHeadPowerGroup2ProgressBar.Value = dumpEnergy * eleccoe;
                        });
                    }
                    else if (deviceName == pMainWindow.redHeadDevice1.getDeviceName())
                    {
                        FunctionWindow.functionWindow.Dispatcher.Invoke(() =>
                        {
                            FunctionWindow.functionWindow.redHeadPowerProgressBar_.Background = CColor.BlackLinearGradientBrush();
                            FunctionWindow.functionWindow.redHeadPowertext_.Text = (dumpEnergy * eleccoe).ToString() + "%";
                            FunctionWindow.functionWindow.redHeadPowerProgressBar_.Value = dumpEnergy * eleccoe;
                        });
                    }
                    else if (deviceName == pMainWindow.redHeadDevice2.getDeviceName())
                    {
                        FunctionWindow.functionWindow.Dispatcher.Invoke(() =>
                        {
                            FunctionWindow.functionWindow.redHeadPowerGroup2ProgressBar.Background = CColor.BlackLinearGradientBrush();
                            FunctionWindow.functionWindow.redHeadPowerGroup2ProgressBar.Value = dumpEnergy * eleccoe;
                            FunctionWindow.functionWindow.redHeadPowerGroup2text.Text = (dumpEnergy * eleccoe).ToString() + "%";
                        });
                    }
                }
            }
            catch (Exception tx)
            {
                // A failed frame is only logged, so the displays keep their previous battery
                // values.
                LogExt.Log.Error(MatchException.GetError(tx));
            }
        }
        /// <summary>
        /// 定时执行的函数
        /// </summary>
        /// <param name="sender"></param>
        private void OnTimedEvent(Object sender)
        {
            // Called once per tick of the round clock; it updates the time, pushes it to the UI
            // and starts the network sends, and errors are logged so a failed tick does not end
            // the timer callback.
            try
            {
                // The match state is set to MATCH_TIME again on every tick while the clock runs.
                matchStatus = MatchAction.MATCH_TIME.ToString();

                // A negative minute means the previous period has run out, so the clock is
                // reloaded from the current round configuration before counting.
                if (gameMinute < 0)
                {
                    // Golden point and normal rounds have separate lengths; the configured strings
                    // go through Int32.Parse, so a non-numeric value throws and is logged below.
                    RoundConfig cfg = MatchRoundRuleDetermineContext.Instance.roundConfig;
                    if (IsGoldenMatch)
                    {
                        gameMinute = Int32.Parse(cfg.GoldenPointMinute);
                        gameSecond = Int32.Parse(cfg.GoldenPointSecond);
                    }
                    else
                    {
                        gameMinute = Int32.Parse(cfg.RoundMinute);
                        gameSecond = Int32.Parse(cfg.RoundSecond);
                    }
                }
                // The old second is compared, then decremented: 1:30 becomes 1:29; 2:00 finds 0,
                // so the second becomes 59 and the minute 1, giving 1:59; 0:00 gives -1:59, and
                // the next tick reloads the configured length.
                if (gameSecond-- <= 0)
                {
                    gameSecond = 59;
                    gameMinute--;
                }
                // The counters are updated before this synchronous UI call, so the label always
                // shows the value just computed.
                this.Dispatcher.Invoke(DispatcherPriority.Normal, (TimerDispatcherDelegate)this.updateUI);

                // The WT path is taken when the WT protocol is switched on or any UDP target has
                // supplier "WT"; the position is computed on this thread before the two sends are
                // queued, so those sends run after it.
                if (pMainWindow.isUseWTDataProtocol || wtUDPUrlList.Any(item => item.supplier == "WT"))
                {
                    WTMatchActionPosition();
                    // Queued sends run on pool threads in parallel with later ticks, so their
                    // order relative to each other and to the next tick is not fixed.
                    ThreadPool.QueueUserWorkItem(SendMatchInfoToWTOVR);
                    ThreadPool.QueueUserWorkItem(SendInfoBroadcastToWTTVG);
                }
                else
                {
                    // Without WT targets only the general OVR list send is queued each tick.
                    ThreadPool.QueueUserWorkItem(SendToOVRList);
                }


                // Applies only to the last ten seconds, from 0:10 down to 0:01; 0:00 and negative
                // values are excluded.
                if (gameMinute == 0 && 0 < gameSecond && gameSecond <= 10)
                {
                    // Reached once per period, on the tick that turns 0:11 into 0:10, so the
                    // warning sound and the yellow display start together.
                    if (gameSecond == 10)
                    {
                        DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.Last10Seconds, true);
                        this.Dispatcher.Invoke(DispatcherPriority.Normal, (TimerDispatcherDelegate)this.UpdateMillisecondUI);
                    }

                    // For an integer second this is the same single tick as gameSecond == 10; on
                    // that tick the non-WT path sends the OVR list a second time.
                    if (9 < gameSecond && gameSecond <= 10)
                    {
                        if (!pMainWindow.isUseWTDataProtocol)//9~10秒时如果不采用WT数据协议，则采用旧数据协议
                        {
                            // UnsafeQueueUserWorkItem does not carry the caller's execution
                            // context to the pool thread, unlike QueueUserWorkItem above.
                            ThreadPool.UnsafeQueueUserWorkItem(SendToOVRList, null);//发送正计时数据
                        }
                    }
                    // These run on every tick from 0:10 to 0:01, not only the first one, so
                    // TimerStatus(Time) is called up to ten times per period.
                    IsMillTimerStart = true;
                    TimerStatus(PssEnum.TimeType.Time);
                }
            }
            catch (Exception dt)
            {
                LogExt.Log.Error(MatchException.GetError(dt));
            }

        }
        /// <summary>
        /// 进入最后10秒的时间显示
        /// </summary>
        private void UpdateMillisecondUI()
        {
            //最后十秒，时间框显示黄色
            BRoundTime.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#eaff00"));
            // Black text is set together with the yellow background; RecoverRoundTimeUI restores
            // the black background and white text.
            roundTimeLabel.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));

            // The flag check prevents a second flash from being started if this method runs again
            // while the border is already flashing.
            if (!isLast10sTimeBorderFlashing)
            {
                StartLast10sTimeBorderFlash();
            }
        }
        /// <summary>
        /// 比赛秒表每局重新开始计时
        /// </summary>
        public void RecoverRoundTimeUI()
        {
            // Sets the round clock back to its normal colours of white text on black; the flash
            // state is not touched here.
            BRoundTime.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));
            roundTimeLabel.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
        }
        /// <summary>
        /// 医生计时定时执行的函数
        /// </summary>
        /// <param name="sender"></param>
        private void OnDocTimedEvent(Object sender)
        {
            try
            {
                // The doctor clock restarts at 0:00 whenever the round clock has gone below zero,
                // and both branches set the same values.
                if (gameMinute < 0)//当比赛时间小于0时
                {
                    if (IsGoldenMatch)
                    {
                        docshiMinute = 0;
                        docshiSecond = 0;
                    }
                    else
                    {
                        docshiMinute = 0;
                        docshiSecond = 0;
                    }
                }
                //doctor时间累计逻辑实现
                if (docshiSecond++ == 59)
                {
                    // The old second is compared before the increment: at 0:59 it becomes 60, then
                    // this resets it to 0 and adds a minute, giving 1:00; TimerStatus(Doctor) is
                    // called once on each such minute change.
                    docshiMinute++;
                    docshiSecond = 0;
                    TimerStatus(PssEnum.TimeType.Doctor);
                }
                // The display is refreshed on every tick, after any minute change has been
                // applied.
                this.Dispatcher.Invoke(DispatcherPriority.Normal, (TimerDispatcherDelegate)this.updateDocShi);
            }
            catch (Exception m)
            {
                LogExt.Log.Error(MatchException.GetError(m));
            }
        }
        /// <summary>
        /// Writes the doctor time into the bound model, for example 1 minute 5 seconds becomes
        /// "1:05".
        /// </summary>
        private void updateDocShi()
        {
            // Only the seconds are padded to two digits; the minute is printed as is, so 12
            // minutes 3 seconds gives "12:03".
            DoctTimeModel.roundTime.Time = (docshiMinute + ":" + docshiSecond.ToString().PadLeft(2, '0')).ToString();
        }
        /// <summary>
        /// Must run on the UI thread because it sets the label directly; OnTimedEvent calls it
        /// through Dispatcher.Invoke.
        /// </summary>
        private void updateUI()
        {
            // The same text goes to the model and the label, so the two round-time displays always
            // show the same value, for example "0:09", or "-1:59" right after a period ends.
            RoundTimeModel.roundTime.Time = (gameMinute + ":" + gameSecond.ToString().PadLeft(2, '0')).ToString();
            roundTimeLabel.Text = gameMinute + ":" + gameSecond.ToString().PadLeft(2, '0');
        }
    }
}
