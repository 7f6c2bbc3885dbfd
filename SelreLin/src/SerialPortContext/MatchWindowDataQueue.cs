/*
 * Holds one process-wide instance with three public queues of window objects, one per window type;
 * they are plain fields with no locking, so callers work on them directly.
 */
using SelreLin.UI.EquTestWindow;
using System.Collections.Generic;

namespace SelreLin.Untiy.UtilsExt
{
    /// <summary>
    /// 扩展屏幕上打开的窗口
    /// </summary>
    public class MatchWindowDataQueue
    {
        public static MatchWindowDataQueue Instance { get; } = new MatchWindowDataQueue();

        public Queue<MainWindowScreen> mainWindowCopies = new Queue<MainWindowScreen>();
        public Queue<MainWindowScreenRed> mainwindowScreenRed = new Queue<MainWindowScreenRed>();
        public Queue<SNTestWindow> sNTestWindowsCopies = new Queue<SNTestWindow>();
    }
}
