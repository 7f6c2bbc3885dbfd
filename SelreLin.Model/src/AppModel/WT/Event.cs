/*
 * Models a match event as nested objects. MatchMatchEvents holds a type, an id and an attributes
 * object whose strings give discipline, division, gender, name, abbreviation, weight category,
 * sport class, category and role. MatchMatchEventsRelationships nests medalWinners, which nests an
 * empty data class, and each level creates its child in a field initializer, so a new chain is
 * non-null all the way down to data.
 */
using System.Net.NetworkInformation;


namespace SelreLin.Model.AppModel.WT
{   
   public class MatchMatchEventsRelationshipsMedalWinnersData
    {
    }

    public class MatchMatchEventsRelationshipsMedalWinners
    {
        public MatchMatchEventsRelationshipsMedalWinnersData data = new MatchMatchEventsRelationshipsMedalWinnersData();
    }

    public class MatchMatchEventsRelationships
    {
        public MatchMatchEventsRelationshipsMedalWinners medalWinners = new MatchMatchEventsRelationshipsMedalWinners();
    }

    public class MatchMatchEventsAttributes
    {
        /// <summary>
        /// 项目名称“TAEKWONDO” 
        /// </summary>
        public string discipline { get; set; }
        /// <summary>
        /// 分类
        /// </summary>
        public string division { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        public string gender { get; set; }
        /// <summary>
        /// 具体分类说明英文
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 比赛名缩写
        /// </summary>
        public string abbreviation { get; set; }
        /// <summary>
        /// 参赛者重量级别
        /// </summary>
        public string weightCategory { get; set; }
        /// <summary>
        /// 残奥会分级（炮烙习惯  设么目前不应该是一个变量） 正常Class1 抽签前注册的Class2 T + NH 奥委会未知的注册Class3
        /// </summary>
        public string sportClass { get; set; }
        /// <summary>
        /// fighting格斗 KYORUGI  POOMSAE品势  TEAM 团体
        /// </summary>
        public string category { get; set; }
        /// <summary>
        /// 当category为team时 表示角色含义  （并不发）
        /// </summary>
        public string role { get; set; }
    }

    public class MatchMatchEvents
    {
        public string type { get; set; }
        public string id { get; set; }
        public MatchMatchEventsAttributes attributes = new MatchMatchEventsAttributes();
    }

    /// <summary>
    /// Carries the same nine names as MatchMatchEventsAttributes, but as plain fields that all
    /// start null.
    /// </summary>
    public class Event
    {
        public string discipline;
        public string division;
        public string gender;
        public string name;
        public string abbreviation;
        public string weightCategory;
        public string sportClass;
        public string category;
        public string role;
    }


}
