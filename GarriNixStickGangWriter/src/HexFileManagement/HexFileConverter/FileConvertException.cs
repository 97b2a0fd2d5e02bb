using System;

namespace GarriNix.StickGangWriter.HexFileManagement.HexFileConverter
{
	/// <summary>
	/// File convert exception (the message tells the record and the reason).
	/// </summary>
	public class FileConvertException : Exception
	{
		/// <summary>
		/// Initializes with the message.
		/// </summary>
		public FileConvertException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Initializes with the message and the exception that caused it.
		/// </summary>
		public FileConvertException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
