namespace GarriNix.StickGangWriter.Messaging {
    
    
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class StickWriterMessageResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StickWriterMessageResources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GarriNix.StickGangWriter.Messaging.StickWriterMessageResources", typeof(StickWriterMessageResources).Assembly);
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
        ///   The start-up command has already been received. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ActivateCommandAlreadyReceived {
            get {
                return ResourceManager.GetString("ActivateCommandAlreadyReceived", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The start-up command has not been received. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ActivateCommandUnReception {
            get {
                return ResourceManager.GetString("ActivateCommandUnReception", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The management table is broken. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string AdministrativeTableBreak {
            get {
                return ResourceManager.GetString("AdministrativeTableBreak", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Firmware flash boot area swap error. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string BuiltInFlashBootTerritoryShiftError {
            get {
                return ResourceManager.GetString("BuiltInFlashBootTerritoryShiftError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Firmware flash write error. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string BuiltInFlashWrittenError {
            get {
                return ResourceManager.GetString("BuiltInFlashWrittenError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Firmware flash size over. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string BuiltInFlashWrittenSizeOvercoat {
            get {
                return ResourceManager.GetString("BuiltInFlashWrittenSizeOvercoat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Firmware flash verify error. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string BuiltInFlashWrittenVerifyError {
            get {
                return ResourceManager.GetString("BuiltInFlashWrittenVerifyError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Authentication data is not registered. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string CertifiedNumberError {
            get {
                return ResourceManager.GetString("CertifiedNumberError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Parameter file CRC error. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string CrcError {
            get {
                return ResourceManager.GetString("CrcError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No default setting file is registered. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string DefaultSettingfileIsNotSetUp {
            get {
                return ResourceManager.GetString("DefaultSettingfileIsNotSetUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Save Read Data に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string DialogTitleDeviceRead {
            get {
                return ResourceManager.GetString("DialogTitleDeviceRead", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Select Stick Writer Firmware に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string DialogTitleFirmwareUpdate {
            get {
                return ResourceManager.GetString("DialogTitleFirmwareUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Select Stick GANG Writer Firmware に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string DialogTitleGangFirmwareUpdate {
            get {
                return ResourceManager.GetString("DialogTitleGangFirmwareUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Select Parameter File に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string DialogTitlePrmFileDownload {
            get {
                return ResourceManager.GetString("DialogTitlePrmFileDownload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   A command other than the progress check was received. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ExceptProgressCommandReceived {
            get {
                return ResourceManager.GetString("ExceptProgressCommandReceived", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Line {0}: the address overlaps data already read ({1}). に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FileConverterAddressOverrideError {
            get {
                return ResourceManager.GetString("FileConverterAddressOverrideError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Line {0}: checksum error ({1}). に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FileConverterChecksumError {
            get {
                return ResourceManager.GetString("FileConverterChecksumError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The file to convert is not valid. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FileConverterConvertFileIllegalError {
            get {
                return ResourceManager.GetString("FileConverterConvertFileIllegalError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The end record is not valid. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FileConverterEndRecordIllegalError {
            get {
                return ResourceManager.GetString("FileConverterEndRecordIllegalError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The data exceeds the maximum size. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FileConverterMaxSizeOverError {
            get {
                return ResourceManager.GetString("FileConverterMaxSizeOverError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Line {0}: the record has an illegal character ({1}). に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FileConverterRecordIllegalCharError {
            get {
                return ResourceManager.GetString("FileConverterRecordIllegalCharError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Line {0}: the record is not valid ({1}). に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FileConverterRecordIllegalError {
            get {
                return ResourceManager.GetString("FileConverterRecordIllegalError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The record type is not supported. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FileConverterRecordTypeUncorrespondenceError {
            get {
                return ResourceManager.GetString("FileConverterRecordTypeUncorrespondenceError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The selected file is too large. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FileConverterSelectFileMaxOverError {
            get {
                return ResourceManager.GetString("FileConverterSelectFileMaxOverError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   An unknown error occurred while converting the file. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FileConverterUnknowError {
            get {
                return ResourceManager.GetString("FileConverterUnknowError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Parameter files (*.prm)|*.prm|All files (*.*)|*.* に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FilterPrmFile {
            get {
                return ResourceManager.GetString("FilterPrmFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   S-record files (*.mot)|*.mot|All files (*.*)|*.* に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FilterSRecord2 {
            get {
                return ResourceManager.GetString("FilterSRecord2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Setting files (*.set)|*.set|All files (*.*)|*.* に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FilterSetFile {
            get {
                return ResourceManager.GetString("FilterSetFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Stick GANG Writer firmware (*.hex)|*.hex|All files (*.*)|*.* に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FilterStickGangWriterFirmware {
            get {
                return ResourceManager.GetString("FilterStickGangWriterFirmware", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Stick Writer firmware (*.hex)|*.hex|All files (*.*)|*.* に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FilterStickWriterFirmware2 {
            get {
                return ResourceManager.GetString("FilterStickWriterFirmware2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The selected file is not a firmware file. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FirmUpdateFileCheckError {
            get {
                return ResourceManager.GetString("FirmUpdateFileCheckError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The selected file is not a firmware file for this Stick Writer. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FirmUpdateFileCheckError2 {
            get {
                return ResourceManager.GetString("FirmUpdateFileCheckError2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The firmware update failed. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FirmWareUpdateError {
            get {
                return ResourceManager.GetString("FirmWareUpdateError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The firmware update is complete. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FirmwareUpdateComplete {
            get {
                return ResourceManager.GetString("FirmwareUpdateComplete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The selected file is not a Stick GANG Writer firmware file. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string GangFirmUpdateFileCheckError {
            get {
                return ResourceManager.GetString("GangFirmUpdateFileCheckError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The Stick GANG Writer firmware update failed. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string GangFirmWareUpdateError {
            get {
                return ResourceManager.GetString("GangFirmWareUpdateError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The hex file could not be analyzed. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string HexFileAnalysisFailureError {
            get {
                return ResourceManager.GetString("HexFileAnalysisFailureError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The hex file exceeds the maximum size. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string HexFileMaximumSizeOver {
            get {
                return ResourceManager.GetString("HexFileMaximumSizeOver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The LED state is out of range. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LedConditionOutOfRange {
            get {
                return ResourceManager.GetString("LedConditionOutOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Shows the version information. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MAbout {
            get {
                return ResourceManager.GetString("MAbout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Checks that the target devices are blank. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MBlankCheckButton {
            get {
                return ResourceManager.GetString("MBlankCheckButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Reads the checksum of the target devices. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MChecksumButton {
            get {
                return ResourceManager.GetString("MChecksumButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Erases, programs and verifies the target devices. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MEpvButton {
            get {
                return ResourceManager.GetString("MEpvButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Erases the target devices. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MEraseButton {
            get {
                return ResourceManager.GetString("MEraseButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Exits the application. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MExitMenu {
            get {
                return ResourceManager.GetString("MExitMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Updates the firmware. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MFirmwareUpdate {
            get {
                return ResourceManager.GetString("MFirmwareUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Calculates the checksum of the hex file. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MHexChecksum {
            get {
                return ResourceManager.GetString("MHexChecksum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Deletes a hex file from the unit. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MHexFileDelete {
            get {
                return ResourceManager.GetString("MHexFileDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Downloads a hex file to the unit. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MHexFileDownload {
            get {
                return ResourceManager.GetString("MHexFileDownload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Uploads a hex file from the unit. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MHexFileUpload {
            get {
                return ResourceManager.GetString("MHexFileUpload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Registers the license. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MLicense {
            get {
                return ResourceManager.GetString("MLicense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Shows the log. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MLog {
            get {
                return ResourceManager.GetString("MLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sets the options. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MOption {
            get {
                return ResourceManager.GetString("MOption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Downloads a parameter file to the unit. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MPrmDownLoad {
            get {
                return ResourceManager.GetString("MPrmDownLoad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Programs the target devices. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MProgramButton {
            get {
                return ResourceManager.GetString("MProgramButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Reads the memory of a target device. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MRead {
            get {
                return ResourceManager.GetString("MRead", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sets or releases the secure mode. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MSecureMode {
            get {
                return ResourceManager.GetString("MSecureMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sets the security of the target devices. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MSecurityButton {
            get {
                return ResourceManager.GetString("MSecurityButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Deletes a setting file from the unit. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MSetFileDelete {
            get {
                return ResourceManager.GetString("MSetFileDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Downloads a setting file to the unit. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MSetFileDownload {
            get {
                return ResourceManager.GetString("MSetFileDownload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Uploads a setting file from the unit. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MSetFileUpload {
            get {
                return ResourceManager.GetString("MSetFileUpload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Edits the device settings. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MSetUpButton {
            get {
                return ResourceManager.GetString("MSetUpButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Reads the signature of the target devices. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MSignature {
            get {
                return ResourceManager.GetString("MSignature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Verifies the target devices. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MVerifyButton {
            get {
                return ResourceManager.GetString("MVerifyButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Attention に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageBoxTitleAttension {
            get {
                return ResourceManager.GetString("MessageBoxTitleAttension", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Confirmation に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageBoxTitleConfirmation {
            get {
                return ResourceManager.GetString("MessageBoxTitleConfirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Error に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageBoxTitleError {
            get {
                return ResourceManager.GetString("MessageBoxTitleError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Firmware Update に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageBoxTitleFirmwareUpdateComplete {
            get {
                return ResourceManager.GetString("MessageBoxTitleFirmwareUpdateComplete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Parameter File Registration に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageBoxTitlePrmRegist {
            get {
                return ResourceManager.GetString("MessageBoxTitlePrmRegist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Secure Mode に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageBoxTitleSecureModeErase {
            get {
                return ResourceManager.GetString("MessageBoxTitleSecureModeErase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Select Setting File に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageBoxTitleSetFileDownload {
            get {
                return ResourceManager.GetString("MessageBoxTitleSetFileDownload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Setting File Delete に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageBoxTitleSetFileErase {
            get {
                return ResourceManager.GetString("MessageBoxTitleSetFileErase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Setting File Registration に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageBoxTitleSetFileRegist {
            get {
                return ResourceManager.GetString("MessageBoxTitleSetFileRegist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Save Setting File に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageBoxTitleSetFileUpload {
            get {
                return ResourceManager.GetString("MessageBoxTitleSetFileUpload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Setup Error に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageBoxTitleSetupError {
            get {
                return ResourceManager.GetString("MessageBoxTitleSetupError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Warning に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageBoxTitleWarning {
            get {
                return ResourceManager.GetString("MessageBoxTitleWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Chip erase is disabled. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageChipEraseWarning {
            get {
                return ResourceManager.GetString("MessageChipEraseWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The CPU clock is out of range. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageCpuSupplyClkError {
            get {
                return ResourceManager.GetString("MessageCpuSupplyClkError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The data flash block setting is not valid. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageDataFlashBlockError {
            get {
                return ResourceManager.GetString("MessageDataFlashBlockError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The default setting file is not valid. Delete it? に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageDefaultSettingFileError {
            get {
                return ResourceManager.GetString("MessageDefaultSettingFileError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The default setting file was deleted. Restart the application. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageDefaultSettingfileDeletedAndRestart {
            get {
                return ResourceManager.GetString("MessageDefaultSettingfileDeletedAndRestart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The extension wait time is out of range. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageExtensionWaitTimeError {
            get {
                return ResourceManager.GetString("MessageExtensionWaitTimeError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The firmware file was not found. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageFirmwareFileNotFound {
            get {
                return ResourceManager.GetString("MessageFirmwareFileNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The input voltage is out of range. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageInputVoltageError {
            get {
                return ResourceManager.GetString("MessageInputVoltageError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The setting file could not be created. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageMakeSettingFileError {
            get {
                return ResourceManager.GetString("MessageMakeSettingFileError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The device is not supported. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageNoDeviceError {
            get {
                return ResourceManager.GetString("MessageNoDeviceError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No hex file slot is set. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageNoHexSlotError {
            get {
                return ResourceManager.GetString("MessageNoHexSlotError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The on-target clock setting is not valid. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageOnTargetSupplyClkError {
            get {
                return ResourceManager.GetString("MessageOnTargetSupplyClkError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The option byte setting is not valid. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageOptionByteError {
            get {
                return ResourceManager.GetString("MessageOptionByteError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The parameter file of this setting file is not registered. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageParameterFileNotContain {
            get {
                return ResourceManager.GetString("MessageParameterFileNotContain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The peripheral clock is out of range. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessagePeripheralSupplyClkError {
            get {
                return ResourceManager.GetString("MessagePeripheralSupplyClkError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No parameter file is registered. Download a parameter file first. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessagePrmAddPromote {
            get {
                return ResourceManager.GetString("MessagePrmAddPromote", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The program flash block setting is not valid. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageProgramFlashBlockError {
            get {
                return ResourceManager.GetString("MessageProgramFlashBlockError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Select a socket to read. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageReadSlotNoCheckError {
            get {
                return ResourceManager.GetString("MessageReadSlotNoCheckError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The reset time is out of range. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageResetTimeError {
            get {
                return ResourceManager.GetString("MessageResetTimeError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The reset vector setting is not valid. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageRestVector {
            get {
                return ResourceManager.GetString("MessageRestVector", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Release the secure mode by force? The setting file will be erased. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageSecureModeForceUnlock {
            get {
                return ResourceManager.GetString("MessageSecureModeForceUnlock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The password is not valid. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageSecureModeIllegalPassword {
            get {
                return ResourceManager.GetString("MessageSecureModeIllegalPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The password does not match. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageSecureModePasswordUnmatch {
            get {
                return ResourceManager.GetString("MessageSecureModePasswordUnmatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The setting file could not be read. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageSelectSettingFileError {
            get {
                return ResourceManager.GetString("MessageSelectSettingFileError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The serial number address is out of range. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageSerialEpvAddressError {
            get {
                return ResourceManager.GetString("MessageSerialEpvAddressError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The serial number is not valid. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageSerialEpvNoError {
            get {
                return ResourceManager.GetString("MessageSerialEpvNoError", resourceCulture);
            }
        }
        
        /// <summary>
        ///    The default setting file cannot be overwritten. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageSettingDefaultOverWriteError {
            get {
                return ResourceManager.GetString("MessageSettingDefaultOverWriteError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The selected file is not a setting file. Select again? に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageSettingFileConfirmation {
            get {
                return ResourceManager.GetString("MessageSettingFileConfirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {0} No setting file is registered. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageSettingFileEmpty {
            get {
                return ResourceManager.GetString("MessageSettingFileEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Delete the setting file {0}? に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageSettingFileErase {
            get {
                return ResourceManager.GetString("MessageSettingFileErase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Enter a setting file name. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageSettingFileNameInput {
            get {
                return ResourceManager.GetString("MessageSettingFileNameInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The setting file name is too long. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageSettingFileNameLength {
            get {
                return ResourceManager.GetString("MessageSettingFileNameLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The setting file name must not start with a space. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageSettingFileNameSpace {
            get {
                return ResourceManager.GetString("MessageSettingFileNameSpace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Overwrite the setting file {0}? に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageSettingOverWrite {
            get {
                return ResourceManager.GetString("MessageSettingOverWrite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The error margin is out of range. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageSetupErrorMarginError {
            get {
                return ResourceManager.GetString("MessageSetupErrorMarginError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The Stick GANG Writer firmware must be updated. Update now? に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageStickWriterVerUp {
            get {
                return ResourceManager.GetString("MessageStickWriterVerUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The supply clock is out of range. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageSupplyClkError {
            get {
                return ResourceManager.GetString("MessageSupplyClkError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The target did not answer in time. Try again. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageTargetTimeoutRetry {
            get {
                return ResourceManager.GetString("MessageTargetTimeoutRetry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   NAND flash read error. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NANDFlashReadingErrorFatal {
            get {
                return ResourceManager.GetString("NANDFlashReadingErrorFatal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   NAND flash read warning. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NANDFlashReadingErrorNotFatal {
            get {
                return ResourceManager.GetString("NANDFlashReadingErrorNotFatal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   NAND flash write error. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NandFlashProgramDefect {
            get {
                return ResourceManager.GetString("NandFlashProgramDefect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No hex file is registered. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NoHexData {
            get {
                return ResourceManager.GetString("NoHexData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The parameter file is not registered. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NoSpecifiedParameterFile {
            get {
                return ResourceManager.GetString("NoSpecifiedParameterFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The setting file is not registered. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NoSpecifiedSettingFile {
            get {
                return ResourceManager.GetString("NoSpecifiedSettingFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No system information is registered. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NoSystemInformation {
            get {
                return ResourceManager.GetString("NoSystemInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The memory of the unit is full. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NoVacantTerritoryOfMemory {
            get {
                return ResourceManager.GetString("NoVacantTerritoryOfMemory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Normal end. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Normality {
            get {
                return ResourceManager.GetString("Normality", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The parameter file is already registered. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ParameterFileAlreadyWritten {
            get {
                return ResourceManager.GetString("ParameterFileAlreadyWritten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The parameter file is not valid. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PrmFileCheckError1 {
            get {
                return ResourceManager.GetString("PrmFileCheckError1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The parameter file version is not supported. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PrmFileCheckError2 {
            get {
                return ResourceManager.GetString("PrmFileCheckError2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The parameter file is newer than this application supports. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PrmFileCheckError3 {
            get {
                return ResourceManager.GetString("PrmFileCheckError3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Register the parameter file {0}? に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PrmFileNewRegistInquireLicenseLess {
            get {
                return ResourceManager.GetString("PrmFileNewRegistInquireLicenseLess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The parameter file {0} is already registered. Overwrite it? に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PrmFileOverwrite {
            get {
                return ResourceManager.GetString("PrmFileOverwrite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Register the parameter file {0}? に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PrmFileRegist {
            get {
                return ResourceManager.GetString("PrmFileRegist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Completion に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressCommandCompletion {
            get {
                return ResourceManager.GetString("ProgressCommandCompletion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Failure に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressCommandFailure {
            get {
                return ResourceManager.GetString("ProgressCommandFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Running に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressCommandRunning {
            get {
                return ResourceManager.GetString("ProgressCommandRunning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Device Checksum に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressDeviseCheckSum {
            get {
                return ResourceManager.GetString("ProgressDeviseCheckSum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hex File Delete に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressEraseHexFile {
            get {
                return ResourceManager.GetString("ProgressEraseHexFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Error from the target に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressErrorFromTarget {
            get {
                return ResourceManager.GetString("ProgressErrorFromTarget", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Firmware Update に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressFirmwareUpdate {
            get {
                return ResourceManager.GetString("ProgressFirmwareUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hex File Checksum に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressHexCheckSumCommand {
            get {
                return ResourceManager.GetString("ProgressHexCheckSumCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hex File Checksum Slot に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressHexFileChecksum {
            get {
                return ResourceManager.GetString("ProgressHexFileChecksum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hex File Download に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressHexFileDownload {
            get {
                return ResourceManager.GetString("ProgressHexFileDownload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hex File Information Upload に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressHexFileInfomationUpload {
            get {
                return ResourceManager.GetString("ProgressHexFileInfomationUpload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hex File Upload に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressHexFileUpload {
            get {
                return ResourceManager.GetString("ProgressHexFileUpload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Initialization に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressInitialization {
            get {
                return ResourceManager.GetString("ProgressInitialization", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Log Upload に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressLogDataInfomationUpload {
            get {
                return ResourceManager.GetString("ProgressLogDataInfomationUpload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   OK/NG Count Clear に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressLogOkNgCountClear {
            get {
                return ResourceManager.GetString("ProgressLogOkNgCountClear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Parameter File Download に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressParameterFileDownload {
            get {
                return ResourceManager.GetString("ProgressParameterFileDownload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Parameter File List Upload に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressParameterFileNameListUpLoad {
            get {
                return ResourceManager.GetString("ProgressParameterFileNameListUpLoad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Parameter File Upload に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressParameterFileUpload {
            get {
                return ResourceManager.GetString("ProgressParameterFileUpload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Quit に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressQuitCommand {
            get {
                return ResourceManager.GetString("ProgressQuitCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Read に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressReadCommand {
            get {
                return ResourceManager.GetString("ProgressReadCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Default Setting File Read に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressReadDefaultSettingFile {
            get {
                return ResourceManager.GetString("ProgressReadDefaultSettingFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Setting File List Read に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressReadSettingFileList {
            get {
                return ResourceManager.GetString("ProgressReadSettingFileList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Default Setting File Set に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressSetDefaultSettingFile {
            get {
                return ResourceManager.GetString("ProgressSetDefaultSettingFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Setting File Delete に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressSettingFileDelete {
            get {
                return ResourceManager.GetString("ProgressSettingFileDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Setting File Download に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressSettingFileDownload {
            get {
                return ResourceManager.GetString("ProgressSettingFileDownload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Setting File Upload に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressSettingFileUpload {
            get {
                return ResourceManager.GetString("ProgressSettingFileUpload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System Information Read に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressSystemInfomationRead {
            get {
                return ResourceManager.GetString("ProgressSystemInfomationRead", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System Information Write に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressSystemInfomationWrite {
            get {
                return ResourceManager.GetString("ProgressSystemInfomationWrite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The setting file does not support the requested command. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RequestedCommandNotSurppotInSettingFile {
            get {
                return ResourceManager.GetString("RequestedCommandNotSurppotInSettingFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The hex file is protected by security. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SecurityError {
            get {
                return ResourceManager.GetString("SecurityError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   A secured hex file cannot be uploaded. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SecurityFlagHexFileUploaded {
            get {
                return ResourceManager.GetString("SecurityFlagHexFileUploaded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The setting file CRC is not valid. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SetFileCheckError1 {
            get {
                return ResourceManager.GetString("SetFileCheckError1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The setting file version is not supported. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SetFileCheckError2 {
            get {
                return ResourceManager.GetString("SetFileCheckError2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The setting file is in secure mode. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SettingFileSecureMode {
            get {
                return ResourceManager.GetString("SettingFileSecureMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The security ID is not valid. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SetupSecurityIlligal {
            get {
                return ResourceManager.GetString("SetupSecurityIlligal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The setting file is already set as default. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SpecifiedSettingFileAlreadySet {
            get {
                return ResourceManager.GetString("SpecifiedSettingFileAlreadySet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The authentication data could not be updated. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StickWriterCertifiedNumUpdateError {
            get {
                return ResourceManager.GetString("StickWriterCertifiedNumUpdateError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The unit reported an error. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StickWriterControlInfoError {
            get {
                return ResourceManager.GetString("StickWriterControlInfoError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The control information could not be read. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StickWriterControlInfoReadError {
            get {
                return ResourceManager.GetString("StickWriterControlInfoReadError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The hex file could not be downloaded. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StickWriterHexFileDownloadError {
            get {
                return ResourceManager.GetString("StickWriterHexFileDownloadError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The hex file could not be read. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StickWriterHexFileReadError {
            get {
                return ResourceManager.GetString("StickWriterHexFileReadError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The memory of the unit is full. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StickWriterNandFullError {
            get {
                return ResourceManager.GetString("StickWriterNandFullError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The parameter file could not be downloaded. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StickWriterPrmFileDownloadError {
            get {
                return ResourceManager.GetString("StickWriterPrmFileDownloadError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The parameter file could not be read. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StickWriterPrmFileReadError {
            get {
                return ResourceManager.GetString("StickWriterPrmFileReadError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The setting file could not be downloaded. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StickWriterSetFileDownloadError {
            get {
                return ResourceManager.GetString("StickWriterSetFileDownloadError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The setting file could not be read. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StickWriterSetFileReadError {
            get {
                return ResourceManager.GetString("StickWriterSetFileReadError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   USB communication with the unit failed. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StickWriterUsbError {
            get {
                return ResourceManager.GetString("StickWriterUsbError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hex file ECC 1-bit error. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StickwriterReadError1bit {
            get {
                return ResourceManager.GetString("StickwriterReadError1bit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hex file ECC 2-bit error. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StickwriterReadError2bit {
            get {
                return ResourceManager.GetString("StickwriterReadError2bit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The target is not supported by the GANG. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TargetError {
            get {
                return ResourceManager.GetString("TargetError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Normal end に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TraceNormality {
            get {
                return ResourceManager.GetString("TraceNormality", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Unknown command. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string UnclearCommand {
            get {
                return ResourceManager.GetString("UnclearCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   An unknown error occurred. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string UnknownError {
            get {
                return ResourceManager.GetString("UnknownError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The supply voltage is too low. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string VoltageError {
            get {
                return ResourceManager.GetString("VoltageError", resourceCulture);
            }
        }
    }
}
