namespace GarriNix.StickGangWriter.Setup.enumType
{
	/// <summary>
	/// メーカの種類。
	/// </summary>
	internal enum ManufactureType : byte
	{
		/// <summary> NECエレクトロニクス </summary>
		Necel = 0x00,
		/// <summary> 2011以降 ルネサス R8C </summary>
		RenesasR8C,
		/// <summary> 2011以降 ルネサス Generic Boot </summary>
		RenesasGenericBoot,
		/// <summary> 2012以降 ルネサス R32C </summary>
		RenesasR32C
	}
}
