/*
 * Turns Intel HEX or Motorola S-record text files into a byte image in two independent ways.
 * ConvertHexFileToBinaryData reads line by line. It decodes each line with getHexRecord, applies
 * it through updataRecordInformation into a preallocated 8 MB buffer preset to 0xFF, and trims
 * that buffer to the lowest and highest written addresses. newConvertHexFileToBinaryData reads the
 * whole file and chooses the format from the first line. It collects bytes by address in a sorted
 * list, and getConvertData lays them out in 512-byte aligned blocks that MemoryAddressList
 * describes. Both paths report through MinimumAddress and MaximumAddress, whose setters only widen
 * the range, so Initilize has to run before each conversion; the constructor and the second path
 * call it, the first path does not.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Soldevan.SW_VerUp_APL.HexFileManagement.HexFileConverter
{
    /// <summary>
    /// Holds per-conversion state in instance fields, so one instance converts one file at a time,
    /// and each Initilize call allocates a fresh 8 MB buffer.
    /// </summary>
    class HexFileConvert
    {

        /// <summary>
        /// 定数定義
        /// </summary>
        #region 定数定義
        
        static readonly int HEX_FILE_RECORD_HEADER_BIT = 0;  //レコード内のコロン位置
        /// <summary>
        /// Character indexes inside an Intel line, counted from the ':' at index 0; for
        /// ':10010000...' the length is at 1-2, the offset at 3-6, the type at 7-8, and the data
        /// starts at 9.
        /// </summary>
        static readonly int INTEL_HEX_RECORD_DATA_LENGTH_BIT = 1; //Intel HEX レコード内のデータ長取得位置
        static readonly int INTEL_HEX_RECORD_OFFSET_BIT = 3;  //Intel HEX レコード内のオフセット取得位置
        static readonly int INTEL_HEX_RECORD_TYPE_BIT = 7;   //Intel HEX レコード内のレコード種別取得位置
        static readonly int INTEL_HEX_RECORD_DATA_BIT = 9;   //Intel HEX のデータ位置

        /// <summary>
        /// Compared with the byte parsed from the two-character Intel type field in
        /// updataIntelRecordInfomation.
        /// </summary>
        static readonly byte INTEL_RECORD_TYPE_DATA = 0x00;  //Intel HEX のデータ種別
        static readonly byte INTEL_RECORD_TYPE_END = 0x01;   //Intel HEX の終了種別
        static readonly byte INTEL_RECORD_TYPE_SEGMENT = 0x02;  //Intel HEX のセグメント位置指定種別
        static readonly byte INTEL_RECORD_TYPE_START_SEGMENT = 0x03;  //Intel HEX のスタートアドレス指定種別
        static readonly byte INTEL_RECORD_TYPE_EXPANDED_LINEAR = 0x04; //Intel HEX の32bit拡張リニアアドレス指定種別
        static readonly byte INTEL_RECORD_TYPE_START_LINEAR = 0x05;   //Intel HEX の32bitスタートアドレス指定種別

        /// <summary>
        /// Motorola indexes: the type digit is at 1 and the byte count at 2-3; from 4 on come the
        /// address, data and checksum, which getSMotorolaHexRecord reads together into Data.
        /// </summary>
        static readonly int MOTOROLA_HEX_FILE_RECORD_TYPE_BIT = 1;   //Motorola HEX のレコードデータ種別取得位置
        static readonly int MOTOROLA_HEX_FILE_DATA_LENGHT_BIT = 2;   //Motorola HEX のデータ長取得位置
        static readonly int MOTOROLA_HEX_FILE_ADDRESS_BIT = 4;   //Motorola HEX のアドレスデータ取得位置

        static readonly int HEXADECIMAL = 16;  //16進数指定

        /// <summary>
        /// Size of the buffer that ConvertHexFileToBinaryData writes into; a record whose bytes
        /// reach past it cannot be stored.
        /// </summary>
        static readonly uint HEX_FILE_MAX_SIZE = 0x00800000;  //HEXファイルの最大保存サイズ(8Mbyte)

        static readonly char INTEL_HEX_RECORD_HEADER = ':';

        static readonly char MOTOTOLA_HEX_FILE_HEADER = 'S';

        /// <summary>
        /// Two-digit uppercase hex, used to turn the Motorola address bytes back into a string that
        /// Convert.ToUInt32 parses in base 16.
        /// </summary>
        static readonly string HEXDECIMAL_STRING_FORMAT ="{0:X2}";

        /// <summary>
        /// Match is not anchored, so this pattern finds the first ':' followed by two length
        /// digits, four offset digits, a type from 00 to 04 and one or more hex digits that hold
        /// data and checksum together.
        /// </summary>
        static readonly string INTEL_HEX_REGX_FORMAT = @"(" + INTEL_HEX_RECORD_HEADER + @")" +
                                                       @"(?<length>[0-9A-Fa-f]{2})" + 
                                                       @"(?<offset>[0-9A-Fa-f]{4})" +
                                                       @"(?<type>0[0-4])" +
                                                       @"(?<dataAndChecksum>[0-9A-Fa-f]+)";

        /// <summary>
        /// Motorola lines: 'S', one decimal type digit, two hex count digits, then all remaining
        /// hex digits, which include address, data and checksum.
        /// </summary>
        static readonly string MOTOROLA_HEX_REGX_FORMAT = @"([" + MOTOTOLA_HEX_FILE_HEADER + @"])" +
                                                          @"(?<type>\d)" +
                                                          @"(?<length>[0-9A-Fa-f]{2})" +
                                                          @"(?<dataAndChecksum>[0-9A-Fa-f]+)";

        static readonly char NUMBER_ZERO = '0';
        static readonly char NUMBER_NINE = '9';
        static readonly char RAJE_CHARACTER_A = 'A';
        static readonly char RAGE_CHARACTER_F = 'F';
        static readonly char SMALL_CHARACTER_A = 'a';
        static readonly char SMALL_CHARACTER_F = 'f';

        /// <summary>
        /// Subtracted from a character code to get its nibble: '0' is 48, 'A' minus 55 gives 10 and
        /// 'a' minus 87 gives 10, so 'F' (70) becomes 15.
        /// </summary>
        static readonly int NUMBER_CALCULATION_VALUE = 48;
        static readonly int RAJE_CALCULATION_VALUE = 55;
        static readonly int SMALL_CALCULATION_VALUE = 87;

        static readonly int BIT_SIZE = 4;
        /// <summary>
        /// Used only by getConvertData: blocks begin and end on 512-byte boundaries, and a gap of
        /// 0x00100000 bytes (1 MB) or more between used addresses starts a new block instead of
        /// being filled.
        /// </summary>
        static readonly uint BINARY_DATA_ALINE_SIZE = 512;
        static readonly uint MEMORY_BLOCK_INTELVAL = 0x00100000;

        /// <summary>
        /// Group names defined in the two regex patterns above.
        /// </summary>
        static readonly string LENGTH_STRING = "length";
        static readonly string OFFSET_STRING = "offset";
        static readonly string TYPE_STRING = "type";
        static readonly string DATA_STRING = "dataAndChecksum";

        static readonly string INTEL_TYPE_GROUPS_DATA = "00";
        static readonly string INTEL_TYPE_GROUPS_END = "01";
        static readonly string INTEL_TYPE_GROUPS_SEGMENT = "02";
        static readonly string INTEL_TYPE_GROUPS_START_SEGMENT = "03";
        static readonly string INTEL_TYPE_GROUPS_LINER = "04";
        static readonly string INTEL_TYPE_GROUPS_START_LINER = "05";

        /// <summary>
        /// Motorola type digits as the regex captures them; 9, 8 and 7 close S1, S2 and S3 data in
        /// convertSMotorolaHexToBinary.
        /// </summary>
        static readonly string MOTOROLA_TYPE_GROUPS_START = "0";
        static readonly string MOTOROLA_TYPE_GROUPS_DATA_16 = "1";
        static readonly string MOTOROLA_TYPE_GROUPS_DATA_24 = "2";
        static readonly string MOTOROLA_TYPE_GROUPS_DATA_32 = "3";
        static readonly string MOTOROLA_TYPE_GROUPS_END_DATA_32 = "7";
        static readonly string MOTOROLA_TYPE_GROUPS_END_DATA_24 = "8";
        static readonly string MOTOROLA_TYPE_GROUPS_END_DATA_16 = "9";

        /// <summary>
        /// Byte forms of the same Motorola types, compared with Record.RecordType on the
        /// record-based path.
        /// </summary>
        const byte MOTOROLA_RECORD_TYPE_START = 0;
        const byte MOTOROLA_RECORD_TYPE_DATA_16 = 1;
        const byte MOTOROLA_RECORD_TYPE_DATA_24 = 2;
        const byte MOTOROLA_RECORD_TYPE_DATA_32 = 3;
        const byte MOTOROLA_RECORD_TYPE_END_16 = 7;
        const byte MOTOROLA_RECORD_TYPE_END_24 = 8;
        const byte MOTOROLA_RECORD_TYPE_END_32 = 9;
        #endregion

        /// <summary>
        /// メンバ変数領域
        /// </summary>
        #region メンバ変数
        private uint minimumAddress;
        /// <summary>
        /// minimumAddress and maximumAddress bound the written range and change only through the
        /// one-way properties below, apart from Initilize.
        /// </summary>
        private uint maximumAddress;
        /// <summary>
        /// Absolute address of the data record being written.
        /// </summary>
        private uint writeAddress;
        /// <summary>
        /// Kept unshifted; the shift by 16 happens when a data address is formed.
        /// </summary>
        private uint linerarAddress;  //Intel レコード 上位アドレス位置
        /// <summary>
        /// Holds the latest Intel type 02 value already multiplied by 16.
        /// </summary>
        private uint segmentAddress;  //Intel レコード セグメント補正値
        /// <summary>
        /// Set by an Intel 01 or a Motorola S7, S8 or S9 record; reading continues after it is set.
        /// </summary>
        private bool endRecordFlag;

        /// <summary>
        /// Working buffer of HEX_FILE_MAX_SIZE bytes, replaced by the trimmed result at the end of
        /// ConvertHexFileToBinaryData.
        /// </summary>
        private byte[] binaryData;

        /// <summary>
        /// Address-to-byte map for the second path; sorted keys let getConvertData walk addresses
        /// in ascending order, and a repeated address keeps the last byte written.
        /// </summary>
        private SortedList<uint, byte> convertDataList;

        /// <summary>
        /// Each entry is the first and last address, both inclusive, of one 512-aligned block built
        /// by getConvertData.
        /// </summary>
        private List<KeyValuePair<uint, uint>> memoryBlockList;
        #endregion
        /// <summary>
        /// プロパティ定義
        /// </summary>
        #region プロパティ定義
        public uint MinimumAddress
        {
            get
            {
                return this.minimumAddress;
            }
            // Only lowers the stored value, so assigning every write address keeps the smallest;
            // Initilize starts it at 0xFFFFFFFF so the first real address takes effect.
            set
            {
                if (this.minimumAddress > value)
                {
                    this.minimumAddress = value;
                }
            }
        }

        public uint MaximumAddress
        {
            get
            {
                return this.maximumAddress;
            }
            // Only raises the stored value; starting from 0, the largest address assigned wins.
            set
            {
                if (this.maximumAddress < value)
                {
                    this.maximumAddress = value;
                }
            }
        }

        /// <summary>
        /// Filled only by getConvertData; ConvertHexFileToBinaryData leaves it empty.
        /// </summary>
        public List<KeyValuePair<uint, uint>> MemoryAddressList
        {
            get
            {
                return this.memoryBlockList;
            }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        #region コンストラクタ

        public HexFileConvert()
        {
            // Allocates the 8 MB buffer at construction through Initilize.
            Initilize();
        }

        #endregion

        #region 外部メソッド

        /// <summary>
        /// Resets addresses, offsets, the end flag and the block list and allocates a new zeroed
        /// buffer; ConvertHexFileToBinaryData does not call it and leaves binaryData as the trimmed
        /// result, so call it before converting another file with that method.
        /// </summary>
        public void Initilize()
        {

            // Extreme start values let the one-way setters accept the first real address.
            minimumAddress = 0xFFFFFFFF;  
            maximumAddress = 0x00000000; 
            writeAddress = 0x00000000;
            linerarAddress = 0x00000000;
            segmentAddress = 0x00000000;
            endRecordFlag = false;

            binaryData = new byte[HEX_FILE_MAX_SIZE];

            memoryBlockList = new List<KeyValuePair<uint, uint>>();
        }

        /// <summary>
        /// Writes each data record into binaryData at its absolute address and returns the bytes
        /// from the lowest address to one past the highest. Example: the single line
        /// ':02001000AABB89' gives minimum 0x10, maximum 0x12 and the two-byte result AA BB. Lines
        /// with a bad checksum or another first character are dropped silently, and the result is
        /// not aligned or padded.
        /// </summary>
        public byte[] ConvertHexFileToBinaryData(string hexFilePath)
        {
            using (StreamReader readFile = new StreamReader(hexFilePath))
            {
                Record convertRecord = new Record();

                string readString = string.Empty;

                // Addresses no record writes must read as 0xFF, so the whole buffer is preset
                // before any record is applied.
                for (int i = 0; i < binaryData.Length; i++)
                {
                    binaryData[i] = 0xFF;
                }

                // The loop ends only when ReadLine returns null; an end record sets endRecordFlag,
                // but lines after it are still read and applied.
                while( (readString = readFile.ReadLine()) != null || endRecordFlag == true)
                {
                    if(readString == null)
                    {
                        break;
                    }

                    HexFileType fileType ;

                    // Empty lines and lines that start with
                    // any other character are skipped.
                    if(readString.Length == 0)
                    {
                        continue;
                    }
                    // The format is decided per line from its first character, so Intel and
                    // Motorola lines in one file are each decoded by their own parser.
                    if(readString[HEX_FILE_RECORD_HEADER_BIT] == INTEL_HEX_RECORD_HEADER)
                    {
                        fileType = HexFileType.Intel ;
                    }
                    
                    else if(readString[HEX_FILE_RECORD_HEADER_BIT] == MOTOTOLA_HEX_FILE_HEADER)
                    {
                        fileType = HexFileType.Motorola;
                    } 
                    else
                    {
                        continue;
                    }


                    // Null means the line failed parsing or its checksum.
                    convertRecord = getHexRecord(readString, fileType);

                    if (convertRecord != null)
                    {
                        // The return value is ignored. An Intel data record that does not fit
                        // the buffer throws NotHexFileException.
                        updataRecordInformation(convertRecord,fileType);
                    }
                }

                if (binaryData != null)
                {
                    // Sized from minimumAddress up to maximumAddress, which is the address just
                    // past the last byte. If no data record was read, the array is empty.
                    byte[] hexFileData = new byte[maximumAddress > minimumAddress ? maximumAddress - minimumAddress : 0];

                    for (int i = 0; i < hexFileData.Length; i++)
                    {
                        hexFileData[i] = 0xFF;
                    }

                    if (hexFileData.Length == 0)
                    {
                        throw new NotHexFileException();
                    }

                    // Copies the bytes from minimumAddress up to maximumAddress.
                    Buffer.BlockCopy(binaryData, (int)minimumAddress, hexFileData, 0, hexFileData.Length);

                    // binaryData now refers to the trimmed array, so a further call without
                    // Initilize presets and writes into this smaller array.
                    binaryData = hexFileData;
                } 
            }
            return binaryData;
        }

        /// <summary>
        /// Parses ':LLOOOOTT&lt;data&gt;CC'. It returns null if the checksum byte does not bring
        /// the sum of all bytes after ':' to 0 mod 256. A parse exception is swallowed and returns
        /// null.
        /// </summary>
        private Record getIntelHexRecord(string intelRecord)
        {
            Record convertRecord = new Record();

            try
            {
                if (intelRecord[HEX_FILE_RECORD_HEADER_BIT] == INTEL_HEX_RECORD_HEADER)
                {
                    convertRecord.DataLength = Convert.ToByte(intelRecord.Substring(INTEL_HEX_RECORD_DATA_LENGTH_BIT, 2), HEXADECIMAL);  //データ長の取得

                    convertRecord.Offset = Convert.ToUInt32(intelRecord.Substring(INTEL_HEX_RECORD_OFFSET_BIT, 4), HEXADECIMAL);  //書き込みアドレスオフセットの抽出

                    convertRecord.RecordType = Convert.ToByte(intelRecord.Substring(INTEL_HEX_RECORD_TYPE_BIT, 2), HEXADECIMAL);   //レコードデータ種別の抽出

                    // Data holds only the payload; for DataLength 0x10 it reads 16 pairs from
                    // index 9 through 40.
                    convertRecord.Data = new byte[convertRecord.DataLength];//保存データ領域の確保

                    for (int i = 0; i < convertRecord.Data.Length; ++i)
                    {
                        convertRecord.Data[i] = Convert.ToByte(intelRecord.Substring(INTEL_HEX_RECORD_DATA_BIT + (i * 2), 2), HEXADECIMAL); //レコードデータの抽出
                    }

                    // The checksum pair follows the data at 9 + 2 * DataLength; a shorter line
                    // makes Substring throw, which the catch turns into null.
                    convertRecord.Checksum = Convert.ToByte(intelRecord.Substring(INTEL_HEX_RECORD_DATA_BIT + (convertRecord.DataLength * 2), 2), HEXADECIMAL); //チェックサム値の取得

                    // Bytes covered by the sum: length, two offset bytes, type, data and checksum,
                    // so DataLength + 5, which is 7 for ':02001000AABB89'.
                    int reckSumNum = sizeof(byte) + sizeof(short) + sizeof(byte) + convertRecord.Data.Length + sizeof(byte); //レコードの全体長

                    int sum = 0x0000;

                    for (int i = 0; i < reckSumNum; ++i)//チェックサム
                    {
                        // Pairs are read from index 1, after ':'; the example sums
                        // 02+00+10+00+AA+BB+89 = 0x200, whose low byte is 0, so the record is
                        // kept.
                        sum += Convert.ToByte(intelRecord.Substring(1 + (i * 2), 2), HEXADECIMAL);
                    }

                    if ((sum & 0xFF) != 0x00) //チェックサム検証エラー
                    {
                        convertRecord = null;
                    }
                }
                else
                {
                    convertRecord = null;
                }
            }
            catch (System.Exception)
            {
                // Ignored
                convertRecord = null;
            }

            return convertRecord;
        }

        /// <summary>
        /// Dispatches to the parser for the format the caller chose; any other HexFileType value
        /// gives null.
        /// </summary>
        private Record getHexRecord(string recordString, HexFileType hexFileType)
        {
            Record convertRecord = null;

            if (hexFileType == HexFileType.Intel)
            {
                convertRecord = getIntelHexRecord(recordString);
            }
            else if (hexFileType == HexFileType.Motorola)
            {
                convertRecord = getSMotorolaHexRecord(recordString);
            }

            return convertRecord; 
        }

        /// <summary>
        /// Returns true when a known record type was applied or deliberately ignored, and false for
        /// an unknown type or, on the Intel side, a record without Data.
        /// </summary>
        private bool updataRecordInformation(Record record, HexFileType hexFileType)
        {
            bool result = true;

            if (hexFileType == HexFileType.Intel)
            {
                result =updataIntelRecordInfomation(record);
            }
            else if (hexFileType == HexFileType.Motorola)
            {
                result = updataSMotorolaRecordInfomation(record);
            }

            return result;
        }

        /// <summary>
        /// DataLength is the S-record byte count, so Data first receives address, payload and
        /// checksum together. After the checksum test, the leading address bytes become Address and
        /// Data is cut down to the payload alone.
        /// </summary>
        private Record getSMotorolaHexRecord(string sMotorolaRecord)
        {
            Record convertRecord = new Record();

            try
            {
                if (sMotorolaRecord[HEX_FILE_RECORD_HEADER_BIT] == MOTOTOLA_HEX_FILE_HEADER)
                {
                    // A single character parsed as hex, so 'S1' gives 1 and 'S9' gives 9.
                    convertRecord.RecordType = Convert.ToByte(sMotorolaRecord.Substring(MOTOROLA_HEX_FILE_RECORD_TYPE_BIT, 1), HEXADECIMAL);  //レコードデータ種別の抽出

                    convertRecord.DataLength = Convert.ToByte(sMotorolaRecord.Substring(MOTOROLA_HEX_FILE_DATA_LENGHT_BIT, 2), HEXADECIMAL);  //データ長の取得

                    convertRecord.Data = new byte[convertRecord.DataLength];//保存データ領域の確保

                    for (int i = 0; i < convertRecord.Data.Length; ++i)
                    {
                        convertRecord.Data[i] = Convert.ToByte(sMotorolaRecord.Substring(MOTOROLA_HEX_FILE_ADDRESS_BIT + (i * 2), 2), HEXADECIMAL); //レコードデータの抽出
                    }

                    // The checksum is the last counted byte and takes part in the sum below rather
                    // than being compared on its own.
                    convertRecord.Checksum = convertRecord.Data[convertRecord.Data.Length - 1]; //チェックサム値の取得

                    int sum = 0x0000;

                    for (int i = 0; i < convertRecord.Data.Length; ++i)//チェックサム
                    {
                        sum += convertRecord.Data[i];
                    }
                    // The byte count is part of the S-record sum; with it added, a correct record
                    // makes the low byte 0xFF. For 'S1040010AA41', Data is 00 10 AA 41, which sums
                    // to 0xFB, and adding the length 4 gives 0xFF.
                    sum += convertRecord.Data.Length;

                    if ((sum & 0xFF) == 0xFF) //チェックサム検証OK
                    {
                        StringBuilder builder = new StringBuilder();
                        // The first 2, 3 or 4 Data bytes form the big-endian address for S1, S2 or
                        // S3, and Offset records how many bytes to skip; the example builds
                        // '0010', giving Address 0x10 and Offset 2.
                        if (convertRecord.RecordType == MOTOROLA_RECORD_TYPE_DATA_16)
                        {
                            for (int i = 0; i < 2;i ++ )
                            {
                                builder.AppendFormat(HEXDECIMAL_STRING_FORMAT, convertRecord.Data[i]);
                            }

                            convertRecord.Address = Convert.ToUInt32(builder.ToString(),HEXADECIMAL);
                            convertRecord.Offset = 2;
                        }
                        else if (convertRecord.RecordType == MOTOROLA_RECORD_TYPE_DATA_24)
                        {
                            for (int i = 0; i < 3; i++)
                            {
                                builder.AppendFormat(HEXDECIMAL_STRING_FORMAT, convertRecord.Data[i]);
                            }
                            convertRecord.Address = Convert.ToUInt32(builder.ToString(), HEXADECIMAL);
                            convertRecord.Offset = 3;
                        }
                        else if (convertRecord.RecordType == MOTOROLA_RECORD_TYPE_DATA_32)
                        {
                            for (int i = 0; i < 4; i++)
                            {
                                builder.AppendFormat(HEXDECIMAL_STRING_FORMAT, convertRecord.Data[i]);
                            }
                            convertRecord.Address = Convert.ToUInt32(builder.ToString(), HEXADECIMAL);
                            convertRecord.Offset = 4;
                        }

                        // For a type like S0 that sets no Offset, only the checksum byte is
                        // dropped. If the checksum fails, null is returned.
                        byte[] buffer = new byte[convertRecord.Data.Length - 1 - convertRecord.Offset];

                        // Keeps the bytes between the address and the checksum; in the example the
                        // length is 4 - 1 - 2 = 1 and Data becomes the single byte AA, while a
                        // count too small for the address gives a negative size that the catch
                        // turns into null.
                        Buffer.BlockCopy(convertRecord.Data, (int)convertRecord.Offset, buffer, 0, buffer.Length);
                        convertRecord.Data = buffer;   
                    }
                    else
                    {
                        convertRecord = null;
                    }
                }
                else
                {
                    convertRecord = null;
                }
            }
            catch (System.Exception)
            {
                // Ignored
                convertRecord = null;
            }
            

            return convertRecord;

        }

        /// <summary>
        /// Data and end records act at once, types 02 and 04 change the base used by later data
        /// records, and the start-address types 03 and 05 are accepted without effect.
        /// </summary>
        private bool updataIntelRecordInfomation(Record updataRecord)
        {
            bool result = true;
            if(updataRecord.Data == null)
            {
                return false;
            }
            if (updataRecord.RecordType == INTEL_RECORD_TYPE_DATA)  //HEXレコードデータ
            {
                // With linerarAddress 0x0001, segmentAddress 0 and offset 0x0010, the result is
                // 0x00010000 | 0x0010 = 0x00010010.
                writeAddress = (linerarAddress << 16) | (segmentAddress + updataRecord.Offset);
                MinimumAddress = writeAddress;
                // The maximum is one past the last byte written: 0x00010010 plus 16 bytes gives
                // 0x00010020.
                MaximumAddress = (uint)(writeAddress + updataRecord.Data.Length );
                try
                {
                    // An end past the 8 MB buffer, or an address above int.MaxValue that turns
                    // negative in the cast, makes BlockCopy throw.
                    Buffer.BlockCopy(updataRecord.Data, 0, this.binaryData, (int)writeAddress, updataRecord.Data.Length);
                }
                catch
                {
                    throw new NotHexFileException();
                }
            }
            else if (updataRecord.RecordType == INTEL_RECORD_TYPE_END) //終了レコード
            {
                endRecordFlag = true;
            }
            else if (updataRecord.RecordType == INTEL_RECORD_TYPE_SEGMENT)  //HEXレコードのセグメント調整値データ
            {
                // The record stores the value big-endian, while BitConverter reads the machine's
                // byte order, so reversing gives the right value on a little-endian machine; data
                // 12 00 becomes 0x1200 and, after the shift, 0x12000.
                Array.Reverse(updataRecord.Data, 0, updataRecord.Data.Length);
                segmentAddress = BitConverter.ToUInt16(updataRecord.Data, 0);
                segmentAddress <<= 4;
            }
            else if (updataRecord.RecordType == INTEL_RECORD_TYPE_START_SEGMENT)  //STARTレコードのセグメント調整値データ
            {
            }
            else if (updataRecord.RecordType == INTEL_RECORD_TYPE_EXPANDED_LINEAR)  //HEXレコードのリニアアドレス調整値データ
            {
                Array.Reverse(updataRecord.Data, 0, updataRecord.Data.Length); 
                linerarAddress = BitConverter.ToUInt16(updataRecord.Data, 0);
            }
            else if (updataRecord.RecordType == INTEL_RECORD_TYPE_START_LINEAR)  //STARTレコードのセグメント調整値データ
            {
            }
            else
            {
                // Types above 05 end here; the read loop ignores the false result.
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Data records write at the absolute Address, S7, S8 and S9 set the end flag, S0 is
        /// accepted without effect, and other types such as S5 return false.
        /// </summary>
        private bool updataSMotorolaRecordInfomation(Record updataRecord)
        {
            bool result = true;
            
            if (updataRecord.RecordType == MOTOROLA_RECORD_TYPE_START)  //STARTレコードデータ
            {
            }
            else if (updataRecord.RecordType == MOTOROLA_RECORD_TYPE_DATA_16 ||
                     updataRecord.RecordType == MOTOROLA_RECORD_TYPE_DATA_24 || 
                     updataRecord.RecordType == MOTOROLA_RECORD_TYPE_DATA_32 )//データレコード
            {
                // Address is filled when the checksum passes. Records that fail it are not
                // passed here.
                writeAddress = updataRecord.Address;
                MinimumAddress = writeAddress;
                // As on the Intel side, the maximum is one past the last written byte.
                MaximumAddress = (uint)(writeAddress + updataRecord.Data.Length);
                // Unlike the Intel path, this copy is not wrapped, so an address outside the
                // buffer leaves the method as the exception from BlockCopy instead of
                // NotHexFileException.
                Buffer.BlockCopy(updataRecord.Data, 0, this.binaryData, (int)writeAddress, updataRecord.Data.Length);
            }
            else if (updataRecord.RecordType == MOTOROLA_RECORD_TYPE_END_16 ||
                     updataRecord.RecordType == MOTOROLA_RECORD_TYPE_END_24 ||
                     updataRecord.RecordType == MOTOROLA_RECORD_TYPE_END_32)//END レコード
            {
                endRecordFlag = true;
            }
            else
            {
                result = false;
            }
            return result;
        }
        #endregion

        #region linq解析データ取得方法
        /// <summary>
        /// HEX解析したデータから利用可能コード割当て領域を返す
        /// <br>param HEX解析したデータ</br>
        /// </summary>
        /// <returns>利用可能コード割当て領域</returns>
        public byte[] newConvertHexFileToBinaryData(string hexFilePath)
        {
            byte[] convertDataArray = null;

            string[] changeValues = null;

            // Resets addresses and the block list so MinimumAddress, MaximumAddress and
            // MemoryAddressList describe only this file.
            Initilize();

            try
            {
                var rd = new StreamReader(hexFilePath);

                string fileString = rd.ReadToEnd();

                // Splitting on CR, LF and the platform newline can leave empty entries; they fail
                // the regex and are skipped.
                string[] separators = { Environment.NewLine, "\r", "\n" };

                changeValues = fileString.Split(separators, StringSplitOptions.None);

                rd.Close();

                if (changeValues.Length != 0)
                {
                    // Only the first line picks the format; an empty first line throws
                    // IndexOutOfRangeException, which the catch below turns into a null result, as
                    // it does for an unreadable file.
                    if (changeValues[0][0] == INTEL_HEX_RECORD_HEADER)
                    {
                        convertDataArray = convertIntelHexToBinary(changeValues);
                    }
                    else if (changeValues[0][0] == MOTOTOLA_HEX_FILE_HEADER)
                    {
                        convertDataArray = convertSMotorolaHexToBinary(changeValues);
                    }
                }
            }
            catch (System.Exception)
            {
            }

            // Null means the file could not be read, the first character was neither ':' nor 'S',
            // or getConvertData found no data.
            return convertDataArray;

        }

        /// <summary>
        /// Stores each data byte of an Intel file in convertDataList under its absolute address,
        /// stops at the first end record and then lays the bytes out through getConvertData. Lines
        /// that fail the pattern, the checksum or the length parse are skipped.
        /// </summary>
        private byte[] convertIntelHexToBinary(string[] convertValues)
        {
            convertDataList = new SortedList<uint, byte>();

            byte[] convertDataArray = new byte[0];

            Regex sRegex = new Regex(INTEL_HEX_REGX_FORMAT);

            uint tempAddress = 0;

            bool endFlag = false;

            uint writeOffsetNumber = 0;

            uint segmentNumber = 0;

            uint linerarNumber = 0;

            byte convertLength = 0;

            foreach (string itemValues in convertValues)
            {
                Match mx = sRegex.Match(itemValues);

                if (mx.Success)
                {
                    // The sum covers every byte after the first character, checksum included, and
                    // has to be 0 modulo 256; an odd trailing character is dropped by the pair
                    // conversion.
                    if ( !(checkSumToIntel(convertCharArrayToByteArray(itemValues.ToCharArray(1, itemValues.Length - 1)))) )
                    {
                        continue;
                    }

                    if (tryConvertStringToByte(mx.Groups[LENGTH_STRING].Value, out convertLength))
                    {
                        switch (mx.Groups[TYPE_STRING].Value)
                        {
                            case "00":
                                // Takes only the declared number of data bytes, so the checksum
                                // pair at the end of the group is left out.
                                convertDataArray = convertCharArrayToByteArray(mx.Groups[DATA_STRING].Value.ToCharArray(0, convertLength * 2));

                                if (!tryConvertStringToUInt(mx.Groups[OFFSET_STRING].Value, out writeOffsetNumber))
                                {
                                    writeOffsetNumber = 0;
                                }

                                // With offset 0x0010 after a 04 record of '0001', the address is
                                // 0x0010 + 0 + 0x00010000 = 0x00010010; the unsigned sum wraps
                                // past 0xFFFFFFFF.
                                tempAddress = writeOffsetNumber + segmentNumber + linerarNumber;

                                foreach (var itemArray in convertDataArray)
                                {
                                    // A later record at the same address overwrites the earlier
                                    // byte.
                                    if (convertDataList.ContainsKey(tempAddress))
                                    {
                                        convertDataList[tempAddress] = itemArray;
                                    }
                                    else
                                    {
                                        convertDataList.Add(tempAddress, itemArray);
                                    }

                                    tempAddress++;

                                }

                                break;
                            case "01":
                                endFlag = true;
                                break;
                            case "02":
                                // The first four data characters are read as the segment, so
                                // '1200' becomes 0x12000 after the shift; a failed parse resets it
                                // to 0.
                                if (tryConvertStringToUInt(mx.Groups[DATA_STRING].Value.Substring(0, convertLength * 2), out segmentNumber))
                                {
                                    segmentNumber <<= BIT_SIZE;
                                }
                                else
                                {
                                    segmentNumber = 0;
                                }
                                break;
                            case "03":
                                break;
                            case "04":
                                if (tryConvertStringToUInt(mx.Groups[DATA_STRING].Value.Substring(0, convertLength * 2), out linerarNumber))
                                {
                                    // A shift by 16 puts the value in the upper half, so '0001'
                                    // becomes 0x00010000.
                                    linerarNumber <<= BIT_SIZE * 4;
                                }
                                else
                                {
                                    linerarNumber = 0;
                                }
                                break;
                            case "05":
                                break;
                            default:
                                break;
                        }
                    }
                }

                // Lines after the first end record are not read.
                if (endFlag)
                {
                    break;
                }
            }

            return getConvertData();
        }

        /// <summary>
        /// S1, S2 and S3 lines add bytes at their 16-, 24- or 32-bit address. An S9 line stops
        /// further S1 lines, S8 stops S2 and S7 stops S3. The loop ends early only after all three
        /// have been seen; otherwise it runs to the last line.
        /// </summary>
        private byte[] convertSMotorolaHexToBinary(string[] convertValues)
        {
            convertDataList = new SortedList<uint, byte>();

            byte[] convertDataArray = new byte[0];

            Regex sRegex = new Regex(MOTOROLA_HEX_REGX_FORMAT);

            uint tempAddress = 0;

            bool dataRecordFlag_24 = false;
            bool dataRecordFlag_16 = false;
            bool endFlag = false;

            byte convertLength = 0;

            foreach (string itemValues in convertValues)
            {
                Match mx = sRegex.Match(itemValues);

                if (mx.Success)
                {

                    // The sum starts at the count byte, index 2, and covers address, data and
                    // checksum; a valid line sums to 0xFF, as 04+00+10+AA+41 does for
                    // 'S1040010AA41'.
                    if (!(checkSumToSMotorora(convertCharArrayToByteArray(itemValues.ToCharArray(2, itemValues.Length - 2)))))
                    {
                        continue;
                    }

                    if (tryConvertStringToByte(mx.Groups[LENGTH_STRING].Value, out convertLength))
                    {
                        if (mx.Groups[TYPE_STRING].Value == MOTOROLA_TYPE_GROUPS_DATA_16 &&
                            !dataRecordFlag_16)
                        {
                            // S1 uses a four-character address, and the data spans count * 2 - 6
                            // characters, the count minus two address bytes and one checksum byte;
                            // the example gives 2 characters, 'AA', at address 0x0010.
                            if (tryConvertStringToUInt(mx.Groups[DATA_STRING].Value.Substring(0, 4), out tempAddress))
                            {
                                convertDataArray = convertCharArrayToByteArray(mx.Groups[DATA_STRING].Value.ToCharArray(4, convertLength * 2 - 6));
                                foreach (var itemArray in convertDataArray)
                                {
                                    if (convertDataList.ContainsKey(tempAddress))
                                    {
                                        convertDataList[tempAddress] = itemArray;
                                    }
                                    else
                                    {
                                        convertDataList.Add(tempAddress, itemArray);
                                    }
                                    tempAddress++;
                                }
                            }
                        }
                        else if (mx.Groups[TYPE_STRING].Value == MOTOROLA_TYPE_GROUPS_DATA_24 &&
                                 !dataRecordFlag_24)
                        {
                            // S2 uses a six-character address and count * 2 - 8 data characters.
                            if (tryConvertCharArrayToUInt(mx.Groups[DATA_STRING].Value.ToCharArray(0, 6), out tempAddress))
                            {
                                convertDataArray = convertCharArrayToByteArray(mx.Groups[DATA_STRING].Value.ToCharArray(6, convertLength * 2 - 8));
                                foreach (var itemArray in convertDataArray)
                                {
                                    if (convertDataList.ContainsKey(tempAddress))
                                    {
                                        convertDataList[tempAddress] = itemArray;
                                    }
                                    else
                                    {
                                        convertDataList.Add(tempAddress, itemArray);
                                    }
                                    tempAddress++;
                                }
                            }
                        }
                        else if (mx.Groups[TYPE_STRING].Value == MOTOROLA_TYPE_GROUPS_DATA_32 &&
                                 !endFlag)
                        {
                            // S3 uses an eight-character address and count * 2 - 10 data
                            // characters.
                            if (tryConvertCharArrayToUInt(mx.Groups[DATA_STRING].Value.ToCharArray(0, 8), out tempAddress))
                            {
                                convertDataArray = convertCharArrayToByteArray(mx.Groups[DATA_STRING].Value.ToCharArray(8, convertLength * 2 - 10));
                                foreach (var itemArray in convertDataArray)
                                {
                                    if (convertDataList.ContainsKey(tempAddress))
                                    {
                                        convertDataList[tempAddress] = itemArray;
                                    }
                                    else
                                    {
                                        convertDataList.Add(tempAddress, itemArray);
                                    }
                                    tempAddress++;
                                }
                            }
                        }
                        else if (mx.Groups[TYPE_STRING].Value == MOTOROLA_TYPE_GROUPS_END_DATA_16)
                        {
                            dataRecordFlag_16 = true;
                        }
                        else if (mx.Groups[TYPE_STRING].Value == MOTOROLA_TYPE_GROUPS_END_DATA_24)
                        {
                            dataRecordFlag_24 = true;
                        }
                        else if (mx.Groups[TYPE_STRING].Value == MOTOROLA_TYPE_GROUPS_END_DATA_32)
                        {
                            endFlag = true;
                        }
                    }
                }

                if (dataRecordFlag_16 && dataRecordFlag_24 && endFlag)
                {
                    break;
                }
            }
            return getConvertData();
        }

        /// <summary>
        /// The sum is kept in a byte, which wraps modulo 256, so the line is valid when the total
        /// is 0.
        /// </summary>
        private bool checkSumToIntel(byte[] values)
        {
            bool result = false;

            byte sumResult = 0x00;

            foreach (byte itemValues in values)
            {
                sumResult += itemValues;
            }

            if ((sumResult & 0xFF) == 0x00)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Same wrapping sum, but an S-record is valid at 0xFF, because its checksum is the ones'
        /// complement of the other bytes.
        /// </summary>
        private bool checkSumToSMotorora(byte[] values)
        {
            bool result = false;

            byte sumResult = 0x00;

            foreach (byte itemValues in values)
            {
                sumResult += itemValues;
            }

            if ((sumResult & 0xFF) == 0xFF)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Unused addresses become 0xFF. A gap under 1 MB is filled in place. A gap of 1 MB or more
        /// closes the block at the next 512 boundary and opens a new one at the next key rounded
        /// down to 512, so the gap is left out of the array. Returns null when the map is empty or
        /// any step throws.
        /// </summary>
        private byte[] getConvertData()
        {
            byte[] convertDataArray = null;

            byte[] convertTemp = null;

            uint calcBaseValue = 0;

            try
            {
                if (convertDataList.Keys.Count != 0)
                {
                    // beforeKey holds the address that would continue the current run, one past
                    // the last byte added.
                    uint beforeKey = convertDataList.Keys[0];

                    // Rounds the first address down to 512, so 0x204 gives a block start and
                    // MinimumAddress of 0x200, plus 4 bytes of 0xFF before the data.
                    uint memoryBlockStart = (beforeKey / BINARY_DATA_ALINE_SIZE) * BINARY_DATA_ALINE_SIZE;

                    MinimumAddress = memoryBlockStart;

                    List<byte> convertData = new List<byte>();

                    convertTemp = new byte[beforeKey - memoryBlockStart];

                    BinaryDataManager.Fill(convertTemp, 0xFF);

                    convertData.AddRange(convertTemp);

                    foreach (KeyValuePair<uint, byte> itemValues in convertDataList)
                    {
                        // On the first pass the key equals beforeKey, so nothing is padded.
                        if (itemValues.Key - beforeKey != 0 &&
                            itemValues.Key - beforeKey < MEMORY_BLOCK_INTELVAL)
                        {
                            convertTemp = new byte[itemValues.Key - beforeKey];

                            BinaryDataManager.Fill(convertTemp, 0xFF);

                            convertData.AddRange(convertTemp);
                        }
                        else if (itemValues.Key - beforeKey >= MEMORY_BLOCK_INTELVAL)
                        {
                            // Rounds the end up to the next 512 boundary: beforeKey 0x206 gives
                            // calcBaseValue 2 and 0x400 - 0x206 = 0x1FA padding bytes, while an
                            // aligned 0x400 gives none.
                            calcBaseValue = ((beforeKey - 1) / BINARY_DATA_ALINE_SIZE) + 1;

                            convertTemp = new byte[(calcBaseValue * BINARY_DATA_ALINE_SIZE) - beforeKey];

                            BinaryDataManager.Fill(convertTemp, 0xFF);

                            convertData.AddRange(convertTemp);

                            // The block end is inclusive: 0x206 + 0x1FA - 1 = 0x3FF.
                            memoryBlockList.Add(new KeyValuePair<uint, uint>(memoryBlockStart, (uint)(beforeKey + convertTemp.Length - 1)));

                            memoryBlockStart = (itemValues.Key / BINARY_DATA_ALINE_SIZE) * BINARY_DATA_ALINE_SIZE;

                            convertTemp = new byte[itemValues.Key - memoryBlockStart];

                            BinaryDataManager.Fill(convertTemp, 0xFF);

                            convertData.AddRange(convertTemp);
                        }

                        convertData.Add(itemValues.Value);

                        beforeKey = itemValues.Key + 1;
                    }

                    // After the loop, the last block is padded and closed the same way.
                    calcBaseValue = ((beforeKey - 1) / BINARY_DATA_ALINE_SIZE) + 1;

                    convertTemp = new byte[(calcBaseValue * BINARY_DATA_ALINE_SIZE) - beforeKey];

                    BinaryDataManager.Fill(convertTemp, 0xFF);

                    convertData.AddRange(convertTemp);

                    memoryBlockList.Add(new KeyValuePair<uint, uint>(memoryBlockStart, (uint)(beforeKey + convertTemp.Length - 1)));

                    // Unlike ConvertHexFileToBinaryData, which leaves maximumAddress one past the
                    // last byte, this stores the inclusive last padded address, 0x3FF in the
                    // example; with several blocks, an array index is no longer an offset from
                    // MinimumAddress.
                    MaximumAddress = (uint)(beforeKey + convertTemp.Length) - 1;
                    convertDataArray = convertData.ToArray();
                }
                else
                {
                    convertDataArray = null;
                }
            }
            catch
            {
                convertDataArray = null;
            }

            return convertDataArray;
        }

        /// <summary>
        /// Converts hex character pairs to bytes, high nibble first, so '1F' gives 0x10 | 0x0F =
        /// 0x1F; an odd last character is ignored and a non-hex character counts as 0 for its
        /// nibble.
        /// </summary>
        private byte[] convertCharArrayToByteArray(char[] convertArray)
        {
            byte[] convertResult = new byte[convertArray.Length / 2];

            try
            {
                for (int i = 0; i < convertResult.Length; i++)
                {
                    convertResult[i] = 0;
                    int tempValues = convertArray[i * 2];
                    if (NUMBER_ZERO <= tempValues && tempValues <= NUMBER_NINE)
                    {
                        convertResult[i] = (byte)((tempValues - NUMBER_CALCULATION_VALUE) << BIT_SIZE);
                    }
                    else if (SMALL_CHARACTER_A <= tempValues && tempValues <= SMALL_CHARACTER_F)
                    {
                        convertResult[i] = (byte)((tempValues - SMALL_CALCULATION_VALUE) << BIT_SIZE);
                    }
                    else if (RAJE_CHARACTER_A <= tempValues && tempValues <= RAGE_CHARACTER_F)
                    {
                        convertResult[i] = (byte)((tempValues - RAJE_CALCULATION_VALUE) << BIT_SIZE);
                    }
                    else
                    {
                        tempValues = 0;

                    }
                    tempValues = convertArray[(i * 2) + 1];

                    if (NUMBER_ZERO <= tempValues && tempValues <= NUMBER_NINE)
                    {
                        convertResult[i] |= (byte)(tempValues - NUMBER_CALCULATION_VALUE);
                    }
                    else if (SMALL_CHARACTER_A <= tempValues && tempValues <= SMALL_CHARACTER_F)
                    {
                        convertResult[i] |= (byte)(tempValues - SMALL_CALCULATION_VALUE);
                    }
                    else if (RAJE_CHARACTER_A <= tempValues && tempValues <= RAGE_CHARACTER_F)
                    {
                        convertResult[i] |= (byte)(tempValues - RAJE_CALCULATION_VALUE);
                    }
                    else
                    {
                        tempValues = 0;
                    }
                }
            }
            catch
            {
                convertResult = null;
            }

            return convertResult;
        }

        /// <summary>
        /// Parses only the first two characters as one hex byte; a non-hex character or a string
        /// shorter than two returns false, and result may already hold the high nibble.
        /// </summary>
        private bool tryConvertStringToByte(string value, out byte result)
        {
            result = 0;

            try
            {
                int hexChar = value[0];

                if (NUMBER_ZERO <= hexChar && hexChar <= NUMBER_NINE)
                {
                    result = (byte)((hexChar - NUMBER_CALCULATION_VALUE) << BIT_SIZE);
                }
                else if (SMALL_CHARACTER_A <= hexChar && hexChar <= SMALL_CHARACTER_F)
                {
                    result = (byte)((hexChar - SMALL_CALCULATION_VALUE) << BIT_SIZE);
                }
                else if (RAJE_CHARACTER_A <= hexChar && hexChar <= RAGE_CHARACTER_F)
                {
                    result = (byte)((hexChar - RAJE_CALCULATION_VALUE) << BIT_SIZE);
                }
                else
                {
                    return false;
                }

                hexChar = value[1];

                if (NUMBER_ZERO <= hexChar && hexChar <= NUMBER_NINE)
                {
                    result |= (byte)(hexChar - NUMBER_CALCULATION_VALUE);
                }
                else if (SMALL_CHARACTER_A <= hexChar && hexChar <= SMALL_CHARACTER_F)
                {
                    result |= (byte)(hexChar - SMALL_CALCULATION_VALUE);
                }
                else if (RAJE_CHARACTER_A <= hexChar && hexChar <= RAGE_CHARACTER_F)
                {
                    result |= (byte)(hexChar - RAJE_CALCULATION_VALUE);
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Shifts each nibble into place from the most significant end, so '0010' puts 1 at shift 4
        /// for 0x10. A non-hex character returns false, while more than eight characters skip the
        /// loop and return true with 0.
        /// </summary>
        private bool tryConvertCharArrayToUInt(char[] values, out uint result)
        {
            result = 0;

            try
            {
                if (values.Length <= 8)
                {
                    var offsetValue = values.Length - 1;
                    foreach (char charVal in values)
                    {
                        if (NUMBER_ZERO <= charVal && charVal <= NUMBER_NINE)
                        {
                            result |= (uint)(charVal - NUMBER_CALCULATION_VALUE) << (BIT_SIZE * offsetValue);
                        }
                        else if (SMALL_CHARACTER_A <= charVal && charVal <= SMALL_CHARACTER_F)
                        {
                            result |= (uint)(charVal - SMALL_CALCULATION_VALUE) << (BIT_SIZE * offsetValue);
                        }
                        else if (RAJE_CHARACTER_A <= charVal && charVal <= RAGE_CHARACTER_F)
                        {
                            result |= (uint)(charVal - RAJE_CALCULATION_VALUE) << (BIT_SIZE * offsetValue);
                        }
                        else
                        {
                            return false;
                        }
                        offsetValue--;
                    }
                }
            }
            catch
            {
                result = 0;
            }
            return true;
        }

        /// <summary>
        /// Same parse for a string, except that an exception returns false instead of true.
        /// </summary>
        private bool tryConvertStringToUInt(string value, out uint result)
        {
            result = 0;

            try
            {
                if (value.Length <= 8)
                {
                    var offsetValue = value.Length - 1;
                    foreach (char charVal in value)
                    {
                        if (NUMBER_ZERO <= charVal && charVal <= NUMBER_NINE)
                        {
                            result |= (uint)(charVal - NUMBER_CALCULATION_VALUE) << (BIT_SIZE * offsetValue);
                        }
                        else if (SMALL_CHARACTER_A <= charVal && charVal <= SMALL_CHARACTER_F)
                        {
                            result |= (uint)(charVal - SMALL_CALCULATION_VALUE) << (BIT_SIZE * offsetValue);
                        }
                        else if (RAJE_CHARACTER_A <= charVal && charVal <= RAGE_CHARACTER_F)
                        {
                            result |= (uint)(charVal - RAJE_CALCULATION_VALUE) << (BIT_SIZE * offsetValue);
                        }
                        else
                        {
                            return false;
                        }
                        offsetValue--;
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        #endregion

    }

    /// <summary>
    /// Thrown by ConvertHexFileToBinaryData when no data was written or an Intel data record does
    /// not fit the buffer.
    /// </summary>
    public class NotHexFileException : System.Exception
    {
    }
}
