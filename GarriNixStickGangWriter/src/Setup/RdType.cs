namespace GarriNix.StickGangWriter.Setup
{
	/// <summary>
	/// Read設定画面のRead設定の有無を表す
	/// </summary>
	public enum RdType
	{
		/// <summary> Read Disable </summary>
		READ_DISABLE = 0,
		/// <summary> Read Enable </summary>
		READ_ENABLE = 1,
	}
}
