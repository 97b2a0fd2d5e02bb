namespace GarriNix.StickGangWriter.Setup
{
	/// <summary>
	/// アドレス表示方 (ブロック表示 or アドレス表示)
	/// </summary>
	public enum ShowAddressType
	{
		/// <summary>ブロック表示</summary>
		Block = 0,

		/// <summary>アドレス表示</summary>
		Address = 1
	}
}
