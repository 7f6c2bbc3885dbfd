/*
 * Declares the serial port service: opening, closing and auto-searching the receiver port on a
 * given SerialPort, and recording match log entries where every parameter but Type is optional.
 */
using System.IO.Ports;

namespace SelreLin.IMatchService
{
    /// <summary>
    /// 串口服务(MatchPortPara)
    /// </summary>
    public interface IMatchPortPara
    {
        /// <summary>
        /// 记录比赛日志
        /// </summary>
        void AddLogParameterToList(string Type, int judgeNumber = 0, int judgePoints = 0, int equHitType = 0,
            int equHitLevel = 0, int footLR = 0, int blueGetPoints = 0, int redGetPoints = 0, string info = "", bool noRfid = false, int plus = 0);

        /// <summary>
        /// 自动搜索接收器的端口号
        /// </summary>
        void AutoSearchPortToConnect(SerialPort sp);

        /// <summary>
        /// Open and close both act on the SerialPort the caller passes in.
        /// </summary>
        void OpenPortPara(SerialPort sp);

        void ClosePortPara(SerialPort sp);
    }
}
