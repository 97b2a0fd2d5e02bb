using System;

namespace GarriNix.StickGangWriter.HexFileManagement
{
	/// <summary>
	/// Hex file informomation.
	/// </summary>
	public struct HexFileInfo
	{
		/// <summary>
		/// file name
		/// </summary>
		private string name;

		/// <summary>
		/// time stamp
		/// </summary>
		private DateTime timeStamp;

		/// <summary>
		/// hex file crc32
		/// </summary>
		private uint crc32;

		/// <summary>
		/// File Enabele Flag
		/// </summary>
		private bool fileEnable;

		/// <summary>
		/// get and set hex file name
		/// </summary>
		public string Name
		{
			// HexFileInfo is a struct, so a setter changes only the copy it is called on. A copy
			// taken from a list or array must be stored back for the change to stay.
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}

		/// <summary>
		/// get and set TimeStamp
		/// </summary>
		public DateTime TimeStamp
		{
			get
			{
				return this.timeStamp;
			}
			set
			{
				this.timeStamp = value;
			}
		}

		/// <summary>
		/// get and set Crc
		/// </summary>
		public uint Crc
		{
			get
			{
				return this.crc32;
			}
			set
			{
				this.crc32 = value;
			}
		}

		/// <summary>
		///	Use File?
		/// </summary>
		public bool FileEnable
		{
			set
			{
				this.fileEnable = value;
			}
			get
			{
				return this.fileEnable;
			}
		}
	}
}
