namespace Soldevan.SW_VerUp_APL.Properties {
    using System;
    
    
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Soldevan.SW_VerUp_APL.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   このリソース クラスを使用して、すべての厳密に型指定されたリソース検索に対して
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
        ///   0xFB1C に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string APPLY_PID {
            get {
                return ResourceManager.GetString("APPLY_PID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   0x05E0 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string APPLY_VID {
            get {
                return ResourceManager.GetString("APPLY_VID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   65536 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string EEPROM_SIZE {
            get {
                return ResourceManager.GetString("EEPROM_SIZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   0x6001 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string FTDI_PID {
            get {
                return ResourceManager.GetString("FTDI_PID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   0x0403 に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string FTDI_VID {
            get {
                return ResourceManager.GetString("FTDI_VID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   StickWriter に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string NEW_DESCRIPTION {
            get {
                return ResourceManager.GetString("NEW_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soldevan. に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string NEW_MANUFACTURE {
            get {
                return ResourceManager.GetString("NEW_MANUFACTURE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   KZJRFW_V5B2.BIN に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string NEW_SW_FIRM {
            get {
                return ResourceManager.GetString("NEW_SW_FIRM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   FT245R USB FIFO に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string OLD_DESCRIPTION {
            get {
                return ResourceManager.GetString("OLD_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   FTDI に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string OLD_MANUFACTURE {
            get {
                return ResourceManager.GetString("OLD_MANUFACTURE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   KEIFW_V4B1.BIN に類似した型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string VER_UP_FIRM {
            get {
                return ResourceManager.GetString("VER_UP_FIRM", resourceCulture);
            }
        }
    }
}
