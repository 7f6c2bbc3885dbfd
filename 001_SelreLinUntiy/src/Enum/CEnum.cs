namespace SelreLin.Untiy.Enum
{
    public enum KyeshiStateEnum
    {
        /// <summary>
        /// Zero is the default, so a new or reset field reads as NotKyeshi.
        /// </summary>
        NotKyeshi = 0,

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
        Detected = 2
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
        End = 3
    }

    /// <summary>
    /// 是否允许接收比赛数据
    /// </summary>
    public enum ReceiveMatchDataEnum {
        /// <summary>
        /// Zero means allowed, so incoming data is accepted unless NotAllow is set explicitly.
        /// </summary>
        Allow = 0,
        NotAllow = 1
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
