/*
 * Observable round clock values: setting Minute, Second or Time stores the value and raises
 * PropertyChanged even when the value is unchanged. RoundTimeModel exposes one static RoundTime
 * that every reader shares.
 */
using System.ComponentModel;

namespace SelreLin.Model.AppModel
{
    /// <summary>
    /// 回合时间管理
    /// </summary>
    public class RoundTime:INotifyPropertyChanged
    {
        private float minute;
        public float Minute
        {
            get { return minute; }
            set
            {
                minute = value;
                // No name is passed and the parameter has no CallerMemberName attribute, so the
                // event carries a null name, which listeners read as every property having
                // changed.
                RaiseNotifyPropertyChange();
            }
        }
        private float second;
        public  float Second
        {
            get { return second; }
            set
            {
                second = value;
                RaiseNotifyPropertyChange();
            }
        }

        private string time;

        public string Time
        {
            get { return time; }
            set
            {
                time = value; 
                RaiseNotifyPropertyChange();
            }
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        public void RaiseNotifyPropertyChange(string? propertyName = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    public class RoundTimeModel 
    {
     public static   RoundTime roundTime = new RoundTime();
    
    }
    
}
