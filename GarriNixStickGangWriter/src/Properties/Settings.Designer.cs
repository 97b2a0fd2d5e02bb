namespace GarriNix.StickGangWriter.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public uint SERIAL_ADDRESS {
            get {
                return ((uint)(this["SERIAL_ADDRESS"]));
            }
            set {
                this["SERIAL_ADDRESS"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public uint SERIAL_SIZE {
            get {
                return ((uint)(this["SERIAL_SIZE"]));
            }
            set {
                this["SERIAL_SIZE"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public ulong SERIAL_NO {
            get {
                return ((ulong)(this["SERIAL_NO"]));
            }
            set {
                this["SERIAL_NO"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SERIAL_ALGORITHM {
            get {
                return ((int)(this["SERIAL_ALGORITHM"]));
            }
            set {
                this["SERIAL_ALGORITHM"] = value;
            }
        }
    }
}
