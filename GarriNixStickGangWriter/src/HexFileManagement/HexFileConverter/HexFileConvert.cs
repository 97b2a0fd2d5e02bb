using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.IO;
using System.Globalization;

using GarriNix.StickGangWriter.Messaging;
using Soldevan.SW_VerUp_APL.HexFileManagement;

namespace GarriNix.StickGangWriter.HexFileManagement.HexFileConverter
{
	/// <summary>
	/// Turns one Intel HEX or S-record file into a flat byte image. The address and block
	/// properties describe the most recent call to ConvertHexFileToBinaryData.
	/// </summary>
	class HexFileConvert
	{
		// maximum size of the hex file data
		private static readonly uint HEX_FILE_MAX_SIZE = 1024 * 1024 * 8;

		// INTEL hex-file record header
		private static readonly char INTEL_HEX_RECORD_HEADER = ':';

		// MOTOROLA S-record header
		private static readonly char MOTOTOLA_HEX_FILE_HEADER = 'S';

		// hex-file INTEL load formats
		private static readonly string INTEL_HEX_REGX_FORMAT =
			@"(:)(?<length>[0-9A-Fa-f]{2})(?<offset>[0-9A-Fa-f]{4})(?<type>0[0-5])(?<dataAndChecksum>[0-9A-Fa-f]+)";

		// hex-file MOTOROLA load format
		private static readonly string MOTOROLA_HEX_REGX_FORMAT =
			@"([S])(?<type>\d)(?<length>[0-9A-Fa-f]{2})(?<dataAndChecksum>[0-9A-Fa-f]+)";

		// number of 0
		private static readonly char NUMBER_ZERO = '0';

		// number of 9
		private static readonly char NUMBER_NINE = '9';

		// capital letter A
		private static readonly char RAJE_CHARACTER_A = 'A';

		// capital letter F
		private static readonly char RAGE_CHARACTER_F = 'F';

		// lower case letter a
		private static readonly char SMALL_CHARACTER_A = 'a';

		// lower case letter f
		private static readonly char SMALL_CHARACTER_F = 'f';

		// number calculation value
		private static readonly int NUMBER_CALCULATION_VALUE = 0x30;

		// capital letter calculation value
		private static readonly int RAJE_CALCULATION_VALUE = 0x37;

		// lower case letter calculation value
		private static readonly int SMALL_CALCULATION_VALUE = 0x57;

		// 4bit
		private static readonly int BIT_SIZE = 4;

		// boundary size
		private static readonly uint BINARY_DATA_ALINE_SIZE = 512;

		// intel big address size
		private static readonly uint MEMORY_BLOCK_INTELVAL = 1024 * 1024;

		// maximum file convert size
		private static readonly long FILE_SIZE_MAX = 100000000;

		// motorola start record type
		private const byte MOTOROLA_RECORD_TYPE_START = 0;

		// motorola start record type 16Bit
		private const byte MOTOROLA_RECORD_TYPE_DATA_16 = 1;

		// motorla start record type 24Blt
		private const byte MOTOROLA_RECORD_TYPE_DATA_24 = 2;

		// motorla start record type 32Elt
		private const byte MOTOROLA_RECORD_TYPE_DATA_32 = 3;

		// motorola end record type 16Bit
		private const byte MOTOROLA_RECORD_TYPE_END_16 = 7;

		// motorola end record type 24Bit
		private const byte MOTOROLA_RECORD_TYPE_END_24 = 8;

		// motorla end record type 32Bit
		private const byte MOTOROLA_RECORD_TYPE_END_32 = 9;

		// length string
		private const string LENGTH_STRING = "length";

		// offset string
		private const string OFFSET_STRING = "offset";

		// type string
		private const string TYPE_STRING = "type";

		// data and checksum string
		private const string DATA_STRING = "dataAndChecksum";

		// INTEL data groups
		private const string INTEL_TYPE_GROUPS_DATA = "00";

		// INTEL end groups
		private const string INTEL_TYPE_GROUPS_END = "01";

		// INTEL segment base address groups
		private const string INTEL_TYPE_GROUPS_SEGMENT = "02";

		// INTEL start segment address groups
		private const string INTEL_TYPE_GROUPS_START_SEGMENT = "03";

		// INTEL linear base address groups
		private const string INTEL_TYPE_GROUPS_LINER = "04";

		// INTEL start linear address groups
		private const string INTEL_TYPE_GROUPS_START_LINER = "05";

		// MOTOROLA start groups
		private const string MOTOROLA_TYPE_GROUPS_START = "0";

		// MOTOROLA data groups(16bit)
		private const string MOTOROLA_TYPE_GROUPS_DATA_16 = "1";

		// MOTOROLA data groups(24bit)
		private const string MOTOROLA_TYPE_GROUPS_DATA_24 = "2";

		// MOTOROLA data groups(32bit)
		private const string MOTOROLA_TYPE_GROUPS_DATA_32 = "3";

		// MOTOROLA end data groups(32bit)
		private const string MOTOROLA_TYPE_GROUPS_END_DATA_32 = "7";

		// MOTOROLA end data groups(24bit)
		private const string MOTOROLA_TYPE_GROUPS_END_DATA_24 = "8";

		// MOTOROLA end data groups(16bit)
		private const string MOTOROLA_TYPE_GROUPS_END_DATA_16 = "9";

		// Minimum Address
		private uint minimumAddress;

		// Maximum Address
		private uint maximumAddress;

		// binary file data
		private byte[] binaryData;

		// editing file data for converting binary data
		private SortedList<uint, byte> convertDataList;

		// memory address list
		private List<KeyValuePair<uint, uint>> memoryBlockList;

		public HexFileConvert()
		{
			Initilize();
		}

		/// <summary>
		/// Initialize hex file information
		/// </summary>
		public void Initilize()
		{
			// Starting at uint.MaxValue and 0 lets the one-way MinimumAddress and MaximumAddress
			// setters accept the first value they are given.
			this.minimumAddress = uint.MaxValue;
			this.maximumAddress = 0;
			this.binaryData = new byte[HEX_FILE_MAX_SIZE];
			// A new list is assigned rather than cleared. A list returned earlier by
			// MemoryAddressList keeps the previous file's blocks.
			memoryBlockList = new List<KeyValuePair<uint, uint>>();
		}

		/// <summary>
		/// convert binary data
		/// </summary>
		/// <param name="hexFilePath">hex file path</param>
		/// <returns></returns>
		public byte[] ConvertHexFileToBinaryData(string hexFilePath)
		{
			byte[] result = null;
			string[] convertValues = null;

			// This resets the addresses and the block list, so the results describe only this
			// file.
			Initilize();

			try
			{
				// check file size
				FileInfo convertFileInfo = new FileInfo(hexFilePath);
				// This limit applies to the text file. The image built from it is limited
				// separately to 8 MiB.
				if (convertFileInfo.Length <= FILE_SIZE_MAX)
				{
					// file read to end and splitting
					StreamReader readFile = new StreamReader(hexFilePath);
					// Splitting on CR and LF with empty entries removed accepts any of the three
					// line endings and skips blank lines. No record string is ever empty.
					convertValues = readFile.ReadToEnd().Split(new string[] { System.Environment.NewLine, "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
					readFile.Close();

					// The format is chosen from the first character of the first non-empty line.
					// Every line must then match that format's pattern.
					if (convertValues.Length != 0)
					{
						// convert hex file to binary data check hex file type
						if (convertValues[0][0] == INTEL_HEX_RECORD_HEADER)
						{
							result = convertIntelHexToBinary(convertValues);
						}
						else if (convertValues[0][0] == MOTOTOLA_HEX_FILE_HEADER)
						{
							result = convertSMotorolaHexToBinary(convertValues);
						}
						else
						{
							// -- check error! --
							throw new FileConvertException(StickWriterMessageResources.FileConverterRecordTypeUncorrespondenceError);
						}
					}
					else
					{
						throw new FileConvertException(StickWriterMessageResources.FileConverterConvertFileIllegalError);
					}
				}
				else
				{
					throw new FileConvertException(StickWriterMessageResources.FileConverterSelectFileMaxOverError);
				}
			}
			catch (FileConvertException)
			{
				// Errors that already carry a record message pass through unchanged. Anything
				// else, such as an I/O error, is wrapped as an unknown conversion error.
				throw;
			}
			catch (Exception ex)
			{
				// return error message
				throw new FileConvertException(StickWriterMessageResources.FileConverterUnknowError, ex);
			}

			return result;
		}

		/// <summary>
		/// convert intel hex to binary
		/// </summary>
		/// <param name="convertValues">hex file value</param>
		/// <returns></returns>
		private byte[] convertIntelHexToBinary(string[] convertValues)
		{
			convertDataList = new SortedList<uint, byte>();
			byte[] convertData = new byte[0];
			Regex convertRegex = new Regex(INTEL_HEX_REGX_FORMAT);
			uint address_32bit = 0x00000000;
			bool endFlg = false;
			uint address_16bit = 0x00000000;
			uint baseAddress = 0x00000000;
			byte recordSize = 0x00;
			uint loopCount = 0;
			Match match;

			foreach (string convertValue in convertValues)
			{
				loopCount++;
				match = convertRegex.Match(convertValue);

				if (match.Success)
				{
					// The length field counts data bytes only. A line is the colon plus (length +
					// 5) byte pairs: length, two offset bytes, type, data and checksum. 16 data
					// bytes give 43 characters. Comparing with the whole line also rejects any
					// extra characters.
					if (!tryConvertStringToByte(match.Groups[LENGTH_STRING].Value, out recordSize))
					{
						// error -- over char length --
						throw new FileConvertException(
							string.Format(CultureInfo.CurrentCulture, StickWriterMessageResources.FileConverterRecordIllegalError, loopCount, convertValue));
					}
					else
					{
						// checking record length
						if (((recordSize + 5) * 2) + 1 != convertValue.Length)
						{
							// error -- over char length --
							throw new FileConvertException(
								string.Format(CultureInfo.CurrentCulture, StickWriterMessageResources.FileConverterRecordIllegalError, loopCount, convertValue));
						}

						// byte data convert
						if (!tryConvertCharArrayToByteArray(convertValue.ToCharArray(1, ((recordSize + 5) * 2)), ref convertData))
						{
							// error -- illegal char --
							throw new FileConvertException(
								string.Format(CultureInfo.CurrentCulture, StickWriterMessageResources.FileConverterRecordIllegalCharError, loopCount, convertValue));
						}

						// checking checksum
						if (!checkSumToIntel(convertData))
						{
							// error -- checksum error --
							throw new FileConvertException(
								string.Format(CultureInfo.CurrentCulture, StickWriterMessageResources.FileConverterChecksumError, loopCount, convertValue));
						}

						// check record type
						switch (match.Groups[TYPE_STRING].Value)
						{
							// case INTEL data groups
							case INTEL_TYPE_GROUPS_DATA:
								// From here on, convertData holds only the recordSize data bytes.
								// They replace the full-record bytes used for the checksum.
								if (tryConvertCharArrayToByteArray(match.Groups[DATA_STRING].Value.ToCharArray(0, recordSize * 2), ref convertData))
								{
									// calc address analysis
									if (tryConvertStringToUInt(match.Groups[OFFSET_STRING].Value, out address_16bit))
									{
										// The offset is added to the base from the last 02 or 04
										// record. The base stays 0 until one appears. After a 02
										// record with 1000, offset 0x0100 maps to 0x10100.
										address_32bit = address_16bit + baseAddress;
										foreach (byte convertdata in convertData)
										{
											// If an earlier record already filled a byte address,
											// the whole file fails; the byte is not overwritten.
											if (!convertDataList.ContainsKey(address_32bit))
											{
												convertDataList.Add(address_32bit, convertdata);
											}
											else
											{
												throw new FileConvertException(
													string.Format(CultureInfo.CurrentCulture, StickWriterMessageResources.FileConverterAddressOverrideError, loopCount, convertValue));
											}
											address_32bit++;
										}
									}
									else
									{
										// error -- convert error --
										throw new FileConvertException(
											string.Format(CultureInfo.CurrentCulture, StickWriterMessageResources.FileConverterRecordIllegalError, loopCount, convertValue));
									}
								}
								else
								{
									// error -- illegal char --
									throw new FileConvertException(
										string.Format(CultureInfo.CurrentCulture, StickWriterMessageResources.FileConverterRecordIllegalCharError, loopCount, convertValue));
								}
								break;

							// case INTEL end groups
							case INTEL_TYPE_GROUPS_END:
								endFlg = true;
								break;

							// case INTEL segment base address groups
							case INTEL_TYPE_GROUPS_SEGMENT:
								// calc address analysis
								if (tryConvertStringToUInt(match.Groups[DATA_STRING].Value.Substring(0, recordSize * 2), out baseAddress))
								{
									// A 02 record gives a segment that is multiplied by 16: 1000
									// becomes 0x10000.
									baseAddress = baseAddress << BIT_SIZE;
								}
								else
								{
									// error -- convert error --
									throw new FileConvertException(
										string.Format(CultureInfo.CurrentCulture, StickWriterMessageResources.FileConverterRecordIllegalError, loopCount, convertValue));
								}
								break;

							// case INTEL liner base address groups
							case INTEL_TYPE_GROUPS_LINER:
								// calc address analysis
								if (tryConvertStringToUInt(match.Groups[DATA_STRING].Value.Substring(0, recordSize * 2), out baseAddress))
								{
									// A 04 record gives the upper 16 bits: 0800 becomes
									// 0x08000000.
									baseAddress = baseAddress << BIT_SIZE * 4;
								}
								else
								{
									throw new FileConvertException(
										string.Format(CultureInfo.CurrentCulture, StickWriterMessageResources.FileConverterRecordIllegalError, loopCount, convertValue));
								}
								break;

							// Types 03 and 05 carry only a start address and are skipped. The
							// regex admits no other types.
							default:
								break;
						}
					}
				}
				else
				{
					throw new FileConvertException(
						string.Format(CultureInfo.CurrentCulture, StickWriterMessageResources.FileConverterRecordIllegalError, loopCount, convertValue));
				}

				// end record check
				if (endFlg)
				{
					// Lines after the 01 record are never read or checked.
					break;
				}
			}

			// end hex file record not found
			if (!endFlg)
			{
				// error -- thisfileform error --
				throw new FileConvertException(StickWriterMessageResources.FileConverterEndRecordIllegalError);
			}

			// binary file make
			return getConvertData();
		}

		/// <summary>
		/// convert motorola filr to binary;
		/// </summary>
		/// <param name="convertValues">hex file value</param>
		/// <returns></returns>
		private byte[] convertSMotorolaHexToBinary(string[] convertValues)
		{
			// Every address width used by data records must be closed by its own end record. An
			// end record with no data of its width is also rejected.
			convertDataList = new SortedList<uint, byte>();
			byte[] convertData = new byte[0];
			Regex convertRegex = new Regex(MOTOROLA_HEX_REGX_FORMAT);
			uint address = 0x00000000;
			bool exist16 = false;
			bool exist24 = false;
			bool exist32 = false;
			bool end16 = false;
			bool end24 = false;
			bool end32 = false;
			byte recordSize = 0x00;
			uint loopCount = 0;
			Match match;

			foreach (string convertValue in convertValues)
			{
				loopCount++;
				// The pattern accepts any type digit. S4, S5 and S6 reach the last branch and fail
				// as unknown.
				match = convertRegex.Match(convertValue);
				// In an S-record the count covers address, data and checksum. A line is therefore
				// 'S', the type digit and (count + 1) byte pairs, so S1 with count 0x13 is 42
				// characters. The checksum pass starts at the count byte.
				if (match.Success)
				{
					// get data size
					if (!tryConvertStringToByte(match.Groups[LENGTH_STRING].Value, out recordSize))
					{
						// error -- over char length --
						throw new FileConvertException(
							string.Format(CultureInfo.CurrentCulture, StickWriterMessageResources.FileConverterRecordIllegalError, loopCount, convertValue));
					}
					else
					{
						// check record length
						if (convertValue.Length != ((recordSize + 1) * 2) + 2)
						{
							// error -- over char length --
							throw new FileConvertException(
								string.Format(CultureInfo.CurrentCulture, StickWriterMessageResources.FileConverterRecordIllegalError, loopCount, convertValue));
						}

						// byte data convert
						if (!tryConvertCharArrayToByteArray(convertValue.ToCharArray(2, (recordSize + 1) * 2), ref convertData))
						{
							// error -- illegal char --
							throw new FileConvertException(
								string.Format(CultureInfo.CurrentCulture, StickWriterMessageResources.FileConverterRecordIllegalCharError, loopCount, convertValue));
						}

						// check checksum
						if (!checkSumToSMotorora(convertData))
						{
							// error -- checksum err --
							throw new FileConvertException(string.Format(CultureInfo.CurrentCulture, StickWriterMessageResources.FileConverterChecksumError, loopCount, convertValue));
						}

						// A width's data is accepted only until that width's end record. A later
						// record of the same type matches no branch and falls to the unknown-type
						// error.
						if (match.Groups[TYPE_STRING].Value == MOTOROLA_TYPE_GROUPS_DATA_16 && !end16)
						{
							exist16 = true;
							// calc address analysis
							if (tryConvertStringToUInt(match.Groups[DATA_STRING].Value.Substring(0, 4), out address))
							{
								// For S1 the count includes 2 address bytes and the checksum. That
								// leaves (count - 3) data bytes, taken after the 4 address
								// characters. S2 and S3 drop 4 and 5 bytes the same way. A count
								// too small for this gives a negative length, and the resulting
								// exception is reported as FileConverterUnknowError.
								if (tryConvertCharArrayToByteArray(match.Groups[DATA_STRING].Value.ToCharArray(4, (recordSize * 2) - 6), ref convertData))
								{
									// byte data insert
									foreach (byte convertdata in convertData)
									{
										if (!convertDataList.ContainsKey(address))
										{
											convertDataList.Add(address, convertdata);
										}
										else
										{
											// error overlap address
											throw new FileConvertException(
												string.Format(CultureInfo.CurrentCulture, StickWriterMessageResources.FileConverterAddressOverrideError, loopCount, convertValue));
										}

										address++;
									}
								}
								else
								{
									throw new FileConvertException(
										string.Format(CultureInfo.CurrentCulture, StickWriterMessageResources.FileConverterRecordIllegalCharError, loopCount, convertValue));
								}
							}
							else
							{
								// error -- convert error --
								throw new FileConvertException(
									string.Format(CultureInfo.CurrentCulture, StickWriterMessageResources.FileConverterRecordIllegalError, loopCount, convertValue));
							}
						}
						else if (match.Groups[TYPE_STRING].Value == MOTOROLA_TYPE_GROUPS_DATA_24 && !end24)
						{
							exist24 = true;
							// calc address analysis
							if (tryConvertCharArrayToUInt(match.Groups[DATA_STRING].Value.ToCharArray(0, 6), out address))
							{
								if (tryConvertCharArrayToByteArray(match.Groups[DATA_STRING].Value.ToCharArray(6, (recordSize * 2) - 8), ref convertData))
								{
									// byte data insert
									foreach (byte convertdata in convertData)
									{
										if (!convertDataList.ContainsKey(address))
										{
											convertDataList.Add(address, convertdata);
										}
										else
										{
											// error overlap address
											throw new FileConvertException(
												string.Format(CultureInfo.CurrentCulture, StickWriterMessageResources.FileConverterAddressOverrideError, loopCount, convertValue));
										}
										address++;
									}
								}
								else
								{
									throw new FileConvertException(
										string.Format(CultureInfo.CurrentCulture, StickWriterMessageResources.FileConverterRecordIllegalCharError, loopCount, convertValue));
								}
							}
							else
							{
								// error -- convert error --
								throw new FileConvertException(
									string.Format(CultureInfo.CurrentCulture, StickWriterMessageResources.FileConverterRecordIllegalError, loopCount, convertValue));
							}
						}
						else if (match.Groups[TYPE_STRING].Value == MOTOROLA_TYPE_GROUPS_DATA_32 && !end32)
						{
							exist32 = true;
							// calc address analysis
							if (tryConvertCharArrayToUInt(match.Groups[DATA_STRING].Value.ToCharArray(0, 8), out address))
							{
								if (tryConvertCharArrayToByteArray(match.Groups[DATA_STRING].Value.ToCharArray(8, (recordSize * 2) - 10), ref convertData))
								{
									// byte data insert
									foreach (byte convertdata in convertData)
									{
										if (!convertDataList.ContainsKey(address))
										{
											convertDataList.Add(address, convertdata);
										}
										else
										{
											// error overlap address
											throw new FileConvertException(
												string.Format(CultureInfo.CurrentCulture, StickWriterMessageResources.FileConverterAddressOverrideError, loopCount, convertValue));
										}
										address++;
									}
								}
								else
								{
									throw new FileConvertException(
										string.Format(CultureInfo.CurrentCulture, StickWriterMessageResources.FileConverterRecordIllegalCharError, loopCount, convertValue));
								}
							}
							else
							{
								// error -- convert error --
								throw new FileConvertException(
									string.Format(CultureInfo.CurrentCulture, StickWriterMessageResources.FileConverterRecordIllegalError, loopCount, convertValue));
							}
						}
						else if (match.Groups[TYPE_STRING].Value == MOTOROLA_TYPE_GROUPS_END_DATA_16)
						{
							end16 = true;
						}
						else if (match.Groups[TYPE_STRING].Value == MOTOROLA_TYPE_GROUPS_END_DATA_24)
						{
							end24 = true;
						}
						else if (match.Groups[TYPE_STRING].Value == MOTOROLA_TYPE_GROUPS_END_DATA_32)
						{
							end32 = true;
						}
						else if (match.Groups[TYPE_STRING].Value == MOTOROLA_TYPE_GROUPS_START)
						{
							// nop
						}
						else
						{
							// error -- unknown record type --
							throw new FileConvertException(
								string.Format(CultureInfo.CurrentCulture, StickWriterMessageResources.FileConverterRecordIllegalError, loopCount, convertValue));
						}
					}
				}
				else
				{
					// error -- over char length --
					throw new FileConvertException(string.Format(CultureInfo.CurrentCulture, StickWriterMessageResources.FileConverterRecordIllegalError, loopCount, convertValue));
				}

				// end record check
				if (end16 && end24 && end32)
				{
					// Reading stops early only once S7, S8 and S9 have all been seen. Otherwise
					// every line is read.
					break;
				}
			}

			// end record check
			if (exist16 != end16 || exist24 != end24 || exist32 != end32)
			{
				// error -- end record error --
				throw new FileConvertException(StickWriterMessageResources.FileConverterEndRecordIllegalError);
			}

			// binary file make
			return getConvertData();
		}

		/// <summary>
		/// check checksum for intel
		/// </summary>
		/// <param name="values">checking value</param>
		/// <returns>OK: true, NG: false</returns>
		private bool checkSumToIntel(byte[] values)
		{
			bool result = false;
			byte sum = 0x00;
			// The checksum is the two's complement of the other bytes, so all bytes of an Intel
			// record add up to 0 modulo 256. Byte addition wraps.
			foreach (byte val in values)
			{
				sum += val;
			}
			if ((byte)(sum & 0xFF) == 0x00)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// check checksum for motorola
		/// </summary>
		/// <param name="values">checking value</param>
		/// <returns>conversion result OK: tru, NG: false</returns>
		private bool checkSumToSMotorora(byte[] values)
		{
			bool result = false;
			byte sum = 0x00;
			// An S-record checksum is the ones' complement of the count, address and data bytes.
			// All bytes including it therefore add up to 0xFF modulo 256.
			foreach (byte val in values)
			{
				sum += val;
			}
			if ((byte)(sum & 0xFF) == 0xFF)
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// get converted data
		/// </summary>
		/// <returns>converted data</returns>
		private byte[] getConvertData()
		{
			// convertDataList is a SortedList, so its keys come out in ascending address order. If
			// no data byte was read, for example when the file holds only an end record, the file
			// is rejected as illegal.
			byte[] result = null;
			byte[] addByte = null;
			uint top = 0;

			// reconver to binarydata
			if (convertDataList.Keys.Count != 0)
			{
				// set default address
				uint address = convertDataList.Keys[0];

				// top address of the current block
				uint blockAddress = (address / BINARY_DATA_ALINE_SIZE) * BINARY_DATA_ALINE_SIZE;

				// set minimum address
				MinimumAddress = blockAddress;

				// insert data
				List<Byte> binarys = new List<byte>();

				// beging data get data
				if (address - blockAddress >= 0x00000001)
				{
					// The image starts on a 512-byte boundary. A first key of 0x1234 gives a block
					// start of 0x1200 and 0x34 bytes of 0xFF before the first data byte.
					for (int i = 0; i < (address - blockAddress); i++)
					{
						binarys.Add(0xFF);
					}
				}

				// make binary file
				foreach (KeyValuePair<uint, byte> dataInfo in convertDataList)
				{
					// Gaps shorter than 1 MiB stay inside the current block and are filled with
					// 0xFF. Bytes at 0x1000 and 0x1010 leave 15 filler bytes between them. A gap
					// of 1 MiB or more closes the block and opens a new one.
					if ((dataInfo.Key - address) != 0x00000000 && (dataInfo.Key - address) < MEMORY_BLOCK_INTELVAL)
					{
						// add filler
						addByte = new byte[dataInfo.Key - address];
						BinaryDataManager.Fill(addByte, 0xFF);
						// Filler counts against the 8 MiB image limit just as data does. The
						// conversion fails with FileConverterMaxSizeOverError instead of growing
						// past it.
						checkBinaryDataSize((uint)binarys.Count, (uint)addByte.Length);
						binarys.AddRange(addByte);
					}
					else if ((dataInfo.Key - address) >= MEMORY_BLOCK_INTELVAL)
					{
						// insert filler (difference before max aline)
						top = ((address - 0x00000001) / BINARY_DATA_ALINE_SIZE) + 1;
						// The blocks are placed back to back in the output array, so after the
						// first block an array offset no longer equals address minus
						// MinimumAddress. Here the closing block is padded up to the next 512-byte
						// boundary; address is one past the last stored byte. With address 0x1300,
						// top is 0x12FF / 512 + 1 = 10, so 256 bytes of 0xFF end the block at
						// 0x13FF, and that range is recorded.
						addByte = new byte[(top * BINARY_DATA_ALINE_SIZE) - address];
						BinaryDataManager.Fill(addByte, 0xFF);
						binarys.AddRange(addByte);

						// insert memory address
						memoryBlockList.Add(new KeyValuePair<uint, uint>(blockAddress, (uint)(address + addByte.Length - 0x00000001)));

						// top new aline
						blockAddress = (dataInfo.Key / BINARY_DATA_ALINE_SIZE) * BINARY_DATA_ALINE_SIZE;

						// insert filler (difference after max aline)
						addByte = new byte[dataInfo.Key - blockAddress];
						// The new block starts at the 512-byte boundary at or below the next key,
						// and the bytes from there up to the key are 0xFF. A key of 0x200010 gives
						// a block start of 0x200000 and 16 filler bytes.
						BinaryDataManager.Fill(addByte, 0xFF);
						checkBinaryDataSize((uint)binarys.Count, (uint)addByte.Length);
						binarys.AddRange(addByte);
					}
					checkBinaryDataSize((uint)binarys.Count, 1);
					binarys.Add(dataInfo.Value);
					address = dataInfo.Key + 0x00000001;
				}

				// add filler
				top = ((address - 0x00000001) / BINARY_DATA_ALINE_SIZE) + 1;
				// If address already sits on a boundary, such as 0x1400, top is 0x13FF / 512 + 1 =
				// 10 and no filler is added.
				addByte = new byte[(top * BINARY_DATA_ALINE_SIZE) - address];
				BinaryDataManager.Fill(addByte, 0xFF);
				binarys.AddRange(addByte);

				// The last block is always recorded here. The list therefore has one entry per
				// block, in ascending address order, and MaximumAddress becomes that block's last
				// padded byte.
				memoryBlockList.Add(new KeyValuePair<uint, uint>(blockAddress, (uint)(address + addByte.Length - 0x00000001)));

				// set max address
				MaximumAddress = address + (uint)addByte.Length - 0x00000001;

				result = binarys.ToArray();
			}
			else
			{
				// error -- file data error --
				throw new FileConvertException(StickWriterMessageResources.FileConverterConvertFileIllegalError);
			}
			return result;
		}

		/// <summary>
		/// Check limit size of binary data
		/// </summary>
		/// <param name="size">convert data size</param>
		/// <param name="addSize">added size</param>
		/// <exception cref="FileConvertException">hex data size more than limit size</exception>
		private void checkBinaryDataSize(uint size, uint addSize)
		{
			if ((size + addSize) > HEX_FILE_MAX_SIZE)
			{
				// error -- over limit size --
				throw new FileConvertException(StickWriterMessageResources.FileConverterMaxSizeOverError);
			}
		}
		#region "progress manage"

		/// <summary>
		/// convert char to binarayArray
		/// </summary>
		/// <param name="convertArray">convert value</param>
		/// <param name="result">result value</param>
		/// <returns>conversion result false: ng, true: ok</returns>
		private bool tryConvertCharArrayToByteArray(char[] convertArray, ref byte[] result)
		{
			// Two characters make one byte, and a trailing odd character is ignored.
			result = new byte[convertArray.Length / 2];
			for (int i = 0; i < result.Length; i++)
			{
				result[i] = 0x00;
				int tmp = convertArray[i * 2];
				if (NUMBER_ZERO <= tmp && tmp <= NUMBER_NINE)
				{
					// Subtraction binds tighter than the shift. The high digit is decoded first
					// and then moved to the upper nibble: 'B' - 0x37 = 11, giving 0xB0.
					result[i] = (byte)(tmp - NUMBER_CALCULATION_VALUE << BIT_SIZE);
				}
				else if (SMALL_CHARACTER_A <= tmp && tmp <= SMALL_CHARACTER_F)
				{
					result[i] = (byte)(tmp - SMALL_CALCULATION_VALUE << BIT_SIZE);
				}
				else if (RAJE_CHARACTER_A <= tmp && tmp <= RAGE_CHARACTER_F)
				{
					result[i] = (byte)(tmp - RAJE_CALCULATION_VALUE << BIT_SIZE);
				}
				else
				{
					// error -- illegal value --
					return false;
				}

				tmp = convertArray[(i * 2) + 1];
				if (NUMBER_ZERO <= tmp && tmp <= NUMBER_NINE)
				{
					result[i] |= (byte)(tmp - NUMBER_CALCULATION_VALUE);
				}
				else if (SMALL_CHARACTER_A <= tmp && tmp <= SMALL_CHARACTER_F)
				{
					// 'b' - 0x57 and 'B' - 0x37 both give 11, so upper and lower case decode
					// alike.
					result[i] |= (byte)(tmp - SMALL_CALCULATION_VALUE);
				}
				else if (RAJE_CHARACTER_A <= tmp && tmp <= RAGE_CHARACTER_F)
				{
					result[i] |= (byte)(tmp - RAJE_CALCULATION_VALUE);
				}
				else
				{
					// error -- illegal value --
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// convert string for  toubyte
		/// </summary>
		/// <param name="value">convert value</param>
		/// <param name="result">result value</param>
		/// <returns>conversion result false: ng, true: ok</returns>
		private bool tryConvertStringToByte(string value, out byte result)
		{
			result = 0x00;

			// Only the first two characters are read. The length group passed here is always two
			// hex digits.
			int tmp = value[0];
			if (NUMBER_ZERO <= tmp && tmp <= NUMBER_NINE)
			{
				result = (byte)(tmp - NUMBER_CALCULATION_VALUE << BIT_SIZE);
			}
			else if (SMALL_CHARACTER_A <= tmp && tmp <= SMALL_CHARACTER_F)
			{
				result = (byte)(tmp - SMALL_CALCULATION_VALUE << BIT_SIZE);
			}
			else if (RAJE_CHARACTER_A <= tmp && tmp <= RAGE_CHARACTER_F)
			{
				result = (byte)(tmp - RAJE_CALCULATION_VALUE << BIT_SIZE);
			}
			else
			{
				// error -- illegal value --
				return false;
			}

			tmp = value[1];
			if (NUMBER_ZERO <= tmp && tmp <= NUMBER_NINE)
			{
				result |= (byte)(tmp - NUMBER_CALCULATION_VALUE);
			}
			else if (SMALL_CHARACTER_A <= tmp && tmp <= SMALL_CHARACTER_F)
			{
				result |= (byte)(tmp - SMALL_CALCULATION_VALUE);
			}
			else if (RAJE_CHARACTER_A <= tmp && tmp <= RAGE_CHARACTER_F)
			{
				result |= (byte)(tmp - RAJE_CALCULATION_VALUE);
			}
			else
			{
				// error -- illegal value --
				return false;
			}

			return true;
		}

		/// <summary>
		/// /convert char array to uint
		/// </summary>
		/// <param name="values">convert values</param>
		/// <param name="result">ret</param>
		/// <returns>conversion result false: ng, true: ok</returns>
		private bool tryConvertCharArrayToUInt(char[] values, out uint result)
		{
			result = 0x00000000;
			int bit;
			if (values.Length <= 8)
			{
				bit = values.Length - 1;
				foreach (char value in values)
				{
					if (NUMBER_ZERO <= value && value <= NUMBER_NINE)
					{
						// Each digit is weighted by its position from the right. "1A2B" starts
						// with bit 3, so 1 lands in bits 12 to 15 and the result is 0x1A2B.
						result = result | (uint)(value - NUMBER_CALCULATION_VALUE << (BIT_SIZE * bit));
					}
					else if (SMALL_CHARACTER_A <= value && value <= SMALL_CHARACTER_F)
					{
						result = result | (uint)(value - SMALL_CALCULATION_VALUE << (BIT_SIZE * bit));
					}
					else if (RAJE_CHARACTER_A <= value && value <= RAGE_CHARACTER_F)
					{
						result = result | (uint)(value - RAJE_CALCULATION_VALUE << (BIT_SIZE * bit));
					}
					else
					{
						// error -- illegal value --
						return false;
					}
					bit--;
				}
			}
			return true;
		}

		/// <summary>
		/// convert string to uint
		/// </summary>
		/// <param name="value">convert value</param>
		/// <param name="result">ret</param>
		/// <returns>conversion result false: ng, true: ok</returns>
		private bool tryConvertStringToUInt(string value, out uint result)
		{
			result = 0x00000000;
			int bit;
			if (value.Length <= 8)
			{
				bit = value.Length - 1;
				foreach (char c in value)
				{
					if (NUMBER_ZERO <= c && c <= NUMBER_NINE)
					{
						// This uses the same weighting as tryConvertCharArrayToUInt. "1000" gives
						// 0x1000.
						result = result | (uint)(c - NUMBER_CALCULATION_VALUE << (BIT_SIZE * bit));
					}
					else if (SMALL_CHARACTER_A <= c && c <= SMALL_CHARACTER_F)
					{
						result = result | (uint)(c - SMALL_CALCULATION_VALUE << (BIT_SIZE * bit));
					}
					else if (RAJE_CHARACTER_A <= c && c <= RAGE_CHARACTER_F)
					{
						result = result | (uint)(c - RAJE_CALCULATION_VALUE << (BIT_SIZE * bit));
					}
					else
					{
						// error -- illegal value --
						return false;
					}
					bit--;
				}
			}

			return true;
		}

		#endregion

		/// <summary>
		/// get or set Minimum Address
		/// </summary>
		public uint MinimumAddress
		{
			get
			{
				return minimumAddress;
			}
			set
			{
				// The value can only be lowered, so this keeps the smallest address set since
				// Initilize.
				if (minimumAddress > value)
				{
					minimumAddress = value;
				}
			}
		}

		/// <summary>
		/// get or set Maximum Address
		/// </summary>
		public uint MaximumAddress
		{
			get
			{
				return maximumAddress;
			}
			set
			{
				// The value can only be raised, so this keeps the largest address set since
				// Initilize.
				if (maximumAddress < value)
				{
					maximumAddress = value;
				}
			}
		}

		/// <summary>
		/// get memory address list
		/// </summary>
		public List<KeyValuePair<uint, uint>> MemoryAddressList
		{
			get
			{
				return this.memoryBlockList;
			}
		}
	}
}
