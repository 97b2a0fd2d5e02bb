namespace GarriNix.StickGangWriter.Setup.enumType
{
	/// <summary>
	/// ルネサス専用 通信モードの種類を示す列挙体。
	/// </summary>
	public enum RenesasCommunicationModeType : byte
	{
		/// <summary>
		/// MODE-1
		/// </summary>
		Mode1 = 0x11,
		/// <summary>
		/// MODE-2
		/// </summary>
		Mode2 = 0x12,
		/// <summary>
		/// MODE-3
		/// </summary>
		Mode3 = 0x13,
		/// <summary>
		/// GENERIC BOOT
		/// </summary>
		GenericBoot = 0x20
	}
}
