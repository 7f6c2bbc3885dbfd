/*
 * Holds sound settings as a value type. Seven cues (BeforeStart, EndOfTime, WhenBodyHit,
 * WhenHeadHit, WhenKyongGo, WhenGameJeom, TechMetting) each have a path, an Is flag and a volume.
 * deviceOffLine, addScore, deleteScore and punchPath have only a path and a volume, while Du and
 * Last10Seconds are bare strings. Being a struct, it is copied on assignment and when passed by
 * value, so setting a property on a copy leaves the original untouched; unset volumes are 0 and
 * unset flags false.
 */
namespace SelreLin.Model.AppModel
{
    public struct SoundsPath
    {
        /// <summary>
        /// 开赛前提示音
        /// </summary>
        public string BeforeStart { get; set; }
        public bool IsBeforeStart { get; set; }
        public double BeforeStartVolume { get; set; }
        /// <summary>
        /// 回合结束提示音
        /// </summary>
        public string EndOfTimePath { get; set; }
        public bool IsEndOfTime { get; set; }
        public double EndOfTimeVolume { get; set; }
        /// <summary>
        /// 击中身体
        /// </summary>
        public string WhenBodyHitPath { get; set; }
        public bool IsWhenBodyHit { get; set; }
        public double WhenBodyHitVolume { get; set; }
        /// <summary>
        /// 击中头部
        /// </summary>
        public string WhenHeadHitPath { get; set; }
        public bool IsWhenHeadHit { get; set; }
        public double WhenHeadHitVolume { get; set; }
        /// <summary>
        /// 警告
        /// </summary>
        public string WhenKyongGoPath { get; set; }
        public bool IsWhenKyongGo { get; set; }
        public double WhenKyongGoVolume { get; set; }
        /// <summary>
        /// 减分
        /// </summary>
        public string WhenGameJeomPath { get; set; }
        public bool IsWhenGameJeom { get; set; }
        public double WhenGameJeomVolume { get; set; }
        /// <summary>
        /// 摔跤
        /// </summary>
        public string TechMettingPath { get; set; }
        public bool IsTechMetting { get; set; }
        public double TechMettingVolume { get; set; }
        /// <summary>
        /// 话筒掉线
        /// </summary>
        public string deviceOffLine { get; set; }
        /// <summary>
        /// Pairs with deviceOffLine, even though its name does not follow the Path/Volume pattern
        /// of the other pairs.
        /// </summary>
        public double deviceVolume {get;set;}

        /// <summary>
        /// 加分
        /// </summary>
        public string addScore { get; set; }
        public double addScoreVolume { get; set; }

        /// <summary>
        /// 减分
        /// </summary>
        public string deleteScore { get; set; }
        public double deleteScoreVolume { get; set; }

        /// <summary>
        /// 拳击
        /// </summary>
        public string punchPath { get; set; }
        public double punchPathVolume { get; set; }

        public string Du { get; set; }

        public string Last10Seconds { get; set; }




    }
}
