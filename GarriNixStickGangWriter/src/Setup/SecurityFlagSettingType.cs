namespace GarriNix.StickGangWriter.Setup
{
	/// <summary> Security Class</summary>
	public enum SecurityFlagSettingType
	{
		/// <summary> MatchCheckテキスト必要。Chip Eraseコマンド禁止(Disable) </summary>
		ChipEraseDisable = 0x01,

		/// <summary> MatchCheckテキスト必要。Block Eraseコマンド禁止(Disable) </summary>
		BlockEraseDisabled = 0x02,

		/// <summary> NoCheckテキスト必要。Program/BootBlockRead有効 </summary>
		ProgramDisabled = 0x04,

		/// <summary> MatchCheckテキスト必要。Read/VerifyReadコマンド禁止(Disable) </summary>
		ReadDisabled = 0x08,

		/// <summary> NoCheckテキスト必要。Boot Block書き込み禁止(Disable) </summary>
		BootBlockDisabled = 0x10
	}
}
