/*
 * Bindable clock value whose Minute, Second and Time setters each raise PropertyChanged with a
 * null name, refreshing every binding on the object at once.
 */
using System.ComponentModel;

namespace SelreLin.Model.AppModel
{
    public class DoctTime : INotifyPropertyChanged
    {
        private float minute;

        private float second;

        private string time;

        public float Minute { get => minute; set { minute = value; RaiseNotifyPropertyChange(); } }
        public float Second { get => second; set { second = value; RaiseNotifyPropertyChange(); } }
        /// <summary>
        /// Time is stored independently; setting Minute or Second does not rebuild it, so callers
        /// keep the text in step themselves.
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
