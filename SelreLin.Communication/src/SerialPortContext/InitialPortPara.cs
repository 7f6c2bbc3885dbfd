using System.IO.Ports;

namespace SelreLin.Communication.SerialPortContext
{
    /// <summary>
    ///  关于信号io通信协议类
    /// </summary>
    public class InitialPortPara
    {
        /// <summary>
        /// Holds no state; the methods are virtual so subclasses can change how ports are set up
        /// and opened.
        /// </summary>
        public  InitialPortPara()
        {
        }

       

        /// <summary>
        /// 给串口设定相关参数函数
        /// </summary>
        /// <param name="baurate">波特率</param>
        /// <param name="databits">数据位</param>
        /// <param name="stopbits">停止位</param>
        /// <param name="parity">奇偶性</param>
        /// <returns></returns>
        public virtual SerialPort InitPortPara(int baurate, int databits, StopBits stopbits, Parity parity)
        {
            // PortName keeps the SerialPort default, so the caller has to set it before opening.
            SerialPort module_sp = new SerialPort();
            module_sp.BaudRate = baurate;//波特率
            module_sp.DataBits = databits;//数据位
            module_sp.StopBits = stopbits;//停止位
            module_sp.Parity = parity;//奇偶性


            return module_sp;
        }

        public virtual SerialPort InitPortPara(string portName, int baurate, int databits, StopBits stopbits, Parity parity)
        {
            SerialPort module_sp = new SerialPort();
            module_sp.PortName = portName;
            module_sp.BaudRate = baurate;//波特率
            module_sp.DataBits = databits;//数据位
            module_sp.StopBits = stopbits;//停止位
            module_sp.Parity = parity;//奇偶性


            return module_sp;
        }

        

        /// <summary>
        /// 串口打开函数
        /// </summary>
        /// <param name="sp"></param>
        public virtual void OpenPortPara(SerialPort sp)
        {
            // Closes first because opening an already-open port throws.
            try
            {
                if(sp.IsOpen)
                {
                    sp.Close();
                }
                sp.Open();
            }
            catch
            {
            }
        }



        public virtual void ClosePortPara(SerialPort sp)
        {
            // Calling Close on a port that is already closed does not throw.
            sp.Close();
        }
    }


    /// <summary>
    /// 驱动模式标志字节静态类
    /// </summary>
    public class SignByte
    {
        /// <summary>
        /// 重置当前攻击部位（下位机标志为0）
        /// </summary>
        public const int ZeroHitLevel = 0;

        /// <summary>
        /// 判断上位机发送给接口盒的数据是开启有效击中部位还是关闭有效击中部位
        /// </summary>
        public const int RfidFlag = 9;

        /// <summary>
        /// 击中部位标志
        /// </summary>
        public const int HitLevelMark = 8;


        /// <summary>
        /// 击中高低部位标志
        /// </summary>
        public const int HithightLevelMark = 7;

        /// <summary>
        /// 本地模式标志
        /// </summary>
        public const int CMDLocal = 1;

        /// <summary>
        /// 返回数据的长度
        /// </summary>
        public const int InterfaceStatusWithEle = 10;


        /// <summary>
        /// 状态读传感器数据
        /// </summary>
        public const byte SensorsSign = 1;

        /// <summary>
        /// 监听踢击
        /// </summary>
        public const byte JudgeSign = 2;
    }



}
