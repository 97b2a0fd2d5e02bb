namespace GarriNix.StickGangWriter.StickWriterAccess
{
	/// <summary>
	/// スタンドアロン対象マイコンへ送信するコマンド.
	/// </summary>
	public enum TargetCommandCode : byte
	{
		/// <summary>通知無し(値を保持する場合)</summary>
		None	= 0x00,
		/// <summary>プログレスチェック</summary>
		ProgressCheck = 0x20,
		/// <summary>メモリ消去</summary>
		Erase	= 0x21,
		/// <summary>ブランクチェック</summary>
		BlankCheck = 0x22,
		/// <summary>プログラム書込み</summary>
		Program	= 0x23,
		/// <summary>ベリファイ</summary>
		Verify	= 0x24,
		/// <summary>E/P/V</summary>
		Epv		= 0x25,
		/// <summary>パラメータリード</summary>
		Read	= 0x26,
		/// <summary>セキュリティセット</summary>
		Security = 0x27,
		/// <summary>フラッシュメモリ用チェックサム</summary>
		Checksum = 0x28,
		/// <summary>フラッシュメモリ用シグネチャ</summary>
		Signature = 0x29,
		/// <summary>E/P/V(SERIAL-EPV SPECIFICATIONS)</summary>
		SerialEpv	= 0x2A,
		/// <summary>スタンドアロンファームウェアバージョンアップ</summary>
		SWFirmwareVersionUp = 0x2C,

	}
}
