using System;

namespace GarriNix.StickGangWriter.StickWriterAccess
{
	/// <summary>ブートサーバーへ送信するコマンド</summary>
	public enum StickwriterCommandCode : byte
	{
		/// <summary>スタートアップ</summary>
		StartUp = 0x01,
		/// <summary>ギャング本体ファームウェアバージョンアップ</summary>
		GangFirmwareVersionUp = 0x02,
		/// <summary>パラメータファイル設定</summary>
		SetParameterFileData = 0x03,
		/// <summary>パラメータファイル名一覧取得</summary>
		GetParameterFileNameList = 0x04,
		/// <summary>パラメータファイル取得</summary>
		GetParameterFileData = 0x05,
		/// <summary>標準設定ファイル番号設定</summary>
		SetDefaultSettingFileNo = 0x06,
		/// <summary>設定ファイル保存ブロック名取得</summary>
		GetSettingFileName = 0x07,
		/// <summary>設定ファイル設定</summary>
		SetSettingFileData = 0x08,
		/// <summary>設定ファイル取得</summary>
		GetSettingFileData = 0x09,
		/// <summary>認証データ登録</summary>
		IssueAuthenticationCode = 0x0A,
		/// <summary>HEXファイル設定</summary>
		SetHexFileData = 0x0B,
		/// <summary>HEXファイル取得</summary>
		GetHexFileData = 0x0C,
		/// <summary>PowerLED設定</summary>
		SetPowerLedState = 0x0D,
		/// <summary>データリクエスト</summary>
		DataRequest = 0x0E,
		/// <summary>DataRequestによる最終データ送付完了</summary>
		DataEnd = 0x0F,
		/// <summary>OK／NG数クリア</summary>
		ClearOkNgCount = 0x10,
		/// <summary>NG品リスト情報取得</summary>
		GetNgList = 0x11,
		/// <summary>標準設定ファイル取得</summary>
		GetDefaultSettingFileNo = 0x12,
		/// <summary>HEXファイル名取得</summary>
		GetHexFileName = 0x13,
		/// <summary>設定ファイル削除</summary>
		EraseSettingFile = 0x14,
		/// <summary>HEXファイルChecksumの計算</summary>
		CalcHexFileChecksum = 0x15,
		/// <summary>スタートアップ終端通知</summary>
		EndCommand = 0x16,
		/// <summary>NANDフラッシュフォーマット（完全フォーマット）</summary>
		FormatNandFlash = 0x17,
		/// <summary>EEPROM部カウンタクリア</summary>
		ClearEeprom = 0x18,
		/// <summary>システム情報取得</summary>
		GetSystemInformation = 0x19,
		/// <summary>システム情報設定</summary>
		SetSystemInformation = 0x1A,
		/// <summary>本体ハードウェア状態取得</summary>
		GetHardwareStatus = 0x1B,
		/// <summary>スタートボタン情報取得</summary>
		GetStartBtnInfo = 0x1C,
		/// <summary>スタートボタンマスク設定</summary>
		SetStartBtnMask = 0x1D,
		/// <summary>HEXファイル個別削除</summary>
		EraseHexFile = 0x1E,
		/// <summary>ギャング本体ソフトウェアバージョンアップ</summary>
		SWFirmwareVersionUp = 0x2C,
		/// <summary>Status Request</summary>
		ReplyRequest = 0x2F,
		/// <summary> HEXデータ送付コマンド </summary>
		HexData = 0x32,
		/// <summary> ファームウェア送付コマンド </summary>
		FirmwareData = 0x33,
		/// <summary> パラメータファイル送付コマンド </summary>
		ParameterFileData = 0x34,
		/// <summary> システム情報送付コマンド </summary>
		SettingFileData = 0x35,
		/// <summary>Hex to Moto Convert</summary>
		Convert = 0x50,
	};
}
