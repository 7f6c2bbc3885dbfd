// 用户设置(Settings.Designer.cs 的形式): 裁判器与护具编号
namespace SelreLin.ConfigFile {

    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Equipment : global::System.Configuration.ApplicationSettingsBase {

        /// <summary>
        /// Every caller shares this one synchronized instance, so a value set in one place is seen
        /// through Default everywhere, before or without a Save.
        /// </summary>
        private static Equipment defaultInstance = ((Equipment)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Equipment())));

        public static Equipment Default {
            get {
                return defaultInstance;
            }
        }

        /// <summary>
        /// Kept as text with default "3"; nothing here converts or range-checks it, so code that
        /// needs a count has to parse it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public string JudgesCount {
            get {
                return ((string)(this["JudgesCount"]));
            }
            set {
                this["JudgesCount"] = value;
            }
        }

        /// <summary>
        /// judge1, judge2 and judge3 follow one pattern: user-scoped string, empty default, read
        /// and written through the indexer.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string judge1 {
            get {
                // The indexer key must equal the property name, since the settings provider looks
                // the setting up by that name; renaming one without the other makes the lookup
                // fail at run time.
                return ((string)(this["judge1"]));
            }
            set {
                this["judge1"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string judge2 {
            get {
                return ((string)(this["judge2"]));
            }
            set {
                this["judge2"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string judge3 {
            get {
                return ((string)(this["judge3"]));
            }
            set {
                this["judge3"] = value;
            }
        }

        /// <summary>
        /// bluebody, bluehead, redbody and redhead each hold one text value per colour and body
        /// part, all with an empty default.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string bluebody {
            get {
                return ((string)(this["bluebody"]));
            }
            set {
                this["bluebody"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string bluehead {
            get {
                return ((string)(this["bluehead"]));
            }
            set {
                this["bluehead"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string redbody {
            get {
                return ((string)(this["redbody"]));
            }
            set {
                this["redbody"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string redhead {
            get {
                return ((string)(this["redhead"]));
            }
            set {
                this["redhead"] = value;
            }
        }

        /// <summary>
        /// The settings ending in 2 are separate entries; writing bluebody2 leaves bluebody
        /// untouched, and the reverse.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string bluebody2 {
            get {
                return ((string)(this["bluebody2"]));
            }
            set {
                this["bluebody2"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string bluehead2 {
            get {
                return ((string)(this["bluehead2"]));
            }
            set {
                this["bluehead2"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string redbody2 {
            get {
                return ((string)(this["redbody2"]));
            }
            set {
                this["redbody2"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string redhead2 {
            get {
                return ((string)(this["redhead2"]));
            }
            set {
                this["redhead2"] = value;
            }
        }

        /// <summary>
        /// Default "True" is converted to bool by the settings provider, so a new user starts with
        /// the body setting on.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool BodyDeviceIsEnable {
            get {
                return ((bool)(this["BodyDeviceIsEnable"]));
            }
            set {
                this["BodyDeviceIsEnable"] = value;
            }
        }

        /// <summary>
        /// Independent of BodyDeviceIsEnable; either flag can be false while the other stays true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool HeadDeviceIsEnable {
            get {
                return ((bool)(this["HeadDeviceIsEnable"]));
            }
            set {
                // As with every setter here, the change stays in memory until Save is called on
                // Default.
                this["HeadDeviceIsEnable"] = value;
            }
        }
    }
}
