namespace GarriNix.StickGangWriter.StickWriterAccess
{
	/// <summary>ブートサーバーへの処理結果を表す列挙体</summary>
	public enum ProcessResult : byte
	{
		/// <summary>正常終了</summary>
		NormalEnd = 0x00,
		/// <summary>USB応答なしエラー</summary>
		USBTimeoutErr = 0x01,
		/// <summary>USBリードエラー</summary>
		USBReadErr = 0x02,
		/// <summary>USBライトエラー</summary>
		USBWriteErr = 0x03,
		/// <summary>設定情報取得要求要求未送付</summary>
		StartupNoSendErr = 0x04,
		/// <summary>設定ファイル未指定エラー</summary>
		SetFileNoErr = 0x05,
		/// <summary>致命的なプログラム異常</summary>
		OtherErr = 0xFF,
	}
}
