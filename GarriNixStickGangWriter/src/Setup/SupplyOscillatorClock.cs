namespace GarriNix.StickGangWriter.Setup
{
	/// <summary>
	///  画面供給クロック設定ボタンで設定できるクロック量
	/// </summary>
	public enum SupplyOscillatorClock : uint
	{
		/// <summary>1MHz</summary>
		[DisplayString("1 MHz")]
		Clock1MHz = 1000000,	// 1MHz

		/// <summary>2MHz</summary>
		[DisplayString("2 MHz")]
		Clock2MHz = 2000000,		// 2MHz

		/// <summary>4MHz</summary>
		[DisplayString("4 MHz")]
		Clock4MHz = 4000000,		// 4MHz

		/// <summary>6MHz</summary>
		[DisplayString("6 MHz")]
		Clock6MHz = 6000000,		// 6MHz

		/// <summary>8MHz</summary>
		[DisplayString("8 MHz")]
		Clock8MHz = 8000000,	// 8MHz
	}
}
