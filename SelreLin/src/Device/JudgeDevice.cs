/*
 * JudgeDevice passes its int argument straight to BaseDevice and adds only a private object field;
 * JudgeDeviceEventArgs bundles a progress bar, a label and a JudgeDevice into one object.
 */
using SelreLin.SerialPortContext;
using SelreLin.Untiy.Enum;
using System.Windows.Controls;

namespace SelreLin.Device
{
    public class JudgeDevice : BaseDevice
    {
        private object m_object = new object();
        public JudgeDevice(int sec) : base(sec) { }
    }

    public class JudgeDeviceEventArgs
    {
        public ProgressBar progressBar { get; set; }
        public Label label { get; set; }
        public JudgeDevice judgeDevice { get; set; }
        public JudgeDeviceEventArgs(ProgressBar progressBar,Label label,JudgeDevice judgeDevice)
        {
            this.progressBar = progressBar;
            this.label = label;
            this.judgeDevice = judgeDevice;
        }
    }
}
