// 用户设置(Settings.Designer.cs 的形式): 快捷键
namespace SelreLin.ConfigFile {

    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Key : global::System.Configuration.ApplicationSettingsBase {

        /// <summary>
        /// Every caller shares this one synchronized instance, so a key changed in one place is
        /// seen everywhere through Default.
        /// </summary>
        private static Key defaultInstance = ((Key)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Key())));

        public static Key Default {
            get {
                return defaultInstance;
            }
        }

        /// <summary>
        /// Each binding is stored as text, such as "Space" here; the getter returns that text
        /// unchanged, so any conversion to a key value happens at the caller.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Space")]
        public string Start {
            get {
                return ((string)(this["Start"]));
            }
            set {
                this["Start"] = value;
            }
        }

        /// <summary>
        /// Stop defaults to "Up"; like every binding here it is user scoped, so each user keeps
        /// their own choice after Save.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Up")]
        public string Stop {
            get {
                return ((string)(this["Stop"]));
            }
            set {
                this["Stop"] = value;
            }
        }

        /// <summary>
        /// Example: until the user changes and saves it, Key.Default.Next returns "N".
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("N")]
        public string Next {
            get {
                return ((string)(this["Next"]));
            }
            set {
                this["Next"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("P")]
        public string Point {
            get {
                return ((string)(this["Point"]));
            }
            set {
                this["Point"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("F")]
        public string Final {
            get {
                return ((string)(this["Final"]));
            }
            set {
                this["Final"] = value;
            }
        }

        /// <summary>
        /// The settings are independent; two of them may hold the same text, since this class never
        /// compares them.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Down")]
        public string Kyeshi {
            get {
                return ((string)(this["Kyeshi"]));
            }
            set {
                this["Kyeshi"] = value;
            }
        }

        /// <summary>
        /// BlueGamJeom and RedGamJeom default to "Left" and "Right", one per side.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Left")]
        public string BlueGamJeom {
            get {
                return ((string)(this["BlueGamJeom"]));
            }
            set {
                this["BlueGamJeom"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Right")]
        public string RedGamJeom {
            get {
                return ((string)(this["RedGamJeom"]));
            }
            set {
                this["RedGamJeom"] = value;
            }
        }

        /// <summary>
        /// The indexer key "Doc" must equal the property name, as for every setting here; the
        /// provider finds the value by that name.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("D")]
        public string Doc {
            get {
                return ((string)(this["Doc"]));
            }
            set {
                this["Doc"] = value;
            }
        }
    }
}
