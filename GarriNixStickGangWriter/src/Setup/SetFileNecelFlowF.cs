/*
 * Holds the settings of one flash-type device configuration and converts them to and from a
 * fixed-size binary image. AnalyzedData parses an image through a chain of private analyze steps,
 * each reading its own fixed offsets. AnalyzedDataFromParam builds a fresh setting from the
 * defaults of a PRMFileNecelFlowF object through the matching set steps. Both paths rely on the
 * paramData field, which supplies the memory block tables, signature entries and option-byte
 * flags. ToByteArray writes the fields back at the same offsets, rebuilds the parameter block, K
 * table, reset-clock index and wait table from the parameter object, and finishes with a CRC over
 * the whole buffer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GarriNix.StickGangWriter.HexFileManagement;

namespace GarriNix.StickGangWriter.Setup
{
    /// <summary>
    /// フラッシュ型設定ファイルクラス
    /// </summary>
    internal class SETFileNecelFlowF : SETFileNecelNewFlow
    {
        /// <summary>RETCLKインデックス部、ウエイトテーブル部の設定位置</summary>
        protected static readonly int INDEX_RETCLK_INDEX = 0x2390;
        /// <summary>
        /// The reset-clock index bytes start at 0x2390 and span WAITTBL_CLKINDEX_COUNT (8) bytes,
        /// ending at 0x2397. The wait table starts 16 bytes later at 0x23A0 and spans
        /// WAITTBL_BLOCK_BYTE_COUNT bytes (4 × 16 × 4 = 256), so it ends at 0x249F. ToByteArray
        /// writes both regions; none of the analyze steps read them back.
        /// </summary>
        protected static readonly int INDEX_WAIT_TABLE = 0x23A0; //!< WAITTABLE設定位置

        /// <summary>テーブルパラメータ数</summary>
        protected static readonly int WAITTBL_CLKINDEX_COUNT = 8;
        /// <summary>
        /// Each wait-table row holds four uint entries and there are sixteen rows, which is how
        /// waitTbl gets its [16, 4] shape. ToByteArray places entry [i, j] at INDEX_WAIT_TABLE + i
        /// × 16 + j × 4, so entry [2, 3] lands at 0x23A0 + 32 + 12 = 0x23CC.
        /// </summary>
        protected static readonly int WAITTBL_PAMETER_COUNT = 4;
        protected static readonly int WAITTBL_TBL_COUNT = 16;
        /// <summary>WAITTABLEサイズ</summary>
        protected static readonly int WAITTBL_BLOCK_BYTE_COUNT = WAITTBL_PAMETER_COUNT * WAITTBL_TBL_COUNT * 4;

        /// <summary>
        /// メモリアドレスブロックサイズ（=幅1024(2^10)）
        /// </summary>
        protected static readonly uint BLOCK_MEMSIZE = 1024 - 1;

        /// <summary>
        ///F410xD 対応のための Vdd の最大値 非対応領域
        /// </summary>
        protected byte clkMod;

        /// <summary>
        /// プログラムメモリデータブロック幅 開始アドレス
        /// </summary>
        protected uint startDataBlockAddress;

        /// <summary>
        /// プログラムメモリデータブロック幅 終了アドレス
        /// </summary>
        protected uint endDataBlockAddress;

        /// <summary> リセットクロック種別インデックステーブル（NECEL オリジナルではない）</summary>
        protected byte[] retClkIdx;

        /// <summary> ウエイトテーブル</summary>
        protected uint[,] waitTbl;

        /// <summary>パラメータクラス</summary>
        private PRMFileNecelFlowF paramData;

        /// <summary>新規作成した設定ファイルかどうか</summary>
        private bool isNewSettingFile;

        /// <summary>
        /// 逓倍パラメータ
        /// </summary>
        public override byte Multi
        {
            // The multiplier is kept packed, with the integer part in the high nibble and tenths
            // in the low nibble; it is decoded only when ToByteArray builds the parameter block.
            get { return this.multi; }
            set { this.multi = value; }
        }

        /// <summary>
        /// 設定ファイルバージョン
        /// </summary>
        public override UInt16 SettingFileVersion
        {
            get { return this.settingFileVersion; }
            set { this.settingFileVersion = value; }
        }

        /// <summary>
        /// 設定ファイルチェックサム値
        /// </summary>
        public override uint SCrc
        {
            // This holds the value read from the image, or zero for a new setting. ToByteArray
            // computes a fresh CRC and never writes this field's value.
            get { return this.sCrc; }
            set { this.sCrc = value; }
        }

        /// <summary>
        /// パラメータ番号
        /// </summary>
        public override uint PNo { get { return this.pNo; } set { this.pNo = value; } }

        /// <summary>
        /// パラメータファイルバージョン
        /// </summary>
        public override UInt16 PVer { get { return this.pVer; } set { this.pVer = value; } }

        /// <summary>
        /// パラメータファイル名
        /// </summary>
        public override string PfName { get { return this.pfName; } set { this.pfName = value; } }

        /// <summary>
        /// 設定ファイル名
        /// </summary>
        public override string SfName { get { return this.sfName; } set { this.sfName = value; } }

        /// <summary>
        /// フローパラメータ
        /// </summary>
        public override FlowType Flow { get { return this.flow; } set { this.flow = value; } }

        /// <summary>
        /// リードタイプパラメータ
        /// </summary>
        public override RType TypeR { get { return this.typeR; } set { this.typeR = value; } }

        /// <summary>
        /// SIG情報読出し種別パラメータ
        /// </summary>
        public override SiType TypeSi { get { return this.typeSi; } set { this.typeSi = value; } }

        /// <summary>
        /// ブランクタイプパラメータ
        /// </summary>
        public override BType TypeB { get { return this.typeB; } set { this.typeB = value; } }

        /// <summary>
        /// 消去タイプパラメータ
        /// </summary>
        public override EType TypeE { get { return this.typeE; } set { this.typeE = value; } }

        /// <summary>
        /// セキュリティビット設定方法
        /// </summary>
        public override SeType TypeSe { get { return this.typeSe; } set { this.typeSe = value; } }

        /// <summary>
        /// プログラムタイプパラメータ
        /// </summary>
        public override RdType TypeRd { get { return this.typeRd; } set { this.typeRd = value; } }

        /// <summary>
        /// Vdd設定
        /// </summary>
        public override VolTageType Vdd { get { return this.vdd; } set { this.vdd = value; } }

        /// <summary>
        /// F40xD 対応のための Vdd の最大値 非対応領域
        /// </summary>
        public byte ClkMod { get { return this.clkMod; } set { this.clkMod = value; } }

        /// <summary>
        /// コマンドオプションパラメータ
        /// </summary>
        public override CommandOptionsType Co { get { return cmdOpt; } set { cmdOpt = value; } }

        /// <summary>
        /// セキュリティ設定のパラメータ
        /// </summary>
        public override SecurityFlagSettingNecelNewFlow Sf { get { return sf; } set { sf = value; } }

        /// <summary>
        /// Read/Security/Verify/Signature/Blankの処理を行うか、スキップするかの設定パラメータ
        /// <remarks>
        /// 参照順＝Read,Security,Verify,Signature,Blank
        /// </remarks>
        /// </summary>
        public override byte[] Rs { get { return rs; } set { this.rs = value; } }

        /// <summary>
        /// StandAloneMode表示の回数
        /// </summary>
        public override byte Count { get { return count; } set { count = value; } }

        /// <summary>
        /// StandAloneModeで取扱う単体機能設定
        /// </summary>
        public override StandAloneModeType Sa { get { return sa; } set { this.sa = value; } }

        /// <summary>
        /// BootBlockのクラスタ
        /// </summary>
        public override byte BootBlockCluster { get { return bootBlockCluster; } set { this.bootBlockCluster = value; } }

        /// <summary>
        /// BootBlockのクラスタ情報
        /// </summary>
        public override ShowAddressType BcType { get { return bcType; } set { this.bcType = value; } }

        /// <summary>
        /// Vddの最低値実測
        /// </summary>
        public override byte VddMin { get { return vddMin; } set { this.vddMin = value; } }

        /// <summary>
        /// 安全動作周波数対象周波数 X1 x 置倍した値[Hz]
        /// </summary>
        public override uint Clkx1 { get { return clkx1; } set { this.clkx1 = value; } }

        /// <summary>
        /// シリアル通信クロック設定[Hz]
        /// </summary>
        public override uint Sck { get { return sck; } set { this.sck = value; } }

        /// <summary>
        /// シリアル通信ビットレート[bps]
        /// </summary>
        public override uint Bps { get { return bps; } set { this.bps = value; } }

        /// <summary>
        /// RSTパルス幅
        /// </summary>
        public override uint RTime { get { return resetTime; } set { this.resetTime = value; } }

        /// <summary>
        /// RSTパルス幅前アイドル時間
        /// </summary>
        public override uint RTimeT { get { return resetTimeT; } set { this.resetTimeT = value; } }

        /// <summary>
        /// RSTパルス幅後アイドル時間
        /// </summary>
        public override uint RdTime { get { return resetDelayTime; } set { this.resetDelayTime = value; } }

        /// <summary>
        /// RSTパルス幅後アイドル時間
        /// </summary>
        public override uint RdTimeT { get { return resetDelayTimeT; } set { this.resetDelayTimeT = value; } }

        /// <summary>
        /// フラッシュ開始ブロック
        /// </summary>
        public override UInt16 FsStart { get { return fsStart; } set { this.fsStart = value; } }

        /// <summary>
        /// フラッシュ終了ブロック
        /// </summary>
        public override UInt16 FsEnd { get { return fsEnd; } set { this.fsEnd = value; } }

        /// <summary>
        /// IIC通信用（FLASH時使用）
        /// </summary>
        public override byte FLMDp { get { return flmdp; } set { this.flmdp = value; } }

        /// <summary>
        /// コミュニケーションモードパラメータ
        /// </summary>
        public override CmodType CMOD { get { return communicationMode; } set { this.communicationMode = value; } }

        /// <summary>
        /// 通信モードNo
        /// </summary>
        public override byte CMMNO { get { return cmmNo; } set { this.cmmNo = value; } }

        /// <summary>
        /// カスタムコマンドパラメータ
        /// </summary>
        public override CustomFlagType CFLG { get { return customFlag; } set { this.customFlag = value; } }

        /// <summary>
        /// シグネチャパラメータ
        /// </summary>
        public override byte[] SIG { get { return signature; } set { this.signature = value; } }

        /// <summary>
        /// プログラムメモリサイズ
        /// </summary>
        public override uint PMEMSIZE { get { return this.progMemorySize; } set { this.progMemorySize = value; } }

        /// <summary>
        /// プログラム開始ブロック
        /// </summary>
        public override UInt16 PSBLOCK { get { return this.progStartBlock; } set { this.progStartBlock = value; } }

        /// <summary>
        /// プログラム終了ブロック
        /// </summary>
        public override UInt16 PEBLOCK { get { return this.progEndBlock; } set { this.progEndBlock = value; } }

        /// <summary>
        /// 動作領域のモードパラメータ
        /// </summary>
        public override OperationAreaType MOD { get { return this.programMode; } set { this.programMode = value; } }

        /// <summary>
        /// シグネチャNo
        /// </summary>
        public override byte SigNo { get { return this.sigNo; } set { this.sigNo = value; } }

        /// <summary>
        /// 動作領域指定値のモードパラメータ
        /// </summary>
        public override ShowAddressType BType { get { return this.bType; } set { this.bType = value; } }

        /// <summary>
        /// セーブNoのモードパラメータ
        /// </summary>
        public override byte SaveNo { get { return this.saveNo; } set { this.saveNo = value; } }

        /// <summary>
        /// 動作領域開始アドレス
        /// </summary>
        public override UInt32 SBADD { get { return this.startBlockAddress; } set { this.startBlockAddress = value; } }

        /// <summary>
        /// 動作領域終了アドレス
        /// </summary>
        public override UInt32 EBADD { get { return this.endBlockAddress; } set { this.endBlockAddress = value; } }

        /// <summary>
        /// プログラムメモリブロック幅
        /// </summary>
        public override UInt16 PBLOCK { get { return this.progBlock; } set { this.progBlock = value; } }

        /// <summary>
        /// プログラムメモリブロック幅メモリブロックテーブルのオフセット
        /// </summary>
        public override UInt16 MEMBO { get { return this.progMemoryBlockTableOffset; } set { this.progMemoryBlockTableOffset = value; } }

        /// <summary>
        /// 対象マイコンのファームウェアバージョン
        /// </summary>
        public override uint DFWV1 { get { return this.deviceFirmWareVersion1; } set { this.deviceFirmWareVersion1 = value; } }

        /// <summary>
        /// 対象マイコンのファームウェアバージョン
        /// </summary>
        public override uint DFWV2 { get { return this.deviceFirmWareVersion2; } set { this.deviceFirmWareVersion2 = value; } }

        /// <summary>
        /// 対象マイコンのファームウェアバージョン
        /// </summary>
        public override uint DFWV3 { get { return this.deviceFirmWareVersion3; } set { this.deviceFirmWareVersion3 = value; } }

        /// <summary>
        /// 対象マイコンのファームウェアバージョン
        /// </summary>
        public override uint DFWV4 { get { return this.deviceFirmWareVersion4; } set { this.deviceFirmWareVersion4 = value; } }

        /// <summary>
        /// データメモリサイズ
        /// </summary>
        public override uint DMEMSIZE { get { return this.dataMemorySize; } set { this.dataMemorySize = value; } }

        /// <summary>
        /// データメモリ開始ブロック
        /// </summary>
        public override UInt16 DSBLOCK
        {
            get { return this.dataStartBlock; }
            set
            {
                // Setting the start block also recomputes startDataBlockAddress from the parameter
                // object's data block table. Subtracting BLOCK_MEMSIZE (1023) from the block's
                // table entry gives the first address of that 1024-byte block, so an entry of
                // 0x0013FF yields 0x001000. paramData must already be set and the block number
                // must index the table, or the setter throws.
                this.dataStartBlock = value;
                //F3647 データメモリ開始アドレス場所を分かりやすくする。
                this.startDataBlockAddress = this.paramData.DataMemoryBlock[dataStartBlock] - SETFileNecelFlowF.BLOCK_MEMSIZE; //1023
            }
        }

        /// <summary>
        /// データメモリ終了ブロック
        /// </summary>
        public override UInt16 DEBLOCK
        {
            get { return this.dataEndBlock; }
            set
            {
                this.dataEndBlock = value;
                // The end address is the table entry itself, with no adjustment, so DEBADD is the
                // last address of the end block. Like DSBLOCK, this needs paramData to be set.
                this.endDataBlockAddress = this.paramData.DataMemoryBlock[dataEndBlock];
            }
        }

        /// <summary>
        /// データメモリ開始アドレス
        /// </summary>
        public override uint DSADD { get { return this.dataStartAddress; } set { this.dataStartAddress = value; } }

        /// <summary>
        /// データメモリブロック幅
        /// </summary>
        public override UInt16 DBLOCK { get { return this.dataBlock; } set { this.dataBlock = value; } }

        /// <summary>
        /// データメモリブロック幅メモリブロックテーブルのオフセット
        /// </summary>
        public override UInt16 DMEMBO { get { return this.dataMemoryBlockTableOffset; } set { this.dataMemoryBlockTableOffset = value; } }


	    /// <summary>
        /// データメモリブロック幅開始アドレス
        /// </summary>
        public uint DSBADD { get { return this.startDataBlockAddress; } set { this.startDataBlockAddress = value; } }

	    /// <summary>
        /// データメモリブロック幅終了アドレス
        /// </summary>
        public uint DEBADD { get { return this.endDataBlockAddress; } set { this.endDataBlockAddress = value; } }

        /// <summary>
        /// プログラムメモリブロック幅テーブルのテーブルのパラメータ群
        /// </summary>
        public override uint[] ProgMemBlock { get { return this.progMemoryBlock; } }

        /// <summary>
        /// プログラムメモリブロック幅テーブルのテーブルのパラメータ群
        /// </summary>
        public override uint[] PrmBlock { get { return this.parameterBlock; } }

        /// <summary>
        /// KTABLE
        /// </summary>
        public override byte[] KTable { get { return this.kTable; } }

        /// <summary>
        /// プログラムフラッシュで使用するHexFileのスロットNO
        /// </summary>
        public override HexFileSaveSlotNoNECEL HexFileProgSlotType { get { return this.hexFileProgSlotType; } set { this.hexFileProgSlotType = value; } }

        /// <summary>
        /// データフラッシュで使用するHexFileのスロットNO
        /// </summary>
        public override HexFileSaveSlotNo HexFileDataSlotType { get { return this.hexFileDataSlotType; } set { this.hexFileDataSlotType = value; } }

        /// <summary>
        /// オプションバイトデータ群
        /// </summary>
        public override uint[] OptionByteData { get { return this.optionByteData; } set { this.optionByteData = value; } }

        /// <summary>
        /// オプションバイトフラグ
        /// </summary>
        public override byte[] OptionByteFlg { get { return this.optionByteFlg; } set { this.optionByteFlg = value; } }

        /// <summary>
        /// OCDID
        /// </summary>
        public override byte[] OcdID { get { return this.ocdId; } set { this.ocdId = value; } }

        /// <summary>
        /// データメモリブロック幅テーブルのテーブルのパラメータ群
        /// </summary>
        public override uint[] DataMemBlock { get { return dataMemoryBlock; } }

        /// <summary> リセットクロック種別インデックステーブル（NECEL オリジナルではない）</summary>
        public byte[] RetClkIdx { get { return retClkIdx; } }

        /// <summary> ウエイトテーブル</summary>
        public uint[,] WaitTbl { get { return waitTbl; } }

        /// <summary>
        /// 新規作成した設定ファイルかどうか
        /// </summary>
        public override bool IsNewSettingFile { get { return this.isNewSettingFile; } }

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public SETFileNecelFlowF()
            : base()
        {
            // Every table is allocated here at a size taken from base-class constants, so the
            // analyze and set steps can copy into them by index without reallocating.
            this.signature = new byte[SETFileNecelNewFlow.SIGNATURE_PARAMETER_SIG_SIZE];
            this.progMemoryBlock = new uint[SETFileNecelNewFlow.MEMORYBLOCK_COUNT];
            this.dataMemoryBlock = new uint[SETFileNecelNewFlow.MEMORYBLOCK_COUNT];
            this.parameterBlock = new uint[SETFileNecelNewFlow.PARAMETERBLOCKTABLE_PARAMETER_COUNT];
            this.kTable = new byte[SETFileNecelNewFlow.KTABLE_PARAMETER_COUNT];
            this.optionByteData = new uint[SETFileNecelNewFlow.OPTION_MAX_LENGTH];
            this.optionByteFlg = new byte[SETFileNecelNewFlow.OPTION_BYTE_NUM];
            this.ocdId = new byte[SETFileNecelNewFlow.OCDID_LENGTH];
            // These arrays are sized from the wait-table constants. ToByteArray writes the
            // reset-clock index and wait table from paramData rather than from these arrays.
            this.retClkIdx = new byte[WAITTBL_CLKINDEX_COUNT];
            this.waitTbl = new uint[WAITTBL_TBL_COUNT, WAITTBL_PAMETER_COUNT];
        }

        /// <summary>
        /// コンストラクタ（パラメータデータ、設定データ指定）
        /// </summary>
        /// <param name="paramData">パラメータデータ</param>
        /// <param name="settingData">設定データ</param>
        internal SETFileNecelFlowF(PRMFileNecelFlowF paramData, byte[] settingData)
            : this()
        {
            // The field must be assigned before AnalyzedData runs because several steps read it:
            // the file-information step copies PNo, PVer and PfName from it, the signature step
            // looks up data block addresses in it, and the option-byte step takes its flags from
            // it.
            this.paramData = paramData;

            // 解析を行う
            this.AnalyzedData(settingData);
        }

        /// <summary>
        /// コンストラクタ（パラメータデータ、パラメータファイル設定名補正名指定）
        /// </summary>
        /// <param name="paramData">パラメータデータ</param>
        /// <param name="settingName">設定名</param>
        internal SETFileNecelFlowF(PRMFile paramData, string settingName)
            : this()
        {
            // The chained default constructor allocates every array first. AnalyzedDataFromParam
            // then assigns paramData itself, fills each field from the parameter defaults and
            // marks the object as a new setting file.
            AnalyzedDataFromParam(paramData, settingName);
        }

        /// <summary>
        /// 通信形式文字列取得
        /// </summary>
        /// <remarks>
        /// 表示タブに表示する「通信形式」の文字列を取得します。
        /// </remarks>
        public override string GetModeString()
        {
            // The mode maps to its display label. Any value outside the four listed modes,
            // including a raw byte from an image that matches no member, shows as "Unknown".
            switch (this.communicationMode)
            {
                case CmodType.SinglewireUART:
                    return "1Wire UART";
                case CmodType.SIO:
                    return "SIO";
                case CmodType.SIOWithHandShake:
                    return "SIO+H/S";
                case CmodType.UART:
                    return "UART";
                default:
                    return "Unknown";
            }
        }

        /// <summary>
        /// 供給発信器文字列取得
        /// </summary>
        /// <remarks>
        /// 表示タブに表示する「供給発信器」の文字列を取得します。
        /// </remarks>
        public override string GetSupplyOscillatorString()
        {
            // 内蔵固定
            return "Internal";
        }

        /// <summary>
        /// 動作領域モード文字列取得
        /// </summary>
        /// <remarks>
        /// 表示タブに表示する「動作領域モード」の文字列を取得します。
        /// </remarks>
        public override string GetOperationModeString()
        {
            if (this.programMode == OperationAreaType.Chip)
            {
                // Whole-chip mode shows only the enum name, with no address range.
                return Enum.GetName(typeof(OperationAreaType), this.programMode);
            }
            StringBuilder operationMode = new StringBuilder();

            // Other modes append the program range as six-digit uppercase hex, so start 0x400 and
            // end 0x7FF add " 000400 - 0007FF" after the name. If the value has no enum name,
            // Enum.GetName returns null and Append adds nothing.
            operationMode.Append(Enum.GetName(typeof(OperationAreaType), this.programMode));
            //F3647 動作領域の開始アドレスと終了アドレスの表示
            operationMode.AppendFormat(" {0} - {1}", this.startBlockAddress.ToString("X6"), this.endBlockAddress.ToString("X6"));

            return operationMode.ToString();
        }

        /// <summary>
        /// 通信速度文字列取得
        /// </summary>
        /// <remarks>
        /// 表示タブに表示する「通信速度」の文字列を取得します。
        /// </remarks>
        public override string GetCommunicationSpeed()
        {
            StringBuilder communicationSpeed = new StringBuilder();
            // Both UART variants report the bit rate from bps, and every other mode reports the
            // clock from sck. The "#,##0" format inserts group separators for the current culture,
            // so 115200 becomes "115,200 bps" under an English culture.
            if (this.communicationMode == CmodType.UART
                || this.communicationMode == CmodType.SinglewireUART)
            {
                communicationSpeed.Append(this.bps.ToString("#,##0"));
                communicationSpeed.Append(" bps");
            }
            else
            {
                communicationSpeed.Append(this.sck.ToString("#,##0"));
                communicationSpeed.Append(" Hz");
            }
            return communicationSpeed.ToString();
        }

        /// <summary>
        /// プログラムフラッシュで使用するHEXファイルのスロット番号を取得する
        /// </summary>
        /// <remarks>
        /// プログラムフラッシュの設定情報値はNEC上位用との差異があるので差異吸収のために、
        /// HEXファイルのスロットタイプ取得のインターフェイスを設ける。
        /// </remarks>
        public override HexFileSaveSlotNo GetProgramFlashUseHexFileSlotNo()
        {
            // The NECEL slot enum is converted to HexFileSaveSlotNo by its underlying number, so
            // the two enums must keep the same numeric value for each slot.
            return (HexFileSaveSlotNo)this.hexFileProgSlotType;
        }

        /// <summary>
        /// データフラッシュで使用するHEXファイルのスロット番号を取得する
        /// </summary>
        /// <remarks>
        /// データフラッシュの設定情報値はNEC上位用との差異がないので単純に設定情報を返し、
        /// HEXファイルのスロットタイプ取得のインターフェイスを設ける。
        /// </remarks>
        public override HexFileSaveSlotNo GetDataFlashUseHexFileSlotNo()
        {
            return this.hexFileDataSlotType;
        }

        /// <summary>
        /// ユーザブートフラッシュで使用するHEXファイルのスロット番号を取得する
        /// </summary>
        /// <remarks>
        /// F40xで使用不可なNONEを返却する
        /// </remarks>
        public override HexFileSaveSlotNo GetUserBootFlashUseHexFileSlotNo()
        {
            // No user boot flash slot exists in this configuration, so None comes back regardless
            // of the other settings.
            return HexFileSaveSlotNo.None;
        }

        /// <summary>
        /// プログラムフラッシュで使用するHEXファイルのスロット表示文字列取得
        /// </summary>
        /// <remarks>
        /// 表示タブに表示する「プログラムフラッシュ Hex File」の文字列を取得します。
        /// </remarks>
        public override string GetProgramFlashUseHexFileSlotString()
        {
            StringBuilder hexFileSlot = new StringBuilder();
            // The slot is read as a byte. Values 0 to 3 are shown one-based, so 2 becomes "Hex
            // File 3", and any higher value shows "-".
            byte slot = (byte)this.hexFileProgSlotType;
            if (slot <= 3)
            {
                int slotNumber = slot + 1;
                hexFileSlot.Append("Hex File " + slotNumber.ToString());
            }
            else
            {
                hexFileSlot.Append("-");
            }

            return hexFileSlot.ToString();
        }

        /// <summary>
        /// データフラッシュで使用するHEXファイルのスロット表示文字列取得
        /// </summary>
        /// <remarks>
        /// 表示タブに表示する「データフラッシュ Hex File」の文字列を取得します。
        /// </remarks>
        public override string GetDataFlashUseHexFileSlotString()
        {
            StringBuilder hexFileSlot = new StringBuilder();
            // This uses the same mapping as the program slot, applied to the data flash slot: 0 to
            // 3 become "Hex File 1" to "Hex File 4", and anything above shows "-".
            byte slot = (byte)this.hexFileDataSlotType;
            if (slot <= 3)
            {
                int slotNumber = slot + 1;
                hexFileSlot.Append("Hex File " + slotNumber.ToString());
            }
            else
            {
                hexFileSlot.Append("-");
            }

            return hexFileSlot.ToString();
        }

        /// <summary>
        /// ユーザフラッシュで使用するHEXファイルのスロット表示文字列取得
        /// </summary>
        /// <remarks>
        /// 表示タブに表示する「ユーザフラッシュ Hex File」の文字列を取得します。
        /// </remarks>
        public override string GetUserFlashUseHexFileSlotString()
        {
            return "None";
        }

        /// <summary>
        /// プログラムメモリサイズ取得（内部使用）
        /// </summary>
        /// <returns>プログラムメモリサイズ</returns>
        internal override uint GetPMemSize()
        {
            return this.progMemorySize;
        }

        /// <summary>
        /// データメモリサイズ取得（内部使用）
        /// </summary>
        /// <returns>データメモリサイズ</returns>
        internal override uint GetDMemSize()
        {
            return this.dataMemorySize;
        }

        /// <summary>
        /// ユーザメモリサイズ取得（内部使用）
        /// </summary>
        /// <returns>ユーザメモリサイズ</returns>
        internal override uint GetUMemSize()
        {
            // No user memory region is modeled here, so its size is reported as zero.
            return 0;
        }

        /// <summary>
        /// リードシリアルデータ可否
        /// </summary>
        /// <returns>リードシリアルデータ可否</returns>
        /// <remarks>
        /// リードシリアルデータの可否を取得します。
        /// </remarks>
        public override bool IsReadableDevice()
        {
            // シリアルデータの読み出しが可能な場合true
            if (this.typeRd == RdType.READ_ENABLE)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// LOG可否
        /// </summary>
        /// <returns>LOGの実行可否</returns>
        /// <remarks>
        /// Log情報の取扱実行可否を取得します。
        /// </remarks>
        public override bool IsLog()
        {
            // Logging counts as enabled only when the stand-alone display count is non-zero and
            // the stand-alone mode's numeric value is positive. Because AnalyzedDataFromParam sets
            // count to zero, a freshly built setting reports false.
            if (count > 0
                && (int)this.sa > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// ベリファイ実行可否
        /// </summary>
        /// <returns>ベリファイ実行可否</returns>
        /// <remarks>
        /// ベリファイ実行可否を取得します。
        /// </remarks>
        public override bool IsVerifiableDevice()
        {
            // 常に可
            return true;
        }

        /// <summary>
        /// ブランクチェック実行可否
        /// </summary>
        /// <returns>ブランクチェック実行可否</returns>
        /// <remarks>
        /// ブランクチェック実行可否を取得します。
        /// </remarks>
        public override bool IsBlankDevice()
        {
            // 常に可
            return true;
        }

        /// <summary>
        /// フラッシュプログラム書込み実行可否
        /// </summary>
        /// <returns>フラッシュプログラム書込み実行可否</returns>
        /// <remarks>
        /// フラッシュプログラム書込み実行可否を取得します。
        /// </remarks>
        public override bool IsProgramDevice()
        {
            // 常に可
            return true;
        }

        /// <summary>
        /// チェックサム取得実行可否
        /// </summary>
        /// <returns>チェックサム取得実行可否</returns>
        /// <remarks>
        /// チェックサム取得実行可否を取得します。
        /// </remarks>
        public override bool IsCheckSumDevice()
        {
            // 常に可
            return true;
        }

        /// <summary>
        /// セキュリティ設定実行可否
        /// </summary>
        /// <returns>セキュリティ設定実行可否</returns>
        /// <remarks>
        /// セキュリティ設定実行可否を取得します。
        /// </remarks>
        public override bool IsSecurableDevice()
        {
            // 常に可
            return true;
        }

        /// <summary>
        /// シグネチャ取得実行可否
        /// </summary>
        /// <returns>シグネチャ取得実行可否</returns>
        /// <remarks>
        /// シグネチャ取得実行可否を取得します。
        /// </remarks>
        public override bool IsSignatureDevice()
        {
            // 常に可
            return true;
        }

        /// <summary>
        /// スタンドアロンモードの取得
        /// </summary>
        /// <returns>
        /// スタンドアロンモード
        /// (動作指示無し／書込み／消去／検証／ブランクチェック／LOG／チェックサム値取得／セキュリティ設定／シグネチャ取得)
        /// </returns>
        public override StandAloneModeType GetStandAloneMode()
        {
            return this.sa;
        }

        /// <summary>
        /// パラメータ解析処理
        /// </summary>
        /// <param name="settingData">設定データ</param>
        /// <remarks>
        /// <paramref name="settingData"/>のパラメータ設定部を解析し、各フィールドにパラメータの設定を行います。
        /// </remarks>
        public override void AnalyzedData(byte[] settingData)
        {
            // A null image means there is no stored setting. The object is flagged as new and
            // every field keeps its constructor value, so nothing is parsed.
            if (null == settingData)
            {
                isNewSettingFile = true;
                return;
            }

            isNewSettingFile = false;
            // The first eight steps wrap most failures, such as an image too short for a
            // BitConverter read, in ArgumentException. The hex slot, option-byte and OCD ID steps
            // let exceptions through unchanged.
            this.analyzeSettingFileInformation(settingData);
            this.analyzeFlowParameter(settingData);
            this.analyzeGrobalParameter(settingData);
            this.analyzeCommunicationMode(settingData);
            this.analyzeSignature(settingData);
            // This reads the memory block tables stored in the image. The data block addresses set
            // by the previous step come from the parameter object's table, not from these copies.
            this.analyzeMemoryBlockTable(settingData);
            this.analyzeParameterBlockTable(settingData);
            this.analyzeKTable(settingData);
            this.analyzeHexSlotType(settingData);
            this.analyzeOptionByte(settingData);
            this.analyzeOcdId(settingData);

            // The SC mode flag is true only when its byte is exactly 0x01; any other value,
            // including 0xFF, reads as false. ToByteArray writes it back as 0x01 or 0x00.
            this.scMode = (settingData[SC_MODE_INDEX] == 0x01);
            byte[] scByte = new byte[32];
            // Thirty-two bytes starting at 0x3E01 go to SetScByte, and ToByteArray copies
            // GetScByte() back to the same offset. The image must therefore be at least 0x3E21
            // bytes long, and the SC byte array must stay at 32 bytes.
            System.Array.Copy(settingData, 0x3E01, scByte, 0, scByte.Length);
            this.SetScByte(scByte);   
        }

        /// <summary>
        /// パラメータからの設定処理
        /// </summary>
        /// <param name="paramData">パラメータデータ</param>
        /// <param name="settingName">設定名</param>
        /// <remarks>
        /// <paramref name="paramData"/>の既定値から各フィールドにパラメータの設定を行います。
        /// </remarks>
        public override void AnalyzedDataFromParam(PRMFile paramData, string settingName)
        {
            // The cast uses as, so a parameter object of another type leaves paramData null. The
            // first set step then fails on it, and the NullReferenceException comes out wrapped in
            // ArgumentException.
            this.paramData = paramData as PRMFileNecelFlowF;
            isNewSettingFile = true;
            // The set steps must keep this order. setSignatureFromParam chooses sigNo, which
            // setParameterBlockTableFromParam then uses to pick its row.
            // setGrobalParameterFromParam picks the same first signature with program blocks when
            // it sets fsEnd.
            this.setSettingFileInformationFromParam(settingName);
            this.setFlowParameterFromParam();
            this.setGrobalParameterFromParam();
            this.setCommunicationModeFromParam();
            this.setSignatureFromParam();
            this.setMemoryBlockTableFromParam();
            this.setParameterBlockTableFromParam();
            this.setKTableFromParam();
            this.setAnalyzeHexSlotType();
            this.setOptionByte();
            this.setOcdId();
            // SC mode starts switched off for a new setting. The SC bytes are not touched here, so
            // ToByteArray writes whatever GetScByte() returns.
            this.scMode = false;
        }

        /// <summary>
        /// AddressList取得（16進文字列ﾉ「-」文字区切り）
        /// </summary>
        /// <remarks>
        /// ｽﾀ-ﾄｱﾄﾞﾚｽ－ｴﾝﾄﾞｱﾄﾞﾚｽの文字列を取得する
        /// PMEMSIZE、DMEMSIZE　を判別し値がある場合はアドレスを設定。
        /// </remarks>
        public override uint[] GetAddressList()
        {
            // Builds a flat array of start/end pairs: the program range when PMEMSIZE is non-zero
            // and the data range when DMEMSIZE is non-zero. The result therefore has zero, two or
            // four entries.
            List<KeyValuePair<uint, uint>> addresses = new List<KeyValuePair<uint, uint>>();

            // The program range uses SBADD and EBADD as stored. The data range uses DSBADD and
            // DEBADD, which are derived from the data block table rather than from DSADD.
            if (this.PMEMSIZE > 0)
            {
                addresses.Add(new KeyValuePair<uint, uint>(this.SBADD, this.EBADD));
            }

            if (this.DMEMSIZE > 0)
            {
                addresses.Add(new KeyValuePair<uint, uint>(this.DSBADD, this.DEBADD));
            }
            // 終了アドレス順に並べる
            addresses.Sort(addressPairCompare);

            // After addressPairCompare orders the pairs, each is written key first, then value.
            // For example, program 0x0–0x3FFF and data 0xF1000–0xF13FF become [0x0, 0x3FFF,
            // 0xF1000, 0xF13FF] when the program pair sorts first.
            List<uint> addressList = new List<uint>();
            foreach (KeyValuePair<uint, uint> pair in addresses)
            {
                addressList.Add(pair.Key);
                addressList.Add(pair.Value);
            }
            return addressList.ToArray();
        }

        /// <summary>
        /// 設定ファイルを特定アドレス要素タイプ順
        /// </summary>
        /// <remarks>
        /// バイナリデータに変換する
        /// </remarks>
        public override byte[] ToByteArray()
        {
            // The buffer starts all zero, so any byte not written below stays zero, including
            // unused name bytes and the CRC slot. Multi-byte fields are written low byte first by
            // hand.
            byte[] buffer = new byte[SETFileNecelFlowF.SETTINGFILE_BINARY_SIZE];

            buffer[INDEX_SFVer] = (byte)this.settingFileVersion;
            buffer[INDEX_SFVer + 1] = (byte)(this.settingFileVersion >> 8);

            buffer[INDEX_PNO] = (byte)this.pNo;
            buffer[INDEX_PNO + 1] = (byte)(this.pNo >> 8);
            buffer[INDEX_PNO + 2] = (byte)(this.pNo >> 16);
            buffer[INDEX_PNO + 3] = (byte)(this.pNo >> 24);

            buffer[INDEX_PVER] = (byte)this.pVer;
            buffer[INDEX_PVER + 1] = (byte)(this.pVer >> 8);

            // The parameter file name is encoded as ASCII and the setting name as Shift_JIS, the
            // same encoding analyzeSettingFileInformation decodes with. Both are copied at their
            // encoded length with no terminator and rely on the zeroed buffer to end the string,
            // so each name must fit in the space before the next field.
            byte[] fileNameByte = Encoding.ASCII.GetBytes(this.pfName);
            Buffer.BlockCopy(fileNameByte, 0, buffer, INDEX_PFNAME, fileNameByte.Length);

            Encoding enc = Encoding.GetEncoding("Shift_JIS");
            fileNameByte = enc.GetBytes(this.sfName);
            Buffer.BlockCopy(fileNameByte, 0, buffer, INDEX_SFNAME, fileNameByte.Length);

            buffer[INDEX_FLOW] = (byte)this.flow;
            buffer[INDEX_TYPER] = (byte)this.typeR;
            buffer[INDEX_TYPESI] = (byte)this.typeSi;
            buffer[INDEX_TYPEB] = (byte)this.typeB;
            buffer[INDEX_TYPEE] = (byte)this.typeE;
            buffer[INDEX_TYPESE] = (byte)this.typeSe;
            buffer[INDEX_TYPERD] = (byte)this.typeRd;
            buffer[INDEX_MULTI] = this.multi;

            buffer[INDEX_VDD] = (byte)this.vdd;
            buffer[INDEX_CLKMOD] = this.clkMod;
            buffer[INDEX_CO] = (byte)this.cmdOpt;
            buffer[INDEX_SF] = (byte)this.sf;

            // Only three flag bytes are copied from rs, so rs must hold at least three entries.
            buffer[INDEX_RS] = this.rs[0];
            buffer[INDEX_RS + 1] = this.rs[1];
            buffer[INDEX_RS + 2] = this.rs[2];

            buffer[INDEX_COUNT] = this.count;
            buffer[INDEX_SA] = (byte)this.sa;
            buffer[INDEX_BC] = this.bootBlockCluster;
            buffer[INDEX_SHOW_ADDRESS] = (byte)this.bcType;
            buffer[INDEX_VDDMIN] = this.vddMin;

            // clkx1, sck and bps each take four bytes, low byte first; 9,600 is 0x2580 and is
            // stored as 80 25 00 00.
            buffer[INDEX_CLKX1] = (byte)this.clkx1;
            buffer[INDEX_CLKX1 + 1] = (byte)(this.clkx1 >> 8);
            buffer[INDEX_CLKX1 + 2] = (byte)(this.clkx1 >> 16);
            buffer[INDEX_CLKX1 + 3] = (byte)(this.clkx1 >> 24);

            buffer[INDEX_SCK] = (byte)this.sck;
            buffer[INDEX_SCK + 1] = (byte)(this.sck >> 8);
            buffer[INDEX_SCK + 2] = (byte)(this.sck >> 16);
            buffer[INDEX_SCK + 3] = (byte)(this.sck >> 24);

            buffer[INDEX_BPS] = (byte)this.bps;
            buffer[INDEX_BPS + 1] = (byte)(this.bps >> 8);
            buffer[INDEX_BPS + 2] = (byte)(this.bps >> 16);
            buffer[INDEX_BPS + 3] = (byte)(this.bps >> 24);

            // The reset timings are written through their properties, whose getters return the
            // underlying fields, so the bytes are the same as writing the fields directly.
            buffer[INDEX_RTIME] = (byte)this.RTime;
            buffer[INDEX_RTIME + 1] = (byte)(this.RTime >> 8);
            buffer[INDEX_RTIME + 2] = (byte)(this.RTime >> 16);
            buffer[INDEX_RTIME + 3] = (byte)(this.RTime >> 24);

            buffer[INDEX_RTIMET] = (byte)this.RTimeT;
            buffer[INDEX_RTIMET + 1] = (byte)(this.RTimeT >> 8);
            buffer[INDEX_RTIMET + 2] = (byte)(this.RTimeT >> 16);
            buffer[INDEX_RTIMET + 3] = (byte)(this.RTimeT >> 24);

            buffer[INDEX_RDTIME] = (byte)this.RdTime;
            buffer[INDEX_RDTIME + 1] = (byte)(this.RdTime >> 8);
            buffer[INDEX_RDTIME + 2] = (byte)(this.RdTime >> 16);
            buffer[INDEX_RDTIME + 3] = (byte)(this.RdTime >> 24);

            buffer[INDEX_RDTIMET] = (byte)this.RdTimeT;
            buffer[INDEX_RDTIMET + 1] = (byte)(this.RdTimeT >> 8);
            buffer[INDEX_RDTIMET + 2] = (byte)(this.RdTimeT >> 16);
            buffer[INDEX_RDTIMET + 3] = (byte)(this.RdTimeT >> 24);

            buffer[INDEX_FSSTART] = (byte)this.fsStart;
            buffer[INDEX_FSSTART + 1] = (byte)(this.fsStart >> 8);
            buffer[INDEX_FSEND] = (byte)this.fsEnd;
            buffer[INDEX_FSEND + 1] = (byte)(this.fsEnd >> 8);
            buffer[INDEX_FLMDP] = this.flmdp;
            buffer[INDEX_CMOD] = (byte)this.communicationMode;
            buffer[INDEX_CMMNO] = this.cmmNo;
            buffer[INDEX_CFLG] = (byte)this.customFlag;
            Buffer.BlockCopy(this.signature, 0, buffer, INDEX_SIGNATURE, this.signature.Length);
            buffer[INDEX_PMEMSIZE] = (byte)this.progMemorySize;
            buffer[INDEX_PMEMSIZE + 1] = (byte)(this.progMemorySize >> 8);
            buffer[INDEX_PMEMSIZE + 2] = (byte)(this.progMemorySize >> 16);
            buffer[INDEX_PMEMSIZE + 3] = (byte)(this.progMemorySize >> 24);
            buffer[INDEX_PSBLOCK] = (byte)this.progStartBlock;
            buffer[INDEX_PSBLOCK + 1] = (byte)(this.progStartBlock >> 8);
            buffer[INDEX_PEBLOCK] = (byte)this.progEndBlock;
            buffer[INDEX_PEBLOCK + 1] = (byte)(this.progEndBlock >> 8);
            buffer[INDEX_MOD] = (byte)this.programMode;
            buffer[INDEX_SIGNO] = this.sigNo;
            buffer[INDEX_BLOCKADDRESS] = (byte)this.bType;
            buffer[INDEX_SAVENO] = this.saveNo;

            buffer[INDEX_SBADD] = (byte)this.startBlockAddress;
            buffer[INDEX_SBADD + 1] = (byte)(this.startBlockAddress >> 8);
            buffer[INDEX_SBADD + 2] = (byte)(this.startBlockAddress >> 16);
            buffer[INDEX_SBADD + 3] = (byte)(this.startBlockAddress >> 24);

            buffer[INDEX_EBADD] = (byte)this.endBlockAddress;
            buffer[INDEX_EBADD + 1] = (byte)(this.endBlockAddress >> 8);
            buffer[INDEX_EBADD + 2] = (byte)(this.endBlockAddress >> 16);
            buffer[INDEX_EBADD + 3] = (byte)(this.endBlockAddress >> 24);

            buffer[INDEX_PBLOCK] = (byte)this.progBlock;
            buffer[INDEX_PBLOCK + 1] = (byte)(this.progBlock >> 8);
            buffer[INDEX_MEMBO] = (byte)this.progMemoryBlockTableOffset;
            buffer[INDEX_MEMBO + 1] = (byte)(this.progMemoryBlockTableOffset >> 8);

            buffer[INDEX_DFWV1] = (byte)this.DFWV1;
            buffer[INDEX_DFWV1 + 1] = (byte)(this.DFWV1 >> 8);
            buffer[INDEX_DFWV1 + 2] = (byte)(this.DFWV1 >> 16);
            buffer[INDEX_DFWV1 + 3] = (byte)(this.DFWV1 >> 24);

            buffer[INDEX_DFWV2] = (byte)this.DFWV2;
            buffer[INDEX_DFWV2 + 1] = (byte)(this.DFWV2 >> 8);
            buffer[INDEX_DFWV2 + 2] = (byte)(this.DFWV2 >> 16);
            buffer[INDEX_DFWV2 + 3] = (byte)(this.DFWV2 >> 24);

            buffer[INDEX_DFWV3] = (byte)this.DFWV3;
            buffer[INDEX_DFWV3 + 1] = (byte)(this.DFWV3 >> 8);
            buffer[INDEX_DFWV3 + 2] = (byte)(this.DFWV3 >> 16);
            buffer[INDEX_DFWV3 + 3] = (byte)(this.DFWV3 >> 24);

            buffer[INDEX_DFWV4] = (byte)this.DFWV4;
            buffer[INDEX_DFWV4 + 1] = (byte)(this.DFWV4 >> 8);
            buffer[INDEX_DFWV4 + 2] = (byte)(this.DFWV4 >> 16);
            buffer[INDEX_DFWV4 + 3] = (byte)(this.DFWV4 >> 24);

            buffer[INDEX_DMEMSIZE] = (byte)this.dataMemorySize;
            buffer[INDEX_DMEMSIZE + 1] = (byte)(this.dataMemorySize >> 8);
            buffer[INDEX_DMEMSIZE + 2] = (byte)(this.dataMemorySize >> 16);
            buffer[INDEX_DMEMSIZE + 3] = (byte)(this.dataMemorySize >> 24);
            buffer[INDEX_DSBLOCK] = (byte)this.dataStartBlock;
            buffer[INDEX_DSBLOCK + 1] = (byte)(this.dataStartBlock >> 8);
            buffer[INDEX_DEBLOCK] = (byte)this.dataEndBlock;
            buffer[INDEX_DEBLOCK + 1] = (byte)(this.dataEndBlock >> 8);

            buffer[INDEX_DSADD] = (byte)this.dataStartAddress;
            buffer[INDEX_DSADD + 1] = (byte)(this.dataStartAddress >> 8);
            buffer[INDEX_DSADD + 2] = (byte)(this.dataStartAddress >> 16);
            buffer[INDEX_DSADD + 3] = (byte)(this.dataStartAddress >> 24);

            buffer[INDEX_DBLOCK] = (byte)this.dataBlock;
            buffer[INDEX_DBLOCK + 1] = (byte)(this.dataBlock >> 8);
            buffer[INDEX_DMEMBO] = (byte)this.dataMemoryBlockTableOffset;
            buffer[INDEX_DMEMBO + 1] = (byte)(this.dataMemoryBlockTableOffset >> 8);

            // Both memory block tables are written from this object's arrays, four bytes per
            // entry. BitConverter.GetBytes follows the machine byte order, which gives
            // little-endian output on little-endian platforms.
            for (int index = 0; index < MEMORYBLOCK_COUNT; index++)
            {
                byte[] tempBuf = BitConverter.GetBytes(this.progMemoryBlock[index]);
                Buffer.BlockCopy(tempBuf, 0, buffer, INDEX_PMEMORYBLOCKTABLE_PARAMETER + (index * 4), 4);

                tempBuf = BitConverter.GetBytes(this.dataMemoryBlock[index]);
                Buffer.BlockCopy(tempBuf, 0, buffer, INDEX_DMEMORYBLOCKTABLE_PARAMETER + (index * 4), 4);
            }
            // The parameter block is not written from the parameterBlock field. It is rebuilt from
            // the parameter object's PrmBlock row for the chosen signature, so values read from
            // the image into parameterBlock do not reach the output.
            uint[] prmBlock = new uint[PARAMETERBLOCKTABLE_PARAMETER_COUNT];

            // PRMB is one-based and is decremented to index PrmBlock, so a PRMB of 3 selects row
            // 2. A PRMB of 0 gives index -1 and the lookup throws.
            int prmb = this.paramData.SignatureSetting[sigNo].PRMB;
            prmb--;
            for (int i = 0; i < PARAMETERBLOCKTABLE_PARAMETER_COUNT; i++)
            {
                prmBlock[i] = this.paramData.PrmBlock[prmb, i];
            }

            // The two nibbles are decoded into a decimal multiplier: the high nibble is the
            // integer part and the low nibble is tenths, so 0x25 gives 2 + 5 × 0.1 = 2.5.
            double tmulti = multi >> 4;
            tmulti += (multi & 0x0F) * 0.1;

            uint clk = this.Clkx1;
            // When bit 0 of the custom flag is set, the clock comes from CCLK of the communication
            // mode entry selected by CMMNO instead of Clkx1. For example, CFLG 0x03 uses CCLK and
            // 0x02 uses Clkx1.
            if ((byte)((byte)CFLG & 0x01) == 1)
            {
                clk = this.paramData.CommunicationModeSetting[this.CMMNO].CCLK;
            }

            // Sg2Time.GetParameterBlock combines the row with the clock, bit rate, multiplier,
            // flow and two reset timings. The last argument tells it whether the MultipleFix flag
            // is set. Only PARAMETERBLOCKTABLE_SIZE bytes of its result are copied into the
            // buffer.
            byte[] parameterBlock = Sg2Time.GetParameterBlock(prmBlock,
                                                              clk,
                                                              bps,
                                                              tmulti,
                                                              this.flow,
                                                              this.resetTime,
                                                              this.resetDelayTime,
                                                              (this.CFLG & CustomFlagType.MultipleFix) == CustomFlagType.MultipleFix);
            Buffer.BlockCopy(parameterBlock, 0, buffer, INDEX_PARAMETERBLOCKTABLE_PARAMETER, PARAMETERBLOCKTABLE_SIZE);

            // The K table comes from the parameter object: the wide-voltage values when that
            // command option bit is set, the normal values otherwise. The kTable field is not used
            // here.
            if ((this.cmdOpt & CommandOptionsType.WideVoltageMode) == CommandOptionsType.WideVoltageMode)
            {
                Array.Copy(this.paramData.KValueWideVoltage, 0, buffer, INDEX_KTABLE_PARAMETER, KTABLE_PARAMETER_COUNT);
            }
            else
            {
                Array.Copy(this.paramData.KValueNormal, 0, buffer, INDEX_KTABLE_PARAMETER, KTABLE_PARAMETER_COUNT);
            }

            buffer[INDEX_HEX1] = (byte)this.hexFileProgSlotType;    /* プログラムフラッシュの書込みデータにHEX1を使用する */
            buffer[INDEX_HEX2] = (byte)this.hexFileDataSlotType;    /* データフラッシュの書込みデータにHEX2を使用する */

            // Each option value copies OPTION_LENGTH bytes from a four-byte GetBytes result, so
            // OPTION_LENGTH can be at most four. analyzeOptionByte needs it to be at least four,
            // so the layout works only at exactly four.
            for (int i = 0; i < OPTION_BYTE_NUM; i++)
            {
                Array.Copy(BitConverter.GetBytes(optionByteData[i]), 0, buffer, INDEX_OPT_BYTE_DATA + (OPTION_LENGTH * i), OPTION_LENGTH);
            }
            Array.Copy(this.optionByteFlg, 0, buffer, INDEX_OPT_BYTE_FLG, OPTION_BYTE_NUM);

            Array.Copy(this.ocdId, 0, buffer, INDEX_OCDID, ocdId.Length);

            // The reset-clock index is copied from the parameter object for WAITTBL_CLKINDEX_COUNT
            // bytes. The wait table that follows is also taken from the parameter object, not from
            // the waitTbl field.
            Array.Copy(this.paramData.RetClkIdx, 0, buffer, INDEX_RETCLK_INDEX, WAITTBL_CLKINDEX_COUNT);
            Sg2Time s = new Sg2Time();
            for (int i = 0; i < WAITTBL_TBL_COUNT; i++)
            {
                for (int j = 0; j < WAITTBL_PAMETER_COUNT; j++)
                {
                    // Each wait value is loaded into the single Sg2Time instance and serialized
                    // before the next call overwrites it. The four bytes go to INDEX_WAIT_TABLE +
                    // row × 16 + column × 4.
                    Sg2Time.GetSg2TimeValue(this.paramData.WaitTbl[i, j], s);
                    Array.Copy(Sg2Time.ToByteArray(s), 0, buffer, INDEX_WAIT_TABLE
                                             + (i * WAITTBL_PAMETER_COUNT * sizeof(uint))
                                             + (j * sizeof(uint)), sizeof(uint));
                }
            }

            // The SC mode byte and the 32 SC bytes at 0x3E01 mirror exactly what AnalyzedData
            // reads back.
            if (this.scMode)
            {
                buffer[SC_MODE_INDEX] = 0x01;
            }
            else
            {
                buffer[SC_MODE_INDEX] = 0x00;
            }
            Array.Copy(this.GetScByte(), 0, buffer, 0x3E01, 32);   
            
            // The CRC must be the last step. It covers the whole buffer while the four CRC bytes
            // are still zero, and any write after it would leave the stored value out of date. It
            // is stored low byte first at INDEX_SCRC.
            uint crc = CrcCalculation.CalculateFileCrc(buffer);
            buffer[INDEX_SCRC] = (byte)crc;
            buffer[INDEX_SCRC + 1] = (byte)(crc >> 8);
            buffer[INDEX_SCRC + 2] = (byte)(crc >> 16);
            buffer[INDEX_SCRC + 3] = (byte)(crc >> 24);

            return buffer;
        }

        /// <summary>
        /// 設定データ解析処理（設定ファイル情報部分）
        /// </summary>
        /// <param name="paramData">設定データ</param>
        /// <remarks>
        /// <paramref name="paramData"/>の設定ファイル情報部分を解析し、各フィールドにパラメータの設定を行います。
        /// </remarks>
        private void analyzeSettingFileInformation(byte[] paramData)
        {
            try
            {
                // The parameter here shadows the paramData field. The version and CRC are read
                // from the image, while PNo, PVer and PfName come from this.paramData, the
                // parameter object.
                this.settingFileVersion = BitConverter.ToUInt16(paramData, INDEX_SFVer);
                this.sCrc = BitConverter.ToUInt32(paramData, INDEX_SCRC);
                this.pNo = this.paramData.PNo;
                this.pVer = this.paramData.PVer;
                this.pfName = this.paramData.PfName;

                // The setting name is read up to the first zero byte or SFNAME_LENGTH bytes,
                // whichever comes first, and decoded as Shift_JIS. A name that fills the whole
                // field has no terminator and is taken whole.
                List<byte> byteList = new List<byte>();
                for (int i = 0; i < SFNAME_LENGTH; i++)
                {
                    if (paramData[INDEX_SFNAME + i] == 0x00)
                    {
                        break;
                    }
                    byteList.Add(paramData[INDEX_SFNAME + i]);
                }
                Encoding enc = Encoding.GetEncoding("Shift_JIS");
                this.sfName = enc.GetString(byteList.ToArray());
            }
            catch (Exception e)
            {
                // Exceptions whose exact type is Exception or SystemException are rethrown
                // unchanged. Every other type, including ArgumentOutOfRangeException from a short
                // image or NullReferenceException when the parameter object is missing, is wrapped
                // in ArgumentException naming settingData, with the original as inner exception.
                // Each analyze and set step with a try block below uses the same pattern.
                if (e.GetType() == typeof(Exception) ||
                    e.GetType() == typeof(SystemException))
                {
                    throw;
                }
                else
                {
                    throw new ArgumentException("Analytical failure", "settingData", e);
                }
            }
        }

        /// <summary>
        /// 設定データ解析処理（流れパラメータ部分）
        /// </summary>
        /// <param name="paramData">設定データ</param>
        /// <remarks>
        /// <paramref name="paramData"/>の流れパラメータ部分を解析し、各フィールドにパラメータの設定を行います。
        /// </remarks>
        private void analyzeFlowParameter(byte[] paramData)
        {
            try
            {
                // Each byte is cast straight to its enum without a range check, so a value with no
                // named member is kept as its raw number.
                this.flow = (FlowType)paramData[INDEX_FLOW];
                this.typeR = (RType)paramData[INDEX_TYPER];
                this.typeSi = (SiType)paramData[INDEX_TYPESI];
                this.typeB = (BType)paramData[INDEX_TYPEB];
                this.typeE = (EType)paramData[INDEX_TYPEE];
                this.typeSe = (SeType)paramData[INDEX_TYPESE];
                this.typeRd = (RdType)paramData[INDEX_TYPERD];
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) ||
                    e.GetType() == typeof(SystemException))
                {
                    throw;
                }
                else
                {
                    throw new ArgumentException("Analytical failure", "settingData", e);
                }
            }
        }

        /// <summary>
        /// 設定データ解析処理（全体パラメータ部分）
        /// </summary>
        /// <param name="paramData">設定データ</param>
        /// <remarks>
        /// <paramref name="paramData"/>の全体パラメータ部分を解析し、各フィールドにパラメータの設定を行います。
        /// </remarks>
        private void analyzeGrobalParameter(byte[] paramData)
        {
            try
            {
                // multi stays in packed nibble form here. It is decoded only when ToByteArray
                // builds the parameter block.
                this.multi = paramData[INDEX_MULTI];
                this.vdd = (VolTageType)paramData[INDEX_VDD];
                this.clkMod = paramData[INDEX_CLKMOD];
                this.cmdOpt = (CommandOptionsType)paramData[INDEX_CO];
                this.sf = (SecurityFlagSettingNecelNewFlow)paramData[INDEX_SF];

                // rs is replaced with a new array rather than filled in place, so an array handed
                // out earlier through Rs keeps its old contents.
                this.rs = new byte[RS_PARAMETER_COUNT];
                Buffer.BlockCopy(paramData, INDEX_RS, this.rs, 0, RS_PARAMETER_COUNT);

                this.count = paramData[INDEX_COUNT];
                this.sa = (StandAloneModeType)paramData[INDEX_SA];
                this.bootBlockCluster = paramData[INDEX_BC];
                this.bcType = (ShowAddressType)paramData[INDEX_SHOW_ADDRESS];
                this.vddMin = paramData[INDEX_VDDMIN];

                // These 32-bit reads follow the machine byte order. They match the explicit
                // low-byte-first writes in ToByteArray on a little-endian platform.
                this.clkx1 = BitConverter.ToUInt32(paramData, INDEX_CLKX1);
                this.sck = BitConverter.ToUInt32(paramData, INDEX_SCK);
                this.bps = BitConverter.ToUInt32(paramData, INDEX_BPS);

                this.resetTime = BitConverter.ToUInt32(paramData, INDEX_RTIME);
                this.resetTimeT = BitConverter.ToUInt32(paramData, INDEX_RTIMET);

                this.resetDelayTime = BitConverter.ToUInt32(paramData, INDEX_RDTIME);
                this.resetDelayTimeT = BitConverter.ToUInt32(paramData, INDEX_RDTIMET);

                this.fsStart = BitConverter.ToUInt16(paramData, INDEX_FSSTART);
                this.fsEnd = BitConverter.ToUInt16(paramData, INDEX_FSEND);
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) ||
                    e.GetType() == typeof(SystemException))
                {
                    throw;
                }
                else
                {
                    throw new ArgumentException("Analytical failure", "settingData", e);
                }
            }
        }

        /// <summary>
        /// 設定データ解析処理（データ通信モード部分）
        /// </summary>
        /// <param name="paramData">設定データ</param>
        /// <remarks>
        /// <paramref name="paramData"/>のデータ通信モード部分を解析し、各フィールドにパラメータの設定を行います。
        /// </remarks>
        private void analyzeCommunicationMode(byte[] paramData)
        {
            try
            {
                // cmmNo is kept as read. ToByteArray uses it to index CommunicationModeSetting
                // when bit 0 of the custom flag is set, so in that case it must name a valid
                // entry.
                this.flmdp = paramData[INDEX_FLMDP];
                this.communicationMode = (CmodType)paramData[INDEX_CMOD];
                this.cmmNo = paramData[INDEX_CMMNO];
                this.customFlag = (CustomFlagType)paramData[INDEX_CFLG];
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) ||
                    e.GetType() == typeof(SystemException))
                {
                    throw;
                }
                else
                {
                    throw new ArgumentException("Analytical failure", "settingData", e);
                }
            }
        }

        /// <summary>
        /// 設定データ解析処理（シグネチャ／メモリ制限部分）
        /// </summary>
        /// <param name="paramData">設定データ</param>
        /// <remarks>
        /// <paramref name="paramData"/>のシグネチャ／メモリ制限部分を解析し、各フィールドにパラメータの設定を行います。
        /// </remarks>
        private void analyzeSignature(byte[] paramData)
        {
            try
            {
                // The signature bytes are copied into the array the constructor allocated, which
                // holds exactly SIGNATURE_PARAMETER_SIG_SIZE bytes.
                Buffer.BlockCopy(paramData, INDEX_SIGNATURE, this.signature, 0, SIGNATURE_PARAMETER_SIG_SIZE);

                this.progMemorySize = BitConverter.ToUInt32(paramData, INDEX_PMEMSIZE);
                this.progStartBlock = BitConverter.ToUInt16(paramData, INDEX_PSBLOCK);
                this.progEndBlock = BitConverter.ToUInt16(paramData, INDEX_PEBLOCK);
                this.programMode = (OperationAreaType)paramData[INDEX_MOD];
                this.sigNo = paramData[INDEX_SIGNO];
                this.bType = (ShowAddressType)paramData[INDEX_BLOCKADDRESS];
                this.saveNo = paramData[INDEX_SAVENO];
                // The program range addresses are taken from the image as stored, while the data
                // range addresses below are rebuilt from the parameter object.
                this.startBlockAddress = BitConverter.ToUInt32(paramData, INDEX_SBADD);
                this.endBlockAddress = BitConverter.ToUInt32(paramData, INDEX_EBADD);
                this.progBlock = BitConverter.ToUInt16(paramData, INDEX_PBLOCK);
                this.progMemoryBlockTableOffset = BitConverter.ToUInt16(paramData, INDEX_MEMBO);
                this.deviceFirmWareVersion1 = BitConverter.ToUInt32(paramData, INDEX_DFWV1);
                this.deviceFirmWareVersion2 = BitConverter.ToUInt32(paramData, INDEX_DFWV2);
                this.deviceFirmWareVersion3 = BitConverter.ToUInt32(paramData, INDEX_DFWV3);
                this.deviceFirmWareVersion4 = BitConverter.ToUInt32(paramData, INDEX_DFWV4);
                this.dataMemorySize = BitConverter.ToUInt32(paramData, INDEX_DMEMSIZE);
                this.dataStartBlock = BitConverter.ToUInt16(paramData, INDEX_DSBLOCK);
                this.dataEndBlock = BitConverter.ToUInt16(paramData, INDEX_DEBLOCK);
                this.dataStartAddress = BitConverter.ToUInt32(paramData, INDEX_DSADD);
                this.dataBlock = BitConverter.ToUInt16(paramData, INDEX_DBLOCK);
                this.dataMemoryBlockTableOffset = BitConverter.ToUInt16(paramData, INDEX_DMEMBO);

                // データメモリ値はパラメータが保持しているのを使用
                this.startDataBlockAddress = this.paramData.DataMemoryBlock[this.dataStartBlock] - SETFileNecelFlowF.BLOCK_MEMSIZE; //1023
                // The data range bypasses the DSBLOCK and DEBLOCK setters but applies the same
                // rule: start is the start block's table entry minus 1023, and end is the end
                // block's entry. For example, entries 0x0F13FF and 0x0F23FF give 0x0F1000 to
                // 0x0F23FF.
                this.endDataBlockAddress = this.paramData.DataMemoryBlock[this.dataEndBlock];
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) ||
                    e.GetType() == typeof(SystemException))
                {
                    throw;
                }
                else
                {
                    throw new ArgumentException("Analytical failure", "settingData", e);
                }
            }
        }

        /// <summary>
        /// 設定データ解析処理（メモリブロックテーブルパラメータ群部分）
        /// </summary>
        /// <param name="paramData">設定データ</param>
        /// <remarks>
        /// <paramref name="paramData"/>のメモリブロックテーブルパラメータ群部分を解析し、各フィールドにパラメータの設定を行います。
        /// </remarks>
        private void analyzeMemoryBlockTable(byte[] paramData)
        {
            try
            {
                // Entry i of each table sits at that table's offset plus 4 × i, and both tables
                // are filled in the same pass.
                for (int i = 0; i < MEMORYBLOCK_COUNT; i++)
                {
                    this.progMemoryBlock[i] =
                        BitConverter.ToUInt32(paramData, INDEX_PMEMORYBLOCKTABLE_PARAMETER + (4 * i));
                    this.dataMemoryBlock[i] =
                        BitConverter.ToUInt32(paramData, INDEX_DMEMORYBLOCKTABLE_PARAMETER + (4 * i));
                }
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) ||
                    e.GetType() == typeof(SystemException))
                {
                    throw;
                }
                else
                {
                    throw new ArgumentException("Analytical failure", "settingData", e);
                }
            }
        }

        /// <summary>
        /// 設定データ解析処理（プログラム領域テーブルパラメータ群部分）
        /// </summary>
        /// <param name="paramData">設定データ</param>
        /// <remarks>
        /// <paramref name="paramData"/>のプログラム領域テーブルパラメータ群を解析し、各フィールドにパラメータの設定を行います。
        /// </remarks>
        private void analyzeParameterBlockTable(byte[] paramData)
        {
            try
            {
                for (int i = 0; i < PARAMETERBLOCKTABLE_PARAMETER_COUNT; i++)
                {
                    // The values read here are kept in parameterBlock, but ToByteArray recomputes
                    // this region rather than writing them back.
                    int tableIndex = INDEX_PARAMETERBLOCKTABLE_PARAMETER + (4 * i);
                    this.parameterBlock[i] = BitConverter.ToUInt32(paramData, tableIndex);
                }
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) ||
                    e.GetType() == typeof(SystemException))
                {
                    throw;
                }
                else
                {
                    throw new ArgumentException("Analytical failure", "settingData", e);
                }
            }
        }

        /// <summary>
        /// 設定データ解析処理（KTABLE設定群部分）
        /// </summary>
        /// <param name="paramData">設定データ</param>
        /// <remarks>
        /// <paramref name="paramData"/>のKTABLE設定群を解析し、各フィールドにパラメータの設定を行います。
        /// </remarks>
        private void analyzeKTable(byte[] paramData)
        {
            try
            {
                // The K table bytes are kept as read, but ToByteArray writes this region from the
                // parameter object's K values instead.
                Buffer.BlockCopy(paramData, INDEX_KTABLE_PARAMETER, this.kTable, 0, KTABLE_PARAMETER_COUNT);
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) ||
                    e.GetType() == typeof(SystemException))
                {
                    throw;
                }
                else
                {
                    throw new ArgumentException("Analytical failure", "settingData", e);
                }
            }
        }

        /// <summary>
        /// 設定データ解析処理（Hex slot設定部分）
        /// </summary>
        /// <param name="settingData">設定データ</param>
        private void analyzeHexSlotType(byte[] settingData)
        {
            // The slot bytes are cast without checks, so any value above 3 displays as "-" in the
            // slot strings.
            this.hexFileProgSlotType = (HexFileSaveSlotNoNECEL)settingData[INDEX_HEX1];
            this.hexFileDataSlotType = (HexFileSaveSlotNo)settingData[INDEX_HEX2];
        }

        /// <summary>
        /// 設定データ解析処理（Option Byte設定部分）
        /// </summary>
        /// <param name="settingData">設定データ</param>
        private void analyzeOptionByte(byte[] settingData)
        {
            // Here paramData is the field holding the parameter object, not the image. The
            // option-byte flags come from its OptionByteSet, and only the values are read from
            // settingData.
            Array.Copy(paramData.OptionByteSet, 0, optionByteFlg, 0, OPTION_BYTE_NUM);

            byte[] tmp = new byte[OPTION_LENGTH];
            for (int i = 0; i < OPTION_BYTE_NUM; i++)
            {
                // tmp is OPTION_LENGTH bytes long and ToUInt32 reads its first four bytes, so
                // OPTION_LENGTH must be at least four for this read to succeed.
                Array.Copy(settingData, INDEX_OPT_BYTE_DATA + (OPTION_LENGTH * i), tmp, 0, OPTION_LENGTH);
                optionByteData[i] = BitConverter.ToUInt32(tmp, 0);
            }
        }

        /// <summary>
        /// 設定データ解析処理（ID登録値設定部分）
        /// </summary>
        /// <param name="settingData">設定データ</param>
        private void analyzeOcdId(byte[] settingData)
        {
            // The OCD ID is copied verbatim for OCDID_LENGTH bytes, and ToByteArray writes it back
            // at the same offset using the array's own length.
            Array.Copy(settingData, INDEX_OCDID, ocdId, 0, OCDID_LENGTH);
        }

        /// <summary>
        /// パラメータからの設定ファイル情報分を設定
        /// </summary>
        /// <param name="settingName">設定名</param>
        private void setSettingFileInformationFromParam(string settingName)
        {
            try
            {
                // A new setting takes the current file version from SETFile.SFVer and a zero CRC,
                // which ToByteArray replaces when the image is built.
                this.settingFileVersion = SETFile.SFVer;
                this.sCrc = 0;
                this.pNo = this.paramData.PNo;
                this.pVer = this.paramData.PVer;
                this.pfName = this.paramData.PfName;
                // The name goes through the SfName property and is stored unchanged. A null name
                // would make the Shift_JIS encoding in ToByteArray throw.
                this.SfName = settingName;
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) ||
                    e.GetType() == typeof(SystemException))
                {
                    throw;
                }
                else
                {
                    throw new ArgumentException("Analytical failure", "settingData", e);
                }
            }
        }

        /// <summary>
        /// パラメータからの流れパラメータ情報分を設定
        /// </summary>
        private void setFlowParameterFromParam()
        {
            try
            {
                // Flow and operation types are copied directly from the parameter defaults.
                this.flow = this.paramData.Flow;
                this.typeR = this.paramData.TypeR;
                this.typeSi = this.paramData.TypeSi;
                this.typeB = this.paramData.TypeB;
                this.typeE = this.paramData.TypeE;
                this.typeSe = this.paramData.TypeSe;
                this.typeRd = this.paramData.TypeRd;
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) ||
                    e.GetType() == typeof(SystemException))
                {
                    throw;
                }
                else
                {
                    throw new ArgumentException("Analytical failure", "settingData", e);
                }
            }
        }

        /// <summary>
        /// パラメータからの全体パラメータ設定分を設定
        /// </summary>
        private void setGrobalParameterFromParam()
        {
            try
            {
                // The first multiplier entry of the parameter object, still in packed nibble form,
                // becomes the default.
                this.multi = this.paramData.Multi[0];
                this.vdd = VolTageType.OutputTarget;
                if (this.vdd == VolTageType.OutputTarget)
                {
                    this.clkMod = this.paramData.VddDef;
                }
                else
                {
                    this.clkMod = 0;
                }

                this.cmdOpt = this.paramData.Codef;
                this.sf = this.paramData.SfDef;

                // A fresh zeroed array sets every skip/execute flag to 0.
                this.rs = new byte[RS_PARAMETER_COUNT];

                // Stand-alone features start switched off, with count zero and NoOperation, which
                // makes IsLog return false.
                this.count = 0;
                this.sa = StandAloneModeType.NoOperation;
                this.bootBlockCluster = 0;
                this.bcType = ShowAddressType.Block;
                this.vddMin = this.paramData.VddMin;

                this.clkx1 = this.paramData.Clkx1Def;
                this.sck = this.paramData.SckDef;
                this.bps = this.paramData.BpsDef;

                // All four reset timings start at zero. ToByteArray passes resetTime and
                // resetDelayTime to Sg2Time.GetParameterBlock, so these zeros feed the parameter
                // block of a new image.
                this.resetTime = 0;
                this.resetTimeT = 0;
                this.resetDelayTime = 0;
                this.resetDelayTimeT = 0;

                // とりあえず、スタートブロックの設定は0
                this.fsStart = 0;
                // The loop finds the first signature entry with at least one program block, and
                // fsEnd becomes its last block index, so PBLOCK 64 gives fsEnd 63. If no entry
                // qualifies, s ends at SIGNATURE_PARAMETER_COUNT and the lookup throws, which the
                // catch turns into ArgumentException.
                int s = 0;
                for (s = 0; s < SIGNATURE_PARAMETER_COUNT; s++)
                {
                    if (this.paramData.SignatureSetting[s].PBLOCK > 0)
                    {
                        break;
                    }
                }

                this.fsEnd = (UInt16)(this.paramData.SignatureSetting[s].PBLOCK - 1);
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) ||
                    e.GetType() == typeof(SystemException))
                {
                    throw;
                }
                else
                {
                    throw new ArgumentException("Analytical failure", "settingData", e);
                }
            }
        }

        /// <summary>
        /// パラメータからの通信モード設定情報部分を設定
        /// </summary>
        private void setCommunicationModeFromParam()
        {
            try
            {
                // ComDef selects the default communication mode entry. Its FLMD, CMOD and CFLG are
                // copied, and its index becomes cmmNo, which ToByteArray later uses to look up
                // CCLK.
                this.flmdp = this.paramData.CommunicationModeSetting[this.paramData.ComDef].FLMD;
                this.communicationMode = (CmodType)this.paramData.CommunicationModeSetting[this.paramData.ComDef].CMOD;
                this.cmmNo = (byte)this.paramData.ComDef;
                this.customFlag = this.paramData.CommunicationModeSetting[this.paramData.ComDef].CFLG;
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) ||
                    e.GetType() == typeof(SystemException))
                {
                    throw;
                }
                else
                {
                    throw new ArgumentException("Analytical failure", "settingData", e);
                }
            }
        }

        /// <summary>
        /// パラメータからのシグネチャ情報分を設定
        /// </summary>
        private void setSignatureFromParam()
        {
            try
            {
                // This repeats the search in setGrobalParameterFromParam: the first signature with
                // program blocks is used, and its index becomes both sigNo and saveNo.
                int s = 0;
                for (s = 0; s < SIGNATURE_PARAMETER_COUNT; s++)
                {
                    if (this.paramData.SignatureSetting[s].PBLOCK > 0)
                    {
                        break;
                    }
                }

                Array.Copy(this.paramData.SignatureSetting[s].SIG, this.signature, SIGNATURE_PARAMETER_SIG_SIZE);
                this.progMemorySize = this.paramData.SignatureSetting[s].PMEMSIZE;
                this.progStartBlock = 0;
                // A new setting covers the whole program area: blocks 0 to PBLOCK − 1 in chip
                // mode. The end address is the parameter's program block table entry for that last
                // block, so PBLOCK 32 uses entry 31.
                this.progEndBlock = (ushort)(this.paramData.SignatureSetting[s].PBLOCK - 1);
                this.programMode = OperationAreaType.Chip;
                this.sigNo = (byte)s;
                this.bType = ShowAddressType.Block;
                this.saveNo = (byte)s;
                this.startBlockAddress = 0;
                this.endBlockAddress = this.paramData.ProgMemoryBlock[this.progEndBlock];
                this.progBlock = this.paramData.SignatureSetting[s].PBLOCK;
                this.progMemoryBlockTableOffset = this.paramData.SignatureSetting[s].PMEMBO;

                this.deviceFirmWareVersion1 = this.paramData.SignatureSetting[s].DFWV1;
                this.deviceFirmWareVersion2 = this.paramData.SignatureSetting[s].DFWV2;
                this.deviceFirmWareVersion3 = this.paramData.SignatureSetting[s].DFWV3;
                this.deviceFirmWareVersion4 = this.paramData.SignatureSetting[s].DFWV4;

                this.dataMemorySize = this.paramData.SignatureSetting[s].DMEMSIZE;
                // With a zero data size every data field is zeroed, and GetAddressList then leaves
                // out the data range because DMEMSIZE is zero.
                if (this.dataMemorySize != 0)
                {
                    this.dataStartBlock = 0;
                    // Otherwise the data range spans blocks 0 to DBLOCK − 1. dataStartAddress is
                    // the end block's table entry minus the data size, so an entry of 0x0F1FFF and
                    // a size of 0x1000 give 0x0F0FFF.
                    this.dataEndBlock = (ushort)(this.paramData.SignatureSetting[s].DBLOCK - 1);
                    // dataStartAddressはシグネチャ依存
                    this.dataStartAddress = this.paramData.DataMemoryBlock[this.dataEndBlock] -
                        this.dataMemorySize;
                    this.dataBlock = this.paramData.SignatureSetting[s].DBLOCK;
                    this.dataMemoryBlockTableOffset = this.paramData.SignatureSetting[s].DMEMBO;

                    // The block-range addresses follow the same rule as the DSBLOCK and DEBLOCK
                    // setters: start is the start block's entry minus 1023, and end is the end
                    // block's entry.
                    this.startDataBlockAddress = this.paramData.DataMemoryBlock[this.dataStartBlock] - SETFileNecelFlowF.BLOCK_MEMSIZE;
                    this.endDataBlockAddress = this.paramData.DataMemoryBlock[this.dataEndBlock];
                }
                else
                {
                    this.dataStartBlock = 0;
                    this.dataEndBlock = 0;
                    this.dataStartAddress = 0;
                    this.dataBlock = 0;
                    this.dataMemoryBlockTableOffset = 0;
                    this.startDataBlockAddress = 0;
                    this.endDataBlockAddress = 0;
                }
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) ||
                    e.GetType() == typeof(SystemException))
                {
                    throw;
                }
                else
                {
                    throw new ArgumentException("Analytical failure", "settingData", e);
                }
            }
        }

        /// <summary>
        /// パラメータからのメモリブロックテーブルパラメータ群を設定
        /// </summary>
        private void setMemoryBlockTableFromParam()
        {
            try
            {
                // Both tables are copied from the parameter object entry by entry, so each
                // parameter table must hold at least MEMORYBLOCK_COUNT entries.
                for (int i = 0; i < MEMORYBLOCK_COUNT; i++)
                {
                    this.progMemoryBlock[i] = this.paramData.ProgMemoryBlock[i];
                    this.dataMemoryBlock[i] = this.paramData.DataMemoryBlock[i];
                }
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) ||
                    e.GetType() == typeof(SystemException))
                {
                    throw;
                }
                else
                {
                    throw new ArgumentException("Analytical failure", "settingData", e);
                }
            }
        }

        /// <summary>
        /// パラメータからのプログラム領域テーブルパラメータ設定分を設定
        /// </summary>
        private void setParameterBlockTableFromParam()
        {
            try
            {
                // This uses the sigNo chosen by setSignatureFromParam, so that step must run
                // first. PRMB is one-based and is decremented to pick the PrmBlock row.
                int prmb = this.paramData.SignatureSetting[this.sigNo].PRMB;
                prmb--;
                for (int i = 0; i < PARAMETERBLOCKTABLE_PARAMETER_COUNT; i++)
                {
                    this.parameterBlock[i] = this.paramData.PrmBlock[prmb,i];
                }
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) ||
                    e.GetType() == typeof(SystemException))
                {
                    throw;
                }
                else
                {
                    throw new ArgumentException("Analytical failure", "settingData", e);
                }
            }
        }

        /// <summary>
        /// パラメータからのKTABLE設定群を設定
        /// </summary>
        private void setKTableFromParam()
        {
            try
            {
                for (int i = 0; i < KTABLE_PARAMETER_COUNT; i++)
                {
                    // A new setting keeps the normal-voltage K values here. ToByteArray still
                    // chooses between normal and wide-voltage values from cmdOpt when it writes
                    // the image.
                    this.kTable[i] = this.paramData.KValueNormal[i];
                }
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) ||
                    e.GetType() == typeof(SystemException))
                {
                    throw;
                }
                else
                {
                    throw new ArgumentException("Analytical failure", "settingData", e);
                }
            }
        }

        /// <summary>
        /// パラメータからのHex Slot情報設定部分を設定
        /// </summary>
        private void setAnalyzeHexSlotType()
        {
            this.hexFileProgSlotType = HexFileSaveSlotNoNECEL.Slot1; /* プログラムフラッシュの書込みにHEX1を使用 */
        }

        /// <summary>
        /// パラメータからのオプションバイト設定情報を設定
        /// </summary>
        private void setOptionByte()
        {
            for (int i = 0; i < OPTION_BYTE_NUM; i++)
            {
                // Both the default values and the enable flags come from the parameter object.
                // This matches analyzeOptionByte, which also takes the flags from it.
                optionByteData[i] = paramData.OptionByteDef[i];
                optionByteFlg[i] = paramData.OptionByteSet[i];
            }
        }

        /// <summary>
        /// パラメータからのID登録値設定情報を設定
        /// </summary>
        private void setOcdId()
        {
            for (int i = 0; i < OCDID_LENGTH; i++)
            {
                // Every OCD ID byte starts as 0xFF.
                ocdId[i] = 0xff;
            }
        }
    }
}
