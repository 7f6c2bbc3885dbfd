// 用户设置(Settings.Designer.cs 的形式): 登录记住的账号
namespace SelreLin.Config.Login {

    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class login : global::System.Configuration.ApplicationSettingsBase {

        /// <summary>
        /// Synchronized wraps the one shared instance so reads and writes through Default from
        /// several threads are serialized.
        /// </summary>
        private static login defaultInstance = ((login)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new login())));

        public static login Default {
            get {
                return defaultInstance;
            }
        }

        /// <summary>
        /// User scoped: each user gets an own value, starting from the empty default until set.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string name {
            get {
                return ((string)(this["name"]));
            }
            set {
                // Assignment changes only the in-memory value; it reaches the user config file
                // once Save is called on Default.
                this["name"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string password {
            get {
                return ((string)(this["password"]));
            }
            set {
                this["password"] = value;
            }
        }

        /// <summary>
        /// The "False" default text is converted by the settings provider before this unboxing
        /// cast, so a new user starts with the box unchecked.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool isCheckedPwdCheckBox {
            get {
                return ((bool)(this["isCheckedPwdCheckBox"]));
            }
            set {
                this["isCheckedPwdCheckBox"] = value;
            }
        }
    }
}
