namespace GarriNix.StickGangWriter.Messaging {
    
    
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class StickWriterMessageNumberResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StickWriterMessageNumberResources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GarriNix.StickGangWriter.Messaging.StickWriterMessageNumberResources", typeof(StickWriterMessageNumberResources).Assembly);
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
        ///   MSG_0011 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ActivateCommandAlreadyReceived {
            get {
                return ResourceManager.GetString("ActivateCommandAlreadyReceived", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MSG_0010 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ActivateCommandUnReception {
            get {
                return ResourceManager.GetString("ActivateCommandUnReception", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MSG_0024 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string AdministrativeTableBreak {
            get {
                return ResourceManager.GetString("AdministrativeTableBreak", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MSG_0023 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string BuiltInFlashBootTerritoryShiftError {
            get {
                return ResourceManager.GetString("BuiltInFlashBootTerritoryShiftError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MSG_0020 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string BuiltInFlashWrittenError {
            get {
                return ResourceManager.GetString("BuiltInFlashWrittenError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MSG_0021 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string BuiltInFlashWrittenSizeOvercoat {
            get {
                return ResourceManager.GetString("BuiltInFlashWrittenSizeOvercoat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MSG_0022 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string BuiltInFlashWrittenVerifyError {
            get {
                return ResourceManager.GetString("BuiltInFlashWrittenVerifyError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MSG_0002 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string CertifiedNumberError {
            get {
                return ResourceManager.GetString("CertifiedNumberError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MSG_0016 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string CrcError {
            get {
                return ResourceManager.GetString("CrcError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MSG_0026 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string DefaultSettingfileIsNotSetUp {
            get {
                return ResourceManager.GetString("DefaultSettingfileIsNotSetUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MSG_0028 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ExceptProgressCommandReceived {
            get {
                return ResourceManager.GetString("ExceptProgressCommandReceived", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MSG_0017 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FirmWareUpdateError {
            get {
                return ResourceManager.GetString("FirmWareUpdateError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MSG_0033 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string HexFileMaximumSizeOver {
            get {
                return ResourceManager.GetString("HexFileMaximumSizeOver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MSG_0009 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LedConditionOutOfRange {
            get {
                return ResourceManager.GetString("LedConditionOutOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MSG_0034 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NANDFlashReadingErrorFatal {
            get {
                return ResourceManager.GetString("NANDFlashReadingErrorFatal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MSG_0035 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NANDFlashReadingErrorNotFatal {
            get {
                return ResourceManager.GetString("NANDFlashReadingErrorNotFatal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MSG_0018 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NandFlashProgramDefect {
            get {
                return ResourceManager.GetString("NandFlashProgramDefect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MSG_0008 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NoHexData {
            get {
                return ResourceManager.GetString("NoHexData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MSG_0005 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NoSpecifiedParameterFile {
            get {
                return ResourceManager.GetString("NoSpecifiedParameterFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MSG_0006 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NoSpecifiedSettingFile {
            get {
                return ResourceManager.GetString("NoSpecifiedSettingFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MSG_0032 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NoSystemInformation {
            get {
                return ResourceManager.GetString("NoSystemInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MSG_0004 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NoVacantTerritoryOfMemory {
            get {
                return ResourceManager.GetString("NoVacantTerritoryOfMemory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MSG_0001 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Normality {
            get {
                return ResourceManager.GetString("Normality", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MSG_0003 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ParameterFileAlreadyWritten {
            get {
                return ResourceManager.GetString("ParameterFileAlreadyWritten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MSG_0027 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RequestedCommandNotSurppotInSettingFile {
            get {
                return ResourceManager.GetString("RequestedCommandNotSurppotInSettingFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MSG_0014 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SecurityFlagHexFileUploaded {
            get {
                return ResourceManager.GetString("SecurityFlagHexFileUploaded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MSG_0007 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SpecifiedSettingFileAlreadySet {
            get {
                return ResourceManager.GetString("SpecifiedSettingFileAlreadySet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MSG_0012 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StickwriterReadError1bit {
            get {
                return ResourceManager.GetString("StickwriterReadError1bit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MSG_0013 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StickwriterReadError2bit {
            get {
                return ResourceManager.GetString("StickwriterReadError2bit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MSG_0031 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TargetError {
            get {
                return ResourceManager.GetString("TargetError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MSG_0030 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string UnclearCommand {
            get {
                return ResourceManager.GetString("UnclearCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MSG_0255 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string UnknownError {
            get {
                return ResourceManager.GetString("UnknownError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MSG_0029 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string VoltageError {
            get {
                return ResourceManager.GetString("VoltageError", resourceCulture);
            }
        }
    }
}
