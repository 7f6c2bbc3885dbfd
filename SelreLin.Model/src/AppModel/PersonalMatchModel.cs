namespace SelreLin.Model.AppModel
{
    /// <summary>
    /// Result row for one individual match; the start and end times are strings, unlike the
    /// DateTime values in NewGameConfig.
    /// </summary>
    public class PersonalMatchModel
    {
        /// <summary>
        /// 比赛编号
        /// </summary>
        public string MatchNumber { get; set; }
        /// <summary>
        /// 比赛开始时间
        /// </summary>
        public string MatchStartTime { get; set; }
        /// <summary>
        /// 比赛结束时间
        /// </summary>
        public string MatchEndTime { get; set; }

        /// <summary>
        /// 阶段
        /// </summary>
        public string d_Phase { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        public string Gender { get; set; }
        /// <summary>
        /// 赛事
        /// </summary>
        public string d_Contest { get; set; }
        /// <summary>
        /// 量级
        /// </summary>
        public string d_Weight { get; set; }
        
        /// <summary>
        /// 蓝方ID
        /// </summary>
        public string BlueAthleteID { get; set; }
        /// <summary>
        /// 蓝方名称
        /// </summary>
        public string BlueAthleteName { get; set; }
        /// <summary>
        /// 蓝方国家
        /// </summary>
        public string BlueAthleteFlag { get; set; }
        /// <summary>
        /// 红方ID
        /// </summary>
        public string RedAthleteID { get; set; }
        /// <summary>
        /// 红方名称
        /// </summary>
        public string RedAthleteName { get; set; }
        /// <summary>
        /// 红方国家
        /// </summary>
        public string RedAthleteFlag { get; set; }
        /// <summary>
        /// 蓝方总分
        /// </summary>
        public int BlueAthleteFinalScore { get; set; }
        /// <summary>
        /// 红方总分
        /// </summary>
        public int RedAthleteFinalScore { get; set; }
        /// <summary>
        /// 胜利选手ID
        /// </summary>
        public string MatchWinner { get; set; }
        /// <summary>
        /// 获胜方式（KO PTG等）
        /// </summary>
        public int d_MatchWinBy { get; set; }
        /// <summary>
        /// 赛事名称
        /// </summary>
        public string d_MatchName { get; set; }

        /// <summary>
        /// Text form of the penalty limit for display.
        /// </summary>
        public string MaxGamJeomLable { get; set; }

        /// <summary>
        /// 比赛赛事
        /// </summary>
        public string Competitions { get; set; }

    }
}
