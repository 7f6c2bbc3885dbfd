// 用户设置(Settings.Designer.cs 的形式): OVR 下一场地址(默认指向 stubs/ResultsServer 的替身服务器)
namespace SelreLin.ConfigFile {

    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class OvrUrl : global::System.Configuration.ApplicationSettingsBase {

        /// <summary>
        /// One synchronized instance shared through Default.
        /// </summary>
        private static OvrUrl defaultInstance = ((OvrUrl)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new OvrUrl())));

        public static OvrUrl Default {
            get {
                return defaultInstance;
            }
        }

        /// <summary>
        /// Kept as plain text with scheme and port; nothing here parses or validates it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:5180")]
        public string NextMatchUrl {
            get {
                return ((string)(this["NextMatchUrl"]));
            }
            set {
                this["NextMatchUrl"] = value;
            }
        }

        /// <summary>
        /// A string with default "1", not a number; a caller needing an int must convert it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public string NextMatchRNumber {
            get {
                return ((string)(this["NextMatchRNumber"]));
            }
            set {
                // The change is held in memory until Save is called on Default.
                this["NextMatchRNumber"] = value;
            }
        }
    }
}
