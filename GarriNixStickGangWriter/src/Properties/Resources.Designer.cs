namespace GarriNix.StickGangWriter.Properties {
    
    
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GarriNix.StickGangWriter.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースに対し、
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   FT245R USB FIFO GANG に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string APPLY_DESCRIPTION {
            get {
                return ResourceManager.GetString("APPLY_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   24577 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FTDI_PID {
            get {
                return ResourceManager.GetString("FTDI_PID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   1027 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FTDI_VID {
            get {
                return ResourceManager.GetString("FTDI_VID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   \GANGFW.HEX に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NEW_GANG_FIRM {
            get {
                return ResourceManager.GetString("NEW_GANG_FIRM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   \KZJRFW_V5B2.BIN に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NEW_SW_FIRM {
            get {
                return ResourceManager.GetString("NEW_SW_FIRM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Stick GANG Writer に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SOLDEVAN_DESCRIPTION {
            get {
                return ResourceManager.GetString("SOLDEVAN_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soldevan. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SOLDEVAN_MANUFACTURE {
            get {
                return ResourceManager.GetString("SOLDEVAN_MANUFACTURE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   2 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string VERSIONUP_GANG_FIRM_VERSION {
            get {
                return ResourceManager.GetString("VERSIONUP_GANG_FIRM_VERSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   2 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string VERSIONUP_SW_FIRM_VERSION {
            get {
                return ResourceManager.GetString("VERSIONUP_SW_FIRM_VERSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   \KEIFW_V4B1.BIN に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string VER_UP_FIRM {
            get {
                return ResourceManager.GetString("VER_UP_FIRM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap SW_SetDevice {
            get {
                object obj = ResourceManager.GetObject("SW_SetDevice", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap blankcheck {
            get {
                object obj = ResourceManager.GetObject("blankcheck", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap checksum {
            get {
                object obj = ResourceManager.GetObject("checksum", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap epv {
            get {
                object obj = ResourceManager.GetObject("epv", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap erase {
            get {
                object obj = ResourceManager.GetObject("erase", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap key {
            get {
                object obj = ResourceManager.GetObject("key", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap setup {
            get {
                object obj = ResourceManager.GetObject("setup", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap verify {
            get {
                object obj = ResourceManager.GetObject("verify", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap write {
            get {
                object obj = ResourceManager.GetObject("write", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
