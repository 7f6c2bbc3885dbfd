namespace SelreLin.Untiy.Enum
{
    public enum KyeshiStateEnum
    {
        /// <summary>
        /// Zero is the default, so a new or reset field reads as NotKyeshi.
        /// </summary>
        NotKyeshi = 0,
        NoCutKyeshi = NotKyeshi,

        /// <summary>
        /// 到时了
        /// </summary>
        IsKyeshi = 1
    }

    /// <summary>
    /// 是否超时
    /// </summary>
    public enum TimeoutEnum
    {
        /// <summary>
        /// Here zero means timed out, so an uninitialised field reads as TimeOut.
        /// </summary>
        TimeOut = 0,
        NotTimeOut = 1
    }

    /// <summary>
    /// 休息状态枚举
    /// </summary>
    public enum RestStateEnum
    {
        NotRestState = 0,
        IsRestState = 1
    }

    /// <summary>
    /// 设备状态检测枚举
    /// </summary>
    public enum TestStateEnum
    {
        Undetected = 0,
        Detecting = 1,
        Detected = 2,

        /// <summary>
        /// 非测试状态：EquCheckWindow 关闭时设 Normal；帧分发在 Invalid 时计分。
        /// </summary>
        Normal = Undetected,
        Invalid = Undetected,

        /// <summary>
        /// 测试护具中：EquCheckWindow 打开时设 DeviceTest；帧分发在 Effective 时交给测试界面，
        /// ProtocolResolve 在 MatchPlay 时让 0x21/0x11 帧入队（与分发处“非测试状态下报警”对应）。
        /// </summary>
        DeviceTest = Detecting,
        Effective = Detecting,
        MatchPlay = Detecting
    }

    public enum SentenceStateEnum
    {
        Ordinary = 0,
        DifferenceWin = 1,
        AdvantageWin = 2,
        GoldPointWin = 3,
        PtfPointWin = 4
    }

    /// <summary>
    /// 比赛状态枚举
    /// </summary>
    public enum MatchStateEnum
    {
        /// <summary>
        /// Initial is the zero default for a new match.
        /// </summary>
        Initial = 0,
        Matching = 1,
        TimeOut = 2,
        End = 3,

        /// <summary>
        /// 计时中：回合开始设 MatchConduct，暂停后继续设 MatchNormalTime；
        /// 接收器离线/上线与设备断开时读 OpenMatch / 計時計數中。
        /// </summary>
        MatchConduct = Matching,
        MatchNormalTime = Matching,
        OpenMatch = Matching,
        計時計數中 = Matching,

        /// <summary>
        /// 暂停（超时）
        /// </summary>
        MatchTimeoutTime = TimeOut,

        /// <summary>
        /// 回合结束待确认结果：两块副屏在此状态下不显示设备状态
        /// </summary>
        MatchPause = 4,
        Pause = MatchPause,
        EndingRoundResults = MatchPause,
        待机准备 = MatchPause,

        MATCH_STATUS_REST = 5,
        Started = 6,
        Stop = 7,
        determineWinner = 8
    }

    /// <summary>
    /// 是否允许接收比赛数据
    /// </summary>
    public enum ReceiveMatchDataEnum {
        /// <summary>
        /// Zero means allowed, so incoming data is accepted unless NotAllow is set explicitly.
        /// </summary>
        Allow = 0,
        NotAllow = 1,

        /// <summary>
        /// 计时中接收数据：TimerStatus 在比赛计时器两种情况下设 BeAcceptData（同时 IsHandleDeviceData=true），
        /// 帧分发在 UnReceive 时计分，ProtocolResolve 在 IsNotAcquisition 时让击打帧入队。
        /// </summary>
        BeAcceptData = Allow,
        RECEIVE_DATA = Allow,
        UnReceive = Allow,
        IsNotAcquisition = Allow,

        BeNotAcceptData = NotAllow,
        StopMatch = NotAllow,
        NOCHANGE_SCROE_AND_TIME = NotAllow,

        RECEIVE_DATA_RADIO = 2,
        Round_END = 3,
        NextRound = 4,
        IntervalEnd = 5,
        Null = 6,
        matchStarted = 7,
        PointScoreWindow = 8
    }

    /// <summary>
    /// 接收器是否上线
    /// </summary>
    public enum ReceiverOnlineStateEnum
    {
        /// <summary>
        /// Zero means online, so an unset value reads as online.
        /// </summary>
        IsReceiverOnline = 0,
        NotReceiverOnline = 1
    }

    /// <summary>
    /// 记分方式
    /// </summary>
    public enum ChangeScoresEnum
    {
        Blue = 0,
        Red = 1,
        Referee = 2,
        TechnicalReview = 3,
        /// <summary>
        /// Default is 4, not zero, so an unset field reads as Blue.
        /// </summary>
        Default = 4
    }

    /// <summary>
    /// 接收器是否连接成功
    /// </summary>
    public enum ReceiverStateEnum
    {
        /// <summary>
        /// Zero means connected, so an unset value reads as connected.
        /// </summary>
        IsConnect = 0,
        UnConnect = 1
    }


    /// <summary>
    /// 接收器是否断开重连
    /// </summary>
    public enum ReconnectStateEnum
    {
        IsConnect = 0,
        UnConnect = 1,
    }

    /// <summary>
    /// 比赛日志LEVEL
    /// </summary>
    public enum MatchLogWriteLevel
    {
        /// <summary>
        /// 详细
        /// </summary>
        All = 0,

        /// <summary>
        /// 标准
        /// </summary>
        WriteWithRfid=1
    }

}
