using System;

namespace SelreLin.Model.DataContext
{
    /// <summary>
    /// 该项目所使用的比分结果存储器 用于将数据传递至服务器
    /// </summary>
    public struct MatchResult
    {
        /// <summary>
        /// 当场比赛开始时间
        /// </summary>
        public DateTime StartTime { get; set; }
        /// <summary>
        /// 当场比赛结束时间
        /// </summary>
        public DateTime EndTime { get; set; }
        /// <summary>
        /// 比赛的场次 - 字符串类型
        /// </summary>
        public string MatchNumber { get; set; }
        /// <summary>
        /// 比赛阶段  资格赛or决赛
        /// </summary>
        public string Phase { get; set; }
        /// <summary>
        /// 比赛类别 如61-67作组男子或者61-70作组女子
        /// </summary>
        public string Contest { get; set; }
        /// <summary>
        /// 比赛性别
        /// </summary>
        public string Gender { get; set; }
        /// <summary>
        /// 体重信息
        /// </summary>
        public string Weight { get; set; }
        /// <summary>
        /// 蓝方选手的名字
        /// </summary>
        public string BlueAthleteName { get; set; }
        /// <summary>
        /// 蓝方的选手号码 如20150327231432657
        /// </summary>
        public string BlueAthleteWTFID { get; set; }
        /// <summary>
        /// 蓝方的最终得分
        /// </summary>
        public string BlueFinalScore { get; set; }
        /// <summary>
        /// 蓝方录像配额（大本营要求？可有可无 后期用于回放系统）
        /// </summary>
        public string BlueAthleteVideoQuota { get; set; }
        /// <summary>
        /// 红方选手的名字
        /// </summary>
        public string RedAthleteName { get; set; }
        /// <summary>
        /// 红方的选手号码 如20150327231432657
        /// </summary>
        public string RedAthleteWTFID { get; set; }
        /// <summary>
        /// 红方的最终得分
        /// </summary>
        public string RedFinalScore { get; set; }
        /// <summary>
        /// 红方录像配额（大本营要求？可有可无 后期用于回放系统））
        /// </summary>
        public string RedAthleteVideoQuota { get; set; }
        /// <summary>
        /// 用于表示该场胜者方 蓝红枚举值
        /// </summary>
        public string MatchWinner { get; set; }
        /// <summary>
        /// 获胜的方式  KP黄牌 KW红牌 PF点数 PTG严重犯规 RSC诊断失明 目前暂无值
        /// </summary>
        public string MatchWinBy { get; set; }
        /// <summary>
        /// 比赛获胜者名字
        /// </summary>
        public string MatchWinnerName { get; set; }
        /// <summary>
        /// 比赛获胜者国旗
        /// </summary>
        public string MatchWinnerFlagAbbr { get; set; }
        /// <summary>
        /// 比赛获胜者ID
        /// </summary>
        public string MatchWinnerId { get; set; }
        /// <summary>
        /// 最大警告分 可有可无
        /// </summary>
        public string MaxGamJeom { get; set; }
        /// <summary>
        /// 腹部 可有可无
        /// </summary>
        public string BodyLevel { get; set; }
        /// <summary>
        /// 头部 可有可无
        /// </summary>
        public string HeadLevel { get; set; }
        /// <summary>
        /// 拳击 可有可无
        /// </summary>
        public string PunchHitLevel { get; set; }
        /// <summary>
        /// 拳套分 可有可无
        /// </summary>
        public string BHScore { get; set; }
        public int match_or_practise { get; set; }
        public int Organization_id { get; set; }

        /// <summary>
        /// These members duplicate several string fields above as typed or alternate names.
        /// ToString writes only the earlier set.
        /// </summary>
        public string BlueAthleteFlag { get; set; }
        public string RedAthleteFlag { get; set; }
        public string RedAthleteID { get; set; }
        public string BlueAthleteID { get; set; }
        public string MatchStartTime { get; set; }
        public string MatchEndTime { get; set; }
        public string MatchWinnerColor { get; set; }
        public int BlueAthleteFinalScore { get; set; }
        public int BlueVideoQuota { get; set; }
        public int RedAthleteFinalScore { get; set; }
        public int RedVideoQuota { get; set; }

        /// <summary>
        /// Comma-joined record in a fixed field order. Any field that contains a comma shifts the
        /// columns after it. Null strings become empty. DateTime values use the current culture's
        /// format.
        /// </summary>
        public override string ToString()
        {
            return StartTime + "," + EndTime + "," + MatchNumber + "," + Phase + "," + Contest + "," + Gender + "," + Weight + "," + BlueAthleteName + "," + BlueAthleteWTFID + "," + BlueAthleteVideoQuota + "," + RedAthleteName + "," + RedAthleteWTFID + "," + RedAthleteVideoQuota + "," + MatchWinner + "," + MatchWinBy + "," + BlueFinalScore + "," + RedFinalScore + "," + match_or_practise;
        }
    }
}
