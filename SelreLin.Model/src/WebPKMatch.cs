/*
 * Models one match with nested shapes for category, athletes, round timing and team round layout.
 * A match points to one WebCategory, a blue and a red WebAthlete and a WebRoundsconfig, all null
 * until assigned, while teamRoundsConfig is created up front and its SimpleRoundsConfig and Part
 * lists start empty so entries can be added at once.
 */
using System.Collections.Generic;

namespace SelreLin.Model
{
    public class WebPKMatch
    {
        public class WebCategory
        {
            public string name { get; set; }         //cadet category
            public string gender { get; set; }        //F,M
            public string subCategory { get; set; }  //40 kg (58-65)  // 体重级别
            public int bodyLevel { get; set; }  //1-4
            public int headLevel { get; set; }  //1-4
            public int punchHitLevel { get; set; }  //1-4
        }

        public class WebAthlete
        {
            public string name { get; set; }
            public string wtfId { get; set; }
            public string flagAbbreviation { get; set; }
        }

        public class WebRoundsconfig
        {
            public int rounds { get; set; }
            /// <summary>
            /// Times are whole minutes plus seconds, so 1 minute 30 seconds is stored as 1 and 30.
            /// </summary>
            public int roundTimeMinutes { get; set; }
            public int roundTimeSeconds { get; set; }
            public int kyeShiTimeMinutes { get; set; }
            public int kyeShiTimeSeconds { get; set; }
            public int restTimeMinutes { get; set; }
            public int restTimeSeconds { get; set; }
            public bool goldenPointEnabled { get; set; }
            public int goldenPointTimeMinutes { get; set; }
            public int goldenPointTimeSeconds { get; set; }
        }

        public class TeamConfig1
        {
            /// <summary>
            /// rounds is a field, unlike the properties beside it, so tools that read only
            /// properties will pass over it.
            /// </summary>
            public int rounds;
            public int kyeShiTimeMinutes { get; set; }
            public int kyeShiTimeSeconds { get; set; }
            public int restTimeMinutes { get; set; }
            public int restTimeSeconds { get; set; }
            public bool goldenPointEnabled { get; set; }

            /// <summary>
            /// Initialized inline, so a new TeamConfig1 always has an empty, non-null list.
            /// </summary>
            public List<SimpleRoundsConfig> simpleRoundsConfigs = new List<SimpleRoundsConfig>();
        }

        public class SimpleRoundsConfig
        {
            /// <summary>
            /// Each round entry carries its own number, type, time, golden point time and finish
            /// points; partCounts is set separately from parts, so the count and the list length
            /// can differ.
            /// </summary>
            public int roundNumber;
            public string roundType;
            public int roundTimeMinutes;
            public int roundTimeSeconds;
            public int goldenPointTimeMinutes;
            public int goldenPointTimeSeconds;
            public int goldenPointFinishPoints;
            public int partCounts;
            public List<Part> parts =new List<Part>();
        }
        public class Part
        {
            public int partNumber;
            public int partTimeMinutes;
            public int partTimeSeconds;

        }
        /// <summary>
        /// 赛场顺序
        /// </summary>
        public int OrderOfEntry { get; set; }
        public string internalId { get; set; }   //BC program use
        public string matchNumber { get; set; }
        /// <summary>
        /// 比赛状态
        /// </summary> 
        public string Status { get; set; }
        public string Arena { get; set; }
        /// <summary>
        /// Level values exist both in category as bodyLevel, headLevel and punchHitLevel and as the
        /// top-level bl and hl; nothing in this class keeps them in step.
        /// </summary>
        public WebCategory category { get; set; }
        /// <summary>
        /// 轮次
        /// </summary> 
        public string phase { get; set; }
        public WebAthlete blueAthlete { get; set; }
        /// <summary>
        /// 蓝方录像配额
        /// </summary> 
        public int blueAthleteVideoQuota { get; set; }
        public WebAthlete redAthlete { get; set; }
        /// <summary>
        /// 红方录像配额
        /// </summary> 
        public int redAthleteVideoQuota { get; set; }
        /// <summary>
        /// Single-bout timing lives in roundsConfig and per-round team timing in teamRoundsConfig;
        /// the class holds both and does not choose between them.
        /// </summary>
        public WebRoundsconfig roundsConfig { get; set; }
        /// <summary>
        /// 大术语给的最高分数差
        /// </summary> 
        public int differencialScore { get; set; }
        /// <summary>
        /// true:残奥运动 false:奥运运动
        /// </summary> 
        public bool paraTkdMatch { get; set; }
        /// <summary>
        /// 最大警告分
        /// </summary> 
        public string maxAllowedGamJeoms { get; set; }
        /// <summary>
        /// 获胜方
        /// </summary> 
        public string Winner { get; set; }
        /// <summary>
        /// 腹部的得分等级 
        /// </summary>
        public int bl { get; set; }
        /// <summary>
        /// 头部的得分等级 
        /// </summary> 
        public int hl { get; set; }
        /// <summary>
        /// 2020年东京奥运会规则 bc新增成员变量
        /// </summary> 
        public bool isTeam { get; set; }
        public string matchName { get; set; }

        ///
        ///   语序设置信息
        ///  
        public TeamConfig1 teamRoundsConfig = new TeamConfig1();
    }
}
