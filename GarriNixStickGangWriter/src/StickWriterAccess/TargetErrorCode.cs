namespace GarriNix.StickGangWriter.StickWriterAccess
{
	/// <summary>
	/// Stickwriter - StandAlone対象デバイス間でのエラーコードを表す列挙体.
	/// </summary>
	internal enum TargetErrorCode : byte
	{
		/// <summary>Frame error (receive packet discard because these error).</summary>
		NotSupportFrame	= 0x01,
		/// <summary>Command error.</summary>
		NotSupportCommand = 0x04,
		/// <summary>Parameter error.</summary>
		ParameterError	= 0x05,

		/// <summary>Command success</summary>
		Ack = 0x06,
		/// <summary>Checksum error.</summary>
		TargetChecksumError = 0x07,
		/// <summary>In-circuit programming error 1.</summary>
		InternalWriteError1 = 0x08,
		/// <summary>In-circuit programming error 2.</summary>
		InternalWriteError2 = 0x09,
		/// <summary>In-circuit verify error 1.</summary>
		InternalVerifyError1 = 0x0A,
		/// <summary>Erase, block error 1.</summary>
		EraseError1 = 0x0B,
		/// <summary>Erase, block error 2.</summary>
		EraseError2 = 0x0C,
		/// <summary>Erase, block error 3.</summary>
		EraseError3 = 0x0D,
		/// <summary>Lock bit specification error.</summary>
		VerifyError = 0x0F,
		/// <summary>Protect error.</summary>
		ProtectError = 0x10,
		/// <summary>In-circuit verify error 2.</summary>
		InternalVerifyError2 = 0x11,
		/// <summary>Write check verify error.</summary>
		WriteCheckVerifyError = 0x12,
		/// <summary>Erase, block error 4.</summary>
		EraseError4 = 0x13,
		/// <summary>Command fail.</summary>
		Nack = 0x15,
		/// <summary>Sequence error.</summary>
		SequenceError = 0x16,
		/// <summary>Write check sum error.</summary>
		WriteError1 = 0x18,
		/// <summary>In-circuit verify error 3.</summary>
		InternalVerifyError3 = 0x19,
		/// <summary>Erase check sum error.</summary>
		EraseError5 = 0x1A,
		/// <summary>In-circuit verify error 4.</summary>
		InternalVerifyError4 = 0x1B,
		/// <summary>Write check sum error.</summary>
		WriteError2 = 0x1C,
		/// <summary>Write verify error.</summary>
		WriteError3 = 0x1D,
		/// <summary>Write check sum error.</summary>
		WriteError4 = 0x1E,
		/// <summary>Write verify error.</summary>
		WriteError5 = 0x1F,
		/// <summary>Device busy.</summary>
		DeviceBusy = 0xFF,
		
		/// <summary>timeout</summary>
		RetryMaxOver = 0x20,
		/// <summary>timeout or sum error</summary>
		TimeOut = 0x21,
		/// <summary>Stick Writer error (FIRM: hex file size over)</summary>
		HexFileSizeError = 0x22,

		/// <summary>Stick Writer error (FIRM: though target power is off, a setting file Vdd voltage is too high.)</summary>
		VoltageError = 0x23,

		/// <summary>Stick Writer error (FIRM: specified setting file is not found)</summary>
		SettingFileError = 0x24,

		/// <summary>Stick Writer error (FIRM: specified setting file signature error. )</summary>
		SettingFileSignatureError = 0x25,

		/// <summary>Stick Writer error (FIRM: specified setting file is fault)</summary>
		SettingFileVersionError = 0x26,
		/// <summary>read error</summary>
		ReadError = 0x27,
		/// <summary>Read or verify command is Fail, because target is bank check fail.</summary>
		TargetNotBlank = 0x28,

		/// <summary>
		/// Codes are listed out of numeric order: DeviceBusy (0xFF) comes before the 0x20–0x2D
		/// block, so match by value and not by position. The underlying type is byte, so any new
		/// code must fit in 0x00–0xFF and must not reuse a listed value. Gaps such as 0x02, 0x03,
		/// 0x0E, 0x14 and 0x17 are undefined here; a received byte in a gap still casts to this
		/// type without error. The values 0x20 and up overlap numerically with StickwriterResult
		/// codes, so the same byte means different things depending on which enum it is read as.
		/// For example, 0x2C is TargetNotConnect here, GangSWNotConnect in StickwriterResult, and
		/// SWFirmwareVersionUp in both command enums.
		/// </summary>
		TargetReplyError = 0x29,
		/// <summary>ターゲットが10mS以上の期間で電源再投入した。</summary>
		TargetPowerError = 0x2A,
		/// <summary>ターゲットが実行されていない。</summary>
		TargetNone = 0x2B,
		/// <summary>通信用ターゲット本体が接続されてない。</summary>
		TargetNotConnect = 0x2C,
		/// <summary>Security fail、ターゲットのセキュリティが高い状態で位置合わせ動作を要求</summary>
		TargetPowerSourceDeclined = 0x2D,
	}
}
