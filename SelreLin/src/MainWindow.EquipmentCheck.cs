/*
 * Watches Windows device-change notifications for serial-port devices and handles two toolbar
 * buttons of the main window. The hook method reads the broadcast header that lParam points to.
 * When a port is removed or added, it closes or reopens matchPort through matchPortPara and
 * switches the connection-state label between the OffLine and OnLine resources. The
 * match-management button opens a modal MatchManagerWindow that gets this window's Unity container
 * and is subscribed to a handler for its new-match event. The equipment-check button resets the
 * image, shape and label elements on MainWindowScreen, MainWindowScreenRed or both, depending on
 * two flags, and only then opens the modal EquCheckWindow.
 */
using SelreLin.IMatchService;
using SelreLin.Model;
using SelreLin.UI.MatchManagerWindow;
using Microsoft.Practices.Unity;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Runtime.InteropServices;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using System.Drawing;
using Image2 = System.Windows.Controls.Image;
using SelreLin.Untiy;
using LogExt = SelreLin.Untiy.LogExt;
using SelreLin.UI.EquTestWindow;
using System.Timers;
using System.Drawing.Imaging;
using Microsoft.Win32;
using SelreLin.UI;

namespace SelreLin
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// 监视端口消息
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="msg"></param>
        /// <param name="wParam"></param>
        /// <param name="lParam"></param>
        /// <param name="handled"></param>
        /// <returns></returns>
        private IntPtr DeveiceChangedAsync(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // The signature matches WPF's HwndSourceHook: the window procedure sees every message
            // first. Returning zero while leaving handled false lets the message continue on to
            // later hooks and default processing.
            const int WM_DEVICECHANGE = 0x0219;  // 这个消息代表设备发生了变化
            const int DBT_DEVICEARRIVAL = 0x8000; // 这个代表设备添加到端口消息
            const int DBT_DEVICEREMOVECOMPLETE = 0x8004;//这个代表设备删除消息
            const uint DBT_DEVTYP_PORT = 0x0003; // 串口设备类型
            // Only WM_DEVICECHANGE is examined. Every other message falls through this switch
            // without action and reaches the final return unchanged.
            switch (msg)
            {
                case WM_DEVICECHANGE:  // 设备改变

                    // wParam carries the event code, and only arrival and remove-complete are
                    // acted on. Any other code leaves the switch through the closing break without
                    // reading lParam at all.
                    switch ((int)wParam)
                    {
                        case DBT_DEVICEREMOVECOMPLETE:  // 有USB断开
                            // For these two event codes lParam points to a DEV_BROADCAST_HDR. Only
                            // the header is marshalled, which is enough to read dbch_devicetype.
                            // PtrToStructure copies the unmanaged bytes into a new managed struct,
                            // so later reads do not touch the native memory.
                            var usbdevice = (DEV_BROADCAST_HDR)Marshal.PtrToStructure(lParam, typeof(DEV_BROADCAST_HDR));//PtrToStructure获取非托管对象里的数据
                            // Device types other than DBT_DEVTYP_PORT match no case and exit
                            // through the outer break, so removing a non-port device changes
                            // neither the label nor the port.
                            switch (usbdevice.dbch_devicetype)
                            {
                                // The removed port is never compared with matchPort. Unplugging
                                // any serial port, not only the one in use, closes matchPort and
                                // marks the label offline.
                                case DBT_DEVTYP_PORT:
                                    // Every step of the removal handling is inside a try with an
                                    // empty catch. An exception from the dispatcher call, from
                                    // closing the port or from logging is discarded, and the hook
                                    // still returns normally.
                                    try
                                    {
                                        //拔掉串口提示灰色
                                        pMainWindow.Dispatcher.Invoke(new Action(delegate
                                        {
                                            // The delegate runs through
                                            // pMainWindow.Dispatcher.Invoke, which is synchronous:
                                            // these label changes complete before ClosePortPara is
                                            // called below. ConsiderationLabel is hidden here, and
                                            // the arrival branch leaves its visibility unchanged.
                                            pMainWindow.ConsiderationLabel.Visibility = Visibility.Hidden;
                                            // TryFindResource searches this window's resources and
                                            // then the application's, and it returns null rather
                                            // than throwing when the OffLine key is absent. In
                                            // that case the label shows no content.
                                            pMainWindow.EquConnectStateLabel.Content =
                                            this.TryFindResource("OffLine");
                                            // ColorConverter.ConvertFromString returns object,
                                            // hence the cast to Color. A string it cannot parse
                                            // throws, and the empty catch below swallows that,
                                            // leaving the port still open.
                                            pMainWindow.EquConnectStateLabel.Foreground = new SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#009E10"));
                                            // The white background replaces the Green background
                                            // that the arrival branch sets, so the two branches
                                            // together toggle the label between the two looks.
                                            pMainWindow.EquConnectStateLabel.Background = new SolidColorBrush(System.Windows.Media.Colors.White);
                                        }));
                                        // ClosePortPara is reached only if the dispatcher call
                                        // above did not throw, because both are in the same try
                                        // block.
                                        matchPortPara.ClosePortPara(matchPort);
                                        LogExt.Log.Info("USB拔出");
                                    }
                                    catch 
                                    {
                                    }
                                    // This break leaves only the device-type switch; the break
                                    // after it leaves the event-code switch.
                                    break;

                            }
                            break;
                        // Arrival handling mirrors removal: the same header type is read from
                        // lParam, and only port-type devices trigger any action.
                        case DBT_DEVICEARRIVAL: // 有USB插入
                            var usbdevice2 = (DEV_BROADCAST_HDR)Marshal.PtrToStructure(lParam, typeof(DEV_BROADCAST_HDR));
                            switch (usbdevice2.dbch_devicetype)
                            {
                                // As with removal, the arrived port is not matched against
                                // matchPort, so plugging in any serial port runs the reopen below.
                                case DBT_DEVTYP_PORT://USB设备直接连接到插槽中(串口)
                                    // matchPort is closed before it is opened, so each port
                                    // arrival ends with a fresh OpenPortPara call on matchPort
                                    // rather than an open on top of an existing state.
                                    matchPortPara.ClosePortPara(matchPort);
                                    matchPortPara.OpenPortPara(matchPort);
                                    // These lines run only if OpenPortPara returned without
                                    // throwing; an exception there leaves the hook before the
                                    // label changes. No return value from OpenPortPara is checked.
                                    // A missing OnLine resource gives null content, as with
                                    // OffLine.
                                    pMainWindow.EquConnectStateLabel.Content = this.TryFindResource("OnLine");
                                    // A green background with white text marks the connected
                                    // state. The removal branch reverses both brushes.
                                    pMainWindow.EquConnectStateLabel.Background = new SolidColorBrush(System.Windows.Media.Colors.Green);
                                    pMainWindow.EquConnectStateLabel.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);
                                    LogExt.Log.Info("USB插入端口");
                                    break;
                            }
                            break;
                    }
                    break;
            }
            // The same zero result is returned for handled and unhandled messages alike, and
            // handled is never set to true. Windows and WPF therefore see every device-change
            // message as unhandled by this hook.
            return IntPtr.Zero;
        }
        /// <summary>
        /// 比赛管理点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MatchConfigButton_Click(object sender, RoutedEventArgs e)
        {
            // Each click builds a new MatchManagerWindow and passes it the container instance this
            // window holds, so no dialog state survives from one click to the next.
            MatchManagerWindow MatchManagerWindow = new MatchManagerWindow(this.container);   //获取对象
            // The subscription is made before ShowDialog so that any raise of
            // sendNewMatchToMainWindow while the dialog is open reaches the handler. Each click
            // subscribes on a fresh window instance, so handlers do not pile up on one object.
            MatchManagerWindow.sendNewMatchToMainWindow += MatchManagerWindow_sendNewMatchToMainWindow;
            // CenterOwner is measured against Owner, so the Owner assignment on the next line must
            // happen before ShowDialog. Without an owner WPF falls back to a manual position.
            MatchManagerWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            MatchManagerWindow.Owner = this;
            // ShowDialog blocks this handler until the dialog closes, and the owned modal dialog
            // keeps the main window disabled in the meantime.
            MatchManagerWindow.ShowDialog();
            // This runs only after the dialog has closed. From then on the button cannot receive
            // keyboard focus, though mouse clicks still raise Click.
            matchConfigButton.Focusable = false;
        }

        /// <summary>
        /// 蓝队编码盘
        /// </summary>
        private void AddBlueBorderToList()
        {
        }


        /// <summary>
        /// 红队编码盘
        /// </summary>
        private void AddRedBorderToList()
        {
        }

        /// <summary>
        /// 设备自检点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EquTestButton_Click(object sender, RoutedEventArgs e)
        {
           
           
            // The check dialog is created and positioned first but shown only at the very end,
            // after the screens have been reset. The blanked state is therefore already in place
            // while the dialog is open.
            EquCheckWindow EquCheckWindow = new EquCheckWindow();   //获取对象
           
            EquCheckWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;    //设置窗口位置
            EquCheckWindow.Owner = this; //获取拥有者(当前)
            // JianCe on this window is made visible on every click, whatever the two flags are,
            // and nothing in this handler hides it again.
            JianCe.Visibility = Visibility.Visible;
            // mainwindowbool and mainwindowboolred are tested independently. Either screen, both
            // or neither may be reset. The two blocks assign the same elements, one through the
            // static MainWindowScreen.mainwindowscreen and the other through
            // MainWindowScreenRed.mainwindowScreenred.
            if (mainwindowbool)
            { 
            // Every image element gets its own new BitmapImage, even where several share a file.
            // The application pack URIs resolve to files under Images that are built into the
            // application, so renaming or moving a png means changing these strings.
            System.Windows.Media.Imaging.BitmapImage bluebody = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bodyblank.png"));
            MainWindowScreen.mainwindowscreen.bluebody.Source = bluebody;
            System.Windows.Media.Imaging.BitmapImage bluehead = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/headblank.png"));
            MainWindowScreen.mainwindowscreen.bluehead.Source = bluehead;
            System.Windows.Media.Imaging.BitmapImage redbody= new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bodyblank.png"));
            MainWindowScreen.mainwindowscreen.redbody.Source = redbody;
            System.Windows.Media.Imaging.BitmapImage redhead = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/headblank.png"));
            MainWindowScreen.mainwindowscreen.redhead.Source= redhead;
            // Unlike the other elements, the two trunk-punch images are set to test_punch_line.png
            // from Images rather than to a blank from equTestpng.
            System.Windows.Media.Imaging.BitmapImage blueTrunk = new BitmapImage(new Uri("pack://application:,,,/Images/test_punch_line.png"));
            MainWindowScreen.mainwindowscreen.IBlueTrunkPunchSense.Source = blueTrunk;
            System.Windows.Media.Imaging.BitmapImage redTrunk = new BitmapImage(new Uri("pack://application:,,,/Images/test_punch_line.png"));
            MainWindowScreen.mainwindowscreen.IRedTrunkPunchSense.Source= redTrunk;
            // For each of judges 1 to 3 and each colour, point3, point2, point1 and top receive
            // blank images. That is 3 judges × 2 colours × 4 elements = 24 assignments, plus 4
            // head/body and 2 trunk images, 30 per screen.
            System.Windows.Media.Imaging.BitmapImage b1p3 = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
            MainWindowScreen.mainwindowscreen.judge1bluepoint3.Source = b1p3;
            System.Windows.Media.Imaging.BitmapImage b1p2 = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
            MainWindowScreen.mainwindowscreen.judge1bluepoint2.Source = b1p2;
            System.Windows.Media.Imaging.BitmapImage b1p1 = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
            MainWindowScreen.mainwindowscreen.judge1bluepoint1.Source = b1p1;
            System.Windows.Media.Imaging.BitmapImage b1top = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/topblank.png"));
            MainWindowScreen.mainwindowscreen.judge1bluetop.Source = b1top;
            
            // Judge 1's red elements take the same three bigpointblank images and one topblank
            // image as its blue elements.
            System.Windows.Media.Imaging.BitmapImage r1p3 = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
            MainWindowScreen.mainwindowscreen.judge1redpoint3.Source = r1p3;
            System.Windows.Media.Imaging.BitmapImage r1p2 = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
            MainWindowScreen.mainwindowscreen.judge1redpoint2.Source = r1p2;
            System.Windows.Media.Imaging.BitmapImage r1p1 = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
            MainWindowScreen.mainwindowscreen.judge1redpoint1.Source = r1p1;
            System.Windows.Media.Imaging.BitmapImage r1top = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/topblank.png"));
            MainWindowScreen.mainwindowscreen.judge1redtop.Source = r1top;

            // Judge 2 repeats the identical pattern for blue and then red.
            System.Windows.Media.Imaging.BitmapImage b2p3 = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
            MainWindowScreen.mainwindowscreen.judge2bluepoint3.Source = b2p3;
            System.Windows.Media.Imaging.BitmapImage b2p2 = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
            MainWindowScreen.mainwindowscreen.judge2bluepoint2.Source = b2p2;
            System.Windows.Media.Imaging.BitmapImage b2p1 = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
            MainWindowScreen.mainwindowscreen.judge2bluepoint1.Source = b2p1;
            System.Windows.Media.Imaging.BitmapImage b2top = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/topblank.png"));
            MainWindowScreen.mainwindowscreen.judge2bluetop.Source = b2top;

            System.Windows.Media.Imaging.BitmapImage r2p3 = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
            MainWindowScreen.mainwindowscreen.judge2redpoint3.Source = r2p3;
            System.Windows.Media.Imaging.BitmapImage r2p2 = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
            MainWindowScreen.mainwindowscreen.judge2redpoint2.Source = r2p2;
            System.Windows.Media.Imaging.BitmapImage r2p1 = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
            MainWindowScreen.mainwindowscreen.judge2redpoint1.Source = r2p1;
            System.Windows.Media.Imaging.BitmapImage r2top = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/topblank.png"));
            MainWindowScreen.mainwindowscreen.judge2redtop.Source = r2top;


            // Judge 3 completes the pattern; no element for a fourth judge is touched.
            System.Windows.Media.Imaging.BitmapImage b3p3 = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
            MainWindowScreen.mainwindowscreen.judge3bluepoint3.Source = b3p3;
            System.Windows.Media.Imaging.BitmapImage b3p2 = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
            MainWindowScreen.mainwindowscreen.judge3bluepoint2.Source = b3p2;
            System.Windows.Media.Imaging.BitmapImage b3p1 = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
            MainWindowScreen.mainwindowscreen.judge3bluepoint1.Source = b3p1;
            System.Windows.Media.Imaging.BitmapImage b3top = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/topblank.png"));
            MainWindowScreen.mainwindowscreen.judge3bluetop.Source = b3top;

            System.Windows.Media.Imaging.BitmapImage r3p3 = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
            MainWindowScreen.mainwindowscreen.judge3redpoint3.Source = r3p3;
            System.Windows.Media.Imaging.BitmapImage r3p2 = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
            MainWindowScreen.mainwindowscreen.judge3redpoint2.Source = r3p2;
            System.Windows.Media.Imaging.BitmapImage r3p1 = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
            MainWindowScreen.mainwindowscreen.judge3redpoint1.Source = r3p1;
            System.Windows.Media.Imaging.BitmapImage r3top = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/topblank.png"));
            MainWindowScreen.mainwindowscreen.judge3redtop.Source = r3top;
                
            // These three Visibility changes are the only ones made on the screen. BuMu and
            // yundongyuan are shown and dafenqi is hidden, whatever their state was before.
            MainWindowScreen.mainwindowscreen.BuMu.Visibility = Visibility.Visible;
            MainWindowScreen.mainwindowscreen.yundongyuan.Visibility = Visibility.Visible;
            MainWindowScreen.mainwindowscreen.dafenqi.Visibility = Visibility.Hidden;
            // Setting both Width and Height to 0 collapses an element to nothing while its
            // Visibility stays as it was. To appear again, the element needs a nonzero size
            // assigned elsewhere.
            MainWindowScreen.mainwindowscreen.blueHeadcol.Width = 0;
            MainWindowScreen.mainwindowscreen.blueHeadcol.Height = 0;
            // The head and body OK labels are cleared to empty strings together with their shapes,
            // for both colours. Four labels and four shapes are reset per screen.
            MainWindowScreen.mainwindowscreen.blueHeadOkLabel.Text = "";
            MainWindowScreen.mainwindowscreen.blueBodycol.Width = 0;
            MainWindowScreen.mainwindowscreen.blueBodycol.Height = 0;
            MainWindowScreen.mainwindowscreen.blueBodyOkLabel.Text = "";
            MainWindowScreen.mainwindowscreen.redHeadcol.Width = 0;
            MainWindowScreen.mainwindowscreen.redHeadcol.Height = 0;
            MainWindowScreen.mainwindowscreen.redHeadOkLabel.Text = "";
            MainWindowScreen.mainwindowscreen.redBodycol.Width = 0;
            MainWindowScreen.mainwindowscreen.redBodycol.Height = 0;
            MainWindowScreen.mainwindowscreen.redBodyOkLabel.Text = "";
            // The rectangles for judges 1 to 3 are zeroed, eight per judge, numbered 1 to 8. The
            // order 1, 2, 3, 7, then 4, 5, 6, 8 has no effect on the result, since every
            // assignment is independent.
            MainWindowScreen.mainwindowscreen.judge1_1_Rectangle.Width = 0;
            MainWindowScreen.mainwindowscreen.judge1_1_Rectangle.Height= 0;
            MainWindowScreen.mainwindowscreen.judge1_2_Rectangle.Width = 0;
            MainWindowScreen.mainwindowscreen.judge1_2_Rectangle.Height = 0;
            MainWindowScreen.mainwindowscreen.judge1_3_Rectangle.Width = 0;
            MainWindowScreen.mainwindowscreen.judge1_3_Rectangle.Height = 0;
            MainWindowScreen.mainwindowscreen.judge1_7_Rectangle.Width = 0;
            MainWindowScreen.mainwindowscreen.judge1_7_Rectangle.Height = 0;
            MainWindowScreen.mainwindowscreen.judge1_4_Rectangle.Width = 0;
            MainWindowScreen.mainwindowscreen.judge1_4_Rectangle.Height = 0;
            MainWindowScreen.mainwindowscreen.judge1_5_Rectangle.Width = 0;
            MainWindowScreen.mainwindowscreen.judge1_5_Rectangle.Height = 0;
            MainWindowScreen.mainwindowscreen.judge1_6_Rectangle.Width = 0;
            MainWindowScreen.mainwindowscreen.judge1_6_Rectangle.Height = 0;
                MainWindowScreen.mainwindowscreen.judge1_8_Rectangle.Width = 0;
                MainWindowScreen.mainwindowscreen.judge1_8_Rectangle.Height = 0;

            // Judge 2's eight rectangles receive the same zero width and height.
            MainWindowScreen.mainwindowscreen.judge2_1_Rectangle.Width = 0;
            MainWindowScreen.mainwindowscreen.judge2_1_Rectangle.Height = 0;
            MainWindowScreen.mainwindowscreen.judge2_2_Rectangle.Width = 0;
            MainWindowScreen.mainwindowscreen.judge2_2_Rectangle.Height = 0;
            MainWindowScreen.mainwindowscreen.judge2_3_Rectangle.Width =0;
            MainWindowScreen.mainwindowscreen.judge2_3_Rectangle.Height = 0;
            MainWindowScreen.mainwindowscreen.judge2_7_Rectangle.Width = 0;
            MainWindowScreen.mainwindowscreen.judge2_7_Rectangle.Height = 0;

            MainWindowScreen.mainwindowscreen.judge2_4_Rectangle.Width =0;
            MainWindowScreen.mainwindowscreen.judge2_4_Rectangle.Height = 0;
            MainWindowScreen.mainwindowscreen.judge2_5_Rectangle.Width = 0;
            MainWindowScreen.mainwindowscreen.judge2_5_Rectangle.Height = 0;
            MainWindowScreen.mainwindowscreen.judge2_6_Rectangle.Width = 0;
            MainWindowScreen.mainwindowscreen.judge2_6_Rectangle.Height = 0;
            MainWindowScreen.mainwindowscreen.judge2_8_Rectangle.Width = 0;
            MainWindowScreen.mainwindowscreen.judge2_8_Rectangle.Height = 0;

            // Judge 3's eight rectangles close the set. That makes 24 rectangles zeroed on this
            // screen, in addition to the four head/body shapes.
            MainWindowScreen.mainwindowscreen.judge3_1_Rectangle.Width = 0;
            MainWindowScreen.mainwindowscreen.judge3_1_Rectangle.Height = 0;
            MainWindowScreen.mainwindowscreen.judge3_2_Rectangle.Width = 0;
            MainWindowScreen.mainwindowscreen.judge3_2_Rectangle.Height = 0;
            MainWindowScreen.mainwindowscreen.judge3_3_Rectangle.Width = 0;
            MainWindowScreen.mainwindowscreen.judge3_3_Rectangle.Height = 0;
            MainWindowScreen.mainwindowscreen.judge3_7_Rectangle.Width = 0;
            MainWindowScreen.mainwindowscreen.judge3_7_Rectangle.Height = 0;

            MainWindowScreen.mainwindowscreen.judge3_4_Rectangle.Width = 0;
            MainWindowScreen.mainwindowscreen.judge3_4_Rectangle.Height = 0;
            MainWindowScreen.mainwindowscreen.judge3_5_Rectangle.Width = 0;
            MainWindowScreen.mainwindowscreen.judge3_5_Rectangle.Height = 0;
            MainWindowScreen.mainwindowscreen.judge3_6_Rectangle.Width = 0;
            MainWindowScreen.mainwindowscreen.judge3_6_Rectangle.Height = 0;
            MainWindowScreen.mainwindowscreen.judge3_8_Rectangle.Width = 0;
            MainWindowScreen.mainwindowscreen.judge3_8_Rectangle.Height = 0;
            }
            // This block applies the same reset to MainWindowScreenRed.mainwindowScreenred. If
            // both flags are set, it runs after the first block. An element added to or removed
            // from one block has to be changed in the other to keep both screens alike.
            if (mainwindowboolred)
            {
                // As in the first block, fresh BitmapImage instances are created here rather than
                // shared with the other screen's elements.
                System.Windows.Media.Imaging.BitmapImage bluebody = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bodyblank.png"));
                MainWindowScreenRed.mainwindowScreenred.bluebody.Source = bluebody;
                System.Windows.Media.Imaging.BitmapImage bluehead = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/headblank.png"));
                MainWindowScreenRed.mainwindowScreenred.bluehead.Source = bluehead;
                System.Windows.Media.Imaging.BitmapImage redbody = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bodyblank.png"));
                MainWindowScreenRed.mainwindowScreenred.redbody.Source = redbody;
                System.Windows.Media.Imaging.BitmapImage redhead = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/headblank.png"));
                MainWindowScreenRed.mainwindowScreenred.redhead.Source = redhead;
                System.Windows.Media.Imaging.BitmapImage blueTrunk = new BitmapImage(new Uri("pack://application:,,,/Images/test_punch_line.png"));
                MainWindowScreenRed.mainwindowScreenred.IBlueTrunkPunchSense.Source = blueTrunk;
                System.Windows.Media.Imaging.BitmapImage redTrunk = new BitmapImage(new Uri("pack://application:,,,/Images/test_punch_line.png"));
                MainWindowScreenRed.mainwindowScreenred.IRedTrunkPunchSense.Source = redTrunk;
                System.Windows.Media.Imaging.BitmapImage b1p3 = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
                MainWindowScreenRed.mainwindowScreenred.judge1bluepoint3.Source = b1p3;
                System.Windows.Media.Imaging.BitmapImage b1p2 = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
                MainWindowScreenRed.mainwindowScreenred.judge1bluepoint2.Source = b1p2;
                System.Windows.Media.Imaging.BitmapImage b1p1 = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
                MainWindowScreenRed.mainwindowScreenred.judge1bluepoint1.Source = b1p1;
                System.Windows.Media.Imaging.BitmapImage b1top = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/topblank.png"));
                MainWindowScreenRed.mainwindowScreenred.judge1bluetop.Source = b1top;

                System.Windows.Media.Imaging.BitmapImage r1p3 = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
                MainWindowScreenRed.mainwindowScreenred.judge1redpoint3.Source = r1p3;
                System.Windows.Media.Imaging.BitmapImage r1p2 = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
                MainWindowScreenRed.mainwindowScreenred.judge1redpoint2.Source = r1p2;
                System.Windows.Media.Imaging.BitmapImage r1p1 = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
                MainWindowScreenRed.mainwindowScreenred.judge1redpoint1.Source = r1p1;
                System.Windows.Media.Imaging.BitmapImage r1top = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/topblank.png"));
                MainWindowScreenRed.mainwindowScreenred.judge1redtop.Source = r1top;

                System.Windows.Media.Imaging.BitmapImage b2p3 = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
                MainWindowScreenRed.mainwindowScreenred.judge2bluepoint3.Source = b2p3;
                System.Windows.Media.Imaging.BitmapImage b2p2 = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
                MainWindowScreenRed.mainwindowScreenred.judge2bluepoint2.Source = b2p2;
                System.Windows.Media.Imaging.BitmapImage b2p1 = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
                MainWindowScreenRed.mainwindowScreenred.judge2bluepoint1.Source = b2p1;
                System.Windows.Media.Imaging.BitmapImage b2top = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/topblank.png"));
                MainWindowScreenRed.mainwindowScreenred.judge2bluetop.Source = b2top;

                System.Windows.Media.Imaging.BitmapImage r2p3 = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
                MainWindowScreenRed.mainwindowScreenred.judge2redpoint3.Source = r2p3;
                System.Windows.Media.Imaging.BitmapImage r2p2 = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
                MainWindowScreenRed.mainwindowScreenred.judge2redpoint2.Source = r2p2;
                System.Windows.Media.Imaging.BitmapImage r2p1 = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
                MainWindowScreenRed.mainwindowScreenred.judge2redpoint1.Source = r2p1;
                System.Windows.Media.Imaging.BitmapImage r2top = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/topblank.png"));
                MainWindowScreenRed.mainwindowScreenred.judge2redtop.Source = r2top;

                System.Windows.Media.Imaging.BitmapImage b3p3 = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
                MainWindowScreenRed.mainwindowScreenred.judge3bluepoint3.Source = b3p3;
                System.Windows.Media.Imaging.BitmapImage b3p2 = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
                MainWindowScreenRed.mainwindowScreenred.judge3bluepoint2.Source = b3p2;
                System.Windows.Media.Imaging.BitmapImage b3p1 = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
                MainWindowScreenRed.mainwindowScreenred.judge3bluepoint1.Source = b3p1;
                System.Windows.Media.Imaging.BitmapImage b3top = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/topblank.png"));
                MainWindowScreenRed.mainwindowScreenred.judge3bluetop.Source = b3top;

                System.Windows.Media.Imaging.BitmapImage r3p3 = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
                MainWindowScreenRed.mainwindowScreenred.judge3redpoint3.Source = r3p3;
                System.Windows.Media.Imaging.BitmapImage r3p2 = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
                MainWindowScreenRed.mainwindowScreenred.judge3redpoint2.Source = r3p2;
                System.Windows.Media.Imaging.BitmapImage r3p1 = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/bigpointblank.png"));
                MainWindowScreenRed.mainwindowScreenred.judge3redpoint1.Source = r3p1;
                System.Windows.Media.Imaging.BitmapImage r3top = new BitmapImage(new Uri("pack://application:,,,/Images/equTestpng/topblank.png"));
                MainWindowScreenRed.mainwindowScreenred.judge3redtop.Source = r3top;

                // BuMu, yundongyuan and dafenqi get the same visibility states as on the first
                // screen.
                MainWindowScreenRed.mainwindowScreenred.BuMu.Visibility = Visibility.Visible;
                MainWindowScreenRed.mainwindowScreenred.yundongyuan.Visibility = Visibility.Visible;
                MainWindowScreenRed.mainwindowScreenred.dafenqi.Visibility = Visibility.Hidden;
                // Shapes collapse to zero size and OK labels are cleared exactly as above.
                MainWindowScreenRed.mainwindowScreenred.blueHeadcol.Width = 0;
                MainWindowScreenRed.mainwindowScreenred.blueHeadcol.Height = 0;
                MainWindowScreenRed.mainwindowScreenred.blueHeadOkLabel.Text = "";
                MainWindowScreenRed.mainwindowScreenred.blueBodycol.Width = 0;
                MainWindowScreenRed.mainwindowScreenred.blueBodycol.Height = 0;
                MainWindowScreenRed.mainwindowScreenred.blueBodyOkLabel.Text = "";
                MainWindowScreenRed.mainwindowScreenred.redHeadcol.Width = 0;
                MainWindowScreenRed.mainwindowScreenred.redHeadcol.Height = 0;
                MainWindowScreenRed.mainwindowScreenred.redHeadOkLabel.Text = "";
                MainWindowScreenRed.mainwindowScreenred.redBodycol.Width = 0;
                MainWindowScreenRed.mainwindowScreenred.redBodycol.Height = 0;
                MainWindowScreenRed.mainwindowScreenred.redBodyOkLabel.Text = "";
                // All eight rectangles for each of the three judges are zeroed, matching the first
                // screen's set of 24.
                MainWindowScreenRed.mainwindowScreenred.judge1_1_Rectangle.Width = 0;
                MainWindowScreenRed.mainwindowScreenred.judge1_1_Rectangle.Height = 0;
                MainWindowScreenRed.mainwindowScreenred.judge1_2_Rectangle.Width = 0;
                MainWindowScreenRed.mainwindowScreenred.judge1_2_Rectangle.Height = 0;
                MainWindowScreenRed.mainwindowScreenred.judge1_3_Rectangle.Width = 0;
                MainWindowScreenRed.mainwindowScreenred.judge1_3_Rectangle.Height = 0;
                MainWindowScreenRed.mainwindowScreenred.judge1_7_Rectangle.Width = 0;
                MainWindowScreenRed.mainwindowScreenred.judge1_7_Rectangle.Height = 0;
                MainWindowScreenRed.mainwindowScreenred.judge1_4_Rectangle.Width = 0;
                MainWindowScreenRed.mainwindowScreenred.judge1_4_Rectangle.Height = 0;
                MainWindowScreenRed.mainwindowScreenred.judge1_5_Rectangle.Width = 0;
                MainWindowScreenRed.mainwindowScreenred.judge1_5_Rectangle.Height = 0;
                MainWindowScreenRed.mainwindowScreenred.judge1_6_Rectangle.Width = 0;
                MainWindowScreenRed.mainwindowScreenred.judge1_6_Rectangle.Height = 0;
                MainWindowScreenRed.mainwindowScreenred.judge1_8_Rectangle.Width = 0;
                MainWindowScreenRed.mainwindowScreenred.judge1_8_Rectangle.Height = 0;

                MainWindowScreenRed.mainwindowScreenred.judge2_1_Rectangle.Width = 0;
                MainWindowScreenRed.mainwindowScreenred.judge2_1_Rectangle.Height = 0;
                MainWindowScreenRed.mainwindowScreenred.judge2_2_Rectangle.Width = 0;
                MainWindowScreenRed.mainwindowScreenred.judge2_2_Rectangle.Height = 0;
                MainWindowScreenRed.mainwindowScreenred.judge2_3_Rectangle.Width = 0;
                MainWindowScreenRed.mainwindowScreenred.judge2_3_Rectangle.Height = 0;
                MainWindowScreenRed.mainwindowScreenred.judge2_7_Rectangle.Width = 0;
                MainWindowScreenRed.mainwindowScreenred.judge2_7_Rectangle.Height = 0;

                MainWindowScreenRed.mainwindowScreenred.judge2_4_Rectangle.Width = 0;
                MainWindowScreenRed.mainwindowScreenred.judge2_4_Rectangle.Height = 0;
                MainWindowScreenRed.mainwindowScreenred.judge2_5_Rectangle.Width = 0;
                MainWindowScreenRed.mainwindowScreenred.judge2_5_Rectangle.Height = 0;
                MainWindowScreenRed.mainwindowScreenred.judge2_6_Rectangle.Width = 0;
                MainWindowScreenRed.mainwindowScreenred.judge2_6_Rectangle.Height = 0;
                MainWindowScreenRed.mainwindowScreenred.judge2_8_Rectangle.Width = 0;
                MainWindowScreenRed.mainwindowScreenred.judge2_8_Rectangle.Height = 0;

                MainWindowScreenRed.mainwindowScreenred.judge3_1_Rectangle.Width = 0;
                MainWindowScreenRed.mainwindowScreenred.judge3_1_Rectangle.Height = 0;
                MainWindowScreenRed.mainwindowScreenred.judge3_2_Rectangle.Width = 0;
                MainWindowScreenRed.mainwindowScreenred.judge3_2_Rectangle.Height = 0;
                MainWindowScreenRed.mainwindowScreenred.judge3_3_Rectangle.Width = 0;
                MainWindowScreenRed.mainwindowScreenred.judge3_3_Rectangle.Height = 0;
                MainWindowScreenRed.mainwindowScreenred.judge3_7_Rectangle.Width = 0;
                MainWindowScreenRed.mainwindowScreenred.judge3_7_Rectangle.Height = 0;

                MainWindowScreenRed.mainwindowScreenred.judge3_4_Rectangle.Width = 0;
                MainWindowScreenRed.mainwindowScreenred.judge3_4_Rectangle.Height = 0;
                MainWindowScreenRed.mainwindowScreenred.judge3_5_Rectangle.Width = 0;
                MainWindowScreenRed.mainwindowScreenred.judge3_5_Rectangle.Height = 0;
                MainWindowScreenRed.mainwindowScreenred.judge3_6_Rectangle.Width = 0;
                MainWindowScreenRed.mainwindowScreenred.judge3_6_Rectangle.Height = 0;
                MainWindowScreenRed.mainwindowScreenred.judge3_8_Rectangle.Width = 0;
                MainWindowScreenRed.mainwindowScreenred.judge3_8_Rectangle.Height = 0;
            }

            // ShowDialog blocks until EquCheckWindow closes. No event of the dialog is subscribed,
            // so nothing flows back into this handler, and the screens keep their reset state
            // until other code changes them.
            EquCheckWindow.ShowDialog();
            // As with the match button, focusability is turned off only after the dialog is
            // dismissed, and clicks still raise the handler again.
            equTestButton.Focusable = false;
        }
    }
}
