using System.Collections.ObjectModel;
using System;
using System.ComponentModel;
using GarriNix.StickGangWriter.ComponentModel;
using GarriNix.StickGangWriter.Setup.enumType;

namespace GarriNix.StickGangWriter.Setup {
    /// <summary>
    /// プロパティホルダクラス
    /// </summary>
    internal abstract class PropertyHolder : AbstractPropertyHolderBase {
        /// <summary>セットファイル上限文字数</summary>
        public static readonly int SET_FILENAME_MAXLEN = 32;

        /// <summary>
        /// プロパティ値の強制変更通知イベント
        /// </summary>
        public event EventHandler<EventArgs> ForcePropertyValueChanged;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        protected PropertyHolder() {}

        /// <summary>
        /// SETファイルオブジェクト
        /// </summary>
        public abstract SETFile SETFile { get; }

        /// <summary>
        /// PRMファイルオブジェクト
        /// </summary>
        public abstract PRMFile PRMFile { get; }

        /// <summary>
        /// PropertyGridの不要プロパティ非表示に使用
        /// </summary>
        [Browsable(false)]
        public abstract bool IsPropertyNECEL { get; }

        /// <summary>
        /// PRMファイル、SETファイルオブジェクトを設定する
        /// </summary>
        /// <param name="prmFile">PRMファイル</param>
        /// <param name="setFile">SETファイル</param>
        public abstract void SetPropertyData(PRMFile prmFile, SETFile setFile);

        /// <summary>
        /// SCKのコンボリストに表示するリストを返却する。
        /// </summary>
        /// <returns>SCKのコンボリスト</returns>
        public abstract ReadOnlyCollection<string> GetSckItemCollection();

        /// <summary>
        /// UARTのコンボリストに表示するリストを返却する。
        /// </summary>
        /// <returns>UARTのコンボリスト</returns>
        public abstract ReadOnlyCollection<string> GetUartItemCollection();

        /// <summary>
        /// Boot Block End値のコンボリストに表示するリストを返却する。
        /// </summary>
        /// <param name="step">選択ステップ</param>
        /// <returns>Boot Block End値のコンボリスト</returns>
        public abstract ReadOnlyCollection<string> GetBootBlockEndCollection(int step);

        /// <summary>
        /// Vol.のコンボリストに表示するリストを返却する。
        /// </summary>
        /// <returns>Vol.のコンボリスト</returns>
        public abstract ReadOnlyCollection<VolTageType> GetVoltageCollection();

        /// <summary>
        /// Normal/Full-shutdown StandAlone/Full-shutdown StandAlone(Write&Verify)のリストを返却する。
        /// </summary>
        /// <returns>Normal/Full-shutdown StandAlone/Full-shutdown StandAlone(Write&Verify)のリスト</returns>
        public abstract ReadOnlyCollection<StandAloneModeType> GetStandardAloneModeCollection();

        /// <summary>
        /// バイト配列に変換
        /// </summary>
        /// <returns>バイト配列</returns>
        public abstract byte[] ToByteArray();

        /// <summary>
        /// 現在のシグネチャ番号が何度目のシグネチャであるかのチェックする
        /// </summary>
        /// <returns>1の場合は初めてのシグネチャであることを限す</returns>
        public abstract byte GetNowSigNo();

        /// <summary>
        /// リセット時間/安定化時間/立下げ時間が、５つ目のデバイス名やDF1Wが入っているか確認する
        /// </summary>
        /// <returns>Resize</returns>
        public abstract bool checkCustomResetTime();

        /// <summary>
        /// リセット時間/書き込み用安定化時間/立下げ時間が、５つ目の書き込み用安定化時間が入っているか確認する
        /// </summary>
        /// <returns>Wait</returns>
        public abstract bool checkCustomWaitTime();

        /// <summary>
        /// フラッシュフロータイプの取得
        /// </summary>
        /// <returns>フラッシュフロータイプ</returns>
        public abstract FlowType GetFlowType();

        /// <summary>
        /// プロパティ値の強制変更を通知する
        /// </summary>
        protected virtual void raiseForcePropertyValueChanged() {
            // Raising the event with no subscribers would throw a NullReferenceException, so it is
            // raised only when a handler is attached. The sender is always this holder, and the
            // arguments carry no data.
            if (this.ForcePropertyValueChanged != null) {
                this.ForcePropertyValueChanged(this, new EventArgs());
            }
        }
    }
}
