namespace GarriNix.StickGangWriter.Setup
{
	/// <summary>
	/// ワイドレンジ
	/// </summary>
	public enum WideVoltageMode
	{
		/// <summary> 無効 </summary>
		Normal = 0,
		/// <summary> 有効 </summary>
		WideVoltage = 1,
	}
}
