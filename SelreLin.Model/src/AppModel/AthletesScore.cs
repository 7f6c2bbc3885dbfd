/*
 * Accumulates one athlete's scoring counters, with two reset methods and three ways to total them.
 * Init zeroes every counter except winner, while InitWithOutGamJeom also leaves GamJeom and
 * GamJeomCount untouched so penalty points carry over. ToString and ToInt add the same sixteen
 * counters, GamJeom and GoldGamJeom included, and CalculateScoreByDoubleGamJeomConditionToString
 * adds the fourteen that remain when those two are left out. KyongGo, J1, GamJeomCount,
 * ThreeRoundCount, HitCount and winner never enter any total. No setter raises change
 * notification, so a total only changes when one of the methods is called again.
 */
namespace SelreLin.Model.AppModel
{
    /// <summary>
    /// 选手得分类
    /// </summary>
    public class AthletesScore
    {
        /// <summary>
        /// 警告分  仅限显示
        /// </summary>
        public int KyongGo { get; set; }

        /// <summary>
        /// 警告分  计入总分 仅用于后台运算  前台没算了
        /// </summary>
        public int GamJeom { get; set; }


        /// <summary>
        /// 拳套分
        /// </summary>
        public int PunchScores { get; set; }

        /// <summary>
        /// 躯干有效击打得分
        /// </summary>
        public int BodyScores { get; set; }

        /// <summary>
        /// 躯干技术击打击打得得分
        /// </summary>
        public int BodyTechSocres { get; set; }

        /// <summary>
        /// 头部有效击打得分
        /// </summary>
        public int HeadScores { get; set; }

        /// <summary>
        /// 头部技术击打击打得得分
        /// </summary>
        public int HeadTechScores { get; set; }

        /// <summary>
        /// 左脚躯干技术击打击打得得分
        /// </summary>
        public int LeftFootTechScores_Body { get; set; }

        /// <summary>
        /// 左脚头部技术击打击打得得分
        /// </summary>
        public int LeftFootTechScores_Head { get; set; }

        /// <summary>
        /// 右脚躯干技术击打击打得得分
        /// </summary>
        public int RightFootTechScores_Body { get; set; }

        /// <summary>
        /// 右脚头部技术击打击打得得分
        /// </summary>
        public int RightFootTechScores_Head { get; set; }

        /// <summary>
        /// 违规得分
        /// </summary>
        public int J1 { get; set; }

        /// <summary>
        /// 左脚躯干有效击打得分  
        /// </summary>
        public int LeftFootScores_Body { get; set; }

        /// <summary>
        /// 左脚头部有效击打得分
        /// </summary>
        public int LeftFootScores_Head { get; set; }

        /// <summary>
        /// 右脚躯干有效击打得分
        /// </summary>
        public int RightFootScores_Body { get; set; }

        /// <summary>
        /// 右脚头部有效击打得分
        /// </summary>
        public int RightFootScores_Head { get; set; }

        /// <summary>
        /// 回转得分 
        /// </summary>
        public int techPoints { get; set; }

        /// <summary>
        /// 警告分 第三局显示
        /// </summary>
        public int GamJeomCount { get; set; }

        /// <summary>
        /// 总警告分
        /// </summary>
        public int ThreeRoundCount { get; set; }

        /// <summary>
        /// 大分
        /// </summary>
        public int GoldGamJeom { get; set; }

        /// <summary>
        /// 击中数总数 统一对象计算后的总分
        /// </summary>
        public int HitCount { get; set; }

        /// <summary>
        /// 仲裁回调通知winner
        /// </summary>
        public int winner { get; set; }

        
        /// <summary>
        /// 分数清零
        /// </summary>
        public void Init()
        {
            // Each counter is set back to 0 so the same object can be reused for a new match or
            // round instead of being replaced; winner is not in this list, so it keeps its last
            // value across a reset.
            KyongGo = 0;
            GamJeom = 0;
            PunchScores = 0;
            BodyScores = 0;
            BodyTechSocres = 0;
            HeadScores = 0;
            HeadTechScores = 0;
            LeftFootTechScores_Body = 0;
            LeftFootTechScores_Head = 0;
            RightFootTechScores_Body = 0;
            RightFootTechScores_Head = 0;
            J1 = 0;
            LeftFootScores_Body = 0;
            LeftFootScores_Head = 0;
            RightFootScores_Body = 0;
            RightFootScores_Head = 0;
            techPoints = 0;
            GamJeomCount = 0;
            ThreeRoundCount = 0;
            GoldGamJeom = 0;
            HitCount = 0;
        }

        /// <summary>
        /// 在3次警告分设定为失败时，不清零警告分 
        /// </summary>
        public void InitWithOutGamJeom()
        {
            // Compared with Init, GamJeom and GamJeomCount are skipped, but ThreeRoundCount and
            // GoldGamJeom are still zeroed; winner is again left as it is.
            KyongGo = 0;
            PunchScores = 0;
            BodyScores = 0;
            BodyTechSocres = 0;
            HeadScores = 0;
            HeadTechScores = 0;
            LeftFootTechScores_Body = 0;
            LeftFootTechScores_Head = 0;
            RightFootTechScores_Body = 0;
            RightFootTechScores_Head = 0;
            J1 = 0;
            LeftFootScores_Body = 0;
            LeftFootScores_Head = 0;
            RightFootScores_Body = 0;
            RightFootScores_Head = 0;
            techPoints = 0;            
            ThreeRoundCount = 0;
            GoldGamJeom = 0;
            HitCount = 0;
        }

        /// <summary>
        /// Returns the sixteen-counter total as text; for example GamJeom 2, BodyScores 2,
        /// HeadScores 3 and techPoints 2 with every other counter at zero gives "9".
        /// </summary>
        public override string ToString()
        {
            if ((GamJeom + GoldGamJeom + PunchScores + LeftFootScores_Body + LeftFootScores_Head + LeftFootTechScores_Body + LeftFootTechScores_Head + RightFootScores_Body + RightFootScores_Head + RightFootTechScores_Body + RightFootTechScores_Head + BodyScores + BodyTechSocres + HeadScores + HeadTechScores + techPoints).ToString() == null)
            {
                return "0";
            }
            else
            {
                return (GamJeom + GoldGamJeom + PunchScores + LeftFootScores_Body + LeftFootScores_Head + LeftFootTechScores_Body + LeftFootTechScores_Head + RightFootScores_Body + RightFootScores_Head + RightFootTechScores_Body + RightFootTechScores_Head + BodyScores + BodyTechSocres + HeadScores + HeadTechScores + techPoints).ToString();
            }
        }

        /// <summary>
        /// Same sum without GamJeom and GoldGamJeom; with the numbers from the ToString example the
        /// result is "7", since the 2 from GamJeom is dropped.
        /// </summary>
        public string CalculateScoreByDoubleGamJeomConditionToString()
        {
            if ((PunchScores + LeftFootScores_Body + LeftFootScores_Head + LeftFootTechScores_Body + LeftFootTechScores_Head + RightFootScores_Body + RightFootScores_Head + RightFootTechScores_Body + RightFootTechScores_Head + BodyScores + BodyTechSocres + HeadScores + HeadTechScores + techPoints).ToString() == null)
            {
                return "0";
            }
            else
            {
                return (PunchScores + LeftFootScores_Body + LeftFootScores_Head + LeftFootTechScores_Body + LeftFootTechScores_Head + RightFootScores_Body + RightFootScores_Head + RightFootTechScores_Body + RightFootTechScores_Head + BodyScores + BodyTechSocres + HeadScores + HeadTechScores + techPoints).ToString();
            }
        }
        /// <summary>
        /// Numeric form of the ToString total, so it returns 9 for the same example and can be
        /// compared between athletes without parsing text.
        /// </summary>
        public int ToInt()
        {
            return GamJeom + GoldGamJeom + PunchScores + LeftFootScores_Body + LeftFootScores_Head + LeftFootTechScores_Body + LeftFootTechScores_Head + RightFootScores_Body + RightFootScores_Head + RightFootTechScores_Body + RightFootTechScores_Head + BodyScores + BodyTechSocres + HeadScores + HeadTechScores + techPoints;
        }


    }
}
