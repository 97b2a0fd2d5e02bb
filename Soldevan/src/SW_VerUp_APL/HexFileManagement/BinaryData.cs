/*
 * Collects byte chunks, each tagged with an address, into one contiguous buffer. The buffer begins
 * at an aligned start address, and gaps between chunks are filled with 0xFF. The first Add fixes
 * the start address by rounding down to the alignment size. Each later Add pads from the current
 * end address up to the new chunk's address before appending it. Aline pads the tail to a whole
 * multiple of the alignment size. GetData then hands the buffer out in pieces, reading forward
 * from Position. Add expects chunks in ascending, non-overlapping address order, because the gap
 * is a plain unsigned subtraction.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Soldevan.SW_VerUp_APL.HexFileManagement
{
    internal class BinaryData
    {
        #region 変数

        /// <summary>
        /// Address just past the last appended byte; the next Add measures its gap from here.
        /// </summary>
        private UInt32 endAddress;
        /// <summary>
        /// Null until the first Add. BinaryDataManager checks this to tell whether a block is still
        /// empty.
        /// </summary>
        private UInt32? startAddress;
        private UInt32 dataAlineSize;
        /// <summary>
        /// Each append builds a new array and replaces this reference rather than growing the old
        /// one, so an earlier reference obtained from BinaryDatas keeps the old contents.
        /// </summary>
        private Byte[] binaryData;
        /// <summary>
        /// Guards each read-copy-replace of binaryData and the Position check against its length.
        /// </summary>
        private readonly object binaryDataLockObject = new object();
        /// <summary>
        /// Read cursor for GetData; it is an index into binaryData, not an address.
        /// </summary>
        private UInt32 position;

        #endregion

        #region クラスの生成

        /// <summary>
        /// BinaryDataクラスのコンストラクタ
        /// </summary>
        public BinaryData(UInt32 dataAlineSize)
        {
            this.endAddress = 0;
            this.startAddress = null;
            this.binaryData = new Byte[0];
            this.position = 0;

            this.dataAlineSize = dataAlineSize;
        }

        #endregion

        #region メソッド

        /// <summary>
        /// アドレスとデータを一つにまとめて追加
        /// </summary>
        /// <param name="startAddress">データを配置を始めるアドレス</param>
        /// <param name="value">バイナリデータ</param>
        public void Add(UInt32 startAddress, Byte[] value)
        {
            byte[] fillData = null;
            List<byte> tmpDatas = null;

            // Example: with alignment 512, a first chunk at 0x1234 gives start and end 0x1200, so
            // this Add pads 0x34 bytes before the chunk.
            if (this.startAddress == null)
            {
                this.setStartAddress(startAddress);
            }

            // Zero when the new chunk follows the previous one directly, in which case nothing is
            // padded.
            UInt32 tmpBlank = startAddress - this.endAddress;

            if (tmpBlank != 0)
            {
                fillData = new Byte[tmpBlank];
                BinaryDataManager.Fill(fillData, 0xFF);

                lock (this.binaryDataLockObject)
                {
                    tmpDatas = new List<Byte>(this.binaryData);
                    tmpDatas.AddRange(fillData);
                    this.binaryData = tmpDatas.ToArray();
                }
            }

            lock (this.binaryDataLockObject)
            {
                tmpDatas = new List<Byte>(this.binaryData);
                tmpDatas.AddRange(value);
                this.binaryData = tmpDatas.ToArray();
            }

            // The cast is needed because uint plus int yields long.
            this.endAddress = (UInt32)(startAddress + value.Length);
        }

        /// <summary>
        /// オブジェクトに対するスタートアドレスをセットする
        /// </summary>
        /// <param name="startAddress">セットするスタートアドレス</param>
        private void setStartAddress(UInt32 startAddress)
        {
            if (startAddress != 0)
            {
                // Integer division then multiplication rounds down to a multiple of the alignment:
                // 4660 / 512 = 9, and 9 * 512 = 4608.
                this.startAddress = startAddress / this.dataAlineSize * this.dataAlineSize;
            }
            else
            {
                this.startAddress = 0;
            }

            // End starts at the aligned start, so the first Add pads from the aligned boundary up
            // to its own address.
            this.endAddress = this.startAddress.Value;
        }

        /// <summary>
        /// 格納されているデータをアライン（整列）します
        /// </summary>
        public void Aline()
        {
            Int32 count;
            UInt32 blank;
            Byte[] tmpByteArray;
            List<Byte> tmpList;

            lock (this.binaryDataLockObject)
            {
                // A buffer whose length is already a whole multiple, including an empty one, is
                // left untouched.
                if (this.binaryData.Length % this.dataAlineSize != 0)
                {
                    // Example: 700 bytes with size 512 gives 700 / 512 + 1 = 2 blocks, so the
                    // blank below is 1024 - 700 = 324 bytes of 0xFF. Only the data length grows;
                    // endAddress is not changed.
                    count = (Int32)(this.binaryData.Length / (Int64)this.dataAlineSize + 1);
                    blank = (UInt32)((this.dataAlineSize * count - this.binaryData.Length));
                    tmpByteArray = new Byte[blank];
                    BinaryDataManager.Fill(tmpByteArray, 0xFF);

                    tmpList = new List<Byte>(this.binaryData);
                    tmpList.AddRange(tmpByteArray);
                    this.binaryData = tmpList.ToArray();
                }
            }
        }

        /// <summary>
        /// 指定した長さの魔法の箱（データ）を取得する。
        /// </summary>
        /// <param name="length">魔法の箱（データ）の長さ。</param>
        /// <returns>指定した長さの魔法の箱（データ）。</returns>  
        public Byte[] GetData(uint length)
        {
            Byte[] data = null;

            // Returns null without moving the cursor when fewer than length bytes remain; the
            // int-minus-uint difference is compared as long. With 1024 bytes and position 768, a
            // request for 512 gives null, while a request for 256 returns the last 256 bytes and
            // moves position to 1024.
            if (this.binaryData.Length - this.position >= length)
            {
                data = new Byte[length];
                Buffer.BlockCopy(this.binaryData, (int)this.position, data, 0, data.Length);
                this.position += length;
            }

            return data;
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 内部保持データのアラインメントサイズ
        /// </summary>
        public UInt32 AlineSize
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
        /// 最終アドレス
        /// </summary>
        public UInt32 EndAddress
        {
            get
            {
                return this.endAddress;
            }
            set
            {
                this.endAddress = value;
            }
        }

        /// <summary>
        /// 開始アドレス
        /// </summary>
        public UInt32? StartAddress
        {
            get
            {
                return this.startAddress;
            }
            set
            {
                this.startAddress = value;
            }
        }

        /// <summary>
        /// 詰め込んだデータ
        /// </summary>
        public Byte[] BinaryDatas
        {
            get
            {
                return this.binaryData;
            }
            set
            {
                // Replaces the buffer without touching the addresses; BinaryDataManager uses this
                // to copy a finished block.
                this.binaryData = value;
            }
        }

        /// <summary>
        /// 魔法の箱のポジション
        /// </summary>
        public UInt32 Position
        {
            get
            {
                return this.position;
            }
            set
            {
                lock (this.binaryDataLockObject)
                {
                    // Values beyond the buffer length are ignored without notice. A value equal to
                    // the length is accepted and places the cursor at the end.
                    if ((0 <= value) && (this.binaryData.Length >= value))
                    {
                        this.position = value;
                    }
                }
            }
        }

        #endregion
    }
}
