// 用户设置(Settings.Designer.cs 的形式): 语音文件("System-" 开头为程序目录下的文件)
namespace SelreLin.ConfigFile {

    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class SoundFilePath : global::System.Configuration.ApplicationSettingsBase {

        /// <summary>
        /// Every caller shares this one synchronized instance through Default.
        /// </summary>
        private static SoundFilePath defaultInstance = ((SoundFilePath)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new SoundFilePath())));

        public static SoundFilePath Default {
            get {
                return defaultInstance;
            }
        }

        /// <summary>
        /// The doubled backslashes are C# escapes: at run time this default reads
        /// System-\work\sounds\BeforeStart.wav.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("System-\\work\\sounds\\BeforeStart.wav")]
        public string BeforeStart {
            get {
                return ((string)(this["BeforeStart"]));
            }
            set {
                this["BeforeStart"] = value;
            }
        }

        /// <summary>
        /// Each sound has an own Enable flag; default "True" is converted to bool by the settings
        /// provider.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool BeforeStartEnable {
            get {
                return ((bool)(this["BeforeStartEnable"]));
            }
            set {
                this["BeforeStartEnable"] = value;
            }
        }

        /// <summary>
        /// Volumes are doubles with default "1" converted by the settings provider; nothing here
        /// limits the range.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double BeforeStartRoundVolume {
            get {
                return ((double)(this["BeforeStartRoundVolume"]));
            }
            set {
                this["BeforeStartRoundVolume"] = value;
            }
        }

        /// <summary>
        /// The names are not uniform: this trio ends in Path, Enable and Volume, while the first
        /// trio is BeforeStart, BeforeStartEnable and BeforeStartRoundVolume, so code that builds
        /// names from a prefix would miss that first trio.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("System-\\work\\sounds\\EndOfTime.wav")]
        public string EndOfTimePath {
            get {
                return ((string)(this["EndOfTimePath"]));
            }
            set {
                this["EndOfTimePath"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool EndOfTimeEnable {
            get {
                return ((bool)(this["EndOfTimeEnable"]));
            }
            set {
                this["EndOfTimeEnable"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double EndOfTimeVolume {
            get {
                return ((double)(this["EndOfTimeVolume"]));
            }
            set {
                this["EndOfTimeVolume"] = value;
            }
        }

        /// <summary>
        /// Like every path here, this stays text; the "System-" prefix is part of the stored value
        /// and is not removed in this class.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("System-\\work\\sounds\\TechMetting.wav")]
        public string TechMettingPath {
            get {
                return ((string)(this["TechMettingPath"]));
            }
            set {
                this["TechMettingPath"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TechMettingEnable {
            get {
                return ((bool)(this["TechMettingEnable"]));
            }
            set {
                this["TechMettingEnable"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double TechMettingVolume {
            get {
                return ((double)(this["TechMettingVolume"]));
            }
            set {
                this["TechMettingVolume"] = value;
            }
        }

        /// <summary>
        /// Body and head hits have separate path, flag and volume settings, so each can be turned
        /// off or made quieter on its own.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("System-\\work\\sounds\\BodyHit.wav")]
        public string WhenBodyHitPath {
            get {
                return ((string)(this["WhenBodyHitPath"]));
            }
            set {
                this["WhenBodyHitPath"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool WhenBodyHitEnable {
            get {
                return ((bool)(this["WhenBodyHitEnable"]));
            }
            set {
                this["WhenBodyHitEnable"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double WhenBodyHitVolume {
            get {
                return ((double)(this["WhenBodyHitVolume"]));
            }
            set {
                this["WhenBodyHitVolume"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("System-\\work\\sounds\\HeadHit.wav")]
        public string WhenHeadHitPath {
            get {
                return ((string)(this["WhenHeadHitPath"]));
            }
            set {
                this["WhenHeadHitPath"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool WhenHeadHitEnable {
            get {
                return ((bool)(this["WhenHeadHitEnable"]));
            }
            set {
                this["WhenHeadHitEnable"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double WhenHeadHitVolume {
            get {
                return ((double)(this["WhenHeadHitVolume"]));
            }
            set {
                this["WhenHeadHitVolume"] = value;
            }
        }

        /// <summary>
        /// The path is spelled WhenGameJeomPath while its flag and volume use WhenGamJeom; each
        /// indexer key matches its own property name, so the spellings must stay as they are.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("System-\\work\\sounds\\GamJeom.wav")]
        public string WhenGameJeomPath {
            get {
                return ((string)(this["WhenGameJeomPath"]));
            }
            set {
                this["WhenGameJeomPath"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool WhenGamJeomEnable {
            get {
                return ((bool)(this["WhenGamJeomEnable"]));
            }
            set {
                this["WhenGamJeomEnable"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double WhenGamJeomVolume {
            get {
                return ((double)(this["WhenGamJeomVolume"]));
            }
            set {
                this["WhenGamJeomVolume"] = value;
            }
        }

        /// <summary>
        /// WhenKyongGo keeps the same Path, Enable and Volume pattern as the hit sounds.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("System-\\work\\sounds\\KyongGo.wav")]
        public string WhenKyongGoPath {
            get {
                return ((string)(this["WhenKyongGoPath"]));
            }
            set {
                this["WhenKyongGoPath"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool WhenKyongGoEnable {
            get {
                return ((bool)(this["WhenKyongGoEnable"]));
            }
            set {
                this["WhenKyongGoEnable"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double WhenKyongGoVolume {
            get {
                return ((double)(this["WhenKyongGoVolume"]));
            }
            set {
                this["WhenKyongGoVolume"] = value;
            }
        }

        /// <summary>
        /// punchPath, Last10Seconds, addScorePath and deviceOfflinePath have no Enable or Volume
        /// setting in this class, only a path.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("System-\\work\\sounds\\Punch.wav")]
        public string punchPath {
            get {
                return ((string)(this["punchPath"]));
            }
            set {
                this["punchPath"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("System-\\work\\sounds\\Last10Seconds.wav")]
        public string Last10Seconds {
            get {
                return ((string)(this["Last10Seconds"]));
            }
            set {
                this["Last10Seconds"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("System-\\work\\sounds\\AddScore.wav")]
        public string addScorePath {
            get {
                return ((string)(this["addScorePath"]));
            }
            set {
                // Assignment changes only the in-memory value; it is written to the user config
                // file once Save is called on Default.
                this["addScorePath"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("System-\\work\\sounds\\DeviceOffline.wav")]
        public string deviceOfflinePath {
            get {
                return ((string)(this["deviceOfflinePath"]));
            }
            set {
                this["deviceOfflinePath"] = value;
            }
        }
    }
}
