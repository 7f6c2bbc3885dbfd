/*
 * Holds one device's state (id, type, hit level, name, status, battery level, enable and online
 * flags, a time and a log line status) together with references to WPF controls and a window. Init
 * resets the state and Set copies it from another device. Each does so either inside a lock on the
 * caller-supplied object or without any lock. setEle stores a battery level and notifies eleEvent
 * subscribers. The properties read and write fields without locking, so code that needs
 * consistency with a locked Init or Set must lock the same object itself.
 */
using System;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using SelreLin.Untiy.Enum;

namespace SelreLin.Untiy.UtilsExt
{

    public class PssDevice
    {


        /// <summary>
        /// 设备id
        /// </summary>
        private int id;
        /// <summary>
        /// 设备类型
        /// </summary>
        private int deviceType;
        /// <summary>
        /// 击打状态
        /// </summary>
        private int hitLevel;
        /// <summary>
        /// 设备名称
        /// </summary>
        private string deviceName;

        /// <summary>
        /// 击打状态
        /// </summary>
        private bool status;

        /// <summary>
        /// 电量
        /// </summary>
        private int ele;

        /// <summary>
        /// Stored only through the ProgressBar property. Init and Set neither touch nor copy it.
        /// </summary>
        private ProgressBar progressBar;

        private ProgressBar progressBarMain;


        /// <summary>
        /// True after construction and after either Init path. Set copies it from the other device.
        /// </summary>
        private bool interfaceStatus;
        /// <summary>
        /// The constructors and Init assign this through Enable, while Set writes the field
        /// directly. The property does nothing more, so the effect is the same.
        /// </summary>
        private bool enable;


        /// <summary>
        /// A lock object supplied by the caller, so devices given the same object share the lock.
        /// </summary>
        private object lck;
        private Label eleLabel;
        private Window win;

        /// <summary>
        /// Changed only by the property and by the locked Init, which sets it true.
        /// </summary>
        private bool isOnline;


        /// <summary>
        /// Holds a point in time despite its name. Neither Init nor Set changes it.
        /// </summary>
        private DateTime timeSpan;

        /// <summary>
        /// Set to ONLINE only by the locked Init. Set does not copy it.
        /// </summary>
        private PssEnum.DeviceLineStatus logLineStatus;

        private Thread thread;


        public int Id
        {
            get => id;
            set => id = value;
        }



        public int HitLevel
        {
            get => hitLevel;
            set => hitLevel = value;
        }

        public string DeviceName
        {
            get => deviceName;
            set => deviceName = value;
        }

        public bool Status
        {
            get => status;
            set => status = value;
        }

        public int Ele
        {
            get => ele;
            set => ele = value;
        }

        /// <summary>
        /// Only this method raises eleEvent. Assigning the Ele property stores the value without
        /// notifying anyone.
        /// </summary>
        public void setEle(int ele)
        {
            this.ele = ele;
            // Raises eleEvent when a handler is subscribed.
            eleEvent?.Invoke();

        }

        public int DeviceType
        {
            get => deviceType;
            set => deviceType = value;
        }


        public System.Windows.Controls.ProgressBar ProgressBar
        {
            get => progressBar;
            set => progressBar = value;
        }
        public System.Windows.Controls.ProgressBar ProgressBarMain
        {
            get => progressBarMain;
            set => progressBarMain = value;
        }

        public bool InterfaceStatus
        {
            get => interfaceStatus;
            set => interfaceStatus = value;
        }

        public bool Enable
        {
            get => enable;
            set => enable = value;
        }

        public Window Win
        {
            get => win;
            set => win = value;
        }
        public Label EleLabel
        {
            get => eleLabel;
            set => eleLabel = value;
        }

        public bool IsOnline
        {
            get => isOnline;
            set => isOnline = value;
        }

        public DateTime TimeSpan
        {
            get => timeSpan;
            set => timeSpan = value;
        }

        public PssEnum.DeviceLineStatus LogLineStatus
        {
            get => logLineStatus;
            set => logLineStatus = value;
        }

        /// <summary>
        /// Only this constructor stores the window; the object-only constructor leaves win null.
        /// </summary>
        public PssDevice(ProgressBar bar, Label lbl, Window w,object obj)
        {
            // Neither constructor assigns the progress bars or the label; those stay null until
            // set through properties.
            lck = obj; 
            id = 0;
            deviceType = 0;
            hitLevel = 0;
            deviceName = "";
            status = false;
            ele = 0;
            interfaceStatus = true;
            Enable = true;
            win = w;

        }


        /// <summary>
        /// If obj is null, the locked paths of Init and Set throw on lock(null). That exception is
        /// caught and logged, so the reset or copy does not happen.
        /// </summary>
        public PssDevice(object obj)
        {
            lck = obj;
            id = 0;
            deviceType = 0;
            hitLevel = 0;
            deviceName = "";
            status = false;
            ele = 0;
            interfaceStatus = true;
            Enable = true;
        }

        /// <summary>
        /// IsLock defaults to false. Either path catches exceptions and logs them through GetError
        /// instead of rethrowing.
        /// </summary>
        public void Init(bool IsLock = false)
        {

            try
            {
                if (IsLock)
                {
                    lock (lck)
                    {
                        id = 0;
                        deviceType = 0;
                        hitLevel = 0;
                        deviceName = "";
                        status = false;
                        ele = 0;
                        interfaceStatus = true;
                        // The locked reset leaves Enable false and marks the device online, while
                        // the unlocked reset leaves Enable true and keeps the online state.
                        Enable = false;
                        isOnline = true;
                        LogLineStatus = PssEnum.DeviceLineStatus.ONLINE;

                    }
                }
                else
                {
                    id = 0;
                    deviceType = 0;
                    hitLevel = 0;
                    deviceName = "";
                    status = false;
                    ele = 0;
                    interfaceStatus = true;
                    Enable = true;
                }
            }
            catch (Exception ex)
            {

                LogExt.Log.Error(MatchException.GetError(ex));
            }


        }

        /// <summary>
        /// Parameterless, so handlers must read Ele from the device they subscribed to.
        /// </summary>
        public delegate void delegateGetEle();

        /// <summary>
        /// Handlers run synchronously on whichever thread calls setEle.
        /// </summary>
        public event delegateGetEle eleEvent;



        /// <summary>
        /// Battery level, online state and time are not copied; dev must not be null or the error
        /// is only logged.
        /// </summary>
        public void Set(PssDevice dev, bool IsLock = false)
        {

            try
            {
                // Only this device's lck is taken. dev's fields are read without dev's lock unless
                // both devices were given the same object.
                if (IsLock)
                {
                    lock (lck)
                    {
                        id = dev.Id;
                        deviceType = dev.DeviceType;
                        hitLevel = dev.HitLevel;
                        deviceName = dev.DeviceName;
                        status = dev.Status;
                        interfaceStatus = dev.InterfaceStatus;
                        enable = dev.Enable;

                    }
                }
                else
                {
                    id = dev.Id;
                    deviceType = dev.DeviceType;
                    hitLevel = dev.HitLevel;
                    deviceName = dev.DeviceName;
                    status = dev.Status;
                    interfaceStatus = dev.InterfaceStatus;
                    enable = dev.Enable;
                }
            }
            catch (Exception ex)
            {

                LogExt.Log.Error(MatchException.GetError(ex));
            }

        }

        private delegate void CheckTimeInterval();




    }
}
