/*
 * Collects the constants and enums shared by the scoring program: frame layout numbers and command
 * bytes for the device protocol, codes for devices, teams, matches, timers, languages and log
 * events, and three helpers that return fixed or sliced byte arrays. Many enums give several names
 * to one value, so comparisons treat those aliases as the same member. A switch cannot list two
 * aliases of one value as separate cases. Enum.ToString on such a value may return any of its
 * names, so code that works by name should parse names rather than print values.
 */
using System;
using System.Collections.Generic;

namespace SelreLin.Untiy.Enum
{
    public class PssEnum
    {

        public const byte FirstFramehead = 0x5A;
        public const byte SecondFramehead = 0x55;
        public const int ThreadSleepMill = 20;
        public const string FrameMessage = "a54106014655";
        public const string ResponseMessage = "5a4106014655";
        public const string FrameHead = "5a";
        /// <summary>
        /// With a 22-byte frame, index 21 is its last byte, and the 21 bytes before it are the
        /// frame without that byte.
        /// </summary>
        public const int FrameLength = 22;
        public const int BCCByte = 21;
        public const int CmdLoacl = 8;
        public const int JudgeCmdLocal = 9;
        public const int FrameLengthWithoBcc = 21;
        public const int OnlineDataLength = 37;


        /// <summary>
        /// 脚部裁判间隔 单位s
        /// </summary>
        public const int Judge_time_interval = 1;

        /// <summary>
        /// 脚部裁判有效次数
        /// </summary>
        public const int JudgeEffictiveCount = 2;

        public const int Eleccoe = 10;

        /// <summary>
        /// These four numbers are the same as TimeType.ATIMER through TimeType.RESTTIMER, so
        /// casting between int and TimeType keeps them matched.
        /// </summary>
        public const int ATIMER = 1;
        public const int MILLTIMER = 2;
        public const int KYESHITIMER = 3;
        public const int RESTTIMER = 4;

        /// <summary>
        /// 犯规次数
        /// </summary>

        public const int GAMJEOMCOUNT = 10;

        public const int OVR_TIMEOUT = 3000;

        /// <summary>
        /// 设备类型
        /// </summary>
        public enum DeviceType
        {
            /// <summary>
            /// 蓝方护身
            /// </summary>
            BLUEBODY = 1,
            /// <summary>
            /// 蓝方护头
            /// </summary>
            BLUEHEAD = 2,
            /// <summary>
            /// 红方护身
            /// </summary>
            REDBODY = 3,
            /// <summary>
            /// 红方护头
            /// </summary>
            REDHEAD = 4,
            JUDGE1 = 5,
            JUDGE2 = 6,
            JUDGE3 = 7,

            BLUEPUNCH = 8,
            REDPUNCH = 9,

            /// <summary>
            /// 无传感器数据（ScoreContent 未设 DeviceType 时的默认值）
            /// </summary>
            NONE = 0,
            /// <summary>
            /// Zero is default(DeviceType), so a DeviceType field never assigned reads as NONE,
            /// which Mock also names.
            /// </summary>
            Mock = NONE,

            /// <summary>
            /// 同一护具的其他写法：传感器(MatchPortPara.KickHits/.PunchHits)、模拟器(HardwareSimulatorWindow)
            /// 存入的与裁判确认(MatchPortPara.TechScoreConfirm、HardwareSimulatorWindow.TechPointConfirm)比对的须是同一个值。
            /// 传感器得分行记被击中的对方护具(蓝方列表存 RedBody/RedHead)，MatchPortPara.TechScoreConfirm 在同一列表比对 SENSOR_BLUE_*_SCORE。
            /// </summary>
            BlueBody = BLUEBODY,
            TYPE_BLUE_BODY = BLUEBODY,
            SENSOR_RED_BODY_SCORE = BLUEBODY,
            Body = BLUEBODY,
            BlueHead = BLUEHEAD,
            TYPE_BLUE_HEAD = BLUEHEAD,
            SENSOR_RED_HEAD_SCORE = BLUEHEAD,
            Chest = BLUEHEAD,
            /// <summary>
            /// Blue and Red name the punch devices (8 and 9), not the body protectors; unlike the
            /// body and head SENSOR_ names, the punch SENSOR_ names keep their own color.
            /// </summary>
            Blue = BLUEPUNCH,
            TYPE_BLUE_PUNCH = BLUEPUNCH,
            SENSOR_BLUE_PUNCH_SCORE = BLUEPUNCH,
            Vest = BLUEPUNCH,
            RedBody = REDBODY,
            TYPE_RED_BODY = REDBODY,
            SENSOR_BLUE_BODY_SCORE = REDBODY,
            RedHead = REDHEAD,
            TYPE_RED_HEAD = REDHEAD,
            SENSOR_BLUE_HEAD_SCORE = REDHEAD,
            Red = REDPUNCH,
            DEVICE = REDPUNCH,
            SENSOR_RED_PUNCH_SCORE = REDPUNCH,
            Belt = REDPUNCH
        }

        /// <summary>
        /// 队伍状态
        /// </summary>
        public enum TeamType
        {
            /// <summary>
            /// 正常
            /// </summary>
            Normal = 1,
            /// <summary>
            /// 分成两队
            /// </summary>
            Divided = 2,

            /// <summary>
            /// Default is 0, the value an unassigned TeamType holds.
            /// </summary>
            Default = 0
        }
        /// <summary>
        /// 设备状态
        /// </summary>
        public enum DeviceLineStatus
        {
            /// <summary>
            /// DEFAULT (0) is what an unassigned status holds, distinct from both ONLINE and
            /// OFFLINE.
            /// </summary>
            DEFAULT = 0,
            ONLINE = 1,
            OFFLINE = 2
        }
        /// <summary>
        /// 通信协议
        /// </summary>
        public enum CMD
        {
            /// <summary>
            /// Members are listed out of numeric order; SelectSerialPort shares its value 0x41 with
            /// the first byte that GetPortReturnCode returns.
            /// </summary>
            ConnectDev = 0x23,
            Sensors = 0x21,
            PunchHit = 0x26,
            Judge = 0x11,
            SelectSerialPort = 0x41,
            EleTest = 0x22,
            Online = 0x43,
            LauncherStatus = 0x25,
            DevStatus = 0x24,
            HeartBeat = 0x51,
        }

        public enum JudgeCMD
        {
            LeftBottom = 0x5,
            LeftCenter = 0x6,
            LeftTop = 0x7,
            RightBottom = 0x1,
            RightCenter = 0x2,
            RightTop = 0x3,
            /// <summary>
            /// LeftTech equals LeftTop (0x7) and RightTech equals RightTop (0x3), so a switch can
            /// use only one name of each pair as a case label.
            /// </summary>
            LeftTech = 0x7,
            RightTech = 0x3,
            Top1 = 0x8,
            Top2 = 0x04,
        }

        public enum JudgePushType
        {
            /// <summary>
            /// Left codes use high nibble 2 and right codes high nibble 1, with low nibble 1, 2 and
            /// 3 for bottom, center and top; for example RC is 0x12.
            /// </summary>
            LB = 0x21,
            LC = 0x22,
            LT = 0x23,
            RB = 0x11,
            RC = 0x12,
            RT = 0x13

        }

        public enum JudgeType
        {
            DEFAULT = 0,
            RED = 1,
            BLUE = 2
        }



        /// <summary>
        /// 标识
        /// </summary>

        public class SignByte
        {
            /// <summary>
            /// SensorsSign and JudgeSign are the separate bits 0x01 and 0x02, so OR-ing them
            /// together loses neither.
            /// </summary>
            public const byte SensorsSign = 0x01;
            public const byte JudgeSign = 0x02;
            /// <summary>
            /// 标识OR运算第一位
            /// </summary>
            public const int CMDLocal = 1;
            /// <summary>
            /// 标识OR运算段位 踢技
            /// </summary>
            public const int HitLevelMark = 8;

            public const int RfidFlag = 9;

            /// <summary>
            /// 标识OR运算信号强弱
            /// </summary>
            public const int InterfaceStatusWithEle = 10;

            public const int ZeroHitLevel = 0;
        }

        /// <summary>
        /// Besides MATCH_TIME there are only two values: End (1), also named MatchEnd and Finish,
        /// and GetReady (0), also named Ready.
        /// </summary>
        public enum MatchStatus
        {
            End = 0x1,
            GetReady = 0x00,

            /// <summary>
            /// 存入数据库的状态：0 未开始，其他为已结束
            /// </summary>
            MatchEnd = End,
            Finish = End,
            Ready = GetReady,

            /// <summary>
            /// 与 MainWindow.matchStatus 的字符串比较（按名称使用）
            /// </summary>
            MATCH_TIME = 2
        }

        /// <summary>
        ///  比赛日志
        /// </summary>
        public enum MatchLogReadLevel
        {
            /// <summary>
            /// 完整日志
            /// </summary>
            All = 0,

            /// <summary>
            /// 写入卡号的日志
            /// </summary>
            WriteWithRfid = 1,
        }

        /// <summary>
        /// 视频检视剩余次数
        /// </summary>
        public enum VideoQuota
        {
            /// <summary>
            /// NONE, None, Init, ALL and NoBody all equal 0, so a freshly created VideoQuota
            /// already reads as that state.
            /// </summary>
            NONE = 0,
            BLUE = 1,
            RED = 2,

            Blue = BLUE,
            Red = RED,

            /// <summary>
            /// 非录像申请（记分按钮打开）：双方加减分按钮都可用
            /// </summary>
            None = NONE,
            Init = NONE,
            ALL = NONE,
            NoBody = NONE
        }

        /// <summary>
        /// DOCS, IVRKYESHITIMER and PARATIMEOUTBYCOACH have no explicit value and take 5, 6 and 7
        /// after RESTTIMER = 4; inserting a member between RESTTIMER and DOCS would shift those
        /// numbers.
        /// </summary>
        public enum TimeType
        {
            NONE = 0,
            ATIMER = 1,
            MILLTIMER = 2,
            KYESHITIMER = 3,
            RESTTIMER = 4,

            /// <summary>
            /// 医疗暂停
            /// </summary>
            DOCS,
            /// <summary>
            /// 选手叫暂停
            /// </summary>
            IVRKYESHITIMER,

            /// <summary>
            /// 教练申请暂停
            /// </summary>
            PARATIMEOUTBYCOACH,

            /// <summary>
            /// MainWindow.TimerStatus 的八种情况，各启动一个计时器（NONE 全部停止）
            /// </summary>
            比赛计时器 = ATIMER,
            最近十秒动态计时App正式按一秒一调 = MILLTIMER,
            暂停即受伤KyeShi调用 = KYESHITIMER,
            局间休息计时器 = RESTTIMER,
            最近五秒时间静态暂停动作 = NONE,
            比赛超时较准 = DOCS,
            检录页面开启Timer = IVRKYESHITIMER,
            教练员暂停挑战 = PARATIMEOUTBYCOACH,

            /// <summary>
            /// TimerStatus 的调用方所传的名称
            /// </summary>
            GAP = ATIMER,
            計秒 = ATIMER,
            Time = MILLTIMER,
            Standard = MILLTIMER,
            IsKyeshi = KYESHITIMER,
            REST = RESTTIMER,
            回合局间休息_WT = RESTTIMER,
            Doctor = DOCS,
            KyeShiTime = IVRKYESHITIMER,
            TimeOutClockTime = PARATIMEOUTBYCOACH,
            /// <summary>
            /// Every name from START down to 匯 equals NONE (0), so a TimeType of 0 means the same
            /// whichever of these names set it.
            /// </summary>
            START = NONE,
            None = NONE,
            NoTime = NONE,
            End = NONE,
            GameOver = NONE,
            CycleStop = NONE,
            Round = NONE,
            Stop = NONE,
            匯 = NONE
        }
        public enum LanguageType
        {
            ZH = 1,
            EN = 2,
            KO = 3,
            /// <summary>
            /// KoreaLanguage is another name for KO (3); RU and ES continue at 4 and 5.
            /// </summary>
            KoreaLanguage = KO,
            RU = 4,
            ES = 5
        }

        /// <summary>
        /// 犯规：传给 Blue/RedAddPointButtonPQ 的数目，双重犯规记 2
        /// </summary>
        public enum GamJeom
        {
            /// <summary>
            /// DubGamJeom is the only member; any other count cast to GamJeom is a valid but
            /// unnamed value.
            /// </summary>
            DubGamJeom = 2
        }

        /// <summary>
        /// 比赛日志事件名：名称即 PssContext 常量的值（按名称使用：ToString）
        /// </summary>
        public enum LogMatchEvent
        {
            /// <summary>
            /// Members take 0 to 3 in declared order; because the name is what gets logged,
            /// renaming a member changes the recorded event text.
            /// </summary>
            RED_PUNCH_HIT,
            BLUE_JUDGE_PUNCH,
            BLUE_JUDGE_TOPOINTS,
            BLUE_PUNCH_POINT
        }

        /// <summary>
        /// 端口返回
        /// </summary>
        /// <returns></returns>
        public static byte[] GetPortReturnCode()
        {
            // A new array is built on every call, so a caller may change the returned bytes
            // without affecting later calls.
            return new byte[] { 0x41, 0x06, 0x01 };
        }

        public static byte[] GetSNNumber(List<byte> ls)
        {
            // Copies elements 4 to 7 in order; ls needs at least 8 entries, or the indexer throws
            // ArgumentOutOfRangeException.
            return new byte[] { ls[4], ls[5], ls[6], ls[7] };
        }

        /// <summary>
        /// 获取rfid
        /// </summary>
        /// <param name="ls"></param>
        /// <returns></returns>
        public static byte[] GetRfid(List<byte> ls)
        {
            // Copies elements 11 to 14; ls must hold at least 15 bytes, or the indexer throws
            // ArgumentOutOfRangeException.
            return new byte[] { ls[11], ls[12], ls[13], ls[14] };
        }





    }
}
