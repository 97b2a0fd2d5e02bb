namespace GarriNix.StickGangWriter.Setup
{
	/// <summary>
	/// se設定（Run速度設定）
	/// </summary>
	public enum SeType
	{
		/// <summary>se設定TYPE-1</summary>
		TYPE_1 = 1,

		/// <summary>se設定TYPE-2</summary>
		TYPE_2 = 2,

		/// <summary>se設定TYPE-3</summary>
		TYPE_3 = 3,

		/// <summary>se設定TYPE-4</summary>
		TYPE_4 = 4,

		/// <summary>se設定TYPE-12</summary>
		TYPE_12 = 18,
		
		/// <summary>se設定TYPE-14</summary>
		TYPE_14 = 20,
	}
}
