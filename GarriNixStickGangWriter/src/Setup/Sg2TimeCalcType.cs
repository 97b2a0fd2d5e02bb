namespace GarriNix.StickGangWriter.Setup
{
	/// <summary>
	/// Implicit values: NO_CALCLRATE = 0, DIVIDE_BY_FX = 1, AS_IS = 2.
	/// </summary>
	internal enum Sg2TimeCalcType
	{
		/// <summary> 計算無し </summary>
		NO_CALCLRATE = 0,

		/// <summary> Baud rateの整数倍とする </summary>
		DIVIDE_BY_FX,

		/// <summary> 指定値をそのまま使用する </summary>
		AS_IS,
	}
}
