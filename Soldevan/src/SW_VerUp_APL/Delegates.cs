using System;

namespace Soldevan.SW_VerUp_APL
{
    /// <summary>
    /// 処理の状態、進捗状況を通知するデリゲート
    /// </summary>
    /// <param name="sender">呼び出し元</param>
    /// <param name="e">進捗状況</param>
    public delegate void ProgressMessageChanged(object sender, EventArgs e);

    /// <summary>
    /// StickWriterの状態を通知するためのデリゲート
    /// </summary>
    public delegate void SWInfoChanged();

    /// <summary>
    /// ボタンの有効状態の変更を通知するデリゲート
    /// </summary>
    /// <param name="sender">呼び出し元</param>
    /// <param name="e">イベント情報</param>
    public delegate void BtnEnableChanged(object sender, EventArgs e);
}
