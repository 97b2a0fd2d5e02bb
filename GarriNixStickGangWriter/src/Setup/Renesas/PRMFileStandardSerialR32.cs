/*
 * Decodes a binary manufacturing-condition parameter image into typed settings and exposes them
 * through overridden properties. The public constructor first allocates every fixed-size array,
 * then calls AnalyzedData, which runs the base parsing and six section parsers in a fixed order,
 * each filling fields from fixed offsets. Most parsers turn indexing or conversion failures into
 * an ArgumentException, but the block-address parser lets them surface unwrapped. The two
 * block-address tables are 4 rows of 256 values, and GetSBlockAddr and GetEBlockAddr hand out
 * copies one row at a time.
 */
using System;
using System.Text;
using System.Collections.Generic;
using GarriNix.StickGangWriter.Setup.enumType;
using GarriNix.StickGangWriter.Setup;

namespace GarriNix.StickGangWriter.Setup.Renesas
{
    /// <summary>
    /// Each instance reports itself as RenesasR32C through GetManufactureType, whatever the parsed
    /// data contains.
    /// </summary>
    class PRMFileStandardSerialR32 : PRMFileRenesas
    {
        #region publicApi

        #region 基本情報

        public override ushort PFVer
        {
            get { return pFVer; }
            set { pFVer = value; }
        }

        public override uint PCRC
        {
            get { return pCrc; }
            set { pCrc = value; }
        }

        public override uint PNo
        {
            get { return pNo; }
            set { pNo = value; }
        }

        public override ushort PVer
        {
            get { return pVer; }
            set { pVer = value; }
        }

        public override string PFName
        {
            get { return pfName; }
            set { pfName = value; }
        }

        #endregion

        #region 通信データパラメータ

        /// <summary>
        /// Returns the array filled from the communication-mode bytes; callers get the stored array
        /// itself, so element writes change this object, while assignments to the property are
        /// discarded.
        /// </summary>
        public override FunctionSupportState[] Mode
        {
            get { return mode; }
            set { }
        }

        /// <summary>
        /// Always reports NotSupport without looking at the parameter data, and assignments are
        /// discarded, so no byte of the image affects this value.
        /// </summary>
        public override FunctionSupportState VST
        {
            get { return FunctionSupportState.NotSupport; }
            set { }
        }

        public override FunctionSupportState ModeG
        {
            get { return modeG; }
            set { modeG = value; }
        }

        public override FunctionSupportState LockB
        {
            get { return lockB; }
            set { lockB = value; }
        }

        public override FunctionSupportState ID
        {
            get { return id; }
            set { id = value; }
        }

        #endregion

        #region グローバルパラメータ

        public override byte VddMax
        {
            get { return vddMax; }
            set { vddMax = value; }
        }

        public override byte VddMin
        {
            get { return vddMin; }
            set { vddMin = value; }
        }

        public override byte VddDef
        {
            get { return vddDef; }
            set { vddDef = value; }
        }

        public override byte ComDef
        {
            get { return comDef; }
            set { comDef = value; }
        }

        public override uint BpsDef
        {
            get { return bpsDef; }
            set { bpsDef = value; }
        }

        public override ushort ClkDef
        {
            get { return clkDef; }
            set { clkDef = value; }
        }

        public override byte MulNum
        {
            get { return mulNum; }
            set { mulNum = value; }
        }

        /// <summary>
        /// This and the following global parameters have only getters, so their values can come
        /// only from analyzeGlobalParameter.
        /// </summary>
        public override byte Mul1Def
        {
            get { return mul1Def; }
        }

        public override byte Mul2Def
        {
            get { return mul2Def; }
        }

        public override ushort WSize
        {
            get { return wSize; }
        }

        public override ushort CclkMin
        {
            get { return cclkMin; }
        }

        public override ushort CclkMax
        {
            get { return cclkMax; }
        }

        public override ushort PclkMin
        {
            get { return pclkMin; }
        }

        public override ushort PclkMax
        {
            get { return pclkMax; }
        }

        public override uint SclkDef
        {
            get { return sclkDef; }
        }

        /// <summary>
        /// Returns the stored 8-byte array, not a copy, so changing its elements changes the parsed
        /// data.
        /// </summary>
        public override Byte[] Mul1
        {
            get { return mul1x; }
        }

        public override Byte[] Mul2
        {
            get { return mul2x; }
        }

        public override byte[] AllEraseId
        {
            get
            {
                return alleId;
            }
            set
            {
                alleId = value;
            }
        }

        #endregion

        #region Signatureセット

        public override SignatureRenesas[] Signature
        {
            get { return signature; }
        }

        #endregion

        #region パラメータブロック設定

        public override uint[] ParameterBlockTwm
        {
            get { return twm; }
        }

        public override uint[] ParameterBlockTwu
        {
            get { return twu; }
        }

        #endregion

        #endregion

        #region variable

        /// <summary>
        /// Offsets of the start and end block-address tables. Each table is 4 rows × 256 entries ×
        /// 4 bytes = 4096 bytes, and 6432 + 4096 = 10528, so the end table begins right after the
        /// start table and ends at 14624; a shorter image fails in
        /// analyzeParameterBlockAddressInformation.
        /// </summary>
        protected static readonly int INDEX_START_ADDRESS = 6432;
        protected static readonly int INDEX_END_ADDRESS   = 10528;
        /// <summary>
        /// Entries per row of each block-address table, and the length of every array the getters
        /// return.
        /// </summary>
        protected static readonly int NUMBER_OF_BLOCK_ADDRESS = 256;
        /// <summary>
        /// Rows in each block-address table; GetSBlockAddr and GetEBlockAddr treat a row index of
        /// this value or higher as absent.
        /// </summary>
        protected static readonly int NUMBER_OF_ADDRESS = 4;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// Being private, this constructor keeps code outside the class from creating an instance
        /// with no parsed data.
        /// </summary>
        private PRMFileStandardSerialR32()
        {

        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="parameterData">製造条件データバイナリ</param>
        public PRMFileStandardSerialR32(byte[] parameterData)
        {
            // The arrays must exist before AnalyzedData runs, because the parsers write into them
            // by index instead of creating them; a null array there would become a wrapped
            // ArgumentException.
            mode = new FunctionSupportState[COMMUNICATIONMODE_COUNT];
            mul1x = new byte[8];
            mul2x = new byte[8];
            signature = new SignatureRenesas[NUMBER_OF_SIGNATURE_SETTING];
            twm = new uint[PARAMETER_BLOCK_TWM_COUNT];
            twu = new uint[PARAMETER_BLOCK_TWU_COUNT];
            sBlockAddr = new uint[NUMBER_OF_ADDRESS,NUMBER_OF_BLOCK_ADDRESS];
            eBlockAddr = new uint[NUMBER_OF_ADDRESS, NUMBER_OF_BLOCK_ADDRESS];
            alleId = new byte[ALLEID_LENGTH];
            // Any parsing exception escapes the constructor, so no half-filled instance is
            // returned.
            AnalyzedData(parameterData);
        }

        #endregion

        #region privateMetord

        /// <summary>
        /// データ解析
        /// </summary>
        /// <param name="parameterData">製造条件データバイナリ</param>
        public override void AnalyzedData(byte[] parameterData)
        {
            // Base parsing runs first, then the sections in file order; a failure in one section
            // stops the rest from running. Calling this again overwrites the arrays allocated by
            // the constructor instead of creating new ones.
            base.AnalyzedData(parameterData);

            analyzeParameterInformation(parameterData);
            analyzeCommunicationDataParameter(parameterData);
            analyzeGlobalParameter(parameterData);
            analyzeSignatureSetting(parameterData);
            analyzeParameterBlockSetting(parameterData);
            analyzeParameterBlockAddressInformation(parameterData);
        }

        /// <summary>
        /// フラッシュ書き込み開始アドレス(未書き込み区間計算用)を抽出する
        /// </summary>
        /// <param name="index">インデックス</param>
        /// <returns>フラッシュ書き込み開始アドレス</returns>
        internal override uint[] GetSBlockAddr(int index)
        {
            // A new array is built on every call, so callers cannot change the stored table
            // through the result.
            uint[] address = new uint[NUMBER_OF_BLOCK_ADDRESS];

            // A row index of 4 or more yields 256 zeros instead of an exception; a negative index
            // is not caught here and throws IndexOutOfRangeException from the two-dimensional
            // array.
            if (index >= NUMBER_OF_ADDRESS)
            {
                return address;
            }
            for (int i = 0; i < NUMBER_OF_BLOCK_ADDRESS; i++)
            {
                address[i] = sBlockAddr[index, i];
            }
            return address;
        }

        /// <summary>
        /// フラッシュ書き込み終了アドレス(未書き込み区間計算用)を抽出する
        /// </summary>
        /// <param name="index">インデックス</param>
        /// <returns>フラッシュ書き込み終了アドレス</returns>
        internal override uint[] GetEBlockAddr(int index)
        {
            // Mirrors GetSBlockAddr over the end-address table, with the same copy and
            // out-of-range behaviour.
            uint[] address = new uint[NUMBER_OF_BLOCK_ADDRESS];

            if (index >= NUMBER_OF_ADDRESS)
            {
                return address;
            }
            for (int i = 0; i < NUMBER_OF_BLOCK_ADDRESS; i++)
            {
                address[i] = eBlockAddr[index, i];
            }
            return address;
        }

        /// <summary>
        /// 設定ファイルのメーカ型番を取得する
        /// </summary>
        /// <returns>メーカー型番</returns>
        internal override ManufactureType GetManufactureType()
        {
            return ManufactureType.RenesasR32C;
        }
        
#region パラメータ解析

        /// <summary>
        /// 基本情報設定をデータ解析する
        /// </summary>
        /// <param name="paramData">製造条件データ</param>
        private void analyzeParameterInformation(byte[] paramData)
        {
            try
            {
                pFVer = BitConverter.ToUInt16(paramData, INDEX_PFVer);
                pCrc = BitConverter.ToUInt32(paramData, INDEX_PCRC);
                pNo = BitConverter.ToUInt32(paramData, INDEX_PNO);
                pVer = BitConverter.ToUInt16(paramData, INDEX_PVER);

                List<byte> tempList = new List<byte>();
                // The name field is read as a zero-terminated string of at most PFNAME_LENGTH
                // bytes: a zero first byte gives an empty string, and a field with no zero uses
                // all PFNAME_LENGTH bytes.
                for (int i = 0; i < PFNAME_LENGTH; i++)
                {
                    if (paramData[INDEX_PFNAME + i] == 0x00)
                    {
                        break;
                    }
                    tempList.Add(paramData[INDEX_PFNAME + i]);
                }
                // Encoding.ASCII turns any byte above 0x7F into '?'.
                pfName = Encoding.ASCII.GetString(tempList.ToArray());
            }
            catch (Exception ex)
            {
                // Only exceptions whose exact type is Exception or SystemException are rethrown
                // unchanged; derived types such as IndexOutOfRangeException or
                // ArgumentOutOfRangeException from a short image are wrapped with parameter name
                // "settingData" and the original kept as inner exception.
                if (ex.GetType() == typeof(System.Exception) || ex.GetType() == typeof(System.SystemException))
                    throw;

                throw new ArgumentException("Analytical failure", "settingData", ex);
            }
        }

        /// <summary>
        /// 通信データパラメータ設定をデータ解析する
        /// </summary>
        /// <param name="paramData">製造条件データ</param>
        private void analyzeCommunicationDataParameter(byte[] paramData)
        {
            try
            {
                for (int i = 0; i < COMMUNICATIONMODE_COUNT; i++)
                {
                    // Each mode byte is cast to the enum without a range check, so a byte matching
                    // no defined member is stored as that raw number.
                    mode[i] = (FunctionSupportState)paramData[INDEX_COMMUNICATION_MODE + i];
                }
                modeG = (FunctionSupportState)paramData[INDEX_MODEG];
                lockB = (FunctionSupportState)paramData[INDEX_LOCKB];
                id    = (FunctionSupportState)paramData[INDEX_ID_FLG];
            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(System.Exception) || ex.GetType() == typeof(System.SystemException))
                    throw;

                throw new ArgumentException("Analytical failure", "settingData", ex);
            }
        }

        /// <summary>
        /// グローバルパラメータ設定をデータ解析する
        /// </summary>
        /// <param name="paramData">製造条件データ</param>
        private void analyzeGlobalParameter(byte[] paramData)
        {
            try
            {
                // VddMax sits at the section base itself, and every other global value is an
                // offset added to INDEX_GLOBAL_BASE; multi-byte values are read by BitConverter in
                // the host's byte order.
                vddMax      = paramData[INDEX_GLOBAL_BASE];
                vddMin      = paramData[INDEX_GLOBAL_BASE + INDEX_VDDMIN];
                vddDef      = paramData[INDEX_GLOBAL_BASE + INDEX_VDDDEF];
                comDef      = paramData[INDEX_GLOBAL_BASE + INDEX_COMDEF];
                bpsDef      = BitConverter.ToUInt32(paramData, INDEX_GLOBAL_BASE + INDEX_BPSDEF);
                clkDef      = BitConverter.ToUInt16(paramData, INDEX_GLOBAL_BASE + INDEX_CLKDEF);
                mulNum      = paramData[INDEX_GLOBAL_BASE + INDEX_MULNUM];
                mul1Def     = paramData[INDEX_GLOBAL_BASE + INDEX_MUL1DEF];
                mul2Def     = paramData[INDEX_GLOBAL_BASE + INDEX_MUL2DEF];
                wSize       = BitConverter.ToUInt16(paramData, INDEX_GLOBAL_BASE + INDEX_W_SIZE);
                cclkMin     = BitConverter.ToUInt16(paramData, INDEX_GLOBAL_BASE + INDEX_CCLK_MIN);
                cclkMax     = BitConverter.ToUInt16(paramData, INDEX_GLOBAL_BASE + INDEX_CCLK_MAX);
                pclkMin     = BitConverter.ToUInt16(paramData, INDEX_GLOBAL_BASE + INDEX_PCLK_MIN);
                pclkMax     = BitConverter.ToUInt16(paramData, INDEX_GLOBAL_BASE + INDEX_PCLK_MAX);
                sclkDef     = BitConverter.ToUInt32(paramData, INDEX_GLOBAL_BASE + INDEX_SCLK_DEF);

                // One loop fills both multiplier tables using mul1x.Length, which relies on the
                // constructor giving mul1x and mul2x the same length of 8.
                for (int i = 0; i < mul1x.Length; i++)
                {
                    mul1x[i] = paramData[INDEX_GLOBAL_BASE + INDEX_MUL1X + i];
                    mul2x[i] = paramData[INDEX_GLOBAL_BASE + INDEX_MUL2X + i];
                }

                // Copies ALLEID_LENGTH bytes starting 48 bytes past the section base into the
                // existing alleId array; if the image ends too soon, Array.Copy's
                // ArgumentException is wrapped by the catch below.
                Array.Copy(paramData, INDEX_GLOBAL_BASE + 48, alleId, 0, alleId.Length);
            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(System.Exception) || ex.GetType() == typeof(System.SystemException))
                    throw;

                throw new ArgumentException("Analytical failure", "settingData", ex);
            }
        }

        /// <summary>
        /// Signatureセット設定をデータ解析する
        /// </summary>
        /// <param name="paramData">製造条件データ</param>
        private void analyzeSignatureSetting(byte[] paramData)
        {
            try
            {
                for (int i = 0; i < NUMBER_OF_SIGNATURE_SETTING; i++)
                {
                    // Records are laid out back to back, so record i starts at
                    // INDEX_SIGNATURE_BASE + i × SIGNATURE_SETTING_SIZE; for i = 2 that is the
                    // base plus two record sizes, and every field offset below is added to that
                    // start.
                    int signatureBaseIndex = INDEX_SIGNATURE_BASE + i * SIGNATURE_SETTING_SIZE;

                    // A fresh object for each record means a second parse replaces the earlier
                    // records instead of editing them.
                    signature[i] = new SignatureRenesas();

                    List<byte> dblist = new List<byte>();
                    // The device name follows the same rule as the file name: read up to
                    // DEVNAME_LENGTH bytes, stopping at the first zero byte.
                    for (int j = 0; j < DEVNAME_LENGTH; j++)
                    {
                        if (paramData[signatureBaseIndex + INDEX_DEVICENAME + j] == 0x00)
                        {
                            break;
                        }
                        dblist.Add(paramData[signatureBaseIndex + INDEX_DEVICENAME + j]);
                    }
                    signature[i].DeviceName = Encoding.ASCII.GetString(dblist.ToArray());

                    signature[i].PMEMSIZE = BitConverter.ToUInt32(paramData, signatureBaseIndex + INDEX_PMEMSIZE);
                    signature[i].PSADD = BitConverter.ToUInt32(paramData, signatureBaseIndex + INDEX_PSADD);
                    signature[i].PEADD = BitConverter.ToUInt32(paramData, signatureBaseIndex + INDEX_PEADD);
                    signature[i].PSUM = BitConverter.ToUInt32(paramData, signatureBaseIndex + INDEX_PSUM);

                    signature[i].DMEMSIZE = BitConverter.ToUInt32(paramData, signatureBaseIndex + INDEX_DMEMSIZE);
                    signature[i].DSADD = BitConverter.ToUInt32(paramData, signatureBaseIndex + INDEX_DSADD);
                    signature[i].DEADD = BitConverter.ToUInt32(paramData, signatureBaseIndex + INDEX_DEADD);
                    signature[i].DSUM = BitConverter.ToUInt32(paramData, signatureBaseIndex + INDEX_DSUM);

                    signature[i].UMEMSIZE = BitConverter.ToUInt32(paramData, signatureBaseIndex + INDEX_UMEMSIZE);
                    signature[i].USADD = BitConverter.ToUInt32(paramData, signatureBaseIndex + INDEX_USADD);
                    signature[i].UEADD = BitConverter.ToUInt32(paramData, signatureBaseIndex + INDEX_UEADD);
                    signature[i].IDADD = BitConverter.ToUInt32(paramData, signatureBaseIndex + INDEX_IDADD);

                    // The block fields are single bytes, unlike the 4-byte size and address fields
                    // above them.
                    signature[i].PSB = paramData[signatureBaseIndex + INDEX_PSB];
                    signature[i].PEB = paramData[signatureBaseIndex + INDEX_PEB];

                    signature[i].DSB = paramData[signatureBaseIndex + INDEX_DSB];
                    signature[i].DEB = paramData[signatureBaseIndex + INDEX_DEB];

                    signature[i].USB = paramData[signatureBaseIndex + INDEX_USB];
                    signature[i].UEB = paramData[signatureBaseIndex + INDEX_UEB];

                    signature[i].BATN = paramData[signatureBaseIndex + INDEX_BATN];

                    signature[i].DevCode = BitConverter.ToUInt32(paramData, signatureBaseIndex + INDEX_DEVCODE);
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(System.Exception) || ex.GetType() == typeof(System.SystemException))
                    throw;

                throw new ArgumentException("Analytical failure", "settingData", ex);
            }
        }

        /// <summary>
        /// ブロック設定欄設定をデータ解析する
        /// </summary>
        /// <param name="paramData">製造条件データ</param>
        private void analyzeParameterBlockSetting(byte[] paramData)
        {
            try
            {
                for (int i = 0; i < PARAMETER_BLOCK_TWM_COUNT; i++)
                {
                    // Values are packed 4 bytes apart from INDEX_PARAMETER_BLOCK; for i = 3 the
                    // read starts 12 bytes past it.
                    twm[i] = BitConverter.ToUInt32(paramData, INDEX_PARAMETER_BLOCK + 4 * i);
                }

                for (int i = 0; i < PARAMETER_BLOCK_TWU_COUNT; i++)
                {
                    // The second list starts INDEX_TWU bytes into the same block and uses the same
                    // 4-byte step.
                    twu[i] = BitConverter.ToUInt32(paramData, INDEX_PARAMETER_BLOCK + INDEX_TWU + 4 * i);
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(System.Exception) || ex.GetType() == typeof(System.SystemException))
                    throw;

                throw new ArgumentException("Analytical failure", "settingData", ex);
            }
        }

        /// <summary>
        /// ブロックアドレス設定をデータ解析する
        /// </summary>
        /// <param name="parameterData">製造条件データ</param>
        private void analyzeParameterBlockAddressInformation(byte[] parameterData)
        {
            // There is no try/catch here, so a short or null image raises BitConverter's own
            // exception instead of the wrapped ArgumentException the other parsers throw.
            for (int i = 0; i < NUMBER_OF_ADDRESS; i++)
            {
                for (int j = 0; j < NUMBER_OF_BLOCK_ADDRESS; j++)
                {
                    // BlockAddress
                    sBlockAddr[i,j] = BitConverter.ToUInt32(parameterData, INDEX_START_ADDRESS + i * NUMBER_OF_BLOCK_ADDRESS * 4 + j * 4);
                    // Entry [i, j] is read at table start + i × 1024 + j × 4; for example [1, 2]
                    // comes from 6432 + 1024 + 8 = 7464 in the start table and 10528 + 1024 + 8 =
                    // 11560 in the end table.
                    eBlockAddr[i,j] = BitConverter.ToUInt32(parameterData, INDEX_END_ADDRESS   + i * NUMBER_OF_BLOCK_ADDRESS * 4 + j * 4);
                }
            }
        }
#endregion
        #endregion
    }
}
