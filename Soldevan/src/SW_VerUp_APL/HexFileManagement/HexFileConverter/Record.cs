/*
 * Holds the fields of one hex-file record: byte count, offset, record type, data bytes, checksum
 * and address. The class only stores and returns what callers set. It computes no checksum and
 * never changes the offset or address itself, so any link between these values is up to the code
 * that fills it.
 */
namespace Soldevan.SW_VerUp_APL.HexFileManagement.HexFileConverter
{
    /// <summary>
    /// Record保持用クラス
    /// </summary>
    class Record
    {

        /// <summary>
        /// Dataに格納される要素数を返す
        /// </summary>
        /// <value>Dataに格納される要素数</value>
        public byte DataLength
        {
            get
            {
                return dataLength;
            }
            set
            {
                dataLength = value;
            }
        }

        /// <summary>
        /// Sタイプ：4byte、Iタイプ：2byte。初期値は0。
        /// </summary>
        public uint Offset
        {
            get
            {
                return offset;
            }
            set
            {
                offset = value;
            }
        }
        /// <summary>
        /// 詳細：データレコードの先頭に記録されるRecordTypeを返す
        /// </summary>
        public byte RecordType
        {
            get
            {
                return recordType;
            }
            set
            {
                recordType = value;
            }
        }
        /// <summary>
        /// 詳細：データレコード先頭にあるデータが格納される。
        /// 格納されていない場合、値は不定となる。初期化時はnullが格納される。
        /// </summary>
        public byte[] Data
        {
            get
            {
                return data;
            }
            set
            {
                data = value;
            }
        }

        /// <summary>
        /// 詳細：Dataに格納されたデータの対し、チェックサムを行い、結果を格納
        /// 格納されていない場合、値は不定となる。
        /// </summary>
        public byte Checksum
        {
            get
            {
                return checksum;
            }
            set
            {
                checksum = value;
            }
        }

        /// <summary>
        /// 詳細：Dataに格納された１０進数値。初期値は0。
        ///offsetの値をデータ格納前に参照してDataに格納し、格納後にoffset値を
        ///バイト数分増加させる
        /// </summary>
        public uint Address
        {
            get
            {
                return address;
            }
            set
            {
                address = value;
            }
        }


        /// <summary>
        /// Leaves every number at zero and Data at null until a caller assigns them.
        /// </summary>
        public Record()
        {
            
        }

        /**********field****メンバ**************/

        byte dataLength;
        uint offset;
        byte recordType;
        /// <summary>
        /// Nothing here checks that the length of this array matches DataLength.
        /// </summary>
        byte[] data;
        byte checksum;
        /// <summary>
        /// This is set independently of offset, and the class keeps no link between the two.
        /// </summary>
        uint address;

    }
}
