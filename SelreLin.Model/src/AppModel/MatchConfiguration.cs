
/*
 * Describes one match: its local and external match IDs, name, number, phase and weight class,
 * both sides' names and flag paths, the gam-jeom and video-review limits, the score-difference
 * value and the para-taekwondo flag. The category, both athletes and the round settings are
 * created along with the configuration, so a new instance never holds null for them. blueAthlete,
 * redAthlete and roundsConfig are public fields, not properties, so code that reflects over
 * properties alone will not see them.
 */
namespace SelreLin.Model.AppModel
{
    public class MatchConfiguration
    {
        //比赛本地id
        public int CURRENT_MATCH_ID { get; set; }

        //练习赛或比赛 暂时弃用
        public string status { get; set; }
        //比赛IDWT: "WT_03_W38_01001_01001"
        public string WTMatchId { get; set; }

        //比赛国际ID AS: "AS_01_U50_001_003"
        public string internalId { get; set; }

        //比赛名称
        public string matchName { get; set; }

        //比赛序号 同个赛事顺序编码
        public string matchNumber { get; set; }

        //赛事阶段（预赛决赛等）
        public string phase { get; set; }

        //量级
        public string weight { get; set; }

        //蓝方名称
        public string bName { get; set; }

        //红方名称
        public string rName { get; set; }

        //Gam-jeom限制数值
        public int maxAllowedGamJeoms { get; set; }

        //蓝方视频回看数量
        public int blueAthleteVideoQuota { get; set; }

        //红方视频回看数量
        public int redAthleteVideoQuota { get; set; }

        //累计分差数量
        public int differencialScore { get; set; }

        //是否是残奥会赛制 1为true  0为false  
        public bool paraTkdMatch { get; set; }

        //蓝方国籍
        public string blueFlagPath { get; set; }

        //红方国籍
        public string redFlagPath { get; set; }

        //比赛赛事
        public string Competitions { get; set; }

        //主类别
        public Category Category { get; set; } = new Category();
        
        //蓝方运动员
        public Athlete blueAthlete = new Athlete();

        //红方运动员
        public Athlete redAthlete = new Athlete();

        //回合参数
        public RoundsConfig roundsConfig = new RoundsConfig();

    }
}
