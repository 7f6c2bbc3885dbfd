using Newtonsoft.Json;

namespace SelreLin.Model.AppModel.WT
{
    /// <summary>
    /// Nullable, so the values can stay unset rather than default to 0; without serializer settings
    /// that ignore nulls, an unset value is written as null.
    /// </summary>
    public class Penalties
    {
        /// <summary>
        /// Order fixes key output: home before away.
        /// </summary>
        [JsonProperty(Order = 1)]
        public int? home { get; set; } //H 罚分点 ， 国际不是很明确没市场价客户对接
        [JsonProperty(Order = 2)]
        public int? away { get; set; } //A 罚分点 ， 国际不是很明确没市场价客户对接

    }
   
    public  class MatchResult
    {
        /// <summary>
        /// 比赛编号
        /// </summary>
        public string id { get; set; }
        /// <summary>
        /// completed开启 completed结束
        /// </summary> 
        public string status { get; set; }
        /// <summary>
        /// 当前回合 1 2 3 
        /// </summary>
        public int round { get; set; }
        ///<summary>
        ///蓝方位置 1左？  2右？
        /// </summary>
        public int position { get; set; }
        /// <summary>
        /// 描述 ？
        /// </summary>
        public string description { get; set; }
        /// <summary>
        /// 比赛时间 2023-09-11T00:00:10.5537722+08:00  精度为1秒  
        /// </summary>
        public string timestamp { get; set; }

        /// <summary>
        /// Created with the result so that penalties are never null when serialized.
        /// </summary>
        public Penalties penalties = new Penalties();
    }
}

namespace SelreLin.Model.AppModel.WT.Result
{
    /// <summary>
    /// A second MatchResult type in a child namespace; the using directives decide which one a file
    /// gets.
    /// </summary>
    public class MatchResult
    {
        /// <summary>
        /// 比赛结果： KO， PTF 较多方式
        /// </summary>
        [JsonProperty(Order = 1)]
         public string decision;
        /// <summary>
        /// 主场得分
        /// </summary>
        [JsonProperty(Order = 2)]
        public string homeType;
        /// <summary>
        /// 客场得分
        /// </summary>
        [JsonProperty(Order = 3)]
        public string awayType;

       
    }
       
}
