namespace GarriNix.StickGangWriter.Setup.Renesas
{
	/// <summary>
	/// 機能サポートの有無を表す
	/// </summary>
	public enum FunctionSupportState : byte
	{
		/// <summary> 非サポート </summary>
		NotSupport = 0x00,
		/// <summary> サポート </summary>
		Support = 0x01
	}
}
