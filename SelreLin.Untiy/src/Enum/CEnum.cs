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
        NotTimeOut = 1,

        /// <summary>
        /// 暂停时设 LontTimeTimeout，继续比赛时设 InTimeout；设备重连时读 TimeOut，接收器上线时读 NoOperate。
        /// </summary>
        LontTimeTimeout = TimeOut,
        InTimeout = NotTimeOut,
        NoOperate = NotTimeOut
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
        PtfPointWin = 4,

        /// <summary>
        /// 判罚规则(PointWinning/GameWinning…RulesJudging)所设与主窗口、结果窗口所读的其他写法
        /// </summary>
        ATTENTION = Ordinary,
        NormalRoundEnd = Ordinary,
        DIFFERENTIAL = DifferenceWin,
        DifferentialTimeout = DifferenceWin,
        ACTION_PUNCH_DIFFERENTIAL = DifferenceWin,
        继续_Diffrential = DifferenceWin,
        RoundWinbyDiffScores = DifferenceWin,
        最高点승 = DifferenceWin,
        Time = DifferenceWin,
        Sup = AdvantageWin,
        GoldenMatch = GoldPointWin,
        RoundWinByGoldenScores = GoldPointWin,
        黄金得点승 = GoldPointWin,
        Score = PtfPointWin,

        /// <summary>
        /// 金分回合计时结束后待自动判定
        /// </summary>
        AutomaticDecision = 5,
        AutomaticDecisionContext = AutomaticDecision,
        승리 = AutomaticDecision,

        /// <summary>
        /// 犯规(扣分)达上限获胜
        /// </summary>
        RoundWinByPunitive = 6,
        沦点승 = RoundWinByPunitive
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
        NotReceiverOnline = 1,

        OnLine = IsReceiverOnline,
        OffLine = NotReceiverOnline,
        NoConnect = NotReceiverOnline,
        UnConnect = NotReceiverOnline,
        ReceiverOnlineState_No = NotReceiverOnline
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
        Default = 4,

        /// <summary>
        /// 主窗口的录像申请按钮所设与记分窗口、主窗口所读的其他写法
        /// </summary>
        BluePoint = Blue,
        录像_Blue = Blue,
        RedPoint = Red,
        录像_Red = Red,
        RefereePoint = Referee,
        Video_Referee = Referee,
        Indexes = TechnicalReview,
        观点分 = Default,
        FiveAddScore = Default,

        AutomaticAdjudication = 5,
        Second = 6,
        WinDecideButton = 7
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
        UnConnect = 1,

        Connect = IsConnect
    }


    /// <summary>
    /// 接收器是否断开重连
    /// </summary>
    public enum ReconnectStateEnum
    {
        IsConnect = 0,
        UnConnect = 1,

        /// <summary>
        /// 握手成功设 OutMatch；重连线程重新匹配时设 InMatch
        /// </summary>
        OutMatch = IsConnect,
        InMatch = UnConnect,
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

    /// <summary>
    /// 记分牌技术分名称（按名称使用：ToString）
    /// </summary>
    public enum ScoreBoardEnum
    {
        Red,
        RedHeadTech
    }

    /// <summary>
    /// 加减分（按名称使用：ToString）
    /// </summary>
    public enum AddReduceCutPointsEnum
    {
        Remove
    }

    /// <summary>
    /// 比赛日志事件名：名称即 PssContext 常量的值（按名称使用：ToString）
    /// </summary>
    public enum SetPoint
    {
        RED_HEAD_TECH_POINT,
        KYE_SHI,
        RESUME
    }

}
