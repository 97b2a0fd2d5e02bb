namespace GarriNix.StickGangWriter.StickWriterAccess
{
	/// <summary>
	/// Generic Bootのエラーコードを表す
	/// </summary>
	public enum GenericBootErrorCode : byte
	{
		/// <summary> SUM不一致エラー </summary>
		ERR_CHECKSUM = 0x11,
		/// <summary> プログラムサイズオーバーエラー </summary>
		ERR_PROGRAM_SIZE = 0x12,
		/// <summary> デバイスコード不一致エラー </summary>
		ERR_DEVICE_CODE_UNMATCH = 0x21,
		/// <summary> クロックモード不一致エラー </summary>
		ERR_CLOCK_MODE_UNMATCH = 0x22,
		/// <summary> クロックモードエラー </summary>
		ERR_CLOCK_MODE = 0x23,
		/// <summary> ビットレートセットエラー </summary>
		ERR_BITRATE_SELECT = 0x24,
		/// <summary> FIX入力クロック変更エラー </summary>
		ERR_INPUT_CLOCK = 0x25,
		/// <summary> 倍速モード動作エラー </summary>
		ERR_MULTIPLE_RATE = 0x26,
		/// <summary> 動作クロックエラー </summary>
		ERR_CLOCK = 0x27,
		/// <summary> プログラムダウンロードエラー </summary>
		ERR_PROGRAM_DOWNLOAD = 0x28,
		/// <summary> ブロック番号エラー </summary>
		ERR_BLOCK_NO	= 0x29,
		/// <summary> アドレスエラー </summary>
		ERR_ADDRESS		= 0x2A,
		/// <summary> データ長エラー </summary>
		ERR_DATA_LENGTH = 0x2B,
		/// <summary> Shiftベーススキャン結果エラー </summary>
		ERR_SHIFT_WRITESTATUS = 0x51,
		/// <summary> 消去エラー </summary>
		ERR_ERASE = 0x52,
		/// <summary> 書込みエラー </summary>
		ERR_WRITE = 0x53,
		/// <summary> ブロック選択不可エラー </summary>
		ERR_SELECT = 0x54,
		/// <summary> IDコード不一致エラー </summary>
		ERR_ID_UNMATCH = 0x61,
		/// <summary> IDコード不一致エラー </summary>
		ERR_ID_UNMATCH_ERASE = 0x63,
		/// <summary> セキュリティレベルエラー </summary>
		ERR_SECURITY_LEVEL = 0x64,
		/// <summary> コマンド実行エラー(未知コマンドを受領) </summary>
		ERR_UNKNOWN_COMMAND = 0x80,
		/// <summary> メモリリードエラー </summary>
		ERR_MEM_READ = 0xD2,
		/// <summary> ビットレートセットエラー </summary>
		ERR_BITRATE_SET = 0xFF,
		/// <summary> 電源オフエラー </summary>
		ERR_POWER_OFF = 0x30,
		/// <summary> リトライ回数オーバーエラー </summary>
		ERR_RETRY_MAX_OVER = 0x31,
		/// <summary> ベリファイエラー </summary>
		ERR_VERIFY = 0x32
	}
}
