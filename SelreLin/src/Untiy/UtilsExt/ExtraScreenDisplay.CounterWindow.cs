// Left out of the build (see README): moved verbatim out of ExtraScreenDisplay.cs. It opens a
// MatchMainDataAreaWindow, a window that exists nowhere, and nothing calls it.
namespace SelreLin.Untiy.UtilsExt
{
    public partial class ExtraScreenDisplay
    {
        /// <summary>
        /// Meant as a thread start: runs its own dispatcher loop for the window and ends that loop
        /// when the window closes, so the thread can exit. The argument must be a Screen, otherwise
        /// sc is null and the access to WorkingArea throws.
        /// </summary>
        static void CreateCounterWindowThread(object screen)
        {
            System.Windows.Forms.Screen sc = screen as System.Windows.Forms.Screen;
            var window = new MatchMainDataAreaWindow
            {
                Top = 0,
                Left = sc.WorkingArea.Left,
            };
            window.Show();
            // The Closed handler is attached before Dispatcher.Run, which blocks until shutdown.
            window.Closed += (s, e) => window.Dispatcher.BeginInvokeShutdown(System.Windows.Threading.DispatcherPriority.Background);
            System.Windows.Threading.Dispatcher.Run();
        }
    }
}
