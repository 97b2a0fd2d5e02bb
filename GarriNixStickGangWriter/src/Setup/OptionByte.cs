using System;
using System.ComponentModel;
using System.Windows.Forms;
using GarriNix.StickGangWriter.ComponentModel;
using GarriNix.StickGangWriter.Messaging;

namespace GarriNix.StickGangWriter.Setup
{
	/// <summary>
	/// Option byte class
	/// </summary>
	public class OptionByte : AbstractPropertyHolderBase
	{
		/// <summary>
		/// Number of option bytes
		/// </summary>
		public static readonly int OPTION_BYTE_NUM = 9;
		/// <summary>
		/// Size of option byte. Size of option byte is 4 byte. 
		/// </summary>
		public static readonly int OPTION_BYTE_LENGTH = 4;
			private uint optionByteData0;
			private uint optionByteData1;
			private uint optionByteData2;
			private uint optionByteData3;
			private uint optionByteData4;
			private uint optionByteData5;
			private uint optionByteData6;
			private uint optionByteData7;
			private uint optionByteData8;
			/// <summary>
			/// Sized 9 × 4 = 36 bytes. It is filled from the option byte properties whenever
			/// OptionByteData is read.
			/// </summary>
			private byte[] optionByteAll;

			/// <summary>
			/// Option byte 0
			/// </summary>
			[Category("OptionByte")]
			[PropertyOrder(1)]
			public uint OptionByteData0
			{
				get { return optionByteData0; }
				set { optionByteData0 = value; }
			}

			/// <summary>
			/// Option byte 1
			/// </summary>
			[Category("OptionByte")]
			[PropertyOrder(2)]
			public uint OptionByteData1
			{
				get { return optionByteData1; }
				set { optionByteData1 = value; }
			}

			/// <summary>
			/// Option byte 2
			/// </summary>
			public uint OptionByteData2
			{
				get { return optionByteData2; }
				set { optionByteData2 = value; }
			}

			/// <summary>
			/// Option byte 3
			/// </summary>
			public uint OptionByteData3
			{
				get { return optionByteData3; }
				set { optionByteData3 = value; }
			}

			/// <summary>
			/// Option byte 4
			/// </summary>
			public uint OptionByteData4
			{
				get { return optionByteData4; }
				set { optionByteData4 = value; }
			}

			/// <summary>
			/// Option byte 5
			/// </summary>
			public uint OptionByteData5
			{
				get { return optionByteData5; }
				set { optionByteData5 = value; }
			}

			/// <summary>
			/// Option byte 6
			/// </summary>
			public uint OptionByteData6
			{
				get { return optionByteData6; }
				set { optionByteData6 = value; }
			}

			/// <summary>
			/// Option byte 7
			/// </summary>
			public uint OptionByteData7
			{
				get { return optionByteData7; }
				set { optionByteData7 = value; }
			}

			/// <summary>
			/// Option byte 8
			/// </summary>
			public uint OptionByteData8
			{
				get { return optionByteData8; }
				set { optionByteData8 = value; }
			}

			/// <summary>
			/// All data of option byte
			/// </summary>
			[Browsable(false)]
			public byte[] OptionByteData
			{
				get
				{
					uint[] values = { optionByteData0, optionByteData1, optionByteData2, optionByteData3, optionByteData4, optionByteData5, optionByteData6, optionByteData7, optionByteData8 };
					for (int i = 0; i < OPTION_BYTE_NUM; i++)
					{
						Array.Copy(BitConverter.GetBytes(values[i]), 0, optionByteAll, i * OPTION_BYTE_LENGTH, OPTION_BYTE_LENGTH);
					}
					return optionByteAll;
				}
			}

			/// <summary>
			/// constractor
			/// </summary>
			public OptionByte()
			{
				optionByteAll = new byte[OPTION_BYTE_NUM * OPTION_BYTE_LENGTH];
				// Every option byte starts with all bits set.
				OptionByteData0 = 0xFFFFFFFF;
				OptionByteData1 = 0xFFFFFFFF;
				OptionByteData2 = 0xFFFFFFFF;
				OptionByteData3 = 0xFFFFFFFF;
				OptionByteData4 = 0xFFFFFFFF;
				OptionByteData5 = 0xFFFFFFFF;
				OptionByteData6 = 0xFFFFFFFF;
				OptionByteData7 = 0xFFFFFFFF;
				OptionByteData8 = 0xFFFFFFFF;
			}
	}
}
