namespace GarriNix.StickGangWriter.StickWriterAccess
{
	/// <summary>StickwriterのResult列挙体。</summary>
	public enum StickwriterResult : byte
	{
		/// <summary> 正常終了 </summary>
		NormalEnd				= 0x01,
		/// <summary> 認証データ未登録エラー </summary>
		AuthNoError				= 0x02,
		/// <summary> 既存パラメータファイルエラー </summary>
		ParameterFileAlreadyExist = 0x03,
		/// <summary> ナンドフラッシュ容量オーバーエラー </summary>
		NandFlashFull			= 0x04,
		/// <summary> パラメータファイル未登録エラー </summary>
		ParameterFileNotFound   = 0x05,
		/// <summary> 設定ファイル未登録エラー </summary>
		SettingFileNotFound		= 0x06,
		/// <summary> 設定ファイル登録ブロック指定エラー </summary>
		SettingFileAlreadyDefault = 0x07,
		/// <summary> HEXファイル未登録エラー </summary>
		HexFileNotFound			= 0x08,
		/// <summary> LED状態エラー </summary>
		IllegalLedStatus		= 0x09,
		/// <summary> スタートアップ設定未実行エラー </summary>
		StartUpCommandNotExecute = 0x0A,
		/// <summary> スタートアップ設定済みエラー </summary>
		StartUpAlreadyExecute	= 0x0B,
		/// <summary> HEXファイル-ECC 1bitエラー </summary>
		EccError1Bit			= 0x0C,
		/// <summary> HEXファイル-ECC 2bitエラー </summary>
		EccError2Bit			= 0x0D,
		/// <summary> HEXファイル保守情報エラー </summary>
		HexFileSecurityError	= 0x0E,
		/// <summary> ファーム フラッシュ情報エラー </summary>
		FirmFlashInfoError		= 0x0F,
		/// <summary> ファーム フラッシュ消去エラー </summary>
		FirmEraseError			= 0x13,
		/// <summary> ファーム フラッシュ書き込みエラー </summary>
		FirmWriteError			= 0x14,
		/// <summary> ファーム フラッシュサイズオーバーエラー </summary>
		FirmSizeOverError		= 0x15,
		/// <summary> ファーム フラッシュベリファイエラー </summary>
		FirmVerifyError			= 0x16,
		/// <summary> ファーム フラッシュスワップエラー </summary>
		FirmSwapError			= 0x17,
		/// <summary> パラメータファイルCRCエラー </summary>
		CrcError				= 0x10,
		/// <summary> ファームウェアバージョンアップ実行エラー </summary>
		FirmwareVersionUpError	= 0x11,
		/// <summary> ナンド書き込みエラー </summary>
		NandFlashWriteError		= 0x12,
		/// <summary> 管理テーブル破損エラー </summary>
		ControlTableBroken		= 0x18,
		/// <summary> LED選択エラー </summary>
		IllegalLedTarget		= 0x19,
		/// <summary> 登録済み設定ファイルなしエラー </summary>
		DefaultSettingFileNotFound = 0x1A,
		/// <summary> フローエラー </summary>
		FlowError				= 0x1B,
		/// <summary> 未実行指令エラー </summary>
		NotProgressCommand		= 0x1C,
		/// <summary> 電源電圧不足エラー </summary>
		VoltageError			= 0x1D,
		/// <summary> コマンド指定エラー </summary>
		CommandUnknownError		= 0x1E,
		/// <summary> GNAG対象外エラー </summary>
		TargetError				= 0x1F,
		/// <summary> システム情報保存テーブル登録エラー </summary>
		SystemInformationNotFound = 0x20,
		/// <summary> HEXファイルサイズオーバー </summary>
		HexFileSizeOver			= 0x21,
		/// <summary> ナンドフラッシュ読み込みエラー </summary>
		NandFlashReadError		= 0x22,
		/// <summary> ナンドフラッシュ読み込みワーニング </summary>
		NandFlashReadWarning	= 0x23,
		/// <summary> GANGベリファイエラー </summary>
		GangVerifyError			= 0x25,
		/// <summary> GANG通信用本体が接続されていない </summary>
		GangSWNotConnect		= 0x2C,
		/// <summary> その他のError </summary>
		OtherError				= 0xFF,
	};
}
