/*
 * Represents a bindable athlete entry whose name, flag, flag name, team name and flag path setters
 * raise PropertyChanged, alongside plain properties for IDs, left and right foot RFID lists and a
 * score object. The constructor fills name, IDs, flag and flag name with empty strings and creates
 * empty RFID lists, so those are non-null on a fresh object, while TeamName, FlagPath and
 * AthletesScore start null.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace SelreLin.Model.AppModel
{
    public class Athletes : INotifyPropertyChanged
    {
        private string name;

        private string flag;

        private string flagName;

        private string teamName;

        private string flagPath;


        public string AthletesName
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
                // Raising with no argument passes a null property name, which WPF bindings treat
                // as every property of this object having changed.
                RaiseNotifyPropertyChange();
            }
        }

        public string AthletesId { get; set; }

        public string AthleteUid{ get; set; }

        public string AthletesFlag
        {
            get
            {
                return flag;
            }
            set
            {
                flag = value;
                RaiseNotifyPropertyChange();
            }
        }

        public string FlagName {
            get
            {
                return flagName;
            }

            set
            {
                flagName = value;
                RaiseNotifyPropertyChange();
            }
        }
        public string TeamName
        {
            get
            {
                return teamName;
            }

            set
            {
                teamName = value;
                RaiseNotifyPropertyChange();
            }
        }

        public string FlagPath
        {
            get { return flagPath; }
            set
            {
                flagPath = value;
                RaiseNotifyPropertyChange();
            }
        }

        /// <summary>
        /// 左脚RFID列表
        /// </summary>
        public List<string> LeftFootRFIDs { get; set; }

        /// <summary>
        /// 右脚RFID列表
        /// </summary>
        public List<string> RightFootRFIDs { get; set; }

        /// <summary>
        /// 选手得分
        /// </summary>
        public AthletesScore AthletesScore { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public Athletes()
        {
            // These assignments go through the setters and raise PropertyChanged, which does
            // nothing yet because no handler can be attached during construction.
            AthletesName = "";
            AthletesId = "";
            AthleteUid = "";
            AthletesFlag = "";
            FlagName = "";
            // Creating both lists here lets callers add RFIDs straight away without a null check.
            LeftFootRFIDs = new List<string>();
            RightFootRFIDs = new List<string>();
        }

        #region Property notification
        public event PropertyChangedEventHandler PropertyChanged;
        public void RaiseNotifyPropertyChange(string propertyName = null)
        {
            // The null check skips raising when no handler is attached.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
