/*
 * Finds the receiver's serial port and routes the frames it sends. AutoSearchPortToConnect loops
 * forever. While the shared receiver state is UnConnect, it probes matching COM ports with a fixed
 * frame; on an accepted reply it marks the receiver connected and starts the receive task and
 * DataDistribution. While the state is Connect, it checks once a second whether the port has
 * closed and, if so, undoes those steps. DataDistribution drains
 * MainWindow.matchProcessContext.ls, picking a handler from each frame's second byte and the test
 * and receive state. SerialInitThread must store the task before SerialThreadStart starts it, and
 * SerialThreadStop cancels it through cts and waits for it to finish.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Management;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using SelreLin.Device;
using SelreLin.Model;
using SelreLin.SerialPortContext;
using SelreLin.UI.EquTestWindow;
using SelreLin.Untiy.Enum;
using SelreLin.Untiy.LogExt;
using SelreLin.Untiy.StateExt;
using SelreLin.Untiy.UtilsExt;
using SelreLin.Communication.SerialPortContext;
using SelreLin.IMatchService;

namespace SelreLin.MatchService
{
    /// <summary>
    /// 串口服务类  主要处理串口通讯数据接收、处理、发送
    /// </summary>
    public partial class MatchPortPara : InitialPortPara, IMatchPortPara, IInitialPortPara
    {
        /// <summary>
        /// 读取服务器的线程
        /// </summary>
        private Task _getReceive;

        /// <summary>
        /// 临时红方裁判得分对象
        /// </summary>
        private ScoreContent tempRedJudgeScoreContent;
        /// <summary>
        /// 临时蓝方裁判得分对象
        /// </summary>
        private ScoreContent tempBlueJudgeScoreContent;

        /// <summary>
        /// 临时红方裁判击打对象
        /// </summary>
        private ScoreContent tempRedJudgePunchScoreContent;

        /// <summary>
        /// 临时蓝方裁判击打对象
        /// </summary>
        private ScoreContent tempBlueJudgePunchScoreContent;

        //红方运动员电子护具上次击中时间
        private DateTime redEquHited;
        //蓝方方运动员电子护具上次击中时间
        private DateTime blueEquHited;

        /// <summary>
        /// 是否运行读取集合线程
        /// </summary>
        private bool _getReceiveRuning = false;

        /// <summary>
        /// 异步线程取消
        /// </summary>
        private CancellationTokenSource cts;

        /// <summary>
        /// 当前得分对象
        /// </summary>
        private ScoreContent CurrentScoreContent;

        /// <summary>
        /// 上一次蓝方裁判击中时间
        /// </summary>
        private DateTime prevBlueJudgeTime = DateTime.MinValue;

        /// <summary>
        /// 测试中是否已经读取红方点数（测试点击工器有效）
        /// </summary>
        private bool IsTestRedPoint = false;

        /// <summary>
        /// 测试中是否已经读取蓝方点数
        /// </summary>
        private bool IsTestBluePoint = false;

        /// <summary>
        /// 上一次红方裁判击中时间
        /// </summary>
        private DateTime prevRedJudgeTime = DateTime.MinValue;

        /// <summary>
        /// 上一次蓝方击打时间
        /// </summary>
        private DateTime prevBluePunchTime = DateTime.MinValue;

        /// <summary>
        /// 上一次红方击打时间
        /// </summary>
        private DateTime prevRedPuhchTime = DateTime.MinValue;

        /// <summary>
        /// 蓝方1#最后接收到头部技术击打数据时间
        /// </summary>
        private DateTime? blueJ1TechTime = null;

        /// <summary>
        /// 红方1#最后接收到头部技术击打数据时间
        /// </summary>
        private DateTime? redJ1TechTime = null;

        /// <summary>
        /// 蓝方2#最后接收到头部技术击打数据时间
        /// </summary>
        private DateTime? blueJ2TechTime = null;

        /// <summary>
        /// 红方2#最后接收到头部技术击打数据时间
        /// </summary>
        private DateTime? redJ2TechTime = null;

        /// <summary>
        /// 蓝方3#最后接收到头部技术击打数据时间
        /// </summary>
        private DateTime? blueJ3TechTime = null;

        /// <summary>
        /// 红方3#最后接收到头部技术击打数据时间
        /// </summary>
        private DateTime? redJ3TechTime = null;


        /// <summary>
        /// 蓝方1#最后接收到身体技术击打数据时间
        /// </summary>
        private DateTime? blueJ1STechTime = null;

        /// <summary>
        /// 红方1#最后接收到身体技术击打数据时间
        /// </summary>
        private DateTime? redJ1STechTime = null;

        /// <summary>
        /// 蓝方2#最后接收到身体技术击打数据时间
        /// </summary>
        private DateTime? blueJ2STechTime = null;

        /// <summary>
        /// 红方2#最后接收到身体技术击打数据时间
        /// </summary>
        private DateTime? redJ2STechTime = null;

        #region 记录蓝方1#、2#、3#最后一次头部技击时间

        /// <summary>
        /// 蓝方1#最后一次接收到头部技击时间记录
        /// </summary>
        private DateTime? blueJ1TechTimeRecord = null;

        /// <summary>
        /// 蓝方2#最后一次接收到头部技击时间记录
        /// </summary>
        private DateTime? blueJ2TechTimeRecord = null;

        /// <summary>
        /// 红方1#最后一次接收到头部技击时间记录
        /// </summary>
        private DateTime? redJ1TechTimeRecord = null;

        /// <summary>
        /// 红方2#最后一次接收到头部技击时间记录
        /// </summary>
        private DateTime? redJ2TechTimeRecord = null;

        /// <summary>
        /// 蓝方1#最后一次接收到身体技击时间记录
        /// </summary>
        private DateTime? blueJ1STechTimeRecord = null;

        /// <summary>
        /// 蓝方2#最后一次接收到身体技击时间记录
        /// </summary>
        private DateTime? blueJ2STechTimeRecord = null;

        /// <summary>
        /// 红方1#最后一次接收到身体技击时间记录
        /// </summary>
        private DateTime? redJ1STechTimeRecord = null;

        /// <summary>
        /// 红方2#最后一次接收到身体技击时间记录
        /// </summary>
        private DateTime? redJ2STechTimeRecord = null;

        #endregion



        /// <summary>
        /// 蓝方1#护具最后击中时间
        /// </summary>
        private DateTime? blueJ1PunchTime = null;

        /// <summary>
        /// 红方1#护具最后击中时间
        /// </summary>
        private DateTime? redJ1PunchTime = null;

        /// <summary>
        /// 蓝方2#护具最后击中时间
        /// </summary>
        private DateTime? blueJ2PunchTime = null;

        /// <summary>
        /// 红方2#护具最后击中时间
        /// </summary>
        private DateTime? redJ2PunchTime = null;

        /// <summary>
        /// 蓝方3#护具最后击中时间
        /// </summary>
        private DateTime? blueJ3PunchTime = null;

        /// <summary>
        /// 红方3#护具最后击中时间
        /// </summary>
        private DateTime? redJ3PunchTime = null;


        #region 记录蓝方1#、2#、3#最后一次储存到数据库的护具击打时间

        /// <summary>
        /// 蓝方1#护具最后一次储存到数据库的击中时间
        /// </summary>
        private DateTime? blueJ1PunchTimeRecord = null;

        /// <summary>
        /// 蓝方2#护具最后一次储存到数据库的击中时间
        /// </summary>
        private DateTime? blueJ2PunchTimeRecord = null;

        /// <summary>
        /// 红方1#护具最后一次储存到数据库的击中时间
        /// </summary>
        private DateTime? redJ1PunchTimeRecord = null;

        /// <summary>
        /// 红方2#护具最后一次储存到数据库的击中时间
        /// </summary>
        private DateTime? redJ2PunchTimeRecord = null;

        #endregion


        /// <summary>
        /// 临时储存的删除红方裁判击打时间
        /// </summary>
        private DateTime prevRedJudgePunchTime = DateTime.MinValue;

        /// <summary>
        /// 临时储存的删除蓝方裁判击打时间
        /// </summary>
        private DateTime prevBlueJudgePunchTime = DateTime.MinValue;

        #region 裁判记录时间

        /// <summary>
        /// 红1击打时间
        /// </summary>
        private DateTime refereeJudgeRedPunchTime1 = DateTime.MinValue;
        /// <summary>
        /// 红2击打时间
        /// </summary>
        private DateTime refereeJudgeRedPunchTime2 = DateTime.MinValue;
        /// <summary>
        /// 蓝1击打时间
        /// </summary>
        private DateTime refereeJudgeBluePunchTime1 = DateTime.MinValue;
        /// <summary>
        /// 蓝2击打时间
        /// </summary>
        private DateTime refereeJudgeBluePunchTime2 = DateTime.MinValue;


        /// <summary>
        /// 红1击打时间
        /// </summary>
        private DateTime refereeJudgeRedTechTime1 = DateTime.MinValue;
        /// <summary>
        /// 红2击打时间
        /// </summary>
        private DateTime refereeJudgeRedTechTime2 = DateTime.MinValue;
        /// <summary>
        /// 蓝1击打时间
        /// </summary>
        private DateTime refereeJudgeBlueTechTime1 = DateTime.MinValue;
        /// <summary>
        /// 蓝2击打时间
        /// </summary>
        private DateTime refereeJudgeBlueTechTime2 = DateTime.MinValue;

        #endregion

        /// <summary>
        /// 蓝方1#护具最后接收到得分时间
        /// </summary>
        private DateTime? lastJ1BluePunchTime = null;
        /// <summary>
        /// 红方1#护具最后接收到得分时间
        /// </summary>
        private DateTime? lastJ1RedPunchTime = null;

        /// <summary>
        /// 蓝方1#护具最后接收到头部技术得分时间
        /// </summary>
        private DateTime? lastJ1BlueHeadTechTime = null;
        /// <summary>
        /// 红方1#护具最后接收到头部技术得分时间
        /// </summary>
        private DateTime? lastJ1RedHeadTechTime = null;

        /// <summary>
        /// 蓝方1#护具最后接收到身体技术得分时间
        /// </summary>
        private DateTime? lastJ1BlueBodyTechTime = null;
        /// <summary>
        /// 红方1#护具最后接收到身体技术得分时间
        /// </summary>
        private DateTime? lastJ1RedBodyTechTime = null;

        /// <summary>
        /// 裁判器环数据集合
        /// </summary>
        public BlockingCollection<List<byte>> judgePortLs;

        /// <summary>
        /// 处理裁判器数据的异步线程取消标志
        /// </summary>
        private CancellationTokenSource judgeToken;

        /// <summary>
        /// 处理裁判器数据的异步线程
        /// </summary>
        private Task judgeTask;

        /// <summary>
        /// 读取数据建立线程通信的标志位
        /// </summary>
        private ManualResetEvent judgeEvent;

        #region 定义事件

        /// <summary>
        /// “删除蓝方击打”事件
        /// </summary>
        event DeleteBluePunch deleteBluePunch;

        /// <summary>
        /// “删除红方击打”事件
        /// </summary>
        event DeleteRedPunch deleteRedPunch;

        /// <summary>
        /// “删除蓝方技击击打”事件
        /// </summary>
        event DeleteBlueTechPunch deleteBlueTechPunch;

        /// <summary>
        /// “删除红方技击击打”事件
        /// </summary>
        event DeleteRedTechPunch deleteRedTechPunch;

        /// <summary>
        /// “删除蓝方击打-新代码”事件
        /// </summary>
        event DeleteBlueTechPunchNew deleteBluePunchNew;

        /// <summary>
        /// “删除红方击打-新代码”事件
        /// </summary>
        event DeleteRedTechPunchNew deleteRedPunchNew;

        /// <summary>
        /// “删除蓝方无效击打(身体、头部)”事件
        /// </summary>
        event DeleteBlueTechPoint deleteBlueTechPoint;

        /// <summary>
        /// “删除红方无效击打(身体、头部)”事件
        /// </summary>
        event DeleteRedTechPoint deleteRedTechPoint;

        /// <summary>
        /// “删除蓝方满足攻击部位击打”事件
        /// </summary>
        event DeleteBluePunchSatisfyHitLevel deleteBluePunchSatisfyHitLevel;

        /// <summary>
        /// “删除红方满足攻击部位击打”事件
        /// </summary>
        event DeleteRedPunchSatisfyHitLevel deleteRedPunchSatisfyHitLevel;

        #endregion

        /// <summary>
        /// 构造方法
        /// </summary>
        public MatchPortPara()
        {


        }

        ScoreContent psscontent = new ScoreContent();
        object psscontent0 = new object();
        private List<byte> byteModelTemp = new List<byte>();

        /// <summary>
        /// Builds a map from port name to device description, taken from every WMI Win32_PnPEntity
        /// whose Name contains "(COM". Entries whose Name is null are skipped.
        /// </summary>
        private Dictionary<string, string> getPortDeviceName()
        {
            Dictionary<string, string> res = new Dictionary<string, string>();
            string portDeviseName = "";
            using (ManagementObjectSearcher findports = new ManagementObjectSearcher("select * from Win32_PnPEntity where Name like '%(COM%'"))
            {
                ManagementObjectCollection coms = findports.Get();
                foreach (ManagementObject p in coms)
                {
                    if (p.Properties["Name"].Value != null)
                    {
                        portDeviseName = p.Properties["Name"].Value.ToString();
                        int first = portDeviseName.IndexOf("(");
                        int second = portDeviseName.IndexOf(")");
                        // For a Name of "Serial (COM3)", first is 7, so the key is Substring(8, 13
                        // - 7 - 2 = 4) = "COM3" and the value is Substring(0, 6) = "Serial", which
                        // drops the space before the bracket. The key slice assumes the Name ends
                        // with the closing bracket.
                        string name = portDeviseName.Substring(first + 1, portDeviseName.Length - first - 2);
                        string deviseName = portDeviseName.Substring(0, first - 1);

                        Console.WriteLine("key:" + name + ",name:" + deviseName + ",deviceName:" + portDeviseName);
                        // Dictionary.Add throws if two devices report the same port name. The
                        // exception leaves this method and is logged by the catch in
                        // AutoSearchPortToConnect, which then starts a fresh probing round.
                        res.Add(name, deviseName);
                    }
                }
            }
            // With no matching device, the result is an empty dictionary, so the caller's port
            // loop does nothing for that round.
            return res;

        }

        /// <summary>
        /// 自动搜索接收器的端口号
        /// </summary>
        /// <param name="sp"></param>
        public void AutoSearchPortToConnect(System.IO.Ports.SerialPort sp)
        {
            // The outer loop never exits. It alternates between the probing loop while the
            // receiver is UnConnect and the watch loop while it is Connect, so the calling thread
            // stays in this method for good.
            while (true)
            {
                //如果没有接上，则发协议尝试找到接收器的串口号
                while (MainWindow.matchProcessContext.receiverStateEnum == ReceiverStateEnum.UnConnect)
                {
                    // Each pass re-reads the device list, so a port plugged in later is picked up.
                    // There is no pause between passes, so with no matching port this loop queries
                    // WMI back to back until one appears.
                    try
                    {


                        Dictionary<string, string> portAndDeviseNameToConnect = getPortDeviceName();

                        foreach (var p in portAndDeviseNameToConnect)
                        {
                            // Only ports whose device description contains this marker are probed;
                            // all others are skipped without being opened.
                            if (p.Value.Contains("CP210"))
                            {

                                // PortName can be changed only while the port is closed. An
                                // already open port therefore keeps its current name and is probed
                                // as is. A failed Open throws into the outer catch, which ends
                                // this round of probing.
                                if (sp.IsOpen == false)
                                {
                                    sp.PortName = p.Key;
                                    sp.Open();
                                }
                                // Drops any bytes still queued for sending, so the probe frame is
                                // the only outgoing data the device sees.
                                sp.DiscardOutBuffer();
                                //写入业务数据,检测是否是接收器发过来的数据
                                byte[] writeData = CRC.HexString2Bytes("a54106014655");
                                sp.Write(writeData, 0, writeData.Length);

                                Log.Info("连接串口发送约定数据:" + CRC.ByteArrayToHexString(writeData));

                                // Gives the device 150 ms to answer. A reply that arrives later
                                // counts as no reply, and the port is closed.
                                Thread.Sleep(150);
                                if (sp.BytesToRead == 0)
                                {
                                    //无应答，关闭串口以便探测下一个端口
                                    sp.Close();
                                    // Moves on to the next candidate port. Closing first lets the
                                    // next iteration assign a different PortName and open it.
                                    continue;
                                }
                                if (sp.BytesToRead != 0)
                                {
                                    // Reads the pending bytes into selectPortLs as frames, which
                                    // the loop below inspects.
                                    ProtocolResolve.GetPortData(sp, MainWindow.matchProcessContext.selectPortLs, false);

                                    // selectPortLs is locked while its frames are read. The inner
                                    // lock on the same object re-enters the monitor this thread
                                    // already holds, so it does not block.
                                    lock (MainWindow.matchProcessContext.selectPortLs)
                                    {
                                        while (MainWindow.matchProcessContext.selectPortLs.Count > 0)
                                        {
                                            try
                                            {
                                                lock (MainWindow.matchProcessContext.selectPortLs)
                                                {
                                                    // The second byte of the first frame is the
                                                    // operation type. Only 0x41 is examined further; any
                                                    // other value leaves the connection state unchanged.
                                                    byte EquOperateType = MainWindow.matchProcessContext.selectPortLs.First()[1];

                                                    switch (EquOperateType)
                                                    {

                                                        case 0x41:

                                                            //判断是否是接收器发送过来的数据报文
                                                            if (ProtocolResolve.IsAliveReceiver(MainWindow.matchProcessContext.selectPortLs.First()))
                                                            {
                                                                //读取到了编码值数据,则完成了串口搜索
                                                                lock (MainWindow._isReceiverConnect)
                                                                {


                                                                    // Setting reconnectStateEnum to OutMatch is the only
                                                                    // signal passed from this parsing step to the
                                                                    // connect step below, which tests for it under the
                                                                    // same lock.
                                                                    MainWindow.matchProcessContext.reconnectStateEnum =
                                                                        ReconnectStateEnum.OutMatch;//重连线程完成退出


                                                                    //匹配完成退出，退出并且执行初始化（监听、集合、启动监听、执行集合处理线程）
                                                                }


                                                            }
                                                            break;
                                                    }

                                                    // The inspected frame is removed here, and the
                                                    // finally below then clears the whole list. As a
                                                    // result only the first frame of each reply is
                                                    // examined, and the loop ends after one pass even
                                                    // when parsing throws.
                                                    MainWindow.matchProcessContext.selectPortLs
                                                        .Remove(
                                                            MainWindow.matchProcessContext.selectPortLs
                                                                       .First());
                                                }
                                            }
                                            catch (Exception exception)
                                            {
                                                // A bad frame, such as one shorter than two bytes,
                                                // is logged here instead of aborting the probe of
                                                // this port.
                                                Log.Error(MatchException.GetError(exception));
                                            }
                                            finally
                                            {
                                                MainWindow.matchProcessContext.selectPortLs.Clear();
                                            }
                                        }
                                    }


                                    // With OutMatch set, the receiver is switched to connected and
                                    // the services are started. Otherwise the port is closed so
                                    // the next candidate can be opened, and the state stays
                                    // UnConnect.
                                    lock (MainWindow._isReceiverConnect)
                                    {
                                        //表示重连成功，开启服务
                                        if (MainWindow.matchProcessContext.reconnectStateEnum ==
                                            ReconnectStateEnum.OutMatch)
                                        {

                                            // Setting Connect before the break below makes the
                                            // enclosing UnConnect loop exit, which hands control
                                            // to the watch loop. reconnectStateEnum returns to
                                            // InMatch, so only a newly accepted reply can set
                                            // OutMatch again.
                                            MainWindow.matchProcessContext.receiverStateEnum = ReceiverStateEnum.Connect;
                                            MainWindow.matchProcessContext.receiverOnlineStateEnum =
                                                ReceiverOnlineStateEnum.OnLine;

                                            MainWindow.matchProcessContext.reconnectStateEnum = ReconnectStateEnum.InMatch;//重连线程进入匹配

                                            // Dispatcher.Invoke runs the UI work on the main
                                            // window's thread and blocks this thread until it
                                            // finishes. The nested Invoke is already on that
                                            // thread, so it runs directly.
                                            MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                                            {

                                                MainWindow.pMainWindow.Dispatcher.Invoke(new Action((() =>
                                                {
                                                    MainWindow.pMainWindow.ConsiderationLabel.Visibility =
                                                        Visibility.Collapsed;
                                                    MainWindow.pMainWindow.EquConnectStateLabel.Content =
                                                        MainWindow.pMainWindow.GetResourceString("OnLine");
                                                    MainWindow.pMainWindow.EquConnectStateLabel.Background =
                                                        new SolidColorBrush(Colors.Green);
                                                })));
                                                //触发界面设备状态连接为绿色
                                                MainWindow.OnLine();

                                            }));
                                            // These flags must be true before DataDistribution
                                            // starts, because its outer loop exits as soon as
                                            // bl_handleMessage reads false.
                                            MainWindow.bl_getMessage = true;
                                            MainWindow.bl_handleMessage = true;
                                            MainWindow.bl_readTechPoint = true;

                                            //初始化裁判器数据集合
                                            judgePortLs = new BlockingCollection<List<byte>>();

                                            //重新实例化异步任务取消标志
                                            cts = new CancellationTokenSource();
                                            // The token goes to the receive task so that
                                            // SerialThreadStop can cancel it through cts.
                                            CancellationToken ct = cts.Token;
                                            // The task is created unstarted. SerialInitThread
                                            // stores it in _getReceive and SerialThreadStart
                                            // starts it; this order is required because
                                            // SerialThreadStart starts whatever _getReceive holds.
                                            SerialInitThread(new Task(MainWindow.testDelegate, ct), sp);
                                            SerialThreadStart();

                                            //启动数据处理线程
                                            Task handleDataTask = new Task(DataDistribution);
                                            // DataDistribution runs on its own task and keeps
                                            // draining ls until bl_handleMessage becomes false.
                                            handleDataTask.Start();

                                            //实例化判断机信号是否需要传入传出的标志控件
                                            judgeEvent = new ManualResetEvent(true);
                                            // The break leaves the foreach over ports, so no
                                            // further ports are probed once the receiver is
                                            // connected.
                                            break;
                                        }

                                        else
                                        {
                                            //发给串口，本次不进行接收
                                            sp.Close();
                                        }
                                    }
                                }



                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        // Any failure, such as a port that cannot be opened or a duplicate port
                        // name, is logged. The probing loop then starts again from a fresh device
                        // list.
                        Log.Error(MatchException.GetError(exception));
                    }
                    finally
                    {

                    }

                }

                // Watches the connected port. The loop ends only when it sets the state back to
                // UnConnect, after which the outer loop resumes probing.
                while (MainWindow.matchProcessContext.receiverStateEnum == ReceiverStateEnum.Connect)
                {
                    //是否离线
                    try
                    {
                        // Only a closed port counts as a disconnect; an open port that has stopped
                        // sending data is not detected here.
                        if (!sp.IsOpen)
                        {
                            lock (MainWindow._isReceiverConnect)
                            {
                                // The states are reset to the form the probing loop expects, with
                                // reconnectStateEnum at InMatch until a new reply is accepted.
                                MainWindow.matchProcessContext.reconnectStateEnum = ReconnectStateEnum.InMatch;//重连线程进入匹配
                            }

                            MainWindow.matchProcessContext.receiverStateEnum = ReceiverStateEnum.UnConnect;
                            MainWindow.matchProcessContext.receiverOnlineStateEnum = ReceiverOnlineStateEnum.OffLine;

                            sp.Close();

                            MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                            {
                                //触发界面设备状态连接为红色
                                MainWindow.OffLine();
                            }));


                            // Clearing bl_handleMessage ends DataDistribution's outer loop once
                            // its current drain finishes. A later reconnect starts a new
                            // DataDistribution task.
                            MainWindow.bl_getMessage = false;
                            MainWindow.bl_handleMessage = false;
                            MainWindow.bl_readTechPoint = false;
                        }
                    }
                    catch (Exception exception)
                    {
                        Log.Error(MatchException.GetError(exception));
                    }

                    // The port state is checked about once a second, so a disconnect is noticed
                    // within roughly that time.
                    Thread.Sleep(1000);
                }
            }
        }


        /// <summary>
        /// 数据处理线程，不断的处理接收到的任意协议数据
        /// </summary>
        public void DataDistribution()
        {



            // Runs until bl_handleMessage is false. Each outer pass drains ls completely, then
            // sleeps 20 ms before checking again.
            while (MainWindow.bl_handleMessage)
            {
                // Count is read without the lock, and the lock is taken per frame, so other
                // threads holding the same lock can add frames between items.
                while (MainWindow.matchProcessContext.ls.Count > 0)
                {
                    try
                    {


                        lock (MainWindow.matchProcessContext.ls)
                        {
                            // Frames are handled oldest first. After its handler returns, the
                            // frame is removed by reference at the end of the lock block; a
                            // handler that throws skips that removal and leaves the frame to the
                            // catch below.
                            List<byte> bytemodel = MainWindow.matchProcessContext.ls.First();
                            // The second byte selects the handler. Values with no case, and 0x24
                            // whose case is empty, are removed without any action.
                            switch (bytemodel[1])
                            {
                                case 0x23:
                                    {

                                        //读编码
                                        ProtocolResolve.GetNumberMac(bytemodel);

                                    }
                                    break;
                                // Hit frames are parsed only when testStateEnum is Invalid,
                                // receiveMatchDataEnum is UnReceive and IsHandleDeviceData is set.
                                // During an Effective test the frame goes to the equipment check
                                // window instead; in any other combination it is dropped.
                                case 0x21:
                                    {


                                        //防止测试系统过程中（为了在测试时，提供正常的串口活动）
                                        if (MainWindow.matchProcessContext.testStateEnum == TestStateEnum.Invalid && MainWindow.matchProcessContext.receiveMatchDataEnum == ReceiveMatchDataEnum.UnReceive)
                                        {
                                            if (MainWindow.matchProcessContext.IsHandleDeviceData)
                                            {


                                                DParsingPro(bytemodel);

                                            }
                                        }
                                        else if (MainWindow.matchProcessContext.testStateEnum == TestStateEnum.Effective) //测试护具
                                        {
                                            //传到测试界面
                                            EquCheckWindow.pequCheckWindow.DParsing(bytemodel);
                                        }
                                    }
                                    break;
                                // Uses the same gating as the 0x21 case, with an extra condition:
                                // DoubleHelper.GetUsePunch() must return 1 for strike frames to be
                                // parsed outside a test. Any other value drops them.
                                case 0x26:
                                    {

                                        //防止测试系统过程中，识别器发送数据干扰
                                        if (MainWindow.matchProcessContext.testStateEnum == TestStateEnum.Invalid && MainWindow.matchProcessContext.receiveMatchDataEnum == ReceiveMatchDataEnum.UnReceive)
                                        {

                                            if (MainWindow.matchProcessContext.IsHandleDeviceData && DoubleHelper.GetUsePunch() == 1)//判断是否解析护具击打数据
                                            {
                                                DParsingProPunch(bytemodel);
                                            }
                                        }
                                        else if (MainWindow.matchProcessContext.testStateEnum == TestStateEnum.Effective) //测试护具
                                        {
                                            //传到测试界面
                                            EquCheckWindow.pequCheckWindow.DParsing(bytemodel);
                                        }


                                    }
                                    break;
                                // Battery frames are shown on the main window regardless of test
                                // or receive state.
                                case 0x22:
                                    {



                                        //实时显示护具的电量
                                        MainWindow.Showelectricity(bytemodel);

                                    }
                                    break;
                                case 0x24:
                                    {



                                    }
                                    break;
                                //回复发射器的心跳数据
                                case 0x25:
                                    {

                                        // Heartbeat frames are passed to MainWindow.LanucherStatus
                                        // regardless of test or receive state.
                                        MainWindow.LanucherStatus(bytemodel);
                                    }
                                    break;
                                // 识别器
                                case 0x11:
                                    {


                                        //接收到识别器数据，非测试状态下播放报警声
                                        if (bytemodel[7] == 8 || bytemodel[7] == 4)
                                        {

                                            // Byte 7 values 8 or 4 sound the alarm in every state
                                            // except an Effective test. This check runs before,
                                            // and independently of, the parsing gate below.
                                            if (MainWindow.matchProcessContext.testStateEnum != TestStateEnum.Effective)
                                            {
                                                DeviceUtils.PlayAlarm();
                                            }
                                        }

                                        //防止测试系统过程，识别器发送数据干扰
                                        if (!EquCheckWindow.IsTestPro
                                            && MainWindow.matchProcessContext.receiveMatchDataEnum ==
                                            ReceiveMatchDataEnum.UnReceive)
                                        {

                                            // Outside the equipment test, judge frames are parsed
                                            // only in UnReceive state with IsHandleDeviceData set.
                                            // During a test, they go to the check window instead;
                                            // here the test is tracked by EquCheckWindow.IsTestPro
                                            // rather than testStateEnum.
                                            if (MainWindow.matchProcessContext.IsHandleDeviceData)
                                            {
                                                // With one judge device configured, only frames
                                                // whose bytes 3 to 6, rendered as hex, equal
                                                // judge1Device's name are parsed; frames from other
                                                // devices are dropped. With any other count, every
                                                // frame goes to GetJudgeInfo.
                                                if (MainWindow.matchProcessContext.judgeCounts == 1)
                                                {



                                                    //从一个裁判器读取数据,解析读取有效得分击打数据
                                                    if (CRC.ByteArrayToHexString(new byte[] { bytemodel[3], bytemodel[4], bytemodel[5], bytemodel[6] }) == MainWindow.pMainWindow.judge1Device.getDeviceName())
                                                    {
                                                        ReadJudgePointsWithOne(bytemodel);
                                                    }
                                                }
                                                else//从两个裁判器读取数据，解析读取有效得分击打数据 
                                                {

                                                    GetJudgeInfo(bytemodel);
                                                }
                                            }
                                        }
                                        //传到测试界面
                                        else if (EquCheckWindow.IsTestPro)
                                        {

                                            EquCheckWindow.pequCheckWindow.DParsing(bytemodel);

                                        }
                                    }
                                    break;
                                default:
                                    break;
                            }

                            //处理完，删除掉改条数据
                            MainWindow.matchProcessContext.ls.Remove(bytemodel);
                        }
                    }
                    catch (Exception exception)
                    {
                        // The first frame is the one that was being handled, so removing it here
                        // stops a frame that keeps throwing from being retried forever.
                        Log.Error(MatchException.GetError(exception));
                        lock (MainWindow.matchProcessContext.ls)
                        {
                            // The count check keeps First from throwing on an empty list.
                            if (MainWindow.matchProcessContext.ls.Count() > 0)
                            {
                                MainWindow.matchProcessContext.ls.Remove(MainWindow.matchProcessContext.ls.First());
                            }
                        }
                    }

                }
                // The pause keeps this thread from spinning while ls is empty.
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// 串口初始化线程
        /// </summary>
        /// <param name="thread"></param>
        /// <param name="_serialPort"></param>
        public void SerialInitThread(Task thread, System.IO.Ports.SerialPort _serialPort)
        {
            // Stores the unstarted receive task in _getReceive, opening the port first if it is
            // closed. If Open throws, the task is not stored, _getReceive keeps its previous value
            // and the failure is only logged.
            try
            {
                if (_serialPort.IsOpen)
                {
                    _getReceive = thread;
                }
                else
                {
                    _serialPort.Open();
                    _getReceive = thread;
                }
            }
            catch (Exception ex)
            {
                // _getReceiveRuning is only cleared here; it is set to true by SerialThreadStart.
                _getReceiveRuning = false;
                Log.Error(MatchException.GetError(ex));
            }
        }

        /// <summary>
        /// 代理方法（配合接收线程）
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        private Task GetThread(Task t)
        {
            // Stores t only when no task is held yet, then starts whichever task _getReceive holds
            // and returns t. If another task was already stored, that task is started and t is
            // returned unstarted. Start on a task that has already run throws
            // InvalidOperationException, which is not caught here.
            if (_getReceive == null)
            {
                this._getReceive = t;
            }
            _getReceive.Start();
            return t;
        }

        /// <summary>
        /// 开启后台线程获取数据
        /// </summary>
        public void SerialThreadStart()
        {
            try
            {

                // Task.Start throws InvalidOperationException for a task that was already started,
                // and a null _getReceive throws NullReferenceException. Either error is logged,
                // and _getReceiveRuning is set to false.
                _getReceive.Start();
                _getReceiveRuning = true;
            }
            catch (Exception ex)
            {
                _getReceiveRuning = false;
                Log.Error(MatchException.GetError(ex));
            }
        }

        /// <summary>
        /// 关闭线程
        /// </summary>
        public void SerialThreadStop()
        {
            try
            {
                // Cancelling cts completes a task that was built with its token but has not
                // started yet. A running task completes only when its delegate returns, so the
                // loop below waits, with no time limit, blocking the caller.
                cts.Cancel();
                while (!_getReceive.IsCompleted)
                {
                    //等待线程关闭（未关闭则阻止后续操作）
                    Thread.Sleep(10);
                }
            }
            catch (Exception e)
            {
                // If cts or _getReceive is null, the resulting NullReferenceException is only
                // logged, and the method returns without waiting.
                Log.Error(MatchException.GetError(e));

            }
        }






    }
}
