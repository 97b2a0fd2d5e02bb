/*
 * Describes the binary layout of a parameter file as a chain of byte offsets, with protected
 * fields and abstract properties for each decoded value. Decoding itself is left to subclasses. In
 * this class AnalyzedData only keeps the raw array, which GetByteArray hands back, and IsCrcError
 * throws. IsCheckDeviceCanUse and GetDeviceName read the signature table, so a subclass must fill
 * it before either is called. The regions run in order: header, flow info, global parameters,
 * option bytes, communication modes, signatures, memory block tables, parameter blocks and K
 * tables.
 */
namespace GarriNix.StickGangWriter.Setup {
    using System;
    using System.IO;

    /// <summary>
    /// パラメータファイルクラス
    /// </summary>
    abstract class PRMFileNecelNewFlow : PRMFile {
        /// <summary>
        /// Public count of MULTI entries. The offset table separately reserves 16 bytes for MULTI,
        /// from INDEX_MULTI up to INDEX_CLKMAX.
        /// </summary>
        public const int GLOBAL_PARAMS_MULTI_COUNT = 8;

        /// <summary>
        /// Decoded header and global values, one field per offset below. They keep their defaults
        /// unless a subclass fills them.
        /// </summary>
        protected short parameterFileVersion;
        protected uint pCrc;
        protected uint pNo;
        protected ushort pVer;
        protected string pfName;
        protected FlowType flow;
        protected RType typeR;
        protected SiType typeSi;
        protected BType typeB;
        protected EType typeE;
        protected SeType typeSe;
        protected RdType typeRd;
        protected byte[] multi;
        protected uint clkMax;
        protected uint clkx1Max;
        protected uint clkx1Min;
        protected byte vddMax;
        protected CommandOptionsType codef;
        protected SecurityFlagSettingNecelNewFlow sfDef;
        protected byte vddMin;
        protected uint sckMax;
        protected uint sckMin;
        protected uint bpsMax;
        protected uint bpsMin;
        protected uint clkx1Def;
        protected uint sckDef;
        protected uint bpsDef;
        protected byte vddDef;
        protected ushort comDef;
        /// <summary>
        /// Decoded option-byte region; the layout gives it OPTION_BYTE_BLOCKNUM blocks of
        /// OPTION_BYTE_BLOCKLEN bytes.
        /// </summary>
        protected uint[] optionByteDef;
        protected byte[] optionByteSet;
        protected CommunicationMode[] communicationModeSetting;
        protected SignatureNewFlow[] signatureSetting;
        /// <summary>
        /// Decoded copies of the memory block tables and parameter block table that follow the
        /// signature region.
        /// </summary>
        protected uint[] progMemoryBlock;
        protected uint[] dataMemoryBlock;
        protected uint[,] parameterBlock;
        protected byte[] kTableNormal;
        protected byte[] kTableWideVoltage;
        /// <summary>
        /// Raw image stored by AnalyzedData. GetByteArray returns this same array reference, so a
        /// change made through either one shows in the other.
        /// </summary>
        protected byte[] g_paramData;

        /// <summary>
        /// パラメータファイルフォーマット
        /// Start of Param File table for STICK 3.14
        /// Ver. Info [16byte]
        /// </summary>
        protected static readonly int INDEX_PFVer  = 0x0000;
        /// <summary>
        /// Static readonly fields initialize in textual order, so each offset must stay below the
        /// ones it is built from; moved above them it would read 0. The trailing type notes give
        /// the size of the field being skipped, e.g. the 2-byte PFVer puts PCRC at 2 and the 4-byte
        /// CRC puts PNO at 6.
        /// </summary>
        protected static readonly int INDEX_PCRC   = INDEX_PFVer  + 2; // SHORT
        protected static readonly int INDEX_PNO    = INDEX_PCRC   + 4; // LONG
        protected static readonly int INDEX_PVER   = INDEX_PNO    + 4; // SHORT
        /// <summary>
        /// PFNAME starts at 16 and runs 32 bytes to 47, which puts the flow block at 48 (0x30).
        /// </summary>
        protected static readonly int INDEX_PFNAME = INDEX_PVER   + 6;
        protected static readonly int PFNAME_LENGTH = 32;

        // Flow Support Info [16byte]
        protected static readonly int INDEX_PARAMETERFILE_FLOW_BASE  = INDEX_PFNAME + PFNAME_LENGTH; //0x0030
        protected static readonly int INDEX_FLOW = INDEX_PARAMETERFILE_FLOW_BASE;
        /// <summary>
        /// The flow and type bytes sit one after another at 48 to 54 of the 16-byte flow block.
        /// </summary>
        protected static readonly int INDEX_TYPER  = INDEX_PARAMETERFILE_FLOW_BASE + 1;
        protected static readonly int INDEX_TYPESI = INDEX_PARAMETERFILE_FLOW_BASE + 2;
        protected static readonly int INDEX_TYPEB  = INDEX_PARAMETERFILE_FLOW_BASE + 3;
        protected static readonly int INDEX_TYPEE  = INDEX_PARAMETERFILE_FLOW_BASE + 4;
        protected static readonly int INDEX_TYPESE = INDEX_PARAMETERFILE_FLOW_BASE + 5;
        protected static readonly int INDEX_TYPERD = INDEX_PARAMETERFILE_FLOW_BASE + 6;

        // Global Parameter [64byte]
        protected static readonly int INDEX_PARAMETERFILE_GLOBAL_BASE = INDEX_PARAMETERFILE_FLOW_BASE + 16; // 0x0040
        protected static readonly int INDEX_MULTI    = INDEX_PARAMETERFILE_GLOBAL_BASE;
        /// <summary>
        /// Global offsets are fixed distances from the base rather than chained, so editing one
        /// does not move the rest. MULTI takes 64 to 79 and CLKMAX starts at 80.
        /// </summary>
        protected static readonly int INDEX_CLKMAX   = INDEX_PARAMETERFILE_GLOBAL_BASE + 16; // INDEX_MULTI + (4 * 4);
        protected static readonly int INDEX_CLKX1MAX = INDEX_PARAMETERFILE_GLOBAL_BASE + 20; // INDEX_CLKMAX + 4;
        protected static readonly int INDEX_CLKX1MIN = INDEX_PARAMETERFILE_GLOBAL_BASE + 24; // INDEX_CLKX1MAX + 4;
        protected static readonly int INDEX_VDDMAX   = INDEX_PARAMETERFILE_GLOBAL_BASE + 28; // INDEX_CLKX1MIN + 4;
        /// <summary>
        /// Four one-byte fields fill 92 to 95, from VDDMAX to VDDMIN, so SCKMAX starts on 96.
        /// </summary>
        protected static readonly int INDEX_CODEF    = INDEX_PARAMETERFILE_GLOBAL_BASE + 29;
        protected static readonly int INDEX_SFDEF    = INDEX_PARAMETERFILE_GLOBAL_BASE + 30;
        protected static readonly int INDEX_VDDMIN   = INDEX_PARAMETERFILE_GLOBAL_BASE + 31;
        protected static readonly int INDEX_SCKMAX   = INDEX_PARAMETERFILE_GLOBAL_BASE + 32;
        protected static readonly int INDEX_SCKMIN   = INDEX_PARAMETERFILE_GLOBAL_BASE + 36;
        protected static readonly int INDEX_BPSMAX   = INDEX_PARAMETERFILE_GLOBAL_BASE + 40;
        protected static readonly int INDEX_BPSMIN   = INDEX_PARAMETERFILE_GLOBAL_BASE + 44;
        protected static readonly int INDEX_CLKX1DEF = INDEX_PARAMETERFILE_GLOBAL_BASE + 48;
        protected static readonly int INDEX_SCKDEF   = INDEX_PARAMETERFILE_GLOBAL_BASE + 52;
        protected static readonly int INDEX_BPSDEF   = INDEX_PARAMETERFILE_GLOBAL_BASE + 56;
        protected static readonly int INDEX_VDDDEF   = INDEX_PARAMETERFILE_GLOBAL_BASE + 60;
        /// <summary>
        /// COMDEF at 125 is a ushort, so it ends at 126, inside the 64-byte global block that ends
        /// before 128.
        /// </summary>
        protected static readonly int INDEX_COMDEF   = INDEX_PARAMETERFILE_GLOBAL_BASE + 61;

        // Parameter Block of Option Byte
        // OPB00-03/OPB04-07/OPB08-11/OPB12-15/OPB16-19/OPB20-23/OPB24-27/OPB28-31 no2040 64Byte
        // OPB00-03/OPB04-07/OPB08-11/OPB12-15/OPB16-19/OPB20-23/OPB24-27/OPB28-31/OPB32-35 no2130 72Byte
        // When defining VALUEX4 values, arrange them in reverse order X4 X3 X2 X1 to match the values in the setting file
        protected static readonly int OPTION_BYTE_LENGTH = 36;
        /// <summary>
        /// Nine blocks of four bytes give the 36-byte OPTION_BYTE_LENGTH, the nine-group layout in
        /// the comment above.
        /// </summary>
        protected static readonly int OPTION_BYTE_BLOCKNUM = 9;
        protected static readonly int OPTION_BYTE_BLOCKLEN = 4;
        /// <summary>
        /// 64 + 64 = 128 (0x80), right after the global block.
        /// </summary>
        protected static readonly int INDEX_PARAMETERFILE_OPTION_BASE = INDEX_PARAMETERFILE_GLOBAL_BASE + 64; // 0x00080
        protected static readonly int INDEX_OPTION_BYTEDEF = INDEX_PARAMETERFILE_OPTION_BASE;
        /// <summary>
        /// Set values follow the 36 default bytes, at 128 + 36 = 164.
        /// </summary>
        protected static readonly int INDEX_OPTION_BYTESET = INDEX_PARAMETERFILE_OPTION_BASE + OPTION_BYTE_LENGTH;

        // CommunicationMode Block
        // CMODE communication mode setting table (32byte x 8 modes)
        protected static readonly int COMMUNICATIONMODE_COUNT = 8;
        protected static readonly int COMMUNICATIONMODE_SIZE = 32;
        /// <summary>
        /// 128 + 48 = 176 (0xB0).
        /// </summary>
        protected static readonly int INDEX_PARAMETERFILE_COMMUNICATIONMODE_PARAMETER = INDEX_PARAMETERFILE_OPTION_BASE + 48; // 0x00B0
        /// <summary>
        /// Offsets inside one 32-byte mode record: FLMD 0, CMOD 1, a 2-byte CFLG at 2, a 4-byte
        /// CCLK at 4, and CSTRING at 8. CSTRING's 24 bytes end the record exactly at 32.
        /// </summary>
        protected static readonly int INDEX_FLMD = 0;
        protected static readonly int INDEX_CMOD = INDEX_FLMD + 1;
        protected static readonly int INDEX_CFLG = INDEX_CMOD + 1; // CFLG communication flag
        protected static readonly int INDEX_CCLK = INDEX_CFLG + 2;
        protected static readonly int INDEX_CSTRING = INDEX_CCLK + 4;
        protected static readonly int CSTRING_LENGTH = 24; // length (24 bytes) for the communication string

        // Signature Block
        // Signature setting table (96 byte x 32 strings)
        protected static readonly int PARAMS_SIGNATURE_COUNT = 32; // シグネチャの数
        protected static readonly int SIGNATURE_LENGTH = 30; // シグネチャの文字数
        protected static readonly int SIGNATURE_PARAMETER_SIZE = 3 * 32; // 96; // シグネチャのパラメータのサイズ
        /// <summary>
        /// 176 + 8 × 32 = 432.
        /// </summary>
        protected static readonly int INDEX_PARAMETERFILE_SIGNATURE_BASE = INDEX_PARAMETERFILE_COMMUNICATIONMODE_PARAMETER + (COMMUNICATIONMODE_COUNT * COMMUNICATIONMODE_SIZE); // 0x01B0 (432)
        /// <summary>
        /// Offsets inside one 96-byte signature record: a 30-character signature, PMEMBO 30,
        /// PMEMSIZE 32, PBLOCK 36, PRMBLOCK 38 and a 25-byte device name at 39. Four 4-byte DFWV
        /// fields follow from 64, then DMEMSIZE 80, DBLOCK 84 and DMEMBO 86.
        /// </summary>
        protected static readonly int INDEX_SIGNATURE = 0;
        protected static readonly int INDEX_PMEMBO = INDEX_SIGNATURE + SIGNATURE_LENGTH; // 30
        protected static readonly int INDEX_PMEMSIZE = INDEX_PMEMBO + 2;
        protected static readonly int INDEX_PBLOCK = INDEX_PMEMSIZE + 4;
        protected static readonly int INDEX_PRMBLOCK = INDEX_PBLOCK + 2;
        protected static readonly int INDEX_DEVICENAME = INDEX_PRMBLOCK + 1; // 39
        protected static readonly int DEVICENAME_LENGTH = 25;
        protected static readonly int INDEX_DFWV1 = INDEX_DEVICENAME + DEVICENAME_LENGTH; // 64
        protected static readonly int INDEX_DFWV2 = INDEX_DFWV1 + 4;
        protected static readonly int INDEX_DFWV3 = INDEX_DFWV2 + 4;
        protected static readonly int INDEX_DFWV4 = INDEX_DFWV3 + 4;
        protected static readonly int INDEX_DMEMSIZE = INDEX_DFWV4 + 4;
        protected static readonly int INDEX_DBLOCK = INDEX_DMEMSIZE + 4;
        protected static readonly int INDEX_DMEMBO = INDEX_DBLOCK + 2;  // 86

        // Memory Block Table
        protected static readonly int MEMORYBLOCK_COUNT = 1024;
        /// <summary>
        /// 432 + 32 × 96 = 3504.
        /// </summary>
        protected static readonly int INDEX_PARAMETERFILE_PMEMORYBLOCKTABLE_PARAMETER = INDEX_PARAMETERFILE_SIGNATURE_BASE + (PARAMS_SIGNATURE_COUNT * SIGNATURE_PARAMETER_SIZE); // 3504
        /// <summary>
        /// Each memory block entry is 4 bytes, so each 1024-entry table spans 4096 bytes: 3504 +
        /// 4096 = 7600.
        /// </summary>
        protected static readonly int INDEX_PARAMETERFILE_DMEMORYBLOCKTABLE_PARAMETER = INDEX_PARAMETERFILE_PMEMORYBLOCKTABLE_PARAMETER + (MEMORYBLOCK_COUNT * 4); // 7600
        /// <summary>
        /// 7600 + 4096 = 11696.
        /// </summary>
        protected static readonly int INDEX_PARAMETERFILE_PARAMETERBLOCKTABLE_PARAMETER = INDEX_PARAMETERFILE_DMEMORYBLOCKTABLE_PARAMETER + (MEMORYBLOCK_COUNT * 4); // 11696
        protected static readonly int PARAMETERBLOCKTABLE_PARAMETER_COUNT = 100;
        protected static readonly int PARAMETER_BLOCK_COUNT = 4;

       // Ktable [130Byte]
        protected static readonly int INDEX_NORMALMODE_K_VALUE = INDEX_PARAMETERFILE_PARAMETERBLOCKTABLE_PARAMETER + (PARAMETERBLOCKTABLE_PARAMETER_COUNT * PARAMETER_BLOCK_COUNT * 4); // 13296
        /// <summary>
        /// The normal K table gets a 144-byte slot, and its 130 values use the first 130 bytes of
        /// it.
        /// </summary>
        protected static readonly int INDEX_WIDEVOLTAGEMODE_K_VALUE = INDEX_NORMALMODE_K_VALUE + 144; // 13440
        protected static readonly int KTABLE_PARAMETER_COUNT = 130;

        /// <summary>
        /// プロパティ：パラメータファイルフォーマット
        /// </summary>
        /// <value>パラメータファイルフォーマット</value>
        public abstract short PFVer { get; set; }

        /// <summary>
        /// プロパティ：CRC値
        /// </summary>
        /// <value>CRC</value>
        public abstract uint PCrc { get; set; }

        /// <summary>
        /// プロパティ：PN
        /// </summary>
        /// <value>PN</value>
        public abstract uint PNo { get; set; }

        /// <summary>
        /// プロパティ：パラメータバージョン
        /// </summary>
        /// <value>パラメータバージョン</value>
        public abstract ushort PVer { get; set; }

        /// <summary>
        /// プロパティ：パラメータ名
        /// </summary>
        /// <value>パラメータ名</value>
        public abstract string PfName { get; set; }

        /// <summary>
        /// プロパティ：FLOW
        /// </summary>
        /// <value>FLOW</value>
        public abstract FlowType Flow { get; set; }

        /// <summary>
        /// プロパティ：TYPER
        /// </summary>
        /// <value>TYPER</value>
        public abstract RType TypeR { get; set; }

        /// <summary>
        /// プロパティ：TYPESI
        /// </summary>
        /// <value>TYPESI</value>
        public abstract SiType TypeSi { get; set; }

        /// <summary>
        /// プロパティ：TYPEB
        /// </summary>
        /// <value>TYPEB</value>
        public abstract BType TypeB { get; set; }

        /// <summary>
        /// プロパティ：TYPEE
        /// </summary>
        /// <value>TYPEE</value>
        public abstract EType TypeE { get; set; }

        /// <summary>
        /// プロパティ：TYPESE
        /// </summary>
        /// <value>TYPESE</value>
        public abstract SeType TypeSe { get; set; }

        /// <summary>
        /// プロパティ：TYPERD
        /// </summary>
        /// <value>TYPERD</value>
        public abstract RdType TypeRd { get; set; }

        /// <summary>
        /// プロパティ：MULTI
        /// </summary>
        /// <value>MULTI</value>
        public abstract byte[] Multi { get; set; }

        /// <summary>
        /// プロパティ：CLKMAX
        /// </summary>
        /// <value>CLKMAX</value>
        public abstract uint ClkMax { get; set; }

        /// <summary>
        /// プロパティ：CLKX1MAX
        /// </summary>
        /// <value>CLKX1MAX</value>
        public abstract uint Clkx1Max { get; set; }

        /// <summary>
        /// プロパティ：CLKX1MIN
        /// </summary>
        /// <value>CLKX1MIN</value>
        public abstract uint Clkx1Min { get; set; }

        /// <summary>
        /// プロパティ：VDDMAX
        /// </summary>
        /// <value>VDDMAX</value>
        public abstract byte VddMax { get; set; }

        /// <summary>
        /// プロパティ：CODE
        /// </summary>
        /// <value>CODE</value>
        public abstract CommandOptionsType Codef { get; set; }

        /// <summary>
        /// プロパティ：SfDef
        /// </summary>
        /// <value>SfDef</value>
        public abstract SecurityFlagSettingNecelNewFlow SfDef { get; set; }

        /// <summary>
        /// プロパティ：VDDMIN
        /// </summary>
        /// <value>VDDMIN</value>
        public abstract byte VddMin { get; set; }

        /// <summary>
        /// プロパティ：SCKMAX
        /// </summary>
        /// <value>SCKMAX</value>
        public abstract uint SckMax { get; set; }

        /// <summary>
        /// プロパティ：SCKMIN
        /// </summary>
        /// <value>SCKMIN</value>
        public abstract uint SckMin { get; set; }

        /// <summary>
        /// プロパティ：BPSMAX
        /// </summary>
        /// <value>BPSMAX</value>
        public abstract uint BpsMax { get; set; }

        /// <summary>
        /// プロパティ：BPSMIN
        /// </summary>
        /// <value>BPSMIN</value>
        public abstract uint BpsMin { get; set; }

        /// <summary>
        /// プロパティ：CLKX1DEF
        /// </summary>
        /// <value>CLKX1DEF</value>
        public abstract uint Clkx1Def { get; set; }

        /// <summary>
        /// プロパティ：SCKDEF
        /// </summary>
        /// <value>SCKDEF</value>
        public abstract uint SckDef { get; set; }

        /// <summary>
        /// プロパティ：BPSDEF
        /// </summary>
        /// <value>BPSDEF</value>
        public abstract uint BpsDef { get; set; }

        /// <summary>
        /// プロパティ：VDDDEF
        /// </summary>
        /// <value>VDDDEF</value>
        public abstract byte VddDef { get; set; }

        /// <summary>
        /// プロパティ：COMDEF
        /// </summary>
        /// <value>COMDEF</value>
        public abstract ushort ComDef { get; set; }

        /// <summary>
        /// プロパティ：オプションバイトのパラメータブロック初期値
        /// </summary>
        /// <value>オプションバイトのパラメータブロック初期値</value>
        public abstract uint[] OptionByteDef { get; }

        /// <summary>
        /// プロパティ：オプションバイトのパラメータブロック設定値
        /// </summary>
        /// <value>オプションバイトのパラメータブロック設定値</value>
        public abstract byte[] OptionByteSet { get; }

        /// <summary>
        /// プロパティ：マイコンコマンドパラメータブロック
        /// </summary>
        /// <value>マイコンコマンドパラメータブロック</value>
        public abstract CommunicationMode[] CommunicationModeSetting { get; set; }

        /// <summary>
        /// プロパティ：マイコン認証情報パラメータブロック
        /// </summary>
        /// <value>マイコン認証情報パラメータブロック</value>
        public abstract SignatureNewFlow[] SignatureSetting { get; set; }

        /// <summary>
        /// プロパティ：プログラムメモリブロック
        /// </summary>
        /// <value>プログラムメモリブロック</value>
        public abstract uint[] ProgMemoryBlock { get; }

        /// <summary>
        /// プロパティ：データメモリブロック
        /// </summary>
        /// <value>データメモリブロック</value>
        public abstract uint[] DataMemoryBlock { get; }

        /// <summary>
        /// Decoded parameter block table, laid out in the file as
        /// PARAMETERBLOCKTABLE_PARAMETER_COUNT rows of PARAMETER_BLOCK_COUNT four-byte values.
        /// </summary>
        public abstract uint[,] PrmBlock { get; }

        /// <summary>
        /// K table values read from INDEX_NORMALMODE_K_VALUE.
        /// </summary>
        public abstract byte[] KValueNormal { get; }

        /// <summary>
        /// K table values read from INDEX_WIDEVOLTAGEMODE_K_VALUE.
        /// </summary>
        public abstract byte[] KValueWideVoltage { get; }

        /// <summary>
        /// プロパティ：CRCエラー確認
        /// </summary>
        /// <value>true:エラー有り</value>
        public override bool IsCrcError
        {
            // Throws on every read in this class; a subclass must override it before PRMFile
            // callers can query CRC status.
            get { throw new Exception("The method or operation is not implemented."); }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal PRMFileNecelNewFlow() {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="paramData"></param>
        internal PRMFileNecelNewFlow(byte[] paramData)
        {
        }

        /// <summary>
        /// パラメータファイルのPBlockが0より大きいならTrueを返す
        /// </summary>
        public override bool IsCheckDeviceCanUse(byte sigNo) {
            // sigNo must index the array the subclass filled, and the file layout holds 32
            // entries. An out-of-range index throws IndexOutOfRangeException, and a null table
            // throws NullReferenceException.
            if (this.SignatureSetting[sigNo].PBLOCK > 0)
                // PBLOCK数が0より大きいなら使える
                return true;

            return false;
        }

        public override string GetDeviceName(byte sigNo)
        {
            // Reads the field directly, while IsCheckDeviceCanUse goes through the
            // SignatureSetting property. Both see the same table only if the subclass property
            // returns this field.
            return this.signatureSetting[sigNo].DEVNAME;
        }

        /// <summary>
        /// パラメータファイルの内容を解析する
        /// </summary>
        public override void AnalyzedData(byte[] paramData) {
            // Stores the reference only and parses nothing here. The decoded fields stay at their
            // defaults unless a subclass override fills them.
            this.g_paramData = paramData;
        }

        internal override byte[] GetByteArray()
        {
            return this.g_paramData;
        }

        public uint getKNormalTableIndex()
        {
            // Start of the normal-mode K table: 13296.
            return (uint)INDEX_NORMALMODE_K_VALUE;
        }
    }
}
