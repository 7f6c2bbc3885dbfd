/*
 * Opens borderless, topmost WPF windows on every monitor except the one under the mouse cursor,
 * treating that monitor as the operator's own screen. One overload creates match display windows
 * at a caller-given size and picks between two window types using a flag on the main window. The
 * other creates device test windows sized from configuration values read through IOUtils.GetVaule.
 * Each created window is shown and then enqueued in the shared MatchWindowDataQueue singleton, in
 * a queue that depends on the window type.
 */
using SelreLin.Device;
using SelreLin.UI;
using SelreLin.UI.EquTestWindow;
using System;
using System.Linq;

namespace SelreLin.Untiy.UtilsExt
{
    public class ExtraScreenDisplay
    {
       
        public static void Display(MainWindowScreen window, System.Windows.Forms.Screen screen)
        {
            // A null window is ignored; otherwise it is pinned to the top edge at the left of the
            // screen's working area.
            if (window != null)
            {
                window.Top = 0;
                window.Left = screen.WorkingArea.Left;
                window.Show();
            }
        }
        /// <summary>
        /// 创建竞赛窗口
        /// <summary>
        public static void DisplayToAllScreen(int width, int height)
        {
            System.Windows.Forms.Screen[] screens = System.Windows.Forms.Screen.AllScreens;
            // The cursor position decides which monitor is skipped, so the result depends on where
            // the mouse is when this runs; with a single monitor no window is created.
            System.Windows.Forms.Screen screen_current = System.Windows.Forms.Screen.FromPoint(new System.Drawing.Point(System.Windows.Forms.Cursor.Position.X, System.Windows.Forms.Cursor.Position.Y));
            int EnableSetScreen = 0;
            if (!int.TryParse(IOUtils.GetVaule("EnableSetScreen"), out EnableSetScreen))//1使用屏幕的设置 /0取多个屏幕中比较小的 /2采用默认
            {
                EnableSetScreen = 1;
            }
            for (int i = 0; i < screens.Count(); i++)
            {
                if (screens[i].DeviceName != screen_current.DeviceName)
                {

                    // The flag chooses between MainWindowScreen and MainWindowScreenRed and sets
                    // the matching static flag on MainWindow before the window is built.
                    if (MainWindow.pMainWindow.xuzuo)
                    {
                        MainWindow.mainwindowbool = true;
                        var screen_select = screens[i];
                        // The window is placed at the monitor's full Bounds origin, but its size
                        // is the width and height passed in, not the monitor's size.
                        var mwins = new MainWindowScreen
                        {
                            WindowState = System.Windows.WindowState.Normal,
                            WindowStyle = System.Windows.WindowStyle.None,
                            ResizeMode = System.Windows.ResizeMode.NoResize,
                            WindowStartupLocation = System.Windows.WindowStartupLocation.Manual,
                            Topmost = true,
                            AllowsTransparency = true,
                            Left = screen_select.Bounds.Left,
                            Top = screen_select.Bounds.Top,
                            Width = Convert.ToDouble(width),
                            Height = Convert.ToDouble(height)
                        };
                        mwins.Show();
                        // Showing and enqueuing happen once per extra monitor, so two extra
                        // monitors leave two windows in mainWindowCopies.
                        MatchWindowDataQueue.Instance.mainWindowCopies.Enqueue(mwins);
                        // Logs the window's top-left position and the monitor bounds as a warning
                        // so placement can be checked.
                        MatchException.GetWarning("顶点坐标:(" + mwins.Left.ToString() + "," + mwins.Top.ToString() + "),显示器边界:" + screen_select.Bounds.ToString(), MatchException.GetCurSourceFileName(), MatchException.GetLineNum());
                    }
                    else
                    {
                        MainWindow.mainwindowboolred = true;
                        var screen_select = screens[i];
                        var mwins = new MainWindowScreenRed
                        {
                            WindowState = System.Windows.WindowState.Normal,
                            WindowStyle = System.Windows.WindowStyle.None,
                            ResizeMode = System.Windows.ResizeMode.NoResize,
                            WindowStartupLocation = System.Windows.WindowStartupLocation.Manual,
                            Topmost = true,
                            AllowsTransparency = true,
                            Left = screen_select.Bounds.Left,
                            Top = screen_select.Bounds.Top,
                            Width = Convert.ToDouble(width),
                            Height = Convert.ToDouble(height)
                        };
                        mwins.Show();
                        MatchWindowDataQueue.Instance.mainwindowScreenRed.Enqueue(mwins);
                        MatchException.GetWarning("顶点坐标:(" + mwins.Left.ToString() + "," + mwins.Top.ToString() + "),显示器边界:" + screen_select.Bounds.ToString(), MatchException.GetCurSourceFileName(), MatchException.GetLineNum());
                    }
                }

            }
        }
        /// <summary>
        /// 创建设备测试窗口
        /// <summary>
        public static void DisplayToAllScreen(SNTestWindow window)
        {
            System.Windows.Forms.Screen[] screens = System.Windows.Forms.Screen.AllScreens;
            System.Windows.Forms.Screen screen_current = System.Windows.Forms.Screen.FromPoint(new System.Drawing.Point(System.Windows.Forms.Cursor.Position.X, System.Windows.Forms.Cursor.Position.Y));
            int pci_width = 0;
            // Missing or non-numeric ScreenWidth and ScreenHeight fall back to 1920 by 1080, and
            // an unreadable EnableSetScreen falls back to 1.
            if (!int.TryParse(IOUtils.GetVaule("ScreenWidth"), out pci_width))
            {
                pci_width = 1920;
            }
            int pci_height = 0;
            if (!int.TryParse(IOUtils.GetVaule("ScreenHeight"), out pci_height))
            {
                pci_height = 1080;
            }
            int EnableSetScreen = 0;
            if (!int.TryParse(IOUtils.GetVaule("EnableSetScreen"), out EnableSetScreen))//1使用屏幕的设置 /0取多个屏幕中比较小的 /2采用默认
            {
                EnableSetScreen = 1;
            }
            for (int i = 0; i < screens.Count(); i++)
            {
                if (screens[i].DeviceName != screen_current.DeviceName)
                {
                    var screen_select = screens[i];
                    var mwins = new SNTestWindow
                    {
                        WindowState = System.Windows.WindowState.Normal,
                        WindowStyle = System.Windows.WindowStyle.None,
                        ResizeMode = System.Windows.ResizeMode.NoResize,
                        Topmost = true,
                        AllowsTransparency = true
                    };
                    #region 设置位置
                    // In mode 0, windows are laid side by side using the configured width. i
                    // counts every monitor, including the skipped one, so with width 1920 the
                    // window for index 2 gets Left 3840 regardless of the monitor's real position.
                    if (EnableSetScreen == 0)
                    {
                        mwins.Left = (pci_width * i);
                        mwins.Top = 0;
                        // Min and Max sizes are set equal so the window is fixed at exactly that
                        // size.
                        mwins.MinWidth = pci_width;
                        mwins.MinHeight = pci_height;
                        mwins.MaxWidth = pci_width;
                        mwins.MaxHeight = pci_height;
                    }
                    else if (EnableSetScreen == 1)
                    {
                        // Mode 1 covers the monitor's full Bounds, taskbar area included.
                        mwins.Left = screen_select.Bounds.Left;
                        mwins.Top = screen_select.Bounds.Top;
                        mwins.MinWidth = screen_select.Bounds.Width;
                        mwins.MinHeight = screen_select.Bounds.Height;
                        mwins.MaxWidth = screen_select.Bounds.Width;
                        mwins.MaxHeight = screen_select.Bounds.Height;
                    }
                    else
                    {
                        // Any other value, such as 2, uses the WorkingArea, which leaves out the
                        // taskbar.
                        mwins.Left = screen_select.WorkingArea.Left;
                        mwins.Top = screen_select.WorkingArea.Top;
                        mwins.MinWidth = screen_select.WorkingArea.Width;
                        mwins.MinHeight = screen_select.WorkingArea.Height;
                        mwins.MaxWidth = screen_select.WorkingArea.Width;
                        mwins.MaxHeight = screen_select.WorkingArea.Height;
                    }
                    #endregion
                    mwins.Show();
                    // Each test window is kept in sNTestWindowsCopies after being shown.
                    MatchWindowDataQueue.Instance.sNTestWindowsCopies.Enqueue(mwins);
                }

            }
        }
    }
}
