/*
 * Holds static state shared by the PointScoreWindow partial class and its callers: a static
 * reference to one window instance, the selected score-change mode (FiveAddScore by default), a
 * timer with a lock object and volatile flag, a flag for additions from the scoreboard, and
 * delegate types for passing new or changed scores to the main window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Threading;
using System.Windows.Threading;
using System.Runtime.Serialization.Json;
using SelreLin;
using SelreLin.Model;
using SelreLin.Communication;
using SelreLin.Untiy;
using SelreLin.Untiy.Enum;
using SelreLin.Untiy.EventExt;
using SelreLin.Untiy.UtilsExt;
using Microsoft.Practices.Unity;
using SelreLin.Data.Core;
using Timer = System.Timers.Timer;

namespace SelreLin.UI
{
    /// <summary>
    /// PointScoreWindow.xaml 的交互逻辑
    /// </summary>
    public partial class PointScoreWindow : DMSkin.DMSkinWindow
    {
        public static PointScoreWindow p_pointScoreWindow = null;
         public static ChangeScoresEnum enumQuate = ChangeScoresEnum.FiveAddScore;
        public static Timer KyeShiTimer = new Timer();
        public static Object _kyeshiStatus=new Object();
        /// <summary>
        /// Being volatile, a write to this flag on one thread is seen by reads on other threads
        /// without taking the lock.
        /// </summary>
        public static volatile bool IsKyeshi = false;

        public static bool isAddFromScoreBoard = false;

        #region Changed Events
        public delegate void SendNewScoreToMainWindow(Object sender, MyEventArgs e);
        public delegate void SendChangeScoreToMainWindow(Object sender, ChangeEventArgs e);
        #endregion

        private delegate void TimerDispatcherDelegate();
    }
}
