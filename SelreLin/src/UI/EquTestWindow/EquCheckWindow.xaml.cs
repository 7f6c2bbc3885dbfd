/*
 * Runs an equipment check. Frames from registered sensor and judge devices are matched by their
 * address bytes and shown on this window and, through static references, on whichever audience
 * screens are open. Construction switches the shared match context to DeviceTest, raises
 * IsTestPro, stores the instance in a static field and applies the punch and hit-level settings,
 * so DParsing can be called as soon as the window exists. DParsing uses the mode flag that the two
 * mode buttons set: in judge mode InfoFromJudge animates grid rectangles, and otherwise
 * InfoFromJudge2 lights point and top images while protector frames also grow squares, mark OK
 * labels and set the static Is*Ok results. Refresh returns the pictures to blank, and the two
 * Closing handlers first restore Normal state and clear the flags, then hide the test panels on
 * the main and audience windows.
 */
namespace SelreLin.UI.EquTestWindow
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Interop;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Imaging;
    using DMSkin;
    using SelreLin.MatchService;
    using SelreLin.Model;
    using SelreLin.Untiy;
    using SelreLin.Untiy.ControlByDynamic;
    using SelreLin.Untiy.Enum;
    using SelreLin.Untiy.LogExt;
    using SelreLin.Untiy.UtilsExt;

    /// <summary>
    /// EquCheckWindow.xaml 的交互逻辑
    /// </summary>
    public partial class EquCheckWindow : DMSkinWindow
    {
        /// <summary>
        /// Static so that code outside this window can check whether a device test is in progress
        /// and read the per-protector results without holding an instance.
        /// </summary>
        public static bool IsTestPro = false;
        /// <summary>
        /// Becomes true on the first frame from the device registered as blue head whose hit level,
        /// byte 8, is at least 1. Byte 1 is not checked for heads, so a frame with byte 1 of 0x21
        /// passes the head just as one with 0x26 would. The flag is set only after this window, the
        /// open screens and any registered test window show OK.
        /// </summary>
        public static bool IsBlueHeadOk = false;
        /// <summary>
        /// Becomes true only on a trunk frame from the blue body device. For example, a frame with
        /// byte 1 equal to 0x21 and byte 8 equal to 5 sets it, while the same frame with byte 1
        /// equal to 0x26 only swaps the punch picture. A hit level of 0 never reaches either
        /// branch.
        /// </summary>
        public static bool IsBlueBodyOk = false;
        /// <summary>
        /// Becomes true on the first frame with a hit level of at least 1 from the device
        /// registered as red head. As on the blue side, any byte 1 value is accepted, so one
        /// qualifying frame is enough to pass the red head.
        /// </summary>
        public static bool IsRedHeadOk = false;
        /// <summary>
        /// Becomes true on the first red body frame whose byte 1 is 0x21 and byte 8 is above 0.
        /// That frame must also finish every dispatcher call in its branch, because an exception
        /// there jumps to the catch in DParsing and skips this assignment.
        /// </summary>
        public static bool IsRedBodyOk = false;
        /// <summary>
        /// Set to true on closing. Nothing in this class sets it back to false, not even the
        /// constructor.
        /// </summary>
        public static bool IsCloseWindow = false;
        public static object blueHead = new object();
        /// <summary>
        /// Holds the last constructed window, so incoming frames can be routed to it through a
        /// static reference. It is not cleared when the window closes.
        /// </summary>
        public static EquCheckWindow pequCheckWindow = null;
        /// <summary>
        /// Null unless assigned from outside this class, which only reads it. Every use in DParsing
        /// checks for null first and then goes through that window's own Dispatcher, so this window
        /// never touches the other window's elements from the wrong thread.
        /// </summary>
        public static SNTestWindow pSNTestWindow = null;
        /// <summary>
        /// Exactly one of these two flags is true after either mode button is pressed. DParsing
        /// reads only IsJudgesTest.
        /// </summary>
        private bool IsJudgesTest = false;
        /// <summary>
        /// Written by both mode buttons and cleared on closing together with IsJudgesTest. Checked
        /// across those three places, the pair is never true at the same time: both start false,
        /// each button sets one true and the other false, and closing sets both false.
        /// </summary>
        private bool IsAthletesTest = false;
        /// <summary>
        /// Enters device-test state before anything else is shown, and registers two Closing
        /// handlers that run in the order they are added: first the state reset, then hiding the
        /// panels on the main and audience windows.
        /// </summary>
        public EquCheckWindow()
        {
            // Assigned before InitializeComponent, so if the XAML also sets a startup location,
            // the XAML value is applied afterwards and wins over this one.
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            // Creates the named elements that the rest of the constructor uses; the image, text
            // and canvas fields are only filled in once this call returns, so nothing that touches
            // them may move above it.
            InitializeComponent();
            // While this state is set, other parts of the program can tell a device test from a
            // match. MainWindow_Close restores Normal.
            MainWindow.matchProcessContext.testStateEnum = SelreLin.Untiy.Enum.TestStateEnum.DeviceTest;
            // Raised together with the test state above. MainWindow_Close lowers both, so after
            // the window closes neither IsTestPro nor the shared context reports a device test in
            // progress.
            IsTestPro = true;
            // A later construction overwrites this reference. Anything that reads it then reaches
            // only the newest window, while an older window that is still open keeps running but
            // is no longer the one stored here.
            pequCheckWindow = this;
            // MainWindow_Close takes the CancelEventArgs but never sets Cancel, so closing always
            // goes ahead after the state reset. Both handlers stay attached for the life of the
            // instance and are never removed.
            Closing += this.MainWindow_Close;
            // Init also leaves Cancel untouched. With both handlers attached, every close ends
            // with the main window's JianCe panel and both audience panels hidden, whichever path
            // the user took to close the window.
            Closing += this.Init;
            // Language is applied after InitializeComponent because it works on the elements
            // created there.
            IOUtils.SetLanguage(IOUtils.GetVaule("CurrentLanguage"), this);
            // Must run after InitializeComponent, because it reads and writes the punch images
            // that the XAML creates. Its result is what Refresh later copies to the audience
            // screens, so the two always use the same visibility.
            this.IsShowPunch();
            // Runs after the punch visibility is set; it clears all hit-level texts, including any
            // left on the audience screens from an earlier test.
            this.IsShowTestModeHitLevel();
        }

        /// <summary>
        /// Any setting value other than "0", including an empty or missing one, shows the punch
        /// sensor images. The result is then copied to each open audience screen so every screen
        /// agrees with this window.
        /// </summary>
        private void IsShowPunch()
        {
            // The comparison is an exact, case-sensitive string match. A stored "0" hides the
            // punch images, while a value such as " 0" or "false" does not equal "0" and shows
            // them.
            if (AppSettingHelper.GetSettingString("UsePunch") == "0")
            {
                // Collapsed, unlike the Hidden used for the hit-level boxes, gives up the image's
                // layout space while punch sensing is off.
                this.IBlueTrunkPunchSense.Visibility = Visibility.Collapsed;
                this.IRedTrunkPunchSense.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.IBlueTrunkPunchSense.Visibility = Visibility.Visible;
                this.IRedTrunkPunchSense.Visibility = Visibility.Visible;
            }
            // Two separate ifs, so both audience screens are updated when both are open.
            if (MainWindow.mainwindowbool)
            {
                // Copies the value just set on this window instead of reading the setting a second
                // time, so this window and the audience screens end up with the same visibility.
                MainWindowScreen.mainwindowscreen.IBlueTrunkPunchSense.Visibility = this.IBlueTrunkPunchSense.Visibility;
                MainWindowScreen.mainwindowscreen.IRedTrunkPunchSense.Visibility = this.IRedTrunkPunchSense.Visibility;
            }
            // A separate if rather than an else-if: with both audience screens open, the second
            // screen receives the same two visibility values as the first.
            if (MainWindow.mainwindowboolred)
            {
                MainWindowScreenRed.mainwindowScreenred.IBlueTrunkPunchSense.Visibility = this.IBlueTrunkPunchSense.Visibility;
                MainWindowScreenRed.mainwindowScreenred.IRedTrunkPunchSense.Visibility = this.IRedTrunkPunchSense.Visibility;
            }
        }

        /// <summary>
        /// Only "0" and "1" change anything. Any other value leaves the checkbox unchecked and both
        /// hit-level boxes visible, as declared in the XAML.
        /// </summary>
        private void IsShowTestModeHitLevel()
        {
            // Cleared before the setting is read, so the boxes start empty on this window whatever
            // the setting says. A box made visible below then shows no number until the first
            // protector frame arrives.
            TbBluePSSHitLevel.Text = "";
            TbRedPSSHitLevel.Text = "";
            // Unlike the punch setting, this uses else-if. When both audience screens are open,
            // only MainWindowScreen has its texts cleared and its visibility copied.
            if (MainWindow.mainwindowbool)
            {
                // Empties the hit-level texts on the screen, so numbers from a previous check are
                // not shown under the new test.
                MainWindowScreen.mainwindowscreen.TbBluePSSHitLevel.Text = "";
                MainWindowScreen.mainwindowscreen.TbRedPSSHitLevel.Text = "";
            }
            else if (MainWindow.mainwindowboolred)
            {
                MainWindowScreenRed.mainwindowScreenred.TbBluePSSHitLevel.Text = "";
                MainWindowScreenRed.mainwindowScreenred.TbRedPSSHitLevel.Text = "";
            }

            // The setting is read up to twice: here, and again for the "1" test only when this
            // value was not "0". Example: a stored "1" fails this test, passes the next one,
            // checks the box and shows both hit-level boxes.
            if (AppSettingHelper.GetSettingString("ShowTestModeHitLevel") == "0")
            {
                // Keeps the checkbox in step with the stored value, so the first click on it turns
                // the boxes on rather than repeating the current state.
                CbShowHitLevel.IsChecked = false;
                // Hidden rather than Collapsed, so the boxes keep their space and the head and
                // body images do not shift when the setting changes.
                BBluePSSHitLevel.Visibility = Visibility.Hidden;
                // The red box gets the same Hidden value as the blue one, so both sides are always
                // switched together.
                BRedPSSHitLevel.Visibility = Visibility.Hidden;
                if (MainWindow.mainwindowbool)
                {
                    MainWindowScreen.mainwindowscreen.BBluePSSHitLevel.Visibility = this.BBluePSSHitLevel.Visibility;
                    MainWindowScreen.mainwindowscreen.BRedPSSHitLevel.Visibility = this.BRedPSSHitLevel.Visibility;
                }
                else if (MainWindow.mainwindowboolred)
                {
                    MainWindowScreenRed.mainwindowScreenred.BBluePSSHitLevel.Visibility = this.BBluePSSHitLevel.Visibility;
                    MainWindowScreenRed.mainwindowScreenred.BRedPSSHitLevel.Visibility = this.BRedPSSHitLevel.Visibility;
                }
            }
            else if (AppSettingHelper.GetSettingString("ShowTestModeHitLevel") == "1")
            {
                // With "1" the boxes stay visible and show the decimal hit level that DParsing
                // writes for each protector frame. The text was emptied at the top of this method,
                // so no old value appears.
                CbShowHitLevel.IsChecked = true;
                BBluePSSHitLevel.Visibility = Visibility.Visible;
                BRedPSSHitLevel.Visibility = Visibility.Visible;
                if (MainWindow.mainwindowbool)
                {
                    MainWindowScreen.mainwindowscreen.BBluePSSHitLevel.Visibility = this.BBluePSSHitLevel.Visibility;
                    MainWindowScreen.mainwindowscreen.BRedPSSHitLevel.Visibility = this.BRedPSSHitLevel.Visibility;
                }
                else if (MainWindow.mainwindowboolred)
                {
                    MainWindowScreenRed.mainwindowScreenred.BBluePSSHitLevel.Visibility = this.BBluePSSHitLevel.Visibility;
                    MainWindowScreenRed.mainwindowScreenred.BRedPSSHitLevel.Visibility = this.BRedPSSHitLevel.Visibility;
                }
            }
        }

        /// <summary>
        /// 窗体关闭事情
        /// </summary>
        /// <param name="sender">Sender参数</param>
        /// <param name="e">E参数</param> 
        private void MainWindow_Close(object sender, CancelEventArgs e)
        {
            // Restores the shared context that the constructor switched to DeviceTest. This
            // handler is the only place in the class that sets it back to Normal.
            MainWindow.matchProcessContext.testStateEnum = TestStateEnum.Normal;
            IsCloseWindow = true;
            // Both mode flags are cleared even though this instance is closing. If DParsing were
            // still called on it through the static reference, both flags would be false and
            // frames would take the athlete path.
            IsAthletesTest = false;
            IsJudgesTest = false;
            IsTestPro = false;
        }

        private void ShowJudges()
        {

        }



        /// <summary>
        /// Hooked to Click, so it runs on both checking and unchecking. It saves the choice for the
        /// next time the window opens, but changes only this window's boxes; the audience screens
        /// pick up the new value when IsShowTestModeHitLevel next runs.
        /// </summary>
        private void CbShowHitLevel_Checked(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, and a null value counts as unchecked here.
            if (CbShowHitLevel.IsChecked ?? false)
            {
                // Writes exactly the string that IsShowTestModeHitLevel tests for, so a window
                // opened later reads "1" and starts with the box checked and both hit-level boxes
                // visible.
                AppSettingHelper.UpdateSettingString("ShowTestModeHitLevel", "1");
                this.BBluePSSHitLevel.Visibility = Visibility.Visible;
                this.BRedPSSHitLevel.Visibility = Visibility.Visible;
            }
            else
            {
                // The "0" written here is what IsShowTestModeHitLevel compares against, so the
                // next window starts with the box unchecked.
                AppSettingHelper.UpdateSettingString("ShowTestModeHitLevel", "0");
                // Uses the same Hidden value that IsShowTestModeHitLevel uses for "0", so a window
                // opened later looks the same as this one does after unchecking.
                this.BBluePSSHitLevel.Visibility = Visibility.Hidden;
                this.BRedPSSHitLevel.Visibility = Visibility.Hidden;
            }
        }

        private void athletesCheckButton_Click(object sender, RoutedEventArgs e)
        {
        }

        private void judgesCheckButton_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Switches to judge mode. Disabling its own button and enabling the other one ensures
        /// exactly one mode is active, and the audience screens show the matching panel.
        /// </summary>
        private void JudgesTestButton_Click(object sender, RoutedEventArgs e)
        {
            // The button handler already runs on the UI thread, so this Invoke runs the body at
            // once.
            this.Dispatcher.Invoke(() =>
            {
                // In judge mode dafenqi is shown and yundongyuan hidden on each open screen. The
                // athlete handler sets the opposite pair, and both closing paths hide both panels.
                if (MainWindow.mainwindowbool)
                {
                    MainWindowScreen.mainwindowscreen.dafenqi.Visibility = Visibility.Visible;
                    MainWindowScreen.mainwindowscreen.yundongyuan.Visibility = Visibility.Hidden;
                }
                // A separate if, so with both audience screens open both switch to the judge
                // panel.
                if (MainWindow.mainwindowboolred)
                {
                    MainWindowScreenRed.mainwindowScreenred.dafenqi.Visibility = Visibility.Visible;
                    MainWindowScreenRed.mainwindowScreenred.yundongyuan.Visibility = Visibility.Hidden;
                }
            });
            // Only the other mode's button stays clickable, so the user cannot press judge mode
            // twice in a row without switching to athlete mode first.
            AthletesTestButton.IsEnabled = true;
            JudgesTestButton.IsEnabled = false;
            // Frames that arrive after this line are routed to InfoFromJudge.
            IsJudgesTest = true;
            // Cleared together with setting IsJudgesTest, so the two flags change at the same
            // moment from the point of view of this handler.
            IsAthletesTest = false;
            // The local canvases use Collapsed, which takes the athlete canvas out of layout,
            // whereas the audience panels above only get Hidden.
            JudgesCheckCanvas.Visibility = Visibility.Visible;
            AthletesCheckCanvas.Visibility = Visibility.Collapsed;

        }

        /// <summary>
        /// Switches to athlete mode. This mirrors JudgesTestButton_Click with the panels and
        /// buttons swapped.
        /// </summary>
        private void AthletesTestButton_Click(object sender, RoutedEventArgs e)
        {
            this.Dispatcher.Invoke(() =>
            {
                if (MainWindow.mainwindowbool)
                {
                    MainWindowScreen.mainwindowscreen.dafenqi.Visibility = Visibility.Hidden;
                    MainWindowScreen.mainwindowscreen.yundongyuan.Visibility = Visibility.Visible;
                }
                if (MainWindow.mainwindowboolred)
                {
                    MainWindowScreenRed.mainwindowScreenred.dafenqi.Visibility = Visibility.Hidden;
                    MainWindowScreenRed.mainwindowScreenred.yundongyuan.Visibility = Visibility.Visible;
                }
            });
            // Re-enables the judge button so the user can switch back. From here on DParsing sends
            // judge-device frames to InfoFromJudge2 and also runs the protector checks on every
            // frame.
            AthletesTestButton.IsEnabled = false;
            JudgesTestButton.IsEnabled = true;
            IsJudgesTest = false;
            IsAthletesTest = true;
            // Shows the athlete canvas with its protector images and judge point icons; the judge
            // grid canvas is collapsed below.
            AthletesCheckCanvas.Visibility = Visibility.Visible;
            JudgesCheckCanvas.Visibility = Visibility.Collapsed;

        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
        }


        /// <summary>
        /// 分配解析数据
        /// </summary>
        /// <param name="ls">Ls参数</param>
        public void DParsing(List<byte> ls)
        {
            // The whole frame is handled inside one try. A short frame, a null device reference or
            // a failing UI call ends the handling of this frame at the catch, and the next frame
            // is processed normally.
            try
            {
                // The four address bytes become a string so they can be compared with the names of
                // the registered devices. A frame from a device that matches none of them is
                // dropped silently.
                byte[] rDAdr = new byte[] { ls[3], ls[4], ls[5], ls[6] };
                // The four address bytes are bytes 3 to 6, so a frame shorter than 7 bytes throws
                // while building the array and goes straight to the catch. The converted text is
                // compared with each registered name by string equality, so it has to match the
                // result of getDeviceName exactly, including letter case.
                string mRegisteredDeviceName = CRC.ByteToHexStr(rDAdr);
                // In judge mode only the three judge devices are looked up, and sensor data in the
                // same frame is ignored. Before either mode button is pressed, both flags are
                // false, so frames take the athlete path even though the athlete view is the one
                // shown by default.
                if (IsJudgesTest)
                {
                    // Byte 7 carries the judge code, so a frame needs at least 8 bytes to get
                    // here. Example: byte 7 equal to 0x05 from the judge 2 device animates
                    // judge2_4_Rectangle.
                    byte bt = ls[7];
                    // Judge 1 is checked before judges 2 and 3. If two judge devices were
                    // registered under the same name, only the lower-numbered judge would react.
                    if (MainWindow.pMainWindow.judge1Device.getDeviceName() == mRegisteredDeviceName)
                    {
                        // The code is passed on unchanged; InfoFromJudge logs any code outside 1
                        // to 8 instead of animating anything.
                        InfoFromJudge(bt, 1);
                    }
                    else if (MainWindow.pMainWindow.judge2Device.getDeviceName() == mRegisteredDeviceName)
                    {
                        // Reached only when the address does not match judge 1.
                        InfoFromJudge(bt, 2);
                    }
                    else if (MainWindow.pMainWindow.judge3Device.getDeviceName() == mRegisteredDeviceName)
                    {
                        // A frame from a protector device matches none of the three judges in this
                        // chain and is ignored in judge mode.
                        InfoFromJudge(bt, 3);
                    }
                }
                else
                {
                    // In athlete mode the same byte 7 drives the per-judge point and top images,
                    // so a judge frame lights those icons here, while in judge mode it animates
                    // the rectangles instead.
                    byte bt = ls[7];
                    // Uses the same lookup order as in judge mode. InfoFromJudge2 catches its own
                    // errors, so a failure while lighting an icon does not skip the protector
                    // checks that follow.
                    if (MainWindow.pMainWindow.judge1Device.getDeviceName() == mRegisteredDeviceName)
                    {
                        // A judge frame in athlete mode still goes on to the protector checks
                        // below, but it changes nothing there unless its address also matches a
                        // protector device.
                        InfoFromJudge2(bt, 1);
                    }
                    else if (MainWindow.pMainWindow.judge2Device.getDeviceName() == mRegisteredDeviceName)
                    {
                        InfoFromJudge2(bt, 2);
                    }
                    else if (MainWindow.pMainWindow.judge3Device.getDeviceName() == mRegisteredDeviceName)
                    {
                        InfoFromJudge2(bt, 3);
                    }

                    // Byte 9 equal to 0x01 is the only case that reads bytes 10 to 13, which is
                    // why the minimum frame length grows to 14 bytes.
                    if (ls[9] == 0x01)
                    {
                        byte[] attackAdr = new byte[] { ls[10], ls[11], ls[12], ls[13] };
                        if (mRegisteredDeviceName == MainWindow.pMainWindow.blueUseBodyDevice.getDeviceName() || mRegisteredDeviceName == MainWindow.pMainWindow.blueUseHeadDevice.getDeviceName())
                        {

                        }
                        else if (mRegisteredDeviceName == MainWindow.pMainWindow.redUseBodyDevice.getDeviceName() || mRegisteredDeviceName == MainWindow.pMainWindow.redUseHeadDevice.getDeviceName())
                        {

                        }
                    }
                    // A hit level of 0 never marks anything: every sensor branch below requires
                    // hitLevel greater than 0.
                    byte hitLevel = ls[8];
                    // Byte 1 separates punch from trunk frames on the body devices only; the two
                    // head branches below never read it. A frame on this path needs at least 10
                    // bytes to get this far, because byte 9 was read above.
                    byte hitPart = ls[1];
                    // The order of these checks matters. Blue body is tested before blue head,
                    // then red body, then red head, and only the first match runs. If one device
                    // name were registered for two roles, only the earlier role would ever react.
                    if (MainWindow.pMainWindow.blueUseBodyDevice.getDeviceName() == mRegisteredDeviceName && hitLevel > 0)
                    {
                        // On a body device, 0x26 is a punch and 0x21 a trunk hit. Any other hit
                        // part on a body device updates nothing, not even the hit-level text.
                        if (hitPart == 0x26)//拳
                        {
                            // Dispatcher.Invoke blocks the calling thread until the UI work
                            // finishes, so by the time the Is*Ok flag below is set, the screens
                            // already show the result.
                            this.Dispatcher.Invoke(() =>
                            {
                                // Byte 8 is shown in decimal. For example, 0x0C appears as "12",
                                // here and in the copies made inside the same lambda, so every
                                // screen shows the same number.
                                TbBluePSSHitLevel.Text = hitLevel.ToString();

                                // This animation is built but never started in the punch branch;
                                // only the hit-level text and the punch image change here.
                                DoubleAnimation doubleAnimation = new DoubleAnimation();
                                doubleAnimation.From = 80;
                                doubleAnimation.To = 142;
                                doubleAnimation.Duration = TimeSpan.FromMilliseconds(1000);
                                doubleAnimation.FillBehavior = FillBehavior.Stop;

                                // A punch swaps the punch image but does not set IsBlueBodyOk, so
                                // the body protector counts as passed only after a trunk hit.
                                IBlueTrunkPunchSense.Source = new BitmapImage(new Uri("pack://application:,,,/Images/punch.png"));

                                // Only the punch image and the hit-level text are mirrored to the
                                // screens here. Their blue body squares and OK labels keep
                                // whatever they showed before.
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.TbBluePSSHitLevel.Text = hitLevel.ToString();

                                    // A separate BitmapImage is created for each target from the
                                    // same pack URI. Refresh later puts test_punch_line.png back
                                    // on all of them.
                                    MainWindowScreen.mainwindowscreen.IBlueTrunkPunchSense.Source = new BitmapImage(new Uri("pack://application:,,,/Images/punch.png"));
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    // A separate if, so with both screens open both show the
                                    // punch.
                                    MainWindowScreenRed.mainwindowScreenred.TbBluePSSHitLevel.Text = hitLevel.ToString();

                                    MainWindowScreenRed.mainwindowScreenred.IBlueTrunkPunchSense.Source = new BitmapImage(new Uri("pack://application:,,,/Images/punch.png"));
                                }
                            });
                        }
                        else if (hitPart == 0x21)//躯干
                        {
                            // A trunk frame sets the hit-level text in the same way as a punch,
                            // then also grows the body square, swaps the body picture and marks
                            // OK.
                            this.Dispatcher.Invoke(() =>
                            {
                                // Written before the animation starts, so the number is already in
                                // place while the square grows.
                                TbBluePSSHitLevel.Text = hitLevel.ToString();

                                // The square grows from 80 to 142 over one second.
                                // FillBehavior.Stop drops the animated value when the animation
                                // ends, so the local value of 142 set right after keeps the square
                                // enlarged. Without it, the square would snap back to 80.
                                DoubleAnimation doubleAnimation = new DoubleAnimation();
                                doubleAnimation.From = 80;
                                doubleAnimation.To = 142;
                                doubleAnimation.Duration = TimeSpan.FromMilliseconds(1000);
                                doubleAnimation.FillBehavior = FillBehavior.Stop;

                                // Border.WidthProperty and Border.HeightProperty are the
                                // FrameworkElement properties that Rectangle shares, so the
                                // animation applies to the Rectangle.
                                blueBodycol.BeginAnimation(Border.WidthProperty, doubleAnimation);
                                blueBodycol.Width = 142;
                                blueBodycol.BeginAnimation(Border.HeightProperty, doubleAnimation);
                                blueBodycol.Height = 142;
                                // Switches from the blank body picture to the blue one. Only
                                // Refresh returns it to bodyblank.png, and later trunk frames just
                                // set the same picture again.
                                bluebody.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bluebody.png"));


                                // Each audience screen is updated only while its flag on
                                // MainWindow says it is open, because the static instance is
                                // reached directly.
                                if (MainWindow.mainwindowbool)
                                {
                                    // The screen receives the same set of changes as this window:
                                    // text, growing square, OK label and blue body picture.
                                    MainWindowScreen.mainwindowscreen.TbBluePSSHitLevel.Text = hitLevel.ToString();
                                    // Here the animations start before the local 142 is set. The
                                    // final size after the second is the same as on this window,
                                    // where the order is reversed.
                                    MainWindowScreen.mainwindowscreen.blueBodycol.BeginAnimation(Border.WidthProperty, doubleAnimation);
                                    MainWindowScreen.mainwindowscreen.blueBodycol.BeginAnimation(Border.HeightProperty, doubleAnimation);
                                    MainWindowScreen.mainwindowscreen.blueBodycol.Width = 142;
                                    MainWindowScreen.mainwindowscreen.blueBodycol.Height = 142;
                                    // Each audience screen marks OK inside its own block, while
                                    // this window's label is set last. All of it happens before
                                    // Invoke returns.
                                    MainWindowScreen.mainwindowscreen.blueBodyOkLabel.Text = "OK";
                                    MainWindowScreen.mainwindowscreen.bluebody.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bluebody.png"));
                                }
                                // A separate if, unlike in IsShowTestModeHitLevel, so with both
                                // screens open both show the hit level and OK.
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.TbBluePSSHitLevel.Text = hitLevel.ToString();
                                    MainWindowScreenRed.mainwindowScreenred.blueBodycol.BeginAnimation(Border.WidthProperty, doubleAnimation);
                                    MainWindowScreenRed.mainwindowScreenred.blueBodycol.BeginAnimation(Border.HeightProperty, doubleAnimation);
                                    MainWindowScreenRed.mainwindowScreenred.blueBodycol.Width = 142;
                                    MainWindowScreenRed.mainwindowScreenred.blueBodycol.Height = 142;
                                    MainWindowScreenRed.mainwindowScreenred.blueBodyOkLabel.Text = "OK";
                                    MainWindowScreenRed.mainwindowScreenred.bluebody.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bluebody.png"));
                                }

                                // Set last in the lambda. If a screen call above throws, this
                                // label stays unset and IsBlueBodyOk is skipped, because the
                                // exception comes back out of Invoke and reaches the catch.
                                blueBodyOkLabel.Text = "OK";
                            });
                            // The other test window is updated only when one has been registered
                            // in the static field. It is null by default, so this part is skipped
                            // unless that window has been opened.
                            if (pSNTestWindow != null)
                            {
                                // Runs on the other window's own dispatcher. Invoke waits for it
                                // to finish before IsBlueBodyOk is set.
                                pSNTestWindow.Dispatcher.Invoke(() =>
                                {
                                    // The numbers 230, 310, 0.5 and false are passed unchanged to
                                    // MatchDoubleAnimation; their meaning lies with that helper.
                                    MatchDoubleAnimation.EnlargeDoubleAnimation(pSNTestWindow.blueBodyImageLabelAni, 230, 310, 0.5, false);
                                    // That window's label takes Content rather than Text, so it is
                                    // a content control, unlike the text elements on this window.
                                    pSNTestWindow.blueBodyOkLabel.Content = "OK";
                                });
                            }

                            // Set only after both dispatcher calls have returned, so a reader of
                            // the flag never sees true before the screens show OK.
                            IsBlueBodyOk = true;

                        }
                    }
                    //头
                    else if (MainWindow.pMainWindow.blueUseHeadDevice.getDeviceName() == mRegisteredDeviceName && hitLevel > 0)
                    {
                        // No hit-part test is made here: any byte 1 value from the blue head
                        // device with a hit level of at least 1 counts, so a frame with byte 1 of
                        // 0x21 and one with 0x26 have the same effect.
                        this.Dispatcher.Invoke(() =>
                        {
                            TbBluePSSHitLevel.Text = hitLevel.ToString();

                            // Same growth from 80 to 142 over 1000 ms as the body square.
                            // FillBehavior.Stop and the local 142 set afterwards keep the head
                            // square enlarged.
                            DoubleAnimation doubleAnimation1 = new DoubleAnimation();
                            doubleAnimation1.From = 80;
                            doubleAnimation1.To = 142;
                            doubleAnimation1.Duration = TimeSpan.FromMilliseconds(1000);
                            doubleAnimation1.FillBehavior = FillBehavior.Stop;

                            blueHeadcol.BeginAnimation(Border.WidthProperty, doubleAnimation1);
                            blueHeadcol.Width = 142;
                            blueHeadcol.BeginAnimation(Border.HeightProperty, doubleAnimation1);
                            blueHeadcol.Height = 142;
                            // Shows the blue head picture. Refresh is the only place that restores
                            // headblank.png.
                            bluehead.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bluehead.png"));

                            // The screen receives the text, animation, final size, OK label and
                            // picture in the same order as in the body branch.
                            if (MainWindow.mainwindowbool)
                            {
                                MainWindowScreen.mainwindowscreen.TbBluePSSHitLevel.Text = hitLevel.ToString();
                                MainWindowScreen.mainwindowscreen.blueHeadcol.BeginAnimation(Border.WidthProperty, doubleAnimation1);
                                MainWindowScreen.mainwindowscreen.blueHeadcol.BeginAnimation(Border.HeightProperty, doubleAnimation1);
                                MainWindowScreen.mainwindowscreen.blueHeadcol.Width = 142;
                                MainWindowScreen.mainwindowscreen.blueHeadcol.Height = 142;
                                MainWindowScreen.mainwindowscreen.blueHeadOkLabel.Text = "OK";
                                MainWindowScreen.mainwindowscreen.bluehead.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bluehead.png"));
                            }
                            // A separate if, so with both screens open the blue head is marked on
                            // both.
                            if (MainWindow.mainwindowboolred)
                            {
                                MainWindowScreenRed.mainwindowScreenred.TbBluePSSHitLevel.Text = hitLevel.ToString();
                                MainWindowScreenRed.mainwindowScreenred.blueHeadcol.BeginAnimation(Border.WidthProperty, doubleAnimation1);
                                MainWindowScreenRed.mainwindowScreenred.blueHeadcol.BeginAnimation(Border.HeightProperty, doubleAnimation1);
                                MainWindowScreenRed.mainwindowScreenred.blueHeadcol.Width = 142;
                                MainWindowScreenRed.mainwindowScreenred.blueHeadcol.Height = 142;
                                MainWindowScreenRed.mainwindowScreenred.blueHeadOkLabel.Text = "OK";
                                MainWindowScreenRed.mainwindowScreenred.bluehead.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bluehead.png"));
                            }
                            // This window's head label is set after both screens, inside the same
                            // dispatcher call.
                            blueHeadOkLabel.Text = "OK";
                        });
                        // The same guard as in the body branch: with no other test window
                        // registered, only this window and the audience screens change, and
                        // IsBlueHeadOk is still set.
                        if (pSNTestWindow != null)
                        {
                            pSNTestWindow.Dispatcher.Invoke(() =>
                            {
                                // The other window's head element is animated with the same
                                // arguments used for every protector there.
                                MatchDoubleAnimation.EnlargeDoubleAnimation(pSNTestWindow.blueHeadImageLabelAni, 230, 310, 0.5, false);
                                pSNTestWindow.blueHeadOkLabel.Content = "OK";
                            });
                        }

                        // The four Is*Ok flags are static and are only ever set to true in this
                        // class, so a passed protector stays passed across Refresh and across
                        // reopening the window.
                        IsBlueHeadOk = true;
                    }
                    else if (MainWindow.pMainWindow.redUseBodyDevice.getDeviceName() == mRegisteredDeviceName && hitLevel > 0)
                    {
                        // Same split as on the blue body: a punch changes only the image and text,
                        // and only a trunk hit sets IsRedBodyOk.
                        if (hitPart == 0x26)//拳
                        {
                            // This touches only the red hit-level text and red punch image;
                            // IsRedBodyOk and the red body square stay unchanged.
                            this.Dispatcher.Invoke(() =>
                            {
                                // Red frames write to TbRedPSSHitLevel, so after a blue hit and
                                // then a red hit both boxes stay filled until Refresh or a new
                                // window clears them.
                                TbRedPSSHitLevel.Text = hitLevel.ToString();

                                DoubleAnimation doubleAnimation = new DoubleAnimation();
                                doubleAnimation.From = 80;
                                doubleAnimation.To = 142;
                                doubleAnimation.Duration = TimeSpan.FromMilliseconds(1000);
                                doubleAnimation.FillBehavior = FillBehavior.Stop;

                                // The red punch picture is swapped on this window and the open
                                // screens, using the same punch.png as on the blue side.
                                IRedTrunkPunchSense.Source = new BitmapImage(new Uri("pack://application:,,,/Images/punch.png"));

                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.TbRedPSSHitLevel.Text = hitLevel.ToString();
                                    MainWindowScreen.mainwindowscreen.IRedTrunkPunchSense.Source = new BitmapImage(new Uri("pack://application:,,,/Images/punch.png"));
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.TbRedPSSHitLevel.Text = hitLevel.ToString();
                                    MainWindowScreenRed.mainwindowScreenred.IRedTrunkPunchSense.Source = new BitmapImage(new Uri("pack://application:,,,/Images/punch.png"));
                                }
                            });
                        }
                        else if (hitPart == 0x21)//躯干
                        {
                            // A trunk frame on the red body grows the red square and sets the red
                            // body OK label here and on each open screen.
                            this.Dispatcher.Invoke(() =>
                            {
                                // The red box shows byte 8 in decimal; for example, 0x1E appears
                                // as "30".
                                TbRedPSSHitLevel.Text = hitLevel.ToString();

                                DoubleAnimation doubleAnimation = new DoubleAnimation();
                                doubleAnimation.From = 80;
                                doubleAnimation.To = 142;
                                doubleAnimation.Duration = TimeSpan.FromMilliseconds(1000);
                                doubleAnimation.FillBehavior = FillBehavior.Stop;

                                // The animation starts before the local value is set, as on the
                                // blue side, and the square finishes at 142 once the second is
                                // over.
                                redBodycol.BeginAnimation(Border.WidthProperty, doubleAnimation);
                                redBodycol.Width = 142;
                                redBodycol.BeginAnimation(Border.HeightProperty, doubleAnimation);
                                redBodycol.Height = 142;
                                // redbody.png replaces the blank body picture until Refresh runs.
                                redbody.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/redbody.png"));

                                // Each open screen repeats the same five changes for the red body.
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.TbRedPSSHitLevel.Text = hitLevel.ToString();
                                    MainWindowScreen.mainwindowscreen.redBodycol.BeginAnimation(Border.WidthProperty, doubleAnimation);
                                    MainWindowScreen.mainwindowscreen.redBodycol.BeginAnimation(Border.HeightProperty, doubleAnimation);
                                    MainWindowScreen.mainwindowscreen.redBodycol.Width = 142;
                                    MainWindowScreen.mainwindowscreen.redBodycol.Height = 142;
                                    MainWindowScreen.mainwindowscreen.redBodyOkLabel.Text = "OK";
                                    MainWindowScreen.mainwindowscreen.redbody.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/redbody.png"));
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.TbRedPSSHitLevel.Text = hitLevel.ToString();
                                    MainWindowScreenRed.mainwindowScreenred.redBodycol.BeginAnimation(Border.WidthProperty, doubleAnimation);
                                    MainWindowScreenRed.mainwindowScreenred.redBodycol.BeginAnimation(Border.HeightProperty, doubleAnimation);
                                    MainWindowScreenRed.mainwindowScreenred.redBodycol.Width = 142;
                                    MainWindowScreenRed.mainwindowScreenred.redBodycol.Height = 142;
                                    MainWindowScreenRed.mainwindowScreenred.redBodyOkLabel.Text = "OK";
                                    MainWindowScreenRed.mainwindowScreenred.redbody.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/redbody.png"));
                                }
                                // This window's red body label is written last, after both
                                // screens.
                                redBodyOkLabel.Text = "OK";
                            });
                            // Skipped while pSNTestWindow is null, so the red body result still
                            // reaches the flag below.
                            if (pSNTestWindow != null)
                            {
                                pSNTestWindow.Dispatcher.Invoke(() =>
                                {
                                    MatchDoubleAnimation.EnlargeDoubleAnimation(pSNTestWindow.redBodyImageLabelAni, 230, 310, 0.5, false);
                                    // The member on the other window is spelled redBodyOklabel,
                                    // unlike its siblings; it is kept as that window declares it.
                                    pSNTestWindow.redBodyOklabel.Content = "OK";
                                });
                            }
                            // Reached only after both Invoke calls return. A frame that failed in
                            // either one goes to the catch and leaves the flag as it was.
                            IsRedBodyOk = true;
                        }
                    }
                    else if (MainWindow.pMainWindow.redUseHeadDevice.getDeviceName() == mRegisteredDeviceName && hitLevel > 0)
                    {
                        // Last in the chain, so a red head device that shares its name with any
                        // earlier role never gets here. Any byte 1 value is accepted.
                        this.Dispatcher.Invoke(() =>
                        {
                            TbRedPSSHitLevel.Text = hitLevel.ToString();

                            DoubleAnimation doubleAnimation = new DoubleAnimation();
                            doubleAnimation.From = 80;
                            doubleAnimation.To = 142;
                            doubleAnimation.Duration = TimeSpan.FromMilliseconds(1000);
                            doubleAnimation.FillBehavior = FillBehavior.Stop;

                            // The head square grows from 80 to 142 over 1000 ms, and the local 142
                            // keeps it there after the animation stops.
                            redHeadcol.BeginAnimation(Border.WidthProperty, doubleAnimation);
                            redHeadcol.Width = 142;
                            redHeadcol.BeginAnimation(Border.HeightProperty, doubleAnimation);
                            redHeadcol.Height = 142;
                            // redhead.png stays until Refresh restores headblank.png.
                            redhead.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/redhead.png"));
                            // Each screen's head square, OK label and picture follow the same
                            // pattern as this window's.
                            if (MainWindow.mainwindowbool)
                            {
                                MainWindowScreen.mainwindowscreen.TbRedPSSHitLevel.Text = hitLevel.ToString();
                                MainWindowScreen.mainwindowscreen.redHeadcol.BeginAnimation(Border.WidthProperty, doubleAnimation);
                                MainWindowScreen.mainwindowscreen.redHeadcol.BeginAnimation(Border.HeightProperty, doubleAnimation);
                                MainWindowScreen.mainwindowscreen.redHeadcol.Width = 142;
                                MainWindowScreen.mainwindowscreen.redHeadcol.Height = 142;
                                MainWindowScreen.mainwindowscreen.redHeadOkLabel.Text = "OK";
                                MainWindowScreen.mainwindowscreen.redhead.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/redhead.png"));
                            }
                            if (MainWindow.mainwindowboolred)
                            {
                                MainWindowScreenRed.mainwindowScreenred.TbRedPSSHitLevel.Text = hitLevel.ToString();
                                MainWindowScreenRed.mainwindowScreenred.redHeadcol.BeginAnimation(Border.WidthProperty, doubleAnimation);
                                MainWindowScreenRed.mainwindowScreenred.redHeadcol.BeginAnimation(Border.HeightProperty, doubleAnimation);
                                MainWindowScreenRed.mainwindowScreenred.redHeadcol.Width = 142;
                                MainWindowScreenRed.mainwindowScreenred.redHeadcol.Height = 142;
                                MainWindowScreenRed.mainwindowScreenred.redHeadOkLabel.Text = "OK";
                                MainWindowScreenRed.mainwindowScreenred.redhead.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/redhead.png"));
                            }
                            // Set after the screens, as in the other branches.
                            redHeadOkLabel.Text = "OK";
                        });
                        // Guarded by the null check, so the red head result does not depend on the
                        // other window existing.
                        if (pSNTestWindow != null)
                        {
                            pSNTestWindow.Dispatcher.Invoke(() =>
                            {
                                MatchDoubleAnimation.EnlargeDoubleAnimation(pSNTestWindow.redHeadImageLabelAni, 230, 310, 0.5, false);
                                pSNTestWindow.redHeadOkLabel.Content = "OK";
                            });
                        }

                        // Once each protector has sent one qualifying frame, all four flags are
                        // true: a trunk hit for each body and any hit for each head.
                        IsRedHeadOk = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in parsing or in a UI call is swallowed after logging, so one bad
                // frame does not stop later frames.
                Log.Error(MatchException.GetError(ex));
            }
        }


        /// <summary>
        /// Athlete-mode view of a judge button. Codes 1 to 3 light blue points in reverse order: 1
        /// lights point3, 2 lights point2, and 3 lights point1. Code 4 lights blue top. Codes 5 to
        /// 7 light red point3, point2 and point1, and code 8 lights red top. Images are only set,
        /// never cleared; Refresh clears them.
        /// </summary>
        private void InfoFromJudge2(byte bt, int judgesNumber)
        {
            // Errors in any branch, including those that Dispatcher.Invoke passes back from the
            // lambda, are logged here and not rethrown, so DParsing goes on to the protector
            // checks.
            try
            {
                // Judge numbers other than 1, 2 or 3 fall through every branch and do nothing.
                // DParsing only ever passes 1, 2 or 3.
                if (judgesNumber == 1)
                {
                    // All image changes for one code happen in a single dispatcher call.
                    this.Dispatcher.Invoke(() =>
                    {
                        // Example: judge 1 sending 0x06 lights judge1redpoint2 on this window and
                        // each open screen. Sending it again sets the same picture again, with no
                        // visible change.
                        switch (bt)
                        {
                            case 0x01:
                                // A new BitmapImage of bluebigpoint.png is created for this
                                // window, and another for each open screen, under that screen's
                                // own flag check.
                                judge1bluepoint3.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bluebigpoint.png"));
                                // Separate ifs, so with both audience screens open both show the
                                // lit point.
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge1bluepoint3.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bluebigpoint.png"));
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge1bluepoint3.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bluebigpoint.png"));
                                }
                                break;
                            case 0x02:
                                // Code 2 lights the middle blue point, judge1bluepoint2, here and
                                // on each open screen.
                                judge1bluepoint2.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bluebigpoint.png"));
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge1bluepoint2.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bluebigpoint.png"));
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge1bluepoint2.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bluebigpoint.png"));
                                }
                                break;
                            case 0x03:
                                // Code 3 lights judge1bluepoint1; after codes 1, 2 and 3 from
                                // judge 1, all three of its blue points are lit.
                                judge1bluepoint1.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bluebigpoint.png"));
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge1bluepoint1.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bluebigpoint.png"));
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge1bluepoint1.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bluebigpoint.png"));
                                }
                                break;
                            case 0x04:
                                // Code 4 uses bluetop.png rather than the point picture; Refresh
                                // resets it to topblank.png.
                                judge1bluetop.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bluetop.png"));
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge1bluetop.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bluetop.png"));
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge1bluetop.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bluetop.png"));
                                }
                                break;
                            case 0x05:
                                // The red codes start at 5 and follow the blue pattern: 5 lights
                                // point3, just as 1 does on the blue side.
                                judge1redpoint3.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/redbigpoint.png"));
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge1redpoint3.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/redbigpoint.png"));
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge1redpoint3.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/redbigpoint.png"));
                                }
                                break;
                            case 0x06:
                                judge1redpoint2.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/redbigpoint.png"));
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge1redpoint2.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/redbigpoint.png"));
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge1redpoint2.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/redbigpoint.png"));
                                }
                                break;
                            case 0x07:
                                // Code 7 lights judge1redpoint1, the last of judge 1's three red
                                // points.
                                judge1redpoint1.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/redbigpoint.png"));
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge1redpoint1.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/redbigpoint.png"));
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge1redpoint1.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/redbigpoint.png"));
                                }
                                break;
                            case 0x08:
                                // Code 8 uses redtop.png. After codes 1 to 8 have all arrived from
                                // judge 1, all eight of judge 1's images on every open screen are
                                // lit.
                                judge1redtop.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/redtop.png"));
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge1redtop.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/redtop.png"));
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge1redtop.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/redtop.png"));
                                }
                                break;
                            default:
                                // The judge number and the code are joined with no separator. For
                                // example, judge 1 sending code 9 logs "InfoFromJudge:19", and
                                // judge 1 sending code 12 logs "InfoFromJudge:112".
                                Log.Error("InfoFromJudge:" + judgesNumber.ToString() + bt.ToString());
                                break;
                        }
                    });

                }
                else if (judgesNumber == 2)
                {
                    // Judge 2 uses the same code table as judge 1, applied to the judge2 elements.
                    this.Dispatcher.Invoke(() =>
                    {
                        switch (bt)
                        {
                            case 0x01:
                                // Example: a frame with byte 7 of 0x01 from judge 2 lights
                                // judge2bluepoint3.
                                judge2bluepoint3.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bluebigpoint.png"));
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge2bluepoint3.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bluebigpoint.png"));
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge2bluepoint3.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bluebigpoint.png"));
                                }
                                break;
                            case 0x02:
                                judge2bluepoint2.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bluebigpoint.png"));
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge2bluepoint2.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bluebigpoint.png"));
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge2bluepoint2.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bluebigpoint.png"));
                                }
                                break;
                            case 0x03:
                                judge2bluepoint1.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bluebigpoint.png"));
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge2bluepoint1.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bluebigpoint.png"));
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge2bluepoint1.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bluebigpoint.png"));
                                }
                                break;
                            case 0x04:
                                // Code 4 from judge 2 lights judge2bluetop on this window and each
                                // open screen.
                                judge2bluetop.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bluetop.png"));
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge2bluetop.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bluetop.png"));
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge2bluetop.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bluetop.png"));
                                }
                                break;
                            case 0x05:
                                // Code 5 from judge 2 lights judge2redpoint3.
                                judge2redpoint3.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/redbigpoint.png"));
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge2redpoint3.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/redbigpoint.png"));
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge2redpoint3.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/redbigpoint.png"));
                                }
                                break;
                            case 0x06:
                                judge2redpoint2.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/redbigpoint.png"));
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge2redpoint2.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/redbigpoint.png"));
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge2redpoint2.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/redbigpoint.png"));
                                }
                                break;
                            case 0x07:
                                judge2redpoint1.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/redbigpoint.png"));
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge2redpoint1.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/redbigpoint.png"));
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge2redpoint1.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/redbigpoint.png"));
                                }
                                break;
                            case 0x08:
                                // Code 8 from judge 2 lights judge2redtop on this window and every
                                // open screen.
                                judge2redtop.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/redtop.png"));
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge2redtop.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/redtop.png"));
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge2redtop.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/redtop.png"));
                                }
                                break;
                            default:
                                // Example: judge 2 sending 0 logs "InfoFromJudge:20".
                                Log.Error("InfoFromJudge:" + judgesNumber.ToString() + bt.ToString());
                                break;
                        }
                    });
                }
                else if (judgesNumber == 3)
                {
                    // Judge 3 follows the same table, applied to the judge3 elements.
                    this.Dispatcher.Invoke(() =>
                    {
                        switch (bt)
                        {
                            case 0x01:
                                // Code 0x01 from judge 3 lights judge3bluepoint3.
                                judge3bluepoint3.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bluebigpoint.png"));
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge3bluepoint3.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bluebigpoint.png"));
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge3bluepoint3.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bluebigpoint.png"));
                                }
                                break;
                            case 0x02:
                                judge3bluepoint2.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bluebigpoint.png"));
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge3bluepoint2.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bluebigpoint.png"));
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge3bluepoint2.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bluebigpoint.png"));
                                }
                                break;
                            case 0x03:
                                judge3bluepoint1.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bluebigpoint.png"));
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge3bluepoint1.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bluebigpoint.png"));
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge3bluepoint1.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bluebigpoint.png"));
                                }
                                break;
                            case 0x04:
                                judge3bluetop.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bluetop.png"));
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge3bluetop.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bluetop.png"));
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge3bluetop.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bluetop.png"));
                                }
                                break;
                            case 0x05:
                                // Code 0x05 from judge 3 lights judge3redpoint3.
                                judge3redpoint3.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/redbigpoint.png"));
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge3redpoint3.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/redbigpoint.png"));
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge3redpoint3.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/redbigpoint.png"));
                                }
                                break;
                            case 0x06:
                                judge3redpoint2.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/redbigpoint.png"));
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge3redpoint2.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/redbigpoint.png"));
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge3redpoint2.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/redbigpoint.png"));
                                }
                                break;
                            case 0x07:
                                judge3redpoint1.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/redbigpoint.png"));
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge3redpoint1.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/redbigpoint.png"));
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge3redpoint1.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/redbigpoint.png"));
                                }
                                break;
                            case 0x08:
                                // Code 8 from judge 3 lights judge3redtop.
                                judge3redtop.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/redtop.png"));
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge3redtop.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/redtop.png"));
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge3redtop.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/redtop.png"));
                                }
                                break;
                            default:
                                // Judge 3 sending 0xFF logs "InfoFromJudge:3255", because the byte
                                // is written in decimal.
                                Log.Error("InfoFromJudge:" + judgesNumber.ToString() + bt.ToString());
                                break;
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                // The text is built by MatchException.GetError, and nothing is rethrown, so
                // DParsing continues.
                Log.Error(MatchException.GetError(ex));
            }
        }
        /// <summary>
        /// Judge-mode view of a judge button. Codes 1 to 3 map to cells _1, _2 and _3, code 4 to
        /// cell _7, codes 5 to 7 to cells _4, _5 and _6, and code 8 to cell _8. The cells _1, _2,
        /// _3 and _7 sit in the blue-filled grid, and _4, _5, _6 and _8 sit in the red-filled grid.
        /// </summary>
        private void InfoFromJudge(byte bt, int judgesNumber)
        {
            // As in InfoFromJudge2, errors raised inside the dispatcher call come back out of
            // Invoke and are only logged here.
            try
            {
                if (judgesNumber == 1)
                {
                    // The animation object is built once per call and shared by every rectangle
                    // that the chosen case touches on this window and on the screens.
                    this.Dispatcher.Invoke(() =>
                    {
                        // The rectangle grows from 20 to 48 over one second. The local value of 48
                        // set after BeginAnimation keeps it at 48 once FillBehavior.Stop releases
                        // the animation. The cell itself is 60 wide, so 48 still fits inside it.
                        DoubleAnimation aa = new DoubleAnimation();
                        // A fixed From of 20 means each animation starts small, whatever size the
                        // rectangle had before.
                        aa.From = 20;
                        aa.To = 48;
                        aa.Duration = TimeSpan.FromMilliseconds(1000);
                        aa.FillBehavior = FillBehavior.Stop;
                        // A repeated press of the same code restarts the animation from 20,
                        // because From is fixed and the local value is already 48.
                        switch (bt)
                        {
                            // Code 1 from judge 1 grows judge1_1_Rectangle from 20 to 48 on this
                            // window, then on each open screen.
                            case 0x01:
                                // Starting a new animation on the same property replaces any one
                                // still running, so even a quick repeat ends at 48.
                                judge1_1_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                judge1_1_Rectangle.Width = 48;
                                judge1_1_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                judge1_1_Rectangle.Height = 48;
                                // A separate if, so with both screens open the same rectangle
                                // grows on both.
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge1_1_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge1_1_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge1_1_Rectangle.Width = 48;
                                    MainWindowScreen.mainwindowscreen.judge1_1_Rectangle.Height = 48;
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge1_1_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge1_1_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge1_1_Rectangle.Width = 48;
                                    MainWindowScreenRed.mainwindowScreenred.judge1_1_Rectangle.Height = 48;
                                }
                                break;
                            // Code 2 from judge 1 animates judge1_2_Rectangle in the blue grid.
                            case 0x02:
                                judge1_2_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                judge1_2_Rectangle.Width = 48;
                                judge1_2_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                judge1_2_Rectangle.Height = 48;
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge1_2_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge1_2_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge1_2_Rectangle.Width = 48;
                                    MainWindowScreen.mainwindowscreen.judge1_2_Rectangle.Height = 48;
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge1_2_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge1_2_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge1_2_Rectangle.Width = 48;
                                    MainWindowScreenRed.mainwindowScreenred.judge1_2_Rectangle.Height = 48;
                                }
                                break;
                            // Code 3 from judge 1 animates judge1_3_Rectangle, the third blue
                            // cell.
                            case 0x03:
                                judge1_3_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                judge1_3_Rectangle.Width = 48;
                                judge1_3_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                judge1_3_Rectangle.Height = 48;
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge1_3_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge1_3_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge1_3_Rectangle.Width = 48;
                                    MainWindowScreen.mainwindowscreen.judge1_3_Rectangle.Height = 48;
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge1_3_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge1_3_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge1_3_Rectangle.Width = 48;
                                    MainWindowScreenRed.mainwindowScreenred.judge1_3_Rectangle.Height = 48;
                                }
                                break;
                            // Example: judge 1 sending 0x04 animates judge1_7_Rectangle, while
                            // 0x05 animates judge1_4_Rectangle.
                            case 0x04:
                                judge1_7_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                judge1_7_Rectangle.Width = 48;
                                judge1_7_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                judge1_7_Rectangle.Height = 48;
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge1_7_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge1_7_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge1_7_Rectangle.Width = 48;
                                    MainWindowScreen.mainwindowscreen.judge1_7_Rectangle.Height = 48;
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge1_7_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge1_7_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge1_7_Rectangle.Width = 48;
                                    MainWindowScreenRed.mainwindowScreenred.judge1_7_Rectangle.Height = 48;
                                }
                                break;
                            // Code 5 is the first red code and lands on cell _4.
                            case 0x05:
                                judge1_4_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                judge1_4_Rectangle.Width = 48;
                                judge1_4_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                judge1_4_Rectangle.Height = 48;
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge1_4_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge1_4_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge1_4_Rectangle.Width = 48;
                                    MainWindowScreen.mainwindowscreen.judge1_4_Rectangle.Height = 48;
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge1_4_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge1_4_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge1_4_Rectangle.Width = 48;
                                    MainWindowScreenRed.mainwindowScreenred.judge1_4_Rectangle.Height = 48;
                                }
                                break;
                            // Code 6 from judge 1 animates judge1_5_Rectangle in the red grid.
                            case 0x06:
                                judge1_5_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                judge1_5_Rectangle.Width = 48;
                                judge1_5_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                judge1_5_Rectangle.Height = 48;
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge1_5_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge1_5_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge1_5_Rectangle.Width = 48;
                                    MainWindowScreen.mainwindowscreen.judge1_5_Rectangle.Height = 48;
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge1_5_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge1_5_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge1_5_Rectangle.Width = 48;
                                    MainWindowScreenRed.mainwindowScreenred.judge1_5_Rectangle.Height = 48;
                                }
                                break;
                            // Code 7 from judge 1 animates judge1_6_Rectangle in the red grid.
                            case 0x07:
                                judge1_6_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                judge1_6_Rectangle.Width = 48;
                                judge1_6_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                judge1_6_Rectangle.Height = 48;
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge1_6_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge1_6_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge1_6_Rectangle.Width = 48;
                                    MainWindowScreen.mainwindowscreen.judge1_6_Rectangle.Height = 48;
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge1_6_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge1_6_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge1_6_Rectangle.Width = 48;
                                    MainWindowScreenRed.mainwindowScreenred.judge1_6_Rectangle.Height = 48;
                                }
                                break;
                            // Code 8 animates cell _8, the last of the red cells.
                            case 0x08:
                                judge1_8_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                judge1_8_Rectangle.Width = 48;
                                judge1_8_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                judge1_8_Rectangle.Height = 48;
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge1_8_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge1_8_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge1_8_Rectangle.Width = 48;
                                    MainWindowScreen.mainwindowscreen.judge1_8_Rectangle.Height = 48;
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge1_8_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge1_8_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge1_8_Rectangle.Width = 48;
                                    MainWindowScreenRed.mainwindowScreenred.judge1_8_Rectangle.Height = 48;
                                }
                                break;
                            default:
                                // Codes outside 1 to 8 are only logged, with the same joined
                                // format as in InfoFromJudge2.
                                Log.Error("InfoFromJudge:" + judgesNumber.ToString() + bt.ToString());
                                break;
                        }
                    });

                }
                else if (judgesNumber == 2)
                {
                    // Judge 2 builds its own animation with the same range from 20 to 48 and the
                    // same one-second length.
                    this.Dispatcher.Invoke(() =>
                    {
                        DoubleAnimation aa = new DoubleAnimation();
                        aa.From = 20;
                        aa.To = 48;
                        aa.Duration = TimeSpan.FromMilliseconds(1000);
                        aa.FillBehavior = FillBehavior.Stop;
                        switch (bt)
                        {
                            case 0x01:
                                // Code 0x01 from judge 2 animates judge2_1_Rectangle.
                                judge2_1_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                judge2_1_Rectangle.Width = 48;
                                judge2_1_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                judge2_1_Rectangle.Height = 48;
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge2_1_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge2_1_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge2_1_Rectangle.Width = 48;
                                    MainWindowScreen.mainwindowscreen.judge2_1_Rectangle.Height = 48;
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge2_1_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge2_1_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge2_1_Rectangle.Width = 48;
                                    MainWindowScreenRed.mainwindowScreenred.judge2_1_Rectangle.Height = 48;
                                }
                                break;
                            case 0x02:
                                judge2_2_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                judge2_2_Rectangle.Width = 48;
                                judge2_2_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                judge2_2_Rectangle.Height = 48;
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge2_2_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge2_2_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge2_2_Rectangle.Width = 48;
                                    MainWindowScreen.mainwindowscreen.judge2_2_Rectangle.Height = 48;
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge2_2_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge2_2_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge2_2_Rectangle.Width = 48;
                                    MainWindowScreenRed.mainwindowScreenred.judge2_2_Rectangle.Height = 48;
                                }
                                break;
                            case 0x03:
                                judge2_3_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                judge2_3_Rectangle.Width = 48;
                                judge2_3_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                judge2_3_Rectangle.Height = 48;
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge2_3_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge2_3_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge2_3_Rectangle.Width = 48;
                                    MainWindowScreen.mainwindowscreen.judge2_3_Rectangle.Height = 48;
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge2_3_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge2_3_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge2_3_Rectangle.Width = 48;
                                    MainWindowScreenRed.mainwindowScreenred.judge2_3_Rectangle.Height = 48;
                                }
                                break;
                            case 0x04:
                                // Code 0x04 from judge 2 animates judge2_7_Rectangle.
                                judge2_7_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                judge2_7_Rectangle.Width = 48;
                                judge2_7_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                judge2_7_Rectangle.Height = 48;
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge2_7_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge2_7_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge2_7_Rectangle.Width = 48;
                                    MainWindowScreen.mainwindowscreen.judge2_7_Rectangle.Height = 48;
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge2_7_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge2_7_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge2_7_Rectangle.Width = 48;
                                    MainWindowScreenRed.mainwindowScreenred.judge2_7_Rectangle.Height = 48;
                                }
                                break;
                            case 0x05:
                                // Code 0x05 from judge 2 animates judge2_4_Rectangle.
                                judge2_4_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                judge2_4_Rectangle.Width = 48;
                                judge2_4_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                judge2_4_Rectangle.Height = 48;
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge2_4_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge2_4_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge2_4_Rectangle.Width = 48;
                                    MainWindowScreen.mainwindowscreen.judge2_4_Rectangle.Height = 48;
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge2_4_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge2_4_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge2_4_Rectangle.Width = 48;
                                    MainWindowScreenRed.mainwindowScreenred.judge2_4_Rectangle.Height = 48;
                                }
                                break;
                            case 0x06:
                                judge2_5_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                judge2_5_Rectangle.Width = 48;
                                judge2_5_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                judge2_5_Rectangle.Height = 48;
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge2_5_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge2_5_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge2_5_Rectangle.Width = 48;
                                    MainWindowScreen.mainwindowscreen.judge2_5_Rectangle.Height = 48;
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge2_5_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge2_5_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge2_5_Rectangle.Width = 48;
                                    MainWindowScreenRed.mainwindowScreenred.judge2_5_Rectangle.Height = 48;
                                }
                                break;
                            case 0x07:
                                judge2_6_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                judge2_6_Rectangle.Width = 48;
                                judge2_6_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                judge2_6_Rectangle.Height = 48;
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge2_6_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge2_6_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge2_6_Rectangle.Width = 48;
                                    MainWindowScreen.mainwindowscreen.judge2_6_Rectangle.Height = 48;
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge2_6_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge2_6_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge2_6_Rectangle.Width = 48;
                                    MainWindowScreenRed.mainwindowScreenred.judge2_6_Rectangle.Height = 48;
                                }
                                break;
                            case 0x08:
                                // Code 0x08 from judge 2 animates judge2_8_Rectangle.
                                judge2_8_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                judge2_8_Rectangle.Width = 48;
                                judge2_8_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                judge2_8_Rectangle.Height = 48;
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge2_8_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge2_8_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge2_8_Rectangle.Width = 48;
                                    MainWindowScreen.mainwindowscreen.judge2_8_Rectangle.Height = 48;
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge2_8_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge2_8_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge2_8_Rectangle.Width = 48;
                                    MainWindowScreenRed.mainwindowScreenred.judge2_8_Rectangle.Height = 48;
                                }
                                break;
                            default:
                                // Judge 2 sending 9 logs "InfoFromJudge:29".
                                Log.Error("InfoFromJudge:" + judgesNumber.ToString() + bt.ToString());
                                break;
                        }
                    });

                }
                else if (judgesNumber == 3)
                {
                    // Judge 3 repeats the same table on the judge3 rectangles.
                    this.Dispatcher.Invoke(() =>
                    {
                        DoubleAnimation aa = new DoubleAnimation();
                        aa.From = 20;
                        aa.To = 48;
                        aa.Duration = TimeSpan.FromMilliseconds(1000);
                        aa.FillBehavior = FillBehavior.Stop;
                        switch (bt)
                        {
                            case 0x01:
                                // Code 0x01 from judge 3 animates judge3_1_Rectangle.
                                judge3_1_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                judge3_1_Rectangle.Width = 48;
                                judge3_1_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                judge3_1_Rectangle.Height = 48;
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge3_1_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge3_1_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge3_1_Rectangle.Width = 48;
                                    MainWindowScreen.mainwindowscreen.judge3_1_Rectangle.Height = 48;
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge3_1_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge3_1_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge3_1_Rectangle.Width = 48;
                                    MainWindowScreenRed.mainwindowScreenred.judge3_1_Rectangle.Height = 48;
                                }
                                break;
                            case 0x02:
                                judge3_2_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                judge3_2_Rectangle.Width = 48;
                                judge3_2_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                judge3_2_Rectangle.Height = 48;
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge3_2_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge3_2_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge3_2_Rectangle.Width = 48;
                                    MainWindowScreen.mainwindowscreen.judge3_2_Rectangle.Height = 48;
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge3_2_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge3_2_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge3_2_Rectangle.Width = 48;
                                    MainWindowScreenRed.mainwindowScreenred.judge3_2_Rectangle.Height = 48;
                                }
                                break;
                            case 0x03:
                                judge3_3_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                judge3_3_Rectangle.Width = 48;
                                judge3_3_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                judge3_3_Rectangle.Height = 48;
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge3_3_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge3_3_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge3_3_Rectangle.Width = 48;
                                    MainWindowScreen.mainwindowscreen.judge3_3_Rectangle.Height = 48;
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge3_3_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge3_3_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge3_3_Rectangle.Width = 48;
                                    MainWindowScreenRed.mainwindowScreenred.judge3_3_Rectangle.Height = 48;
                                }
                                break;
                            case 0x04:
                                // Code 0x04 from judge 3 animates judge3_7_Rectangle.
                                judge3_7_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                judge3_7_Rectangle.Width = 48;
                                judge3_7_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                judge3_7_Rectangle.Height = 48;
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge3_7_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge3_7_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge3_7_Rectangle.Width = 48;
                                    MainWindowScreen.mainwindowscreen.judge3_7_Rectangle.Height = 48;
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge3_7_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge3_7_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge3_7_Rectangle.Width = 48;
                                    MainWindowScreenRed.mainwindowScreenred.judge3_7_Rectangle.Height = 48;
                                }
                                break;
                            case 0x05:
                                judge3_4_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                judge3_4_Rectangle.Width = 48;
                                judge3_4_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                judge3_4_Rectangle.Height = 48;
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge3_4_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge3_4_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge3_4_Rectangle.Width = 48;
                                    MainWindowScreen.mainwindowscreen.judge3_4_Rectangle.Height = 48;
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge3_4_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge3_4_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge3_4_Rectangle.Width = 48;
                                    MainWindowScreenRed.mainwindowScreenred.judge3_4_Rectangle.Height = 48;
                                }
                                break;
                            case 0x06:
                                judge3_5_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                judge3_5_Rectangle.Width = 48;
                                judge3_5_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                judge3_5_Rectangle.Height = 48;
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge3_5_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge3_5_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge3_5_Rectangle.Width = 48;
                                    MainWindowScreen.mainwindowscreen.judge3_5_Rectangle.Height = 48;
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge3_5_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge3_5_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge3_5_Rectangle.Width = 48;
                                    MainWindowScreenRed.mainwindowScreenred.judge3_5_Rectangle.Height = 48;
                                }
                                break;
                            case 0x07:
                                judge3_6_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                judge3_6_Rectangle.Width = 48;
                                judge3_6_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                judge3_6_Rectangle.Height = 48;
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge3_6_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge3_6_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge3_6_Rectangle.Width = 48;
                                    MainWindowScreen.mainwindowscreen.judge3_6_Rectangle.Height = 48;
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge3_6_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge3_6_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge3_6_Rectangle.Width = 48;
                                    MainWindowScreenRed.mainwindowScreenred.judge3_6_Rectangle.Height = 48;
                                }
                                break;
                            case 0x08:
                                // Code 0x08 from judge 3 animates judge3_8_Rectangle.
                                judge3_8_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                judge3_8_Rectangle.Width = 48;
                                judge3_8_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                judge3_8_Rectangle.Height = 48;
                                if (MainWindow.mainwindowbool)
                                {
                                    MainWindowScreen.mainwindowscreen.judge3_8_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge3_8_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreen.mainwindowscreen.judge3_8_Rectangle.Width = 48;
                                    MainWindowScreen.mainwindowscreen.judge3_8_Rectangle.Height = 48;
                                }
                                if (MainWindow.mainwindowboolred)
                                {
                                    MainWindowScreenRed.mainwindowScreenred.judge3_8_Rectangle.BeginAnimation(Border.WidthProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge3_8_Rectangle.BeginAnimation(Border.HeightProperty, aa);
                                    MainWindowScreenRed.mainwindowScreenred.judge3_8_Rectangle.Width = 48;
                                    MainWindowScreenRed.mainwindowScreenred.judge3_8_Rectangle.Height = 48;
                                }
                                break;
                            default:
                                // Judge 3 sending 10 logs "InfoFromJudge:310".
                                Log.Error("InfoFromJudge:" + judgesNumber.ToString() + bt.ToString());
                                break;
                        }
                    });

                }
            }
            catch (Exception ex)
            {
                // Nothing is rethrown, so DParsing returns normally after a failed judge frame.
                Log.Error(MatchException.GetError(ex));
            }
        }

        /// <summary>
        /// Hides the test panels on the main and audience windows, then closes. Closing triggers
        /// Init, which hides the same panels a second time, so the result is the same whether the
        /// user closes from here or from the window frame.
        /// </summary>
        private void Cliose_Click(object sender, RoutedEventArgs e)
        {
            // The click already runs on the UI thread, so this block runs at once. It hides JianCe
            // on the main window along with the audience panels.
            this.Dispatcher.Invoke(() =>
            {
                // This class never shows JianCe; it only hides it, here and again in Init.
                MainWindow.pMainWindow.JianCe.Visibility = Visibility.Hidden;
                if (MainWindow.mainwindowbool)
                {
                    MainWindowScreen.mainwindowscreen.dafenqi.Visibility = Visibility.Hidden;
                    MainWindowScreen.mainwindowscreen.yundongyuan.Visibility = Visibility.Hidden;
                }
                if (MainWindow.mainwindowboolred)
                {
                    MainWindowScreenRed.mainwindowScreenred.dafenqi.Visibility = Visibility.Hidden;
                    MainWindowScreenRed.mainwindowScreenred.yundongyuan.Visibility = Visibility.Hidden;
                }
            });
            // Close raises Closing, which runs MainWindow_Close and then Init before the window
            // goes away.
            this.Close();
        }
        /// <summary>
        /// Runs on every close, including the window's own close button, so the panels are hidden
        /// even when this button is never used.
        /// </summary>
        private void Init(object sender, CancelEventArgs e)
        {
            // Same body as in Cliose_Click, so the second hiding on that path changes nothing.
            this.Dispatcher.Invoke(() =>
            {
                // This touches the main window directly through its static reference.
                MainWindow.pMainWindow.JianCe.Visibility = Visibility.Hidden;
                if (MainWindow.mainwindowbool)
                {
                    MainWindowScreen.mainwindowscreen.dafenqi.Visibility = Visibility.Hidden;
                    MainWindowScreen.mainwindowscreen.yundongyuan.Visibility = Visibility.Hidden;
                }
                if (MainWindow.mainwindowboolred)
                {
                    MainWindowScreenRed.mainwindowScreenred.dafenqi.Visibility = Visibility.Hidden;
                    MainWindowScreenRed.mainwindowScreenred.yundongyuan.Visibility = Visibility.Hidden;
                }
            });
        }

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Clears the hit-level texts and returns every head, body, punch, point and top image to
        /// its blank picture, both on this window and on each open audience screen. The judge
        /// rectangles, the sensor squares, the OK labels and the static Is*Ok flags keep their
        /// state.
        /// </summary>
        private void Refresh_Click(object sender, RoutedEventArgs e)
        {
            // Called directly on the UI thread as a click handler, without Dispatcher.Invoke. It
            // does not change the test mode, the enabled buttons or the canvases.
            TbBluePSSHitLevel.Text = "";
            TbRedPSSHitLevel.Text = "";

            // The pictures return to blank, but the squares behind them stay at 142. On the next
            // hit the animation starts again from 80.
            this.redhead.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/headblank.png"));
            this.redbody.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bodyblank.png"));
            // The punch image lives outside the equTestpng folder, matching the Source declared in
            // the XAML.
            this.IRedTrunkPunchSense.Source = new BitmapImage(new Uri("pack://application:,,,/Images/test_punch_line.png"));

            // The blue pictures reset to the same blank files as the red ones.
            this.bluehead.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/headblank.png"));
            this.bluebody.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bodyblank.png"));
            this.IBlueTrunkPunchSense.Source = new BitmapImage(new Uri("pack://application:,,,/Images/test_punch_line.png"));

            // The tops are reset for all three judges in both colours, which clears the six images
            // that codes 4 and 8 light.
            this.judge1redtop.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/topblank.png"));
            this.judge1bluetop.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/topblank.png"));

            this.judge2redtop.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/topblank.png"));
            this.judge2bluetop.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/topblank.png"));

            this.judge3redtop.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/topblank.png"));
            this.judge3bluetop.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/topblank.png"));

            // Nine red points here and nine blue below cover every image that codes 1 to 3 and 5
            // to 7 can light.
            this.judge1redpoint1.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
            this.judge1redpoint2.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
            this.judge1redpoint3.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));

            this.judge2redpoint1.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
            this.judge2redpoint2.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
            this.judge2redpoint3.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));

            this.judge3redpoint1.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
            this.judge3redpoint2.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
            this.judge3redpoint3.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));


            // The blue points of all three judges reset to bigpointblank.png.
            this.judge1bluepoint1.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
            this.judge1bluepoint2.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
            this.judge1bluepoint3.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));

            this.judge2bluepoint1.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
            this.judge2bluepoint2.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
            this.judge2bluepoint3.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));

            this.judge3bluepoint1.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
            this.judge3bluepoint2.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
            this.judge3bluepoint3.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));

            // Each screen is reset to the same pictures as this window, but only while its flag is
            // true; a screen whose flag is false is skipped.
            if (MainWindow.mainwindowbool)
            {
                // The screen's hit-level texts are emptied to match this window.
                MainWindowScreen.mainwindowscreen.TbBluePSSHitLevel.Text = "";
                MainWindowScreen.mainwindowscreen.TbRedPSSHitLevel.Text = "";

                MainWindowScreen.mainwindowscreen.redhead.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/headblank.png"));
                MainWindowScreen.mainwindowscreen.redbody.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bodyblank.png"));
                MainWindowScreen.mainwindowscreen.IRedTrunkPunchSense.Source = new BitmapImage(new Uri("pack://application:,,,/Images/test_punch_line.png"));
                // Copies this window's punch visibility again, so an audience screen opened after
                // this window was constructed still matches the UsePunch setting.
                MainWindowScreen.mainwindowscreen.IRedTrunkPunchSense.Visibility = this.IRedTrunkPunchSense.Visibility;


                // Blue head, body and punch on this screen go back to blank.
                MainWindowScreen.mainwindowscreen.bluehead.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/headblank.png"));
                MainWindowScreen.mainwindowscreen.bluebody.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bodyblank.png"));
                MainWindowScreen.mainwindowscreen.IBlueTrunkPunchSense.Source = new BitmapImage(new Uri("pack://application:,,,/Images/test_punch_line.png"));
                MainWindowScreen.mainwindowscreen.IBlueTrunkPunchSense.Visibility = this.IBlueTrunkPunchSense.Visibility;

                // Six top images on this screen are reset.
                MainWindowScreen.mainwindowscreen.judge1redtop.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/topblank.png"));
                MainWindowScreen.mainwindowscreen.judge1bluetop.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/topblank.png"));

                MainWindowScreen.mainwindowscreen.judge2redtop.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/topblank.png"));
                MainWindowScreen.mainwindowscreen.judge2bluetop.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/topblank.png"));

                MainWindowScreen.mainwindowscreen.judge3redtop.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/topblank.png"));
                MainWindowScreen.mainwindowscreen.judge3bluetop.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/topblank.png"));


                // All nine red points on this screen are reset.
                MainWindowScreen.mainwindowscreen.judge1redpoint1.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
                MainWindowScreen.mainwindowscreen.judge1redpoint2.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
                MainWindowScreen.mainwindowscreen.judge1redpoint3.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));

                MainWindowScreen.mainwindowscreen.judge2redpoint1.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
                MainWindowScreen.mainwindowscreen.judge2redpoint2.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
                MainWindowScreen.mainwindowscreen.judge2redpoint3.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));

                MainWindowScreen.mainwindowscreen.judge3redpoint1.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
                MainWindowScreen.mainwindowscreen.judge3redpoint2.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
                MainWindowScreen.mainwindowscreen.judge3redpoint3.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));


                // All nine blue points on this screen are reset, completing the same list as on
                // this window.
                MainWindowScreen.mainwindowscreen.judge1bluepoint1.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
                MainWindowScreen.mainwindowscreen.judge1bluepoint2.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
                MainWindowScreen.mainwindowscreen.judge1bluepoint3.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));

                MainWindowScreen.mainwindowscreen.judge2bluepoint1.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
                MainWindowScreen.mainwindowscreen.judge2bluepoint2.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
                MainWindowScreen.mainwindowscreen.judge2bluepoint3.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));

                MainWindowScreen.mainwindowscreen.judge3bluepoint1.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
                MainWindowScreen.mainwindowscreen.judge3bluepoint2.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
                MainWindowScreen.mainwindowscreen.judge3bluepoint3.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));

            }
            // A separate if rather than else-if, so both audience screens are reset when both are
            // open.
            if (MainWindow.mainwindowboolred)
            {
                // The red screen gets the same resets in the same order as MainWindowScreen.
                MainWindowScreenRed.mainwindowScreenred.TbBluePSSHitLevel.Text = "";
                MainWindowScreenRed.mainwindowScreenred.TbRedPSSHitLevel.Text = "";

                MainWindowScreenRed.mainwindowScreenred.redhead.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/headblank.png"));
                MainWindowScreenRed.mainwindowScreenred.redbody.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bodyblank.png"));
                MainWindowScreenRed.mainwindowScreenred.IRedTrunkPunchSense.Source = new BitmapImage(new Uri("pack://application:,,,/Images/test_punch_line.png"));
                // As on the other screen, the punch visibility is copied again here.
                MainWindowScreenRed.mainwindowScreenred.IRedTrunkPunchSense.Visibility = this.IRedTrunkPunchSense.Visibility;


                MainWindowScreenRed.mainwindowScreenred.bluehead.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/headblank.png"));
                MainWindowScreenRed.mainwindowScreenred.bluebody.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bodyblank.png"));
                MainWindowScreenRed.mainwindowScreenred.IBlueTrunkPunchSense.Source = new BitmapImage(new Uri("pack://application:,,,/Images/test_punch_line.png"));
                MainWindowScreenRed.mainwindowScreenred.IBlueTrunkPunchSense.Visibility = this.IBlueTrunkPunchSense.Visibility;

                // The tops of all three judges on the red screen are reset.
                MainWindowScreenRed.mainwindowScreenred.judge1redtop.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/topblank.png"));
                MainWindowScreenRed.mainwindowScreenred.judge1bluetop.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/topblank.png"));

                MainWindowScreenRed.mainwindowScreenred.judge2redtop.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/topblank.png"));
                MainWindowScreenRed.mainwindowScreenred.judge2bluetop.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/topblank.png"));

                MainWindowScreenRed.mainwindowScreenred.judge3redtop.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/topblank.png"));
                MainWindowScreenRed.mainwindowScreenred.judge3bluetop.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/topblank.png"));


                // The red points of all three judges on the red screen are reset.
                MainWindowScreenRed.mainwindowScreenred.judge1redpoint1.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
                MainWindowScreenRed.mainwindowScreenred.judge1redpoint2.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
                MainWindowScreenRed.mainwindowScreenred.judge1redpoint3.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));

                MainWindowScreenRed.mainwindowScreenred.judge2redpoint1.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
                MainWindowScreenRed.mainwindowScreenred.judge2redpoint2.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
                MainWindowScreenRed.mainwindowScreenred.judge2redpoint3.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));

                MainWindowScreenRed.mainwindowScreenred.judge3redpoint1.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
                MainWindowScreenRed.mainwindowScreenred.judge3redpoint2.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
                MainWindowScreenRed.mainwindowScreenred.judge3redpoint3.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));

                // The blue points of judge 1 on the red screen are reset.
                MainWindowScreenRed.mainwindowScreenred.judge1bluepoint1.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
                MainWindowScreenRed.mainwindowScreenred.judge1bluepoint2.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
                MainWindowScreenRed.mainwindowScreenred.judge1bluepoint3.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));

                MainWindowScreenRed.mainwindowScreenred.judge2bluepoint1.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
                MainWindowScreenRed.mainwindowScreenred.judge2bluepoint2.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
                MainWindowScreenRed.mainwindowScreenred.judge2bluepoint3.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));

                // Judge 3's blue points are the last images reset on the red screen.
                MainWindowScreenRed.mainwindowScreenred.judge3bluepoint1.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
                MainWindowScreenRed.mainwindowScreenred.judge3bluepoint2.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
                MainWindowScreenRed.mainwindowScreenred.judge3bluepoint3.Source = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));

            }
        }
    }
}
