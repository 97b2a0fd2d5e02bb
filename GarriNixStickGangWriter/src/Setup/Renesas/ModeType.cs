namespace GarriNix.StickGangWriter.Setup.Renesas
{
	/// <summary>
	/// 通信モードを表す
	/// </summary>
	public enum ModeType : byte
	{
		/// <summary> 未指定の場合 </summary>
		UNKNOWN_MODE		= 0x00,
		/// <summary> GUIで指定される"MODE-1" </summary>
		MODE1				= 0x01,
		/// <summary> GUIで指定される"MODE-2" </summary>
		MODE2				= 0x02,
		/// <summary> GUIで指定される"MODE-3" </summary>
		MODE3				= 0x03,
		/// <summary> GUIで指定される"GENERIC BOOT" </summary>
		GENERIC_BOOT		= 0x04
	}
}
