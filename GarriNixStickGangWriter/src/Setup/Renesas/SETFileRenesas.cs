/*
 * Reads and writes a fixed 16384-byte binary setting file for Renesas targets, using a table of
 * byte offsets grouped into a header (0–79), communication mode (80–86), global parameters
 * (96–152), device signature (160–255) and a parameter block table (from 256). AnalyzedData splits
 * an incoming buffer across five private analyze helpers that fill private fields, then reads a
 * mode flag and 32 extra command bytes. ToByteArray rebuilds a zeroed buffer from those fields and
 * some abstract properties, stamps a CRC and appends the same flag and extra bytes. The
 * set...FromParam helpers fill the same fields from the paramData field instead of from a buffer.
 * Most properties are abstract, so derived classes decide what they return, while the summary and
 * capability methods answer from these fields and properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GarriNix.StickGangWriter.Setup.Renesas
{
    /// <summary>
    /// 【ルネサス】設定ファイル
    /// </summary>
    internal abstract class SETFileRenesas : SETFile
    {
        #region フォーマット情報(インデックス)

        #region SFVer:Setting File Version
        /// <summary>
        /// 設定ファイルバージョン(UInt16)
        /// </summary>
        protected static readonly int INDEX_SFVer = 0;
        #endregion

        #region SCrc
        /// <summary>
        /// 設定ファイルCRC値(UInt32)
        /// </summary>
        /// <remarks>0x00 :%00(0~15) 0x01 :%16~31)</remarks>
        protected static readonly int INDEX_SCRC = 2;

        #endregion

        #region PNo
        /// <summary>
        /// 適用可能なProgram番号(UInt32)
        /// </summary>
        /// <remarks>0x00 :%00(0~15) 0x01 :%16~31)</remarks>
        protected static readonly int INDEX_PNO = 6;
        #endregion

        #region PVer
        /// <summary>
        /// Programバージョン(UInt16)
        /// </summary>
        protected static readonly int INDEX_PVER = 10;
        #endregion

        #region PFName
        /// <summary>
        /// Programファイル名
        /// </summary>
        protected static readonly int INDEX_PFNAME = 16;
        #endregion

        #region SFName
        /// <summary>
        /// 本設定ファイル名
        /// </summary>
        protected static readonly int INDEX_SFNAME = 48;
        /// <summary>
        /// Setting File Name Length
        protected static readonly int SFNAME_LENGTH = 32;
        #endregion

        #region CommunicationMode
        /// <summary>
        /// Communication Mode Header
        /// </summary>
        protected static readonly int INDEX_COMMUNICATIONMODE_BASE = 80;

        #region MODE
        /// <summary>
        /// 通信モード
        /// </summary>
        protected static readonly int INDEX_MODE = INDEX_COMMUNICATIONMODE_BASE;
        #endregion

        #region VST
        /// <summary>
        /// Standard Vstの対応
        /// </summary>
        protected static readonly int INDEX_VST = INDEX_COMMUNICATIONMODE_BASE + 1;
        #endregion

        #region PAREA
        /// <summary>
        /// PROGRAM AREA
        /// </summary>
        protected static readonly int INDEX_PAREA = INDEX_COMMUNICATIONMODE_BASE + 2;
        #endregion

        #region DAREA
        /// <summary>
        /// DATA AREA
        /// </summary>
        protected static readonly int INDEX_DAREA = INDEX_COMMUNICATIONMODE_BASE + 3;
        #endregion

        #region UAREA
        /// <summary>
        /// User Boot Area
        /// </summary>
        protected static readonly int INDEX_UAREA = INDEX_COMMUNICATIONMODE_BASE + 4;
        #endregion

        #region LOCKB
        /// <summary>
        /// Lock Bit Proramming Method Support
        /// </summary>
        protected static readonly int INDEX_LOCKB = INDEX_COMMUNICATIONMODE_BASE + 5;
        #endregion

        #region ID Flg
        /// <summary>
        /// ID Verification Enable
        /// </summary>
        protected static readonly int INDEX_ID_FLG = INDEX_COMMUNICATIONMODE_BASE + 6;
        #endregion
        #endregion

        #region GlobalParameter
        /// <summary>
        /// Global Parameter Header
        /// </summary>
        protected static readonly int INDEX_GLOBAL_BASE = 96;

        #region Vdd
        /// <summary>
        /// 電源出力電圧
        /// </summary>
        protected static readonly int INDEX_VDD = INDEX_GLOBAL_BASE;
        #endregion

        #region VstFlg
        /// <summary>
        /// mode1,2,3時のVstの提供について
        /// </summary>
        protected static readonly int INDEX_VSTF = INDEX_GLOBAL_BASE + 1;
        #endregion

        #region Count
        /// <summary>
        /// スタンダードアロンモードでの書き込み時回数
        /// </summary>
        protected static readonly int INDEX_COUNT = INDEX_GLOBAL_BASE + 2;
        #endregion

        #region Sa
        /// <summary>
        /// スタンドアロン時の動作指定
        /// </summary>
        protected static readonly int INDEX_SA = INDEX_GLOBAL_BASE + 3;
        #endregion

        #region Bps
        /// <summary>
        /// 通信速度
        /// </summary>
        protected static readonly int INDEX_BPS = INDEX_GLOBAL_BASE + 4;
        #endregion

        #region Clk
        /// <summary>
        /// クロック入力周波数
        /// </summary>
        protected static readonly int INDEX_CLK = INDEX_GLOBAL_BASE + 8;
        #endregion

        #region MulNum
        /// <summary>
        /// ユーザシステムクロック逓倍設定数
        /// </summary>
        protected static readonly int INDEX_MULNUM = INDEX_GLOBAL_BASE + 10;
        #endregion

        #region Mul1
        /// <summary>
        /// ユーザシステムクロックの1回目の逓倍値
        /// </summary>
        protected static readonly int INDEX_MUL1 = INDEX_GLOBAL_BASE + 11;
        #endregion

        #region MUL2
        /// <summary>
        /// ユーザシステムクロックの2回目の逓倍値
        /// </summary>
        protected static readonly int INDEX_MUL2 = INDEX_GLOBAL_BASE + 12;
        #endregion

        #region wSize
        /// <summary>
        /// フラッシュの書き込み単位
        /// </summary>
        protected static readonly int INDEX_WSIZE = INDEX_GLOBAL_BASE + 13;
        #endregion

        #region VddMin
        /// <summary>
        /// データFlashの最低動作電圧
        /// </summary>
        protected static readonly int INDEX_VDDMIN = INDEX_GLOBAL_BASE + 15;
        #endregion

        #region RTime
        /// <summary>
        /// 遅延時間1-1
        /// </summary>
        protected static readonly int INDEX_RTIME = INDEX_GLOBAL_BASE + 16;
        #endregion

        #region RTimeT
        /// <summary>
        /// 遅延時間1-2
        /// </summary>
        protected static readonly int INDEX_RTIMET = INDEX_GLOBAL_BASE + 20;
        #endregion

        #region RdTime

        /// <summary>
        ///  リセット解除後，通信開始までの制御からモード判定を行いプロテクト設定確認前に必要な遅延時間
        /// </summary>
        protected static readonly int INDEX_RDTIME = INDEX_GLOBAL_BASE + 24;
        #endregion

        #region RdTimeT
        /// <summary>
        ///  リセット解除後，通信開始までの制御からモード判定を行いプロテクト設定確認前に必要な遅延時間
        /// </summary>
        protected static readonly int INDEX_RDTIMET = INDEX_GLOBAL_BASE + 28;
        #endregion

        #region Id
        /// <summary>
        /// UserIDコード(1本目～7本目)
        /// </summary>
        protected static readonly int INDEX_ID = INDEX_GLOBAL_BASE + 32;
        /// <summary>
        /// Seven bytes of user ID, stored at offsets 128 to 134 (96 + 32). The constructor sizes
        /// the id array with this count, and both the parser and ToByteArray copy exactly
        /// this.id.Length bytes, so changing it moves the end of the field.
        /// </summary>
        public static readonly int ID_LENGTH = 7;
        #endregion

        #region AieErase
        /// <summary>
        /// ID認証UserID(all-Erase)コード(7BYTE:0-7)
        /// </summary>
        protected static readonly int INDEX_ALL_ERASE_ID = INDEX_GLOBAL_BASE + 48;
        /// <summary>
        /// Length of the all-erase ID field at offset 144 (96 + 48), so it spans 144 to 150. The
        /// allEraseId array is allocated with this count, and analyzeGrobalParameter copies that
        /// many bytes from the buffer.
        /// </summary>
        protected static readonly int ALLEID_LENGTH = 7;
        #endregion

        #region CO
        /// <summary>
        /// UserID認証条件
        /// </summary>
        protected static readonly int INDEX_CO = INDEX_GLOBAL_BASE + 55;
        #endregion

        #region IDR
        /// <summary>
        /// UserID認定は(All Eraseを含む)UserID照合での解除が必須のUserIDブロック数
        /// </summary>
        protected static readonly int INDEX_IDR = INDEX_GLOBAL_BASE + 56;
        #endregion
        /// <summary>
        /// The user ID condition field at offset 151 is one byte wide; the IDR field follows at
        /// 152.
        /// </summary>
        protected static readonly int CO_LENGTH = 1;
        protected static readonly uint RESETTIME_TYPICAL_VALUE = 100;
        #endregion

        #region Signature
        /// <summary>
        /// signature情報
        /// </summary>
        protected static readonly int INDEX_SIGNATURE_BASE = 160;
        #region DeviceName
        /// <summary>
        /// デバイス名
        /// </summary>
        protected static readonly int INDEX_DeviceName = INDEX_SIGNATURE_BASE;
        #endregion

        #region PMEMSIZE
        /// <summary>
        /// プログラム領域のサイズ(32比特)
        /// </summary>
        protected static readonly int INDEX_PMEMSIZE = INDEX_SIGNATURE_BASE + 32;
        #endregion

        #region PSADD
        /// <summary>
        /// プログラム領域の開始アドレス(32比特)
        /// </summary>
        protected static readonly int INDEX_PSADD = INDEX_SIGNATURE_BASE + 36;
        #endregion

        #region PEADD
        /// <summary>
        /// プログラム領域の終了アドレス(32比特)
        /// </summary>
        protected static readonly int INDEX_PEADD = INDEX_SIGNATURE_BASE + 40;
        #endregion

        #region PSUM
        /// <summary>
        /// プログラムサム値(32比特)
        /// </summary>
        protected static readonly int INDEX_PSUM = INDEX_SIGNATURE_BASE + 44;
        #endregion

        #region DMEMSIZE
        /// <summary>
        /// データ領域のサイズ(32比特)
        /// </summary>
        protected static readonly int INDEX_DMEMSIZE = INDEX_SIGNATURE_BASE + 48;
        #endregion

        #region DSADD
        /// <summary>
        /// データ領域の開始サイズ(32比特)
        /// </summary>
        protected static readonly int INDEX_DSADD = INDEX_SIGNATURE_BASE + 52;
        #endregion

        #region DEADD
        /// <summary>
        /// データ領域の終了アドレス(32比特)
        /// </summary>
        protected static readonly int INDEX_DEADD = INDEX_SIGNATURE_BASE + 56;
        #endregion

        #region DSUM
        /// <summary>
        /// データサム値(32比特)
        /// </summary>
        protected static readonly int INDEX_DSUM = INDEX_SIGNATURE_BASE + 60;
        #endregion

        #region IDADD
        /// <summary>
        /// IDコードアドレス(32比特)
        /// </summary>
        protected static readonly int INDEX_IDADD = INDEX_SIGNATURE_BASE + 64;
        #endregion

        #region UserSave
        /// <summary>
        /// null+ユーザ保存番号(8比特)
        /// </summary>
        [Obsolete("SignNoへ変更")]
        protected static readonly int INDEX_SAVENO = INDEX_SIGNATURE_BASE + 68;
        #endregion

        #region SignNo
        /// <summary>
        /// null+ユーザ保存番号(8比特)
        /// </summary>
        protected static readonly int INDEX_SIGNO = INDEX_SIGNATURE_BASE + 68;
        #endregion

        #region PSB
        /// <summary>
        /// プログラム領域の状態(8比特)
        /// </summary>
        protected static readonly int INDEX_PSB = INDEX_SIGNATURE_BASE + 69;
        #endregion

        #region PEB
        /// <summary>
        /// Offset 230 (160 + 70), one byte after the program-area state byte at 229. Neither
        /// analyzeSignature nor ToByteArray touches this byte, so a written file carries zero here.
        /// </summary>
        protected static readonly int INDEX_PEB = INDEX_SIGNATURE_BASE + 70;
        #endregion

        #region DSB
        /// <summary>
        /// データ領域の開始サイズ(8比特)
        /// </summary>
        protected static readonly int INDEX_DSB = INDEX_SIGNATURE_BASE + 71;
        #endregion

        #region DEB
        /// <summary>
        /// データ領域の終了アドレス(8比特)
        /// </summary>
        protected static readonly int INDEX_DEB = INDEX_SIGNATURE_BASE + 72;
        #endregion

        #region USB
        /// <summary>
        /// Offset 233 (160 + 73). Like the other single-byte area markers between 229 and 234, it
        /// is not parsed or written in this class.
        /// </summary>
        protected static readonly int INDEX_USB = INDEX_SIGNATURE_BASE + 73;
        #endregion

        #region UEB
        /// <summary>
        /// Offset 234 (160 + 74), the last single-byte marker before the 16-bit MOD field at 235
        /// and 236. The user area size then starts at 240.
        /// </summary>
        protected static readonly int INDEX_UEB = INDEX_SIGNATURE_BASE + 74;
        #endregion

        #region MOD
        /// <summary>
        /// 通信モード(16ビット)
        /// </summary>
        protected static readonly int INDEX_MOD = INDEX_SIGNATURE_BASE + 75;
        #endregion
        #region UMEMSIZE
        /// <summary>
        /// ユーザー/ブートプログラム領域のサイズ（32比特）
        /// </summary>
        protected static readonly int INDEX_UMEMSIZE = INDEX_SIGNATURE_BASE + 80;
        #endregion
        #region USADD
        /// <summary>
        /// ユーザー/ブートプログラム領域の開始アドレス（32比特）
        /// </summary>
        protected static readonly int INDEX_USADD = INDEX_SIGNATURE_BASE + 84;
        #endregion
        #region UEADD
        /// <summary>
        /// ユーザー/ブートプログラム領域の終了アドレス（32比特）
        /// </summary>
        protected static readonly int INDEX_UEADD = INDEX_SIGNATURE_BASE + 88;
        #endregion
        #region Devcode
        /// <summary>
        /// デバイスコード（4ビット）
        /// </summary>
        protected static readonly int INDEX_DEVCODE = INDEX_SIGNATURE_BASE + 92;
        #endregion
        #endregion

        #region ParameterBlockTable
        /// <summary>
        /// Parameter Block Table Header
        /// </summary>
        protected static readonly int INDEX_PARAMETERBLOCKTABLE_BASE = 256;
        #region Twm
        ///<summary>
        ///Twm1～6 (128byte)
        protected static readonly int INDEX_TWM = INDEX_PARAMETERBLOCKTABLE_BASE;
        #endregion
        #region Twu
        /// <summary>
        /// Twu1?3 (64byte)
        /// </summary>
        protected static readonly int INDEX_TWU = INDEX_PARAMETERBLOCKTABLE_BASE + 64;
        #endregion
        /// <summary>
        /// Number of Twm entries. ToByteArray writes each as a 4-byte value, so 6 entries fill
        /// offsets 256 to 279, and the parameter-block helpers copy exactly this many elements into
        /// parameterBlockTwm.
        /// </summary>
        protected static readonly int PARAMETERBLOCK_TWM_COUNT = 6;
        /// <summary>
        /// Number of Twu entries. They are written 4 bytes each from offset 320 (256 + 64), so 3
        /// entries occupy 320 to 331.
        /// </summary>
        protected static readonly int PARAMETERBLOCK_TWU_COUNT = 3;
        #endregion

        #region Space
        /// <summary>
        /// A one-character string holding U+0000. analyzeSettingFileInformation replaces every
        /// occurrence with an empty string, so NULs anywhere in the decoded program file name are
        /// removed, not only trailing padding.
        /// </summary>
        protected static readonly string EOF_OR_NULL = "\0";
        #endregion


        #endregion

        #region メトリクス(FC800/FC3000/FC3200)

        /// <summary>
        /// 設定ファイルバイナリサイズ
        /// </summary>
        protected const int SETTINGFILE_BINARY_SIZE = 16384;

        /// <summary>
        /// 署名照合パラメータの署名情報のサイズ
        /// </summary>
        protected const int SIGNATURE_PARAMETER_SIG_SIZE = 32;

        /// <summary>
        /// パラメータブロックの比較時間テーブルのサイズ
        /// </summary>
        protected const int PARAMETERBLOCKTABLE_SIZE = 128;

        #endregion

        #region メンバー変数(FC800/FC3000/FC3200)
        /// <summary>
        /// Filled from offsets 0–1 by analyzeSettingFileInformation and written back by
        /// ToByteArray; the SettingFileVersion property below does not read this field.
        /// </summary>
        private ushort settingFileVersion;
        /// <summary>
        /// Holds the CRC read from offsets 2–5. ToByteArray first writes this stored value, then
        /// later overwrites the same four bytes with the freshly computed SCrc.
        /// </summary>
        private uint sCrc;
        private uint pNo;
        private ushort pVer;
        /// <summary>
        /// Program file name decoded as ASCII. ToByteArray passes it to Encoding.ASCII.GetBytes, so
        /// it must be non-null before serializing.
        /// </summary>
        private string pfName;
        /// <summary>
        /// Setting file name decoded from Shift_JIS bytes at offsets 48–79. It must also be
        /// non-null before ToByteArray, which encodes it back with Shift_JIS.
        /// </summary>
        private string sfName;
        /// <summary>
        /// Only GetModeString reads this field directly; IsReadableDevice, GetFlowType and
        /// ToByteArray go through the abstract Mode property instead.
        /// </summary>
        private FlowType communicationMode;
        private FunctionSupportState vst;
        /// <summary>
        /// Slot used for program flash. GetProgramFlashUseHexFileSlotString formats this field,
        /// while GetProgramFlashUseHexFileSlotNo returns the ProgramArea property.
        /// </summary>
        private GarriNix.StickGangWriter.HexFileManagement.HexFileSaveSlotNo pArea;
        private GarriNix.StickGangWriter.HexFileManagement.HexFileSaveSlotNo dArea;
        private GarriNix.StickGangWriter.HexFileManagement.HexFileSaveSlotNo uArea;
        private FunctionSupportState lockB;
        private VolTageType vdd;
        private FunctionSupportState vstf;
        /// <summary>
        /// Together with sa, this decides IsLog: both must be above zero for logging to be
        /// reported.
        /// </summary>
        private byte count;
        private StandAloneModeType sa;
        /// <summary>
        /// Baud rate stored as a 32-bit value at offsets 100–103 and shown by
        /// GetCommunicationSpeed.
        /// </summary>
        private uint bps;
        private ushort clk;
        private byte mulNum;
        private byte mul1;
        private byte mul2;
        private ushort wSize;
        /// <summary>
        /// These four delay values are read from offsets 112, 116, 120 and 124 by
        /// analyzeGrobalParameter. ToByteArray writes those offsets from the RTime, RTimeT, RdTime
        /// and RdTimeT properties instead, so what is saved depends on the derived implementations.
        /// </summary>
        private uint resetTime;
        private uint resetTimeT;
        private uint resetDelayTime;
        private uint resetDelayTimeT;
        /// <summary>
        /// Fixed at seven bytes by the constructor. setGrobalParameterFromParam fills it with 0xFF,
        /// and the parser overwrites it from offsets 128–134.
        /// </summary>
        private byte[] id;
        private byte[] allEraseId;
        /// <summary>
        /// Created empty by the constructor and filled field by field by analyzeSignature.
        /// setSignatureFromParam instead replaces it with the first signature entry held by
        /// paramData.
        /// </summary>
        private SignatureRenesas signature;
        /// <summary>
        /// Six entries, fixed by the constructor. ToByteArray multiplies each by 1000 before
        /// converting it with Sg2Time.
        /// </summary>
        private uint[] parameterBlockTwm;
        /// <summary>
        /// Three entries; ToByteArray converts each with Sg2Time without scaling.
        /// </summary>
        private uint[] parameterBlockTwu;
        /// <summary>
        /// Source for every set...FromParam helper. If it is null, those helpers hit a
        /// NullReferenceException, which their catch blocks rethrow wrapped in an
        /// ArgumentException.
        /// </summary>
        private PRMFileRenesas paramData;
        #endregion

        #region プロパティ(FC800/FC3000/FC3200)

        #region SettingFileVersion

        /// <summary>
        /// 設定ファイルバージョン
        /// </summary>
        public override ushort SettingFileVersion
        {
            // Always reports 0, whatever settingFileVersion holds.
            get { return 0; }
            // Assignments are discarded; settingFileVersion changes only through the parser and
            // setSettingFileInformationFromParam.
            set { }
        }
        #endregion

        #region SCrc

        /// <summary>
        /// 設定ファイルCRC
        /// </summary>
        public abstract uint SCrc { get; set; }
        #endregion

        #region PNo

        /// <summary>
        /// 適用可能なProgram番号
        /// </summary>
        public abstract uint PNo { get; set; }
        #endregion

        #region PVer

        /// <summary>
        /// Programバージョン
        /// </summary>
        public abstract ushort PVer { get; set; }
        #endregion

        #region PfName

        /// <summary>
        /// Programファイル名
        /// </summary>
        public abstract override string PfName { get; set; }
        #endregion

        #region SfName

        /// <summary>
        /// 本設定ファイル名
        /// </summary>
        public override string SfName
        {
            // Always returns an empty string; the decoded name lives only in the sfName field.
            get { return string.Empty; }
            // Discards the value, so callers cannot change sfName through this property.
            set { }
        }
        #endregion

        #region Mode

        /// <summary>
        /// 通信モード種別
        /// </summary>
        public abstract FlowType Mode { get; set; }
        #endregion

        #region VST

        /// <summary>
        /// VST信号サポート可能
        /// </summary>
        public abstract FunctionSupportState Vst { get; set; }
        #endregion

        #region ProgramArea

        /// <summary>
        /// 書込むProgramエリア
        /// </summary>
        public abstract GarriNix.StickGangWriter.HexFileManagement.HexFileSaveSlotNo ProgramArea { get; set; }
        #endregion

        #region DataArea

        /// <summary>
        /// 書込むDataエリア
        /// </summary>
        public abstract GarriNix.StickGangWriter.HexFileManagement.HexFileSaveSlotNo DataArea { get; set; }
        #endregion

        #region UserArea

        /// <summary>
        /// 書込むUserエリア
        /// </summary>
        public abstract GarriNix.StickGangWriter.HexFileManagement.HexFileSaveSlotNo UserArea { get; set; }
        #endregion

        #region LockBit

        /// <summary>
        /// ロックビット利用可能
        /// </summary>
        public abstract FunctionSupportState LockBit { get; set; }
        #endregion

        #region IDFlg

        /// <summary>
        /// ID認証サポート
        /// </summary>
        public abstract FunctionSupportState IDFlg { get; set; }
        #endregion

        #region Vdd

        /// <summary>
        /// 電源出力電圧
        /// </summary>
        public override VolTageType Vdd
        {
            // Always reports OutputTarget. The vdd value parsed from offset 96 is kept separately
            // and is what ToByteArray writes.
            get { return VolTageType.OutputTarget; }
            set { }
        }
        #endregion

        #region Vstf

        /// <summary>
        /// Vstフラグ
        /// </summary>
        public abstract FunctionSupportState Vstf { get; set; }
        #endregion

        #region Count

        /// <summary>
        /// 書込み可能回数
        /// </summary>
        public abstract byte Count { get; set; }
        #endregion

        #region Standalone

        /// <summary>
        /// スタンダードアロンモードでの書き込み方式
        /// </summary>
        public abstract StandAloneModeType Standalone { get; set; }
        #endregion

        #region Baudrate

        /// <summary>
        /// 通信速度
        /// </summary>
        public abstract uint Baudrate { get; set; }
        #endregion

        #region Clk

        /// <summary>
        /// 通信速度決定用クロック
        /// </summary>
        public abstract ushort Clk { get; set; }
        #endregion

        #region MulNum

        /// <summary>
        /// ユーザクロックの逓倍値
        /// </summary>
        public abstract byte MulNum { get; set; }
        /// <summary>
        /// First-stage multiplier. ToByteArray serializes the private mul1 field at offset 107
        /// rather than this property.
        /// </summary>
        public abstract byte Mul1 { get; set; }
        /// <summary>
        /// Second-stage multiplier. ToByteArray writes the private mul2 field at offset 108.
        /// </summary>
        public abstract byte Mul2 { get; set; }
        #endregion

        #region WSize

        /// <summary>
        /// フラッシュの書き込み単位
        /// </summary>
        public abstract ushort WSize { get; set; }
        #endregion

        #region RTime

        /// <summary>
        /// 遅延時間１－１
        /// </summary>
        public abstract uint RTime { get; set; }
        #endregion

        #region RTimeT

        /// <summary>
        /// 遅延時間１－２
        /// </summary>
        public abstract uint RTimeT { get; set; }
        #endregion

        #region RdTime

        /// <summary>
        /// Communication-Controlが発行してからモード確認への通信に与える待ち時間
        /// </summary>
        public abstract uint RdTime { get; set; }
        #endregion

        #region RdTimeT

        /// <summary>
        ///Communication-Controlが発行してからモード確認への通信に与える待ち時間
        /// </summary>
        public abstract uint RdTimeT { get; set; }
        #endregion


        #region Id

        /// <summary>
        /// ユーザID認証用領域（0～6）(7Byte)
        /// </summary>
        public abstract byte[] Id { get; set; }
        #endregion

        #region AieErase

        /// <summary>
        /// ユーザID認証用領域（0～6）(7Byte)
        /// </summary>
        protected abstract byte[] AllEraseId { get; set; }

        #endregion

        #region DeviceName

        /// <summary>
        /// デバイス名
        /// </summary>
        public abstract string DeviceName { get; set; }
        #endregion

        #region S_ProgramMemorySize

        /// <summary>
        /// プログラム領域のサイズ
        /// </summary>
        public abstract uint ProgramMemorySize { get; set; }
        #endregion

        #region S_ProgramStartAddress

        /// <summary>
        /// プログラム領域の開始アドレス
        /// </summary>
        public abstract uint ProgramStartAddress { get; set; }
        #endregion

        #region S_ProgramEndAddress

        /// <summary>
        /// プログラム領域の終了アドレス
        /// </summary>
        public abstract uint ProgramEndAddress { get; set; }
        #endregion

        #region S_ProgramCheckSumRev

        /// <summary>
        /// プログラム領域のチェックサム値
        /// </summary>
        public abstract uint ProgramCheckSumRev { get; set; }
        #endregion

        #region S_DataMemorySize

        /// <summary>
        /// データ領域のサイズ
        /// </summary>
        public abstract uint DataMemorySize { get; set; }
        #endregion

        #region S_DataStartAddress

        /// <summary>
        /// データ領域の開始アドレス
        /// </summary>
        public abstract uint DataStartAddress { get; set; }
        #endregion

        #region S_DataEndAddress

        /// <summary>
        /// データ領域の終了アドレス
        /// </summary>
        public abstract uint DataEndAddress { get; set; }
        #endregion

        #region S_DataCheckSumRev

        /// <summary>
        /// データ領域のチェックサム値
        /// </summary>
        public abstract uint DataCheckSumRev { get; set; }
        #endregion

        #region S_IdAddress

        /// <summary>
        /// IDコードアドレス
        /// </summary>
        public abstract uint IdAddress { get; set; }
        #endregion

        #region SigNo

        /// <summary>
        /// 利用する署名情報番号
        /// </summary>
        public abstract override byte SigNo { get; set; }
        #endregion

        #region UserMemorySize

        /// <summary>
        /// ユーザー/ブートプログラム領域のサイズ
        /// </summary>
        public abstract uint UserMemorySize { get; set; }
        #endregion

        #region S_UserStartAddress

        /// <summary>
        /// ユーザー/ブートプログラム領域の開始アドレス
        /// </summary>
        public abstract uint UserStartAddress { get; set; }
        #endregion

        #region S_UserEndAddress

        /// <summary>
        /// ユーザー/ブートプログラム領域の終了アドレス
        /// </summary>
        public abstract uint UserEndAddress { get; set; }
        #endregion

        #region ParameterBlockTwm

        /// <summary>
        /// Twm情報
        /// </summary>
        public abstract uint[] ParameterBlockTwm { get; }
        #endregion

        #region ParameterBlockTwu

        /// <summary>
        /// Twu情報
        /// </summary>
        public abstract uint[] ParameterBlockTwu { get; }
        #endregion

        #endregion

        #region コンストラクタ(FC800/FC3000/FC3200)
        /// <summary>
        /// Allocates every array field at its fixed length before any parsing, because the analyze
        /// helpers copy into these arrays with Array.Copy and never resize them.
        /// </summary>
        protected SETFileRenesas()
        {
            id = new byte[ID_LENGTH];
            allEraseId = new byte[ALLEID_LENGTH];
            signature = new SignatureRenesas();
            parameterBlockTwm = new uint[PARAMETERBLOCK_TWM_COUNT];
            parameterBlockTwu = new uint[PARAMETERBLOCK_TWU_COUNT];
            // Defaults the flag to true, so an instance that is serialized without parsing writes
            // 1 at SC_MODE_INDEX.
            this.scMode = true;

        }
        #endregion

        #region Method(FC800/FC3000/FC3200)

        #region UIデータ退避用情報取得
        #region ModeString
        /// <summary>
        /// Enum.GetName returns null when the byte read from offset 80 is not a defined FlowType
        /// member, so callers can receive null for unknown modes.
        /// </summary>
        public override string GetModeString()
        {
            return Enum.GetName(typeof(FlowType), this.communicationMode);
        }
        #endregion

        #region SupplyOscillatorString
        /// <summary>
        /// Always returns the placeholder "-", regardless of any parsed value.
        /// </summary>
        public override string GetSupplyOscillatorString()
        {
            return "-";
        }
        #endregion

        #region OperationModeString
        /// <summary>
        /// Always reports the fixed text "Chip".
        /// </summary>
        public override string GetOperationModeString()
        {
            return "Chip";
        }
        #endregion

        #region CommunicationSpeed
        /// <summary>
        /// Formats the baud rate with digit grouping, e.g. 115200 becomes "115,200 bps". The group
        /// separator follows the current culture, because ToString is called without a format
        /// provider.
        /// </summary>
        public override string GetCommunicationSpeed()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(this.bps.ToString("#,##0"));
            sb.Append(" bps");

            return sb.ToString();
        }
        #endregion

        #region ProgramFlashUseHexFileSlotNo
        /// <summary>
        /// Returns the abstract property, which may differ from the pArea field that the string
        /// version below formats.
        /// </summary>
        public override HexFileManagement.HexFileSaveSlotNo GetProgramFlashUseHexFileSlotNo()
        {
            return this.ProgramArea;
        }
        #endregion

        #region DataFlashUseHexFileSlotNo
        public override HexFileManagement.HexFileSaveSlotNo GetDataFlashUseHexFileSlotNo()
        {
            return this.DataArea;
        }
        #endregion

        /// <summary>
        /// Uses the UserArea property; the matching string method always shows "-".
        /// </summary>
        public override HexFileManagement.HexFileSaveSlotNo GetUserBootFlashUseHexFileSlotNo()
        {
            return this.UserArea;
        }

        #region ProgramFlashUseHexFileSlotString
        /// <summary>
        /// Shows "-" for None; otherwise shows the enum's numeric value plus one, so a slot whose
        /// value is 0 displays as "Hex File 1".
        /// </summary>
        public override string GetProgramFlashUseHexFileSlotString()
        {
            StringBuilder sb = new StringBuilder();
            if (this.pArea == HexFileManagement.HexFileSaveSlotNo.None)
            {
                sb.Append("-");
            }
            else
            {
                // The cast takes the enum value as a byte, and adding one turns the zero-based
                // value into the 1-based label.
                int slotNumber = (byte)this.pArea + 1;
                sb.Append("Hex File " + slotNumber.ToString());
            }

            return sb.ToString();
        }
        #endregion

        #region DataFlashUseHexFileSlotString
        /// <summary>
        /// Same rule as the program slot, applied to the dArea field.
        /// </summary>
        public override string GetDataFlashUseHexFileSlotString()
        {
            StringBuilder sb = new StringBuilder();
            if (this.dArea == HexFileManagement.HexFileSaveSlotNo.None)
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
        #endregion

        /// <summary>
        /// Always "-", independent of uArea.
        /// </summary>
        public override string GetUserFlashUseHexFileSlotString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("-");

            return sb.ToString();
        }
        #endregion

        #region デバイスの情報の取得
        /// <summary>
        /// Delegates to the abstract size property; GetAddressList uses the same property to decide
        /// whether the program range is included.
        /// </summary>
        internal override uint GetPMemSize()
        {
            return this.ProgramMemorySize;
        }

        internal override uint GetDMemSize()
        {
            return this.DataMemorySize;
        }

        internal override uint GetUMemSize()
        {
            return this.UserMemorySize;
        }

        /// <summary>
        /// Returns the abstract Mode property rather than the parsed communicationMode field.
        /// </summary>
        internal override FlowType GetFlowType()
        {
            return this.Mode;
        }
        #endregion

        #region IsReadableDevice
        /// <summary>
        /// Only Mode1, Mode2 and Mode3 count as readable. Any other FlowType value returns false,
        /// including undefined values cast from the file.
        /// </summary>
        public override bool IsReadableDevice()
        {
            if (this.Mode == FlowType.Mode1 ||
                this.Mode == FlowType.Mode2 ||
                this.Mode == FlowType.Mode3)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region IsBlankDevice
        /// <summary>
        /// Fixed capabilities: blank check, checksum and verify are reported as supported; program,
        /// security and signature operations are reported as not supported.
        /// </summary>
        public override bool IsBlankDevice()
        {
            return true;
        }
        #endregion

        #region IsProgramDevice
        public override bool IsProgramDevice()
        {
            return false;
        }
        #endregion

        #region IsCheckSumDevice
        public override bool IsCheckSumDevice()
        {
            return true;
        }
        #endregion

        #region IsLog
        /// <summary>
        /// Logging is reported only when the standalone write count is positive and the standalone
        /// mode's numeric value is above zero; e.g. count 3 with sa 0 returns false.
        /// </summary>
        public override bool IsLog()
        {
            if (this.count > 0 && this.sa > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region IsVerifiableDevice
        public override bool IsVerifiableDevice()
        {
            return true; // Always supported
        }
        #endregion

        #region IsSecurableDevice
        public override bool IsSecurableDevice()
        {
            return false;
        }
        #endregion

        #region IsSignatureDevice
        public override bool IsSignatureDevice()
        {
            return false;
        }
        #endregion

        #region StandAloneMode
        /// <summary>
        /// Returns the abstract Standalone property, not the sa field that IsLog checks.
        /// </summary>
        public override StandAloneModeType GetStandAloneMode()
        {
            return this.Standalone;
        }
        #endregion

        #region AnalyzedData
        /// <summary>
        /// 必要な情報は引数から抽出しインスタンス生成時に配置する配列に格納する。
        /// </summary>
        /// <param name="settingData">設定ファイルデータ</param>
        public override void AnalyzedData(byte[] settingData)
        {
            // A null buffer leaves every field unchanged instead of throwing.
            if (settingData == null)
            {
                return;
            }

            // 設定ファイル情報の解析
            this.analyzeSettingFileInformation(settingData);

            // 通信モードの解析
            this.analyzeCommunicationMode(settingData);

            // グローバルパラメータの解析
            this.analyzeGrobalParameter(settingData);
            // SG連携型版MCUデバイス署名情報の解析
            this.analyzeSignature(settingData);
            // パラメータブロックテーブルの解析
            this.analyzeParameterBlockTable(settingData);

            // Only the exact value 1 sets the flag; 0, 2 or any other byte clears it. A buffer too
            // short to reach SC_MODE_INDEX throws IndexOutOfRangeException here directly, without
            // the wrapping the helpers apply.
            this.scMode = (1 == settingData[SC_MODE_INDEX]);

            // 追加コマンド
            byte[] ScData = new byte[32];
            // Copies bytes 15873 to 15904 into a new 32-byte array before passing it on;
            // ToByteArray writes the 32 bytes from GetScByte back into the same range. A buffer
            // shorter than 15905 bytes makes Array.Copy throw an ArgumentException here.
            System.Array.Copy(settingData, 15873, ScData, 0, ScData.Length);
            this.SetScByte(ScData);
        }
        #endregion

        #region AnalyzedData
        /// <summary>
        /// Empty body: calling it leaves the instance exactly as it was, and none of the
        /// set...FromParam helpers runs from here.
        /// </summary>
        public override void AnalyzedDataFromParam(PRMFile param, string settingName)
        {
        }
        #endregion

        #region GetAddressList

        /// <summary>
        /// 使用するメモリの開始アドレスと終了アドレスのリストを返す。
        /// </summary>
        /// <returns>使用するメモリの開始アドレスと終了アドレスのリスト</returns>
        /// <remarks>開始アドレスと終了アドレスのペアをアドレスの昇順で並び替えて返す。</remarks>
        public override uint[] GetAddressList()
        {
            // Collects (start, end) pairs only for areas with a nonzero size, so an area whose
            // size is 0 contributes nothing even if its addresses are set.
            List<KeyValuePair<uint, uint>> addressPairs = new List<KeyValuePair<uint, uint>>();

            // 各メモリのアドレスの組みを生成
            if (this.ProgramMemorySize > 0)
            {
                addressPairs.Add(new KeyValuePair<uint, uint>(this.ProgramStartAddress, this.ProgramEndAddress));
            }
            if (this.DataMemorySize > 0)
            {
                addressPairs.Add(new KeyValuePair<uint, uint>(this.DataStartAddress, this.DataEndAddress));
            }
            if (this.UserMemorySize > 0)
            {
                addressPairs.Add(new KeyValuePair<uint, uint>(this.UserStartAddress, this.UserEndAddress));
            }
            // Sorts by start address, then by end address. Example: program 0x0000–0x7FFF and user
            // 0x0000–0x0FFF give [0x0000, 0x0FFF, 0x0000, 0x7FFF]. List.Sort is not stable, but
            // the pairs it treats as equal are identical, so the output is still deterministic.
            addressPairs.Sort(addressPairCompare);

            // Flattens the sorted pairs into start, end, start, end, so the result has 0, 2, 4 or
            // 6 elements.
            List<uint> addressList = new List<uint>();
            foreach (KeyValuePair<uint, uint> addressPair in addressPairs)
            {
                addressList.Add(addressPair.Key);
                addressList.Add(addressPair.Value);
            }

            return addressList.ToArray();
        }

        /// <summary>
        /// 開始アドレスと終了アドレスのペアをアドレスの昇順に並び替えるための比較メソッド
        /// </summary>
        /// <param name="kvp1">開始アドレスの終了アドレスのペア１</param>
        /// <param name="kvp2">開始アドレスの終了アドレスのペア２</param>
        /// <returns>-1;kvp1をkvp2の前に並び替える。0;並び替え無し。1;kvp1をkvp2の後ろに並び替える。</returns>
        private static int addressPairCompare(KeyValuePair<uint, uint> kvp1, KeyValuePair<uint, uint> kvp2)
        {
            // Orders by Key (start address) and, for equal starts, by Value (end address). It
            // returns only -1, 0 or 1 and compares the uints directly, so no subtraction can
            // overflow.
            int ret;
            if (kvp1.Key == kvp2.Key)
            {
                if (kvp1.Value == kvp2.Value)
                {
                    ret = 0;
                }
                else if (kvp1.Value > kvp2.Value)
                {
                    ret = 1;
                }
                else
                {
                    ret = -1;
                }
            }
            else if (kvp1.Key > kvp2.Key)
            {
                ret = 1;
            }
            else
            {
                ret = -1;
            }

            return ret;
        }

        #endregion

        #region ToByteArray
        public override byte[] ToByteArray()
        {
            // A new array is zero-filled, so any byte not written below is saved as zero, such as
            // the ID flag at offset 86 or the markers at 229 to 236. This local shadows the
            // paramData field; inside this method the name refers to the output buffer.
            byte[] paramData = new byte[SETTINGFILE_BINARY_SIZE];

            #region 設定ファイル情報
            // Multibyte header values are written low byte first; e.g. a pNo of 0x12345678 lands
            // at offsets 6 to 9 as 78 56 34 12. This matches what BitConverter reads back on a
            // little-endian machine.
            paramData[INDEX_SFVer] = (byte)this.settingFileVersion; // 設定ファイルバージョン
            paramData[INDEX_SFVer + 1] = (byte)(this.settingFileVersion >> 8);
            // The CRC bytes written here are the stored value from the last parse. They are
            // overwritten near the end of the method once the new CRC is known.
            paramData[INDEX_SCRC] = (byte)this.sCrc; // 設定ファイルCRC
            paramData[INDEX_SCRC + 1] = (byte)(this.sCrc >> 8);
            paramData[INDEX_SCRC + 2] = (byte)(this.sCrc >> 16);
            paramData[INDEX_SCRC + 3] = (byte)(this.sCrc >> 24);
            paramData[INDEX_PNO] = (byte)this.pNo; // 適用可能なProgram番号
            paramData[INDEX_PNO + 1] = (byte)(this.pNo >> 8);
            paramData[INDEX_PNO + 2] = (byte)(this.pNo >> 16);
            paramData[INDEX_PNO + 3] = (byte)(this.pNo >> 24);
            paramData[INDEX_PVER] = (byte)this.pVer; // Programバージョン
            paramData[INDEX_PVER + 1] = (byte)(this.pVer >> 8);

            // Characters outside ASCII become '?' under the default ASCII encoding. Only as many
            // bytes as the encoded name are copied, and the rest of the field stays zero, which
            // the parser strips.
            byte[] pfNameData = Encoding.ASCII.GetBytes(this.pfName);
            System.Buffer.BlockCopy(pfNameData, 0, paramData, INDEX_PFNAME, pfNameData.Length); // Programファイル名

            // Encoding.GetEncoding throws if no Shift_JIS code page is available in the running
            // environment. The parser stops at the first zero byte within 32 bytes, so a name is
            // recovered fully only when it encodes to at most 32 bytes.
            Encoding encShiftJIS = Encoding.GetEncoding("Shift_JIS");
            pfNameData = encShiftJIS.GetBytes(this.sfName);
            System.Buffer.BlockCopy(pfNameData, 0, paramData, INDEX_SFNAME, pfNameData.Length); // 本設定ファイル名
            #endregion

            #region 通信モード
            // Mode is read through the abstract property, while the other communication bytes come
            // from private fields, so a derived Mode implementation decides what is saved at
            // offset 80.
            paramData[INDEX_MODE] = (byte)this.Mode; // 通信モード
            paramData[INDEX_VST] = (byte)this.vst; // VST信号サポート可能
            paramData[INDEX_PAREA] = (byte)this.pArea; // PROGRAM AREA
            paramData[INDEX_DAREA] = (byte)this.dArea; // DATA AREA
            paramData[INDEX_UAREA] = (byte)this.uArea; ; // UserBootArea
            paramData[INDEX_LOCKB] = (byte)this.lockB; // Lock Bit Proramming Method Support

            #endregion

            #region グローバルパラメータ
            // Writes the vdd field, not the Vdd property, which always reports OutputTarget.
            paramData[INDEX_VDD] = (byte)this.vdd; // 電源出力電圧
            paramData[INDEX_VSTF] = (byte)this.vstf; // モード1～3におけるVST信号の有無フラグ
            paramData[INDEX_COUNT] = this.count; // スタンダードアロンモードでの書き込み時回数
            paramData[INDEX_SA] = (byte)this.sa; // スタンドアロンモード
            // Example: 115200 is 0x0001C200 and is written as 00 C2 01 00 at offsets 100 to 103.
            paramData[INDEX_BPS] = (byte)this.bps; // 通信速度
            paramData[INDEX_BPS + 1] = (byte)(this.bps >> 8);
            paramData[INDEX_BPS + 2] = (byte)(this.bps >> 16);
            paramData[INDEX_BPS + 3] = (byte)(this.bps >> 24);
            paramData[INDEX_CLK] = (byte)this.clk; // クロック入力周波数
            paramData[INDEX_CLK + 1] = (byte)(this.clk >> 8);
            paramData[INDEX_MULNUM] = this.mulNum; // 逓倍設定数
            paramData[INDEX_MUL1] = this.mul1; // 1段目の逓倍値
            paramData[INDEX_MUL2] = this.mul2; // 2段目の逓倍値
            // Fills offsets 109–110; offset 111 (VddMin) is not written and stays zero.
            paramData[INDEX_WSIZE] = (byte)this.wSize; // フラッシュの書き込み単位
            paramData[INDEX_WSIZE + 1] = (byte)(this.wSize >> 8);
            // The four delay values come from the abstract properties, not from the resetTime
            // fields that the parser fills.
            paramData[INDEX_RTIME] = (byte)this.RTime; // 遅延時間１－１
            paramData[INDEX_RTIME + 1] = (byte)(this.RTime >> 8);
            paramData[INDEX_RTIME + 2] = (byte)(this.RTime >> 16);
            paramData[INDEX_RTIME + 3] = (byte)(this.RTime >> 24);
            paramData[INDEX_RTIMET] = (byte)this.RTimeT; // 遅延時間１－２
            paramData[INDEX_RTIMET + 1] = (byte)(this.RTimeT >> 8);
            paramData[INDEX_RTIMET + 2] = (byte)(this.RTimeT >> 16);
            paramData[INDEX_RTIMET + 3] = (byte)(this.RTimeT >> 24);
            paramData[INDEX_RDTIME] = (byte)this.RdTime; // Communication-Controlが発行してからモード確認への通信に与える待ち時間
            paramData[INDEX_RDTIME + 1] = (byte)(this.RdTime >> 8);
            paramData[INDEX_RDTIME + 2] = (byte)(this.RdTime >> 16);
            paramData[INDEX_RDTIME + 3] = (byte)(this.RdTime >> 24);
            paramData[INDEX_RDTIMET] = (byte)this.RdTimeT; // Communication-Controlが発行してからモード確認への通信に与える待ち時間
            paramData[INDEX_RDTIMET + 1] = (byte)(this.RdTimeT >> 8);
            paramData[INDEX_RDTIMET + 2] = (byte)(this.RdTimeT >> 16);
            paramData[INDEX_RDTIMET + 3] = (byte)(this.RdTimeT >> 24);
            // Copies the seven ID bytes to offsets 128 to 134.
            System.Array.Copy(this.id, 0, paramData, INDEX_ID, this.id.Length); // UserIDコード（1本目～7本目）

            // Reads the protected AllEraseId property, so the derived implementation supplies
            // these bytes. Seven bytes land at 144 to 150, leaving 151 and 152 (CO and IDR) as
            // zero.
            System.Array.Copy(this.AllEraseId, 0, paramData, INDEX_ALL_ERASE_ID, id.Length); // UserIDコード（1本目～7本目）

            #endregion

            #region Signature
            // Writes one ASCII byte per character starting at offset 160, so DeviceName must be
            // non-null. The parser reads the name back only up to the first zero within 32 bytes.
            System.Text.Encoding.ASCII.GetBytes(signature.DeviceName, 0, signature.DeviceName.Length, paramData, INDEX_DeviceName); // デバイス名

            // BitConverter.GetBytes uses the platform byte order, which agrees with the manual
            // low-byte-first writes above on little-endian machines. Each value occupies exactly 4
            // bytes.
            System.Array.Copy(System.BitConverter.GetBytes(signature.PMEMSIZE), 0, paramData, INDEX_PMEMSIZE, 4); // プログラム領域のサイズ(32比特)
            System.Array.Copy(System.BitConverter.GetBytes(signature.PSADD), 0, paramData, INDEX_PSADD, 4); // プログラム領域の開始アドレス(32比特)
            System.Array.Copy(System.BitConverter.GetBytes(signature.PEADD), 0, paramData, INDEX_PEADD, 4); // プログラム領域の終了アドレス(32比特)
            System.Array.Copy(System.BitConverter.GetBytes(signature.PSUM), 0, paramData, INDEX_PSUM, 4); // プログラムサム値(32比特)
            System.Array.Copy(System.BitConverter.GetBytes(signature.DMEMSIZE), 0, paramData, INDEX_DMEMSIZE, 4); // データ領域のサイズ(32比特)
            System.Array.Copy(System.BitConverter.GetBytes(signature.DSADD), 0, paramData, INDEX_DSADD, 4); // データ領域の開始アドレス(32比特)
            System.Array.Copy(System.BitConverter.GetBytes(signature.DEADD), 0, paramData, INDEX_DEADD, 4); // データ領域の終了アドレス(32比特)
            System.Array.Copy(System.BitConverter.GetBytes(signature.DSUM), 0, paramData, INDEX_DSUM, 4); // データサム値(32比特)
            System.Array.Copy(System.BitConverter.GetBytes(signature.IDADD), 0, paramData, INDEX_IDADD, 4); // IDコードアドレス(32比特)
            // The signature number is a single byte at offset 228.
            paramData[INDEX_SIGNO] = signature.SigNo; // ユーザ保存番号(8比特)

            System.Array.Copy(System.BitConverter.GetBytes(signature.UMEMSIZE), 0, paramData, INDEX_UMEMSIZE, 4); // ユーザー/ブートプログラム領域のサイズ（32比特）
            System.Array.Copy(System.BitConverter.GetBytes(signature.USADD), 0, paramData, INDEX_USADD, 4); // ユーザー/ブートプログラム領域の開始アドレス（32比特）
            System.Array.Copy(System.BitConverter.GetBytes(signature.UEADD), 0, paramData, INDEX_UEADD, 4); // ユーザー/ブートプログラム領域の終了アドレス（32比特）
            // DevCode fills offsets 252 to 255, the last four bytes before the parameter block
            // table at 256.
            System.Array.Copy(System.BitConverter.GetBytes(signature.DevCode), 0, paramData, INDEX_DEVCODE, 4); // デバイスコード（32比特）

            #endregion

            #region ParameterBlockTable
            // Twm is read from the local parameterBlockTwm array.
            uint[] twmArray = this.parameterBlockTwm;
            // One Sg2Time instance is passed to every call in both loops below.
            var sg2 = new Sg2Time();
            for (int i = 0; i < twmArray.Length; i++)
            {
                // Twm values are multiplied by 1000 before conversion. This is uint arithmetic in
                // the default unchecked context, so a value above 4,294,967 wraps around. Each
                // result is stored 4 bytes apart, e.g. entry 2 at 256 + 8 = 264.
                Sg2Time.GetSg2TimeValue(twmArray[i] * 1000u, sg2);
                System.Array.Copy(Sg2Time.ToByteArray(sg2), 0, paramData, INDEX_TWM + (i * 4), 4);
            }
            for (int i = 0; i < this.parameterBlockTwu.Length; i++)
            {
                // Twu values are passed as they are; entry i lands at 320 + 4 × i.
                Sg2Time.GetSg2TimeValue(this.parameterBlockTwu[i], sg2);
                System.Array.Copy(Sg2Time.ToByteArray(sg2), 0, paramData, INDEX_TWU + (i * 4), 4);
            }
            #endregion

            #region CRC
            // The CRC is computed after every field through the parameter block table is in place,
            // but before the mode flag and the 32 extra command bytes are written, so moving those
            // writes above this line would change the value. The result goes through the abstract
            // SCrc setter and is read back from its getter, so the saved bytes are whatever the
            // derived property returns.
            this.SCrc = CrcCalculation.CalculateFileCrc(paramData);
            paramData[INDEX_SCRC] = (byte)this.SCrc; // 設定ファイルCRC
            paramData[INDEX_SCRC + 1] = (byte)(this.SCrc >> 8);
            paramData[INDEX_SCRC + 2] = (byte)(this.SCrc >> 16);
            paramData[INDEX_SCRC + 3] = (byte)(this.SCrc >> 24);
            #endregion

            // Mirrors AnalyzedData: true becomes 1 and false becomes 0 at SC_MODE_INDEX.
            if (scMode)
            {
                paramData[SC_MODE_INDEX] = 1;
            }
            else
            {
                paramData[SC_MODE_INDEX] = 0;
            }

            // 追加コマンド
            System.Array.Copy(this.GetScByte(), 0, paramData, 15873, 32);

            // Returns the whole 16384-byte buffer, including every zero byte that no field covers.
            return paramData;
        }
        #endregion

        #region analyzeSettingFileInformation
        /// <summary>
        /// 設定ファイル情報の解析を行う。
        /// </summary>
        /// <param name="settingData">設定ファイル情報</param>
        /// <returns>解析後の情報を保持するコレクションクラス</returns>
        private void analyzeSettingFileInformation(byte[] settingData)
        {
            // Any exception whose exact type is not Exception or SystemException is rethrown as an
            // ArgumentException named "settingData", with the original as InnerException. Derived
            // types, such as ArgumentOutOfRangeException from a short buffer, are also wrapped,
            // because the check compares exact types. The same pattern repeats in every helper
            // below.
            try
            {
                // 設定ファイル情報を解析し、利用可能なデータの形に変換する
                #region 設定ファイル情報
                this.settingFileVersion = System.BitConverter.ToUInt16(settingData, INDEX_SFVer);
                // The stored CRC is kept as read; nothing here checks it against the buffer
                // contents.
                this.sCrc = System.BitConverter.ToUInt32(settingData, INDEX_SCRC);
                // BitConverter reads in the platform byte order; bytes 78 56 34 12 at offsets 6 to
                // 9 give 0x12345678 on a little-endian machine.
                this.pNo = System.BitConverter.ToUInt32(settingData, INDEX_PNO);
                this.pVer = System.BitConverter.ToUInt16(settingData, INDEX_PVER);
                // Decodes PRMFileRenesas.PFNAME_LENGTH bytes from offset 16 as ASCII, then deletes
                // every NUL character, so a name padded with zeros comes back without padding.
                // Bytes above 0x7F decode as '?'.
                this.pfName = System.Text.Encoding.ASCII.GetString(settingData, INDEX_PFNAME, PRMFileRenesas.PFNAME_LENGTH).Replace(EOF_OR_NULL, string.Empty); ;

                // シフトJISへ変換
                List<byte> @sbyte = new List<byte>();

                // Collects at most 32 bytes (offsets 48 to 79) and stops at the first zero. An
                // all-zero field yields an empty name, and a field with no zero keeps all 32
                // bytes.
                for (int i = 0; i < SFNAME_LENGTH; i++)
                {
                    if (settingData[INDEX_SFNAME + i] == 0)
                    {
                        break;
                    }
                    @sbyte.Add(settingData[INDEX_SFNAME + i]);
                }
                Encoding enc = Encoding.GetEncoding("Shift_JIS");
                // Decoding only the collected bytes keeps the zero padding out of the string.
                this.sfName = enc.GetString(@sbyte.ToArray());
                #endregion
            }
            catch (System.Exception e)
            {
                if (e.GetType() == typeof(System.Exception) ||
                    e.GetType() == typeof(System.SystemException))
                {
                    throw;
                }

                // The reported parameter name is "settingData" in every helper, even in those
                // whose own parameter has another name.
                throw new System.ArgumentException("Analytical failure", "settingData", e);
            }
        }
        #endregion

        #region analyzeCommunicationMode
        /// <summary>
        /// 通信モードの解析を行う。
        /// </summary>
        /// <param name="paramData">通信モード解析元データ</param>
        /// <returns>解析後の情報を保持するコレクションクラス</returns>
        private void analyzeCommunicationMode(byte[] paramData)
        {
            // Each byte is cast straight to its enum type; C# does not check that the value is a
            // defined member, so unknown codes are stored as they are.
            try
            {
                // 設定ファイル情報を解析し、利用可能なデータの形に変換する
                #region 設定ファイル情報
                this.communicationMode = (FlowType)paramData[INDEX_MODE];
                this.vst = (FunctionSupportState)paramData[INDEX_VST];
                this.pArea = (HexFileManagement.HexFileSaveSlotNo)paramData[INDEX_PAREA];
                this.dArea = (HexFileManagement.HexFileSaveSlotNo)paramData[INDEX_DAREA];
                this.uArea = (HexFileManagement.HexFileSaveSlotNo)paramData[INDEX_UAREA];
                this.lockB = (FunctionSupportState)paramData[INDEX_LOCKB];
                #endregion
            }
            catch (System.Exception e)
            {
                if (e.GetType() == typeof(System.Exception) ||
                    e.GetType() == typeof(System.SystemException))
                {
                    throw;
                }

                throw new System.ArgumentException("Analytical failure", "settingData", e);
            }
        }
        #endregion

        #region analyzeGrobalParameter
        /// <summary>
        /// グローバルパラメータの解析を行う
        /// </summary>
        /// <param name="paramData">設定ファイル情報</param>
        /// <returns>解析後の情報を保持するコレクションクラス</returns>
        private void analyzeGrobalParameter(byte[] paramData)
        {
            // Flags are read as single bytes and wider fields through BitConverter; the two ID
            // copies read exactly 7 bytes each, from 128 and from 144.
            try
            {
                // 設定ファイル情報を解析し、利用可能なデータの形に変換する
                #region グローバルパラメータ
                this.vdd = (VolTageType)paramData[INDEX_VDD];
                this.vstf = (FunctionSupportState)paramData[INDEX_VSTF];
                this.count = paramData[INDEX_COUNT];
                this.sa = (StandAloneModeType)paramData[INDEX_SA];
                this.bps = System.BitConverter.ToUInt32(paramData, INDEX_BPS);
                this.clk = System.BitConverter.ToUInt16(paramData, INDEX_CLK);
                this.mulNum = paramData[INDEX_MULNUM];
                this.mul1 = paramData[INDEX_MUL1];
                this.mul2 = paramData[INDEX_MUL2];
                this.wSize = System.BitConverter.ToUInt16(paramData, INDEX_WSIZE);
                this.resetTime = System.BitConverter.ToUInt32(paramData, INDEX_RTIME);
                this.resetTimeT = System.BitConverter.ToUInt32(paramData, INDEX_RTIMET);
                this.resetDelayTime = System.BitConverter.ToUInt32(paramData, INDEX_RDTIME);
                this.resetDelayTimeT = System.BitConverter.ToUInt32(paramData, INDEX_RDTIMET);
                // Copies into the arrays allocated in the constructor, so their lengths (7 each)
                // decide how many bytes are taken.
                System.Array.Copy(paramData, INDEX_ID, this.id, 0, this.id.Length);
                System.Array.Copy(paramData, INDEX_ALL_ERASE_ID, this.allEraseId, 0, this.allEraseId.Length);
                #endregion
            }
            catch (System.Exception e)
            {
                if (e.GetType() == typeof(System.Exception) ||
                    e.GetType() == typeof(System.SystemException))
                {
                    throw;
                }

                throw new System.ArgumentException("Analytical failure", "settingData", e);
            }
        }
        #endregion

        #region analyzeSignature
        /// <summary>
        /// SG連携型版のMCUデバイスの署名情報を解析する。
        /// </summary>
        /// <param name="byteData">設定ファイル格納位置</param>
        /// <returns>解析後の情報を保持するコレクションクラス</returns>
        private void analyzeSignature(byte[] byteData)
        {
            try
            {
                // Copies the 32-byte name field so its terminator can be found.
                byte[] deviceName = new byte[SIGNATURE_PARAMETER_SIG_SIZE];
                System.Buffer.BlockCopy(byteData, INDEX_SIGNATURE_BASE, deviceName, 0, deviceName.Length);
                // FindIndex returns -1 when none of the 32 bytes is zero.
                int indexOfNull = System.Array.FindIndex<byte>(deviceName, 0, (n) => n == 0);
                // A name is kept only when a zero appears after at least one byte. For example,
                // "ABC" followed by 0 gives index 3 and the name "ABC", while a leading zero, or
                // no zero within 32 bytes, gives an empty string.
                if (indexOfNull > 0 && indexOfNull < SIGNATURE_PARAMETER_SIG_SIZE)
                {
                    this.signature.DeviceName = System.Text.Encoding.ASCII.GetString(byteData, INDEX_DeviceName, indexOfNull); // デバイス名
                }
                else
                {
                    this.signature.DeviceName = string.Empty; // デバイス名
                }
                // Each signature value is a 4-byte BitConverter read; SigNo at 228 is the only
                // single byte.
                this.signature.PMEMSIZE = System.BitConverter.ToUInt32(byteData, INDEX_PMEMSIZE); // プログラム領域のサイズ(32比特)
                this.signature.PSADD = System.BitConverter.ToUInt32(byteData, INDEX_PSADD); // プログラム領域の開始アドレス(32比特)
                this.signature.PEADD = System.BitConverter.ToUInt32(byteData, INDEX_PEADD); // プログラム領域の終了アドレス(32比特)
                this.signature.PSUM = System.BitConverter.ToUInt32(byteData, INDEX_PSUM); // プログラムサム値(32比特)
                this.signature.DMEMSIZE = System.BitConverter.ToUInt32(byteData, INDEX_DMEMSIZE); // データ領域のサイズ(32比特)
                this.signature.DSADD = System.BitConverter.ToUInt32(byteData, INDEX_DSADD); // データ領域の開始アドレス(32比特)
                this.signature.DEADD = System.BitConverter.ToUInt32(byteData, INDEX_DEADD); // データ領域の終了アドレス(32比特)
                this.signature.DSUM = System.BitConverter.ToUInt32(byteData, INDEX_DSUM); // データサム値(32比特)
                this.signature.IDADD = System.BitConverter.ToUInt32(byteData, INDEX_IDADD); // IDコードアドレス(32比特)
                this.signature.SigNo = byteData[INDEX_SIGNO]; // ユーザ保存番号(8比特)
                this.signature.UMEMSIZE = System.BitConverter.ToUInt32(byteData, INDEX_UMEMSIZE); // ユーザー/ブートプログラム領域のサイズ（32比特）
                this.signature.USADD = System.BitConverter.ToUInt32(byteData, INDEX_USADD); // ユーザー/ブートプログラム領域の開始アドレス（32比特）
                this.signature.UEADD = System.BitConverter.ToUInt32(byteData, INDEX_UEADD); // ユーザー/ブートプログラム領域の終了アドレス（32比特）
                this.signature.DevCode = System.BitConverter.ToUInt32(byteData, INDEX_DEVCODE); // デバイスコード（32比特）
            }
            catch (System.Exception e)
            {
                if (e.GetType() == typeof(System.Exception) ||
                    e.GetType() == typeof(System.SystemException))
                {
                    throw;
                }

                throw new System.ArgumentException("Analytical failure", "settingData", e);
            }
        }
        #endregion

        #region analyzeParameterBlockTable
        /// <summary>
        /// パラメータブロックテーブルの解析を行う
        /// </summary>
        /// <param name="paramData">設定ファイル情報</param>
        /// <returns>解析後の情報を保持するコレクションクラス</returns>
        private void analyzeParameterBlockTable(byte[] paramData)
        {
            try
            {
                System.Array.Copy(paramData, INDEX_PARAMETERBLOCKTABLE_BASE + INDEX_TWM, this.parameterBlockTwm, 0, PARAMETERBLOCK_TWM_COUNT);
                // This copies into parameterBlockTwu with the Twu count.
                System.Array.Copy(paramData, INDEX_PARAMETERBLOCKTABLE_BASE + INDEX_TWU, this.parameterBlockTwu, 0, PARAMETERBLOCK_TWU_COUNT);
            }
            catch (System.Exception e)
            {
                if (e.GetType() == typeof(System.Exception) ||
                    e.GetType() == typeof(System.SystemException))
                {
                    throw;
                }

                throw new System.ArgumentException("Analytical failure", "settingData", e);
            }
        }
        #endregion

        #region setSettingFileInformationFromParam
        /// <summary>
        /// パラメータファイルから設定ファイル情報の設定を行う。
        /// </summary>
        /// <param name="paramData">設定ファイル情報</param>
        /// <returns>解析後の情報を保持するコレクションクラス</returns>
        private void setSettingFileInformationFromParam(string settingName)
        {
            // sCrc is reset to zero here; ToByteArray computes a new CRC when the file is written.
            try
            {
                // 設定ファイルバージョン
                this.settingFileVersion = SFVer;

                // 設定ファイルCRC
                this.sCrc = 0U;

                // 適用可能なProgram番号
                this.pNo = this.paramData.PNo;

                // Programバージョン
                this.pVer = this.paramData.PVer;

                // Programファイル名
                this.pfName = this.paramData.PFName;

                // 本設定ファイル名
                this.sfName = settingName;
            }
            catch (System.Exception e)
            {
                if (e.GetType() == typeof(System.Exception) ||
                    e.GetType() == typeof(System.SystemException))
                {
                    throw;
                }

                throw new System.ArgumentException("Analytical failure", "settingData", e);
            }
        }
        #endregion

        #region setCommunicationModeFromParam
        /// <summary>
        /// パラメータファイルから通信モードを設定する。
        /// </summary>
        /// <param name="paramData">設定ファイル情報</param>
        /// <returns>解析後の情報を保持するコレクションクラス</returns>
        private void setCommunicationModeFromParam()
        {
            // The program slot is always Slot1. The data and user slots are Slot1 only when
            // DataMemorySize or UserMemorySize is above zero, otherwise None. Since those sizes
            // come from abstract properties, they must already reflect the target device when this
            // runs.
            try
            {
                // 通信モード種別
                this.communicationMode = (FlowType)this.paramData.ComDef;

                // VST信号サポート可能
                this.vst = this.paramData.VST;

                // 書込むProgramエリア
                this.pArea = HexFileManagement.HexFileSaveSlotNo.Slot1;
                // データ領域がある場合はスロット1
                // なければ、None
                if (this.DataMemorySize > 0U)
                {
                    this.dArea = HexFileManagement.HexFileSaveSlotNo.Slot1;
                }
                else
                {
                    this.dArea = HexFileManagement.HexFileSaveSlotNo.None;
                }
                if (this.UserMemorySize > 0U)
                {
                    this.uArea = HexFileManagement.HexFileSaveSlotNo.Slot1;
                }
                else
                {
                    this.uArea = HexFileManagement.HexFileSaveSlotNo.None;
                }

                // ロックビット利用可能
                this.lockB = this.paramData.LockB;
            }
            catch (System.Exception e)
            {
                if (e.GetType() == typeof(System.Exception) ||
                    e.GetType() == typeof(System.SystemException))
                {
                    throw;
                }

                throw new System.ArgumentException("Analytical failure", "settingData", e);
            }
        }
        #endregion

        #region setGrobalParameterFromParam
        /// <summary>
        /// パラメータファイルからグローバルパラメータを設定する。
        /// </summary>
        /// <param name="paramData">設定ファイル情報</param>
        /// <returns>解析後の情報を保持するコレクションクラス</returns>
        private void setGrobalParameterFromParam()
        {
            // vdd is taken straight from VddDef by a cast, so the number stored in the parameter
            // file becomes the enum value.
            try
            {
                // 電源出力電圧
                this.vdd = (VolTageType)this.paramData.VddDef;

                // モード1～3におけるVST信号の有無フラグ
                if (this.paramData.VST == FunctionSupportState.Support)
                {
                    // vstf is Support only when the parameter file supports VST and VddDef equals
                    // 80; e.g. VST supported with VddDef 50 gives NotSupport.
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

                // スタンダードアロンモードでの書き込み時回数
                this.count = 0;

                // スタンドアロンモード
                this.sa = StandAloneModeType.EPV;

                // 通信速度
                this.bps = this.paramData.BpsDef;

                // クロック入力周波数
                this.clk = this.paramData.ClkDef;

                // 逓倍設定数
                this.mulNum = this.paramData.MulNum;

                // 1段目の逓倍値
                this.mul1 = this.paramData.Mul1Def;

                // 2段目の逓倍値
                this.mul2 = this.paramData.Mul2Def;

                // フラッシュの書き込み単位
                this.wSize = this.paramData.WSize;

                // 遅延時間１－１、遅延時間１－２
                // Communication-Controlが発行してからモード確認への通信に与える待ち時間
                // Communication-Controlが発行してからモード確認への通信に与える待ち時間
                this.resetTime=0;
                // All four delay values are reset to zero rather than taken from the parameter
                // file.
                this.resetTimeT=0;
                this.resetDelayTime=0;
                this.resetDelayTimeT=0;

                // UserIDコード（1本目～7本目）

                for (int i = 0; i < this.id.Length; i++)
                {
                    // Every user ID byte is set to 0xFF, so the seven-byte array becomes FF FF FF
                    // FF FF FF FF.
                    this.id[i] = 0xFF;
                }
                // Copies seven bytes from the parameter file's all-erase ID. A shorter source
                // array makes Array.Copy throw, and the catch block wraps the exception.
                System.Array.Copy(this.paramData.AllEraseId, 0, this.allEraseId, 0, this.allEraseId.Length);
            }
            catch (System.Exception e)
            {
                if (e.GetType() == typeof(System.Exception) ||
                    e.GetType() == typeof(System.SystemException))
                {
                    throw;
                }

                throw new System.ArgumentException("Analytical failure", "settingData", e);
            }
        }
        #endregion

        #region setSignatureFromParam
        /// <summary>
        /// パラメータファイルから署名情報を設定する。
        /// </summary>
        /// <param name="paramData">設定ファイル情報</param>
        /// <returns>解析後の情報を保持するコレクションクラス</returns>
        private void setSignatureFromParam()
        {
            // Takes the first signature entry from the parameter data. An empty collection throws,
            // and the exception is wrapped as an ArgumentException.
            try
            {
                // デバイス名
                this.signature = this.paramData.Signature[0];
            }
            catch (System.Exception e)
            {
                if (e.GetType() == typeof(System.Exception) ||
                    e.GetType() == typeof(System.SystemException))
                {
                    throw;
                }

                throw new System.ArgumentException("Analytical failure", "settingData", e);
            }
        }
        #endregion

        #region setParameterBlockTableFromParam
        /// <summary>
        /// パラメータファイルからパラメータブロックテーブルを設定する。
        /// </summary>
        /// <param name="paramData">設定ファイル情報</param>
        /// <returns>解析後の情報を保持するコレクションクラス</returns>
        private void setParameterBlockTableFromParam()
        {
            try
            {
                // Copies exactly 6 Twm values and 3 Twu values. Source arrays shorter than that
                // make Array.Copy throw, and the exception is wrapped.
                System.Array.Copy(this.paramData.ParameterBlockTwm, 0, this.parameterBlockTwm, 0, PARAMETERBLOCK_TWM_COUNT);
                System.Array.Copy(this.paramData.ParameterBlockTwu, 0, this.parameterBlockTwu, 0, PARAMETERBLOCK_TWU_COUNT);
            }
            catch (System.Exception e)
            {
                if (e.GetType() == typeof(System.Exception) ||
                    e.GetType() == typeof(System.SystemException))
                {
                    throw;
                }

                throw new System.ArgumentException("Analytical failure", "settingData", e);
            }

        }
        #endregion



        /// <summary>
        /// Abstract; derived classes decide whether lock-bit programming applies.
        /// </summary>
        public abstract bool IsLockBitDevice();
        /// <summary>
        /// Abstract accessor for the signature; the signature field itself is private to this
        /// class.
        /// </summary>
        public abstract SignatureRenesas GetSigneture();
        #endregion


    }
}
