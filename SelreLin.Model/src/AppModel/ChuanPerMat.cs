/*
 * Carries one match's setup entirely as strings: match number, phase, gender, contest and weight,
 * blue and red athlete ID, name and flag, body, head and punch levels, video quotas, maximum
 * penalties and a score difference. Every duration is split into a minutes string and a seconds
 * string, such as roundTimeMinutes and roundTimeSeconds, so a reader must combine both halves; a
 * round of 2 minutes is "2" and "0".
 */
namespace SelreLin.Model.AppModel
{
    public class ChuanPerMat
    {
        public string MatchNumber { get; set; }//比赛场次
        public string d_Phase { get; set; }//第几轮
        public string Gender { get; set; }//性别
        public string Competitions { get; set; }//知道什么比赛
        public string d_Contest { get; set; }//什么比赛
        public string d_Weight { get; set; }//体重
        public string BlueAthleteID { get; set; }//蓝方运动员
        public string BlueAthleteName { get; set; }
        public string BlueAthleteFlag { get; set; }
        public string RedAthleteID { get; set; }//红方运动员
        public string RedAthleteName { get; set; }
        public string RedAthleteFlag { get; set; }
        /// <summary>
        /// Levels are kept as text here, unlike the integer levels in Category.
        /// </summary>
        public string bodyLevel { get; set; }//腹部得分等级
        public string headLevel { get; set; }//头部得分等级
        public string punchHitLevel { get; set; }//拳击得分等级
        public string blueAthleteVideoQuota { get; set; }//蓝方录像配额
        public string redAthleteVideoQuota { get; set; }//红方录像配额
        public string MaxGamJeomLable { get; set; }//最大抠分
        public string goldenPointTimeMinutes { get; set; }//黄金分时长分
        public string goldenPointTimeSeconds { get; set; }//黄金分时长秒
        public string kyeShiTimeMinutes { get; set; }//开始时间分
        public string kyeShiTimeSeconds { get; set; }//开始时间秒
        public string restTimeMinutes { get; set; }//两回合休息时间分
        public string restTimeSeconds { get; set; }//两回合休息时间秒
        public string roundTimeMinutes { get; set; }//每轮时间分
        public string roundTimeSeconds { get; set; }//每轮时间秒
        public string rounds { get; set; }//总轮数
        public string differencialScore { get; set; }//大术语给的最高分数差        
    }
}
