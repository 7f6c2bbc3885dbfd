namespace SelreLin.Model.AppModel
{
    /// <summary>
    /// Points values for each kind of hit. Many are strings because they go straight into the text
    /// sent to the device.
    /// </summary>
    public  struct PointsRules
    {
        /// <summary>
        /// 击中身体得分
        /// </summary>
        public string BodyPoints { get; set; }
        /// <summary>
        /// 击中身体技得分
        /// </summary>
        public string BodyTechPoints { get; set; }
        /// <summary>
        /// 击中头部得分
        /// </summary>
        public string HeadPoints { get; set; }
        /// <summary>
        /// 击中头部技得分
        /// </summary>
        public string HeadTechPoints { get; set; }
        /// <summary>
        /// 击中天花板得分
        /// </summary>
        public string CellingScore { get; set; }
        /// <summary>
        /// 拳击得分
        /// </summary>
        public string PunchPoints { get; set; }
        /// <summary>
        /// 加时赛得分
        /// </summary>
        public int OvertimePoints { get; set; }
        /// <summary>
        /// 累计分差
        /// </summary>
        public string DiffScore { get; set; }
        /// <summary>
        /// 减分（双方犯规累计）上限
        /// </summary>
        public string MaxGamJeom { get; set; }

        //以下为个人赛政策
        /// <summary>
        /// 个人赛左上
        /// </summary>
        public int JudgeLeftTopPoints { get; set; }
        /// <summary>
        /// 个人赛左中
        /// </summary>
        public int JudgeLeftCenterPoints { get; set; }
        /// <summary>
        /// 个人赛左下
        /// </summary>
        public int JudgeLeftBottomPoints { get; set; }

        /// <summary>
        /// 个人赛右上
        /// </summary>
        public int JudgeRightTopPoints { get; set; }
        /// <summary>
        /// 个人赛右下
        /// </summary>
        public int JudgeRightBottomPoints { get; set; }
         /// <summary>
         /// 个人赛右中
         /// </summary>
        public int JudgeRightCenterPoints { get; set; }

        /// <summary>
        /// 个人赛左边技术分
        /// </summary>
        public int JudgeLeftTechPoints { get; set; }

        /// <summary>
        /// 个人赛右边技术分
        /// </summary>
        public int JudgeRightTechPoints { get; set; }

        /// <summary>
        /// Near Miss !!!  ------NOT USED IN KP8U--------
        /// </summary>
        public string NearMissLevel { get; set; }

        /// <summary>
        /// PARA白衣 SC6 接收3 -> 2     
        /// </summary>
        public string PARASpinningKickPoints { get; set; }

        /// <summary>
        /// PARA白衣 RC接收3 -> 2      
        /// </summary>
        public string PARATurningKickPoints { get; set; }

        /// <summary>
        /// 将属性转为固定格式字符串发送给单片机 
        /// 左侧为 body body_tech head head_tech punch cealing diff ovt
        /// 右侧为 body body_tech head head_tech punch cealing diff ovt
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The field order is fixed and read by position on the receiving side. Reordering or
            // inserting a field shifts every later value. The nine Judge*Points values and
            // MaxGamJeom are not sent. A null string becomes an empty slot between commas.
            return BodyPoints + "," + BodyTechPoints + "," + HeadPoints + "," + HeadTechPoints + "," + PunchPoints + "," + CellingScore + "," + DiffScore + "," + OvertimePoints+","+NearMissLevel+","+PARASpinningKickPoints+","+PARATurningKickPoints+","+JudgeLeftTechPoints+","+JudgeRightTechPoints;
        }
    }
}
