using System;

namespace GarriNix.StickGangWriter
{

    /// <summary>
    /// ライターのシリアル番号変更時のイベント
    /// </summary>
    public delegate void StickWriterSerialNoChanged(object sender, EventArgs e);

    /// <summary>
    /// ライターの進捗変更時のイベント
    /// </summary>
    public delegate void StickWriterProgressChanged(object sender, EventArgs e);

    /// <summary>
    /// デフォルト設定ファイル変更時のイベントハンドラの型宣言
    /// </summary>
    public delegate void DefaultSettingFileInformationChanged(object sender, EventArgs e);

    /// <summary>
    /// EPVのスタートボタン可変時のデリゲート
    /// </summary>
    public delegate void EpvStartBtnChanged();

    /// <summary>
    /// SerialEpvのスタートボタン可変時のデリゲート
    /// </summary>
    public delegate void serialEpvStartBtnChanged();

    public enum Devices : byte
    {
        Unidentified = 0,
        SG2 = 2,
        JG3 = 3,
    }

    /// <summary>
    /// パラメータファイル読み込み時のオプション
    /// </summary>
    public enum ParameterFileRegisterType
    {
        New,
        ExistOverWrite,
        LicenseLessNew
    }

    /// <summary>
    /// SW Information表示イベント時のデリゲート型宣言
    /// </summary>
    public delegate void SWInfoChanged();

    internal delegate void FormTextChange(object sender, EventArgs e);

    /// <summary>
    /// テキストボックスのファイル名変更時のデリゲート
    /// </summary>
    internal delegate void TextBoxChange(int no, string filename);

    /// <summary>
    /// ログウィンドに表示するメッセージが変更されたらイベント
    /// </summary>
    public delegate void TraceTextBoxChanged(object sender, EventArgs e);

    /// <summary>
    /// 書き込みフェーズが変更されたらイベント
    /// </summary>
    public delegate void ProgressMessageChanged(object sender, EventArgs e);

    /// <summary>
    /// 書き込みのステータスバーを変更するイベント
    /// </summary>
    public delegate void ProgressBarChanged(object sender, EventArgs e);

    /// <summary>
    /// ボタンが押せなくなったら（またはなったら）イベント
    /// </summary>
    public delegate void BtnEnableChanged(object sender, EventArgs e);

    /// <summary>
    /// バージョンアップの進捗メッセージが変更されたらイベント
    /// </summary>
    public delegate void VerUpProgressMessageChanged(object sender, EventArgs e);
}
