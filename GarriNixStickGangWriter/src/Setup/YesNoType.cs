namespace GarriNix.StickGangWriter.Setup
{
	/// <summary> Yes/Notype </summary>
	public enum YesNoType
	{
		/// <summary> Yes。 </summary>
		Yes = 0x00,
		/// <summary> No。 </summary>
		No = 0x01,
	}
}
