using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace GarriNix.StickGangWriter.HexFileManagement.HexFileConverter
{
	/// <summary>
	/// Writes a binary image read back from the target as Motorola S-records.
	/// </summary>
	class SrecordEncoder
	{
		// data bytes per record line
		private static readonly int RECORD_DATA_SIZE = 16;

		// address bytes of the start record (S0)
		private static readonly int START_RECORD_ADDRESS_SIZE = 2;

		private static SrecordEncoder instance = null;

		/// <summary>
		/// 唯一のインスタンスを取得します。
		/// </summary>
		public static SrecordEncoder Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new SrecordEncoder();
				}
				return instance;
			}
		}

		private SrecordEncoder()
		{
		}

		/// <summary>
		/// バイナリデータをSレコード形式の文字列に変換します。
		/// </summary>
		/// <param name="addressList">start and end address pairs of the areas the data holds,
		/// in the order the data holds them; each area is end - start bytes long, the last area
		/// takes whatever data remains</param>
		/// <param name="binaryData">binary data</param>
		/// <param name="formatType">address width of the data records</param>
		/// <param name="motorolaString">S0 record, data records and end record, one per line</param>
		public void ConvertBinaryDataToSMotorolaRecord(uint[] addressList, byte[] binaryData, MotorolaHexFormatTypes formatType, ref string motorolaString)
		{
			SrecordType dataType;
			SrecordType endType;
			int addressSize;
			switch (formatType)
			{
				case MotorolaHexFormatTypes.S_MOTOROLA_FORMAT_16:
					dataType = SrecordType.Data16;
					endType = SrecordType.EndS1;
					addressSize = 2;
					break;
				case MotorolaHexFormatTypes.S_MOTOROLA_FORMAT_24:
					dataType = SrecordType.Data24;
					endType = SrecordType.EndS2;
					addressSize = 3;
					break;
				default:
					dataType = SrecordType.Data32;
					endType = SrecordType.EndS3;
					addressSize = 4;
					break;
			}

			List<string> records = new List<string>();
			records.Add(makeRecord(SrecordType.Start, START_RECORD_ADDRESS_SIZE, 0, new byte[0]));

			int offset = 0;
			for (int i = 0; i + 1 < addressList.Length && offset < binaryData.Length; i += 2)
			{
				uint startAddress = addressList[i];
				int length = binaryData.Length - offset;
				if (i + 3 < addressList.Length)
				{
					length = Math.Min(length, (int)(addressList[i + 1] - startAddress));
				}

				for (int position = 0; position < length; position += RECORD_DATA_SIZE)
				{
					byte[] data = new byte[Math.Min(RECORD_DATA_SIZE, length - position)];
					Array.Copy(binaryData, offset + position, data, 0, data.Length);
					records.Add(makeRecord(dataType, addressSize, startAddress + (uint)position, data));
				}
				offset += length;
			}

			records.Add(makeRecord(endType, addressSize, 0, new byte[0]));
			motorolaString = string.Join(Environment.NewLine, records.ToArray());
		}

		/// <summary>
		/// One record: "S", type digit, byte count, address, data and the one's complement of the
		/// low byte of the sum of count, address and data bytes, in upper-case hex.
		/// </summary>
		private static string makeRecord(SrecordType type, int addressSize, uint address, byte[] data)
		{
			int count = addressSize + data.Length + 1;
			int sum = count;
			StringBuilder record = new StringBuilder();
			record.Append('S');
			record.Append(((byte)type).ToString(CultureInfo.InvariantCulture));
			record.Append(count.ToString("X2", CultureInfo.InvariantCulture));
			for (int i = addressSize - 1; i >= 0; i--)
			{
				byte addressByte = (byte)(address >> (8 * i));
				sum += addressByte;
				record.Append(addressByte.ToString("X2", CultureInfo.InvariantCulture));
			}
			foreach (byte b in data)
			{
				sum += b;
				record.Append(b.ToString("X2", CultureInfo.InvariantCulture));
			}
			record.Append(((byte)~sum).ToString("X2", CultureInfo.InvariantCulture));
			return record.ToString();
		}
	}
}
