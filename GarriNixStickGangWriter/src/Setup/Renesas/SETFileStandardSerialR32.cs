/*
 * Holds one device's write-condition settings and converts them to and from the fixed-size
 * setting-file binary. An instance is filled in one of two ways. AnalyzedData decodes the header,
 * signature, communication, global-parameter and table sections at fixed offsets, taking some
 * values from the stored parameter-file object instead of the bytes. AnalyzedDataFromParam builds
 * defaults from a parameter file alone. ToByteArray writes the same fields back little-endian,
 * recomputes and stores the CRC, then adds the standalone data. The other overrides turn the
 * settings into display strings and yes/no capability answers, several of them decided by the ID
 * flag.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GarriNix.StickGangWriter.HexFileManagement;

namespace GarriNix.StickGangWriter.Setup.Renesas
{
    /// <summary>
    /// データ情報設定ADOR Standard Serial R32 クラスです。
    /// </summary>
    class SETFileStandardSerialR32 : SETFileRenesas
    {
        #region フィールド

        /// <summary>
        /// The fields from settingFileVersion through idr hold the header, communication and
        /// global-parameter values. Both analyzer paths fill them, and ToByteArray writes each one
        /// at its SETFileRenesas.INDEX_* offset, so a new field needs a matching read in each path
        /// and a matching write.
        /// </summary>
        private ushort settingFileVersion;
        private uint sCrc;
        private uint pNo;
        private ushort pVer;
        private string pfName;
        private string sfName;
        /// <summary>
        /// Backs Mode. GetModeString returns its enum name, and GetCommunicationSpeed compares it
        /// with FlowType.Mode1 to choose between the Hz and bps suffix.
        /// </summary>
        private FlowType communicationMode;
        private FunctionSupportState vst;
        private HexFileSaveSlotNo pArea;
        private HexFileSaveSlotNo dArea;
        private HexFileSaveSlotNo uArea;
        /// <summary>
        /// Neither lockB nor idFlg is read from the setting bytes. Both analyzers copy them from
        /// the parameter-file object (LockB and ID), so after loading they reflect the parameter
        /// file's values. idFlg decides IsReadableDevice, IsVerifiableDevice, IsBlankDevice,
        /// IsCheckSumDevice and IsIDFlg.
        /// </summary>
        private FunctionSupportState lockB;
        private FunctionSupportState idFlg;
        private VolTageType vdd;
        private FunctionSupportState vstf;
        /// <summary>
        /// count and sa together decide IsLog. The binary path reads them from INDEX_COUNT and
        /// INDEX_SA; the parameter-file path sets count to 0, so IsLog starts out false there.
        /// </summary>
        private byte count;
        private StandAloneModeType sa;
        private uint bps;
        private ushort clk;
        private byte mulNum;
        private byte mul1;
        private byte mul2;
        private ushort wSize;
        private byte vddMin;
        private uint resetTime;
        private uint resetTimeT;
        private uint resetDelayTime;
        private uint resetDelayTimeT;
        /// <summary>
        /// Allocated with ID_LENGTH bytes by the private constructor. analyzeGrobalParameter copies
        /// into this array in place, while setGrobalParameterFromParam sets every byte to 0xFF.
        /// </summary>
        private byte[] id;
        private byte[] allEraseId;
        private CommandOptionsType cmdOpt;
        private IDRetryType idr;
        /// <summary>
        /// Every signature property below reads and writes through this single object, and so do
        /// analyzeSignature and ToByteArray. Replacing its contents (for example through Copy in
        /// setSignatureFromParam) therefore changes what all those properties report.
        /// </summary>
        private SignatureRenesas signature;
        /// <summary>
        /// Both parameter-block arrays are allocated once at their SETFileRenesas counts and only
        /// filled by Array.Copy. ToByteArray turns each element into a 4-byte Sg2Time slot, scaling
        /// Twm by 1000 and writing Twu unscaled.
        /// </summary>
        private uint[] parameterBlockTwm;
        private uint[] parameterBlockTwu;
        /// <summary>
        /// blockAddr, lockBitInfo and lockBitAddress mirror three tables at the offsets defined
        /// near the constants below, each with 256 entries.
        /// </summary>
        private uint[] blockAddr;
        private byte[] lockBitInfo;
        private uint[] lockBitAddress;
        /// <summary>
        /// The parameter-file object behind this setting. The analyzers read PNo, PVer, PFName,
        /// LockB, ID and the parameter-block tables from it, and ToByteArray asks it for the
        /// block-address table. Both constructors store it before analysis runs, and a null value
        /// makes those reads throw.
        /// </summary>
        private PRMFileStandardSerialR32 paramData;

        #endregion

        #region オーバーライド プロパティ

        /// <summary>
        /// These overrides are plain pass-throughs with no range checks. A value is stored as
        /// given, and ToByteArray later narrows enum values to one byte and splits wider integers
        /// into little-endian bytes.
        /// </summary>
        public override ushort SettingFileVersion
        {
            get { return this.settingFileVersion; }
            set { this.settingFileVersion = value; }
        }

        public override uint SCrc
        {
            get { return this.sCrc; }
            set { this.sCrc = value; }
        }

        public override UInt32 PNo
        {
            get { return this.pNo; }
            set { this.pNo = value; }
        }

        public override UInt16 PVer
        {
            get { return this.pVer; }
            set { this.pVer = value; }
        }

        public override string PfName
        {
            get { return this.pfName; }
            set { this.pfName = value; }
        }

        public override string SfName
        {
            get { return this.sfName; }
            set { this.sfName = value; }
        }

        public override FlowType Mode
        {
            get { return this.communicationMode; }
            set { this.communicationMode = value; }
        }

        public override FunctionSupportState Vst
        {
            get { return this.vst; }
            set { this.vst = value; }
        }

        public override HexFileSaveSlotNo ProgramArea
        {
            get { return this.pArea; }
            set { this.pArea = value; }
        }

        public override HexFileSaveSlotNo DataArea
        {
            get { return this.dArea; }
            set { this.dArea = value; }
        }

        public override HexFileSaveSlotNo UserArea
        {
            get { return this.uArea; }
            set { this.uArea = value; }
        }

        public override FunctionSupportState LockBit
        {
            get { return this.lockB; }
            set { this.lockB = value; }
        }

        public override FunctionSupportState IDFlg
        {
            get { return idFlg; }
            set { this.idFlg = value; }
        }

        public override VolTageType Vdd
        {
            get { return this.vdd; }
            set { this.vdd = value; }
        }

        public override FunctionSupportState Vstf
        {
            get { return this.vstf; }
            set { this.vstf = value; }
        }

        public override byte Count
        {
            get { return this.count; }
            set { this.count = value; }
        }

        public override StandAloneModeType Standalone
        {
            get { return this.sa; }
            set { this.sa = value; }
        }

        public override UInt32 Baudrate
        {
            get { return this.bps; }
            set { this.bps = value; }
        }

        public override UInt16 Clk
        {
            get { return this.clk; }
            set { this.clk = value; }
        }

        public override byte MulNum
        {
            get { return this.mulNum; }
            set { this.mulNum = value; }
        }

        public override byte Mul1
        {
            get { return this.mul1; }
            set { this.mul1 = value; }
        }

        public override byte Mul2
        {
            get { return this.mul2; }
            set { this.mul2 = value; }
        }

        public override UInt16 WSize
        {
            get { return this.wSize; }
            set { this.wSize = value; }
        }

        /// <summary>
        /// 動作Vdd下限値を取得、設定します。
        /// </summary>
        /// <value></value>
        /// <remarks>
        /// [動作Vdd下限値]フィールドの値を設定可能な最低Vdd(%)に設定します。
        /// </remarks>
        public byte VddMin
        {
            // Not an override. It is written to the single byte at INDEX_VDDMIN and read back from
            // there; the parameter-file path copies it from paramData.VddMin.
            get { return vddMin; }
            set { vddMin = value; }
        }

        public override UInt32 RTime
        {
            get { return this.resetTime; }
            set { this.resetTime = value; }
        }

        public override UInt32 RTimeT
        {
            get { return this.resetTimeT; }
            set { this.resetTimeT = value; }
        }

        public override UInt32 RdTime
        {
            get { return this.resetDelayTime; }
            set { this.resetDelayTime = value; }
        }

        public override UInt32 RdTimeT
        {
            get { return this.resetDelayTimeT; }
            set { this.resetDelayTimeT = value; }
        }

        /// <summary>
        /// The setter keeps the caller's array as is. ToByteArray copies this.id.Length bytes to
        /// INDEX_ID, so the array's length decides how many bytes are written there.
        /// </summary>
        public override byte[] Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        protected override byte[] AllEraseId
        {
            // ToByteArray reads through this property but takes the copy length from the
            // allEraseId field, which is the same array, so the two always agree.
            get { return this.allEraseId; }
            set { this.allEraseId = value; }
        }

        /// <summary>
        /// 各コマンド実行時のオプションを取得、設定します。
        /// </summary>
        /// <value></value>
        /// <remarks>
        /// <para>コマンド共通のオプションです。<see cref="CommandOptionsType"/>列挙型のOR値を設定します。</para>
        /// <para>各コマンドが対応しているオプションは、エディタでOptions用UIコントローラの<see cref="CheckBox"/>と<see cref="ToolTip"/>表示で通知します。</para>
        /// <para>プログラム領域の外部メモリへの書き込みを行う場合. <see cref="CommandOptionsType.WriteToProgramMemory"/>を"1"に設定。</para>
        /// <para>選択領域の外部メモリへの書き込みを行う場合. <see cref="CommandOptionsType.WriteToDataMemory"/>を"1"に設定。</para>
        /// <para>ユーザ領域の外部メモリへの書き込みを行う場合. <see cref="CommandOptionsType.WriteToUserMemory"/>を"1"に設定。</para>
        /// <para>プログラム・選択・ユーザ領域の外部メモリへの書き込みを行う場合. <see cref="CommandOptionsType.WriteAreaProgramDataUser"/>を"1"に設定。</para>
        /// </remarks>
        public CommandOptionsType Co
        {
            // Stored as combined flag bits. ToByteArray casts the value to byte, so only its low
            // eight bits reach INDEX_CO.
            get { return this.cmdOpt; }
            set { this.cmdOpt = value; }
        }

        /// <summary>
        /// IDコードの取得、設定を行います。
        /// </summary>
        /// <value></value>
        /// <remarks>
        /// デバイスのIDコードとして処理を行う場合は"1"、チップのIDコードとして処理を行う場合は"2"に設定。
        /// </remarks>
        public IDRetryType IDr
        {
            // Read with Enum.ToObject from INDEX_IDR and written back as one byte; the
            // parameter-file path defaults it to RetryOff.
            get { return this.idr; }
            set { this.idr = value; }
        }

        #endregion

        #region オーバーライド プロパティ（シグネチャ情報）

        /// <summary>
        /// 使用マイコン名を取得、設定します。
        /// </summary>
        /// <value></value>
        /// <remarks>
        /// シグネチャ情報[使用マイコン名]を設定可能な値に設定しします。
        /// <para>格納（末尾空白連結、20バイト）</para>
        /// </remarks>
        public override string DeviceName
        {
            // ToByteArray encodes exactly DeviceName.Length ASCII characters at INDEX_DeviceName.
            // The string's length therefore sets how many bytes are written. analyzeSignature
            // reads the name back only up to the first zero byte.
            get { return this.signature.DeviceName; }
            set { this.signature.DeviceName = value; }
        }

        /// <summary>
        /// プログラム領域容量を取得、設定します。
        /// </summary>
        /// <value></value>
        /// <remarks>
        /// [プログラム領域容量]フィールドの値を設定可能な値に設定します。
        /// <para>格納（サイズ容量）</para>
        /// </remarks>
        public override UInt32 ProgramMemorySize
        {
            // The sizes, addresses and checksums in this region are each written by ToByteArray as
            // the 4 bytes from BitConverter.GetBytes at their own INDEX_* offset, and read back
            // with BitConverter.ToUInt32.
            get { return this.signature.PMEMSIZE; }
            set { this.signature.PMEMSIZE = value; }
        }

        /// <summary>
        /// プログラム領域スタートアドレスを取得、設定します。
        /// </summary>
        /// <value></value>
        /// <remarks>
        /// [プログラム領域スタートアドレス]フィールドの値を設定可能な値に設定します。
        /// <para>格納（上位側設定、下位切捨て）</para>
        /// </remarks>
        public override UInt32 ProgramStartAddress
        {
            get { return this.signature.PSADD; }
            set { this.signature.PSADD = value; }
        }

        /// <summary>
        /// プログラム領域エンドアドレスを取得、設定します。
        /// </summary>
        /// <value></value>
        /// <remarks>
        /// [プログラム領域エンドアドレス]フィールドの値を設定可能な値に設定します。
        /// <para>格納（下位側設定、上位切捨て）</para>
        /// </remarks>
        public override UInt32 ProgramEndAddress
        {
            get { return this.signature.PEADD; }
            set { this.signature.PEADD = value; }
        }

        /// <summary>
        /// プログラム領域チェックサムデータを取得、設定します。
        /// </summary>
        /// <value></value>
        /// <remarks>
        /// [プログラム領域チェックサムデータ]フィールドの値を設定可能な値に設定します。
        /// </remarks>
        public override UInt32 ProgramCheckSumRev
        {
            get { return this.signature.PSUM; }
            set { this.signature.PSUM = value; }
        }

        /// <summary>
        /// 使用マイコンのデータ領域容量を取得、設定します。
        /// </summary>
        /// <value></value>
        /// <remarks>
        /// シグネチャ情報[データ領域容量]を設定可能な値に設定します。
        /// <para>格納（サイズ容量）</para>
        /// </remarks>
        public override UInt32 DataMemorySize
        {
            get { return this.signature.DMEMSIZE; }
            set { this.signature.DMEMSIZE = value; }
        }

        /// <summary>
        /// 使用マイコンのデータ領域スタートアドレスを取得、設定します。
        /// </summary>
        /// <value></value>
        /// <remarks>
        /// シグネチャ情報[データ領域スタートアドレス]を設定可能な値に設定します。
        /// <para>格納（上位側設定、下位切捨て）</para>
        /// </remarks>
        public override UInt32 DataStartAddress
        {
            get { return this.signature.DSADD; }
            set { this.signature.DSADD = value; }
        }

        /// <summary>
        /// 使用マイコンのデータ領域エンドアドレスを取得、設定します。
        /// </summary>
        /// <value></value>
        /// <remarks>
        /// シグネチャ情報[データ領域エンドアドレス]を設定可能な値に設定します。
        /// <para>格納（下位側設定、上位切捨て）</para>
        /// </remarks>
        public override UInt32 DataEndAddress
        {
            get { return this.signature.DEADD; }
            set { this.signature.DEADD = value; }
        }

        /// <summary>
        /// 使用マイコンのデータ領域チェックサムデータを取得、設定します。
        /// </summary>
        /// <value></value>
        /// <remarks>
        /// シグネチャ情報[データ領域チェックサムデータ]を設定可能な値に設定します。
        /// </remarks>
        public override UInt32 DataCheckSumRev
        {
            get { return this.signature.DSUM; }
            set { this.signature.DSUM = value; }
        }

        /// <summary>
        /// プログラムコード認証コードスタートアドレスを取得、設定します。
        /// </summary>
        /// <value></value>
        /// <remarks>
        /// [プログラムコード認証コードスタートアドレス]フィールドの値を設定可能な値に設定します。
        /// <para>格納（上位側設定、下位切捨て）</para>
        /// </remarks>
        public override UInt32 IdAddress
        {
            get { return this.signature.IDADD; }
            set { this.signature.IDADD = value; }
        }

        /// <summary>
        /// シグネチャ情報一覧(J4_M1～M4)のNo.を取得、設定します。
        /// </summary>
        /// <value></value>
        /// <remarks>
        /// プログラムステータスを設定可能な値に設定します。
        /// </remarks>
        public override byte SigNo
        {
            // setSignatureFromParam sets this to the index of the parameter-file signature entry
            // it copied. setBlockAddrFromParam then uses that index to look up the entry's BATN.
            get { return this.signature.SigNo; }
            set { this.signature.SigNo = value; }
        }

        /// <summary>
        /// プログラム領域 スタートブロックナンバーを取得、設定を行います。
        /// </summary>
        /// <value></value>
        /// <remarks>
        /// SigNoの管理対象のメモリにもアクセスしますので注意してください。
        /// <para>"11111111"で設定を無効に。<see cref="byte.MaxValue"/></para>
        /// <para>エンドアドレスのブロックナンバーはスタートブロック以上に設定してください</para>
        /// <para>格納（上位ブロック情報）</para>
        /// </remarks>
        public byte PSB
        {
            // The six block-number properties are single bytes. setSignatureFromParam shifts DSB
            // and DEB through these properties after copying a signature.
            get { return this.signature.PSB; }
            set { this.signature.PSB = value; }
        }

        /// <summary>
        /// プログラム領域 エンドブロックナンバーを取得、設定を行います。
        /// </summary>
        /// <value></value>
        /// <remarks>
        /// SigNoの管理対象のメモリにもアクセスしますので注意
        /// <para>"11111111"で設定を無効に。<see cref="byte.MaxValue"/></para>
        /// <para>エンドアドレスのブロックナンバーはスタートブロック以上に設定してください</para>
        /// <para>格納（上位ブロック情報）</para>
        /// </remarks>
        public byte PEB
        {
            get { return this.signature.PEB; }
            set { this.signature.PEB = value; }
        }

        /// <summary>
        /// データ領域 スタートブロックナンバーを取得、設定を行います。
        /// </summary>
        /// <value></value>
        /// <remarks>
        /// SigNoの管理対象のメモリにもアクセスしますので注意してください。
        /// <para>"11111111"で設定を無効に。<see cref="byte.MaxValue"/></para>
        /// <para>エンドアドレスのブロックナンバーはスタートブロック以上に設定してください</para>
        /// <para>格納（上位ブロック情報）</para>
        /// </remarks>
        public byte DSB
        {
            get { return this.signature.DSB; }
            set { this.signature.DSB = value; }
        }

        /// <summary>
        /// データ領域 エンドブロックナンバーを取得、設定を行います。
        /// </summary>
        /// <value></value>
        /// <remarks>
        /// SigNoの管理対象のメモリにもアクセスしますので注意してください。
        /// <para>"11111111"で設定を無効に。<see cref="byte.MaxValue"/></para>
        /// <para>エンドアドレスのブロックナンバーはスタートブロック以上に設定してください</para>
        /// <para>格納（上位ブロック情報）</para>
        /// </remarks>
        public byte DEB
        {
            get { return this.signature.DEB; }
            set { this.signature.DEB = value; }
        }

        /// <summary>
        /// ユーザ領域 スタートブロックナンバーを取得、設定を行います。
        /// </summary>
        /// <value></value>
        /// <remarks>
        /// SigNoの管理対象のメモリにもアクセスしますので注意してください。
        /// <para>"11111111"で設定を無効に。<see cref="byte.MaxValue"/></para>
        /// <para>エンドアドレスのブロックナンバーはスタートブロック以上に設定してください</para>
        /// <para>格納（上位ブロック情報）</para>
        /// </remarks>
        public byte USB
        {
            get { return this.signature.USB; }
            set { this.signature.USB = value; }
        }

        /// <summary>
        /// ユーザ領域 エンドブロックナンバーを取得、設定を行います。
        /// </summary>
        /// <value></value>
        /// <remarks>
        /// SigNoの管理対象のメモリにもアクセスしますので注意してください。
        /// <para>"11111111"で設定を無効に。<see cref="byte.MaxValue"/></para>
        /// <para>エンドアドレスのブロックナンバーはスタートブロック以上に設定してください</para>
        /// <para>格納（上位ブロック情報）</para>
        /// </remarks>
        public byte UEB
        {
            get { return this.signature.UEB; }
            set { this.signature.UEB = value; }
        }

        /// <summary>
        /// プログラムコードを格納する領域タイプ設定値を取得、設定します。
        /// </summary>
        /// <value></value>
        /// <remarks>
        /// [操作領域]フィールドの値を設定可能な値に設定します。
        /// </remarks>
        public OperationAreaType MOD
        {
            // GetOperationModeString returns only the enum name when this is Chip, and appends the
            // program address range otherwise.
            get { return this.signature.MOD; }
            set { this.signature.MOD = value; }
        }

        /// <summary>
        /// 使用マイコンのユーザ領域容量を取得、設定します。
        /// </summary>
        /// <value></value>
        /// <remarks>
        /// シグネチャ情報[ユーザ領域容量]を設定可能な値に設定します。
        /// <para>格納（サイズ容量）</para>
        /// </remarks>
        public override UInt32 UserMemorySize
        {
            get { return this.signature.UMEMSIZE; }
            set { this.signature.UMEMSIZE = value; }
        }

        /// <summary>
        /// 使用マイコンのユーザ領域スタートアドレスを取得、設定します。
        /// </summary>
        /// <value></value>
        /// <remarks>
        /// シグネチャ情報[ユーザ領域スタートアドレス]を設定可能な値に設定します。
        /// <para>格納（上位側設定、下位切捨て）</para>
        /// </remarks>
        public override UInt32 UserStartAddress
        {
            get { return this.signature.USADD; }
            set { this.signature.USADD = value; }
        }

        /// <summary>
        /// 使用マイコンのユーザ領域エンドアドレスを取得、設定します。
        /// </summary>
        /// <value></value>
        /// <remarks>
        /// シグネチャ情報[ユーザ領域エンドアドレス]を設定可能な値に設定します。
        /// <para>格納（下位側設定、上位切捨て）</para>
        /// </remarks>
        public override UInt32 UserEndAddress
        {
            get { return this.signature.UEADD; }
            set { this.signature.UEADD = value; }
        }

        /// <summary>
        /// マイコンデバイスタイプを取得、設定します。
        /// </summary>
        /// <value></value>
        /// <remarks>
        /// <para>[デバイスコード]フィールドの値を設定可能な値に設定します。</para>
        /// <para>格納（"PRG_47"等の文字列を定数に変換して、ASCIIコードで3バイト格納）</para>
        /// </remarks>
        public UInt32 DeviceCode
        {
            // Written as four bytes from BitConverter.GetBytes at INDEX_DEVCODE and read back as a
            // UInt32.
            get { return this.signature.DevCode; }
            set { this.signature.DevCode = value; }
        }
        #endregion

        #region オーバーライド プロパティ（パラメーターブロック）

        /// <summary>
        /// 検証モードでパラメータブロック時のuSec単位時間を取得、設定します。
        /// </summary>
        /// <value></value>
        /// <remarks>
        /// uSec単位の時間をSg2Time構造体に変換して4バイト格納
        /// </remarks>
        public override uint[] ParameterBlockTwm
        {
            // There is no setter. The array is allocated once with PARAMETERBLOCK_TWM_COUNT
            // elements and refilled in place, and callers get the same array, so element edits
            // change what ToByteArray writes.
            get { return this.parameterBlockTwm; }
        }

        /// <summary>
        /// 検証モードでパラメータブロック時のnSec単位時間を取得、設定します。
        /// </summary>
        /// <value></value>
        /// <remarks>
        /// PRMFileのTERASEからTDWNまでの値、nSec単位をSg2Time構造体に変換して4バイト格納
        /// </remarks>
        public override uint[] ParameterBlockTwu
        {
            // Same arrangement as ParameterBlockTwm, but ToByteArray passes these values to
            // Sg2Time without the ×1000 scaling.
            get { return this.parameterBlockTwu; }
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// [指定アドレスブロックテーブル部分]の 検証モードでパラメータブロック時の uSec単位時間を取得、設定します
        /// </summary>
        /// <value></value>
        /// <remarks>
        /// <para>格納（uSec単位の時間をSg2Time構造体に変換して格納）</para>
        /// <para>SigNoがExifh系の時のみ設定</para>
        /// </remarks>
        public UInt32[] BlockAddr
        {
            // The setter replaces the array reference. analyzeBlockAddr writes 256 elements by
            // index, so a replaced array must hold at least 256 entries before the next
            // AnalyzedData. GetOperationModeString compares elements 0 and 1.
            get { return this.blockAddr; }
            set { this.blockAddr = value; }
        }

        /// <summary>
        /// ロックビット情報の取得、設定を行います。
        /// </summary>
        /// <value></value>
        /// <remarks>
        /// <para>格納（ロックビットがEnableのブロック番号をセット）</para>
        /// <para>SigNoがExifh系の時のみ設定</para>
        /// </remarks>
        public byte[] LockBitInfo
        {
            // analyzeLockBit fills 256 bytes by index, and ToByteArray copies exactly
            // NUMBER_OF_LOCKBIT_INFO bytes from this array, so a shorter replacement array makes
            // that copy throw.
            get { return this.lockBitInfo; }
            set { this.lockBitInfo = value; }
        }

        /// <summary>
        /// ロックビットのアドレス情報の取得、設定を行います。
        /// </summary>
        /// <value></value>
        /// <remarks>
        /// 格納（ロックビットのアドレスを格納）
        /// <para>SigNoがExifh系の時のみ設定</para>
        /// </remarks>
        public UInt32[] LockBitAddress
        {
            // analyzeLockBitAddress fills 256 entries, and ToByteArray writes 256 entries from
            // this array as 4 bytes each starting at offset 2048.
            get { return this.lockBitAddress; }
            set { this.lockBitAddress = value; }
        }
        #endregion

        #region サブルーチン

        /// <summary>
        /// The table layout is 256 four-byte block addresses from 512 to 1535, then 256 single
        /// lock-bit bytes from 1536 to 1791, then 256 four-byte lock-bit addresses from 2048 to
        /// 3071. For example, entry 3 of the block table sits at 512 + 3 × 4 = 524.
        /// </summary>
        private static readonly int INDEX_BLOCK_ADDRESS = 512;                                               //[指定アドレスブロックテーブル部分]
        private static readonly int NUMBER_OF_BLOCK_ADDRESS = 256;                                           //格納数
        private static readonly int INDEX_LOCKBIT_INFO = 1536;                                               //[ロックビット情報部分]
        private static readonly int NUMBER_OF_LOCKBIT_INFO = 256;                                            //格納数
        private static readonly int INDEX_LOCKBIT_INFO_ADDRESS = 2048;                                       //ロックビットのアドレス情報部分
        private static readonly int NUMBER_OF_LOCKBIT_INFO_ADDRESS = 256;                                    //格納数
        #endregion

        #region コンストラクタ

        /// <summary>
        /// フィールドの初期化のみ行う、privateコンストラクタです。
        /// </summary>
        private SETFileStandardSerialR32()
        {
            // フィールドの初期化
            this.id = new byte[SETFileRenesas.ID_LENGTH];
            // Every array is allocated at its fixed size here so that the analyzers can write
            // element by element without resizing. The signature object is created here as well,
            // because the signature properties dereference it.
            this.allEraseId = new byte[SETFileRenesas.ALLEID_LENGTH];
            this.signature = new SignatureRenesas();
            this.parameterBlockTwm = new uint[SETFileRenesas.PARAMETERBLOCK_TWM_COUNT];
            this.parameterBlockTwu = new uint[SETFileRenesas.PARAMETERBLOCK_TWU_COUNT];
            this.blockAddr = new uint[SETFileStandardSerialR32.NUMBER_OF_BLOCK_ADDRESS];
            this.lockBitInfo = new byte[SETFileStandardSerialR32.NUMBER_OF_LOCKBIT_INFO];
            this.lockBitAddress = new uint[SETFileStandardSerialR32.NUMBER_OF_LOCKBIT_INFO_ADDRESS];
            // scMode starts out true. AnalyzedData then replaces it with the byte at
            // SC_MODE_INDEX, and AnalyzedDataFromParam sets it to false.
            this.scMode = true;
        }

        /// <summary>
        /// 書込み条件指定ファイル、パラメータファイル情報を使用して初期化を行います
        /// </summary>
        /// <param name="paramData"></param>
        /// <param name="settingData"></param>
        internal SETFileStandardSerialR32(PRMFileStandardSerialR32 paramData, Byte[] settingData)
            : this()
        {
            // 設定の保存
            this.paramData = paramData;

            // 設定ファイルの解析
            this.AnalyzedData(settingData);
        }

        /// <summary>
        /// パラメータファイルから生成するコンストラクタです。
        /// </summary>
        /// <param name="paramData">パラメータファイル</param>
        /// <param name="settingName">書込み条件設定ファイル名</param>
        internal SETFileStandardSerialR32(PRMFile paramData, String settingName)
            : this()
        {
            // 対応するマイコンのパラメータファイルから情報を取り出して格納する（通信情報、シグネチャ等は固定値）
            this.AnalyzedDataFromParam(paramData, settingName);
        }
        #endregion

        #region オーバーライド メソッド

        /// <summary>
        /// 通信方式を文字列で取得する自身をオーバライド
        /// </summary>
        /// <returns></returns>
        public override string GetModeString()
        {
            // Enum.GetName returns null when communicationMode holds a number that no FlowType
            // member has.
            return Enum.GetName(typeof(FlowType), this.communicationMode);
        }

        /// <summary>
        /// 供給オシレータ を文字列で取得する自身をオーバライド
        /// </summary>
        /// <returns></returns>
        public override string GetSupplyOscillatorString()
        {
            // This setting has no supply-oscillator value, so the display string is always "-".
            return "-";
        }

        /// <summary>
        /// 動作モードを文字列で取得する自身をオーバライド
        /// </summary>
        /// <returns>"全領域", "プログラム領域", "プログラム・選択領域", "プログラム・選択・ユーザ領域", "ユーザ領域"</returns>
        public override string GetOperationModeString()
        {
            
            // The Chip area shows only its enum name, without an address range.
            if (MOD == OperationAreaType.Chip)
            {
                // Chip mode shows no address range. The other modes fall through and append the
                // program start and end addresses.
                return Enum.GetName(typeof(OperationAreaType), MOD);
            }

            StringBuilder buf = new StringBuilder();

            buf.Append(Enum.GetName(typeof(OperationAreaType), MOD));

            string tempStr = ProgramStartAddress.ToString("X8");
            // Formats the address as 8 hex digits and inserts a space before the last four. For
            // example, 0x00FF8000 becomes "00FF8000", and inserting at 8 − 4 = 4 gives "00FF
            // 8000".
            string startAddressStr = tempStr.Insert(tempStr.Length - 4, " ");

            tempStr = ProgramEndAddress.ToString("X8");
            string endAddressStr = tempStr.Insert(tempStr.Length - 4, " ");

            // The order of the two addresses follows the first two block-table entries. For
            // example, BlockAddr[0] = 0x100 and BlockAddr[1] = 0x200 print start then end. Equal
            // or descending entries print end first.
            if (BlockAddr[0] < BlockAddr[1])
            {
                buf.AppendFormat(" {0} - {1}", startAddressStr, endAddressStr);
            }
            else
            {
                buf.AppendFormat(" {0} - {1}", endAddressStr, startAddressStr);
            }

            return buf.ToString();
        }

        /// <summary>
        /// 通信速度を文字列で取得する自身をオーバライド
        /// </summary>
        /// <returns></returns>
        public override string GetCommunicationSpeed()
        {
            StringBuilder buf = new StringBuilder();

            // Mode1 labels the value in Hz, and every other mode labels it in bps. The "#,##0"
            // format groups thousands using the current culture, so 1000000 becomes "1,000,000
            // bps" under a culture that uses a comma.
            if (this.Mode == FlowType.Mode1)
            {
                buf.Append(this.bps.ToString("#,##0"));
                buf.Append(" Hz");
            }
            else 
            {
                buf.Append(this.bps.ToString("#,##0"));
                buf.Append(" bps");
            }

            return buf.ToString();
        }

        /// <summary>
        /// プログラムフラッシュの書き込みデータファイルを文字列で取得する自身をオーバライド
        /// </summary>
        /// <returns></returns>
        public override string GetProgramFlashUseHexFileSlotString()
        {
            StringBuilder buf = new StringBuilder();

            // None shows as "-". Any other slot is shown 1-based.
            if (this.pArea == HexFileSaveSlotNo.None)
            {
                buf.Append("-");
            }
            else
            {
                // ファイル番号は１からの連番で、enumは０からなのでその調整
                int no = (byte) this.pArea + 1;
                // A stored slot value of 0 prints "Hex File 1", and a value of 1 prints "Hex File
                // 2".
                buf.Append("Hex File " + no.ToString( ));
            }

            return buf.ToString();
        }

        /// <summary>
        /// データフラッシュメモリの書き込みデータファイルを文字列で取得する自身をオーバーライド
        /// </summary>
        /// <returns></returns>
        public override string GetDataFlashUseHexFileSlotString()
        {
            StringBuilder buf = new StringBuilder();

            if (this.dArea == HexFileSaveSlotNo.None)
            {
                buf.Append("-");
            }
            else
            {
                // ファイル番号は１からの連番で、enumは０からなのでその調整
                int no = (byte)this.dArea + 1;
                // Same 1-based numbering as the program-area string. For example, a dArea value of
                // 0 shows "Hex File 1".
                buf.Append("Hex File " + no.ToString());
            }

            return buf.ToString();
        }
        /// <summary>
        /// ユーザフラッシュメモリの書き込みデータファイルを文字列で取得する自身をオーバライド
        /// </summary>
        /// <returns></returns>
        public override string GetUserFlashUseHexFileSlotString()
        {
            StringBuilder buf = new StringBuilder();

            // The user-area slot is not consulted here, so this always returns "None" regardless
            // of uArea.
            buf.Append("None");

            return buf.ToString();
        }

        /// <summary>
        /// リードが実行可能かどうかを取得する自身をオーバーライド
        /// </summary>
        /// <returns>false : リードが実行できない , ture : リードが実行できる</returns>
        /// <remarks>ID指定の有無で判定</remarks>
        public override bool IsReadableDevice()
        {
            // Reading is refused only when the ID flag is NotSupport. Any other enum value allows
            // it.
            if (idFlg == FunctionSupportState.NotSupport)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// ログを保存するかを取得する自身をオーバーライド
        /// </summary>
        /// <returns></returns>
        public override bool IsLog()
        {
            // A log is kept only when count is nonzero and a standalone mode other than NoOperation is
            // set.
            if ((count == 0) || (sa == StandAloneModeType.NoOperation))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// ベリファイが実行可能かどうかを取得する自身をオーバーライド
        /// </summary>
        /// <returns>false : ベリファイが実行できない , ture : ベリファイが実行できる</returns>
        /// <remarks>ID指定の有無で判定</remarks>
        public override bool IsVerifiableDevice()
        {
            if (idFlg == FunctionSupportState.NotSupport)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// セキュリティ設定が実行可能かどうかを取得する自身をオーバーライド
        /// </summary>
        /// <returns>false : セキュリティ設定が実行できない , true : セキュリティ設定が実行できる</returns>
        public override bool IsSecurableDevice()
        {
            // Security setting is always reported as unavailable for this setting type,
            // independent of any field.
            return false;
        }

        /// <summary>
        /// ロックビット操作が実行可能かどうかを取得する自身をオーバーライド
        /// </summary>
        /// <returns>false : ロックビット操作が実行できない , true : ロックビット操作が実行できる</returns>
        public override bool IsLockBitDevice()
        {
            // Decided by lockB, which comes from the parameter file's LockB in both analysis
            // paths.
            if (this.LockBit == FunctionSupportState.NotSupport)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 認証コードの書込が実行可能かどうかを取得する自身をオーバーライド
        /// </summary>
        /// <returns>false : 認証コードの書込が実行できない , true : 認証コードの書込が実行できる</returns>
        public override bool IsSignatureDevice()
        {
            // Signature writing is always reported as unavailable here.
            return false;
        }

        /// <summary>
        /// ブランクチェックが実行可能かどうかを取得する自身をオーバーライド
        /// </summary>
        /// <returns>false : ブランクチェックが実行できない , true : ブランクチェックが実行できる</returns>
        /// <remarks>ID指定の有無で判定</remarks>
        public override bool IsBlankDevice()
        {
            if (idFlg == FunctionSupportState.NotSupport)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// プログラムが実行可能かどうかを取得する自身をオーバーライド
        /// </summary>
        /// <returns>false : プログラムが実行できない , true : プログラムが実行できる</returns>
        public override bool IsProgramDevice()
        {
            // Always false for this setting type; no field is consulted.
            return false;
        }

        /// <summary>
        /// チェックサムの取得が実行可能かどうかを取得する自身をオーバーライド
        /// </summary>
        /// <returns>false : チェックサムが実行できない , true : チェックサムが実行できる</returns>
        /// <remarks>ID指定の有無で判定</remarks>
        public override bool IsCheckSumDevice()
        {
            // Same ID-flag rule as the read, verify and blank checks.
            if (idFlg == FunctionSupportState.NotSupport)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 書込み設定ファイルのIDFlgを取得する自身をオーバーライド
        /// </summary>
        /// <returns>false : ID指定不要 , true : ID指定が必要</returns>
        public bool IsIDFlg()
        {
            // Not an override; it gives the same answer as the ID-flag-based capability checks
            // above.
            if (this.idFlg == FunctionSupportState.NotSupport)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// スタンドアロン通信方式を取得する自身をオーバライド
        /// </summary>
        /// <returns>四種類のうちどの通信方式で書込むか</returns>
        public override StandAloneModeType GetStandAloneMode()
        {
            // Returns the sa field through the Standalone property.
            return this.Standalone;
        }

        /// <summary>
        /// シグネチャ情報を取得する自身をオーバーライド
        /// </summary>
        public override SignatureRenesas GetSigneture()
        {
            // Returns the internal signature instance itself, so changes made through the returned
            // object are seen by this object's properties and by ToByteArray.
            return this.signature;
        }

        /// <summary>
        /// 解析メソッド
        /// <para>商品情報設定書込み条件設定ファイルバイナリのバイト配列を解析しクラスプロパティに格納</para>
        /// </summary>
        /// <param name="settingData">商品情報設定書込み条件設定ファイルバイナリのバイト配列</param>
        public override void AnalyzedData(byte[] settingData)
        {
            // With null input nothing is parsed. The object keeps the state it had before, which
            // after the private constructor means zeroed fields, zeroed arrays and scMode true.
            if (settingData == null)
            {
               return;
            }

            // analyzeSettingFileInformation, analyzeCommunicationMode and
            // analyzeParameterBlockTable also read this.paramData, so the parameter-file object
            // must already be stored before this method is called.
            this.analyzeSettingFileInformation(settingData);
            this.analyzeSignature(settingData);

            this.analyzeCommunicationMode(settingData);
            this.analyzeGrobalParameter(settingData);
            this.analyzeParameterBlockTable(settingData);
            
            // Unlike the analyzers above, these three table readers have no try/catch. A buffer
            // shorter than 3072 bytes makes BitConverter or the indexer throw its own exception
            // unwrapped.
            this.analyzeBlockAddr(settingData);
            this.analyzeLockBit(settingData);
            this.analyzeLockBitAddress(settingData);

            // scMode becomes true only when the byte is exactly 1. Any other value, including 2 or
            // 0xFF, gives false.
            this.scMode = settingData[SETFileRenesas.SC_MODE_INDEX] == 1;

            Byte[] scArray = new byte[32];    // スタンドアロン・コネクトレス専用の情報格納領域用

            // Copies 32 bytes starting at offset 15873, so settingData must be at least 15905
            // bytes long. ToByteArray writes GetScByte back to the same offset.
            Array.Copy(settingData, 15873, scArray, 0, scArray.Length);
            this.SetScByte(scArray);
        }

        /// <summary>
        /// パラメータファイルから商品情報設定書込み条件設定ファイル情報を取得するメソッド
        /// </summary>
        /// <param name="paramData">パラメータファイル情報</param>
        /// <param name="settingName">書込み条件設定ファイル名</param>
        public override void AnalyzedDataFromParam(PRMFile paramData, String settingName)
        {
            // The as-cast leaves paramData null when the argument is some other PRMFile type.
            // setSettingFileInformationFromParam then dereferences it, and the resulting
            // NullReferenceException is wrapped as an ArgumentException.
            this.paramData = paramData as PRMFileStandardSerialR32; // スタンドアロン等で必要な情報を取得するために保存しておく

            this.setSettingFileInformationFromParam(settingName);
            // Order matters here. The signature is filled first because
            // setCommunicationModeFromParam decides dArea and uArea from DataMemorySize and
            // UserMemorySize, and setBlockAddrFromParam indexes the parameter signatures with the
            // SigNo chosen here.
            this.setSignatureFromParam();

            this.setCommunicationModeFromParam();
            this.setGrobalParameterFromParam();
            this.setParameterBlockTableFromParam();
            // The lock-bit tables are not touched on this path and keep their previous contents,
            // which are zeros after the private constructor.
            this.setBlockAddrFromParam();

            // A setting built from a parameter file is marked non-standalone-connectless, so
            // ToByteArray writes 0 at SC_MODE_INDEX.
            this.scMode = false;
        }

        /// <summary>
        /// Binaryフォーマットに変更する自身をオーバーライド
        /// </summary>
        /// <returns></returns>
        public override Byte[] ToByteArray()
        {
            // The new array is zero-filled, so any byte that no step below writes stays 0 in the
            // output, including padding after the names.
            Byte[] tmpBin = new Byte[SETFileRenesas.SETTINGFILE_BINARY_SIZE];

            tmpBin[SETFileRenesas.INDEX_SFVer] = (byte)this.settingFileVersion;
            // Multi-byte header values are split low byte first. For example, a version of 0x0102
            // is written as 0x02 and then 0x01.
            tmpBin[SETFileRenesas.INDEX_SFVer + 1] = (byte)(this.settingFileVersion >> 8);

            // The previously stored sCrc is written here first. It is still in place when the new
            // CRC is calculated further down, and the new CRC is then written over these four
            // bytes.
            tmpBin[SETFileRenesas.INDEX_SCRC] = (byte)this.sCrc;
            tmpBin[SETFileRenesas.INDEX_SCRC + 1] = (byte)(this.sCrc >> 8);
            tmpBin[SETFileRenesas.INDEX_SCRC + 2] = (byte)(this.sCrc >> 16);
            tmpBin[SETFileRenesas.INDEX_SCRC + 3] = (byte)(this.sCrc >> 24);

            tmpBin[SETFileRenesas.INDEX_PNO] = (byte)this.pNo;
            tmpBin[SETFileRenesas.INDEX_PNO + 1] = (byte)(this.pNo >> 8);
            tmpBin[SETFileRenesas.INDEX_PNO + 2] = (byte)(this.pNo >> 16);
            tmpBin[SETFileRenesas.INDEX_PNO + 3] = (byte)(this.pNo >> 24);

            tmpBin[SETFileRenesas.INDEX_PVER] = (byte)this.pVer;
            tmpBin[SETFileRenesas.INDEX_PVER + 1] = (byte)(this.pVer >> 8);

            Byte[] tmpData = System.Text.Encoding.ASCII.GetBytes(this.pfName);
            // Only the encoded bytes are copied, with no terminator. The zero-filled buffer
            // supplies the trailing zeros that analyzeSettingFileInformation relies on when
            // reading the setting-file name back.
            Buffer.BlockCopy(tmpData, 0, tmpBin, SETFileRenesas.INDEX_PFNAME, tmpData.Length);

            Encoding enc = Encoding.GetEncoding("Shift_JIS");
            // Shift_JIS encodes multibyte characters in two bytes, so the number of bytes copied
            // can be larger than sfName.Length.
            tmpData = enc.GetBytes(this.sfName);
            Buffer.BlockCopy(tmpData, 0, tmpBin, SETFileRenesas.INDEX_SFNAME, tmpData.Length);

            // Each enum is narrowed to a single byte, matching the single-byte reads in
            // analyzeCommunicationMode and analyzeGrobalParameter.
            tmpBin[SETFileRenesas.INDEX_MODE] = (byte)this.communicationMode;
            tmpBin[SETFileRenesas.INDEX_VST] = (byte)this.vst;
            tmpBin[SETFileRenesas.INDEX_PAREA] = (byte)this.pArea;
            tmpBin[SETFileRenesas.INDEX_DAREA] = (byte)this.dArea;
            tmpBin[SETFileRenesas.INDEX_UAREA] = (byte)this.uArea;
            tmpBin[SETFileRenesas.INDEX_LOCKB] = (byte)this.lockB;
            tmpBin[SETFileRenesas.INDEX_ID_FLG] = (byte)this.idFlg;
            tmpBin[SETFileRenesas.INDEX_VDD] = (byte)this.vdd;
            tmpBin[SETFileRenesas.INDEX_VSTF] = (byte)this.vstf;
            tmpBin[SETFileRenesas.INDEX_COUNT] = this.count;
            tmpBin[SETFileRenesas.INDEX_SA] = (byte)this.sa;

            // For example, a rate of 115200 (0x0001C200) is written as the bytes 00 C2 01 00.
            tmpBin[SETFileRenesas.INDEX_BPS] = (byte)this.bps;
            tmpBin[SETFileRenesas.INDEX_BPS + 1] = (byte)(this.bps >> 8);
            tmpBin[SETFileRenesas.INDEX_BPS + 2] = (byte)(this.bps >> 16);
            tmpBin[SETFileRenesas.INDEX_BPS + 3] = (byte)(this.bps >> 24);

            tmpBin[SETFileRenesas.INDEX_CLK] = (byte)this.clk;
            tmpBin[SETFileRenesas.INDEX_CLK + 1] = (byte)(this.clk >> 8);
            tmpBin[SETFileRenesas.INDEX_MULNUM] = this.mulNum;
            tmpBin[SETFileRenesas.INDEX_MUL1] = this.mul1;
            tmpBin[SETFileRenesas.INDEX_MUL2] = this.mul2;

            tmpBin[SETFileRenesas.INDEX_WSIZE] = (byte)this.wSize;
            tmpBin[SETFileRenesas.INDEX_WSIZE + 1] = (byte)(this.wSize >> 8);
            tmpBin[SETFileRenesas.INDEX_VDDMIN] = this.vddMin;

            // The reset times are written through the RTime, RTimeT, RdTime and RdTimeT
            // properties, which return the same four fields that analyzeGrobalParameter fills.
            tmpBin[SETFileRenesas.INDEX_RTIME] = (byte)this.RTime;
            tmpBin[SETFileRenesas.INDEX_RTIME + 1] = (byte)(this.RTime >> 8);
            tmpBin[SETFileRenesas.INDEX_RTIME + 2] = (byte)(this.RTime >> 16);
            tmpBin[SETFileRenesas.INDEX_RTIME + 3] = (byte)(this.RTime >> 24);

            tmpBin[SETFileRenesas.INDEX_RTIMET] = (byte)this.RTimeT;
            tmpBin[SETFileRenesas.INDEX_RTIMET + 1] = (byte)(this.RTimeT >> 8);
            tmpBin[SETFileRenesas.INDEX_RTIMET + 2] = (byte)(this.RTimeT >> 16);
            tmpBin[SETFileRenesas.INDEX_RTIMET + 3] = (byte)(this.RTimeT >> 24);

            tmpBin[SETFileRenesas.INDEX_RDTIME] = (byte)this.RdTime;
            tmpBin[SETFileRenesas.INDEX_RDTIME + 1] = (byte)(this.RdTime >> 8);
            tmpBin[SETFileRenesas.INDEX_RDTIME + 2] = (byte)(this.RdTime >> 16);
            tmpBin[SETFileRenesas.INDEX_RDTIME + 3] = (byte)(this.RdTime >> 24);

            tmpBin[SETFileRenesas.INDEX_RDTIMET] = (byte)this.RdTimeT;
            tmpBin[SETFileRenesas.INDEX_RDTIMET + 1] = (byte)(this.RdTimeT >> 8);
            tmpBin[SETFileRenesas.INDEX_RDTIMET + 2] = (byte)(this.RdTimeT >> 16);
            tmpBin[SETFileRenesas.INDEX_RDTIMET + 3] = (byte)(this.RdTimeT >> 24);

            Array.Copy(this.id, 0, tmpBin, SETFileRenesas.INDEX_ID, this.id.Length);
            // The copy length comes from the field while the source is the property, but both
            // refer to the same array.
            Array.Copy(this.AllEraseId, 0, tmpBin, SETFileRenesas.INDEX_ALL_ERASE_ID, this.allEraseId.Length);

            tmpBin[SETFileRenesas.INDEX_CO] = (byte)this.cmdOpt;
            tmpBin[SETFileRenesas.INDEX_IDR] = (byte)this.idr;

            System.Text.Encoding.ASCII.GetBytes(this.signature.DeviceName, 0, this.signature.DeviceName.Length, tmpBin, SETFileRenesas.INDEX_DeviceName);
            // Unlike the header fields, the signature values are serialized with
            // BitConverter.GetBytes, which follows the machine's byte order; on a little-endian
            // host this matches the shift-based layout used above.
            Array.Copy(BitConverter.GetBytes(this.signature.PMEMSIZE), 0, tmpBin, SETFileRenesas.INDEX_PMEMSIZE, 4);
            Array.Copy(BitConverter.GetBytes(this.signature.PSADD), 0, tmpBin, SETFileRenesas.INDEX_PSADD, 4);
            Array.Copy(BitConverter.GetBytes(this.signature.PEADD), 0, tmpBin, SETFileRenesas.INDEX_PEADD, 4);
            Array.Copy(BitConverter.GetBytes(this.signature.PSUM), 0, tmpBin, SETFileRenesas.INDEX_PSUM, 4);
            Array.Copy(BitConverter.GetBytes(this.signature.DMEMSIZE), 0, tmpBin, SETFileRenesas.INDEX_DMEMSIZE, 4);
            Array.Copy(BitConverter.GetBytes(this.signature.DSADD), 0, tmpBin, SETFileRenesas.INDEX_DSADD, 4);
            Array.Copy(BitConverter.GetBytes(this.signature.DEADD), 0, tmpBin, SETFileRenesas.INDEX_DEADD, 4);
            Array.Copy(BitConverter.GetBytes(this.signature.DSUM), 0, tmpBin, SETFileRenesas.INDEX_DSUM, 4);
            Array.Copy(BitConverter.GetBytes(this.signature.IDADD), 0, tmpBin, SETFileRenesas.INDEX_IDADD, 4);
            // The signature number, block numbers and area type are single bytes. MOD is narrowed
            // from its enum value.
            tmpBin[SETFileRenesas.INDEX_SIGNO] = this.signature.SigNo;
            tmpBin[SETFileRenesas.INDEX_PSB] = this.signature.PSB;
            tmpBin[SETFileRenesas.INDEX_PEB] = this.signature.PEB;
            tmpBin[SETFileRenesas.INDEX_DSB] = this.signature.DSB;
            tmpBin[SETFileRenesas.INDEX_DEB] = this.signature.DEB;
            tmpBin[SETFileRenesas.INDEX_USB] = this.signature.USB;
            tmpBin[SETFileRenesas.INDEX_UEB] = this.signature.UEB;
            tmpBin[SETFileRenesas.INDEX_MOD] = (byte)this.signature.MOD;
            Array.Copy(BitConverter.GetBytes(this.signature.UMEMSIZE), 0, tmpBin, SETFileRenesas.INDEX_UMEMSIZE, 4);
            Array.Copy(BitConverter.GetBytes(this.signature.USADD), 0, tmpBin, SETFileRenesas.INDEX_USADD, 4);
            Array.Copy(BitConverter.GetBytes(this.signature.UEADD), 0, tmpBin, SETFileRenesas.INDEX_UEADD, 4);
            Array.Copy(BitConverter.GetBytes(this.signature.DevCode), 0, tmpBin, SETFileRenesas.INDEX_DEVCODE, 4);

            int index;

            // One Sg2Time instance is reused for every slot. GetSg2TimeValue refills it each time
            // before it is converted to bytes.
            Sg2Time sg2Time = new Sg2Time();
            for (index = 0; index < this.parameterBlockTwm.Length; index++)
            {
                // Twm values are multiplied by 1000 in uint arithmetic before being turned into a
                // float; Twu values below are passed unscaled. For example, a Twm entry of 250 is
                // converted from 250000.
                Sg2Time.GetSg2TimeValue((float)(this.parameterBlockTwm[index] * 1000u), sg2Time);
                // Slot n occupies the four bytes at INDEX_TWM + n × 4. For example, element 2
                // lands at INDEX_TWM + 8.
                Array.Copy(Sg2Time.ToByteArray(sg2Time), 0, tmpBin, SETFileRenesas.INDEX_TWM + index * 4, 4);
            }

            for (index = 0; index < this.parameterBlockTwu.Length; index++)
            {
                Sg2Time.GetSg2TimeValue((float)this.parameterBlockTwu[index], sg2Time);
                Array.Copy(Sg2Time.ToByteArray(sg2Time), 0, tmpBin, SETFileRenesas.INDEX_TWU + index * 4, 4);
            }

            // The block-address section is filled from the parameter file's table for the
            // signature's BATN, not from the blockAddr field. This needs paramData to be set, and
            // the returned array must have at least 256 entries.
            uint[] ar = this.paramData.GetEBlockAddr(this.signature.BATN);

            for (int cn = 0; cn < SETFileStandardSerialR32.NUMBER_OF_BLOCK_ADDRESS; cn++)
            {
                byte[] bytet = BitConverter.GetBytes(ar[cn]);

                // Entry cn goes to offset 512 + cn × 4 in machine byte order. For example, entry
                // 255 ends at byte 1535, just before the lock-bit bytes.
                tmpBin[SETFileStandardSerialR32.INDEX_BLOCK_ADDRESS + (cn * 4)    ] = bytet[0];
                tmpBin[SETFileStandardSerialR32.INDEX_BLOCK_ADDRESS + (cn * 4) + 1] = bytet[1];
                tmpBin[SETFileStandardSerialR32.INDEX_BLOCK_ADDRESS + (cn * 4) + 2] = bytet[2];
                tmpBin[SETFileStandardSerialR32.INDEX_BLOCK_ADDRESS + (cn * 4) + 3] = bytet[3];
            }

            // Copies all 256 lock-bit bytes to offsets 1536 to 1791 unchanged.
            Array.Copy(this.lockBitInfo, 0, tmpBin, SETFileStandardSerialR32.INDEX_LOCKBIT_INFO, SETFileStandardSerialR32.NUMBER_OF_LOCKBIT_INFO);

            // The loop bound is NUMBER_OF_BLOCK_ADDRESS, which is 256, the same as
            // NUMBER_OF_LOCKBIT_INFO_ADDRESS. That fills offsets 2048 to 3071.
            for (int cn = 0; cn < SETFileStandardSerialR32.NUMBER_OF_BLOCK_ADDRESS; cn++)
            {
                byte[] bytet = BitConverter.GetBytes(this.lockBitAddress[cn]);

                tmpBin[SETFileStandardSerialR32.INDEX_LOCKBIT_INFO_ADDRESS + (cn * 4)    ] = bytet[0];
                tmpBin[SETFileStandardSerialR32.INDEX_LOCKBIT_INFO_ADDRESS + (cn * 4) + 1] = bytet[1];
                tmpBin[SETFileStandardSerialR32.INDEX_LOCKBIT_INFO_ADDRESS + (cn * 4) + 2] = bytet[2];
                tmpBin[SETFileStandardSerialR32.INDEX_LOCKBIT_INFO_ADDRESS + (cn * 4) + 3] = bytet[3];
            }

            // チェックサム計算と設定
            this.SCrc = CrcCalculation.CalculateFileCrc(tmpBin);

            // The CRC was calculated while the SCRC slot still held the old value and while the
            // SC-mode byte and the 32 standalone bytes were still zero. Calculating it after this
            // point would give a different value. SCrc also keeps the new value, so this call
            // changes the object's state.
            tmpBin[SETFileRenesas.INDEX_SCRC] = (byte)this.SCrc;
            tmpBin[SETFileRenesas.INDEX_SCRC + 1] = (byte)(this.SCrc >> 8);
            tmpBin[SETFileRenesas.INDEX_SCRC + 2] = (byte)(this.SCrc >> 16);
            tmpBin[SETFileRenesas.INDEX_SCRC + 3] = (byte)(this.SCrc >> 24);

            // The SC-mode byte is written as 1 or 0, and AnalyzedData reads it back by testing for
            // exactly 1.
            if( this.scMode == true)
            {
                tmpBin[SETFileRenesas.SC_MODE_INDEX] = 1;
            }
            else
            {
                tmpBin[SETFileRenesas.SC_MODE_INDEX] = 0;
            }

            // スタンドアロン・コネクトレスの情報を格納
            Array.Copy(this.GetScByte(), 0, tmpBin, 15873, 32);

            //終了
            return tmpBin;
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 指定されたバイナリから商品情報設定情報を解析し格納する。
        /// </summary>
        /// <param name="settingData">商品情報設定書込み条件設定ファイルバイナリのバイト配列</param>
        private void analyzeSettingFileInformation(byte[] settingData)
        {
            try
            {
                // Only the version and stored CRC come from the bytes. The product number, version
                // and parameter-file name below are taken from the parameter-file object.
                this.settingFileVersion = BitConverter.ToUInt16(settingData, SETFileRenesas.INDEX_SFVer);
                this.sCrc = BitConverter.ToUInt32(settingData, SETFileRenesas.INDEX_SCRC);
                this.pNo = paramData.PNo;
                this.pVer = paramData.PVer;

                this.pfName = paramData.PFName;

                // SFNameは0x00で終端を表しているので、0x00があったらそれ以降は読み込まないようにする
                System.Collections.Generic.List<byte> tmp = new System.Collections.Generic.List<byte>();
                int i;

                // The name is read at most SFNAME_LENGTH bytes and stops at the first zero. For
                // example, bytes 'A', 'B', 0, 'C' give "AB". With no zero byte, the full
                // SFNAME_LENGTH bytes are decoded.
                for (i = 0; i < SETFileRenesas.SFNAME_LENGTH; i++)
                {
                    if (settingData[SETFileRenesas.INDEX_SFNAME + i] == 0)
                    {
                        break;
                    }
                    tmp.Add(settingData[SETFileRenesas.INDEX_SFNAME + i]);
                }

                Encoding enc = Encoding.GetEncoding("Shift_JIS");
                this.sfName = enc.GetString(tmp.ToArray());
            }
            catch (Exception e)
            {
                // Exceptions whose exact type is Exception or SystemException are rethrown
                // unchanged. Any other type, including subclasses such as NullReferenceException
                // or IndexOutOfRangeException, is wrapped as an ArgumentException for
                // "settingData" with the original exception as inner exception.
                if (e.GetType() == typeof(Exception) || e.GetType() == typeof(SystemException))
                {
                    throw;
                }
                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }

        /// <summary>
        /// 指定されたバイナリから通信方式フォーマットを解析し格納する。
        /// </summary>
        /// <param name="paramData">商品情報通信方式パラメータファイルバイナリのバイト配列</param>
        private void analyzeCommunicationMode(byte[] paramData)
        {
            try
            {
                // The parameter called paramData here is the setting byte array, and
                // this.paramData is the parameter-file object. Enum.ToObject does not check that
                // the byte matches a defined member, so unknown codes are stored as they are.
                this.communicationMode = (FlowType)Enum.ToObject(typeof(FlowType), paramData[SETFileRenesas.INDEX_MODE]);
                this.vst = (FunctionSupportState)Enum.ToObject(typeof(FunctionSupportState), (int)paramData[SETFileRenesas.INDEX_VST]);
                // The slot bytes are cast directly, so a byte with no matching member is kept as
                // that raw number and shown 1-based by the slot-string methods.
                this.pArea = (HexFileSaveSlotNo)paramData[SETFileRenesas.INDEX_PAREA];
                this.dArea = (HexFileSaveSlotNo)paramData[SETFileRenesas.INDEX_DAREA];
                this.uArea = (HexFileSaveSlotNo)paramData[SETFileRenesas.INDEX_UAREA];
                // These two come from the parameter-file object rather than the bytes at
                // INDEX_LOCKB and INDEX_ID_FLG, although ToByteArray does write both of those
                // bytes.
                this.lockB = this.paramData.LockB;
                this.idFlg = this.paramData.ID;
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) || e.GetType() == typeof(SystemException))
                {
                    // Same wrapping rule as in analyzeSettingFileInformation.
                    throw;
                }
                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }
        
        /// <summary>
        /// 指定されたバイナリから商品情報グローバルパラメータフォーマットを解析し格納する。
        /// </summary>
        /// <param name="paramData">商品情報グローバルパラメータファイルバイナリのバイト配列</param>
        private void analyzeGrobalParameter(byte[] paramData)
        {
            try
            {
                // Single-byte enum fields are converted with Enum.ToObject without range checks.
                // The wider integers below are read little-endian with BitConverter.
                this.vdd = (VolTageType)Enum.ToObject(typeof(VolTageType), paramData[SETFileRenesas.INDEX_VDD]);
                this.vstf = (FunctionSupportState)Enum.ToObject(typeof(FunctionSupportState), (int)paramData[SETFileRenesas.INDEX_VSTF]);
                this.count = paramData[SETFileRenesas.INDEX_COUNT];
                this.sa = (StandAloneModeType)Enum.ToObject(typeof(StandAloneModeType), (int)paramData[SETFileRenesas.INDEX_SA]);

                this.bps = BitConverter.ToUInt32(paramData, SETFileRenesas.INDEX_BPS);

                this.clk = BitConverter.ToUInt16(paramData, SETFileRenesas.INDEX_CLK);
                this.mulNum = paramData[SETFileRenesas.INDEX_MULNUM];
                this.mul1 = paramData[SETFileRenesas.INDEX_MUL1];
                this.mul2 = paramData[SETFileRenesas.INDEX_MUL2];

                this.wSize = BitConverter.ToUInt16(paramData, SETFileRenesas.INDEX_WSIZE);
                this.vddMin = paramData[SETFileRenesas.INDEX_VDDMIN];

                this.resetTime = BitConverter.ToUInt32(paramData, SETFileRenesas.INDEX_RTIME);
                this.resetTimeT = BitConverter.ToUInt32(paramData, SETFileRenesas.INDEX_RTIMET);
                this.resetDelayTime = BitConverter.ToUInt32(paramData, SETFileRenesas.INDEX_RDTIME);
                this.resetDelayTimeT = BitConverter.ToUInt32(paramData, SETFileRenesas.INDEX_RDTIMET);

                // Both ID arrays are overwritten in place with exactly their allocated lengths, so
                // the arrays keep their sizes and identities.
                Array.Copy(paramData, SETFileRenesas.INDEX_ID, this.id, 0, this.id.Length);
                Array.Copy(paramData, SETFileRenesas.INDEX_ALL_ERASE_ID, this.allEraseId, 0, this.allEraseId.Length);
                // The option byte is cast straight to the flags enum, so any combination of bits
                // is accepted.
                this.cmdOpt = (CommandOptionsType)paramData[SETFileRenesas.INDEX_CO];
                this.idr = (IDRetryType)Enum.ToObject(typeof(IDRetryType), (int)paramData[SETFileRenesas.INDEX_IDR]);
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) || e.GetType() == typeof(SystemException))
                {
                    throw;
                }
                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }

        /// <summary>
        /// シグネチャ情報を指定バイナリから解析し格納する。
        /// </summary>
        /// <param name="byteData">商品情報設定書込み条件設定ファイルバイナリのバイト配列</param>
        private void analyzeSignature(byte[] byteData)
        {
            try
            {
                byte[] baseData = new byte[SETFileRenesas.SIGNATURE_PARAMETER_SIG_SIZE];

                // Finds the first zero byte within the signature block copied from
                // INDEX_SIGNATURE_BASE. That position is used as the number of name characters to
                // read from INDEX_DeviceName.
                System.Buffer.BlockCopy(byteData, SETFileRenesas.INDEX_SIGNATURE_BASE, baseData, 0, baseData.Length);
                int i = System.Array.FindIndex(baseData, delegate(byte n) { return n == 0; });
                // The name is decoded only when the zero is found after the first byte. A zero
                // first byte (i = 0) or no zero at all (i = −1) gives an empty name. For example,
                // bytes "R5F", 0 give i = 3 and a three-character name.
                if ((i > 0) && (i < SETFileRenesas.SIGNATURE_PARAMETER_SIG_SIZE))
                {
                    this.signature.DeviceName = System.Text.Encoding.ASCII.GetString(byteData, SETFileRenesas.INDEX_DeviceName, i);
                }
                else
                {
                    this.signature.DeviceName = "";
                }

                this.signature.PMEMSIZE = BitConverter.ToUInt32(byteData, SETFileRenesas.INDEX_PMEMSIZE);
                this.signature.PSADD = BitConverter.ToUInt32(byteData, SETFileRenesas.INDEX_PSADD);
                this.signature.PEADD = BitConverter.ToUInt32(byteData, SETFileRenesas.INDEX_PEADD);
                this.signature.PSUM = BitConverter.ToUInt32(byteData, SETFileRenesas.INDEX_PSUM);
                this.signature.DMEMSIZE = BitConverter.ToUInt32(byteData, SETFileRenesas.INDEX_DMEMSIZE);
                this.signature.DSADD = BitConverter.ToUInt32(byteData, SETFileRenesas.INDEX_DSADD);
                this.signature.DEADD = BitConverter.ToUInt32(byteData, SETFileRenesas.INDEX_DEADD);
                this.signature.DSUM = BitConverter.ToUInt32(byteData, SETFileRenesas.INDEX_DSUM);
                this.signature.IDADD = BitConverter.ToUInt32(byteData, SETFileRenesas.INDEX_IDADD);
                // These single-byte values go through the SigNo, PSB, PEB, DSB, DEB, USB, UEB and
                // MOD properties, which store them in the same signature object as the direct
                // assignments around them.
                this.SigNo = byteData[SETFileRenesas.INDEX_SIGNO];
                this.PSB = byteData[SETFileRenesas.INDEX_PSB];
                this.PEB = byteData[SETFileRenesas.INDEX_PEB];
                this.DSB = byteData[SETFileRenesas.INDEX_DSB];
                this.DEB = byteData[SETFileRenesas.INDEX_DEB];
                this.USB = byteData[SETFileRenesas.INDEX_USB];
                this.UEB = byteData[SETFileRenesas.INDEX_UEB];
                this.MOD = (OperationAreaType)Enum.ToObject(typeof(OperationAreaType), (int)byteData[SETFileRenesas.INDEX_MOD]);
                this.signature.UMEMSIZE = BitConverter.ToUInt32(byteData, SETFileRenesas.INDEX_UMEMSIZE);
                this.signature.USADD = BitConverter.ToUInt32(byteData, SETFileRenesas.INDEX_USADD);
                this.signature.UEADD = BitConverter.ToUInt32(byteData, SETFileRenesas.INDEX_UEADD);
                this.signature.DevCode = BitConverter.ToUInt32(byteData, SETFileRenesas.INDEX_DEVCODE);
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) || e.GetType() == typeof(SystemException))
                {
                    throw;
                }
                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }

        /// <summary>
        /// 指定されたバイナリからパラメータブロックテーブルを解析し格納する。
        /// </summary>
        /// <param name="paramData">商品情報設定書込み条件設定ファイルバイナリのバイト配列</param>
        private void analyzeParameterBlockTable(byte[] paramData)
        {
            try
            {
                // Both tables are copied from the parameter-file object, first
                // PARAMETERBLOCK_TWM_COUNT and PARAMETERBLOCK_TWU_COUNT elements. A source that is
                // shorter makes Array.Copy throw, and that exception is wrapped.
                Array.Copy(this.paramData.ParameterBlockTwm, this.parameterBlockTwm, SETFileRenesas.PARAMETERBLOCK_TWM_COUNT);
                Array.Copy(this.paramData.ParameterBlockTwu, this.parameterBlockTwu, SETFileRenesas.PARAMETERBLOCK_TWU_COUNT);
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) || e.GetType() == typeof(SystemException))
                {
                    throw;
                }
                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }

        /// <summary>
        /// 指定されたバイナリから指定アドレスブロックテーブルを解析し格納する。
        /// </summary>
        /// <param name="settingData">商品情報設定書込み条件設定ファイルバイナリのバイト配列</param>
        private void analyzeBlockAddr(byte[] settingData)
        {
            for (int index = 0; index < NUMBER_OF_BLOCK_ADDRESS; index++)
            {
                // Each entry is read as a UInt32 at 512 + index × 4, filling the existing
                // 256-element array in place.
                this.blockAddr[index] = BitConverter.ToUInt32(settingData, SETFileStandardSerialR32.INDEX_BLOCK_ADDRESS + (index * 4));
            }
        }

        /// <summary>
        /// 指定されたバイナリからロックビット情報を解析し格納する。
        /// </summary>
        /// <param name="settingData">商品情報設定書込み条件設定ファイルバイナリのバイト配列</param>
        private void analyzeLockBit(byte[] settingData)
        {
            for (int index = 0; index < NUMBER_OF_LOCKBIT_INFO; index++)
            {
                // Copies the 256 bytes at 1536 to 1791 one by one into lockBitInfo.
                this.lockBitInfo[index] = settingData[SETFileStandardSerialR32.INDEX_LOCKBIT_INFO + index];
            }
        }

        /// <summary>
        /// 指定されたバイナリから書込み条件設定ファイルのロックビット情報を解析し格納する。
        /// </summary>
        /// <param name="settingData">商品情報設定書込み条件設定ファイルバイナリのバイト配列</param>
        private void analyzeLockBitAddress(byte[] settingData)
        {
            for (int index = 0; index < NUMBER_OF_LOCKBIT_INFO_ADDRESS; index++)
            {
                // Reads 256 UInt32 values from offset 2048 on, so the input must reach at least
                // offset 3071.
                this.lockBitAddress[index] = BitConverter.ToUInt32(settingData, SETFileStandardSerialR32.INDEX_LOCKBIT_INFO_ADDRESS + (index * 4));
            }
        }

        /// <summary>
        /// パラメータファイルから商品情報設定情報を格納。
        /// </summary>
        /// <param name="settingName">書込み条件設定ファイル名</param>
        private void setSettingFileInformationFromParam(string settingName)
        {
            try
            {
                // The version comes from SETFile.SFVer, and the CRC starts at 0 until ToByteArray
                // calculates and stores one.
                this.settingFileVersion = SETFile.SFVer;
                this.sCrc = 0;

                this.pNo = paramData.PNo;
                this.pVer = paramData.PVer;

                this.pfName = paramData.PFName;
                // The caller's name is kept as given. ToByteArray later encodes it as Shift_JIS
                // into the name field.
                this.sfName = settingName;
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) || e.GetType() == typeof(SystemException))
                {
                    throw;
                }
                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }

        /// <summary>
        /// パラメータファイルから通信方式フォーマットを格納。
        /// </summary>
        private void setCommunicationModeFromParam()
        {
            try
            {
                // ComDef is converted to FlowType without range checks. The program area always
                // defaults to Slot1.
                this.communicationMode = (FlowType)Enum.ToObject(typeof(FlowType), this.paramData.ComDef);
                this.vst = this.paramData.VST;
                this.pArea = HexFileSaveSlotNo.Slot1;

                // These two tests rely on setSignatureFromParam having copied the signature first.
                // For example, a device with DataMemorySize 0 gets dArea None, and its data-flash
                // string shows "-".
                if (this.DataMemorySize > 0)
                {
                    this.dArea = HexFileSaveSlotNo.Slot1;
                }
                else
                {
                    this.dArea = HexFileSaveSlotNo.None;
                }

                if (this.UserMemorySize > 0)
                {
                    this.uArea = HexFileSaveSlotNo.Slot1;
                }
                else
                {
                    this.uArea = HexFileSaveSlotNo.None;
                }

                this.lockB = this.paramData.LockB;
                this.idFlg = this.paramData.ID;
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) || e.GetType() == typeof(SystemException))
                {
                    throw;
                }
                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }

        /// <summary>
        /// パラメータファイルから商品情報グローバルパラメータフォーマットを格納。
        /// </summary>
        private void setGrobalParameterFromParam()
        {
            try
            {
                // vstf becomes Support only when the parameter file supports VST and its VddDef
                // equals 80. Every other combination gives NotSupport.
                this.vdd = VolTageType.OutputTarget;
                if (this.paramData.VST == FunctionSupportState.Support)
                {
                    if(this.paramData.VddDef == 80)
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
                // count is 0, so IsLog reports false for a fresh setting even though sa is set to
                // EPV.
                this.count = 0;
                this.sa = StandAloneModeType.EPV;
                // Communication and clock values take the parameter file's defaults. WSize and
                // VddMin are copied without change.
                this.bps = this.paramData.BpsDef;
                this.clk = this.paramData.ClkDef;
                this.mulNum = this.paramData.MulNum;
                this.mul1 = this.paramData.Mul1Def;
                this.mul2 = this.paramData.Mul2Def;
                this.wSize = this.paramData.WSize;
                this.vddMin = this.paramData.VddMin;

                // All four reset times default to 0 and are serialized as four zero bytes each.
                this.resetTime = 0;
                this.resetTimeT = 0;
                this.resetDelayTime = 0;
                this.resetDelayTimeT = 0;

                // Every ID byte defaults to 0xFF.
                for (int index = 0; index < id.Length; index++)
                {
                    id[index] = 0xFF;
                }
                // Copies allEraseId.Length bytes from the parameter file. A shorter source array
                // throws, and the exception is wrapped as ArgumentException.
                Array.Copy(this.paramData.AllEraseId, this.allEraseId, this.allEraseId.Length);

                this.cmdOpt = 0x00;

                // The option set that remains is ChecksumAfterProgram alone.
                this.cmdOpt = CommandOptionsType.ChecksumAfterProgram;

                // The ID retry setting defaults to RetryOff.
                this.idr = IDRetryType.RetryOff;
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) || e.GetType() == typeof(SystemException))
                {
                    throw;
                }
                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }

        /// <summary>
        /// パラメータファイルからシグネチャ情報を格納。
        /// </summary>
        private void setSignatureFromParam()
        {
            try
            {
                bool get = false;

                // The first parameter-file signature with a nonzero program size is used. For
                // example, if entries 0 and 1 have PMEMSIZE 0 and entry 2 does not, entry 2 is
                // copied and SigNo becomes 2.
                for (int index = 0; index < paramData.Signature.Length; index++)
                {
                    if (paramData.Signature[index].PMEMSIZE > 0)
                    {
                        this.signature.Copy(paramData.Signature[index]);
                        this.SigNo = (byte) index;

                        if (paramData.Signature[index].DMEMSIZE > 0)
                        {
                            // def is the byte difference between the current DSB and the source
                            // entry's DSB, and both DSB and DEB are lowered by it. For example,
                            // DSB 12 with a source DSB of 10 gives def 2, and DEB 20 becomes 18.
                            // Byte arithmetic wraps on underflow.
                            byte def = (byte)(DSB - paramData.Signature[index].DSB);

                            this.DSB -= def;
                            this.DEB -= def;
                        }

                        get = true;
                        break;
                    }
                }

                if (! get)
                {
                    // When no entry has a program size, ApplicationException is thrown. Its exact
                    // type is neither Exception nor SystemException, so the catch below wraps it
                    // as ArgumentException.
                    throw new System.ApplicationException("not found sinature");
                }
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) || e.GetType() == typeof(SystemException))
                {
                    throw;
                }
                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }

        /// <summary>
        /// パラメータファイルからパラメータブロックテーブルを格納。
        /// </summary>
        private void setParameterBlockTableFromParam()
        {
            try
            {
                // Identical to analyzeParameterBlockTable: fixed-count copies from the
                // parameter-file tables into the preallocated arrays.
                Array.Copy(this.paramData.ParameterBlockTwm, this.parameterBlockTwm, SETFileRenesas.PARAMETERBLOCK_TWM_COUNT);
                Array.Copy(this.paramData.ParameterBlockTwu, this.parameterBlockTwu, SETFileRenesas.PARAMETERBLOCK_TWU_COUNT);
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) || e.GetType() == typeof(SystemException))
                {
                    throw;
                }
                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }
        /// <summary>
        /// パラメータファイルからEブロック情報を格納。
        /// </summary>
        private void setBlockAddrFromParam()
        {
            // Replaces blockAddr with the array returned for the chosen signature's BATN instead
            // of copying into the existing one. SigNo must already be set by
            // setSignatureFromParam.
            this.blockAddr = this.paramData.GetEBlockAddr(this.paramData.Signature[this.signature.SigNo].BATN);
        }

        #endregion
    }
}
