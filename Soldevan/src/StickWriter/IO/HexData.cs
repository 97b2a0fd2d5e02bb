/*
 * Flattens a sorted address-to-byte map into one array that always starts at address 0, with
 * unused addresses set to 0xFF.
 */
using System.Collections.Generic;

namespace Soldevan.StickWriter.IO
{
    /// <summary>
    /// Hexファイルの内容
    /// </summary>
    public class HexData
    {
        /// <summary>
        /// 開始アドレス
        /// </summary>
        public uint StartAddress { get; set; }
        /// <summary>
        /// 終了アドレス
        /// </summary>
        public uint EndAddress { get; set; }
        /// <summary>
        /// Hexファイルのデータ
        /// </summary>
        public byte[] Data { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="data">アドレスとデータを格納したSortedList</param>
        public HexData(SortedList<uint, byte> data)
        {
            //スタートアドレスは0固定
            this.StartAddress = 0;
            // SortedList keeps its keys ascending, so the last key is the highest address; an
            // empty map has no last key and throws here.
            this.EndAddress = data.Keys[data.Count - 1];
            // One byte longer than EndAddress because address 0 is included. Keys 0x10 and 0x12
            // give 19 bytes, all 0xFF except indexes 16 and 18.
            this.Data = new byte[this.EndAddress + 1];

            //0xffで初期化
            for (int i = 0; i < this.Data.Length; i++)
            {
                this.Data[i] = 0xFF;
            }

            //Hexファイルのデータを対応するアドレスに格納する
            foreach (KeyValuePair<uint, byte> part in data)
            {
                this.Data[part.Key] = part.Value;
            }
        }
    }
}
