using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace GarriNix.StickGangWriter.Setup.Renesas
{
    /// <summary>Class handles generic boot setting filess.</summary>
    internal class SETFileGenericBoot : SETFileRenesas
    {
        /// <summary>
        /// Setting file version.
        /// </summary>
        private UInt16 settingFileVersion;

        /// <summary>
        /// Setting file CRC.
        /// </summary>
        private UInt32 sCrc;

        /// <summary>
        /// Device group No.
        /// </summary>
        private UInt32 pNo;

        /// <summary>
        /// Device group version.
        /// </summary>
        private UInt16 pVer;

        /// <summary>
        /// Device name.
        /// </summary>
        private string pfName;

        /// <summary>
        /// Setting file name.
        /// </summary>
        private string sfName;

        /// <summary>
        /// Communication Mode.
        /// </summary>
        private FlowType communicationMode;

        /// <summary>
        /// VST Support.
        /// </summary>
        private FunctionSupportState vst;

        /// <summary>
        /// P Area Mode.
        /// </summary>
        private GarriNix.StickGangWriter.HexFileManagement.HexFileSaveSlotNo pArea;

        /// <summary>
        /// D Area Mode.
        /// </summary>
        private GarriNix.StickGangWriter.HexFileManagement.HexFileSaveSlotNo dArea;

        /// <summary>
        /// U Area Mode.
        /// </summary>
        private GarriNix.StickGangWriter.HexFileManagement.HexFileSaveSlotNo uArea;

        /// <summary>
        /// LockB Support.
        /// </summary>
        private FunctionSupportState lockB;

        /// <summary>
        /// ID Support.
        /// </summary>
        private FunctionSupportState idFlg;

        /// <summary>
        /// VDD Supply Mode.
        /// </summary>
        private VolTageType vdd;

        /// <summary>
        /// VST Supply Mode.
        /// </summary>
        private FunctionSupportState vstf;

        /// <summary>
        /// Retry Number.
        /// </summary>
        private byte count;

        /// <summary>
        /// Stand Alone Mode.
        /// </summary>
        private StandAloneModeType sa;

        /// <summary>
        /// Pps Speed.
        /// </summary>
        private UInt32 bps;

        /// <summary>
        /// CLK Frequency.
        /// </summary>
        private UInt16 clk;

        /// <summary>
        /// Number of PLL circuits used.
        /// </summary>
        private byte mulNum;

        /// <summary>
        /// PLL multiplier.
        /// </summary>
        private byte mul1;

        /// <summary>
        /// PLL demultiplier.
        /// </summary>
        private byte mul2;

        /// <summary>
        /// Word Size.
        /// </summary>
        private UInt16 wSize;

        /// <summary>
        /// Minimum VDD.
        /// </summary>
        private byte vddMin;

        /// <summary>
        /// VST execution wait time (normal voltage application).
        /// </summary>
        private UInt32 resetTime;

        /// <summary>
        /// VST execution wait time (reverse voltage application).
        /// </summary>
        private UInt32 resetTimeT;

        /// <summary>
        /// VDD Reset execution wait time (normal voltage application).
        /// </summary>
        private UInt32 resetDelayTime;

        /// <summary>
        /// VDD Reset execution wait time (reverse voltage application).
        /// </summary>
        private UInt32 resetDelayTimeT;

        /// <summary>
        /// ID Code.
        /// </summary>
        private byte[] id;

        /// <summary>
        /// ID encoding for all erase.
        /// </summary>
        private byte[] allEraseId;

        /// <summary>
        /// Command option selection.
        /// </summary>
        private CommandOptionsType cmdOpt;

        /// <summary>
        /// ID retry function switch.
        /// </summary>
        private IDRetryType idr;

        /// <summary>
        /// Signature data.
        /// </summary>
        private SignatureRenesas signature;

        /// <summary>
        /// Parameter block.
        /// </summary>
        private uint[] parameterBlockTwm;

        /// <summary>
        /// Parameter block.
        /// </summary>
        private uint[] parameterBlockTwu;
        
        /// <summary>
        /// Block address.
        /// </summary>
        private uint[] blockAddr;

        /// <summary>
        /// Block LockBit info.
        /// </summary>
        private byte[] lockBitInfo;

        /// <summary>
        /// Address of block with LockBit information.
        /// </summary>
        private UInt32[] lockBitAddress;

        /// <summary>
        /// PARAMデータ.
        /// </summary>
        private PRMFileGenericBoot paramData;


        #region Define property
        /// <summary>
        /// Gets or sets the setting file version.
        /// </summary>
        public override UInt16 SettingFileVersion
        {
            get { return settingFileVersion; }
            set { settingFileVersion = value; }
        }

        /// <summary>
        /// Gets or sets the setting file CRC.
        /// </summary>
        public override UInt32 SCrc
        {
            get { return sCrc; }
            set { sCrc = value; }
        }

        /// <summary>
        /// Gets or sets the P group No.
        /// </summary>
        public override UInt32 PNo
        {
            get { return pNo; }
            set { pNo = value; }
        }

        /// <summary>
        /// Gets or sets the P group version.
        /// </summary>
        public override UInt16 PVer
        {
            get { return pVer; }
            set { pVer = value; }
        }

        /// <summary>
        /// Gets or sets the P group.
        /// </summary>
        public override string PfName
        {
            get { return pfName; }
            set { pfName = value; }
        }

        /// <summary>
        /// Gets or sets the setting file name.
        /// </summary>
        public override string SfName
        {
            get { return sfName; }
            set { sfName = value; }
        }

        /// <summary>
        /// Gets or sets the communication mode.
        /// </summary>
        public override FlowType Mode
        {
            get { return communicationMode; }
            set { communicationMode = value; }
        }

        /// <summary>
        /// Gets or sets VST Support.
        /// </summary>
        public override FunctionSupportState Vst
        {
            get { return vst; }
            set { vst = value; }
        }

        /// <summary>
        /// Gets or sets P Area.
        /// </summary>
        public override GarriNix.StickGangWriter.HexFileManagement.HexFileSaveSlotNo ProgramArea
        {
            get { return pArea; }
            set { pArea = value; }
        }

        /// <summary>
        /// Gets or sets D Area.
        /// </summary>
        public override GarriNix.StickGangWriter.HexFileManagement.HexFileSaveSlotNo DataArea
        {
            get { return dArea; }
            set { dArea = value; }
        }

        /// <summary>
        /// Gets or sets U Area.
        /// </summary>
        public override GarriNix.StickGangWriter.HexFileManagement.HexFileSaveSlotNo UserArea
        {
            get { return uArea; }
            set { uArea = value; }
        }

        /// <summary>
        ///  Gets or sets LockBit Support.
        /// </summary>
        public override FunctionSupportState LockBit
        {
            get { return lockB; }
            set { lockB = value; }
        }

        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        public override FunctionSupportState IDFlg
        {
            get { return idFlg; }
            set { idFlg = value; }
        }

        /// <summary>
        /// Gets or sets VDD Supply Mode.
        /// </summary>
        public override VolTageType Vdd
        {
            get { return vdd; }
            set { vdd = value; }
        }

        /// <summary>
        /// Gets or sets VST Supply Mode.
        /// </summary>
        public override FunctionSupportState Vstf
        {
            get { return vstf; }
            set { vstf = value; }
        }

        /// <summary>
        /// Gets or sets Retry Number.
        /// </summary>
        public override byte Count
        {
            get { return count; }
            set { count = value; }
        }

        /// <summary>
        /// Gets or sets Stand Alone Mode.
        /// </summary>
        public override StandAloneModeType Standalone
        {
            get { return sa; }
            set { sa = value; }
        }

        /// <summary>
        /// Gets or sets Pps Speed.
        /// </summary>
        public override UInt32 Baudrate
        {
            get { return bps; }
            set { bps = value; }
        }

        /// <summary>
        /// Gets or sets CLK Frequency.
        /// </summary>
        public override UInt16 Clk
        {
            get { return clk; }
            set { clk = value; }
        }

        /// <summary>
        /// Gets or sets the number of PLL circuits used.
        /// </summary>
        public override byte MulNum
        {
            get { return mulNum; }
            set { mulNum = value; }
        }

        /// <summary>
        /// Gets or sets the PLL multiplier.
        /// </summary>
        public override byte Mul1
        {
            get { return mul1; }
            set { mul1 = value; }
        }

        /// <summary>
        /// Gets or sets the PLL demultiplier.
        /// </summary>
        public override byte Mul2
        {
            get { return mul2; }
            set { mul2 = value; }
        }

        /// <summary>
        /// Gets or sets Word Size.
        /// </summary>
        public override UInt16 WSize
        {
            get { return wSize; }
            set { wSize = value; }
        }

        /// <summary>
        /// Gets or sets Minimum VDD.
        /// </summary>
        public byte VddMin
        {
            get { return vddMin; }
            set { vddMin = value; }
        }

        /// <summary>
        /// Gets or sets VST execution wait time (normal voltage application).
        /// </summary>
        public override UInt32 RTime
        {
            get { return resetTime; }
            set { resetTime = value; }
        }

        /// <summary>
        /// Gets or sets VST execution wait time (reverse voltage application).
        /// </summary>
        public override UInt32 RTimeT
        {
            get { return resetTimeT; }
            set { resetTimeT = value; }
        }

        /// <summary>
        /// Gets or sets VDD Reset execution wait time (normal voltage application).
        /// </summary>
        public override UInt32 RdTime
        {
            get { return resetDelayTime; }
            set { resetDelayTime = value; }
        }

        /// <summary>
        /// Gets or sets VDD Reset execution wait time (reverse voltage application).
        /// </summary>
        public override UInt32 RdTimeT
        {
            get { return resetDelayTimeT; }
            set { resetDelayTimeT = value; }
        }

        /// <summary>
        /// Gets or sets the ID Code.
        /// </summary>
        public override byte[] Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Gets or sets the ID encoding for all erase.
        /// </summary>
        protected override byte[] AllEraseId
        {
            get { return allEraseId; }
            set { allEraseId = value; }
        }

        /// <summary>
        /// Gets or sets the Command option selection.
        /// </summary>
        public CommandOptionsType Co
        {
            get { return cmdOpt; }
            set { cmdOpt = value; }
        }

        /// <summary>
        /// Gets or sets the ID retry function switch.
        /// </summary>
        public IDRetryType IDr
        {
            get { return idr; }
            set { idr = value; }
        }

        /// <summary>
        /// Gets or sets the device name.
        /// </summary>
        public override string DeviceName
        {
            get { return signature.DeviceName; }
            set { signature.DeviceName = value; }
        }

        /// <summary>
        /// Gets or sets the Program memory size.
        /// </summary>
        public override UInt32 ProgramMemorySize
        {
            get { return signature.PMEMSIZE; }
            set { signature.PMEMSIZE = value; }
        }

        /// <summary>
        /// Gets or sets the address at the beginning of the program memory.
        /// </summary>
        public override UInt32 ProgramStartAddress
        {
            get { return signature.PSADD; }
            set { signature.PSADD = value; }
        }

        /// <summary>
        /// Gets or sets the program memory end address.
        /// </summary>
        public override UInt32 ProgramEndAddress
        {
            get { return signature.PEADD; }
            set { signature.PEADD = value; }
        }

        /// <summary>
        /// Gets or sets the program memory checksum value.
        /// </summary>
        public override UInt32 ProgramCheckSumRev
        {
            get { return signature.PSUM; }
            set { signature.PSUM = value; }
        }

        /// <summary>
        /// Gets or sets the data memory size.
        /// </summary>
        public override UInt32 DataMemorySize
        {
            get { return signature.DMEMSIZE; }
            set { signature.DMEMSIZE = value; }
        }

        /// <summary>
        /// Gets or sets the address at the beginning of the data memory.
        /// </summary>
        public override UInt32 DataStartAddress
        {
            get { return signature.DSADD; }
            set { signature.DSADD = value; }
        }

        /// <summary>
        /// Gets or sets the data memory examination address.
        /// </summary>
        public override UInt32 DataEndAddress
        {
            get { return signature.DEADD; }
            set { signature.DEADD = value; }
        }

        /// <summary>
        /// Gets or sets the data memory checksum value.
        /// </summary>
        public override UInt32 DataCheckSumRev
        {
            get { return signature.DSUM; }
            set { signature.DSUM = value; }
        }

        /// <summary>
        /// Gets or sets the security ID setting.
        /// </summary>
        public override UInt32 IdAddress
        {
            get { return signature.IDADD; }
            set { signature.IDADD = value; }
        }

        /// <summary>
        /// Gets or sets the signature No.
        /// </summary>
        public override byte SigNo
        {
            get { return signature.SigNo; }
            set { signature.SigNo = value; }
        }

        /// <summary>
        ///  Gets or sets the program memory start block number.
        /// </summary>
        public byte PSB
        {
            get { return signature.PSB; }
            set { signature.PSB = value; }
        }

        /// <summary>
        ///  Gets or sets the program memory end block number.
        /// </summary>
        public byte PEB
        {
            get { return signature.PEB; }
            set { signature.PEB = value; }
        }

        /// <summary>
        /// Gets or sets the data memory start block number.
        /// </summary>
        public byte DSB
        {
            get { return signature.DSB; }
            set { signature.DSB = value; }
        }

        /// <summary>
        /// Gets or sets the data memory end block number.
        /// </summary>
        public byte DEB
        {
            get { return signature.DEB; }
            set { signature.DEB = value; }
        }

        /// <summary>
        /// Gets or sets the user memory start block number.
        /// </summary>
        public byte USB
        {
            get { return signature.USB; }
            set { signature.USB = value; }
        }

        /// <summary>
        /// Gets or sets the user memory end block number.
        /// </summary>
        public byte UEB
        {
            get { return signature.UEB; }
            set { signature.UEB = value; }
        }

        /// <summary>
        /// Gets or sets the operating mode.
        /// </summary>
        public OperationAreaType MOD
        {
            get { return signature.MOD; }
            set { signature.MOD = value; }
        }

        /// <summary>
        /// Gets or sets the user memory size.
        /// </summary>
        public override UInt32 UserMemorySize
        {
            get { return signature.UMEMSIZE; }
            set { signature.UMEMSIZE = value; }
        }

        /// <summary>
        /// Gets or sets the address at the beginning of the user memory.
        /// </summary>
        public override UInt32 UserStartAddress
        {
            get { return signature.USADD; }
            set { signature.USADD = value; }
        }

        /// <summary>
        /// Gets or sets the user memory examination address.
        /// </summary>
        public override UInt32 UserEndAddress
        {
            get { return signature.UEADD; }
            set { signature.UEADD = value; }
        }

        /// <summary>
        /// Gets or sets the device and device code.
        /// </summary>
        public UInt32 DeviceCode
        {
            get { return signature.DevCode; }
            set { signature.DevCode = value; }
        }

        /// <summary>
        /// Erase/write
        /// Gets or sets the execution wait time of memory.
        /// </summary>
        public override UInt32[] ParameterBlockTwm
        {
            get { return parameterBlockTwm; }
        }

        /// <summary>
        ///  Erase/write
        /// Gets or sets the execution wait time by unit block.
        /// </summary>
        public override UInt32[] ParameterBlockTwu
        {
            get { return parameterBlockTwu; }
        }

        /// <summary>
        /// Gets or sets the address of the block in which the user memory is divided.
        /// </summary>
        public uint[] BlockAddr
        {
            get { return blockAddr; }
            set { blockAddr = value; }
        }

        /// <summary>
        /// Gets or sets the block LockBit information in the user memory.
        /// </summary>
        public byte[] LockBitInfo
        {
            get { return lockBitInfo; }
            set { lockBitInfo = value; }
        }

        /// <summary>
        /// Gets or sets the address of the block with block LockBit information in the user memory.
        /// </summary>
        public UInt32[] LockBitAddress
        {
            get { return lockBitAddress; }
            set { lockBitAddress = value; }
        }
        #endregion

        /// <summary>
        /// フィールドポインタ定義
        /// </summary>
        #region フィールドポインタ定義
        /// <summary>1ブロック検査時のWD</summary>
        private static readonly int INDEX_BLOCK_ADDRESS = 512;

        /// <summary>検査ブロック数</summary>
        private static readonly int NUMBER_OF_BLOCK_ADDRESS = 256;

        /// <summary>ブロックセキュリティ情</summary>
        private static readonly int INDEX_LOCKBIT_INFO = 1536;

        /// <summary>検査ブロック数</summary>
        private static readonly int NUMBER_OF_LOCKBIT_INFO = 256;

        /// <summary>ブロックセキュリティアドレス</summary>
        private static readonly int INDEX_LOCKBIT_INFO_ADDRESS = 2048;

        /// <summary>検査ブロック数</summary>
        private static readonly int NUMBER_OF_LOCKBIT_INFO_ADDRESS = 256;
        #endregion

        #region フィールドサイズ定義
        /// <summary>ID LENGTH</summary>
        public static readonly int GB_ID_LENGTH = 16;

        /// <summary>ID DISP LENGTH</summary>
        public static readonly int GB_ID_DISP_LENGTH = 8;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="SETFileGenericBoot"/> class.
        /// </summary>
        private SETFileGenericBoot()
        {
            // The array lengths fix the sizes copied into and out of the image. id holds
            // GB_ID_LENGTH (16) bytes, and the three block tables hold 256 entries each.
            id = new byte[GB_ID_LENGTH];
            allEraseId = new byte[ALLEID_LENGTH];
            signature = new SignatureRenesas();
            parameterBlockTwm = new uint[PARAMETERBLOCK_TWM_COUNT];
            parameterBlockTwu = new uint[PARAMETERBLOCK_TWU_COUNT];
            blockAddr = new uint[NUMBER_OF_BLOCK_ADDRESS]; //initialized by 0
            lockBitInfo = new byte[NUMBER_OF_LOCKBIT_INFO]; //initialized by 0
            lockBitAddress = new UInt32[NUMBER_OF_LOCKBIT_INFO_ADDRESS]; //initialized by 0
            // scMode starts set. Only AnalyzedData, from the file byte, and AnalyzedDataFromParam,
            // which clears it, change it.
            scMode = true;
        }

        /// <summary>
        /// PARAMファイルとセッティングファイルから構成します
        /// </summary>
        /// <param name="paramData"> PARAMデータ</param>
        /// <param name="settingData">設定データ</param>
        internal SETFileGenericBoot(PRMFileGenericBoot paramData, byte[] settingData)
            : this()
        {
            this.paramData = paramData;

            // paramData is assigned first because the analysis steps read group data, support
            // flags and wait tables from it.
            this.AnalyzedData(settingData);
        }

        /// <summary>
        /// PARAMファイルからデフォルト構成します
        /// </summary>
        /// <param name="paramData">PARAMデータ</param>
        /// <param name="settingName">設定ファイル名</param>
        internal SETFileGenericBoot(PRMFile paramData, string settingName)
            : this()
        {
            AnalyzedDataFromParam(paramData, settingName);
        }

        #region Method Section
        /// <summary>
        /// Get communication mode as string
        /// </summary>
        /// <returns>String of the following format</returns>
        /// <remarks>
        /// Ex.
        /// "GB_UART"
        /// </remarks>
        public override string GetModeString()
        {
            return Enum.GetName(typeof(FlowType), communicationMode);
        }

        /// <summary>
        /// Get clock frequency string
        /// </summary>
        /// <returns>String of the following format</returns>
        /// <remarks>
        /// Ex.
        /// "3,000,000 Hz * (32 , 2)"
        /// </remarks>
        public override string GetSupplyOscillatorString()
        {
            StringBuilder sb = new StringBuilder();
            // Clk is stored in units of 10 kHz, so multiplying by 10000 gives Hz. For example, 300
            // becomes 3,000,000. The largest UInt16 value gives 655,350,000, which still fits in
            // an int.
            int val = this.Clk * 10000;
            sb.Append(val.ToString("#,##0"));
            sb.AppendFormat(" Hz * ( {0} , {1} )", (uint)this.mul1, (uint)this.mul2);
            return sb.ToString();
        }

        /// <summary>
        /// Get the string of memory OS
        /// </summary>
        /// <returns>String of the following format</returns>
        /// <remarks>
        /// Ex.
        /// "-", "P (0x00000000 - 0x0000FFFF)", など
        /// string of range part is (address WD - address val).
        /// </remarks>
        public override string GetOperationModeString()
        {
            // In Chip mode only the enum name is returned and no address range is added.
            if (this.MOD == OperationAreaType.Chip)
            {
                return Enum.GetName(typeof(OperationAreaType), this.MOD);
            }

            StringBuilder sb = new StringBuilder();
            sb.Append(Enum.GetName(typeof(OperationAreaType), this.MOD));
            string tempStr;
            string tempAddressStr;
            string startAddressStr;
            string endAddressStr;
            tempStr = this.ProgramStartAddress.ToString("X8");
            // A space is inserted before the last four hex digits. For example, 0x0000FFFF is
            // shown as "0000 FFFF".
            tempAddressStr = tempStr.Insert(tempStr.Length - 4, " ");
            startAddressStr = tempAddressStr;
            tempStr = this.ProgramEndAddress.ToString("X8");
            tempAddressStr = tempStr.Insert(tempStr.Length - 4, " ");
            endAddressStr = tempAddressStr;
            sb.AppendFormat(" {0} - {1}", startAddressStr, endAddressStr);
            return sb.ToString();
        }

        /// <summary>
        /// Get communication rate string
        /// </summary>
        /// <returns>String of the following format</returns>
        /// <remarks>
        /// Ex.
        /// "115,200 bps"
        /// Comma separate printed
        /// </remarks>
        public override string GetCommunicationSpeed()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(this.bps.ToString("#,##0"));
            sb.Append(" bps");
            return sb.ToString();
        }

        /// <summary>
        /// Get the hex file number string used for the program flash
        /// </summary>
        /// <returns>String of the following format</returns>
        /// <remarks>
        /// Ex.
        /// "-", "Hex File 1", etc.
        /// The displayed number value '1' is the number in the alphanumeric string, which is the c# enumeration type value index + 1.
        /// length of string of range part is the maximum index of c# enumeration type.
        /// </remarks>
        public override string GetProgramFlashUseHexFileSlotString()
        {
            StringBuilder sb = new StringBuilder();
            if (this.pArea == GarriNix.StickGangWriter.HexFileManagement.HexFileSaveSlotNo.None)
            {
                sb.Append("-");
            }
            else
            {
                // The enum value is shown plus one. An underlying value of 0 is displayed as "Hex
                // File 1".
                int slotNumber = (byte)this.pArea + 1;
                sb.Append("Hex File " + slotNumber.ToString());
            }

            return sb.ToString();
        }

        /// <summary>
        /// Get the hex file number string used for the data flash
        /// </summary>
        /// <returns>String of the following format</returns>
        /// <remarks>
        /// Ex.
        /// "-", "Hex File 1", etc.
        /// The displayed number value '1' is the number in the alphanumeric string, which is the c# enumeration type value index + 1.
        /// length of string of range part is the maximum index of c# enumeration type.
        /// </remarks>
        public override string GetDataFlashUseHexFileSlotString()
        {
            StringBuilder sb = new StringBuilder();
            if (this.dArea == GarriNix.StickGangWriter.HexFileManagement.HexFileSaveSlotNo.None)
            {
                sb.Append("-");
            }
            else
            {
                int slotNumber = (byte)this.dArea + 1;
                sb.Append("Hex File " + slotNumber.ToString());
            }

            return sb.ToString();
        }

        /// <summary>
        /// Get the hex file number string used for the user flash
        /// </summary>
        /// <returns>String of the following format</returns>
        /// <remarks>
        /// Ex.
        /// "-", "Hex File 1", etc.
        /// The displayed number value '1' is the number in the alphanumeric string, which is the c# enumeration type value index + 1.
        /// length of string of range part is the maximum index of c# enumeration type.
        /// </remarks>
        public override string GetUserFlashUseHexFileSlotString()
        {
            StringBuilder sb = new StringBuilder();
            if (this.uArea == GarriNix.StickGangWriter.HexFileManagement.HexFileSaveSlotNo.None)
            {
                sb.Append("-");
            }
            else
            {
                int slotNumber = (byte)this.uArea + 1;
                sb.Append("Hex File " + slotNumber.ToString());
            }

            return sb.ToString();
        }

        /// <summary>
        /// Get whether device reading is possible
        /// </summary>
        /// <returns>If the value is true, device reading is possible, false if the value is false</returns>
        public override bool IsReadableDevice()
        {
            // Reading is allowed unless ID support is NotSupport. Verify, blank check, program and
            // checksum use the same test, so they are enabled and disabled together.
            if (this.idFlg == FunctionSupportState.NotSupport)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets whether to output a log
        /// </summary>
        /// <returns>Outputs a log if the value is true and does not output it if the value is false</returns>
        public override bool IsLog()
        {
            // A log is written only when retries are configured and the stand-alone mode is not
            // EPV.
            if (this.Count > 0 && this.Standalone != StandAloneModeType.EPV)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Get whether device check is possible
        /// </summary>
        /// <returns>If the value is true, the device can be verified, false if the value is false</returns>
        public override bool IsVerifiableDevice()
        {
            if (this.idFlg == FunctionSupportState.NotSupport)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Get whether the device security can be set
        /// </summary>
        /// <returns>true if the device can be protected, false otherwise</returns>
        public override bool IsSecurableDevice()
        {
            // Security follows LockBit support, the same test used by IsLockBitDevice.
            if (this.LockBit == FunctionSupportState.NotSupport)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Get whether signature processing is possible
        /// </summary>
        /// <returns>true if signature can be processed, false if not</returns>
        public override bool IsSignatureDevice()
        {
            //本機能ではシグネチャ処理は行われないのでFalseを返す
            return false;
        }

        /// <summary>
        /// Get whether LockBit processing can be performed
        /// </summary>
        /// <returns>If the value is true, LockBit processing can be performed, false if it does not</returns>
        public override bool IsLockBitDevice()
        {
            if (this.LockBit == FunctionSupportState.NotSupport)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets whether to perform a blank check
        /// </summary>
        /// <returns>Perform a blank check if the value is true. If false, do not perform.</returns>
        public override bool IsBlankDevice()
        {
            if (this.idFlg == FunctionSupportState.NotSupport)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Get whether program processing is possible
        /// </summary>
        /// <returns>true if the program can be processed, false otherwise</returns>
        public override bool IsProgramDevice()
        {
            if (this.idFlg == FunctionSupportState.NotSupport)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets whether to perform checksums
        /// </summary>
        /// <returns>I will check sum if it is true. I will not check if false.</returns>
        public override bool IsCheckSumDevice()
        {
            if (this.idFlg == FunctionSupportState.NotSupport)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Get whether the device specifies authentication
        /// </summary>
        /// <returns>true with ID authentication, false without ID authentication</returns>
        public bool IsIDFlg()
        {
            if (this.idFlg == FunctionSupportState.NotSupport)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Get stand alone mode
        /// </summary>
        /// <returns>StandAloneModeType value</returns>
        public override StandAloneModeType GetStandAloneMode()
        {
            return this.Standalone;
        }

        /// <summary>
        /// Get signature
        /// </summary>
        /// <returns>SignatureRenesas object</returns>
        public override SignatureRenesas GetSigneture()
        {
            return this.signature;
        }

        /// <summary>
        /// Analyzes the specified setting file data
        /// </summary>
        /// <param name="settingData">Setting file data</param>
        public override void AnalyzedData(byte[] settingData)
        {
            // A null input returns without parsing, leaving the constructor defaults: zeroed
            // arrays and scMode set.
            if (settingData == null)
            {
                return;
            }

            // Signature parsing runs before the other steps. Its property setters write straight
            // into the signature object that the later steps and the Get methods read from.
            this.analyzeSettingFileInformation(settingData);
            this.analyzeSignature(settingData);
            this.analyzeCommunicationMode(settingData);
            this.analyzeGrobalParameter(settingData);
            this.analyzeParameterBlockTable(settingData);
            this.analyzeBlockAddr(settingData);
            this.analyzeLockBit(settingData);
            this.analyzeLockBitAddress(settingData);

            // The SC mode flag counts as set only when the byte equals exactly 0x01. The 32 SC
            // bytes sit at offset 0x3E01, and ToByteArray writes them back to the same offset, so
            // both offsets must change together.
            this.scMode = 0x01 == settingData[SC_MODE_INDEX];
            byte[] tempData = new byte[32];
            // This throws if settingData is shorter than 0x3E01 + 32 bytes. The exception is not
            // wrapped, because this call is outside any try block.
            Array.Copy(settingData, 0x3E01, tempData, 0, tempData.Length);
            this.SetScByte(tempData);
        }

        /// <summary>
        /// Analyzes the specified PARAM and setting file information
        /// </summary>
        /// <param name="paramData">PARAM data</param>
        /// <param name="settingName">Setup file name</param>
        public override void AnalyzedDataFromParam(PRMFile paramData, string settingName)
        {
            // The as cast yields null for any other PRMFile type. The following calls would then
            // fail, and those failures surface as ArgumentException.
            this.paramData = paramData as PRMFileGenericBoot;

            this.setSettingFileInformationFromParam(settingName);
            // The signature must be set first. setCommunicationModeFromParam reads DataMemorySize
            // and UserMemorySize from it to decide the data and user areas.
            this.setSignatureFromParam();
            this.setCommunicationModeFromParam();
            this.setGrobalParameterFromParam();
            this.setParameterBlockTableFromParam();
            this.setBlockAddrFromParam();

            // Settings built from defaults clear scMode, whereas the parameterless constructor
            // starts with it set.
            this.scMode = false;
        }

        /// <summary>
        /// Convert to byte array
        /// </summary>
        /// <returns>byte Sequences</returns>
        public override byte[] ToByteArray()
        {
            // receive buffer
            byte[] ret = new byte[SETTINGFILE_BINARY_SIZE];

            // Multi-byte fields are stored little-endian, low byte first. For example, 0x1234
            // becomes 34 12.
            ret[INDEX_SFVer] = (byte)settingFileVersion;
            ret[INDEX_SFVer + 1] = (byte)(settingFileVersion >> 8);
            ret[INDEX_SCRC] = (byte)sCrc;
            ret[INDEX_SCRC + 1] = (byte)(sCrc >> 8);
            ret[INDEX_SCRC + 2] = (byte)(sCrc >> 16);
            ret[INDEX_SCRC + 3] = (byte)(sCrc >> 24);
            ret[INDEX_PNO] = (byte)pNo;
            ret[INDEX_PNO + 1] = (byte)(pNo >> 8);
            ret[INDEX_PNO + 2] = (byte)(pNo >> 16);
            ret[INDEX_PNO + 3] = (byte)(pNo >> 24);
            ret[INDEX_PVER] = (byte)pVer;
            ret[INDEX_PVER + 1] = (byte)(pVer >> 8);
            // No length check is made against the field size. The bytes land at INDEX_PFNAME, and
            // unused field bytes remain zero.
            byte[] bAry = Encoding.ASCII.GetBytes(pfName);
            Buffer.BlockCopy(bAry, 0, ret, INDEX_PFNAME, bAry.Length);
            // The setting name is stored as Shift_JIS, while the device group name above uses
            // ASCII. No terminator is written; the rest of the field stays zero from the fresh
            // buffer.
            System.Text.Encoding enc = System.Text.Encoding.GetEncoding("Shift_JIS");
            bAry = enc.GetBytes(sfName);
            Buffer.BlockCopy(bAry, 0, ret, INDEX_SFNAME, bAry.Length);
            ret[INDEX_MODE] = (byte)Mode;
            ret[INDEX_VST] = (byte)vst;
            ret[INDEX_PAREA] = (byte)pArea;
            ret[INDEX_DAREA] = (byte)dArea;
            ret[INDEX_UAREA] = (byte)uArea;
            ret[INDEX_LOCKB] = (byte)lockB;
            ret[INDEX_ID_FLG] = (byte)idFlg;
            ret[INDEX_VDD] = (byte)vdd;
            ret[INDEX_VSTF] = (byte)vstf;
            ret[INDEX_COUNT] = count;
            ret[INDEX_SA] = (byte)sa;
            ret[INDEX_BPS] = (byte)bps;
            ret[INDEX_BPS + 1] = (byte)(bps >> 8);
            ret[INDEX_BPS + 2] = (byte)(bps >> 16);
            ret[INDEX_BPS + 3] = (byte)(bps >> 24);
            ret[INDEX_CLK] = (byte)clk;
            ret[INDEX_CLK + 1] = (byte)(clk >> 8);
            ret[INDEX_MULNUM] = mulNum;
            ret[INDEX_MUL1] = mul1;
            ret[INDEX_MUL2] = mul2;
            ret[INDEX_WSIZE] = (byte)wSize;
            ret[INDEX_WSIZE + 1] = (byte)(wSize >> 8);
            ret[INDEX_VDDMIN] = vddMin;
            ret[INDEX_RTIME] = (byte)RTime;
            ret[INDEX_RTIME + 1] = (byte)(RTime >> 8);
            ret[INDEX_RTIME + 2] = (byte)(RTime >> 16);
            ret[INDEX_RTIME + 3] = (byte)(RTime >> 24);
            ret[INDEX_RTIMET] = (byte)RTimeT;
            ret[INDEX_RTIMET + 1] = (byte)(RTimeT >> 8);
            ret[INDEX_RTIMET + 2] = (byte)(RTimeT >> 16);
            ret[INDEX_RTIMET + 3] = (byte)(RTimeT >> 24);
            ret[INDEX_RDTIME] = (byte)RdTime;
            ret[INDEX_RDTIME + 1] = (byte)(RdTime >> 8);
            ret[INDEX_RDTIME + 2] = (byte)(RdTime >> 16);
            ret[INDEX_RDTIME + 3] = (byte)(RdTime >> 24);
            ret[INDEX_RDTIMET] = (byte)RdTimeT;
            ret[INDEX_RDTIMET + 1] = (byte)(RdTimeT >> 8);
            ret[INDEX_RDTIMET + 2] = (byte)(RdTimeT >> 16);
            ret[INDEX_RDTIMET + 3] = (byte)(RdTimeT >> 24);
            Array.Copy(id, 0, ret, INDEX_ID, id.Length);
            Array.Copy(AllEraseId, 0, ret, INDEX_ALL_ERASE_ID, allEraseId.Length);
            ret[INDEX_CO] = (byte)cmdOpt;
            ret[INDEX_IDR] = (byte)idr;
            
            // The device name is written as ASCII with no terminator. The remaining bytes stay
            // zero from the new buffer, which is what analyzeSignature looks for when finding the
            // length.
            System.Text.Encoding.ASCII.GetBytes(signature.DeviceName, 0, signature.DeviceName.Length, ret, INDEX_DeviceName);
            // BitConverter uses the machine byte order. On little-endian Windows hosts this
            // matches the manual shifts used above.
            Array.Copy(BitConverter.GetBytes(signature.PMEMSIZE), 0, ret, INDEX_PMEMSIZE, sizeof(uint));
            Array.Copy(BitConverter.GetBytes(signature.PSADD), 0, ret, INDEX_PSADD, sizeof(uint));
            Array.Copy(BitConverter.GetBytes(signature.PEADD), 0, ret, INDEX_PEADD, sizeof(uint));
            Array.Copy(BitConverter.GetBytes(signature.PSUM), 0, ret, INDEX_PSUM, sizeof(uint));

            Array.Copy(BitConverter.GetBytes(signature.DMEMSIZE), 0, ret, INDEX_DMEMSIZE, sizeof(uint));
            Array.Copy(BitConverter.GetBytes(signature.DSADD), 0, ret, INDEX_DSADD, sizeof(uint));
            Array.Copy(BitConverter.GetBytes(signature.DEADD), 0, ret, INDEX_DEADD, sizeof(uint));
            Array.Copy(BitConverter.GetBytes(signature.DSUM), 0, ret, INDEX_DSUM, sizeof(uint));

            Array.Copy(BitConverter.GetBytes(signature.IDADD), 0, ret, INDEX_IDADD, sizeof(uint));

            ret[INDEX_SIGNO] = signature.SigNo;
            ret[INDEX_PSB] = signature.PSB;
            ret[INDEX_PEB] = signature.PEB;
            ret[INDEX_DSB] = signature.DSB;
            ret[INDEX_DEB] = signature.DEB;
            ret[INDEX_USB] = signature.USB;
            ret[INDEX_UEB] = signature.UEB;
            ret[INDEX_MOD] = (byte)signature.MOD;

            Array.Copy(BitConverter.GetBytes(signature.UMEMSIZE), 0, ret, INDEX_UMEMSIZE, sizeof(uint));
            Array.Copy(BitConverter.GetBytes(signature.USADD), 0, ret, INDEX_USADD, sizeof(uint));
            Array.Copy(BitConverter.GetBytes(signature.UEADD), 0, ret, INDEX_UEADD, sizeof(uint));

            Array.Copy(BitConverter.GetBytes(signature.DevCode), 0, ret, INDEX_DEVCODE, sizeof(uint));


            // A single Sg2Time instance is refilled for every entry. Each result is copied out as
            // 4 bytes before the next call overwrites it.
            Sg2Time sg2Time = new Sg2Time();

            for (int i = 0; i < parameterBlockTwm.Length; i++)
            {
                // Twm values are scaled by 1000 before conversion, while Twu values are passed
                // unscaled, so the two tables hold different units. The uint product wraps in an
                // unchecked context once the value exceeds 4,294,967.
                Sg2Time.GetSg2TimeValue(parameterBlockTwm[i] * 1000u, sg2Time);
                Array.Copy(Sg2Time.ToByteArray(sg2Time), 0, ret, INDEX_TWM + (i * sizeof(uint)), sizeof(uint));
            }

            for (int i = 0; i < parameterBlockTwu.Length; i++)
            {
                Sg2Time.GetSg2TimeValue(parameterBlockTwu[i], sg2Time);
                Array.Copy(Sg2Time.ToByteArray(sg2Time), 0, ret, INDEX_TWU + (i * sizeof(uint)), sizeof(uint));
            }

            // The block address table is written from the PARAM data for the signature's BATN, not
            // from the blockAddr field. Edits to BlockAddr therefore never reach the image.
            // paramData must be set here, and the returned array needs at least
            // NUMBER_OF_BLOCK_ADDRESS (256) entries.
            uint[] TableAddress = paramData.GetEBlockAddr(signature.BATN);
            byte[] conv;
            for (int i = 0; i < NUMBER_OF_BLOCK_ADDRESS; i++)
            {
                // Each address takes 4 bytes, so 256 entries fill offsets 512 to 1535 of the
                // image.
                conv = BitConverter.GetBytes(TableAddress[i]);
                ret[INDEX_BLOCK_ADDRESS + (i * 4)] = conv[0];
                ret[INDEX_BLOCK_ADDRESS + (i * 4) + 1] = conv[1];
                ret[INDEX_BLOCK_ADDRESS + (i * 4) + 2] = conv[2];
                ret[INDEX_BLOCK_ADDRESS + (i * 4) + 3] = conv[3];
            }

            Array.Copy(lockBitInfo, 0, ret, INDEX_LOCKBIT_INFO, NUMBER_OF_LOCKBIT_INFO);

            // The 256 lock bit addresses take 4 bytes each, filling offsets 2048 to 3071. The 256
            // lock bit info bytes before them occupy 1536 to 1791.
            for (int i = 0; i < NUMBER_OF_LOCKBIT_INFO_ADDRESS; i++)
            {
                conv = BitConverter.GetBytes(lockBitAddress[i]);
                ret[INDEX_LOCKBIT_INFO_ADDRESS + (i * 4)] = conv[0];
                ret[INDEX_LOCKBIT_INFO_ADDRESS + (i * 4) + 1] = conv[1];
                ret[INDEX_LOCKBIT_INFO_ADDRESS + (i * 4) + 2] = conv[2];
                ret[INDEX_LOCKBIT_INFO_ADDRESS + (i * 4) + 3] = conv[3];
            }

            // CRC calculations and WD
            this.SCrc = CrcCalculation.CalculateFileCrc(ret);
            ret[INDEX_SCRC] = (byte)this.SCrc;
            ret[INDEX_SCRC + 1] = (byte)(this.SCrc >> 8);
            ret[INDEX_SCRC + 2] = (byte)(this.SCrc >> 16);
            ret[INDEX_SCRC + 3] = (byte)(this.SCrc >> 24);

            if (scMode)
            {
                ret[SC_MODE_INDEX] = 0x01;
            }
            else
            {
                ret[SC_MODE_INDEX] = 0x00;
            }
            Array.Copy(this.GetScByte(), 0, ret, 0x3E01, 32);

            return ret;
        }

        /// <summary>
        /// Setting file information (P No, setting file name, etc.) is analyzed based on the byte stream of the setting file
        /// </summary>
        /// <param name="settingData">Setting file data</param>
        private void analyzeSettingFileInformation(byte[] settingData)
        {
            try
            {
                this.settingFileVersion = BitConverter.ToUInt16(settingData, INDEX_SFVer);
                this.sCrc = BitConverter.ToUInt32(settingData, INDEX_SCRC);
                // Device group number, version and name come from paramData, not from the file
                // bytes. paramData must be assigned before AnalyzedData runs, which is why the
                // constructor sets it first.
                this.pNo = this.paramData.PNo;
                this.pVer = this.paramData.PVer;
                this.pfName = this.paramData.PFName;

                List<byte> tempData = new List<byte>();
                int index;
                // The name ends at the first zero byte or after SFNAME_LENGTH bytes, whichever
                // comes first. It is decoded as Shift_JIS, matching the encoding used in
                // ToByteArray.
                for (index = 0; index < SFNAME_LENGTH; index++)
                {
                    if (settingData[INDEX_SFNAME + index] == (int)0)
                    {
                        break;
                    }

                    tempData.Add(settingData[INDEX_SFNAME + index]);
                }

                System.Text.Encoding enc = System.Text.Encoding.GetEncoding("Shift_JIS");
                this.sfName = enc.GetString(tempData.ToArray());
            }
            catch (Exception ex)
            {
                // Only a plain Exception or SystemException is rethrown unchanged. Every other
                // type, including index and argument errors from short input, is wrapped in an
                // ArgumentException for "settingData". The same rule is repeated in each parse and
                // set helper below.
                if (ex.GetType() == typeof(Exception) || ex.GetType() == typeof(System.SystemException))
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
        /// Based on the byte stream of the setup file, analyze the communication mode
        /// </summary>
        /// <param name="paramData">Setting file data</param>
        private void analyzeCommunicationMode(byte[] paramData)
        {
            try
            {
                this.communicationMode = (FlowType)paramData[INDEX_MODE];
                this.vst = (FunctionSupportState)paramData[INDEX_VST];
                this.pArea = (GarriNix.StickGangWriter.HexFileManagement.HexFileSaveSlotNo)paramData[INDEX_PAREA];
                this.dArea = (GarriNix.StickGangWriter.HexFileManagement.HexFileSaveSlotNo)paramData[INDEX_DAREA];
                this.uArea = (GarriNix.StickGangWriter.HexFileManagement.HexFileSaveSlotNo)paramData[INDEX_UAREA];
                // LockB and ID support always come from the PARAM data, even when a setting file
                // is read. The capability checks therefore follow the device parameters.
                this.lockB = this.paramData.LockB;
                this.idFlg = this.paramData.ID;
            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(Exception) || ex.GetType() == typeof(System.SystemException))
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
        /// Based on the byte sequence of the setting file, analyze the grobal parameter
        /// </summary>
        /// <param name="paramData">Setting file data</param>
        private void analyzeGrobalParameter(byte[] paramData)
        {
            try
            {
                this.vdd = (VolTageType)paramData[INDEX_VDD];
                this.vstf = (FunctionSupportState)paramData[INDEX_VSTF];
                this.count = paramData[INDEX_COUNT];
                this.sa = (StandAloneModeType)paramData[INDEX_SA];
                this.bps = BitConverter.ToUInt32(paramData, INDEX_BPS);
                this.clk = BitConverter.ToUInt16(paramData, INDEX_CLK);
                this.mulNum = paramData[INDEX_MULNUM];
                this.mul1 = paramData[INDEX_MUL1];
                this.mul2 = paramData[INDEX_MUL2];
                this.wSize = BitConverter.ToUInt16(paramData, INDEX_WSIZE);
                this.vddMin = paramData[INDEX_VDDMIN];
                this.resetTime = BitConverter.ToUInt32(paramData, INDEX_RTIME);
                this.resetTimeT = BitConverter.ToUInt32(paramData, INDEX_RTIMET);
                this.resetDelayTime = BitConverter.ToUInt32(paramData, INDEX_RDTIME);
                this.resetDelayTimeT = BitConverter.ToUInt32(paramData, INDEX_RDTIMET);
                Array.Copy(paramData, INDEX_ID, this.id, 0, this.id.Length);
                Array.Copy(paramData, INDEX_ALL_ERASE_ID, this.allEraseId, 0, this.allEraseId.Length);
                this.cmdOpt = (CommandOptionsType)paramData[INDEX_CO];
                this.idr = (IDRetryType)paramData[INDEX_IDR];
            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(Exception) || ex.GetType() == typeof(System.SystemException))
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
        /// Based on the byte sequence of the setting file, analyze the signature
        /// </summary>
        /// <param name="byteData">Setting file data</param>
        private void analyzeSignature(byte[] byteData)
        {
            try
            {
                byte[] devByte = new byte[SIGNATURE_PARAMETER_SIG_SIZE];
                Buffer.BlockCopy(byteData, INDEX_SIGNATURE_BASE, devByte, 0, devByte.Length);

                int len;
                // FindIndex returns -1 when the 32 bytes hold no zero. That case, and a leading
                // zero, both give an empty name. The length is measured from INDEX_SIGNATURE_BASE,
                // but the text is read from INDEX_DeviceName.
                len = Array.FindIndex(devByte, n => n == 0);

                if ((0 < len) && (len < SIGNATURE_PARAMETER_SIG_SIZE))
                {
                    this.signature.DeviceName = System.Text.Encoding.ASCII.GetString(byteData, INDEX_DeviceName, len);
                }
                else
                {
                    this.signature.DeviceName = "";
                }
                
                this.signature.PMEMSIZE = BitConverter.ToUInt32(byteData, INDEX_PMEMSIZE);
                this.signature.PSADD = BitConverter.ToUInt32(byteData, INDEX_PSADD);
                this.signature.PEADD = BitConverter.ToUInt32(byteData, INDEX_PEADD);
                this.signature.PSUM = BitConverter.ToUInt32(byteData, INDEX_PSUM);
                this.signature.DMEMSIZE = BitConverter.ToUInt32(byteData, INDEX_DMEMSIZE);
                this.signature.DSADD = BitConverter.ToUInt32(byteData, INDEX_DSADD);
                this.signature.DEADD = BitConverter.ToUInt32(byteData, INDEX_DEADD);
                this.signature.DSUM = BitConverter.ToUInt32(byteData, INDEX_DSUM);
                this.signature.IDADD = BitConverter.ToUInt32(byteData, INDEX_IDADD);
                // These go through the properties, which store into the signature object, exactly
                // as the direct assignments above do.
                this.SigNo = byteData[INDEX_SIGNO];
                this.PSB = byteData[INDEX_PSB];
                this.PEB = byteData[INDEX_PEB];
                this.DSB = byteData[INDEX_DSB];
                this.DEB = byteData[INDEX_DEB];
                this.USB = byteData[INDEX_USB];
                this.UEB = byteData[INDEX_UEB];
                this.MOD = (OperationAreaType)byteData[INDEX_MOD];
                this.signature.UMEMSIZE = BitConverter.ToUInt32(byteData, INDEX_UMEMSIZE);
                this.signature.USADD = BitConverter.ToUInt32(byteData, INDEX_USADD);
                this.signature.UEADD = BitConverter.ToUInt32(byteData, INDEX_UEADD);
                this.signature.DevCode = BitConverter.ToUInt32(byteData, INDEX_DEVCODE);
            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(Exception) || ex.GetType() == typeof(System.SystemException))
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
        /// Analyze the parameter block table based on the byte stream of the settings file
        /// </summary>
        /// <param name="paramData">Setting file data</param>
        private void analyzeParameterBlockTable(byte[] paramData)
        {
            try
            {
                // Both wait time tables are taken from paramData, not from the setting bytes. The
                // settingData argument is not read here.
                Array.Copy(this.paramData.ParameterBlockTwm, 0, this.parameterBlockTwm, 0, PARAMETERBLOCK_TWM_COUNT);
                Array.Copy(this.paramData.ParameterBlockTwu, 0, this.parameterBlockTwu, 0, PARAMETERBLOCK_TWU_COUNT);
            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(Exception) || ex.GetType() == typeof(System.SystemException))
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
        /// Based on the byte stream of the setting file, analyze the block address of the user memory
        /// </summary>
        /// <param name="settingData">Setting file data</param>
        private void analyzeBlockAddr(byte[] settingData)
        {
            for (int i = 0; i < NUMBER_OF_BLOCK_ADDRESS; i++)
            {
                // Each address is read as 4 little-endian bytes starting at offset 512. Entry i
                // sits at 512 + 4 * i.
                this.blockAddr[i] = BitConverter.ToUInt32(settingData, INDEX_BLOCK_ADDRESS + (i * 4));
            }
        }

        /// <summary>
        /// Based on the byte stream of the setting file, analyze the block protection information (block LockBit information) of the user memory
        /// </summary>
        /// <param name="settingData">Setting file data</param>
        private void analyzeLockBit(byte[] settingData)
        {
            for (int i = 0; i < NUMBER_OF_LOCKBIT_INFO; i++)
            {
                this.lockBitInfo[i] = settingData[INDEX_LOCKBIT_INFO + i];
            }
        }

        /// <summary>
        /// Based on the byte stream of the setting file, analyze the address of the block in which the block security information (block LockBit information) of the user memory is set
        /// </summary>
        /// <param name="settingData">Setting file data</param>
        private void analyzeLockBitAddress(byte[] settingData)
        {
            for (int i = 0; i < NUMBER_OF_LOCKBIT_INFO_ADDRESS; i++)
            {
                // Entry i is read from 2048 + 4 * i.
                this.lockBitAddress[i] = BitConverter.ToUInt32(settingData, INDEX_LOCKBIT_INFO_ADDRESS + (i * 4));
            }
        }

        /// <summary>
        /// Set setting file information
        /// </summary>
        /// <param name="settingName">Setup file name</param>
        private void setSettingFileInformationFromParam(string settingName)
        {
            try
            {
                this.settingFileVersion = SETFile.SFVer;
                this.sCrc = 0;
                this.pNo = this.paramData.PNo;
                this.pVer = this.paramData.PVer;
                this.pfName = this.paramData.PFName;
                this.sfName = settingName;
            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(Exception) || ex.GetType() == typeof(System.SystemException))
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
        /// Set communication mode information
        /// </summary>
        private void setCommunicationModeFromParam()
        {
            try
            {
                this.communicationMode = (FlowType)this.paramData.ComDef;
                this.vst = this.paramData.VST;
                this.pArea = GarriNix.StickGangWriter.HexFileManagement.HexFileSaveSlotNo.Slot1;
                // A device without data memory or user memory gets no hex slot for that area.
                // Program memory always uses Slot1.
                if (0 < this.DataMemorySize)
                {
                    this.dArea = GarriNix.StickGangWriter.HexFileManagement.HexFileSaveSlotNo.Slot1;
                }
                else
                {
                    this.dArea = GarriNix.StickGangWriter.HexFileManagement.HexFileSaveSlotNo.None;
                }

                if (0 < this.UserMemorySize)
                {
                    this.uArea = GarriNix.StickGangWriter.HexFileManagement.HexFileSaveSlotNo.Slot1;
                }
                else
                {
                    this.uArea = GarriNix.StickGangWriter.HexFileManagement.HexFileSaveSlotNo.None;
                }

                this.lockB = this.paramData.LockB;
                this.idFlg = this.paramData.ID;
            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(Exception) || ex.GetType() == typeof(System.SystemException))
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
        /// Set grobal parameter information
        /// </summary>
        private void setGrobalParameterFromParam()
        {
            try
            {
                this.vdd = VolTageType.OutputTarget;
                // VST supply is enabled only when the device supports VST and its default VDD
                // value equals exactly 80.
                if (this.paramData.VST == FunctionSupportState.Support)
                {
                    if (this.paramData.VddDef == 80)
                    {
                        this.vstf = FunctionSupportState.Support;
                    }
                    else
                    {
                        this.vstf = FunctionSupportState.NotSupport;
                    }
                }
                else
                {
                    this.vstf = FunctionSupportState.NotSupport;
                }

                // Defaults are no retries and EPV stand-alone mode. With these values IsLog
                // returns false.
                this.count = 0; //Retry number
                this.sa = StandAloneModeType.EPV;
                this.bps = this.paramData.BpsDef;
                this.clk = this.paramData.ClkDef;
                this.mulNum = this.paramData.MulNum;
                this.mul1 = this.paramData.Mul1Def;
                this.mul2 = this.paramData.Mul2Def;
                this.wSize = this.paramData.WSize;
                this.vddMin = this.paramData.VddMin;
                this.resetTime = 0;
                this.resetTimeT = 0;
                this.resetDelayTime = 0;
                this.resetDelayTimeT = 0;
                // The ID code defaults to all 0xFF bytes.
                for (int i = 0; i < id.Length; i++)
                {
                    id[i] = 0xFF;
                }
                Array.Copy(this.paramData.AllEraseId, 0, this.allEraseId, 0, this.allEraseId.Length);

                // All command options are cleared first, so only ChecksumAfterProgram is set in
                // the default.
                this.cmdOpt = 0;

                // Rewrite mode switching
                this.cmdOpt |= CommandOptionsType.ChecksumAfterProgram;

                this.idr = IDRetryType.RetryOff;
            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(Exception) || ex.GetType() == typeof(System.SystemException))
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
        /// Set signature information
        /// </summary>
        private void setSignatureFromParam()
        {
            try
            {
                bool devFind = false;
                for (int i = 0; i < this.paramData.Signature.Length; i++ )
                {
                    // The first signature entry with a nonzero program memory size is chosen, and
                    // its index becomes SigNo. Later entries are ignored.
                    if (this.paramData.Signature[i].PMEMSIZE > 0)
                    {
                        //直で参照すると、settingfileごとの差分が継続してしまうので、
                        //copyメソッドで中身のみをコピーする
                        this.signature.Copy(this.paramData.Signature[i]);

                        this.SigNo = (byte)i;

                        if (this.paramData.Signature[i].DMEMSIZE > 0)
                        {
                            // The subtraction is done in byte arithmetic, so a negative difference
                            // wraps modulo 256. DSB and DEB are shifted by the same amount so the
                            // data block range keeps its width.
                            byte dataSF = (byte)(this.DSB - this.paramData.Signature[i].DSB);
                            this.DSB -= dataSF;
                            this.DEB -= dataSF;
                        }
                        devFind = true;
                        break;
                    }
                }
                if (devFind == false)
                {
                    // ApplicationException is neither Exception nor SystemException, so the catch
                    // below turns this into an ArgumentException.
                    throw new ApplicationException("not found sinature");
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(Exception) || ex.GetType() == typeof(System.SystemException))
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
        /// Set parameter block table information
        /// </summary>
        private void setParameterBlockTableFromParam()
        {
            try
            {
                Array.Copy(this.paramData.ParameterBlockTwm, 0, this.parameterBlockTwm, 0, PARAMETERBLOCK_TWM_COUNT);
                Array.Copy(this.paramData.ParameterBlockTwu, 0, this.parameterBlockTwu, 0, PARAMETERBLOCK_TWU_COUNT);
            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(Exception) || ex.GetType() == typeof(System.SystemException))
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
        /// Set the block address information of the user memory
        /// </summary>
        private void setBlockAddrFromParam()
        {
            // This replaces the blockAddr array with the one returned for the signature's BATN. It
            // relies on SigNo, so it must run after setSignatureFromParam.
            this.blockAddr = this.paramData.GetEBlockAddr(this.paramData.Signature[this.signature.SigNo].BATN);
        }
        #endregion
    }
}
