namespace GarriNix.StickGangWriter.Setup
{
	/// <summary>
	/// si設定（Start速度設定）
	/// </summary>
	public enum SiType
	{
		/// <summary>si設定TYPE-1</summary>
		TYPE_1 = 1,

		/// <summary>si設定TYPE-2</summary>
		TYPE_2 = 2,

		/// <summary>si設定TYPE-3</summary>
		TYPE_3 = 3,

		/// <summary>si設定TYPE-12</summary>
		TYPE_12 = 18
	}
}
