namespace Soldevan.SW_VerUp_APL.Messaging {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class StickWriterVerUpResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StickWriterVerUpResource() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Soldevan.SW_VerUp_APL.Messaging.StickWriterVerUpResource", typeof(StickWriterVerUpResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての資源に対する現在のスレッドの CurrentUICulture
        ///   プロパティをオーバーライドします。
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
        ///   Firmwareのバージョンアップの作業を強制終了してよろしいですか? に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ConfirmExit {
            get {
                return ResourceManager.GetString("ConfirmExit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   処理を中断してよろしいですか? に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ConfirmProcExit {
            get {
                return ResourceManager.GetString("ConfirmProcExit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファームウェアのバージョンアップを開始してよろしいですか? に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ConfirmVersionUpProc {
            get {
                return ResourceManager.GetString("ConfirmVersionUpProc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ControlTable が壊れています に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ControlTableBroken {
            get {
                return ResourceManager.GetString("ControlTableBroken", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイルが見つかりません。ファイルパス：{0} に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FileNotFound {
            get {
                return ResourceManager.GetString("FileNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   選択されたソフトが間違っています。Ver.2 以降のソフトにはバージョンアップされません に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FirmUpdateFileCheckError {
            get {
                return ResourceManager.GetString("FirmUpdateFileCheckError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageBoxTitleConfirm {
            get {
                return ResourceManager.GetString("MessageBoxTitleConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エラー に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageBoxTitleError {
            get {
                return ResourceManager.GetString("MessageBoxTitleError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   情報 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageBoxTitleInfo {
            get {
                return ResourceManager.GetString("MessageBoxTitleInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hexファイルの変換が終了しました に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgInfoConvertEnd {
            get {
                return ResourceManager.GetString("MsgInfoConvertEnd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hexファイルの変換に失敗しました に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgInfoConvertError {
            get {
                return ResourceManager.GetString("MsgInfoConvertError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hexファイルの変換を開始しています に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgInfoConvertStart {
            get {
                return ResourceManager.GetString("MsgInfoConvertStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   の処理を終了しました に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProcEndInfomation {
            get {
                return ResourceManager.GetString("ProcEndInfomation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファームウェアのバージョンアップが終了しました に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProcEndSuccessInfomation {
            get {
                return ResourceManager.GetString("ProcEndSuccessInfomation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   の処理を再試行してください に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProcRestartInfomation {
            get {
                return ResourceManager.GetString("ProcRestartInfomation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   StickWriter が接続されていません に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProcUnconnectInfomation {
            get {
                return ResourceManager.GetString("ProcUnconnectInfomation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Firmwareをバージョンアップしています。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressFirmwareUpdate {
            get {
                return ResourceManager.GetString("ProgressFirmwareUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   に失敗しました に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressProcCancel {
            get {
                return ResourceManager.GetString("ProgressProcCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   が終了しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressProcEnd {
            get {
                return ResourceManager.GetString("ProgressProcEnd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   でエラーが発生しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressProcError {
            get {
                return ResourceManager.GetString("ProgressProcError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   を開始します。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressProcStart {
            get {
                return ResourceManager.GetString("ProgressProcStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   が成功しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressProcSuccess {
            get {
                return ResourceManager.GetString("ProgressProcSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   StickWriterの情報を設定するの終了しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StickWriteInfoChgEnd {
            get {
                return ResourceManager.GetString("StickWriteInfoChgEnd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   StickWriterの情報を設定するでエラーが発生しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StickWriteInfoChgError {
            get {
                return ResourceManager.GetString("StickWriteInfoChgError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   StickWriterの情報を設定するを開始します。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StickWriteInfoChgStart {
            get {
                return ResourceManager.GetString("StickWriteInfoChgStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   StickWriterのEEPROM情報取得でエラーが発生しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StickWriterEepromInfoError {
            get {
                return ResourceManager.GetString("StickWriterEepromInfoError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   StickWriterからのデータ再送が失敗しました に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StickWriterEepromReadError {
            get {
                return ResourceManager.GetString("StickWriterEepromReadError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   StickWriterの初期化に失敗しました に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StickwriterInitializeFailure {
            get {
                return ResourceManager.GetString("StickwriterInitializeFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Stickwriterが見つかりませんでした に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StickwriterNotFound {
            get {
                return ResourceManager.GetString("StickwriterNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   StickWriter の再立ち上げに失敗しました に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StickWriterReStartUpError {
            get {
                return ResourceManager.GetString("StickWriterReStartUpError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   StickWriterの立ち上げに失敗しました に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StickWriterStartUpError {
            get {
                return ResourceManager.GetString("StickWriterStartUpError", resourceCulture);
            }
        }
    }
}
