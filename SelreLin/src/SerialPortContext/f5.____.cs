/*
 * Tracks whether one serial-port device is still answering, using two WPF dispatcher timers that
 * tick on the UI thread. Each nonzero value passed to setEle marks the device online, raises
 * restEvent and restarts the silence timer. If that timer elapses first, the device is marked
 * offline, an inquiry is written to the matched port and a two-second reply timer starts. If the
 * reply timer also elapses, InquireEvent is raised. IsAvailable combines this online flag with the
 * authorisation flag.
 */
using SelreLin.Model;
using SelreLin.Untiy;
using System;
using System.Runtime.CompilerServices;
using System.Windows;

namespace SelreLin.SerialPortContext
{
    /// <summary>
    /// 测试对象(亮牌器质量)
    /// </summary>
    public class BaseDevice
    {
        public delegate void InquireEle();
        public delegate void OutTime();
        public delegate void ResetOutTime();
        public delegate void ResetZero();
        public event OutTime outtimeEvent;
        public event InquireEle InquireEvent;
        public event ResetOutTime restEvent;
        public event ResetZero resetZeroEvent;

        /// <summary>
        /// Silence timer: its interval comes from the constructor, and every nonzero setEle
        /// restarts it.
        /// </summary>
        System.Windows.Threading.DispatcherTimer timer = new System.Windows.Threading.DispatcherTimer();
        /// <summary>
        /// Reply timer, fixed at two seconds after an inquiry is sent.
        /// </summary>
        System.Windows.Threading.DispatcherTimer waitAskTimer = new System.Windows.Threading.DispatcherTimer();
        private bool m_isOnLine;                    //是否在线
        private bool isEmpower;                     //电器是否授权使用
        private bool isEnable;                      //是否可用
        private object m_obj = new object();
        private int m_ele = 0;
        private string m_deviceName;

        public bool IsEmpower
        {
            get { return isEmpower; }
            set { isEmpower = value; }
        }
        
        /// <summary>
        /// Neither timer is started here, so silence is only watched after the first nonzero setEle
        /// or an explicit AskTimerStart; until then the device counts as online.
        /// </summary>
        public BaseDevice(int sec)
        {
            timer.Interval = new TimeSpan(0, 0, sec);
            timer.Tick += new EventHandler(HandleOutTime);

            waitAskTimer.Interval = new TimeSpan(0, 0, 2);
            waitAskTimer.Tick += new EventHandler(AskOutTime);

            m_isOnLine = true;
        }

        /// <summary>
        /// With sec = 5, a device that stops reporting is queried 5 seconds after its last value,
        /// and InquireEvent follows 2 seconds later unless a reply arrives.
        /// </summary>
        private void HandleOutTime(object sender, EventArgs e)
        {           
            lock (m_obj)
                m_isOnLine = false;

            timer.Stop();
            AskTimerStart();
        }

        public void AskTimerStart()
        {
            m_isOnLine = false;
            InquireEleFromPort();
            waitAskTimer.Start();
        }

        private void AskOutTime(object sender, EventArgs e)//询问亮牌器如果没有反应，改变为离线状态
        {
            lock (m_obj)
                m_isOnLine = false;

            InquireEvent(); 
            waitAskTimer.Stop();
        }
        
        public int getEle()
        {
            return m_ele;
        }
        
        public void setEle(int ele)
        {
            lock (m_obj)
            {
                // Zero is ignored entirely: it leaves the stored value, the timers and the online
                // flag unchanged.
                if (ele == 0)  
                    return;
                timer.Stop();
                waitAskTimer.Stop();
                m_isOnLine = true;
                restEvent();
                m_ele = ele;
                timer.Start();
            }
        }

        public bool getStatus()
        {
            return m_isOnLine;
        }

        public void setStatus(bool status)
        {
            lock (m_obj)
                m_isOnLine = status;
        }

        public string getDeviceName()
        {
            return m_deviceName;
        }

        public void setDeviceName(string name)
        {
            lock (m_obj)
                m_deviceName = name.ToUpper();
        }

        public void SetEmpower(bool ok)
        {
            isEmpower = ok;
        }

        public bool IsAvailable()
        {
            if (isEmpower && m_isOnLine)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Stops both timers and returns the fields to their defaults; event subscriptions are
        /// kept.
        /// </summary>
        public void close()
        {
            lock (m_obj)
            {
                timer.Stop();
                waitAskTimer.Stop();
                m_deviceName = "";
                m_isOnLine = true;
                m_ele = 0;
                isEmpower = true;
                isEnable = false;
            }
        }

        /// <summary>
        /// Sends a fixed command prefix followed by the device name as stored by setDeviceName.
        /// </summary>
        private void InquireEleFromPort()
        {
            ProtocolResolve.WriteToPort(MainWindow.matchPort, "a52209"+m_deviceName);
        }
        
        public void emitInquireEvent()
        {
            InquireEvent();
        }

        /// <summary>
        /// Marks the device online, records 99 through setEle while ignoring any exception, then
        /// raises restEvent again.
        /// </summary>
        public void emitRestEvent()
        {
            m_isOnLine = true;
            try
            {
                setEle(99);
            }
            catch
            {
            }
            restEvent();
        }
    }
}
