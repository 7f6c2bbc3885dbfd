namespace SelreLin.Model.AppModel
{
    /// <summary>
    /// 选手按键添加类
    /// </summary>
    public class AthletesEqu
    {

        /// <summary>
        /// 头部
        /// </summary>
        public string Head { get; set; }

        /// <summary>
        /// 头部有效击打电信号大小
        /// </summary>
        public int Headelectricity { get; set; }

        /// <summary>
        /// 头部是否有该设备
        /// </summary>
        public bool HeadEnable { get; set; }

        /// <summary>
        /// 躯干
        /// </summary>
        public string Body { get; set; }
   
        /// <summary>
        /// 躯干有效击打电信号大小
        /// </summary>
        public int Bodyelectricity { get; set; }

        /// <summary>
        /// 躯干是否有该设备
        /// </summary>
        public bool BodyEnable { get; set; }

        /// <summary>
        /// 选手设备个数
        /// </summary>
        public int EquCount { get; set; }

        /// <summary>
        /// 躯干设备连接状态 False 为连接丢失
        /// </summary>
        public bool BodyInterfaceStatus { get; set; }
        /// <summary>
        /// 头部设备连接状态 False 为连接丢失
        /// </summary>
        public bool HeadInterfaceStaus { get; set; }

        /// <summary>
        /// Writes only the two enable flags, for example "True,False".
        /// </summary>
        public override string ToString()
        {
            return HeadEnable+","+BodyEnable;
        }
    }
}
