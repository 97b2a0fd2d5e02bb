using System;
using System.Collections.Generic;
using System.Text;

namespace GarriNix.StickGangWriter.Setup
{
    /// <summary>
    /// This class is flow F version.
    ///  parameter file analysis.
    /// </summary>
    internal class PRMFileNecelFlowF : PRMFileNecelNewFlow
    {
        //parameter file      RetClk Index address
        protected static readonly int INDEX_RETCLK_INDEX = 13584;

        //parameter file    WAIT Table address
        protected static readonly int INDEX_WAIT_TABLE = 13600;

        //parameter file    RetClk value number
        protected static readonly int WAITTBL_CLKINDEX_COUNT = 8;

        //parameter file    WAIT Table parameter count
        protected static readonly int WAITTBL_PAMETER_COUNT = 4;

        //parameter file    WAIT Table count
        protected static readonly int WAITTBL_TBL_COUNT = 16;

        /// <summary>
        /// RetClk Index value
        /// </summary>
        protected byte[] retClkIdx;

        /// <summary>
        /// WAIT Table value
        /// </summary>
        protected uint[,] waitTbl;

        /// <summary>
        /// Parameter file version
        /// </summary>
        public override short PFVer
        {
            get
            {
                return this.parameterFileVersion;
            }
            set
            {
                this.parameterFileVersion = value;
            }
        }

        /// <summary>
        /// Parameter file CRC
        /// </summary>
        public override uint PCrc
        {
            get
            {
                return this.pCrc;
            }
            set
            {
                this.pCrc = value;
            }
        }

        /// <summary>
        /// Parameter number(Setting number)
        /// </summary>
        public override uint PNo
        {
            get
            {
                return this.pNo;
            }
            set
            {
                this.pNo = value;
            }
        }

        /// <summary>
        /// Parameter file version
        /// </summary>
        public override ushort PVer
        {
            get
            {
                return this.pVer;
            }
            set
            {
                this.pVer = value;
            }
        }

        /// <summary>
        /// Parameter file name
        /// </summary>
        public override string PfName
        {
            get
            {
                return this.pfName;
            }
            set
            {
                this.pfName = value;
            }
        }

        /// <summary>
        /// Flow pattern name
        /// </summary>
        public override FlowType Flow
        {
            get
            {
                return this.flow;
            }
            set
            {
                this.flow = value;
            }
        }

        /// <summary>
        /// Write mode setting
        /// </summary>
        public override RType TypeR
        {
            get
            {
                return this.typeR;
            }
            set
            {
                this.typeR = value;
            }
        }

        /// <summary>
        /// Erase mode setting
        /// </summary>
        public override SiType TypeSi
        {
            get
            {
                return this.typeSi;
            }
            set
            {
                this.typeSi = value;
            }
        }

        /// <summary>
        /// BlankCheck mode setting
        /// </summary>
        public override BType TypeB
        {
            get
            {
                return this.typeB;
            }
            set
            {
                this.typeB = value;
            }
        }

        /// <summary>
        /// Verify mode setting
        /// </summary>
        public override EType TypeE
        {
            get
            {
                return this.typeE;
            }
            set
            {
                this.typeE = value;
            }
        }

        /// <summary>
        /// Security flag setting mode setting
        /// </summary>
        public override SeType TypeSe
        {
            get
            {
                return this.typeSe;
            }
            set
            {
                this.typeSe = value;
            }
        }

        /// <summary>
        /// 2bit walk type setting
        /// </summary>
        public override RdType TypeRd
        {
            get
            {
                return this.typeRd;
            }
            set
            {
                this.typeRd = value;
            }
        }

        /// <summary>
        /// Multi-write setting
        /// </summary>
        public override byte[] Multi
        {
            get
            {
                return this.multi;
            }
            set
            {
                this.multi = value;
            }
        }

        /// <summary>
        /// Maximum operating speed
        /// </summary>
        public override uint ClkMax
        {
            get
            {
                return this.clkMax;
            }
            set
            {
                this.clkMax = value;
            }
        }

        /// <summary>
        /// CPU High speed max operating speed
        /// </summary>
        public override uint Clkx1Max
        {
            get
            {
                return this.clkx1Max;
            }
            set
            {
                this.clkx1Max = value;
            }
        }

        /// <summary>
        /// CPU high speed lowest operating speed
        /// </summary>
        public override uint Clkx1Min
        {
            get
            {
                return this.clkx1Min;
            }
            set
            {
                this.clkx1Min = value;
            }
        }

        /// <summary>
        /// Maximum operating voltage
        /// </summary>
        public override byte VddMax
        {
            get
            {
                return this.vddMax;
            }
            set
            {
                this.vddMax = value;
            }
        }

        /// <summary>
        /// Command work option
        /// </summary>
        public override CommandOptionsType Codef
        {
            get
            {
                return this.codef;
            }
            set
            {
                this.codef = value;
            }
        }

        /// <summary>
        /// Security flag setting of mode
        /// </summary>
        public override SecurityFlagSettingNecelNewFlow SfDef
        {
            get
            {
                return this.sfDef;
            }
            set
            {
                this.sfDef = value;
            }
        }

        /// <summary>
        /// Minimum operating voltage
        /// </summary>
        public override byte VddMin
        {
            get
            {
                return this.vddMin;
            }
            set
            {
                this.vddMin = value;
            }
        }

        /// <summary>
        /// Maximum operating frequency of SCK when 3-wire communication
        /// </summary>
        public override uint SckMax
        {
            get
            {
                return this.sckMax;
            }
            set
            {
                this.sckMax = value;
            }
        }

        /// <summary>
        /// SCK Minimum operating frequency of SCK when 3-wire communication
        /// </summary>
        public override uint SckMin
        {
            get
            {
                return this.sckMin;
            }
            set
            {
                this.sckMin = value;
            }
        }

        /// <summary>
        /// Maximum baud rate of SIO communication
        /// </summary>
        public override uint BpsMax
        {
            get
            {
                return this.bpsMax;
            }
            set
            {
                this.bpsMax = value;
            }
        }

        /// <summary>
        /// Low baud rate of SIO Communication
        /// </summary>
        public override uint BpsMin
        {
            get
            {
                return this.bpsMin;
            }
            set
            {
                this.bpsMin = value;
            }
        }

        /// <summary>
        /// High speed operation clock value of CPU default
        /// </summary>
        public override uint Clkx1Def
        {
            get
            {
                return this.clkx1Def;
            }
            set
            {
                this.clkx1Def = value;
            }
        }

        /// <summary>
        /// Operating frequency of SCK default when 3-wire communication
        /// </summary>
        public override uint SckDef
        {
            get
            {
                return this.sckDef;
            }
            set
            {
                this.sckDef = value;
            }
        }

        /// <summary>
        /// SIO communication baud rate setting of default
        /// </summary>
        public override uint BpsDef
        {
            get
            {
                return this.bpsDef;
            }
            set
            {
                this.bpsDef = value;
            }
        }

        /// <summary>
        /// Default Operating Voltage
        /// </summary>
        public override byte VddDef
        {
            get
            {
                return this.vddDef;
            }
            set
            {
                this.vddDef = value;
            }
        }

        /// <summary>
        /// communication scheme setting
        /// </summary>
        public override ushort ComDef
        {
            get
            {
                return this.comDef;
            }
            set
            {
                this.comDef = value;
            }
        }

        /// <summary>
        /// A Default Option Byte array
        /// </summary>
        public override uint[] OptionByteDef
        {
            // The getter hands out the internal array itself, so changes a caller makes to its
            // elements are seen by this object.
            get
            {
                return this.optionByteDef;
            }
        }

        /// <summary>
        /// A Default Option Byte set flag
        /// </summary>
        public override byte[] OptionByteSet
        {
            get
            {
                return this.optionByteSet;
            }
        }

        /// <summary>
        /// Communication mode settings
        /// </summary>
        public override CommunicationMode[] CommunicationModeSetting
        {
            get
            {
                return this.communicationModeSetting;
            }
            set
            {
                this.communicationModeSetting = value;
            }
        }

        /// <summary>
        /// Signature setting
        /// </summary>
        public override SignatureNewFlow[] SignatureSetting
        {
            get
            {
                return this.signatureSetting;
            }
            set
            {
                this.signatureSetting = value;
            }
        }

        /// <summary>
        /// Program memory block table
        /// </summary>
        public override uint[] ProgMemoryBlock
        {
            // The same array is returned on every call, so the caller shares it with this object.
            get
            {
                return this.progMemoryBlock;
            }
        }

        /// <summary>
        /// Data memory block table
        /// </summary>
        public override uint[] DataMemoryBlock
        {
            get
            {
                return this.dataMemoryBlock;
            }
        }

        /// <summary>
        /// Parameter block table
        /// </summary>
        public override uint[,] PrmBlock
        {
            // Indexed as [block, parameter], in the same row order as the file layout.
            get
            {
                return this.parameterBlock;
            }
        }

        /// <summary>
        /// Normal mode:
        /// K value/EVBDA/EVBSL/EVBA/EVBIT/EVBBLK Setting table
        /// </summary>
        public override byte[] KValueNormal
        {
            get
            {
                return this.kTableNormal;
            }
        }

        /// <summary>
        /// Wide voltage mode:
        /// K value/EVBDA/EVBSL/EVBA/EVBIT/EVBBLK Setting table
        /// </summary>
        public override byte[] KValueWideVoltage
        {
            get
            {
                return this.kTableWideVoltage;
            }
        }

        /// <summary>
        /// RetClk Index value
        /// </summary>
        public byte[] RetClkIdx
        {
            // Holds the 8 bytes read from offset 13584. It is null only if analysis never reached
            // the wait table step.
            get
            {
                return this.retClkIdx;
            }
        }

        /// <summary>
        /// WAIT Table value
        /// </summary>
        public uint[,] WaitTbl
        {
            get
            {
                // Sized [16, 4]. The first index selects the table row and the second selects the
                // value within that row.
                return this.waitTbl;
            }
        }

        /// <summary>
        /// Initializes a new instance of the PRMFileNecelFlowF class. 
        /// </summary>
        /// <param name="paramData">Input data</param>
        internal PRMFileNecelFlowF(byte[] paramData)
        {
            // The constructor runs the whole analysis at once. A file that is too short or holds a
            // bad string range fails here as an ArgumentException, and no object is returned.
            this.AnalyzedData(paramData);
        }

        /// <summary>
        /// Analysis of the parameter file
        /// </summary>
        /// <param name="paramData">Parameter file data</param>
        public override void AnalyzedData(byte[] paramData)
        {
            // Parameter data saving
            this.g_paramData = paramData;

            // Parameter information prsing
            this.analyzeParameterInformation(paramData);

            // Flow parameter parsing
            this.analyzeFlowParameter(paramData);

            // Global parameter parsing
            this.analyzeGlobalParameter(paramData);

            // Option byte parsing
            this.analyzeOptionByte(paramData);

            // Communication data parameter analysis
            this.analyzeCommunicationDataParameter(paramData);

            // Signature setting analysis
            this.analyzeSignatureSetting(paramData);

            // Memory block table analysis
            this.analyzeMemoryBlockTable(paramData);

            // Parameter block analysis
            this.analyzeParameterBlock(paramData);

            // K-Value Table analysis
            this.analyzeKTable(paramData);

            // WAIT Table analysis
            this.analyzeWaitTable(paramData);
        }

        /// <summary>
        /// Get manufacture type
        /// </summary>
        /// <returns></returns>
        internal override enumType.ManufactureType GetManufactureType()
        {
            // This flow is fixed to one manufacture type, whatever the file contents.
            return enumType.ManufactureType.Necel;
        }

        /// <summary>
        /// Reading and analyzing the parameter information of the parameter file
        /// </summary>
        /// <param name="paramData">Parameter file data</param>
        private void analyzeParameterInformation(byte[] paramData)
        {
            // Every analyze step uses the same catch. If the exception's exact runtime type is
            // Exception or SystemException, it is rethrown unchanged. Any other type, including
            // subclasses such as IndexOutOfRangeException or the ArgumentException from
            // BitConverter, is wrapped in an ArgumentException named "settingData" with the
            // original kept as the inner exception.
            try
            {
                // Parameter file version
                this.parameterFileVersion = BitConverter.ToInt16(paramData, INDEX_PFVer);

                // Parameter file CRC
                this.pCrc = BitConverter.ToUInt32(paramData, INDEX_PCRC);

                // Parameter file number
                this.pNo = BitConverter.ToUInt32(paramData, INDEX_PNO);

                // Parameter file version
                this.pVer = BitConverter.ToUInt16(paramData, INDEX_PVER);

                // Parameter file name
                List<byte> analyzedPfName = new System.Collections.Generic.List<byte>();
                // The name field has a fixed width of PFNAME_LENGTH bytes. Reading stops at the
                // first zero byte. If there is no zero byte, the full width is taken. If the first
                // byte is zero, the name is empty.
                for (int i = 0; i < PFNAME_LENGTH; i++)
                {
                    if (paramData[INDEX_PFNAME + i] == 0)
                    {
                        break;
                    }

                    analyzedPfName.Add(paramData[INDEX_PFNAME + i]);
                }

                // ASCII decoding turns any byte above 0x7F into '?', so names with such bytes do
                // not come back as stored.
                this.pfName = Encoding.ASCII.GetString(analyzedPfName.ToArray());
            }
            catch (Exception e)
            {
                // The test compares exact types, not inheritance, so derived exceptions take the
                // wrapping path below.
                if (e.GetType() == typeof(System.Exception) || e.GetType() == typeof(System.SystemException))
                {
                    throw;
                }

                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }

        /// <summary>
        /// Reading and analyzing the flow parameter
        /// </summary>
        /// <param name="paramData">Parameter file data</param>
        private void analyzeFlowParameter(byte[] paramData)
        {
            // The enum casts do no range check. Any byte value is accepted, even one that is not a
            // defined member of the enum, so later code has to cope with undefined values.
            try
            {
                // Flow pattern
                this.flow = (FlowType)paramData[INDEX_FLOW];

                // Write setting
                this.typeR = (RType)paramData[INDEX_TYPER];

                // Erase setting
                this.typeSi = (SiType)paramData[INDEX_TYPESI];

                // BlankCheck setting
                this.typeB = (BType)paramData[INDEX_TYPEB];

                // Verify setting
                this.typeE = (EType)paramData[INDEX_TYPEE];

                // Security flag setting mode setting
                this.TypeSe = (SeType)paramData[INDEX_TYPESE];

                // 2bit data reading
                this.typeRd = (RdType)paramData[INDEX_TYPERD];
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(System.Exception) || e.GetType() == typeof(System.SystemException))
                {
                    throw;
                }

                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }

        /// <summary>
        /// Reading and analyzing a global parameter
        /// </summary>
        /// <param name="paramData">Parameter file data</param>
        private void analyzeGlobalParameter(byte[] paramData)
        {
            // Multi-byte values are read with BitConverter, which uses host byte order. That is
            // little-endian on the Windows platforms this targets, so the file must store them low
            // byte first.
            try
            {
                // Multi-write setting
                this.multi = new byte[GLOBAL_PARAMS_MULTI_COUNT];
                // Exactly 8 bytes are copied from INDEX_MULTI. If the file ends before INDEX_MULTI
                // + 8, BlockCopy throws, and the catch below wraps it.
                Buffer.BlockCopy(paramData, INDEX_MULTI, this.multi, 0, GLOBAL_PARAMS_MULTI_COUNT);

                // Maximum operating speed
                this.clkMax = BitConverter.ToUInt32(paramData, INDEX_CLKMAX);

                // CPU high speed max operating frequency
                this.clkx1Max = BitConverter.ToUInt32(paramData, INDEX_CLKX1MAX);

                // CPU high speed lowest operating frequency
                this.clkx1Min = BitConverter.ToUInt32(paramData, INDEX_CLKX1MIN);

                // Maximum operating voltage
                this.vddMax = paramData[INDEX_VDDMAX];

                // Command work option
                this.codef = (CommandOptionsType)paramData[INDEX_CODEF];

                // Security flag setting of mode
                this.sfDef = (SecurityFlagSettingNecelNewFlow)paramData[INDEX_SFDEF];

                // Minimum operating voltage
                this.vddMin = paramData[INDEX_VDDMIN];

                // Maximum operating frequency of SCK when 3-wire communication
                this.sckMax = BitConverter.ToUInt32(paramData, INDEX_SCKMAX);

                // Minimum operating frequency of SCK when 3-wire communication
                this.sckMin = BitConverter.ToUInt32(paramData, INDEX_SCKMIN);

                // Maximum baud rate of SIO Communication
                this.bpsMax = BitConverter.ToUInt32(paramData, INDEX_BPSMAX);

                // SIO Communication the lowest baud rate
                this.bpsMin = BitConverter.ToUInt32(paramData, INDEX_BPSMIN);

                // High speed operation clock value of CPU default
                this.clkx1Def = BitConverter.ToUInt32(paramData, INDEX_CLKX1DEF);

                // Operating frequency of SCK default when 3-wire communication
                this.sckDef = BitConverter.ToUInt32(paramData, INDEX_SCKDEF);

                // SIO communication baud rate setting of default
                this.bpsDef = BitConverter.ToUInt32(paramData, INDEX_BPSDEF);

                // The default voltage value of the target microcontroller
                this.vddDef = paramData[INDEX_VDDDEF];

                // communication scheme setting
                this.comDef = paramData[INDEX_COMDEF];
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(System.Exception) || e.GetType() == typeof(System.SystemException))
                {
                    throw;
                }

                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }

        /// <summary>
        /// Option byte reading and analysis
        /// </summary>
        /// <param name="paramData">Parameter file data</param>
        private void analyzeOptionByte(byte[] paramData)
        {
            // Each default option byte is a 4-byte value placed OPTION_BYTE_BLOCKLEN bytes apart.
            // The set flags are single bytes packed one after another. For example, element 2 is
            // read at INDEX_OPTION_BYTEDEF + 2 * OPTION_BYTE_BLOCKLEN, and its flag at
            // INDEX_OPTION_BYTESET + 2.
            try
            {
                // Default Option Byte array
                this.optionByteDef = new uint[OPTION_BYTE_BLOCKNUM];

                // Default Option Byte set flag
                this.optionByteSet = new byte[OPTION_BYTE_BLOCKNUM];
                // Both arrays are filled at the same index, so optionByteSet[i] is the flag for
                // optionByteDef[i].
                for (int i = 0; i < OPTION_BYTE_BLOCKNUM; i++)
                {
                    // Default Option Byte array
                    this.optionByteDef[i] = BitConverter.ToUInt32(paramData, INDEX_OPTION_BYTEDEF + (OPTION_BYTE_BLOCKLEN * i));

                    // Default Option Byte set flag
                    this.optionByteSet[i] = paramData[INDEX_OPTION_BYTESET + i];
                }
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(System.Exception) || e.GetType() == typeof(System.SystemException))
                {
                    throw;
                }

                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }

        /// <summary>
        /// Communication data parameter reading and analysis
        /// </summary>
        /// <param name="paramData">Parameter file data</param>
        private void analyzeCommunicationDataParameter(byte[] paramData)
        {
            // The communication modes are COMMUNICATIONMODE_COUNT records of
            // COMMUNICATIONMODE_SIZE bytes each. Each field offset is added to the start of its
            // record.
            try
            {
                // Communication mode settings
                this.communicationModeSetting = new CommunicationMode[COMMUNICATIONMODE_COUNT];
                for (int i = 0; i < COMMUNICATIONMODE_COUNT; i++)
                {
                    // Record i starts i record sizes past the table start. For example, if the
                    // size were 32, record 3 would begin 96 bytes in.
                    int baseAddress = INDEX_PARAMETERFILE_COMMUNICATIONMODE_PARAMETER + i * COMMUNICATIONMODE_SIZE;

                    // Flash mode
                    this.communicationModeSetting[i].FLMD = paramData[baseAddress + INDEX_FLMD];

                    // Communication mode
                    this.communicationModeSetting[i].CMOD = paramData[baseAddress + INDEX_CMOD];

                    // Custom flag
                    this.communicationModeSetting[i].CFLG = (CustomFlagType)paramData[baseAddress + INDEX_CFLG];

                    // Target communication speed
                    this.communicationModeSetting[i].CCLK = BitConverter.ToUInt32(paramData, baseAddress + INDEX_CCLK);
                    // The custom message follows the same zero-terminated rule as the file name,
                    // within CSTRING_LENGTH bytes of its record.
                    List<byte> analyzedStringChar = new System.Collections.Generic.List<byte>();
                    for (int j = 0; j < CSTRING_LENGTH; j++)
                    {
                        if (paramData[baseAddress + INDEX_CSTRING + j] == 0)
                        {
                            break;
                        }
                        analyzedStringChar.Add(paramData[baseAddress + INDEX_CSTRING + j]);
                    }

                    // Custom message
                    this.communicationModeSetting[i].CSTRING = Encoding.ASCII.GetString(analyzedStringChar.ToArray());
                }
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(System.Exception) || e.GetType() == typeof(System.SystemException))
                {
                    throw;
                }

                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }

        /// <summary>
        /// Signature settings reading and analysis
        /// </summary>
        /// <param name="paramData">Parameter file data</param>
        private void analyzeSignatureSetting(byte[] paramData)
        {
            // The signature entries are PARAMS_SIGNATURE_COUNT records of SIGNATURE_PARAMETER_SIZE
            // bytes. Every field offset is taken from the start of its record.
            try
            {
                // Signature setting
                this.signatureSetting = new SignatureNewFlow[PARAMS_SIGNATURE_COUNT];
                for (int i = 0; i < PARAMS_SIGNATURE_COUNT; i++)
                {
                    int baseAddress = INDEX_PARAMETERFILE_SIGNATURE_BASE + SIGNATURE_PARAMETER_SIZE * i;

                    // Signature
                    this.signatureSetting[i].SIG = new byte[SIGNATURE_LENGTH];
                    // The signature is always SIGNATURE_LENGTH raw bytes, copied as they are with
                    // no terminator handling.
                    Buffer.BlockCopy(paramData, baseAddress + INDEX_SIGNATURE, this.signatureSetting[i].SIG, 0, SIGNATURE_LENGTH);

                    // Program memory end address
                    this.signatureSetting[i].PMEMBO = BitConverter.ToUInt16(paramData, baseAddress + INDEX_PMEMBO);

                    // Program memory capacity
                    this.signatureSetting[i].PMEMSIZE = BitConverter.ToUInt32(paramData, baseAddress + INDEX_PMEMSIZE);

                    // Number of program blocks
                    this.signatureSetting[i].PBLOCK = BitConverter.ToUInt16(paramData, baseAddress + INDEX_PBLOCK);

                    // Parameter Block/Data block
                    this.signatureSetting[i].PRMB = paramData[baseAddress + INDEX_PRMBLOCK];

                    // Target device name
                    List<byte> analyzedDeviceName = new System.Collections.Generic.List<byte>();
                    // The device name stops at the first zero byte or after DEVICENAME_LENGTH
                    // bytes, whichever comes first.
                    for (int j = 0; j < DEVICENAME_LENGTH; j++)
                    {
                        if (paramData[baseAddress + INDEX_DEVICENAME + j] == 0)
                        {
                            break;
                        }

                        analyzedDeviceName.Add(paramData[baseAddress + INDEX_DEVICENAME + j]);
                    }

                    this.signatureSetting[i].DEVNAME = Encoding.ASCII.GetString(analyzedDeviceName.ToArray());

                    // Signature Recognition firmware version 1
                    this.signatureSetting[i].DFWV1 = BitConverter.ToUInt32(paramData, baseAddress + INDEX_DFWV1);

                    // Signature Recognition firmware version 2
                    this.signatureSetting[i].DFWV2 = BitConverter.ToUInt32(paramData, baseAddress + INDEX_DFWV2);

                    // Signature Recognition firmware version 3
                    this.signatureSetting[i].DFWV3 = BitConverter.ToUInt32(paramData, baseAddress + INDEX_DFWV3);

                    // Signature Recognition firmware version 4
                    this.signatureSetting[i].DFWV4 = BitConverter.ToUInt32(paramData, baseAddress + INDEX_DFWV4);

                    // Data memory capacity
                    this.signatureSetting[i].DMEMSIZE = BitConverter.ToUInt32(paramData, baseAddress + INDEX_DMEMSIZE);

                    // Number of data fixed blocks
                    this.signatureSetting[i].DBLOCK = BitConverter.ToUInt16(paramData, baseAddress + INDEX_DBLOCK);

                    // Data memory end address
                    this.signatureSetting[i].DMEMBO = BitConverter.ToUInt16(paramData, baseAddress + INDEX_DMEMBO);
                }
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(System.Exception) || e.GetType() == typeof(System.SystemException))
                {
                    throw;
                }

                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }

        /// <summary>
        /// Memory blocks reading and analysis
        /// </summary>
        /// <param name="paramData">Parameter file data</param>
        private void analyzeMemoryBlockTable(byte[] paramData)
        {
            // The program and data block tables each hold MEMORYBLOCK_COUNT 4-byte entries at
            // separate base offsets. Entry i is at base + 4 * i, and both tables use the same
            // index in one pass.
            try
            {
                // Program memory block
                this.progMemoryBlock = new uint[MEMORYBLOCK_COUNT];

                // Data memory block
                this.dataMemoryBlock = new uint[MEMORYBLOCK_COUNT];
                for (int i = 0; i < MEMORYBLOCK_COUNT; i++)
                {
                    this.progMemoryBlock[i] = BitConverter.ToUInt32(paramData, INDEX_PARAMETERFILE_PMEMORYBLOCKTABLE_PARAMETER + (4 * i));
                    this.dataMemoryBlock[i] = BitConverter.ToUInt32(paramData, INDEX_PARAMETERFILE_DMEMORYBLOCKTABLE_PARAMETER + (4 * i));
                }
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(System.Exception) || e.GetType() == typeof(System.SystemException))
                {
                    throw;
                }

                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }

        /// <summary>
        /// Parameter block reading and analysis
        /// </summary>
        /// <param name="paramData">Parameter file data</param>
        private void analyzeParameterBlock(byte[] paramData)
        {
            // The parameter block table is stored row by row. Each row is
            // PARAMETERBLOCKTABLE_PARAMETER_COUNT 4-byte values.
            try
            {
                // Parameter block
                this.parameterBlock = new uint[PARAMETER_BLOCK_COUNT, PARAMETERBLOCKTABLE_PARAMETER_COUNT];
                for (int i = 0; i < PARAMETER_BLOCK_COUNT; i++)
                {
                    for (int j = 0; j < PARAMETERBLOCKTABLE_PARAMETER_COUNT; j++)
                    {
                        // Row i starts i * count * 4 bytes past the base, and column j adds 4 * j.
                        // With a count of 4, entry [1, 2] is at base + 16 + 8 = base + 24.
                        int address = (i * PARAMETERBLOCKTABLE_PARAMETER_COUNT * 4) + INDEX_PARAMETERFILE_PARAMETERBLOCKTABLE_PARAMETER + (4 * j);

                        this.parameterBlock[i, j] = BitConverter.ToUInt32(paramData, address);
                    }
                }
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(System.Exception) || e.GetType() == typeof(System.SystemException))
                {
                    throw;
                }

                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }

        /// <summary>
        /// K-value tables reading and analysis
        /// </summary>
        /// <param name="paramData">Parameter file data</param>
        private void analyzeKTable(byte[] paramData)
        {
            // Both K tables are raw byte copies of KTABLE_PARAMETER_COUNT bytes each, from
            // separate offsets. They are not decoded here.
            try
            {
                this.kTableNormal = new byte[KTABLE_PARAMETER_COUNT];
                this.kTableWideVoltage = new byte[KTABLE_PARAMETER_COUNT];

                // Normal mode: K value EVBDA/EVBSL/EVBA/EVBIT/EVBBLK setting table
                Buffer.BlockCopy(paramData, INDEX_NORMALMODE_K_VALUE, this.kTableNormal, 0, KTABLE_PARAMETER_COUNT);

                // Range voltage mode:
                // K value EVBDA/EVBSL/EVBA/EVBIT/EVBBLK setting table
                Buffer.BlockCopy(paramData, INDEX_WIDEVOLTAGEMODE_K_VALUE, this.kTableWideVoltage, 0, KTABLE_PARAMETER_COUNT);
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(System.Exception) || e.GetType() == typeof(System.SystemException))
                {
                    throw;
                }

                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }

        /// <summary>
        /// WAIT tables reading and analysis
        /// </summary>
        /// <param name="paramData">Parameter file data</param>
        private void analyzeWaitTable(byte[] paramData)
        {
            // The RetClk index occupies 8 bytes at 13584 to 13591. The wait table starts at 13600,
            // so the 8 bytes from 13592 to 13599 are not read.
            try
            {
                retClkIdx = new byte[WAITTBL_CLKINDEX_COUNT];
                // The index values are kept as raw bytes, one per entry.
                for (int i = 0; i < WAITTBL_CLKINDEX_COUNT; i++)
                {
                    this.retClkIdx[i] = paramData[INDEX_RETCLK_INDEX + i];
                }

                // WAIT Tables
                this.waitTbl = new uint[WAITTBL_TBL_COUNT, WAITTBL_PAMETER_COUNT];
                // The wait table has 16 rows of 4 values each, and each value is 4 bytes. That
                // makes 16 bytes per row and 256 bytes in all, so the file must be at least 13856
                // bytes long or this step fails.
                for (int i = 0; i < WAITTBL_TBL_COUNT; i++)
                {
                    for (int j = 0; j < WAITTBL_PAMETER_COUNT; j++)
                    {
                        // Row i, column j is at 13600 + 16 * i + 4 * j. For example, [2, 3] is at
                        // 13600 + 32 + 12 = 13644.
                        int address = INDEX_WAIT_TABLE + (i * WAITTBL_PAMETER_COUNT * 4) + (4 * j);
                        // The values are stored in the host byte order, like the other 4-byte
                        // fields.
                        this.waitTbl[i, j] = BitConverter.ToUInt32(paramData, address);
                    }
                }
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(System.Exception) || e.GetType() == typeof(System.SystemException))
                {
                    throw;
                }

                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }
    }
}
