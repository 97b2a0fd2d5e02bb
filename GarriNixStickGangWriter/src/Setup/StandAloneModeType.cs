namespace GarriNix.StickGangWriter.Setup
{
	/// <summary>
	/// スタンドアロンモードの動作を表す
	/// </summary>
	public enum StandAloneModeType
	{
		/// <summary>E/P/V サブルーチン</summary>
		EPV = 1,
		/// <summary>Verify サブルーチン</summary>
		VerifyOnly = 2,
		/// <summary>Erase サブルーチン</summary>
		EraseOnly = 3,
		/// <summary>Blank Check サブルーチン</summary>
		BlankCheckOnly = 4,
		/// <summary>サブルーチンなし</summary>
		NoOperation = 0,
	}
}
