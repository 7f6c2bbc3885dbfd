/*
 * Part of the main window class. It holds the shared state for a match: static command keys and
 * level settings, countdown and pause timer values, the device objects for judges and protective
 * gear, and the Windows device-change message constants. It also provides three methods that show
 * or hide score-board panels. Two of them read string switches from the app settings, and the
 * third reads the round configuration held by MatchRoundRuleDetermineContext.Instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Management;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using log4net;
using log4net.Appender;
using SelreLin.Device;
using SelreLin.IMatchService;
using SelreLin.Model;
using SelreLin.MatchService;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Unity.Configuration;
using SelreLin.Untiy;
using System.Windows.Controls.Primitives;
using SelreLin.UI;
using SelreLin.Untiy.Enum;
using SelreLin.Untiy.StateExt;
using SelreLin.Data.Core;
using SelreLin.Untiy.Enum;
using System.Data.SQLite;


using System.Windows.Forms;

namespace SelreLin
{
    public partial class MainWindow : System.Windows.Window, INotifyPropertyChanged
    {
        /// <summary>
        /// 最终结果
        /// </summary>
        public static string FinalResultKey = "查询";

        public static string stopMatchKey = "结束";
        /// <summary>
        /// These three keys have no initializer, so they stay null until assigned. The keys
        /// declared just above start with fixed text.
        /// </summary>
        public static string startMatchkey;
        public static string nextMatchKey;
        public static string docMatchKey;
        public static string doctor = "医监";
        public static string kyeshiKey = "开始下回合";
        public static string scoreboardKey;
        public static string BlueGamJeom;
        public static string RedGamJeom;
        /// <summary>
        /// The previous-total fields start at zero, so the first comparison against a new total
        /// treats every point as new.
        /// </summary>
        public int blueTotalScore_prev = 0;
        public int redTotalScore_prev = 0;
        public int blueTotalScore_prev_gamJeom = 0;
        public int redTotalScore_prev_gamJeom = 0;

        /// <summary>
        /// 显示器语言类型
        /// </summary>
        public static PssEnum.LanguageType languageType = PssEnum.LanguageType.KoreaLanguage;

        /// <summary>
        /// 比赛倒计时
        /// </summary>
        public static float gameMinute;       //分
        public static float gameSecond;       //秒
        //暂停计时器
        int docshiMinute = 2;           //分
        int docshiSecond = 0;			//秒
        int kyeshiMinute = 30;        //分
        int kyeshiSecond = 0;			//秒
        /// <summary>
        /// No initializer, so both coach timeout parts start at 0.
        /// </summary>
        int paraTimeoutByCoachMinute;//教练暂停计时器 分钟 
        int paraTimeoutByCoachSecond;//教练暂停计时器  秒

        //-------------------------------------------
        //命中等级
        /// <summary>
        /// 护身等级
        /// </summary>
        public static int BodyLevel;
        /// <summary>
        /// 护头等级
        /// </summary>
        public static int HeadLevel;

        /// <summary>
        /// 有效命中段位
        /// </summary>
        public static int PunchHitLevel;
        /// <summary>
        /// 当前局数 
        /// </summary>
        private int cround;

        public int currentRound
        {
            get
            {
                return cround;
            }
            // The setter stores the value without comparing it to the old one, so assigning the
            // same round number still raises the change notification. It passes null instead of a
            // property name.
            set
            {
                cround = value;

                RaiseNotifyPropertyChange(null);
            }
        }

        /// <summary>
        /// The storyboard is held in a field so the same instance can be started and stopped later.
        /// </summary>
        private Storyboard sbLast10sTimeBorderFlash;

        public List<KeyValuePair<int, int>> blueGamJeomList;
        public List<KeyValuePair<int, int>> redGamJeomList;

        public static PssEnum.VideoQuota videoQuota;

        private IMatchPortPara matchPortPara;
        private IFunctionManagerService _functionManagerService;
        private IProcessRulesJudgingService processRulesJudgingService;

        /// <summary>
        /// The field is public and mutable, so outside code can overwrite it.
        /// </summary>
        public byte dumpEnergy;
        public const int eleccoe = 10;

        /// <summary>
        /// The Task is static, so one value is shared by every MainWindow instance.
        /// </summary>
        public static Task mainSerialThread;

        public JudgeDevice judge1Device;
        public JudgeDevice judge2Device;
        public ProtectiveDevice blueBodyDevice1;
        public ProtectiveDevice blueBodyDevice2;
        public ProtectiveDevice blueHeadDevice1;
        public ProtectiveDevice blueHeadDevice2;
        public ProtectiveDevice redBodyDevice1;
        public ProtectiveDevice redBodyDevice2;
        public ProtectiveDevice redHeadDevice1;
        public ProtectiveDevice redHeadDevice2;
        public ProtectiveDevice blueUseBodyDevice;
        public ProtectiveDevice blueUseHeadDevice;
        public ProtectiveDevice redUseBodyDevice;
        public ProtectiveDevice redUseHeadDevice;
        public JudgeDevice judge3Device;

        public CancellationTokenSource cancellationTokenSource;

        /// <summary>
        /// These are the Win32 device-change message and event codes: WM_DEVICECHANGE, device
        /// arrival, device removal complete, and the port device type. WM_DEVICE_CHANGE and
        /// DBT_DEVICE_REMOVE_COMPLETE repeat the values of WM_DEVICECHANGE and
        /// DBT_DEVICEREMOVECOMPLETE.
        /// </summary>
        public const int WM_DEVICECHANGE = 0x219;
        public const int DBT_DEVICEARRIVAL = 0x8000;
        public const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
        public const int WM_DEVICE_CHANGE = 0x219;
        public const int DBT_DEVICE_REMOVE_COMPLETE = 0x8004;
        public const uint DBT_DEVTYP_PORT = 3;

        #region 命中数值显示

        public void showHitvalue()
        {
            string showhitvalue = MatchService.AppSettingHelper.GetSettingString("EnableHitValue");
            // Only the exact string "0" hides the panels. Any other value, including null, takes
            // the show branch.
            if (showhitvalue == "0")//隐藏
            {
                // Hidden keeps the panels' layout space, so neighbouring elements do not move when
                // the values disappear.
                this.hitshowblue.Visibility = Visibility.Hidden;
                this.hitshowred.Visibility = Visibility.Hidden;
            }
            else//显示
            {
                this.hitshowblue.Visibility = Visibility.Visible;
                this.hitshowred.Visibility = Visibility.Visible;
            }
        }
        #endregion
        #region AppSetting用于控制是否显示躯干段位
        /// <summary>
        ///  当需要使用躯干段位时，隐藏段位显示，显示除颤/躯干段位展示
        /// </summary>
        public void ShowHitLevelOnlyTrunk()
        {
            string showHitLevelOnlyTrunk = MatchService.AppSettingHelper.GetSettingString("UseShowHitLevelOnlyTrunk");
            // Collapsed frees the space, so the remaining view takes over the area. Exactly one of
            // the two views is visible after either branch.
            if (showHitLevelOnlyTrunk == "0")//隐藏
            {
                this.VbShowHitLevelOnlyTrunk.Visibility = Visibility.Collapsed;
                this.VbShowHitLevelDetail.Visibility = Visibility.Visible;
            }
            else if(showHitLevelOnlyTrunk == "1")//显示
            {
                this.VbShowHitLevelOnlyTrunk.Visibility = Visibility.Visible;
                this.VbShowHitLevelDetail.Visibility = Visibility.Collapsed;
            }
        }
        #endregion
        /// <summary>
        /// 匹配是否显示命中计数
        /// </summary>
        public void showHitCount()
        {
            bool IsTotalScore;

            // The mode comes from the singleton's current round configuration, so this method must
            // run after that configuration is loaded. Calling it again reflects any later change.
            IsTotalScore = MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore;

            // In total-score mode the hit counters are hidden but keep their space. In any other
            // mode they are shown.
            if (IsTotalScore == true)                                                    //总分值模式
            {
                this.SpBlueHits.Visibility = Visibility.Hidden;
                this.SpRedHits.Visibility = Visibility.Hidden;
            }
            else                                                                        //总局数模式
            {
                this.SpBlueHits.Visibility = Visibility.Visible;
                this.SpRedHits.Visibility = Visibility.Visible;
            }
        }
    }
}
