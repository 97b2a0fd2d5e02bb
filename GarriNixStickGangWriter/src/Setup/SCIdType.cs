namespace GarriNix.StickGangWriter.Setup
{
	/// <summary>
	///  画面SC-ID設定ボタンの押下状態
	/// </summary>
	public enum SCIdType
	{
		/// <summary>画面「High」ボタン押下状態</summary>
		SC_ID_HIGH = 1,

		/// <summary> 画面「Low」ボタン押下状態 </summary>
		SC_ID_LOW = 2,
	}
}
