namespace GarriNix.StickGangWriter.Setup
{
	/// <summary>
	///  画面R設定ボタンの押下状態
	/// </summary>
	public enum RType
	{
		/// <summary>画面「R1」ボタン押下状態</summary>
		TYPE_1 = 1,

		/// <summary> 画面「R2」ボタン押下状態 </summary>
		TYPE_2 = 2,
	}
}
