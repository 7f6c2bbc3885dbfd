/*
 * Starts the WPF application as a single instance. OnStartup takes a named mutex, and only the
 * process that creates it goes on to build and show the main window; later copies report this and
 * shut down. Unhandled dispatcher exceptions show a message in the stored language. Static helpers
 * kill processes by name, read a shell path from a machine-wide registry key and queue an
 * idle-priority callback, and FindChild searches the visual tree.
 */
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using SelreLin.Untiy.UtilsExt;
using Microsoft.Win32;

namespace SelreLin;

public partial class App : Application
{
	/// <summary>
	/// Kept in a field for the whole run, so that the named mutex stays held and any later start
	/// finds createdNew false.
	/// </summary>
	private Mutex mutex;

	protected override void OnStartup(StartupEventArgs e)
	{
		base.OnStartup(e);
		// Subscribed before the main window is built, so exceptions thrown on the dispatcher while
		// it is constructed also reach the handler.
		base.DispatcherUnhandledException += App_DispatcherUnhandledException;
		// createdNew is false when another process has already created a mutex with this name.
		mutex = new Mutex(initiallyOwned: true, "name", out var createdNew);
		// A second copy shows a message and shuts down. A language value other than ZH or EN
		// shows no message.
		if (!createdNew)
		{
			string language = IOUtils.GetVaule("CurrentLanguage").ToString();
			if (language == "ZH")
			{
				MessageBox.Show("程序已经在运行");
			}
			else if (language == "EN")
			{
				MessageBox.Show("The program is already running");
			}
			Shutdown();
			return;
		}
		ShowMainWindow();
	}

	/// <summary>
	/// MainWindow has no XAML (its view is built in code), so OnStartup starts it at the point
	/// where StartupUri would. When the login is cancelled its constructor has already closed it,
	/// and it is then no longer among the application's windows.
	/// </summary>
	private void ShowMainWindow()
	{
		MainWindow mainWindow = new MainWindow();
		if (Windows.OfType<Window>().Contains(mainWindow))
		{
			mainWindow.Show();
		}
	}

	private void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
	{
		string language = IOUtils.GetVaule("CurrentLanguage").ToString();
		if (language == "ZH")
		{
			MessageBox.Show("预期之外的错误");
		}
		else if (language == "EN")
		{
			MessageBox.Show("Unexpected errors");
		}
	}

	public static void KillProcess(string[] arrProcess)
	{
		// Names are compared exactly and case-sensitively against ProcessName, which carries no
		// ".exe" extension. Every matching process is killed, and the one-second sleep gives them
		// time to exit before the caller continues.
		Process[] processes = Process.GetProcesses();
		foreach (Process aProcess in processes)
		{
			for (int i = 0; i < arrProcess.Length; i++)
			{
				if (aProcess.ProcessName.ToString() == arrProcess[i])
				{
					aProcess.Kill();
				}
			}
		}
		Thread.Sleep(1000);
	}

	private delegate void NoArgDelegate();

	public static string Get_AFAM_Path()
	{
		RegistryKey localMachine = Registry.LocalMachine;
		// If the subkey or the AFAMShell value is absent, this throws instead of returning null.
		object _AFAM_Path = localMachine.OpenSubKey("SOFTWARE\\AspenTech\\AFAM\\").GetValue("AFAMShell").ToString();
		return _AFAM_Path.ToString();
	}

	private void ListViewItem_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
	{
	}

	public static void Refresh(DependencyObject obj)
	{
		// Queues an empty callback at ApplicationIdle priority and returns at once, without
		// waiting for it to run.
		obj.Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, (NoArgDelegate)delegate
		{
		});
	}

	private void Button_Click(object sender, RoutedEventArgs e)
	{
	}

	/// <summary>
	/// Depth-first search that returns the first T in visual-tree order whose Name equals
	/// childName. With an empty name it returns the first T of any name. A T whose name differs is
	/// still searched beneath, and null is returned if nothing matches.
	/// </summary>
	public T FindChild<T>(DependencyObject parent, string childName) where T : DependencyObject
	{
		if (parent == null)
		{
			return null;
		}
		T foundChild = null;
		int childrenCount = VisualTreeHelper.GetChildrenCount(parent);
		for (int i = 0; i < childrenCount; i++)
		{
			DependencyObject child = VisualTreeHelper.GetChild(parent, i);
			if (!(child is T))
			{
				foundChild = FindChild<T>(child, childName);
				if (foundChild != null)
				{
					break;
				}
			}
			else if (!string.IsNullOrEmpty(childName))
			{
				if (child is FrameworkElement frameworkElement && frameworkElement.Name == childName)
				{
					foundChild = (T)child;
					break;
				}
				foundChild = FindChild<T>(child, childName);
				if (foundChild != null)
				{
					break;
				}
			}
			else
			{
				foundChild = (T)child;
				break;
			}
		}
		return foundChild;
	}

	private void ComboBox_DropDownClosed(object sender, System.EventArgs e)
	{
	}

	private void btnNormalMatch_Click(object sender, RoutedEventArgs e)
	{
	}

	private void txtPartMinute_LostFocus(object sender, RoutedEventArgs e)
	{
	}

	private void txtPartSeconds_LostFocus(object sender, RoutedEventArgs e)
	{
	}

	private void normalMinute_LostFocus(object sender, RoutedEventArgs e)
	{
	}

	private void normalSecond_LostFocus(object sender, RoutedEventArgs e)
	{
	}

	private void BtnNormalMatch_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
	{
	}

	private void BtnDevidedMatch_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
	{
	}
}
