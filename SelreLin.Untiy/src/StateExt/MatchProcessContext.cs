/*
 * Holds the mutable state of one match-processing flow: enum flags for the match, test, receiver,
 * reconnect, data-receiving, timeout, Kyeshi, rest and online states, plus byte-packet buffers and
 * log lists. It has no behaviour of its own. The constructor puts every flag at its starting value
 * and creates the lists empty, so callers can read or add without null checks.
 */
using SelreLin.Model.AppModel;
using SelreLin.Untiy.Enum;
using SelreLin.Untiy.UtilsExt;
using System.Collections.Generic;
using System.Data.SQLite;

namespace SelreLin.Untiy.StateExt
{
    public class MatchProcessContext
    {
        public MatchStateEnum matchStateEnum { get; set; }   //比赛流程状态
        public TestStateEnum testStateEnum { get; set; }   //检测流程状态
        public ReceiverStateEnum receiverStateEnum { get; set; }   //接收器连接状态
        public ReconnectStateEnum reconnectStateEnum { get; set; }   //重新连接状态

        public ReceiveMatchDataEnum receiveMatchDataEnum { get; set; }   //接收比赛数据状态


        public TimeoutEnum timeoutEnum { get; set; }   //计时器超时状态
        public KyeshiStateEnum kyeshiStateEnum { get; set; }   //警告状态
        public RestStateEnum restStateEnum { get; set; }   //休息状态

        public ReceiverOnlineStateEnum receiverOnlineStateEnum { get; set; }   //接收器在线状态
       


        /// <summary>
        /// volatile makes each read see the latest write from any thread, but it does not make a
        /// check-then-set sequence atomic.
        /// </summary>
        public volatile bool IsHandleDeviceData = false;

        /// <summary>
        /// Each inner list is one byte packet; these three lists and listLogParameters are created
        /// in the constructor.
        /// </summary>
        public List<List<byte>> selectPortLs;
        public List<List<byte>> ls;
        public List<List<byte>> judgePointsList;
        public List<PostCloudMatchLog> listparaMatchLog = new List<PostCloudMatchLog>();
        public List<SQLiteParameter[]> listLogParameters;
        public int judgeCounts = 0;
        public MatchProcessContext()
        {
            matchStateEnum = MatchStateEnum.Initial;   
            testStateEnum = TestStateEnum.Undetected;
            receiverStateEnum = ReceiverStateEnum.UnConnect;
            reconnectStateEnum = ReconnectStateEnum.UnConnect;
            timeoutEnum = TimeoutEnum.NotTimeOut;
            receiveMatchDataEnum = ReceiveMatchDataEnum.NotAllow;
            kyeshiStateEnum = KyeshiStateEnum.NotKyeshi;
            restStateEnum = RestStateEnum.IsRestState;
            receiverOnlineStateEnum = ReceiverOnlineStateEnum.NotReceiverOnline;




            selectPortLs = new List<List<byte>>();
            ls = new List<List<byte>>();
            judgePointsList = new List<List<byte>>();
            listLogParameters = new List<SQLiteParameter[]>();
        }

    }
}
