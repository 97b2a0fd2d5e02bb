/*
 * Parses a generic-boot parameter image, given as a byte array, into typed fields at fixed offsets
 * and exposes them through the overridden properties of PRMFileRenesas. The public constructor
 * first creates every array the parsers write into, then calls AnalyzedData. AnalyzedData stores
 * the raw bytes through the base class and then runs the section parsers in order: header,
 * communication flags, global parameters, the 64 signature entries, the timing parameter block,
 * and finally the start and end block-address tables. The last table ends at byte 14624, so
 * shorter input fails while parsing. GetSBlockAddr and GetEBlockAddr hand out copies of single
 * table rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using GarriNix.StickGangWriter.Setup.enumType;

namespace GarriNix.StickGangWriter.Setup.Renesas
{
    /// <summary>
    /// Most properties return what the parsers stored, but Mode, VST and SclkDef return fixed
    /// values whatever the input holds.
    /// </summary>
    internal class PRMFileGenericBoot : PRMFileRenesas
    {
        #region Property
        public override ushort PFVer
        {
            get { return this.pFVer; }
            set { this.pFVer = value; }
        }

        public override uint PCRC
        {
            get { return this.pCrc; }
            set { this.pCrc = value; }
        }

        public override uint PNo
        {
            get { return this.pNo; }
            set { this.pNo = value; }
        }

        public override ushort PVer
        {
            get { return this.pVer; }
            set { this.pVer = value; }
        }

        public override string PFName
        {
            get { return this.pfName; }
            set { this.pfName = value; }
        }

        /// <summary>
        /// Each read returns a new one-element array holding the enum's zero value, and assignments
        /// are discarded, so nothing from the image reaches this property.
        /// </summary>
        public override FunctionSupportState[] Mode
        {
            get
            {
                return new FunctionSupportState[1];
            } 
            set
                {
                }
        }

        /// <summary>
        /// Always NotSupport; the setter ignores its value, and this parser never reads the byte at
        /// INDEX_VST.
        /// </summary>
        public override FunctionSupportState VST
        {
            get
            {
                return FunctionSupportState.NotSupport;
            }
            set
            {
            }
        }

        public override FunctionSupportState ModeG
        {
            get { return this.modeG; }
            set { this.modeG = value; }
        }

        public override FunctionSupportState LockB
        {
            get { return this.lockB; }
            set { this.lockB = value; }
        }

        public override FunctionSupportState ID
        {
            get { return this.id; }
            set { this.id = value; }
        }

        public override byte VddMax
        {
            get { return this.vddMax; }
            set { this.vddMax = value; }
        }

        public override byte VddMin
        {
            get { return this.vddMin; }
            set { this.vddMin = value; }
        }

        public override byte VddDef
        {
            get { return this.vddDef; }
            set { this.vddDef = value; }
        }

        public override byte ComDef
        {
            get { return this.comDef; }
            set { this.comDef = value; }
        }

        public override uint BpsDef
        {
            get { return this.bpsDef; }
            set { this.bpsDef = value; }
        }

        public override ushort ClkDef
        {
            get { return this.clkDef; }
            set { this.clkDef = value; }
        }

        public override byte MulNum
        {
            get { return this.mulNum; }
            set { this.mulNum = value; }
        }

        public override byte Mul1Def
        {
            get { return this.mul1Def; }
        }

        public override byte Mul2Def
        {
            get { return this.mul2Def; }
        }

        /// <summary>
        /// Read as a 2-byte value at global offset 13, which is image bytes 77–78.
        /// </summary>
        public override ushort WSize
        {
            get { return this.wSize; }
        }

        public override ushort CclkMin
        {
            get { return this.cclkMin; }
        }

        public override ushort CclkMax
        {
            get { return this.cclkMax; }
        }

        public override ushort PclkMin
        {
            get { return this.pclkMin; }
        }

        public override ushort PclkMax
        {
            get { return this.pclkMax; }
        }

        /// <summary>
        /// Returns 0 whatever the image holds at INDEX_SCLK_DEF.
        /// </summary>
        public override uint SclkDef
        {
            get { return 0; }
        }

        /// <summary>
        /// Returns the internal 8-byte array itself rather than a copy, so a caller that changes it
        /// changes this object's state.
        /// </summary>
        public override byte[] Mul1
        {
            get { return this.mul1x; }
        }

        public override byte[] Mul2
        {
            get { return this.mul2x; }
        }

        /// <summary>
        /// A later AnalyzedData copies ALLEID_LENGTH (7) bytes into whatever array was assigned
        /// here, so an assigned array shorter than that makes the copy throw.
        /// </summary>
        public override byte[] AllEraseId
        {
            get { return this.alleId; }
            set { this.alleId = value; }
        }

        /// <summary>
        /// The 64 slots are filled, each with a new object, by analyzeSignatureSetting.
        /// </summary>
        public override SignatureRenesas[] Signature
        {
            get { return this.signature; }
        }

        public override uint[] ParameterBlockTwm
        {
            get { return this.twm; }
        }

        public override uint[] ParameterBlockTwu
        {
            get { return this.twu; }
        }
        #endregion

        /// <summary>
        /// Creates none of the arrays, so an instance built this way has null tables and cannot be
        /// parsed until they exist.
        /// </summary>
        private PRMFileGenericBoot()
            : base()
        {
        }

        /// <summary>
        /// The arrays must exist before AnalyzedData runs, because the parsers write into them by
        /// index rather than creating them. mul1x and mul2x must keep the same length, since one
        /// loop fills both. Any parse failure propagates out of the constructor, so no half-filled
        /// instance is returned.
        /// </summary>
        public PRMFileGenericBoot(byte[] parameterData)
            : base()
        {
            this.mul1x = new byte[8];
            this.mul2x = new byte[8];

            this.signature = new SignatureRenesas[64];
            this.twm = new uint[PARAMETER_BLOCK_TWM_COUNT];
            this.twu = new uint[PARAMETER_BLOCK_TWU_COUNT];

            // Each table holds NUMBER_OF_ADDRESS rows of NUMBER_OF_BLOCK_ADDRESS entries, 4 × 256
            // values.
            this.sBlockAddr = new uint[NUMBER_OF_ADDRESS, NUMBER_OF_BLOCK_ADDRESS];
            this.eBlockAddr = new uint[NUMBER_OF_ADDRESS, NUMBER_OF_BLOCK_ADDRESS];

            this.alleId = new byte[ALLEID_LENGTH];

            this.AnalyzedData(parameterData);
        }

        /// <summary>
        /// Static readonly values are set before any instance is constructed, so the constructor
        /// can use them even though they appear after it. The start table holds 4 × 256 four-byte
        /// values, 4096 bytes, so it ends at 6432 + 4096 = 10528, exactly where the end table
        /// begins.
        /// </summary>
        protected static readonly int INDEX_START_ADDRESS = 6432;
        protected static readonly int INDEX_END_ADDRESS = 10528;
        protected static readonly int NUMBER_OF_BLOCK_ADDRESS = 256;
        protected static readonly int NUMBER_OF_ADDRESS = 4;

        /// <summary>
        /// The base call comes first, so GetByteArray returns this input even if a later parser
        /// throws. Calling this again re-parses into the existing arrays and gives each signature
        /// slot a fresh object.
        /// </summary>
        public override void AnalyzedData(byte[] parameterData)
        {
            base.AnalyzedData(parameterData);

            this.analyzeParameterInformation(parameterData);
            this.analyzeCommunicationDataParameter(parameterData);
            this.analyzeGlobalParameter(parameterData);
            this.analyzeSignatureSetting(parameterData);
            this.analyzeParameterBlockSetting(parameterData);

            // This step has no wrapping handler, so a too-short array surfaces here as
            // BitConverter's own argument exception rather than as the ArgumentException the other
            // steps raise.
            this.analyzeParameterBlockAddressInformation(parameterData);
        }

        /// <summary>
        /// Copies one row of the start-address table into a new 256-element array, so the caller
        /// cannot alter the table. An index of 4 or more returns that array all zero. A negative
        /// index passes the check, and reading the table then throws IndexOutOfRangeException.
        /// </summary>
        internal override uint[] GetSBlockAddr(int index)
        {
            uint []buf = new uint[NUMBER_OF_BLOCK_ADDRESS];
            
            if (index >= NUMBER_OF_ADDRESS)
            {
                return buf;
            }

            for (int it = 0; it < NUMBER_OF_BLOCK_ADDRESS; it++)
            {
                buf[it] = this.sBlockAddr[index, it];
            }

            return buf;
        }

        /// <summary>
        /// Works like GetSBlockAddr over the end-address table; both return meaningful values only
        /// after AnalyzedData has filled the tables.
        /// </summary>
        internal override uint[] GetEBlockAddr(int index)
        {
            uint[] buf = new uint[NUMBER_OF_BLOCK_ADDRESS];

            if (index >= NUMBER_OF_ADDRESS)
            {
                return buf;
            }

            for (int it = 0; it < NUMBER_OF_BLOCK_ADDRESS; it++)
            {
                buf[it] = this.eBlockAddr[index, it];
            }

            return buf;
        }

        internal override ManufactureType GetManufactureType()
        {
            return ManufactureType.RenesasGenericBoot;
        }

        /// <summary>
        /// Header fields sit at image bytes 0 (2-byte PFVer), 2 (4-byte PCRC), 6 (4-byte PNo) and
        /// 10 (2-byte PVer), decoded by BitConverter in the host's byte order.
        /// </summary>
        private void analyzeParameterInformation(byte[] paramData)
        {
            try
            {
                // PFVer
                this.pFVer = BitConverter.ToUInt16(paramData, INDEX_PFVer);

                //PCRC
                this.pCrc = BitConverter.ToUInt32(paramData, INDEX_PCRC);

                //PNo
                this.pNo = BitConverter.ToUInt32(paramData, INDEX_PNO);

                //PVer
                this.pVer = BitConverter.ToUInt16(paramData, INDEX_PVER);

                //PFName
                List<byte> bufPFName = new List<byte>();
                // The name is scanned from byte 16 for at most PFNAME_LENGTH bytes and stops at
                // the first zero byte. For example, bytes 'A', 'B', 0 give "AB", and a zero at
                // byte 16 gives a zero-length name.
                for (int i = 0; i < PFNAME_LENGTH; i++)
                {
                    if (paramData[INDEX_PFNAME + i] == 0) { break; }
                    bufPFName.Add(paramData[INDEX_PFNAME + i]);
                }

                // Encoding.ASCII turns any byte above 127 into '?'.
                this.pfName = Encoding.ASCII.GetString(bufPFName.ToArray());
            }
            catch (Exception ex)
            {
                // Only an exception whose exact type is Exception or SystemException is rethrown
                // unchanged. Derived types, such as an index past the array end or BitConverter's
                // argument errors, are wrapped in an ArgumentException for settingData, with the
                // original kept as the inner exception.
                if (ex.GetType() == typeof(System.Exception) || ex.GetType() == typeof(System.SystemException))
                {
                    throw;
                }
                else
                {
                    throw new ArgumentException("Analytical failure", "settingData", ex);
                }
            }
        }

        /// <summary>
        /// Bytes 56, 57 and 58 are cast straight to FunctionSupportState. An enum cast does no
        /// checking, so a byte that matches no member is stored as that raw number.
        /// </summary>
        private void analyzeCommunicationDataParameter(byte[] paramData)
        {
            try
            {
                //ModeG
                this.modeG = (FunctionSupportState)paramData[INDEX_MODEG];

                //LockB
                this.lockB = (FunctionSupportState)paramData[INDEX_LOCKB];

                //ID
                this.id = (FunctionSupportState)paramData[INDEX_ID_FLG];
            }
            catch (Exception ex)
            {
                // Same rethrow-or-wrap rule as in analyzeParameterInformation.
                if (ex.GetType() == typeof(System.Exception) || ex.GetType() == typeof(System.SystemException))
                {
                    throw;
                }
                else
                {
                    throw new ArgumentException("Analytical failure", "settingData", ex);
                }
            }
        }

        /// <summary>
        /// Every offset here is relative to INDEX_GLOBAL_BASE (64): VddMax is byte 64, BpsDef bytes
        /// 68–71, ClkDef 72–73, WSize 77–78 and the four clock limits 80–87. The all-erase ID is
        /// copied from byte 64 + 48 = 112 for the length of alleId, which is 7 bytes after
        /// construction.
        /// </summary>
        private void analyzeGlobalParameter(byte[] paramData)
        {
            try
            {
                //VddMax
                this.vddMax = paramData[INDEX_GLOBAL_BASE];

                //VddMin
                this.vddMin = paramData[INDEX_GLOBAL_BASE + INDEX_VDDMIN];

                //VddDef
                this.vddDef = paramData[INDEX_GLOBAL_BASE + INDEX_VDDDEF];

                //ComDef
                this.comDef = paramData[INDEX_GLOBAL_BASE + INDEX_COMDEF];

                //BpsDef
                this.bpsDef = BitConverter.ToUInt32(paramData, INDEX_GLOBAL_BASE + INDEX_BPSDEF);

                // ClkDef
                this.clkDef = BitConverter.ToUInt16(paramData, INDEX_GLOBAL_BASE + INDEX_CLKDEF);

                // MulNum
                this.mulNum = paramData[INDEX_GLOBAL_BASE + INDEX_MULNUM];

                // Mul1Def
                this.mul1Def = paramData[INDEX_GLOBAL_BASE + INDEX_MUL1DEF];

                // Mul2Def
                this.mul2Def = paramData[INDEX_GLOBAL_BASE + INDEX_MUL2DEF];

                // WSize
                this.wSize = BitConverter.ToUInt16(paramData, INDEX_GLOBAL_BASE + INDEX_W_SIZE);

                //CclkMin
                this.cclkMin = BitConverter.ToUInt16(paramData, INDEX_GLOBAL_BASE + INDEX_CCLK_MIN);

                //CclkMax
                this.cclkMax = BitConverter.ToUInt16(paramData, INDEX_GLOBAL_BASE + INDEX_CCLK_MAX);

                //ClkMin
                this.pclkMin = BitConverter.ToUInt16(paramData, INDEX_GLOBAL_BASE + INDEX_PCLK_MIN);

                //ClkMax
                this.pclkMax = BitConverter.ToUInt16(paramData, INDEX_GLOBAL_BASE + INDEX_PCLK_MAX);

                //Mul1x[MUL1X_COUNT]
                for (int i = 0; i < this.mul1x.Length; i++)
                {
                    // One loop fills both tables and is bounded by the length of mul1x, so mul2x
                    // must be at least as long. With the 8-byte arrays from the constructor, it
                    // reads bytes 96–103 and 104–111.
                    this.mul1x[i] = paramData[INDEX_GLOBAL_BASE + INDEX_MUL1X + i];
                    this.mul2x[i] = paramData[INDEX_GLOBAL_BASE + INDEX_MUL2X + i];
                }

                //AllEid
                Array.Copy(paramData, INDEX_GLOBAL_BASE + 48, this.alleId, 0, this.alleId.Length);
            }
            catch (Exception ex)
            {
                // Same rethrow-or-wrap rule as the other section parsers.
                if (ex.GetType() == typeof(System.Exception) || ex.GetType() == typeof(System.SystemException))
                {
                    throw;
                }
                else
                {
                    throw new ArgumentException("Analytical failure", "settingData", ex);
                }
            }
        }

        /// <summary>
        /// The signature area starts at byte 128 and holds 64 entries of 96 bytes each, ending at
        /// 6272 where the parameter block begins. Entry i starts at 128 + 96 × i; for example,
        /// entry 2 starts at 320.
        /// </summary>
        private void analyzeSignatureSetting(byte[] paramData)
        {
            try
            {
                int i;
                // The loop count must not exceed the 64 slots the constructor allocates.
                for (i = 0; i < NUMBER_OF_SIGNATURE_SETTING; i++)
                {
                    // A new object is created for each slot on every parse, so entries from an
                    // earlier parse are not reused.
                    this.signature[i] = new SignatureRenesas();

                    //取得したデータ
                    int baseIdx = INDEX_SIGNATURE_BASE + (i * SIGNATURE_SETTING_SIZE);

                    //DevName
                    List<byte> bufDevName = new List<byte>();
                    // Same zero-terminated scan as for PFName, over up to DEVNAME_LENGTH bytes
                    // from the entry start.
                    for (int j = 0; j < DEVNAME_LENGTH; j++)
                    {
                        if (paramData[baseIdx + INDEX_DEVICENAME + j] == 0) { break; }
                        bufDevName.Add(paramData[baseIdx + INDEX_DEVICENAME + j]);
                    }

                    this.signature[i].DeviceName = Encoding.ASCII.GetString(bufDevName.ToArray());

                    //PMEMSIZE                    
                    this.signature[i].PMEMSIZE = BitConverter.ToUInt32(paramData, baseIdx + INDEX_PMEMSIZE);

                    //PSADD
                    this.signature[i].PSADD = BitConverter.ToUInt32(paramData, baseIdx + INDEX_PSADD);

                    //PEADD
                    this.signature[i].PEADD = BitConverter.ToUInt32(paramData, baseIdx + INDEX_PEADD);

                    //PSUM
                    this.signature[i].PSUM = BitConverter.ToUInt32(paramData, baseIdx + INDEX_PSUM);

                    //DMEMSIZE
                    this.signature[i].DMEMSIZE = BitConverter.ToUInt32(paramData, baseIdx + INDEX_DMEMSIZE);

                    //DSADD
                    this.signature[i].DSADD = BitConverter.ToUInt32(paramData, baseIdx + INDEX_DSADD);

                    //DEADD
                    this.signature[i].DEADD = BitConverter.ToUInt32(paramData, baseIdx + INDEX_DEADD);

                    //DSUM
                    this.signature[i].DSUM = BitConverter.ToUInt32(paramData, baseIdx + INDEX_DSUM);

                    //UMEMSIZE
                    this.signature[i].UMEMSIZE = BitConverter.ToUInt32(paramData, baseIdx + INDEX_UMEMSIZE);

                    //USADD
                    this.signature[i].USADD = BitConverter.ToUInt32(paramData, baseIdx + INDEX_USADD);

                    //UEADD
                    this.signature[i].UEADD = BitConverter.ToUInt32(paramData, baseIdx + INDEX_UEADD);

                    //IDADD
                    this.signature[i].IDADD = BitConverter.ToUInt32(paramData, baseIdx + INDEX_IDADD);

                    //PSB
                    this.signature[i].PSB = paramData[baseIdx + INDEX_PSB];

                    //PEB
                    this.signature[i].PEB = paramData[baseIdx + INDEX_PEB];

                    //DSB
                    this.signature[i].DSB = paramData[baseIdx + INDEX_DSB];

                    //DEB
                    this.signature[i].DEB = paramData[baseIdx + INDEX_DEB];

                    //USB
                    this.signature[i].USB = paramData[baseIdx + INDEX_USB];

                    //UEB
                    this.signature[i].UEB = paramData[baseIdx + INDEX_UEB];

                    //BATN
                    this.signature[i].BATN = paramData[baseIdx + INDEX_BATN];

                    //DevCode
                    this.signature[i].DevCode = BitConverter.ToUInt32(paramData, baseIdx + INDEX_DEVCODE);
                }
            }
            catch (Exception ex)
            {
                // Same rethrow-or-wrap rule as the other section parsers.
                if (ex.GetType() == typeof(System.Exception) || ex.GetType() == typeof(System.SystemException))
                {
                    throw;
                }
                else
                {
                    throw new ArgumentException("Analytical failure", "settingData", ex);
                }
            }
        }

        /// <summary>
        /// Twm is six 4-byte values at 6272–6295. Twu is three values from 6272 + 64 = 6336 to
        /// 6347; for example, Twu[2] is read at 6344.
        /// </summary>
        private void analyzeParameterBlockSetting(byte[] paramData)
        {
            try
            {
                //ParameterBlock
                //Twm[PARAMETER_BLOCK_TWM_COUNT]
                for (int i = 0; i < PARAMETER_BLOCK_TWM_COUNT; i++)
                {
                    this.twm[i] = BitConverter.ToUInt32(paramData, INDEX_PARAMETER_BLOCK + (4 * i));
                }

                //Twu[PARAMETER_BLOCK_TWU_COUNT]
                for (int i = 0; i < PARAMETER_BLOCK_TWU_COUNT; i++)
                {
                    this.twu[i] = BitConverter.ToUInt32(paramData, INDEX_PARAMETER_BLOCK + INDEX_TWU + (4 * i));
                }
            }
            catch (Exception ex)
            {
                // Same rethrow-or-wrap rule as the other section parsers.
                if (ex.GetType() == typeof(System.Exception) || ex.GetType() == typeof(System.SystemException))
                {
                    throw;
                }
                else
                {
                    throw new ArgumentException("Analytical failure", "settingData", ex);
                }
            }
        }

        /// <summary>
        /// Entry [i, j] of each table is at base + i × 1024 + j × 4. For example, start address [1,
        /// 2] is read at 6432 + 1024 + 8 = 7464, and its end address at 10528 + 1024 + 8 = 11560.
        /// The last value, end [3, 255], occupies bytes 14620–14623.
        /// </summary>
        private void analyzeParameterBlockAddressInformation(byte[] parameterData)
        {
            for (int i = 0; i < NUMBER_OF_ADDRESS; i++)
            {
                for (int j = 0; j < NUMBER_OF_BLOCK_ADDRESS; j++)
                {
                    this.sBlockAddr[i , j] = BitConverter.ToUInt32(parameterData, INDEX_START_ADDRESS + (i * (NUMBER_OF_BLOCK_ADDRESS * 4)) + (j * 4));
                    this.eBlockAddr[i , j] = BitConverter.ToUInt32(parameterData, INDEX_END_ADDRESS + (i * (NUMBER_OF_BLOCK_ADDRESS * 4)) + (j * 4));
                }
            }
        }
    }
}
