/*
 * Extends BaseDevice with an on/off interface flag, which it reports as one of two events, and
 * with copying another device's state into this one.
 */
using SelreLin.SerialPortContext;

namespace SelreLin.Device
{
    /// <summary>
    /// 护具传感器(头部/身体)
    /// </summary>
    public class ProtectiveDevice : BaseDevice
    {
        public delegate void InterfaceOnLine();
        public delegate void InterfaceOffLine();
        public event InterfaceOnLine interfaceOnLineEvent;
        public event InterfaceOffLine interfaceOffLineEvent;

        /// <summary>
        /// 启动器启用(true)/退出(false)
        /// </summary>
        public bool InterfaceStatus { get; set; }

        public ProtectiveDevice(int sec) : base(sec) { }

        /// <summary>
        /// 按InterfaceStatus触发界面状态信号
        /// </summary>
        public void emitInterfaceStatus()
        {
            // Raises exactly one of the two events per call, and ?.Invoke skips it when no handler
            // is attached.
            if (InterfaceStatus)
                interfaceOnLineEvent?.Invoke();
            else
                interfaceOffLineEvent?.Invoke();
        }

        /// <summary>
        /// 切换组别时复制设备的名称、授权和状态
        /// </summary>
        public void Set(ProtectiveDevice dev)
        {
            // A null source name becomes empty because setDeviceName upper-cases its argument.
            // setStatus only sets the flag, so copying the state starts or stops no timers.
            setDeviceName(dev.getDeviceName() ?? "");
            SetEmpower(dev.IsEmpower);
            setStatus(dev.getStatus());
            InterfaceStatus = dev.InterfaceStatus;
        }
    }
}
