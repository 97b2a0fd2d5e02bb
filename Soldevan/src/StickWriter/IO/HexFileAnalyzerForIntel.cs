/*
 * Parses the lines of an Intel HEX file into address-to-byte maps, one for each end-of-file
 * record. analyzeRecord checks each line's format, length and checksum and converts the line to
 * bytes. Analyze then acts on the record type: it adds data bytes at their full address, updates
 * the address extension from segment or linear records, and hands the collected map to a new
 * HexData at each end record. Parsing stops at the first error, and that error's code is returned.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Globalization;

namespace Soldevan.StickWriter.IO
{
    /// <summary>
    /// インテルHexファイルの解析クラス
    /// </summary>
    class HexFileAnalyzerForIntel
    {

        /// <summary>
        /// The pattern is not anchored to the end of the line, so extra characters are caught by
        /// the length check in analyzeRecord instead.
        /// </summary>
        private static readonly Regex REGEX = new Regex(@"(:)(?<length>[0-9A-Fa-f]{2})(?<offset>[0-9A-Fa-f]{4})(?<type>0[0-5])(?<dataAndChecksum>[0-9A-Fa-f]+)");
        private const string LENGTH_STRING = "length";
        private const string OFFSET_STRING = "offset";
        private const string TYPE_STRING = "type";
        private const string DATA_STRING = "dataAndChecksum";


        private const string INTEL_TYPE_GROUPS_DATA = "00";
        private const string INTEL_TYPE_GROUPS_END = "01";
        private const string INTEL_TYPE_GROUPS_SEGMENT = "02";
        private const string INTEL_TYPE_GROUPS_START_SEGMENT = "03";
        private const string INTEL_TYPE_GROUPS_LINER = "04";
        private const string INTEL_TYPE_GROUPS_START_LINER = "05";

        /// <summary>
        /// 解析したデータを格納したのリスト
        /// </summary>
        public List<HexData> AnalyzeData { get; private set; }

        /// <summary>
        /// 解析結果。
        /// </summary>
        public AnalyzeResults AnalyzeResult { get; private set; }

        /// <summary>
        /// hexファイルを解析し、結果を返す。
        /// 解析したデータをAnalyzeDataに格納する。
        /// </summary>
        /// <param name="lines">hexファイルからの一行ずつ格納された文字列配列</param>
        public AnalyzeResults Analyze(string[] lines)
        {
            AnalyzeResults results = AnalyzeResults.Ok;
            uint lineCount = 0;
            byte length = 0;
            uint offset = 0;
            uint offsetTemp = 0;
            uint addressExpantion = 0;
            byte[] data = new byte[0];
            Match match = null;
            // Kept sorted by address; a key that is already present means two records wrote the
            // same address.
            SortedList<uint, byte> AddressAndData = new SortedList<uint, byte>();

            AnalyzeData = new List<HexData>();

            // The loop ends on the first failing line or record result; a line that is blank
            // after trimming is skipped.
            for (int i = 0; i < lines.Length && results == AnalyzeResults.Ok; i++)
            {
                lineCount += 1;

                // 1レコード解析
                results = analyzeRecord(lines[i], out length, out data, out match);
                if (results != AnalyzeResults.Ok)
                {
                    if (lines[i].Trim().Length == 0)
                    {
                        results = AnalyzeResults.Ok;
                        continue;
                    }
                    break;
                }

                switch (match.Groups[TYPE_STRING].Value)
                {
                    case INTEL_TYPE_GROUPS_DATA:
                        // data holds the whole record as bytes: [0] is the count, [1] and [2] the
                        // offset (high byte, then low), [3] the type, then the data bytes and
                        // finally the checksum, so the payload starts at index 4.
                        offsetTemp = ((uint)data[1]) << 8;  //data[1] は上部８bitとして格納
                        offsetTemp |= ((uint)data[2]);
                        // For example, offset 0x0100 after a linear record of 0x0001 gives 0x10000
                        // + 0x0100 = 0x10100 for the first byte.
                        offset = offsetTemp + addressExpantion; //８桁の値を開始アドレスとしてoffsetに格納

                        for (int j = 4; j < length + 4; j++)//残りのデータを格納
                        {
                            if (AddressAndData.ContainsKey(offset) == false)//重複無し
                            {
                                AddressAndData.Add(offset, data[j]);//アドレスとデータの組を追加
                                offset += 1;                              //アドレス増加
                            }
                            else
                            {
                                // A repeated address stops the inner loop, and the outer loop then
                                // ends because results is no longer Ok; bytes already added stay
                                // in the map.
                                results = AnalyzeResults.AddressOverride;
                                break;
                            }
                        }
                        break;

                    case INTEL_TYPE_GROUPS_END:
                        // Bytes collected after the last end record are never passed to a HexData,
                        // so they produce no entry in AnalyzeData.
                        AnalyzeData.Add(new HexData(AddressAndData));
                        AddressAndData.Clear();

                        break;

                    case INTEL_TYPE_GROUPS_SEGMENT:

                        addressExpantion = ((uint)data[4]) << 8;
                        addressExpantion |= ((uint)data[5]);
                        // A segment record gives a base in 16-byte units; for example, 0x1000
                        // becomes 0x10000.
                        addressExpantion = addressExpantion << 4;
                        break;

                    case INTEL_TYPE_GROUPS_LINER:

                        addressExpantion = ((uint)data[4]) << 8;
                        addressExpantion |= ((uint)data[5]);
                        // A linear record supplies the upper 16 bits; for example, 0x0001 becomes
                        // 0x10000.
                        addressExpantion = addressExpantion << 16;
                        break;

                    case INTEL_TYPE_GROUPS_START_SEGMENT:

                        break;

                    case INTEL_TYPE_GROUPS_START_LINER:

                        break;

                    default:
                        results = AnalyzeResults.NotSupported;
                        break;
                }
            }

            return results;
        }

        /// <summary>
        /// １レコードの解析
        /// </summary>
        /// <param name="value">１行の文字列</param>
        /// <param name="length">データ長</param>
        /// <param name="data">数値化したレコード</param>
        /// <param name="match">文字列のレコードを解析したグループ状態など</param>
        /// <returns>正常値：Ok</returns>
        private static AnalyzeResults analyzeRecord(string value, out byte length, out byte[] data, out Match match)
        {
            AnalyzeResults ret = AnalyzeResults.Ok;
            List<byte> list = new List<byte>();
            byte checkSum = 0;
            length = 0;
            data = null;

            match = REGEX.Match(value.Trim());

            if (match.Success)
            {
                try
                {
                    length = byte.Parse(match.Groups[LENGTH_STRING].Value, NumberStyles.HexNumber);

                    // A line has to be exactly one colon plus two hex digits for each of the
                    // length + 5 bytes, so a length of 0x10 needs 43 characters. The count uses
                    // the untrimmed line, so surrounding whitespace fails here.
                    if ((length + 5) * 2 + 1 == value.Length)
                    {
                        for (int i = 0; i < length + 5; i++)
                        {
                            list.Add(byte.Parse(value.Substring(1 + i * 2, 2), NumberStyles.HexNumber));
                            // The byte sum wraps modulo 256, and a valid record sums to zero with
                            // its checksum included: :00000001FF gives 0x01 + 0xFF = 0x100, whose
                            // low byte is 0.
                            checkSum += list[list.Count - 1];
                        }

                        if ((checkSum & 0xff) == 0)
                        {//チェックサムが0x00で正当
                            data = list.ToArray();
                        }
                        else
                        {
                            ret = AnalyzeResults.CheckSumError;
                        }
                    }
                    else
                    {
                        ret = AnalyzeResults.LengthError;
                    }
                }
                catch
                {
                    // Any exception while parsing the digits is reported as an illegal record.
                    ret = AnalyzeResults.IllegalRecord;
                }
            }
            else if (!string.IsNullOrEmpty(value))
            {
                // A non-empty line that does not match the pattern is reported as an illegal
                // record.
                ret = AnalyzeResults.IllegalRecord;
            }
            return ret;
        }
    }
}
