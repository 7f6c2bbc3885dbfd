/*
 * Holds the main window's shared state for the whole process: match-flow flags, OVR and IVR
 * broadcast data, per-round scores and penalty counters, device lists, timers and lock objects.
 * Every field is static, so all instances and every other class reading them share one copy, and
 * values persist from match to match until some code clears them. Many flags are volatile so that
 * writes on timer or communication threads become visible to other threads; volatile gives no
 * atomic read-modify-write, which is where the plain object fields below can serve as monitors.
 * Two fixed-layout structs and two parameterless delegate types complete the class part.
 */
using SelreLin.Communication.OVR.Context;
using SelreLin.Device;
using SelreLin.Model.AppModel;
using SelreLin.UI.ConfigWindow;
using SelreLin.Untiy.StateExt;
using SelreLin.Untiy.UtilsExt;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;

namespace SelreLin
{
    /// <summary>
    /// 主界面
    /// </summary>
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// 是否需要微调分数
        /// </summary>
        public static int PQWin { get; set; } = 0;
        /// <summary>
        /// Starts true; set the other way by code that closes the login window through another
        /// path.
        /// </summary>
        public static bool isCloseLoginWindowByCloseButton = true;

        // These two are used to store the status of red and blue under OVR results
        public static int blueWinRoundCount = 0;
        /// <summary>
        /// Red counterpart of the round-win counter above; both start at zero and are never reset
        /// here.
        /// </summary>
        public static int redWinRoundCount = 0;

        /// <summary>
        /// Accumulated score totals, kept separate from the round-win counts above.
        /// </summary>
        public static int blueWinScores = 0;
        public static int redWinScores = 0;

        /// <summary>
        /// 主界面是否显示
        /// </summary>
        public static bool mainwindowbool = false;
        /// <summary>
        /// Red-side counterpart of mainwindowbool; unlike the volatile flags it has no cross-thread
        /// visibility guarantee.
        /// </summary>
        public static bool mainwindowboolred = false;

        /// <summary>
        /// 是否收到开始比赛指令，由OVR发出指令决定，比赛具体开始还是需要重新计时。
        /// </summary>
        public static volatile bool IsMatchFromOvr = false;
        /// <summary>
        /// Null until assigned, so any static caller must check it before touching the window
        /// instance.
        /// </summary>
        public static MainWindow pMainWindow = null;
        /// <summary>
        /// Null until a function window is created and stored here.
        /// </summary>
        public static FunctionWindow functionWindow = null;
        /// <summary>
        /// Only a reference slot; nothing here creates or opens the port, so it stays null until
        /// assigned.
        /// </summary>
        public static SerialPort matchPort = null;


        public static bool RestOut = false;
        public static bool SwitchFlag = false; //交换选手
        public static bool CanRoundEnd = true;
        /// <summary>
        /// Private, so only members of this partial class can change it.
        /// </summary>
        private static bool isSetRound = false;
        /// <summary>
        /// Starts as string.Empty rather than null, so readers can compare it without a null check.
        /// </summary>
        public static string Winner = string.Empty;
        /// <summary>
        /// 是否停止比赛
        /// </summary>
        public static volatile bool IsMatching = false;
        /// <summary>
        /// 比赛是否已经开始
        /// </summary>
        public static volatile bool IsMatchConduct = false;


        /// <summary>
        /// List&lt;T&gt; is not synchronized; because this list is static and shared, any access
        /// from more than one thread must be locked.
        /// </summary>
        public static List<ProtectiveDevice> deviceList = new List<ProtectiveDevice>();
        /// <summary>
        /// 接收到的设备数量
        /// </summary>
        public static int DeviceCounts = 0;
        /// <summary>
        /// A separate counter from DeviceCounts despite the near-identical name; writing one never
        /// changes the other.
        /// </summary>
        public static int DeviceCount = 0;
        /// <summary>
        /// 是否是延长赛
        /// </summary>
        public static volatile bool IsGoldenMatch = false;
        /// <summary>
        /// 延长赛是否已经结束
        /// </summary>
        public static volatile bool IsGoldenMatchOver = false;
        /// <summary>
        /// 犯规之后是否可以扣分
        /// </summary>
        public static bool EnableDiffScore = false;
        /// <summary>
        /// UsePunch, UseDoubleGamJeom and UseShowHitLevelOnlyTrunk are option switches that all
        /// default to off.
        /// </summary>
        public static bool UsePunch = false;
        public static bool UseDoubleGamJeom = false;
        public static bool UseShowHitLevelOnlyTrunk = false;
        /// <summary>
        /// Shared, unsynchronized list; concurrent readers and writers need a lock.
        /// </summary>
        public static List<OvrUrlContent> OvrEventList = new List<OvrUrlContent>();
        /// <summary>
        /// 终止设备通讯
        /// </summary>
        public static volatile bool HeartTimeStart = false;
        /// <summary>
        /// Starting at 0 places it below every level 1 to 4, so any real result recorded later
        /// outranks the initial value.
        /// </summary>
        public static int matchLogWriteLevel = 0;//装置根据发送胜负结果的优劣分四个等级 1 2 3 4  等级大的优势大
        /// <summary>
        /// Read-side counterpart of the write level, also starting below level 1.
        /// </summary>
        public static int matchLogReadLevel = 0;

        //是否可以登录界面
        private static bool IsEnabelLoginWindow = true;

        #region 传感器不能启动：Process Error 
        /// <summary>
        /// 360红绿灯
        /// </summary>
        public static volatile bool IsSensors = false;
        /// <summary>
        /// IsDiffScore, IsSensorsVideoSuccess and IsHaveSensor are volatile so sensor-thread writes
        /// reach readers on other threads.
        /// </summary>
        public static volatile bool IsDiffScore = false;
        public static volatile bool IsSensorsVideoSuccess = false;
        /// <summary>
        /// Static list, so entries from earlier matches remain until some code clears it.
        /// </summary>
        public static List<NewGameConfig> PrevMatchInfo = new List<NewGameConfig>();

        public static volatile bool IsHaveSensor = false;
        #endregion

        /// <summary>
        /// Both interval values start at zero and have no meaning until set.
        /// </summary>
        public static int heartTimerInterval = 0;
        public static int heartInterval = 0;

        #region 弹框边框闪烁 
        /// <summary>
        /// Holds WPF TextBlock elements, which belong to the UI thread, so they may only be touched
        /// from that thread or through its Dispatcher.
        /// </summary>
        public static List<TextBlock> blueBorderList = new List<TextBlock>();
        public static List<TextBlock> redBorderList = new List<TextBlock>();
        #endregion

        /// <summary>
        /// Volatile so a launcher error raised on a background thread is seen by the UI side.
        /// </summary>
        public static volatile bool IsLauncherError = false;

        /// <summary>
        /// aTimer and DocTimer are separate instances built when the type initializes, each with
        /// its own start flag further down.
        /// </summary>
        public static UltraHighAccurateTimer aTimer = new UltraHighAccurateTimer();
        public static UltraHighAccurateTimer DocTimer = new UltraHighAccurateTimer();

        /// <summary>
        /// Paired with IsMillTimerStart below, which tracks whether it is running.
        /// </summary>
        public static UltraHighAccurateTimer millTimer = new UltraHighAccurateTimer();

        /// <summary>
        /// Parameterless System.Timers.Timer uses the 100 ms default interval and does nothing
        /// until started.
        /// </summary>
        private static System.Timers.Timer KyeShiTimer = new System.Timers.Timer();
        /// <summary>
        /// Public, unlike KyeShiTimer, so other classes can start or stop it directly.
        /// </summary>
        public static System.Timers.Timer IVRKyeShiTimer = new System.Timers.Timer();
        /// <summary>
        /// Both rest timers tick every 1000 ms once started; System.Timers.Timer raises Elapsed on
        /// a thread-pool thread unless a SynchronizingObject is set.
        /// </summary>
        private static System.Timers.Timer RestTimer = new System.Timers.Timer(1000);
        private static System.Timers.Timer DocRestTimer = new System.Timers.Timer(1000);
        /// <summary>
        /// Default 100 ms interval until another value is assigned.
        /// </summary>
        private static System.Timers.Timer PARATimeoutByCoach = new System.Timers.Timer();

        /// <summary>
        /// Plain bools without volatile, so cross-thread writes carry no visibility guarantee.
        /// </summary>
        public static bool StartGame = false;
        public static bool doct = false;

        //IVR
        /// <summary>
        /// IVR已经开始，收到UDP广播(status=1,play=true)
        /// </summary>
        public static bool wtIsMatchStart = false;
        /// <summary>
        /// 当前考试阶段是否是IVR EDITION模式
        /// </summary>
        public static bool IsIVR = false;
        /// <summary>
        /// 收到IVR UDP广播播报的比赛ID
        /// </summary>
        public static string wtMatchId = "";
        /// <summary>
        /// 收到的IVR 比赛状态
        /// </summary>
        public static string wtMatchStatus = "";
        /// <summary>
        /// 收到的IVR比赛场次
        /// </summary>
        public static string wtMat = "";
        /// <summary>
        /// 收到的IVR蓝方选手编号
        /// </summary>
        public static string homeCompetitorId = "";
        /// <summary>
        /// 收到的IVR红方选手编号
        /// </summary>
        public static string awayCompetitorId = "";
        /// <summary>
        /// wt实施的命中类型
        /// 5	脸部踢击
        /// 4	拳击脸部
        /// 3	躯干踢击
        /// 2	拳击躯干
        ///  1	位移旋转踢击
        /// </summary>
        public static int wtHitLevel = 0;
        /// <summary>
        /// 1-有效位置（脚上），2-无效位置（躯干） ， 3-无效位置（头部）
        /// </summary>
        public static int matchActionPosition = 1;
        /// <summary>
        /// IVR role and match-result strings all start empty and are filled from received data.
        /// </summary>
        public static string wtIVRRole = "";
        public static bool IsMatchIsOver = false;
        public static string matchStatus = "";
        public static string matchRoundDecision = "";
        public static string matchResultDecision = "";
        public static string matchResultWinner = "";
        /// <summary>
        /// IVR比赛第一个UDP广播收到的时间戳
        /// </summary>
        public static int wtPreMs = 0;
        /// <summary>
        /// IVR 比赛第二个UDP广播收到的时间戳
        /// </summary>
        public static int wtCurrentMs = 0;
        /// <summary>
        /// IVR比赛计分板蓝方选手拳击头部扣分后，BigData下，计分板蓝方选手的头部上的分数状态(1,2,3,4,5)
        /// </summary>
        public static string wtAdjustScoreboardBlueHead = "";//广播(C0,C1,C2,C3,C4)
        /// <summary>
        /// IVR比赛计分板蓝方选手拳击躯干扣分后，BigData下，计分板蓝方选手的躯干上的分数状态(1,2,3,4,5)
        /// </summary>
        public static string wtAdjustScoreboardBlueBody = "";
        /// <summary>
        /// IVR比赛计分板蓝方选手旋转、位移 踢击头部扣分后，BigData下，计分板蓝方选手的头部上的分数状态(1,2,3,4,5)
        /// </summary>
        public static string wtAdjustScoreboardBlueTHead = "";
        /// <summary>
        /// IVR比赛计分板蓝方选手旋转、位移 踢击躯干分后，BigData下，计分板蓝方选手的躯干上的分数状态(1,2,3,4,5)
        /// </summary>
        public static string wtAdjustScoreboardBlueTBody = "";
        /// <summary>
        /// IVR比赛计分板蓝方选手拳击世界扣分后，BigData下，计分板蓝方选手的拳击世界扣分上的分数状态(1,2,3,4,5)
        /// </summary>
        public static string wtAdjustScoreboardBluePunch = "";
        /// <summary>
        /// IVR比赛计分板红方选手拳击头部扣分后，BigData下，计分板红方选手的头部上的分数状态(1,2,3,4,5)
        /// </summary>
        public static string wtAdjustScoreboardRedHead = "";
        /// <summary>
        /// IVR比赛计分板红方选手拳击躯干扣分后，BigData下，计分板红方选手的躯干上的分数状态(1,2,3,4,5)
        /// </summary>
        public static string wtAdjustScoreboardRedBody = "";
        /// <summary>
        /// IVR比赛计分板红方选手旋转、位移 踢击头部扣分后，BigData下，计分板红方选手的头部上的分数状态(1,2,3,4,5)
        /// </summary>
        public static string wtAdjustScoreboardRedTHead = "";//广播(C0,C1,C2,C3,C4)
        /// <summary>
        /// IVR比赛计分板红方选手旋转、位移 踢击躯干扣分后，BigData下，计分板红方选手的躯干上的分数状态(1,2,3,4,5)
        /// </summary>
        public static string wtAdjustScoreboardRedTBody = "";
        /// <summary>
        /// IVR比赛计分板红方选手拳击世界扣分后，BigData下，计分板红方选手的拳击世界扣分上的分数状态(1,2,3,4,5)
        /// </summary>
        public static string wtAdjustScoreboardRedPunch = "";
        /// <summary>
        /// IVR比赛计分板蓝方选手扣分减少分数状态持续时间
        /// </summary>
        public static string wtAdjustScoreboardBlueGamJeom = "";
        /// <summary>
        /// IVR比赛计分板红方选手扣分减少分数状态持续时间
        /// </summary>
        public static string wtAdjustScoreboardRedGamJeom = "";

        /// <summary>
        /// IVR 回合最后一次蓝方选手的躯干APSM扣分状态
        /// </summary>
        public static string wtAdjustScoreboardBluePARATBody = "";
        /// <summary>
        /// IVR 回合最后一次蓝方选手的躯干SPSM扣分状态
        /// </summary>
        public static string wtAdjustScoreboardBluePARASBody = "";
        /// <summary>
        /// IVR回合最后一次红方选手的躯干APSM扣分状态
        /// </summary>
        public static string wtAdjustScoreboardRedPARATBody = "";
        /// <summary>
        /// IVR回合最后一次红方选手的躯干SPSM扣分状态
        /// </summary>
        public static string wtAdjustScoreboardRedPARASBody = "";

        /// <summary>
        /// 状态1处理接口
        /// </summary>
        public static List<WTUDPUrl> wtUDPUrlList = new List<WTUDPUrl>();

        /// <summary>
        /// 左边选手的足协缩写
        /// </summary>
        public static string wtBlueTVShortName = "";
        /// <summary>
        /// 左边选手的足协全称
        /// </summary>
        public static string wtBlueTVLongName = "";
        /// <summary>
        /// 左边选手的国旗
        /// </summary>
        public static string wtBlueFlag = "";
        /// <summary>
        /// 右边选手的足协缩写
        /// </summary>
        public static string wtRedTVShortName = "";
        /// <summary>
        /// 右边选手的足协全称
        /// </summary>
        public static string wtRedTVLongName = "";
        /// <summary>
        /// 右边选手的国旗
        /// </summary>
        public static string wtRedFlag = "";

        /// <summary>
        /// 比赛的获胜者，IVR广播
        /// </summary>
        public static string wtWinner = "";
        /// <summary>
        /// 赢的方法：RSC等
        /// </summary>
        public static string wtWinBy = "";
        /// <summary>
        /// Round scores are held in fixed fields for exactly three rounds per side, so a fourth
        /// round has no slot.
        /// </summary>
        public static int wtBlueRound1Score = 0;
        public static int wtRedRound1Score = 0;
        public static int wtBlueRound2Score = 0;
        public static int wtRedRound2Score = 0;
        public static int wtBlueRound3Score = 0;
        public static int wtRedRound3Score = 0;
        /// <summary>
        /// Round winners are strings that start empty, one per round.
        /// </summary>
        public static string wtRound1Winner = "";
        public static string wtRound2Winner = "";
        public static string wtRound3Winner = "";
        /// <summary>
        /// Flag string that starts empty.
        /// </summary>
        public static string wtUDPBroadcaseFlag = "";

        /// <summary>
        /// 本回合使用(状态1)
        /// C0身体(短踢） +2 
        /// C1头部（短踢）+3
        /// C2拳击 身体 +1
        /// C3拳击 头部 +2
        /// C6 拳击 世界冠军赛有
        /// C7-C17，C24  回旋踢或后踢，回旋踢 + 3 ,后踢 +2
        /// C18  技术犯规，-2
        /// </summary>
        public static int wtAthlete1RoundBodyKicks = 0;
        /// <summary>
        /// Athlete 1 counters for head kicks, punches, back kicks, spinning kicks and IVR totals;
        /// they also start at zero and need clearing between rounds.
        /// </summary>
        public static int wtAthlete1RoundHeadKicks = 0;
        public static int wtAthlete1RoundPunches = 0;
        public static int wtAthlete1RoundBackKicks = 0;
        public static int wtAthlete1RoundSpinningKicks = 0;
        public static int wtAthlete1RoundIVRTotal = 0;
        public static int wtAthlete1RoundIVRAcepted = 0;
        /// <summary>
        /// 本回合犯规次数，进入下一局之前需要清零
        /// </summary>
        public static int wtAthlete1RoundGamJeom = 0;
        /// <summary>
        /// Athlete 2 mirrors the athlete 1 counters one for one.
        /// </summary>
        public static int wtAthlete2RoundBodyKicks = 0;
        public static int wtAthlete2RoundHeadKicks = 0;
        public static int wtAthlete2RoundPunches = 0;
        public static int wtAthlete2RoundBackKicks = 0;
        public static int wtAthlete2RoundSpinningKicks = 0;
        public static int wtAthlete2RoundIVRTotal = 0;
        public static int wtAthlete2RoundIVRAcepted = 0;
        /// <summary>
        /// 本回合犯规次数，进入下一局之前需要清零
        /// </summary>
        public static int wtAthlete2RoundGamJeom = 0;
        /// <summary>
        /// Superiority, tie and round-winner results for the current round.
        /// </summary>
        public static int wtSuperiority = 0;
        public static bool wtIsTie = false;
        public static string wtRoundWinner = "";

        /// <summary>
        /// Starts false.
        /// </summary>
        public static bool isChangedFromScoreBoard = false;

        /// <summary>
        /// Message-handling flags, not volatile.
        /// </summary>
        public static bool bl_handleMessage = false;
        public static bool bl_getMessage = false;
        public static bool bl_readTechPoint = false;
        /// <summary>
        /// Plain objects usable as monitor targets with lock; because they are static, every thread
        /// locking one shares the same monitor.
        /// </summary>
        public static object _isReceiverConnect = new object();
        public static object _lockIsMatching = new object();
        public static object _kyeshiStatus = new object();
        public static object _lock_bAcceptAtMatching = new object();
        /// <summary>
        /// Lock target associated with awarding points, alongside the IsGivePoint flag.
        /// </summary>
        public static object _isGivePoint = new object();//给分锁定

        #region 过渡对象
        /// <summary>
        /// volatile covers only the reference: swapping in a new context is seen by all threads,
        /// but field changes inside the object get no such guarantee.
        /// </summary>
        public static volatile MatchProcessContext matchProcessContext = new MatchProcessContext();
        #endregion

        /// <summary>
        /// Start flags for aTimer and DocTimer, volatile so timer threads and the UI see the same
        /// value.
        /// </summary>
        public static volatile bool IsaTimerStart = false;
        public static volatile bool DocTimerStart = false;

        /// <summary>
        /// Start flag for millTimer.
        /// </summary>
        public static volatile bool IsMillTimerStart = false;

        //比赛过程 -------------------
        #region 比赛过程
        /// <summary>
        /// 是否有中间状态选手被判输的情况
        /// </summary>
        public static volatile bool IsTimeout = false;
        /// <summary>
        /// 强制弃权（不合规）
        /// </summary>
        public static volatile bool IsResttime = false;
        /// <summary>
        /// 是否包含KYESHI重启状态（平手）
        /// </summary>
        public static volatile bool IsKyeshi = false;
        /// <summary>
        /// 是否触发了COACH，有的颜色选手触发了COACH，直接判输了
        /// </summary>
        public static volatile bool IsTimeoutByCoach = false;
        /// <summary>
        /// Volatile flags for point-giving and rest-timer state shared across threads.
        /// </summary>
        public static volatile bool IsGivePoint = false;
        public static volatile bool IsRestTimerStart = false;
        /// <summary>
        /// Para-class body and technical scores for each side, all starting at zero.
        /// </summary>
        public static int PARABlueBodyScore = 0;
        public static int PARABlue2TechScore = 0;
        public static int PARABlue1TechScore = 0;
        public static int PARARedBodyScore = 0;
        public static int PARARed2TechScore = 0;
        public static int PARARed1TechScore = 0;
        #endregion
        /// <summary>
        /// Private countdown value for the rest phase, starting at zero.
        /// </summary>
        private static int RestDownCount = 0;

        #region 网络状态
        /// <summary>
        /// Network-state flags, volatile for cross-thread visibility.
        /// </summary>
        public static volatile bool IsLauncherOffLine = false;
        public static volatile bool IsConnectEquIng = false;
        #endregion

        /// <summary>
        /// Starts false.
        /// </summary>
        public static bool isMainInterfaceKyeShiStart = false;

        /// <summary>
        /// Mirrors the Win32 DEV_BROADCAST_HDR header: three 32-bit fields, and C# structs default
        /// to sequential layout, so field order must match the native order.
        /// </summary>
        private struct DEV_BROADCAST_HDR
        {
            /// <summary>
            /// Size of the whole structure in bytes.
            /// </summary>
            public UInt32 dbch_size;
            /// <summary>
            /// Device-type code telling which broadcast structure follows the header.
            /// </summary>
            public UInt32 dbch_devicetype;
            /// <summary>
            /// Reserved field.
            /// </summary>
            public UInt32 dbch_reserved;
        }

        /// <summary>
        /// Holds only the three fixed 32-bit fields of a port broadcast; the variable-length port
        /// name that follows in the native layout is not part of this struct.
        /// </summary>
        protected struct DEV_BROADCAST_PORT_Fixed
        {
            /// <summary>
            /// Byte size of the complete native structure, including any name data after these
            /// fields.
            /// </summary>
            public uint dbcp_size;
            public uint dbcp_devicetype;
            public uint dbcp_reserved;
        }

        /// <summary>
        /// Parameterless, void-returning delegate type.
        /// </summary>
        private delegate void Reaction();

        /// <summary>
        /// Another parameterless void delegate type.
        /// </summary>
        private delegate void TimerDispatcherDelegate();
    }
}
