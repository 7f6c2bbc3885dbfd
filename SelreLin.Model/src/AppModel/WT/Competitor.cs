namespace SelreLin.Model.AppModel.WT
{ 
    /// <summary>
    /// Competitor in the World Taekwondo exchange format; member names are the JSON keys.
    /// </summary>
    public class Competitor
    {
        /// <summary>
        /// H 领域  A协会 developmentCountry 发展中国家 solidarity团结  v个人 o其他   力量与荣耀:不属于任何国家的运动员 当这个key为country，country为无时以力量与荣耀处理
        /// </summary>
        public char competitorType { get; set; }
        /// <summary>
        /// 国际姓名  
        /// </summary>
        public string printName{ get; set; }
        /// <summary>
        /// 国际短名称
        /// </summary>
        public string printInitialName { get; set; }
        /// <summary>
        /// 标记姓名
        /// </summary>
        public string tvName { get; set; }
        /// <summary>
        /// 标记短名称
        /// </summary>
        public string tvInitialName { get; set; }
        /// <summary>
        /// 短姓名
        /// </summary>
        public string scoreboardName { get; set; }
        public int rank { get; set; }
        /// <summary>
        /// 种子排名  0不是种子
        /// </summary>
        public int seed { get; set; }
        /// <summary>
        /// NPC COUNTRY
        /// </summary>
        public string country { get; set; }
    }
}
