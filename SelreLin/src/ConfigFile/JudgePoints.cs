// 用户设置(Settings.Designer.cs 的形式): 比赛类型
namespace SelreLin.ConfigFile {

    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class JudgePoints : global::System.Configuration.ApplicationSettingsBase {

        /// <summary>
        /// One synchronized instance shared through Default.
        /// </summary>
        private static JudgePoints defaultInstance = ((JudgePoints)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new JudgePoints())));

        public static JudgePoints Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int MatchTotal {
            // Stored as int; the "0" default text is converted by the settings provider before
            // this unboxing cast.
            get {
                return ((int)(this["MatchTotal"]));
            }
            set {
                this["MatchTotal"] = value;
            }
        }

        /// <summary>
        /// The int values line up with the MatchClassification enum (GB = 0, PARA = 1), so the
        /// default 0 reads as GB once cast to that enum.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int MatchClassification {
            get {
                return ((int)(this["MatchClassification"]));
            }
            set {
                this["MatchClassification"] = value;
            }
        }
    }
}
