namespace GarriNix.StickGangWriter.Setup
{
    using System;

    /// <summary>
    /// シグネチャ情報をあらわす構造体
    /// </summary>
    public struct Signature
    {
        /// <summary>シグネチャ</summary>
        byte[] signature;

        /// <summary>メモリサイズ</summary>
        uint memorySize;

        /// <summary>ブロック</summary>
        ushort block;

        /// <summary>パラメータブロック</summary>
        byte parameterBlockNumber;

        /// <summary>デバイス名称</summary>
        string deviceName;

        /// <summary>デバイスファームウェアバージョン</summary>
        uint deviceFirmWareVersion1;
        /// <summary>デバイスファームウェアバージョン</summary>
        uint deviceFirmWareVersion2;
        /// <summary>デバイスファームウェアバージョン</summary>
        uint deviceFirmWareVersion3;
        /// <summary>デバイスファームウェアバージョン</summary>
        uint deviceFirmWareVersion4;

        /// <summary>メモリブロックテーブルのオフセット</summary>
        ushort memoryBlockTableOffset;

        /// <summary>
        /// シグネチャ
        /// </summary>
        public byte[] SIG
        {
            get
            {
                return this.signature;
            }
            set
            {
                this.signature = value;
            }

        }

        /// <summary>
        /// メモリサイズ
        /// </summary>
        public uint MEMSIZE
        {
            get
            {
                return this.memorySize;
            }
            set
            {
                this.memorySize = value;
            }

        }

        /// <summary>
        /// ブロック
        /// </summary>
        public ushort BLOCK
        {
            get
            {
                return this.block;
            }
            set
            {
                this.block = value;
            }
        }

        /// <summary>
        /// パラメータブロック
        /// </summary>
        public byte PRMB
        {
            get
            {
                return this.parameterBlockNumber;
            }
            set
            {
                this.parameterBlockNumber = value;
            }
        }

        /// <summary>
        /// デバイス名称
        /// </summary>
        public string DEVNAME
        {
            get
            {
                return this.deviceName;
            }
            set
            {
                this.deviceName = value;
            }
        }

        /// <summary>
        /// デバイスファームウェアバージョン
        /// </summary>
        public uint DFWV1
        {
            get
            {
                return this.deviceFirmWareVersion1;
            }
            set
            {
                this.deviceFirmWareVersion1 = value;
            }
        }


        /// <summary>
        /// デバイスファームウェアバージョン
        /// </summary>
        public uint DFWV2
        {
            get
            {
                return this.deviceFirmWareVersion2;
            }
            set
            {
                this.deviceFirmWareVersion2 = value;
            }
        }


        /// <summary>
        /// デバイスファームウェアバージョン
        /// </summary>
        public uint DFWV3
        {
            get
            {
                return this.deviceFirmWareVersion3;
            }
            set
            {
                this.deviceFirmWareVersion3 = value;
            }
        }


        /// <summary>
        /// デバイスファームウェアバージョン
        /// </summary>
        public uint DFWV4
        {
            get
            {
                return this.deviceFirmWareVersion4;
            }
            set
            {
                this.deviceFirmWareVersion4 = value;
            }
        }


        /// <summary>
        /// メモリブロックテーブルのオフセット
        /// </summary>
        public ushort MEMBO
        {
            get
            {
                return this.memoryBlockTableOffset;
            }
            set
            {
                this.memoryBlockTableOffset = value;
            }
        }
        #region Overrideされた取得処理

        /// <summary>
        /// Object.GetHashCode override
        /// </summary>
        /// <returns>ハッシュコード</returns>
        public override int GetHashCode()
        {
            // SIG takes no part in the hash, so signatures with equal bytes in separate arrays hash alike.
            return this.memorySize.GetHashCode() ^ this.block.GetHashCode();
        }

        /// <summary>
        /// Object.Equals override
        /// </summary>
        /// <param name="obj">比較対象</param>
        /// <returns>true;これらは一緒    false;違います</returns>
        public override bool Equals(object obj)
        {
            // A boxed value of any other type, or null, is never equal. The exact-type check is
            // enough because a struct cannot be derived from.
            if (obj == null || obj.GetType() != this.GetType())
            {
                return false;
            }

            Signature info = (Signature)obj;

            // SIG is compared by its bytes, so equal bytes held in different arrays are equal.
            // MEMBO takes no part in equality, and SIG, PRMB, DEVNAME and the four firmware versions
            // take no part in the hash.
            if (System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(info.SIG, this.SIG) && info.MEMSIZE == this.MEMSIZE && info.BLOCK == this.BLOCK && info.PRMB == this.PRMB && info.DEVNAME == this.DEVNAME && info.DFWV1== this.DFWV1 && info.DFWV2 == this.DFWV2 && info.DFWV3 == this.DFWV3 && info.DFWV4 == this.DFWV4)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// ==演算子.オーバーロード
        /// </summary>
        /// <param name="object1">比較対象</param>
        /// <param name="object2">比較対象</param>
        /// <returns>true:等しい　false:異なる</returns>
        public static bool operator ==(Signature object1, Signature object2)
        {
            // Both operators defer to Equals, so they inherit its byte comparison of SIG.
            if (object1.Equals(object2))
            {
                return true;
            }
      
            return false;
        }

        /// <summary>
        /// !=演算子.オーバーロード
        /// </summary>
        /// <param name="object1">比較対象</param>
        /// <param name="object2">比較対象</param>
        /// <returns>true:異なる　false:等しい</returns>
        public static bool operator !=(Signature object1, Signature object2)
        {
            if (object1.Equals(object2))
            {
                return false;
            }
            return true;
        }
        #endregion
    }


}
