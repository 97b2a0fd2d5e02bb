/*
 * Supplies the version-update screen with its message texts, one static property per message. Each
 * property looks up the resource entry whose key equals the property name. All lookups share one
 * ResourceManager, built on first access from the resources embedded in this class's assembly.
 * They also share one Culture, which stays null until it is set. While Culture is null, GetString
 * falls back to the current UI culture, so setting Culture before any read forces one language for
 * every message.
 */
using System.Resources;
using System.Xml.Serialization;
using System.Text;

namespace GarriNix.StickGangWriter.VerUp.Message
{
    /// <summary>
    /// 文字列をリソースから取得する処理
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class StickWriterVerUpResource {
        
        /// <summary>
        /// Cached lookup object. It is null until the ResourceManager getter first runs; after
        /// that, every property reuses the same instance.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Culture passed to every GetString call. While it stays null, each lookup resolves
        /// against the thread's CurrentUICulture at the moment of the read.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// All members are static, so callers never need an instance; the constructor does nothing.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StickWriterVerUpResource() {
        }

        /// <summary>
        /// このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // ReferenceEquals avoids any overloaded equality operator; the manager is created
                // at most once per check and then cached.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the namespace-qualified name of the embedded
                    // resources. If it does not, the first GetString throws
                    // MissingManifestResourceException instead of returning a string.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GarriNix.StickGangWriter.VerUp.Message.StickWriterVerUpResource", typeof(StickWriterVerUpResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// リソース検索に使用するカルチャを取得または設定します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                // Returns whatever was last assigned, or null if nothing was, which means current
                // UI culture lookups.
                return resourceCulture;
            }
            set {
                // Only lookups made after this assignment see the new culture; assigning null
                // restores the UI-culture fallback.
                resourceCulture = value;
            }
        }
        
        internal static string ConfirmExit {
            get {
                // Every getter performs a fresh lookup on each read. The key literal must match
                // the resource entry name exactly, because lookups are case-sensitive by default.
                // An absent key yields null.
                return ResourceManager.GetString("ConfirmExit", resourceCulture);
            }
        }

        internal static string ConfirmProcExit {
            get {
                // VerUpForm.btn_Exit_Click shows this question while _start_flg is set; answering
                // No keeps the form open.
                return ResourceManager.GetString("ConfirmProcExit", resourceCulture);
            }
        }

        internal static string ConfirmVersionUpProc {
            get {
                return ResourceManager.GetString("ConfirmVersionUpProc", resourceCulture);
            }
        }

        internal static string ControlTableBroken {
            get {
                return ResourceManager.GetString("ControlTableBroken", resourceCulture);
            }
        }

        internal static string FileNotFound {
            get {
                return ResourceManager.GetString("FileNotFound", resourceCulture);
            }
        }

        internal static string FirmUpdateFileCheckError {
            get {
                return ResourceManager.GetString("FirmUpdateFileCheckError", resourceCulture);
            }
        }

        internal static string MessageBoxTitleConfirm {
            get {
                // The three MessageBoxTitle texts are captions: Confirm for the exit question,
                // Error for open, start-up and EEPROM read failures, and Info for the completion
                // dialog.
                return ResourceManager.GetString("MessageBoxTitleConfirm", resourceCulture);
            }
        }

        internal static string MessageBoxTitleError {
            get {
                return ResourceManager.GetString("MessageBoxTitleError", resourceCulture);
            }
        }

        internal static string MessageBoxTitleInfo {
            get {
                return ResourceManager.GetString("MessageBoxTitleInfo", resourceCulture);
            }
        }

        internal static string MsgInfoConvertEnd {
            get {
                return ResourceManager.GetString("MsgInfoConvertEnd", resourceCulture);
            }
        }

        internal static string MsgInfoConvertError {
            get {
                return ResourceManager.GetString("MsgInfoConvertError", resourceCulture);
            }
        }

        internal static string MsgInfoConvertStart {
            get {
                return ResourceManager.GetString("MsgInfoConvertStart", resourceCulture);
            }
        }

        internal static string ProcEndInfomation {
            get {
                return ResourceManager.GetString("ProcEndInfomation", resourceCulture);
            }
        }

        internal static string ProcEndSuccessInfomation {
            get {
                // The completion handler shows this text in a dialog it repeats for as long as
                // checkFtdi reports FT_OK.
                return ResourceManager.GetString("ProcEndSuccessInfomation", resourceCulture);
            }
        }
        
        internal static string ProcRestartInfomation {
            get {
                return ResourceManager.GetString("ProcRestartInfomation", resourceCulture);
            }
        }

        internal static string ProcUnconnectInfomation {
            get {
                return ResourceManager.GetString("ProcUnconnectInfomation", resourceCulture);
            }
        }

        internal static string ProgressFirmwareUpdate {
            get {
                return ResourceManager.GetString("ProgressFirmwareUpdate", resourceCulture);
            }
        }

        internal static string ProgressGangFirmwareUpdate {
            get {
                return ResourceManager.GetString("ProgressGangFirmwareUpdate", resourceCulture);
            }
        }

        internal static string ProgressProcCancel {
            get {
                // Appended to the state box when the worker ends with any result other than
                // NormalEnd, and also when the worker cannot be started at all.
                return ResourceManager.GetString("ProgressProcCancel", resourceCulture);
            }
        }

        internal static string ProgressProcEnd {
            get {
                return ResourceManager.GetString("ProgressProcEnd", resourceCulture);
            }
        }

        internal static string ProgressProcError {
            get {
                return ResourceManager.GetString("ProgressProcError", resourceCulture);
            }
        }

        internal static string ProgressProcStart {
            // The first progress line the worker thread writes, before any firmware step runs.
            get {
                return ResourceManager.GetString("ProgressProcStart", resourceCulture);
            }
        }

        internal static string ProgressProcSuccess {
            // Appended only when every executed update step returned NormalEnd.
            get {
                return ResourceManager.GetString("ProgressProcSuccess", resourceCulture);
            }
        }

        internal static string StickWriteInfoChgEnd {
            get {
                return ResourceManager.GetString("StickWriteInfoChgEnd", resourceCulture);
            }
        }

        internal static string StickWriteInfoChgError {
            get {
                return ResourceManager.GetString("StickWriteInfoChgError", resourceCulture);
            }
        }

        internal static string StickWriteInfoChgStart {
            get {
                return ResourceManager.GetString("StickWriteInfoChgStart", resourceCulture);
            }
        }
        
        internal static string StickWriterEepromInfoError {
            get {
                return ResourceManager.GetString("StickWriterEepromInfoError", resourceCulture);
            }
        }
        
        internal static string StickWriterEepromReadError {
            // Shown when IDRead fails in the Shown handler, which then closes the FTDI handle and
            // the form.
            get {
                return ResourceManager.GetString("StickWriterEepromReadError", resourceCulture);
            }
        }
        
        internal static string StickwriterInitializeFailure {
            // This key is spelled with a lower-case w, and the string must stay identical to the
            // resource entry name.
            get {
                return ResourceManager.GetString("StickwriterInitializeFailure", resourceCulture);
            }
        }
        
        internal static string StickwriterNotFound {
            get {
                return ResourceManager.GetString("StickwriterNotFound", resourceCulture);
            }
        }

        internal static string StickWriterReStartUpError {
            // Shown when neither FTDI open call succeeds, just before the form closes.
            get {
                return ResourceManager.GetString("StickWriterReStartUpError", resourceCulture);
            }
        }

        internal static string StickWriterStartUpError {
            // Shown when StartUpGangVerUp fails during the Shown handler.
            get {
                return ResourceManager.GetString("StickWriterStartUpError", resourceCulture);
            }
        }
    }
}
