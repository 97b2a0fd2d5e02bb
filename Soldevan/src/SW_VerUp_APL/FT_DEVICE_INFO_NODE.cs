/*
 * Reads the vendor ID, product ID and three UTF-16 strings out of a raw EEPROM byte image, and
 * writes edited values back into that image. The byte[] constructor parses the bytes into instance
 * fields and stores the array in a static slot that all instances share. GetEEPROMData later
 * rewrites that static array in place from the fields. Callers therefore change properties between
 * the two steps, and the array they passed in is the one that changes.
 */
using System.Text;

namespace Soldevan.SW_VerUp_APL
{
    /// <summary>
    /// FT_PROGRAM_DATA構造体相当情報を格納、解析する
    /// </summary>
    class FT_DEVICE_INFO_NODE
    {

        private ushort eeVId = 0;					/* Vendor ID */
        private ushort eePId = 0;					/* Product ID */
        private string eeManufacturer = "";
        private string eeDescription = "";
        private string eeSerialNo = "";
        private ushort eeManAddr = 0;					//Manufacturerアドレス
        private ushort eeDesAddr = 0;					//Descriptorアドレス
        private ushort eeSerAddr = 0;					//SerialNoアドレス
        private ushort eeManLen = 0;					//Manufacturer長
        private ushort eeDesLen = 0;					//Descriptor長
        private ushort eeSerLen = 0;					//SerialNo長
        private static byte[] eedata = null;  // EEPROMData

        /// <summary>
        /// ベンダーID
        /// </summary>
        public ushort EEVId
        {
            get { return this.eeVId; }
            set { this.eeVId = value; }
        }
        /// <summary>
        /// プロダクトID
        /// </summary>
        public ushort EEPId
        {
            get { return this.eePId; }
            set { this.eePId = value; }
        }
        /// <summary>
        /// 製造元
        /// </summary>
        public string EEManufacturer
        {
            get { return this.eeManufacturer; }
            set { this.eeManufacturer = value; }
        }

        /// <summary>
        /// 説明
        /// </summary>
        public string EEDescription
        {
            get { return this.eeDescription; }
            set { this.eeDescription = value; }
        }

        /// <summary>
        /// 取得とったEEPROMの生データ
        /// </summary>
        public static byte[] EEData
        {
            get { return FT_DEVICE_INFO_NODE.eedata; }
            set { FT_DEVICE_INFO_NODE.eedata = value; }
        }



        /*Constructor*/
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FT_DEVICE_INFO_NODE()
        {

        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="data">EEPROMのバイト格納</param>
        public FT_DEVICE_INFO_NODE(byte[] data)
        {
            ParseEEPROMtoStruct(data);
            EEData = data;
        }
        /// <summary>
        /// バイト配列からメンバへ格納
        /// </summary>
        /// <param name="data">EEPROMのバイト格納</param>
        /// <returns>0：成功</returns>
        public int ParseEEPROMtoStruct(byte[] data)
        {
            // The IDs are little-endian, with the low byte first: bytes 0x34 and 0x12 at indices 2
            // and 3 give 0x1234.
            this.eeVId = (ushort)((ushort)(data[3] << 8) + (ushort)data[2]);

            this.eePId = (ushort)((ushort)(data[5] << 8) + (ushort)data[4]);

            // Each length byte counts a whole string block: two header bytes plus the text.
            this.eeManLen = data[15];
            this.eeDesLen = data[17];
            this.eeSerLen = data[19];

            // The text starts two bytes past the first block at 0x14, and each later block follows
            // the previous one by its full length. A manufacturer length byte of 10 puts the
            // description text at 0x16 + 10 = 0x20.
            this.eeManAddr = 0x16;
            this.eeDesAddr = (ushort)(0x16 + this.eeManLen);
            this.eeSerAddr = (ushort)(this.eeDesAddr + this.eeDesLen);

            // From here the lengths count only text bytes; for example, 10 becomes 8 bytes, which
            // is four characters.
            this.eeManLen -= (ushort)0x2;
            this.eeDesLen -= (ushort)0x2;
            this.eeSerLen -= (ushort)0x2;

            this.eeManufacturer = Encoding.Unicode.GetString(data, this.eeManAddr, this.eeManLen);
            this.eeDescription = Encoding.Unicode.GetString(data, this.eeDesAddr, this.eeDesLen);
            this.eeSerialNo = Encoding.Unicode.GetString(data, this.eeSerAddr, this.eeSerLen);

            return 0;
        }

        /// <summary>
        /// バイト配列化したEEPROMデータを変更して返す
        /// </summary>
        /// <returns>変更後のEEPROMデータ</returns>
        public byte[] GetEEPROMData()
        {

            // No copy is made, so every write below lands in the shared static array, and that
            // array is also what gets returned.
            byte[] data = eedata;

            //ベンダーID、プロダクトID
            data[2] = (byte)(0xFF & this.eeVId);
            data[3] = (byte)((0xFF00 & this.eeVId) >> 8);
            data[4] = (byte)(0xFF & this.eePId);
            data[5] = (byte)((0xFF00 & this.eePId) >> 8);

            /*製造元、説明、シリアル番号*/
            byte[] Manufacturer = Encoding.Unicode.GetBytes(this.eeManufacturer);
            byte[] Description = Encoding.Unicode.GetBytes(this.eeDescription);

            byte[] SerialNo = Encoding.Unicode.GetBytes(this.eeSerialNo);

            //各種長サイズを計算
            data[15] = (byte)(Encoding.Unicode.GetBytes(this.eeManufacturer).Length + 2);
            data[17] = (byte)(Encoding.Unicode.GetBytes(this.eeDescription).Length + 2);
            data[19] = (byte)(Encoding.Unicode.GetBytes(this.eeSerialNo).Length + 2);

            // Blocks are packed from 0x14, and the pointer bytes at indices 14, 16 and 18 hold
            // each block's start with bit 0x80 set, so a block at 0x14 gets the pointer 0x94.
            int ad = 0x14;
            data[14] = (byte)(ad | 0x80);			//アドレス
            data[ad] = data[15];
            data[ad + 1] = 0x3;
            for (int i = 0; i < data[15] - 2; i++)
                data[i + ad + 2] = Manufacturer[i];

            // Continuing the example, a 10-byte manufacturer block puts the description block at
            // 0x1E, with pointer 0x9E.
            ad += data[15];
            data[16] = (byte)(ad | 0x80);
            data[ad] = data[17];
            data[ad + 1] = 0x03;
            for (int i = 0; i < data[17] - 2; i++)
                data[i + ad + 2] = Description[i];

            ad += data[17];
            // The serial number has no public setter, so its parsed text is written back
            // unchanged, but its position moves when the strings before it change length.
            data[18] = (byte)(ad | 0x80);
            data[ad] = data[19];
            data[ad + 1] = 0x03;
            for (int i = 0; i < data[19] - 2; i++)
                data[i + ad + 2] = SerialNo[i];

            return data;
        }
    }
}
