using System;

namespace GarriNix.StickGangWriter.HexFileManagement.HexFileConverter
{
	/// <summary>
	/// Not hex file exception
	/// </summary>
	public class NotHexFileException : Exception
	{
		/// <summary>
		/// Initializes..
		/// </summary>
		public NotHexFileException()
		{
		}
	}
}
