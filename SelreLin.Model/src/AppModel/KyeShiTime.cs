/*
 * Bindable clock value; each of the Minute, Second and Time setters raises PropertyChanged with a
 * null name, so bindings refresh every property on the object.
 */
using System.ComponentModel;

namespace SelreLin.Model.AppModel
{
    public class KyeShiTime : INotifyPropertyChanged
    {
        private float minute;

        private float second;

        private string time;

        public float Minute { get => minute; set { minute = value; RaiseNotifyPropertyChange(); } }
        public float Second { get => second; set { second = value; RaiseNotifyPropertyChange(); } }
        /// <summary>
        /// Time is a separate stored string and is not derived from Minute and Second, so all three
        /// must be set to stay consistent.
        /// </summary>
        public string Time { get => time; set { time = value; RaiseNotifyPropertyChange(); } }

         #region property notification

        public event PropertyChangedEventHandler PropertyChanged;
        public void RaiseNotifyPropertyChange(string propertyName = null)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
