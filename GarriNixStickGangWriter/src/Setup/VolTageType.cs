namespace GarriNix.StickGangWriter.Setup
{
	/// <summary>
	/// 出力電圧設定情報を表す
	/// </summary>
	public enum VolTageType
	{
		/// <summary> ターゲット VDD電圧設定  </summary>
		OutputTarget = 0x00,
		/// <summary> 5V出力設定  </summary>
		Output5V	= 0x50,
		/// <summary> 3.3V出力設定  </summary>
		Output33V	= 0x33,
	}
}
