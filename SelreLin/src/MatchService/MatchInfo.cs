/*
 * Carries one match or round outcome as plain settable properties, with no logic of its own.
 */
namespace SelreLin.MatchService
{
    /// <summary>
    /// Integer properties start at 0 when unset, so an unassigned AddType reads the same as the
    /// first listed code.
    /// </summary>
    public class MatchInfo {
        /// <summary>
        /// String properties stay null until assigned, because nothing here gives them a value.
        /// </summary>
        public string type { get; set; }
        public string winner { get; set; }
        public string winnerby { get; set; }
        //回合获胜方
        public int RoundWinner { get; set; }

        //加分类型 
        //0是快速格挡
        //1是批凿
        //2是招架
        //3是抢攻
        //4是转身腿（背后踢转身腿）
        //5是左右后踢
        public int AddType { get; set; }

        //蓝方激烈程度
        public int blueBodyLevel { get; set; }
        //蓝方激烈程度
        public int blueHeadLevel { get; set; }

        //蓝方激烈程度
        public int bluePunchHitLevel { get; set; }

        //红方激烈程度
        public int redBodyLevel { get; set; }
        //红方激烈程度
        public int redHeadLevel { get; set; }

        //红方激烈程度
        public int redPunchHitLevel { get; set; }
    }
}
