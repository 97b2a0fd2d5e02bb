namespace GarriNix.StickGangWriter.Setup
{
	/// <summary>
	///  画面クロック型設定ボタンの押下状態
	/// </summary>
	public enum SerialClockSpeed : uint
	{
		/// <summary>8MHz</summary>
		[DisplayString("8 MHz")]
		Sck8MHz = 8000000,	// 8MHz

		/// <summary>4MHz</summary>
		[DisplayString("4 MHz")]
		Sck4MHz = 4000000,		// 4MHz

		/// <summary>2MHz</summary>
		[DisplayString("2 MHz")]
		Sck2MHz = 2000000,		// 2MHz

		/// <summary>1MHz</summary>
		[DisplayString("1 MHz")]
		Sck1MHz = 1000000,		// 1MHz

		/// <summary>500KHz</summary>
		[DisplayString("500 KHz")]
		Sck500KHz = 500000,		// 500KHz

		/// <summary>250KHz</summary>
		[DisplayString("250 KHz")]
		Sck250KHz = 250000,		// 250KHz

		/// <summary>125KHz</summary>
		[DisplayString("125 KHz")]
		Sck125KHz = 125000,		// 125KHz

		/// <summary>80KHz</summary>
		[DisplayString("80 KHz")]
		Sck80KHz = 80000,		// 80KHz

		/// <summary>40Kz</summary>
		[DisplayString("40 KHz")]
		Sck40Kz = 40000,		// 40KHz

		/// <summary>4KHz</summary>
		[DisplayString("4 KHz")]
		Sck4KHz = 4000,		// 4KHz
	}
}
