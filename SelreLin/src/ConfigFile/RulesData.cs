// 用户设置(Settings.Designer.cs 的形式): 得分规则
namespace SelreLin.ConfigFile {

    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class RulesData : global::System.Configuration.ApplicationSettingsBase {

        /// <summary>
        /// Every caller shares this one synchronized instance, so a rule changed in one place is
        /// seen everywhere through Default.
        /// </summary>
        private static RulesData defaultInstance = ((RulesData)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new RulesData())));

        public static RulesData Default {
            get {
                return defaultInstance;
            }
        }

        /// <summary>
        /// All point values except RoundDifference are stored as text; a caller converts them, e.g.
        /// int.Parse("2") gives 2 for the BodyPoints default.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public string BodyPoints {
            get {
                return ((string)(this["BodyPoints"]));
            }
            set {
                this["BodyPoints"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public string BodyTechPoints {
            get {
                return ((string)(this["BodyTechPoints"]));
            }
            set {
                this["BodyTechPoints"] = value;
            }
        }

        /// <summary>
        /// HeadPoints defaults to "3", the only point setting above "2" apart from
        /// PARASpinningKickPoints at "4".
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public string HeadPoints {
            get {
                return ((string)(this["HeadPoints"]));
            }
            set {
                this["HeadPoints"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public string HeadTechPoints {
            get {
                return ((string)(this["HeadTechPoints"]));
            }
            set {
                this["HeadTechPoints"] = value;
            }
        }

        /// <summary>
        /// PunchPoints defaults to "1".
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public string PunchPoints {
            get {
                return ((string)(this["PunchPoints"]));
            }
            set {
                this["PunchPoints"] = value;
            }
        }

        /// <summary>
        /// CellingScore defaults to "50", DiffScore to "20"; both are text like the point values
        /// and are not range-checked here.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public string CellingScore {
            get {
                return ((string)(this["CellingScore"]));
            }
            set {
                this["CellingScore"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("20")]
        public string DiffScore {
            get {
                return ((string)(this["DiffScore"]));
            }
            set {
                this["DiffScore"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public string OvertimePoints {
            get {
                return ((string)(this["OvertimePoints"]));
            }
            set {
                this["OvertimePoints"] = value;
            }
        }

        /// <summary>
        /// NearMissLevel defaults to "0", also held as text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string NearMissLevel {
            get {
                return ((string)(this["NearMissLevel"]));
            }
            set {
                this["NearMissLevel"] = value;
            }
        }

        /// <summary>
        /// PARASpinningKickPoints ("4") and PARATurningKickPoints ("2") are separate settings from
        /// BodyPoints and HeadPoints; changing one set leaves the other as it is.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4")]
        public string PARASpinningKickPoints {
            get {
                return ((string)(this["PARASpinningKickPoints"]));
            }
            set {
                this["PARASpinningKickPoints"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public string PARATurningKickPoints {
            get {
                return ((string)(this["PARATurningKickPoints"]));
            }
            set {
                this["PARATurningKickPoints"] = value;
            }
        }

        /// <summary>
        /// MaxGamJeom defaults to "10", stored as text like the others.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public string MaxGamJeom {
            get {
                return ((string)(this["MaxGamJeom"]));
            }
            set {
                this["MaxGamJeom"] = value;
            }
        }

        /// <summary>
        /// The only int here, so it comes back already typed; turning a string setting into an int
        /// means changing both the property type and this cast, since unboxing a stored string as
        /// int throws InvalidCastException.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int RoundDifference {
            get {
                return ((int)(this["RoundDifference"]));
            }
            set {
                this["RoundDifference"] = value;
            }
        }
    }
}
