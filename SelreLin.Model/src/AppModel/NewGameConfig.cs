using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SelreLin.Model.AppModel
{
    /// <summary>
    /// A struct, so every assignment copies it; a copy raises PropertyChanged only to handlers
    /// attached to that copy, and a setter called on a copy never reaches the original.
    /// </summary>
    public struct NewGameConfig : INotifyPropertyChanged
    {
        /// <summary>
        /// 比赛名称
        /// </summary>
        public string MatchName { get; set; }
        /// <summary>
        /// 比赛开始时间
        /// </summary>
        public DateTime MatchStartTime { get; set; }
        /// <summary>
        /// 比赛结束时间
        /// </summary>
        public DateTime MatchEndTime { get; set; }
        /// <summary>
        /// 比赛编号
        /// </summary>
        public string MatchNumber { get; set; }
        /// <summary>
        /// 比赛类型
        /// </summary>
        public string MatchType { get; set; }
        /// <summary>
        /// 阶段
        /// </summary>
        public string Phase { get; set; }
        /// <summary>
        /// 赛事
        /// </summary>
        public string Contest { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        public string Gender { get; set; }
        /// <summary>
        /// 量级
        /// </summary>
        public string WeightDivision { get; set; }
        /// <summary>
        /// 蓝方视频回看
        /// </summary>
        public string BlueVideoQuate { get; set; }
        /// <summary>
        /// 红方视频回看
        /// </summary>
        public string RedVideoQuate { get; set; }
        /// <summary>
        /// 选手
        /// </summary>
        public Athletes BlueAthletes { get; set; }
        public Athletes RedAthletes { get; set; }

        /// <summary>
        /// bodyLevel is private while headLevel and punchHitLevel are public, so those two can be
        /// written directly, skipping the change notification.
        /// </summary>
        private int bodyLevel;
        public int headLevel;
        public int punchHitLevel;

        /// <summary>
        /// 身体击打层级1:红包 2:防具 3:皮肤 4:关节 5:内脏 6:死亡
        /// </summary>
        public int BodyLevel
        {
            get { return bodyLevel; }
            set
            {
                bodyLevel = value;
                // No name is passed, so listeners receive a null property name, which WPF treats
                // as every property having changed.
                RaiseNotifyPropertyChange();
            }
        }
        /// <summary>
        /// 头部击打层级1:红包 2:防具 3:皮肤 4:头顶 5:下颌 6:脑震荡 7:死亡
        /// </summary>
        public int HeadLevel
        {
            get { return headLevel; }
            set
            {
                headLevel = value;
                RaiseNotifyPropertyChange();
            }
        }
        /// <summary>
        /// 拳打层级1:红包 2:碰撞 3: 撞击 4:出血 5:K.O. 6: 终
        /// </summary>
        public int PunchHitLevel
        {
            get { return punchHitLevel; }
            set
            {
                punchHitLevel = value;
                RaiseNotifyPropertyChange();
            }
        }
        /// <summary>
        /// P1 != 0 P2 != 0
        /// </summary>
        public bool paraTkdMatch { get; set; }
        /// <summary>
        /// 每回合暂停容忍次数（1、2、3、4）
        /// </summary>
        public int GamJeomCount { get; set; }
        /// <summary>
        /// 累计分
        /// </summary>
        public bool IsTotalScore { get; set; }
        /// <summary>
        /// 赛事
        /// </summary>
        public string Competitions { get; set; }
        /// <summary>
        /// 比赛还是练习赛
        /// </summary>
        public int match_or_practise { get; set; }
        /// <summary>
        /// 组织id
        /// </summary>
        public int OrganizationId { get; set; }


        /// <summary>
        /// Events on a struct are copied with the struct; subscribers attached to one copy are not
        /// held by another.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public void RaiseNotifyPropertyChange(string? propertyName = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
