/*
 * Holds one scoring event for data binding. It records which judges voted on the left and right
 * side and what values they entered, sensor and technique flags, the device and corner that
 * scored, and display text, brushes and an image path. IsEffictive and IsRightEffictive decide
 * whether the votes count, and only judge1, judge1Background and imagepath raise PropertyChanged
 * when set.
 */
using System;
using System.Windows.Media;

namespace SelreLin.Untiy.StateExt
{

    public class ScoreContent : System.ComponentModel.INotifyPropertyChanged
    {
        public Guid Guid { get; set; }
        public bool IsJudge1 { get; set; }
        public bool IsJudge2 { get; set; }
        public bool IsJudge3 { get; set; }
        public bool IsRightJudge1 { get; set; }
        public bool IsRightJudge2 { get; set; }
        public bool IsRightJudge3 { get; set; }

        /// <summary>
        /// Public backing field of judge1; assigning it directly skips the change notification, so
        /// bindings see new values only through judge1.
        /// </summary>
        public string Judge1;

        public string judge1
        {
            get { return Judge1; }
            set
            {
                Judge1 = value;
                // No name is passed, so propertyName is null, which WPF bindings treat as every
                // property of this object having changed.
                this.RaiseNotifyPropertyChange();
            }
        }
        public string judge2 { get; set; }


        public string judge3 { get; set; }


        public string judges1 { get; set; }


        public string judges2 { get; set; }


        public string judges3 { get; set; }

        public System.Windows.Media.SolidColorBrush Judge1Background;

        public SolidColorBrush judge1Background
        {
            get { return Judge1Background; }
            set
            {
                Judge1Background = value;
                this.RaiseNotifyPropertyChange();
            }
        }

        public SolidColorBrush judge2Background { get; set; }
        public SolidColorBrush judge3Background { get; set; }

        public string hitLevel { get; set; }


        public string Imagepath;
        public string imagepath
        {
            get { return Imagepath; }
            set
            {
                Imagepath = value;
                this.RaiseNotifyPropertyChange();
            }
        }

        /// <summary>
        /// An unassigned value is 0, which is DeviceType.NONE.
        /// </summary>
        public Enum.PssEnum.DeviceType DeviceType { get; set; }

        /// <summary>
        /// 0:代表蓝方， 1：代表红方
        /// </summary>
        public int Corner { get; set; }

        #region INotifyPropertyChanged域
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        #endregion

        private bool _isGetScore;

        public bool IsGetScore
        {
            get { return _isGetScore; }
            set
            {

                lock (getScoreMutex)
                {
                    _isGetScore = value;
                }
            }
        }

        

        /// <summary>
        /// Initialized with the object, so the lock in IsGetScore never sees a null mutex.
        /// </summary>
        private System.Object getScoreMutex = new System.Object();
      

        /// <summary>
        /// 当前比赛的裁判数量
        /// </summary>
        /// <param name="judgecount">裁判数量，1或3</param>
        /// <returns></returns>
        public bool IsEffictive(int judgecount = 3)
        {
            // A count of 1 accepts the score whatever the votes; any other count, including 2,
            // uses the three-judge rules below.
            if (judgecount == 1)
                return true;
            // Either exactly two voting judges must agree, or all three must. For example, judges1
            // = judges2 = "1" with judge 3 not voting passes, but if judge 3 also voted "2" the
            // result is false. Values compare with ordinal string ==, so two unset (null) values
            // count as agreeing.
            if ((IsJudge1 && IsJudge2 && !IsJudge3 && judges1 == judges2)
        || (IsJudge2 && IsJudge3 && !IsJudge1 && judges2 == judges3)
        || (IsJudge3 && IsJudge1 && !IsJudge2 && judges1 == judges3)
        || (IsJudge1 && IsJudge2 && IsJudge3 && judges1 == judges2 && judges2 == judges3))
            {
                return true;
            }
            else
                return false;
        }

        public bool IsRightEffictive(int judgecount = 3)
        {
            if (judgecount == 1)
                return true;
            // Uses the IsRightJudge flags but the same judges1 to judges3 values as IsEffictive,
            // so both sides read one shared set of entered values.
            if ((IsRightJudge1 && IsRightJudge2 && !IsRightJudge3 && judges1 == judges2)
        || (IsRightJudge2 && IsRightJudge3 && !IsRightJudge1 && judges2 == judges3)
        || (IsRightJudge3 && IsRightJudge1 && !IsRightJudge2 && judges1 == judges3)
        || (IsRightJudge1 && IsRightJudge2 && IsRightJudge3 && judges1 == judges2 && judges2 == judges3))
            {
                return true;
            }
            else
                return false;
        }


        public bool IsThreeJudge()
        {
            // Checks only the left-side flags IsJudge1 to IsJudge3; the IsRightJudge flags play no
            // part.
            if (IsJudge3 && IsJudge1 && IsJudge2)
                return true;
            else
                return false;

        }

        public DateTime SensorsTime { get; set; }
        public Enum.PssEnum.DeviceType SensorsType { get; set; }
        public bool IsSensor { get; set; }

        public bool IsPunch { get; set; }
        public bool IsHead { get; set; }
        public bool IsBody { get; set; }
        public bool IsHeadTech { get; set; }
        public bool IsBodyTech { get; set; }
        public bool IsPunchTech { get; set; }

        public bool IsBodyTechSKick { get; set; }

        public string pro { get; set; }

        public void RaiseNotifyPropertyChange(string propertyName = null)
        {
            // The null-conditional call makes raising with no subscribers a no-op.
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }




    }
}
