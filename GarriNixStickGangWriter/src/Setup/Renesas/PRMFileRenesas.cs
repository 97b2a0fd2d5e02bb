/*
 * Defines the byte layout of a parameter image as offset and length constants, the protected
 * fields that parsed values are stored in, and the abstract properties a concrete parser must
 * supply. Header offsets are absolute, while the global-parameter and signature offsets are added
 * to their section base. Its own AnalyzedData only keeps a reference to the raw array for
 * GetByteArray. A subclass calls it and then fills the fields, after which GetDeviceName and
 * IsCheckDeviceCanUse read the parsed signature table.
 */
using GarriNix.StickGangWriter.Setup.enumType;

namespace GarriNix.StickGangWriter.Setup.Renesas
{
    internal abstract class PRMFileRenesas : PRMFile
    {
        /// <summary>
        /// Equals the offset, relative to INDEX_GLOBAL_BASE, from which the generic-boot parser
        /// copies the all-erase ID, which is image byte 112.
        /// </summary>
        public const int INDEX_ALL_ERASE_ID = 48;

        /// <summary>
        /// PFVer is 2 bytes at 0, PCRC 4 bytes at 2, PNo 4 bytes at 6 and PVer 2 bytes at 10,
        /// leaving bytes 12–15 unread before the name.
        /// </summary>
        protected static readonly int INDEX_PFVer = 0;
        protected static readonly int INDEX_PCRC = 2;
        protected static readonly int INDEX_PNO = 6;
        protected static readonly int INDEX_PVER = 10;

        public static readonly int INDEX_PFNAME = 16;
        /// <summary>
        /// Not readonly, so assigning it changes how many bytes every later name scan covers, for
        /// all instances.
        /// </summary>
        public static int PFNAME_LENGTH = 32;

        protected static readonly int INDEX_COMMUNICATION_MODE = 48;
        public static readonly int COMMUNICATIONMODE_COUNT = 4;

        /// <summary>
        /// Unlike the neighbouring offsets these are instance fields, but their values are fixed at
        /// 57 and 58, just after the ModeG byte at 56.
        /// </summary>
        protected readonly int INDEX_LOCKB = 57;
        protected readonly int INDEX_ID_FLG = 58;
        protected static readonly int INDEX_VST = 52;
        protected static readonly int INDEX_MODEG = 56;

        /// <summary>
        /// The offsets below are added to this base; VddMax has no offset of its own and sits at
        /// byte 64. For example, INDEX_BPSDEF gives bytes 68–71.
        /// </summary>
        protected static readonly int INDEX_GLOBAL_BASE = 64;
        protected static readonly int INDEX_VDDMIN = 1;
        protected static readonly int INDEX_VDDDEF = 2;
        protected static readonly int INDEX_COMDEF = 3;
        protected static readonly int INDEX_BPSDEF = 4;
        protected static readonly int INDEX_CLKDEF = 8;
        protected static readonly int INDEX_MULNUM = 10;
        protected static readonly int INDEX_MUL1DEF = 11;
        protected static readonly int INDEX_MUL2DEF = 12;
        /// <summary>
        /// A 2-byte value at offsets 13–14, so the next field starts at 16.
        /// </summary>
        protected static readonly int INDEX_W_SIZE = 13;
        protected static readonly int INDEX_CCLK_MIN = 16;
        protected static readonly int INDEX_CCLK_MAX = 18;
        protected static readonly int INDEX_PCLK_MIN = 20;
        protected static readonly int INDEX_PCLK_MAX = 22;
        protected static readonly int INDEX_SCLK_DEF = 24;
        protected static readonly int INDEX_MUL1X = 32;
        protected static readonly int MUL1X_COUNT = 8;
        protected static readonly int INDEX_MUL2X = 40;
        protected static readonly int MUL2X_COUNT = 8;
        protected static readonly int ALLEID_LENGTH = 7;

        /// <summary>
        /// Offsets from here to INDEX_BATN are relative to the start of each 96-byte signature
        /// entry; the device name fills bytes 0–31 and DevCode the last four, 92–95.
        /// </summary>
        protected static readonly int INDEX_SIGNATURE_BASE = 128;
        protected static readonly int INDEX_DEVICENAME = 0;
        protected static readonly int INDEX_PMEMSIZE = 32;
        protected static readonly int INDEX_PSADD = 36;
        protected static readonly int INDEX_PEADD = 40;
        protected static readonly int INDEX_PSUM = 44;
        protected static readonly int INDEX_DMEMSIZE = 48;
        protected static readonly int INDEX_DSADD = 52;
        protected static readonly int INDEX_DEADD = 56;
        protected static readonly int INDEX_DSUM = 60;
        protected static readonly int INDEX_UMEMSIZE = 80;
        protected static readonly int INDEX_USADD = 84;
        protected static readonly int INDEX_UEADD = 88;
        protected static readonly int INDEX_DEVCODE = 92;
        protected static readonly int INDEX_IDADD = 64;
        protected static readonly int INDEX_PSB = 68;
        protected static readonly int INDEX_PEB = 69;
        protected static readonly int INDEX_DSB = 70;
        protected static readonly int INDEX_DEB = 71;
        protected static readonly int INDEX_USB = 72;
        protected static readonly int INDEX_UEB = 73;
        protected static readonly int INDEX_BATN = 74;
        /// <summary>
        /// 64 × 96 = 6144 bytes starting at 128 end at 6272, exactly INDEX_PARAMETER_BLOCK.
        /// </summary>
        protected static readonly int NUMBER_OF_SIGNATURE_SETTING = 64;
        protected static readonly int SIGNATURE_SETTING_SIZE = 96;
        /// <summary>
        /// Not readonly; its 32-byte default is the gap before INDEX_PMEMSIZE, and assigning it
        /// changes every later device-name scan.
        /// </summary>
        public static int DEVNAME_LENGTH = 32;

        /// <summary>
        /// Twm begins at the block start, and INDEX_TWU is counted from this block, not from the
        /// image start.
        /// </summary>
        protected static readonly int INDEX_PARAMETER_BLOCK = 6272;
        protected static readonly int PARAMETER_BLOCK_TWM_COUNT = 6;
        protected static readonly int INDEX_TWU = 64;
        protected static readonly int PARAMETER_BLOCK_TWU_COUNT = 3;

        protected ushort pFVer;
        protected uint pCrc;
        protected uint pNo;
        protected ushort pVer;
        protected string pfName;
        protected FunctionSupportState[] mode;
        protected FunctionSupportState vst;
        protected FunctionSupportState modeG;
        protected FunctionSupportState lockB;
        protected FunctionSupportState id;

        protected byte vddMax;
        protected byte vddMin;
        protected byte vddDef;
        protected byte comDef;
        protected uint bpsDef;
        protected ushort clkDef;

        protected byte mulNum;
        protected byte mul1Def;
        protected byte mul2Def;
        protected ushort wSize;
        protected ushort cclkMin;
        protected ushort cclkMax;
        protected ushort pclkMin;
        protected ushort pclkMax;
        protected uint sclkDef;
        protected byte[] mul1x;
        protected byte[] mul2x;
        protected byte[] alleId;

        protected SignatureRenesas[] signature;

        protected uint[] twm;
        protected uint[] twu;

        /// <summary>
        /// Indexed [row, entry]; the subclass sizes and fills both tables.
        /// </summary>
        protected uint[,] sBlockAddr;
        protected uint[,] eBlockAddr;

        #region Property(Common)
        public abstract ushort PFVer { get; set; }
        public abstract uint PCRC { get; set; }
        public abstract uint PNo { get; set; }
        public abstract ushort PVer { get; set; }
        public abstract string PFName { get; set; }
        public abstract FunctionSupportState[] Mode { get; set; }
        public abstract FunctionSupportState VST { get; set; }
        public abstract FunctionSupportState LockB { get; set; }
        public abstract FunctionSupportState ID { get; set; }
        #endregion Property(Common)

        #region Property(RenesasGenericBoot)
        public abstract byte VddMax { get; set; }
        public abstract byte VddMin { get; set; }
        public abstract byte VddDef { get; set; }
        public abstract byte ComDef { get; set; }
        public abstract uint BpsDef { get; set; }
        public abstract ushort ClkDef { get; set; }
        public abstract byte MulNum { get; set; }
        public abstract byte Mul1Def { get; }
        public abstract byte Mul2Def { get; }
        public abstract ushort WSize { get; }
        public abstract ushort CclkMin { get; }
        public abstract ushort CclkMax { get; }
        public abstract ushort PclkMin { get; }
        public abstract ushort PclkMax { get; }
        public abstract uint SclkDef { get; }
        public abstract byte[] Mul1 { get; }
        public abstract byte[] Mul2 { get; }
        public abstract byte[] AllEraseId { get; set; }
        public abstract SignatureRenesas[] Signature { get; }
        public abstract uint[] ParameterBlockTwm { get; }
        public abstract uint[] ParameterBlockTwu { get; }

        public abstract FunctionSupportState ModeG { get; set; }
        #endregion Property(RenesasGenericBoot)

        internal abstract uint[] GetSBlockAddr(int index);

        internal abstract uint[] GetEBlockAddr(int index);

        /// <summary>
        /// The argument is neither stored nor parsed; only AnalyzedData does that.
        /// </summary>
        protected PRMFileRenesas(byte[] parameterData) : base()
        {
        }

        protected PRMFileRenesas()
            : base()
        {
        }

        /// <summary>
        /// Holds the array last passed to AnalyzedData, and stays null until then.
        /// </summary>
        private byte[] paramData;

        /// <summary>
        /// Stores the caller's array itself, not a copy, so later changes to it show through
        /// GetByteArray. The generic-boot subclass calls this before its own parsing.
        /// </summary>
        public override void AnalyzedData(byte[] parameterData)
        {
            paramData = parameterData;
        }

        /// <summary>
        /// Reads the parsed slot directly; with the 64-slot table the generic-boot parser
        /// allocates, a sigNo of 64 or more throws IndexOutOfRangeException.
        /// </summary>
        public override string GetDeviceName(byte sigNo)
        {
            return signature[sigNo].DeviceName;
        }

        /// <summary>
        /// Every read of this property throws, so callers must not query it.
        /// </summary>
        public override bool IsCrcError
        {
            get { throw new System.Exception("The method or operation is not implemented."); }
        }

        internal override byte[] GetByteArray()
        {
            return paramData;
        }

        /// <summary>
        /// A signature slot counts as usable only when its PMEMSIZE is non-zero, so an all-zero
        /// entry gives false.
        /// </summary>
        public override bool IsCheckDeviceCanUse(byte sigNo)
        {
            if (this.Signature[sigNo].PMEMSIZE > 0) { return true; }

            return false;
        }
    }
}
