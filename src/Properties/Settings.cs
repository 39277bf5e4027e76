/*
 * Holds user-scoped application settings: six boolean flags that default to True and one folder
 * string. Each is read and written through the base class indexer under its own property name.
 * When nothing has been saved, the default comes from the attribute. A single synchronized
 * instance is shared through Default.
 */
namespace MBChorus.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// SettingsBase.Synchronized wraps the instance so that access from several threads is
        /// serialized.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.SettingsBase.Synchronized(new Settings())));
        
        /// <summary>
        /// Every caller gets the same instance, so a change made through it is seen everywhere and
        /// lasts for the current user once Save is called.
        /// </summary>
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PartEdit {
            get {
                // The cast to bool relies on the stored value being a bool, which the "True"
                // default supplies when the user has no saved value.
                return ((bool)(this["PartEdit"]));
            }
            set {
                this["PartEdit"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("C:\\")]
        public string MBFolderText {
            get {
                // The indexer key must match the property name for the settings provider to find
                // the value.
                return ((string)(this["MBFolderText"]));
            }
            set {
                // Assigning only updates the in-memory value; it is written out when Save runs.
                this["MBFolderText"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AutoMode {
            get {
                return ((bool)(this["AutoMode"]));
            }
            set {
                this["AutoMode"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PlaceMode {
            get {
                return ((bool)(this["PlaceMode"]));
            }
            set {
                this["PlaceMode"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShuffleMode {
            get {
                return ((bool)(this["ShuffleMode"]));
            }
            set {
                this["ShuffleMode"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool RandomMode {
            get {
                return ((bool)(this["RandomMode"]));
            }
            set {
                this["RandomMode"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SampleMode {
            get {
                return ((bool)(this["SampleMode"]));
            }
            set {
                this["SampleMode"] = value;
            }
        }
    }
}
