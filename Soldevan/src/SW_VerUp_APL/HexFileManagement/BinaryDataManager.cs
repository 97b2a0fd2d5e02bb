/*
 * Splits a stream of address-tagged chunks into a list of BinaryData blocks, so large holes are
 * not padded with 0xFF. A new block starts whenever the gap since the previous chunk reaches a
 * threshold. Add feeds the current block; when it closes one, it aligns that block and moves it
 * into the list. Aline closes the final block, and it must be called after the last Add for that
 * block to appear in BinaryDataInfo. Initilize resets both the current block and the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;

namespace Soldevan.SW_VerUp_APL.HexFileManagement
{
    internal class BinaryDataManager
    {
        #region 固定値

        /// <summary>
        /// Default per-block alignment, used by the parameterless constructor.
        /// </summary>
        private static readonly uint BINARY_DATA_BLOCK_ALINE_SIZE = 512;
        /// <summary>
        /// Gap in bytes at or above which Add closes the current block and starts a new one.
        /// </summary>
        private static readonly uint BLANK_DATA_SIZE = 512;

        #endregion

        #region 変数

        private uint dataAlineSize;
        private uint blankDataSize;

        // 格納中のバイナリデータと、格納済みのバイナリデータのリスト
        private BinaryData binaryData;
        /// <summary>
        /// Closed blocks, kept in the order they were finished.
        /// </summary>
        private List<BinaryData> binaryDataList;

        private readonly object BINARY_DATA_LIST_LOCK_OBJECT = new object();

        #endregion

        #region クラスの生成

        public BinaryDataManager()
        {
            Initilize(BINARY_DATA_BLOCK_ALINE_SIZE);
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 魔法の箱の初期化
        /// </summary>
        /// <param name="alineSize">整列サイズ（行サイズ）</param>
        public void Initilize(uint alineSize)
        {
            // Discards the current block and all stored blocks. BlankDataSize also returns to 512,
            // so a custom threshold must be set again after each call.
            this.dataAlineSize = alineSize;

            this.binaryData = new BinaryData(alineSize);
            this.binaryDataList = new List<BinaryData>();

            this.blankDataSize = BLANK_DATA_SIZE;
        }

        /// <summary>
        /// バイナリデータを格納したListにHexデータを格納します
        /// </summary>
        /// <param name="startAddress">追加するデータの開始アドレス</param>
        /// <param name="addData">追加するデータ</param>
        public void Add(uint startAddress, byte[] addData)
        {
            // A block with no start address is empty, so the first chunk always goes straight into
            // it.
            if (this.binaryData.StartAddress != null)
            {
                // Example with threshold 512: an end of 0x1000 and a next chunk at 0x1300 leave a
                // 0x300 gap, so the block is closed. A chunk at 0x1100 leaves a 0x100 gap, which
                // BinaryData.Add fills with 0xFF.
                if ((startAddress - binaryData.EndAddress) >= this.blankDataSize)
                {
                    // ブランクがしきい値を超えた
                    // 格納先のリスト数制限を超えていない
                    if (this.binaryDataList.Count < 20)
                    {
                        this.binaryData.Aline();            //しきい値までをブランクで埋め、アドレス整列します
                        this.addList();
                    }
                }
            }

            // Runs whether or not a block was closed. Once 20 blocks are stored, large gaps reach
            // this line too and are padded into the current block.
            this.binaryData.Add(startAddress, addData);     //個別のデータをAdd
        }

        /// <summary>
        /// リストにbinaryDataを追加
        /// </summary>
        private void addList()
        {
            // The copy carries the same addresses and the same byte array. Its Position starts at
            // 0, so a stored block reads from the beginning.
            BinaryData bd = new BinaryData(this.binaryData.AlineSize);
            bd.EndAddress = this.binaryData.EndAddress;
            bd.StartAddress = this.binaryData.StartAddress;
            bd.BinaryDatas = this.binaryData.BinaryDatas;

            lock (BINARY_DATA_LIST_LOCK_OBJECT)
            {
                this.binaryDataList.Add(bd);                // 一つのリストをListに追加
            }

            // The new block has no start address, so the next Add fixes a fresh aligned start. It
            // uses the manager's current AlineSize, which may differ from the closed block's size
            // if AlineSize was changed meanwhile.
            this.binaryData = new BinaryData(this.dataAlineSize);
        }

        /// <summary>
        /// BinaryDataをアライン
        /// </summary>
        public void Aline()
        {
            // Called with an empty current block, this still appends a block with no start address
            // and no data.
            this.binaryData.Aline();
            this.addList();
        }

        /// <summary>
        /// 配列要素の埋込み
        /// </summary>
        /// <param name="array">配列</param>
        /// <param name="fillValue">埋込み値</param>
        public static void Fill(byte[] array, byte fillValue)
        {
            for (int i = 0; i < array.Length; i++)
            {
                array[i] = fillValue;
            }
        }

        /// <summary>
        /// 指定位置からの配列要素の埋込み
        /// </summary>
        /// <param name="offset">データを埋めるポインタの初期位置</param>
        /// <param name="array">配列</param>
        /// <param name="fillValue">埋込み値</param>
        public static void Fill(byte[] array, int offset, byte fillValue)
        {
            // A negative offset throws IndexOutOfRangeException at the first write; an offset at
            // or past the length writes nothing.
            for (int i = offset; i < array.Length; i++)
            {
                array[i] = fillValue;
            }
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 魔法の箱のアライン（整列）サイズ
        /// </summary>
        /// <remarks>
        /// 行サイズを指定します。
        /// </remarks>
        public uint AlineSize
        {
            get
            {
                return this.dataAlineSize;
            }
            set
            {
                this.dataAlineSize = value;
            }
        }

        /// <summary>
        /// Addで空白を挿入するしきい値
        /// </summary>
        public uint BlankDataSize
        {
            get
            {
                return this.blankDataSize;
            }
            set
            {
                this.blankDataSize = value;
            }
        }

        /// <summary>
        /// 魔法の箱　へデータを追加したときのバイナリデータのデータ
        /// </summary>
        public ReadOnlyCollection<BinaryData> BinaryDataInfo
        {
            get
            {
                ReadOnlyCollection<BinaryData> result;
                lock (BINARY_DATA_LIST_LOCK_OBJECT)
                {
                    // Wraps the live list rather than copying it, so blocks closed later also
                    // appear through the returned collection. Only the wrapping itself happens
                    // under the lock.
                    result = new ReadOnlyCollection<BinaryData>(this.binaryDataList);
                }
                return result;
            }
        }

        #endregion


    }
}
