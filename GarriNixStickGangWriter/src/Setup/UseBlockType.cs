namespace GarriNix.StickGangWriter.Setup
{
	/// <summary>
	/// ブロックの使いみちを表す
	/// </summary>
	public enum UseBlockType
	{
		/// <summary> プログラム領域 </summary>
		PROGRAM_TYPE = 1,
		/// <summary> データ領域 </summary>
		DATA_TYPE = 2,
		/// <summary> ユーザブート領域 </summary>
		USER_TYPE = 3,
	}
}
