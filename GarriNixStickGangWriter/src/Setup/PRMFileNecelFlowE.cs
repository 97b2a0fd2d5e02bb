/*
 * Parses a raw parameter-file byte image into typed settings and publishes them through the
 * overriding properties of PRMFileNecelNewFlow, plus two tables that only this class exposes: an
 * 8-byte target clock index and a 16 by 4 table of per-Vdd wait values. The constructor hands the
 * buffer to AnalyzedData, which runs ten analyze steps in a fixed sequence. Each step reads fields
 * at fixed offsets with BitConverter, Buffer.BlockCopy or plain indexing and stores them in its
 * own set of fields. Every step wraps its failures the same way, so a short or null buffer
 * surfaces as an ArgumentException whose InnerException holds the original error.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GarriNix.StickGangWriter.Setup.enumType;

namespace GarriNix.StickGangWriter.Setup {
    /// <summary>
    /// ニューフローFRDM7用設定ファイルクラス
    /// </summary>
	internal class PRMFileNecelFlowE : PRMFileNecelNewFlow {
        /// <summary>
        /// ターゲットクロックインデックス開始アドレス
        /// </summary>
        private static readonly int INDEX_TARGET_CLOCK = 0x00003510;
        /// <summary>
        /// Vddによるwait時間設定テーブルのクロックインデックスの個数
        /// </summary>
        private static readonly int WAIT_TABLE_CLOCK_INDEX_COUNT = 8;
        /// <summary>
        /// Vddによるwait時間設定テーブルのVddによるwait時間設定個数
        /// </summary>
        private static readonly int WAIT_TABLE_PARAMETER_COUNT = 4;
        /// <summary>
        /// Vddによるwait時間設定テーブルのテーブル数
        /// </summary>
        private static readonly int WAIT_TABLE_TABLE_COUNT = 16;
        /// <summary>
        /// TDRアドレス開始アドレス
        /// </summary>
        private static readonly int WAIT_TABLE_TDR_START_ADDRESS = 0x00003520;
        /// <summary>
        /// プログラムwait TO開始アドレス
        /// </summary>
        private static readonly int WAIT_TABLE_PROGRAM_WAIT_START_ADDRESS = 0x00003524;
        /// <summary>
        /// ベリファイwait TO開始アドレス
        /// </summary>
        private static readonly int WAIT_TABLE_VERIFY_WAIT_START_ADDRESS = 0x00003528;
        /// <summary>
        /// コマンドwaitTO開始アドレス
        /// </summary>
        private static readonly int WAIT_TABLE_COMMAND_WAIT_START_ADDRESS = 0x0000352C;

        /// <summary>
        /// ターゲットクロックインデックス
        /// </summary>
        private byte[] targetClockIndex; 
        /// <summary>
        /// vdd毎のwait設定テーブル
        /// </summary>
        private uint[,] waitTable;

        /// <summary>
        /// パラメータファイルバージョンのアクセサ
        /// </summary>
        public override short PFVer {
            // Backed by the short read at INDEX_PFVer in analyzeParameterInformation; like every
            // setter in this class it only replaces the in-memory value and leaves the byte image
            // kept in g_paramData unchanged.
            get { return this.parameterFileVersion; }
            set { this.parameterFileVersion = value; }
        }

        /// <summary>
        /// パラメータファイルCRCのアクセサ
        /// </summary>
        public override uint PCrc {
            get { return this.pCrc; }
            set { this.pCrc = value; }
        }

        /// <summary>
        /// パラメータファイル番号のアクセサ
        /// </summary>
        public override uint PNo {
            get { return this.pNo; }
            set { this.pNo = value; }
        }

        /// <summary>
        /// パラメータファイルバージョンのアクセサ
        /// </summary>
        public override ushort PVer {
            get { return this.pVer; }
            set { this.pVer = value; }
        }

        /// <summary>
        /// パラメータファイル名のアクセサ
        /// </summary>
        public override string PfName {
            get { return this.pfName; }
            set { this.pfName = value; }
        }

        /// <summary>
        /// フローモードのアクセサ
        /// </summary>
        public override FlowType Flow {
            // Holds the byte at INDEX_FLOW cast to FlowType; the cast does no range check, so a
            // byte with no matching enum member is kept as that bare number.
            get { return this.flow; }
            set { this.flow = value; }
        }

        /// <summary>
        /// RESETの設定のアクセサ
        /// </summary>
        public override RType TypeR {
            get { return this.typeR; }
            set { this.typeR = value; }
        }

        /// <summary>
        /// ターゲットに供給するVddの設定のアクセサ
        /// </summary>
        public override SiType TypeSi {
            get { return this.typeSi; }
            set { this.typeSi = value; }
        }

        /// <summary>
        /// BPS増倍方法のアクセサ
        /// </summary>
        public override BType TypeB {
            get { return this.typeB; }
            set { this.typeB = value; }
        }

        /// <summary>
        /// SIGの設定のアクセサ
        /// </summary>
        public override EType TypeE {
            get { return this.typeE; }
            set { this.typeE = value; }
        }

        /// <summary>
        /// TYPESEのアクセサ
        /// </summary>
        public override SeType TypeSe {
            get { return this.typeSe; }
            set { this.typeSe = value; }
        }

        /// <summary>
        /// TYPERDのアクセサ
        /// </summary>
        public override RdType TypeRd {
            get { return this.typeRd; }
            set { this.typeRd = value; }
        }

        /// <summary>
        /// 8個の逓倍係数のアクセサ
        /// </summary>
        public override byte[] Multi {
            // Returns the array object itself, so writing an element through this getter changes
            // this object's data; a later AnalyzedData call allocates a new array, and references
            // taken earlier keep the old values.
            get { return this.multi; }
            set { this.multi = value; }
        }

        /// <summary>
        /// 本家100incfで扱うSCK最大周波数のアクセサ
        /// </summary>
        public override uint ClkMax {
            get { return this.clkMax; }
            set { this.clkMax = value; }
        }

        /// <summary>
        /// X1用発振子最大周波数のアクセサ
        /// </summary>
        public override uint Clkx1Max {
            get { return this.clkx1Max; }
            set { this.clkx1Max = value; }
        }

        /// <summary>
        /// X1用発振子最小周波数のアクセサ
        /// </summary>
        public override uint Clkx1Min {
            get { return this.clkx1Min; }
            set { this.clkx1Min = value; }
        }

        /// <summary>
        /// ターゲットに供給できるVddの最大値のアクセサ
        /// </summary>
        public override byte VddMax {
            get { return this.vddMax; }
            set { this.vddMax = value; }
        }

        /// <summary>
        /// フラッシュメモリコンフィグレーションに対する動作設定
        /// </summary>
        public override CommandOptionsType Codef {
            get { return this.codef; }
            set { this.codef = value; }
        }

        /// <summary>
        /// SEでセキュリティビットの設定
        /// </summary>
        public override SecurityFlagSettingNecelNewFlow SfDef {
            get { return this.sfDef; }
            set { this.sfDef = value; }
        }

        /// <summary>
        /// ターゲットに供給できるVddの最小値のアクセサ
        /// </summary>
        public override byte VddMin {
            get { return this.vddMin; }
            set { this.vddMin = value; }
        }

        /// <summary>
        /// ターゲットとの通信で用いるクロックパルスの最大値のアクセサ
        /// </summary>
        public override uint SckMax {
            get { return this.sckMax; }
            set { this.sckMax = value; }
        }

        /// <summary>
        /// ターゲットとの通信で用いるクロックパルスの最小値のアクセサ
        /// </summary>
        public override uint SckMin {
            get { return this.sckMin; }
            set { this.sckMin = value; }
        }

        /// <summary>
        /// 本家100incfで扱うUARTのボーレートの最大値のアクセサ
        /// </summary>
        public override uint BpsMax {
            get { return this.bpsMax; }
            set { this.bpsMax = value; }
        }

        /// <summary>
        /// 本家100incfで扱うUARTのボーレートの最小値のアクセサ
        /// </summary>
        public override uint BpsMin {
            get { return this.bpsMin; }
            set { this.bpsMin = value; }
        }

        /// <summary>
        /// X1基準クロックデフォルト値のアクセサ
        /// </summary>
        public override uint Clkx1Def {
            get { return this.clkx1Def; }
            set { this.clkx1Def = value; }
        }

        /// <summary>
        /// SCKデフォルト値のアクセサ
        /// </summary>
        public override uint SckDef {
            get { return this.sckDef; }
            set { this.sckDef = value; }
        }

        /// <summary>
        /// BPSデフォルト値のアクセサ
        /// </summary>
        public override uint BpsDef {
            get { return this.bpsDef; }
            set { this.bpsDef = value; }
        }

        /// <summary>
        /// Vddデフォルト値のアクセサ
        /// </summary>
        public override byte VddDef {
            get { return this.vddDef; }
            set { this.vddDef = value; }
        }

        /// <summary>
        /// PORTデフォルト値のアクセサ
        /// </summary>
        public override ushort ComDef {
            // After parsing this holds a value from a single byte at INDEX_COMDEF, so it lies in 0
            // to 255 unless the setter stores something larger.
            get { return this.comDef; }
            set { this.comDef = value; }
        }

        /// <summary>
        /// オプションバイトのデフォルト値配列のアクセサ
        /// </summary>
        public override uint[] OptionByteDef {
            // Read-only here: the array is created and filled only by analyzeOptionByte, one value
            // per option-byte block, with index k matching index k of OptionByteSet.
            get { return this.optionByteDef; }
        }

        /// <summary>
        /// オプションバイトの設定配列のアクセサ
        /// </summary>
        public override byte[] OptionByteSet {
            get { return this.optionByteSet; }
        }

        /// <summary>
        /// コミュニケーションモードのアクセサ
        /// </summary>
        public override CommunicationMode[] CommunicationModeSetting {
            get { return this.communicationModeSetting; }
            set { this.communicationModeSetting = value; }
        }

        /// <summary>
        /// シグネチャのアクセサ
        /// </summary>
        public override SignatureNewFlow[] SignatureSetting {
            get { return this.signatureSetting; }
            set { this.signatureSetting = value; }
        }

        /// <summary>
        /// プログラムメモリブロックテーブルのアクセサ
        /// </summary>
        public override uint[] ProgMemoryBlock {
            // Filled by analyzeMemoryBlockTable together with DataMemoryBlock; both arrays have
            // MEMORYBLOCK_COUNT entries.
            get { return this.progMemoryBlock; }
        }

        /// <summary>
        /// データメモリブロックテーブルのアクセサ
        /// </summary>
        public override uint[] DataMemoryBlock {
            get { return this.dataMemoryBlock; }
        }

        /// <summary>
        /// パラメータブロックテーブルのアクセサ
        /// </summary>
        public override uint[,] PrmBlock
        {
            // Row i is one parameter block and column j one of its
            // PARAMETERBLOCKTABLE_PARAMETER_COUNT values, in the order they sit in the file.
            get { return this.parameterBlock; }
        }

        /// <summary>
        /// K値テーブルのアクセサ
        /// </summary>
        public override byte[] KValueNormal
        {
            // Same length as KValueWideVoltage (KTABLE_PARAMETER_COUNT bytes) but copied from
            // INDEX_NORMALMODE_K_VALUE instead of INDEX_WIDEVOLTAGEMODE_K_VALUE.
            get { return this.kTableNormal; }
        }

        /// <summary>
        /// K値テーブルのアクセサ
        /// </summary>
        public override byte[] KValueWideVoltage
        {
            get { return this.kTableWideVoltage; }
        }

        /// <summary>
        /// ターゲットクロックインデックスのアクセサ
        /// </summary>
        public byte[] IsTargetClockIndex
        {
            // Not an override: the 8 bytes copied from offset 0x3510 by analyzeWaitTable; since
            // that is the last analyze step, the array is filled once construction has finished.
            get { return this.targetClockIndex; }
        }

        /// <summary>
        /// wait値テーブルのアクセサ
        /// </summary>
        public uint[,] IsWaitTable
        {
            // The first index picks one of the 16 tables and the second the field: 0 TDR address,
            // 1 program wait, 2 verify wait, 3 command wait, matching the four start-address
            // constants.
            get { return this.waitTable; }
        }
        
        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="paramData">パラメータファイルデータ</param>
        internal PRMFileNecelFlowE(byte[] paramData) {
            // SMPデータを解析
			AnalyzedData(paramData);
		}

        /// <summary>
        /// パラメータファイルデータの解析を行います。
        /// </summary>
        /// <param name="paramData">パラメータファイルデータ</param>
        public override void AnalyzedData(byte[] paramData) {
            // Keeps a reference to the caller's array rather than a copy, so later changes the
            // caller makes to that buffer show through g_paramData.
            this.g_paramData = paramData;

            // SMPデータを解析
            this.analyzeParameterInformation(paramData);
            // Each step reads only from paramData and writes fields that no other step writes, yet
            // the order still matters on failure: the first step that throws stops the rest, so
            // fields of later steps keep their earlier values, or their defaults when called from
            // the constructor.
            this.analyzeFlowParameter(paramData);
            this.analyzeGlobalParameter(paramData);
            this.analyzeOptionByte(paramData);
            this.analyzeCommunicationDataParameter(paramData);
            this.analyzeSignatureSetting(paramData);
            this.analyzeMemoryBlockTable(paramData);
            this.analyzeParameterBlock(paramData);
            this.analyzeKTable(paramData);
            // The only step that fills the members declared in this class, IsTargetClockIndex and
            // IsWaitTable.
            this.analyzeWaitTable(paramData);
        }

        /// <summary>
        /// 製品タイプの返却
        /// </summary>
        /// <returns>製品タイプ</returns>
        internal override ManufactureType GetManufactureType()
        {
            // Fixed value that does not depend on the parsed data.
            return ManufactureType.Necel;
        }

        /// <summary>
        /// 設定情報の解析。
        /// </summary>
        /// <param name="paramData">解析する設定情報</param>
        private void analyzeParameterInformation(byte[] paramData) {
            // The header fields sit at fixed offsets; BitConverter decodes them in the machine's
            // byte order (BitConverter.IsLittleEndian), and each read throws when fewer bytes than
            // the field's width remain after its offset.
            try {
                // パラメータファイルバージョン
                this.parameterFileVersion = BitConverter.ToInt16(paramData, INDEX_PFVer);
                // PCRC
                this.pCrc = BitConverter.ToUInt32(paramData, INDEX_PCRC);
                // パラメータファイル番号
                this.pNo = BitConverter.ToUInt32(paramData, INDEX_PNO);
                // パラメータファイルバージョン
                this.pVer = BitConverter.ToUInt16(paramData, INDEX_PVER);

                // パラメータファイル名
                List<byte> tmp = new List<byte>();
                // Reads at most PFNAME_LENGTH bytes and stops at the first zero byte, so a name
                // that fills the whole field needs no terminator, and a zero first byte gives an
                // empty name.
                for (int i = 0; i < PFNAME_LENGTH; i++) {
                    if (paramData[INDEX_PFNAME + i] == 0x00) { break; }
                    tmp.Add(paramData[INDEX_PFNAME + i]);
                }
                // ASCII decoding replaces each byte above 0x7F with '?', so non-ASCII names come
                // out altered.
                this.pfName = System.Text.Encoding.ASCII.GetString(tmp.ToArray());
            } catch (Exception e) {
                // The check compares exact types, so only a plain Exception or SystemException is
                // rethrown unchanged; derived errors such as IndexOutOfRangeException,
                // ArgumentOutOfRangeException or ArgumentNullException from a short or null buffer
                // are wrapped below.
                if ((e.GetType() == typeof(Exception)) || (e.GetType() == typeof(SystemException))) {
                    throw;
                } else {
                    // The wrapper names the parameter "settingData" and keeps the original error
                    // as InnerException, so a caller can catch one ArgumentException type for any
                    // layout failure.
                    throw new ArgumentException("Analytical failure", "settingData", e);
                }
            }
        }

        /// <summary>
        /// フロー情報の解析。
        /// </summary>
        /// <param name="paramData">解析する設定情報</param>
        private void analyzeFlowParameter(byte[] paramData) {
            // Each type byte is cast straight to its enum; an out-of-range index throws, but an
            // undefined enum value does not.
            try {
                // FLOW
                this.flow = (FlowType)paramData[INDEX_FLOW];
                // TYPER
                this.typeR = (RType)paramData[INDEX_TYPER];
                // TYPESI
                this.typeSi = (SiType)paramData[INDEX_TYPESI];
                // TYPEB
                this.typeB = (BType)paramData[INDEX_TYPEB];
                // TYPEE
                this.typeE = (EType)paramData[INDEX_TYPEE];
                // TYPESE
                this.TypeSe = (SeType)paramData[INDEX_TYPESE];
                // TYPERD
                this.typeRd = (RdType)paramData[INDEX_TYPERD];
            } catch (Exception e) {
                if ((e.GetType() == typeof(Exception)) || (e.GetType() == typeof(SystemException))) {
                    throw;
                } else {
                    throw new ArgumentException("Analytical failure", "settingData", e);
                }
            }
        }

        /// <summary>
        /// グローバルパラメータの解析。
        /// </summary>
        /// <param name="paramData">解析する設定情報</param>
        private void analyzeGlobalParameter(byte[] paramData) {
            try {
                // The new array replaces multi before the copy runs, so if the copy throws, multi
                // is left zero-filled rather than holding its earlier contents.
                this.multi = new byte[GLOBAL_PARAMS_MULTI_COUNT];
                // MULTI
                Buffer.BlockCopy(paramData, INDEX_MULTI, this.multi, 0, GLOBAL_PARAMS_MULTI_COUNT);
                // CLKMAX
                this.clkMax = BitConverter.ToUInt32(paramData, INDEX_CLKMAX);
                // CLKX1MAX
                this.clkx1Max = BitConverter.ToUInt32(paramData, INDEX_CLKX1MAX);
                // CLKX1MIN
                this.clkx1Min = BitConverter.ToUInt32(paramData, INDEX_CLKX1MIN);
                // VDDMAX
                this.vddMax = paramData[INDEX_VDDMAX];
                // CODEF
                this.codef = (CommandOptionsType)paramData[INDEX_CODEF];
                // SFDEF
                this.sfDef = (SecurityFlagSettingNecelNewFlow)paramData[INDEX_SFDEF];
                // VDDMIN
                this.vddMin = paramData[INDEX_VDDMIN];
                // SCKMAX
                this.sckMax = BitConverter.ToUInt32(paramData, INDEX_SCKMAX);
                // SCKMIN
                this.sckMin = BitConverter.ToUInt32(paramData, INDEX_SCKMIN);
                // BPSMAX
                this.bpsMax = BitConverter.ToUInt32(paramData, INDEX_BPSMAX);
                // BPSMIN
                this.bpsMin = BitConverter.ToUInt32(paramData, INDEX_BPSMIN);
                // CLKX1DEF
                this.clkx1Def = BitConverter.ToUInt32(paramData, INDEX_CLKX1DEF);
                // SCKDEF
                this.sckDef = BitConverter.ToUInt32(paramData, INDEX_SCKDEF);
                // BPSDEF
                this.bpsDef = BitConverter.ToUInt32(paramData, INDEX_BPSDEF);
                // VDDDEF
                this.vddDef = paramData[INDEX_VDDDEF];
                // COMDEF
                this.comDef = paramData[INDEX_COMDEF];
            } catch (Exception e) {
                // Fields read before a failing read in this block have already been overwritten
                // when the exception leaves, so a failure can leave the global settings partly
                // updated.
                if ((e.GetType() == typeof(Exception)) || (e.GetType() == typeof(SystemException))) {
                    throw;
                } else {
                    throw new ArgumentException("Analytical failure", "settingData", e);
                }
            }
        }

        /// <summary>
        /// オプションバイトの解析
        /// </summary>
        /// <param name="paramData">解析する設定情報</param>
        private void analyzeOptionByte(byte[] paramData) {
            try {
                // Both arrays are replaced before the loop, and index k of each describes the same
                // option-byte block.
                this.optionByteDef = new uint[OPTION_BYTE_BLOCKNUM];
                this.optionByteSet = new byte[OPTION_BYTE_BLOCKNUM];

                for (int index = 0; index < OPTION_BYTE_BLOCKNUM; index++) {
                    // Default values are 4-byte reads spaced OPTION_BYTE_BLOCKLEN bytes apart,
                    // e.g. block 2 starts at INDEX_OPTION_BYTEDEF + 2 * OPTION_BYTE_BLOCKLEN,
                    // while the settings are packed one byte per block from INDEX_OPTION_BYTESET.
                    this.optionByteDef[index] = BitConverter.ToUInt32(paramData, INDEX_OPTION_BYTEDEF + (OPTION_BYTE_BLOCKLEN * index));
                    this.optionByteSet[index] = paramData[INDEX_OPTION_BYTESET + index];
                }
            } catch (Exception e) {
                if ((e.GetType() == typeof(Exception)) || (e.GetType() == typeof(SystemException))) {
                    throw;
                } else {
                    throw new ArgumentException("Analytical failure", "settingData", e);
                }
            }
        }

        /// <summary>
        /// コミュニケーションパラメータの解析
        /// </summary>
        /// <param name="paramData">解析する設定情報</param>
        private void analyzeCommunicationDataParameter(byte[] paramData) {

            try {
                // A fresh array is built on each call, so no mode record from an earlier parse
                // survives.
                this.communicationModeSetting = new CommunicationMode[COMMUNICATIONMODE_COUNT];

                for (int index = 0; index < COMMUNICATIONMODE_COUNT; index++) {

                    // Each mode record is COMMUNICATIONMODE_SIZE bytes long, and field offsets
                    // such as INDEX_CCLK are relative to the record start; e.g. the third record's
                    // CCLK is read at INDEX_PARAMETERFILE_COMMUNICATIONMODE_PARAMETER + 2 *
                    // COMMUNICATIONMODE_SIZE + INDEX_CCLK.
                    int offset = (INDEX_PARAMETERFILE_COMMUNICATIONMODE_PARAMETER + COMMUNICATIONMODE_SIZE * index);
                    // FLMD
                    this.communicationModeSetting[index].FLMD = paramData[offset + INDEX_FLMD];
                    // CMOD
                    this.communicationModeSetting[index].CMOD = paramData[offset + INDEX_CMOD];
                    // CFLG
                    this.communicationModeSetting[index].CFLG = (CustomFlagType)paramData[offset + INDEX_CFLG];
                    // CCLK
                    this.communicationModeSetting[index].CCLK = BitConverter.ToUInt32(paramData, offset + INDEX_CCLK);
                    // CSTRING
                    List<byte> tmp = new List<byte>();
                    // Same zero-terminated, length-capped read as the file name, limited to
                    // CSTRING_LENGTH bytes inside the current record.
                    for (int i = 0; i < CSTRING_LENGTH; i++) {
                        if (paramData[offset + INDEX_CSTRING + i] == 0x00) { break; }
                        tmp.Add(paramData[offset + INDEX_CSTRING + i]);
                    }
                    this.communicationModeSetting[index].CSTRING = System.Text.Encoding.ASCII.GetString(tmp.ToArray());
                }
            } catch (Exception e) {
                if ((e.GetType() == typeof(Exception)) || (e.GetType() == typeof(SystemException))) {
                    throw;
                } else {
                    throw new ArgumentException("Analytical failure", "settingData", e);
                }
            }
        }

        /// <summary>
        /// シグネチャ情報の解析
        /// </summary>
        /// <param name="paramData">解析する設定情報</param>
        private void analyzeSignatureSetting(byte[] paramData) {
            try {
                // One entry per signature record, PARAMS_SIGNATURE_COUNT in all, read whether or
                // not a record is in use.
                this.signatureSetting = new SignatureNewFlow[PARAMS_SIGNATURE_COUNT];

                for (int index = 0; index < PARAMS_SIGNATURE_COUNT; index++) {
                    // Records are SIGNATURE_PARAMETER_SIZE bytes apart, and each INDEX_ field
                    // constant is added to the record start, e.g. record 1's PMEMSIZE sits at
                    // INDEX_PARAMETERFILE_SIGNATURE_BASE + SIGNATURE_PARAMETER_SIZE +
                    // INDEX_PMEMSIZE.
                    int offset = (INDEX_PARAMETERFILE_SIGNATURE_BASE + SIGNATURE_PARAMETER_SIZE * index);
                    // SIG
                    this.signatureSetting[index].SIG = new byte[SIGNATURE_LENGTH];
                    // Each entry gets its own SIG array before the copy, so entries never share a
                    // signature buffer.
                    Buffer.BlockCopy(paramData, offset + INDEX_SIGNATURE, this.signatureSetting[index].SIG, 0, SIGNATURE_LENGTH);
                    // PMEMBO
                    this.signatureSetting[index].PMEMBO = BitConverter.ToUInt16(paramData, offset + INDEX_PMEMBO);
                    // PMEMSIZE
                    this.signatureSetting[index].PMEMSIZE = BitConverter.ToUInt32(paramData, offset + INDEX_PMEMSIZE);
                    // PBLOCK
                    this.signatureSetting[index].PBLOCK = BitConverter.ToUInt16(paramData, offset + INDEX_PBLOCK);
                    // PRMB
                    this.signatureSetting[index].PRMB = paramData[offset + INDEX_PRMBLOCK];
                    // DEVNAME
                    List<byte> tmp = new List<byte>();
                    // Device names use the same zero-terminated, length-capped read, capped at
                    // DEVICENAME_LENGTH bytes.
                    for (int i = 0; i < DEVICENAME_LENGTH; i++) {
                        if (paramData[offset + INDEX_DEVICENAME + i] == 0x00) { break; }
                        tmp.Add(paramData[offset + INDEX_DEVICENAME + i]);
                    }
                    this.signatureSetting[index].DEVNAME = System.Text.Encoding.ASCII.GetString(tmp.ToArray());
                    // DFWV1
                    this.signatureSetting[index].DFWV1 = BitConverter.ToUInt32(paramData, offset + INDEX_DFWV1);
                    // DFWV2
                    this.signatureSetting[index].DFWV2 = BitConverter.ToUInt32(paramData, offset + INDEX_DFWV2);
                    // DFWV3
                    this.signatureSetting[index].DFWV3 = BitConverter.ToUInt32(paramData, offset + INDEX_DFWV3);
                    // DFWV4
                    this.signatureSetting[index].DFWV4 = BitConverter.ToUInt32(paramData, offset + INDEX_DFWV4);
                    // DMEMSIZE
                    this.signatureSetting[index].DMEMSIZE = BitConverter.ToUInt32(paramData, offset + INDEX_DMEMSIZE);
                    // DBLOCK
                    this.signatureSetting[index].DBLOCK = BitConverter.ToUInt16(paramData, offset + INDEX_DBLOCK);
                    // DMEMBO
                    this.signatureSetting[index].DMEMBO = BitConverter.ToUInt16(paramData, offset + INDEX_DMEMBO);
                }
            } catch (Exception e) {
                if ((e.GetType() == typeof(Exception)) || (e.GetType() == typeof(SystemException))) {
                    throw;
                } else {
                    throw new ArgumentException("Analytical failure", "settingData", e);
                }
            }
        }

        /// <summary>
        /// メモリブロック情報の解析
        /// </summary>
        /// <param name="paramData">解析する設定情報</param>
        private void analyzeMemoryBlockTable(byte[] paramData) {
            try {
                this.progMemoryBlock = new uint[MEMORYBLOCK_COUNT];
                this.dataMemoryBlock = new uint[MEMORYBLOCK_COUNT];

                for (int index = 0; index < MEMORYBLOCK_COUNT; index++) {
                    // Program and data tables are parallel arrays of 4-byte values, each read from
                    // its own base offset; entry k is at base + 4k, e.g. entry 3 at base + 12.
                    this.progMemoryBlock[index] = BitConverter.ToUInt32(paramData, INDEX_PARAMETERFILE_PMEMORYBLOCKTABLE_PARAMETER + (index * 4));
                    this.dataMemoryBlock[index] = BitConverter.ToUInt32(paramData, INDEX_PARAMETERFILE_DMEMORYBLOCKTABLE_PARAMETER + (index * 4));
                }
            } catch (Exception e) {
                if ((e.GetType() == typeof(Exception)) || (e.GetType() == typeof(SystemException))) {
                    throw;
                } else {
                    throw new ArgumentException("Analytical failure", "settingData", e);
                }
            }
        }

        /// <summary>
        /// パラメータブロック情報の解析
        /// </summary>
        /// <param name="paramData">解析する設定情報</param>
        private void analyzeParameterBlock(byte[] paramData) {
            try {
                // Rows are stored back to back in the file, so the whole table is one contiguous
                // run of PARAMETER_BLOCK_COUNT * PARAMETERBLOCKTABLE_PARAMETER_COUNT values.
                this.parameterBlock = new uint[PARAMETER_BLOCK_COUNT, PARAMETERBLOCKTABLE_PARAMETER_COUNT];

                for (int i = 0; i < PARAMETER_BLOCK_COUNT; i++) {
                    for (int j = 0; j < PARAMETERBLOCKTABLE_PARAMETER_COUNT; j++) {
                        // テーブル単位(ブロック単位)
                        int parameterOffset = (i * PARAMETERBLOCKTABLE_PARAMETER_COUNT * 4);
                        // Element [i, j] sits at the base + 4 * (i *
                        // PARAMETERBLOCKTABLE_PARAMETER_COUNT + j); for i = 1, j = 2 that is base
                        // + 4 * PARAMETERBLOCKTABLE_PARAMETER_COUNT + 8.
                        int index = (parameterOffset + INDEX_PARAMETERFILE_PARAMETERBLOCKTABLE_PARAMETER + (4 * j));

                        this.parameterBlock[i, j] = BitConverter.ToUInt32(paramData, index);
                    }
                }
            } catch (Exception e) {
                if ((e.GetType() == typeof(Exception)) || (e.GetType() == typeof(SystemException))) {
                    throw;
                } else {
                    throw new ArgumentException("Analytical failure", "settingData", e);
                }
            }
        }

        /// <summary>
        /// K値テーブル情報の解析
        /// </summary>
        /// <param name="paramData">解析する設定情報</param>
        private void analyzeKTable(byte[] paramData) {
            try {
                this.kTableNormal = new byte[KTABLE_PARAMETER_COUNT];
                this.kTableWideVoltage = new byte[KTABLE_PARAMETER_COUNT];
                // Both K tables are copied byte for byte from their own offsets; BlockCopy throws
                // ArgumentException when the buffer ends before the last byte, and that error is
                // wrapped like the others.
                Buffer.BlockCopy(paramData, INDEX_NORMALMODE_K_VALUE, this.kTableNormal, 0, KTABLE_PARAMETER_COUNT);
                Buffer.BlockCopy(paramData, INDEX_WIDEVOLTAGEMODE_K_VALUE, this.kTableWideVoltage, 0, KTABLE_PARAMETER_COUNT);

            } catch (Exception e) {
                if ((e.GetType() == typeof(Exception)) || (e.GetType() == typeof(SystemException))) {
                    throw;
                } else {
                    throw new ArgumentException("Analytical failure", "settingData", e);
                }
            }
        }

        /// <summary>
        /// Vddによるwait時間設定テーブルの解析
        /// </summary>
        /// <param name="parameter">解析する設定情報</param>
        private void analyzeWaitTable(byte[] parameter) {
            try {
                // ターゲットクロックインデックスの解析
                this.targetClockIndex = new byte[WAIT_TABLE_CLOCK_INDEX_COUNT];
                // Copies bytes 0x3510 to 0x3517 of the image; these come just before the wait
                // tables that start at 0x3520.
                Buffer.BlockCopy(parameter, INDEX_TARGET_CLOCK, this.targetClockIndex, 0, WAIT_TABLE_CLOCK_INDEX_COUNT);

                this.waitTable = new uint[WAIT_TABLE_TABLE_COUNT, WAIT_TABLE_PARAMETER_COUNT];
                // Each table takes 16 bytes, four consecutive uints whose start constants are 4
                // apart, so table j begins at 0x3520 + 16j: table 1's TDR value is at 0x3530, and
                // table 15's command wait at 0x352C + 240 = 0x361C, so the image must hold at
                // least 0x3620 bytes.
                int i = 0;
                // wait時間設定テーブルの解析
                for (int j = 0; j < WAIT_TABLE_TABLE_COUNT; j++) {
                    // テーブル単位(ブロック単位)
                    i = j * 16;
                    // offsetを加算し、各テーブルのパラメータの先頭位置を算出する。
                    waitTable[j, 0] = BitConverter.ToUInt32(parameter, WAIT_TABLE_TDR_START_ADDRESS + i);
                    waitTable[j, 1] = BitConverter.ToUInt32(parameter, WAIT_TABLE_PROGRAM_WAIT_START_ADDRESS + i);
                    waitTable[j, 2] = BitConverter.ToUInt32(parameter, WAIT_TABLE_VERIFY_WAIT_START_ADDRESS + i);
                    waitTable[j, 3] = BitConverter.ToUInt32(parameter, WAIT_TABLE_COMMAND_WAIT_START_ADDRESS + i);
                }
            } catch (Exception e) {
                if ((e.GetType() == typeof(Exception)) || (e.GetType() == typeof(SystemException))) {
                    // Exact-type check as in the other steps; since this is the last step, an
                    // error here leaves every other parsed field already updated.
                    throw;
                } else {
                    throw new ArgumentException("Analytical failure", "settingData", e);
                }
            }
        }
    }
}
