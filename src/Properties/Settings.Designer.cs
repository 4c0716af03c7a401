namespace FileSketcheR.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// True until the first start of a new version, which upgrades the settings of the previous one.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IsVersionDefault {
            get {
                return ((bool)(this["IsVersionDefault"]));
            }
            set {
                this["IsVersionDefault"] = value;
            }
        }
        
        /// <summary>
        /// The number of saved Profiles, one for each item of the main window.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ProfileNum {
            get {
                return ((int)(this["ProfileNum"]));
            }
            set {
                this["ProfileNum"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UpdateCheck {
            get {
                return ((bool)(this["UpdateCheck"]));
            }
            set {
                this["UpdateCheck"] = value;
            }
        }
        
        /// <summary>
        /// How many run times each item keeps in its 履歴.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int HistoryNum {
            get {
                return ((int)(this["HistoryNum"]));
            }
            set {
                this["HistoryNum"] = value;
            }
        }
        
        /// <summary>
        /// 0 compresses everything on every run; any other value only when a source is newer than the archive.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ZipSetting {
            get {
                return ((int)(this["ZipSetting"]));
            }
            set {
                this["ZipSetting"] = value;
            }
        }
        
        /// <summary>
        /// 0 writes no log, 1 the summary of each run, 2 the summary with the copied, deleted and error lists.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int Log {
            get {
                return ((int)(this["Log"]));
            }
            set {
                this["Log"] = value;
            }
        }
        
        /// <summary>
        /// Where the newest published version is read, one line of text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8080/version.txt")]
        public string UpdateUrl {
            get {
                return ((string)(this["UpdateUrl"]));
            }
            set {
                this["UpdateUrl"] = value;
            }
        }
    }
}
