/*
 * Fixes the byte layout of a 0x4000-byte setting file, which SETFile.IsConfirmVersion checks by
 * its first two bytes. Offset constants give where each field sits, protected fields hold the
 * parsed values, and abstract properties expose them. SETFile's parse and serialize members stay
 * abstract here, so a concrete subclass uses these offsets to fill the fields and write them back.
 * The class itself adds only a GetFlowType taken from the subclass's Flow property, accessors for
 * the setting-file version and table sizes, and a comparer that sorts (start, end) address pairs.
 */
using System.Collections.Generic;
using GarriNix.StickGangWriter.HexFileManagement;

namespace GarriNix.StickGangWriter.Setup
{
    /// <summary>
    /// Abstract: AnalyzedData, AnalyzedDataFromParam, ToByteArray, GetAddressList and the
    /// device-capability queries inherited from SETFile are not implemented here, so only a
    /// subclass can be created. This class adds the layout constants, the storage and GetFlowType.
    /// </summary>
    internal abstract class SETFileNecelNewFlow : SETFile
    {
        #region 設定ファイルの構造関係
        /* 設定メモリ構造
         * 設定ファイルメモリサイズ 0x4000
         * 
         *  ＜設定ファイル構造＞
         *  1 byte     設定ファイルバージョン
         *  1 byte     設定ファイルバージョンの書式
         * 
         *  ＜モジュール情報＞
         *  4 byte     スケルトンCRC値
         *  4 byte     品番
         *  6 byte     バージョン
         * 32 byte     プロジェクトファイル名
         * 32 byte     設定ファイル名
         *
         *  ＜フロー共通＞
         *  1 byte     フロー
         *  1 byte     R種別
         *  1 byte     Si種別
         *  1 byte     B種別
         *  1 byte     E種別
         *  1 byte     validate切り替え
         *  1 byte     Read種別
         *
         *  1 byte     マルチ制御
         *  1 byte     Vdd
         *  1 byte     クロック制御
         *  1 byte     コマンド切り替えオプション
         *  1 byte     独自動作オプション
         *  3 byte     RT命令実行によるデバイスの状態を取得するポーリング回数のデフォルト値
         *  1 byte     スタンドアロンモード
         *  1 byte     書き込み動作で使用するアドレスとサイズのタイプ
         *  1 byte     Adressの指定モード
         *  1 byte     Vddの最低値
         *  4 byte     サンプリングクロック周波数値［Hz］
         *  4 byte     通信速度［bps］
         *  4 byte     初期化後のタイムアウト時間(W,Bページ有効化・プロテクト解除・F有効化)の設定値
         *  4 byte     初期化後のタイムアウト時間(WT,BT,FT)の設定値
         *  4 byte     初期化後の待機時間設定値
         *  4 byte     初期化後の待機時間(WT,BT,FT)の設定値
         *  2 byte     照合時間帯(Start)
         *  2 byte     照合時間帯(End)
         * 
         *  ＜通信モード＞
         *  1 byte     ブート用のFLMD種別選択
         *  1 byte     ブート用の通信モード
         *  1 byte     ブート用の通信モード番号
         *  1 byte     ブート用のカスタムフラグ
         * 
         *  ＜署名＞
         * 30 byte     署名書式文字列
         *  4 byte     プログラムメモリ領域容量
         *  2 byte     プログラムメモリ開始ブロック番号
         *  2 byte     プログラムメモリ終了ブロック番号
         *  1 byte     動作対象 
         *  1 byte     署名情報出力タイプ指定
         * 
         *  ＜署名の指定＞
         *  1 byte     アドレス種別
         *  1 byte     セーブNo(SaveNo)
         *  4 byte     先頭アドレス
         *  4 byte     終端アドレス
         *  2 byte     ブロック数
         *  2 byte      メモリブロックテーブルのオフセット先
         * 
         *  ＜デバイス個体情報＞
         * 16 byte     デバイスファームウェアバージョン
         * 
         *  ＜データメモリ領域設定＞
         *  4 byte     データメモリ領域容量
         *  2 byte     データメモリ開始ブロック番号
         *  2 byte     データメモリ終了ブロック番号
         *  4 byte     データメモリ開始アドレス
         *  2 byte     データメモリ書き込み必要ブロック数
         *  2 byte     メモリブロック情報テーブルのオフセット先
         *
         *  ＜プログラムメモリ領域メモリブロック情報＞
         *  4096byte   数値単位
         * 
         *  400 byte   パラメータブロック情報テーブル
         *
         *  Kテーブル
         * 
         *  ＜プログラムメモリ領域情報＞
         *  プログラム / データメモリ(HEX1 側)の領域の書き込み正常終了判別用データ
         *  データメモリ(Hex2 側)の領域の書き込み正常終了判別用データ
         *  オプションバイト
         *  オプションバイトフラグ
         * 
         *  OCD関連ID
         *
         *  ＜データメモリブロック領域＞
         * */
        #endregion
        // プロパティレベルで扱う定数のみ
        protected readonly int INDEX_TYPESE = SETFileNecelNewFlow.INDEX_FLOW_BASE + 5;

        // 周波数の開始位置
        protected readonly int INDEX_CLKX1 = SETFileNecelNewFlow.INDEX_GLOBAL_BASE + 16;


        /// <summary>
        /// Held as a ushort, but the layout stores the version and its format as separate single
        /// bytes at offsets 0 and 1, which is how SETFile.IsConfirmVersion receives them.
        /// </summary>
        protected ushort settingFileVersion;
        /// <summary>
        /// 4 bytes at INDEX_SCRC (offsets 2..5).
        /// </summary>
        protected uint sCrc;
        protected uint pNo;
        protected ushort pVer;
        /// <summary>
        /// The project-file name and setting-file name each take a 32-byte UTF-8 slot, at 16..47
        /// and 48..79.
        /// </summary>
        protected string pfName;
        protected string sfName;
        protected FlowType flow;
        protected RType typeR;
        protected SiType typeSi;
        protected BType typeB;
        protected EType typeE;
        protected SeType typeSe;
        protected RdType typeRd;
        protected byte multi;
        protected VolTageType vdd;
        protected CommandOptionsType cmdOpt;
        protected SecurityFlagSettingNecelNewFlow sf;
        /// <summary>
        /// Holds RS_PARAMETER_COUNT (3) bytes, matching the 3-byte slot at INDEX_RS (offsets
        /// 101..103).
        /// </summary>
        protected byte[] rs;
        protected byte count;
        protected StandAloneModeType sa;
        protected byte bootBlockCluster;
        protected ShowAddressType bcType;
        protected byte vddMin;
        /// <summary>
        /// Read from INDEX_CLKX1 (96 + 16 = 112), an instance constant declared above the static
        /// ones.
        /// </summary>
        protected uint clkx1;
        protected uint sck;
        protected uint bps;
        protected uint resetTime;
        protected uint resetTimeT;
        protected uint resetDelayTime;
        protected uint resetDelayTimeT;
        protected ushort fsStart;
        protected ushort fsEnd;
        protected byte flmdp;
        protected CmodType communicationMode;
        protected byte cmmNo;
        protected CustomFlagType customFlag;
        /// <summary>
        /// The signature format string takes SIGNATURE_PARAMETER_SIG_SIZE (30) bytes at offsets
        /// 160..189. The next field starts at 192, leaving 2 unused bytes.
        /// </summary>
        protected byte[] signature;
        protected uint progMemorySize;
        protected ushort progStartBlock;
        protected ushort progEndBlock;
        protected OperationAreaType programMode;
        protected byte sigNo;
        protected ShowAddressType bType;
        protected byte saveNo;
        protected uint startBlockAddress;
        protected uint endBlockAddress;
        protected ushort progBlock;
        protected ushort progMemoryBlockTableOffset;
        /// <summary>
        /// The four firmware-version words are split from the 16-byte device block at offsets 224,
        /// 228, 232 and 236.
        /// </summary>
        protected uint deviceFirmWareVersion1;
        protected uint deviceFirmWareVersion2;
        protected uint deviceFirmWareVersion3;
        protected uint deviceFirmWareVersion4;
        protected uint dataMemorySize;          // 第１拡張フラッシュメモリ
        protected ushort dataStartBlock;
        protected ushort dataEndBlock;
        protected uint dataStartAddress;
        protected ushort dataBlock;
        protected ushort dataMemoryBlockTableOffset;
        /// <summary>
        /// The program memory block table has MEMORYBLOCK_COUNT (1024) uint entries. At 4 bytes
        /// each that is 4096 bytes from offset 288, ending exactly at the parameter block table at
        /// 4384.
        /// </summary>
        protected uint[] progMemoryBlock;
        /// <summary>
        /// Holds PARAMETERBLOCKTABLE_PARAMETER_COUNT (100) uints, which is 400 bytes from 4384 to
        /// 4784, where the K table begins.
        /// </summary>
        protected uint[] parameterBlock;
        /// <summary>
        /// Holds KTABLE_PARAMETER_COUNT (130) bytes from 4784, ending at 4913, before the HEX1 byte
        /// at 4928.
        /// </summary>
        protected byte[] kTable;
        /// <summary>
        /// The program slot uses the HexFileSaveSlotNoNECEL type, while the data slot uses the
        /// general HexFileSaveSlotNo. Conversions between the two must go through their own values.
        /// </summary>
        protected HexFileSaveSlotNoNECEL hexFileProgSlotType;
        protected HexFileSaveSlotNo hexFileDataSlotType;
        // 以下 現行版特有の情報
        protected uint[] optionByteData;
        protected byte[] optionByteFlg;
        /// <summary>
        /// Holds OCDID_LENGTH (12) bytes from 4992 to 5003. That stays below the data memory block
        /// table at 5008.
        /// </summary>
        protected byte[] ocdId;
        protected uint[] dataMemoryBlock;

        #region 設定ファイルの構造のパラメータ

        // 1 byte             設定ファイルバージョン BIN
        protected static readonly int INDEX_SFVer = 0;
        // 1 byte             設定ファイルバージョンの書式 BIN

        // 4 byte             スケルトン CRC値        BIN
        protected static readonly int INDEX_SCRC = 2;
        // 4 byte             品番                    HEX
        protected static readonly int INDEX_PNO = 6;
        // 6 byte             プロジェクトファイルver UTF8
        protected static readonly int INDEX_PVER = 10;
        // 32 byte            プロジェクトファイル名 UTF8
        protected static readonly int INDEX_PFNAME = 16;
        // 32 byte            設定ファイル名          UTF8
        protected static readonly int INDEX_SFNAME = 48;
        /// <summary>
        /// These lengths chain the header together: 16 + 32 = 48 is the setting-file name offset,
        /// and 48 + 32 = 80 is INDEX_FLOW_BASE. Changing either length moves every later field.
        /// </summary>
        protected static readonly int SFNAME_LENGTH = 32;
        protected static readonly int PFNAME_LENGTH = 32;




        // 共通
        // 1 byte     フローごとに違うかもしれない部分の開始位置 BIN
        protected static readonly int INDEX_FLOW_BASE = 80;

        /// <summary>
        /// The flow-common bytes sit at 80..84. INDEX_TYPESE (instance, 85) and INDEX_TYPERD (86)
        /// follow, then bytes 87..95 stay unused until INDEX_GLOBAL_BASE.
        /// </summary>
        protected static readonly int INDEX_FLOW = INDEX_FLOW_BASE + 0;
        protected static readonly int INDEX_TYPER = INDEX_FLOW_BASE + 1;
        protected static readonly int INDEX_TYPESI = INDEX_FLOW_BASE + 2;
        protected static readonly int INDEX_TYPEB = INDEX_FLOW_BASE + 3;
        protected static readonly int INDEX_TYPEE = INDEX_FLOW_BASE + 4;
        // 1 byte     Read種別
        protected static readonly int INDEX_TYPERD = INDEX_FLOW_BASE + 6;






        /// <summary>
        /// Global fields use offsets 96..108 as single bytes, then 4-byte values from 112.
        /// </summary>
        protected static readonly int INDEX_GLOBAL_BASE = 96;
        // 1 byte     マルチ制御
        protected static readonly int INDEX_MULTI = INDEX_GLOBAL_BASE + 0;
        // 1 byte     Vdd
        protected static readonly int INDEX_VDD = INDEX_GLOBAL_BASE + 1;
        // 1 byte     クロック制御
        protected static readonly int INDEX_CLKMOD = INDEX_GLOBAL_BASE + 2;
        // 1 byte     コマンド切り替えオプション
        protected static readonly int INDEX_CO = INDEX_GLOBAL_BASE + 3;
        // 1 byte     独自動作オプション
        protected static readonly int INDEX_SF = INDEX_GLOBAL_BASE + 4;
        /// <summary>
        /// Must match the 3-byte RS slot. INDEX_COUNT at 104 sits right after 101 + 3.
        /// </summary>
        protected static readonly int RS_PARAMETER_COUNT = 3;
        // 3 byte     RT命令実行によるデバイスの状態を取得するポーリング回数のデフォルト値
        protected static readonly int INDEX_RS = INDEX_GLOBAL_BASE + 5;
        /// <summary>
        /// Count sits at 104, between the RS bytes and the stand-alone mode byte at 105.
        /// </summary>
        protected static readonly int INDEX_COUNT = INDEX_GLOBAL_BASE + 8;
        // 1 byte     スタンドアロンモード
        protected static readonly int INDEX_SA = INDEX_GLOBAL_BASE + 9;
        // 1 byte     書き込み動作で使用するアドレスとサイズのタイプ
        protected static readonly int INDEX_BC = INDEX_GLOBAL_BASE + 10;
        // 1 byte     Adressの指定モード
        protected static readonly int INDEX_SHOW_ADDRESS = INDEX_GLOBAL_BASE + 11;
        // 1 byte     Vddの最低値
        protected static readonly int INDEX_VDDMIN = INDEX_GLOBAL_BASE + 12;


        /// <summary>
        /// Each offset here is the listed position plus 4, because the 4-byte clock value at
        /// INDEX_CLKX1 (112) comes first. That places sck at 116, bps at 120, the four timings at
        /// 124..139, and FsStart and FsEnd as 2-byte values at 140 and 142, ending at 144.
        /// </summary>
        protected static readonly int INDEX_SCK = INDEX_GLOBAL_BASE + 16 + 4;
        // 4 byte     通信速度［bps］
        protected static readonly int INDEX_BPS = INDEX_GLOBAL_BASE + 20 + 4;
        // 4 byte     初期化後のタイムアウト時間(W,Bページ有効化・プロテクト解除・F有効化)の設定値
        protected static readonly int INDEX_RTIME = INDEX_GLOBAL_BASE + 24 + 4;
        // 4 byte     初期化後のタイムアウト時間(WT,BT,FT)の設定値
        protected static readonly int INDEX_RTIMET = INDEX_GLOBAL_BASE + 28 + 4;
        // 4 byte     初期化後の待機時間設定値
        protected static readonly int INDEX_RDTIME = INDEX_GLOBAL_BASE + 32 + 4;
        // 4 byte     初期化後の待機時間(WT,BT,FT)の設定値
        protected static readonly int INDEX_RDTIMET = INDEX_GLOBAL_BASE + 36 + 4;
        // 2 byte     照合時間帯(Start)
        protected static readonly int INDEX_FSSTART = INDEX_GLOBAL_BASE + 40 + 4;
        // 2 byte     照合時間帯(End)
        protected static readonly int INDEX_FSEND = INDEX_GLOBAL_BASE + 42 + 4;

        /// <summary>
        /// The communication-mode bytes use 144..147. Offsets 148..159 are unused up to the
        /// signature block.
        /// </summary>
        protected static readonly int INDEX_COMMUNICATIONMODE_BASE = 144;
        // ＜通信モード＞
        // 1 byte     ブート用のFLMD種別選択
        protected static readonly int INDEX_FLMDP = INDEX_COMMUNICATIONMODE_BASE + 0;
        // 1 byte     ブート用の通信モード
        protected static readonly int INDEX_CMOD = INDEX_COMMUNICATIONMODE_BASE + 1;
        // 1 byte     ブート用の通信モード番号
        protected static readonly int INDEX_CMMNO = INDEX_COMMUNICATIONMODE_BASE + 2;
        // 1 byte     ブート用のカスタムフラグ
        protected static readonly int INDEX_CFLG = INDEX_COMMUNICATIONMODE_BASE + 3;

        /// <summary>
        /// Offsets in this block are 160 plus 32 for the signature string, plus the field's
        /// position. For example, PMEMSIZE is at 192, SIGNO at 201, SBADD at 208, MEMBO at 218 and
        /// DMEMSIZE at 240. INDEX_PMEMORYBLOCKTABLE_PARAMETER is at 160 + 128 = 288.
        /// </summary>
        protected static readonly int INDEX_SIGNATURE_BASE = 160;
        // 30 byte    署名書式文字列
        protected static readonly int INDEX_SIGNATURE = INDEX_SIGNATURE_BASE + 0;
        // 4 byte     プログラムメモリ領域容量
        protected static readonly int INDEX_PMEMSIZE = INDEX_SIGNATURE_BASE + 32;
        // 2 byte     プログラムメモリ開始ブロック番号
        protected static readonly int INDEX_PSBLOCK = INDEX_SIGNATURE_BASE + 32 + 4;
        // 2 byte     プログラムメモリ終了ブロック番号
        protected static readonly int INDEX_PEBLOCK = INDEX_SIGNATURE_BASE + 32 + 6;
        // 1 byte     動作対象[MOD]
        protected static readonly int INDEX_MOD = INDEX_SIGNATURE_BASE + 32 + 8;
        // 1 byte     署名情報出力タイプ指定
        protected static readonly int INDEX_SIGNO = INDEX_SIGNATURE_BASE + 32 + 9;
        // ＜署名の指定＞
        // 1 byte     アドレス種別
        protected static readonly int INDEX_BLOCKADDRESS = INDEX_SIGNATURE_BASE + 32 + 10;
        // 1 byte     セーブNo(SaveNo)
        protected static readonly int INDEX_SAVENO = INDEX_SIGNATURE_BASE + 32 + 11;

        // 4 byte     先頭アドレス
        protected static readonly int INDEX_SBADD = INDEX_SIGNATURE_BASE + 32 + 16;
        // 4 byte     終端アドレス
        protected static readonly int INDEX_EBADD = INDEX_SIGNATURE_BASE + 32 + 20;
        // 2 byte     ブロック数
        protected static readonly int INDEX_PBLOCK = INDEX_SIGNATURE_BASE + 32 + 24;
        // 2 byte     メモリブロックテーブルのオフセット先
        protected static readonly int INDEX_MEMBO = INDEX_SIGNATURE_BASE + 32 + 26;

        // ＜デバイス個体情報＞
        // 4 byte     デバイスファームウェアバージョン
        protected static readonly int INDEX_DFWV1 = INDEX_SIGNATURE_BASE + 32 + 32;
        /// <summary>
        /// Same 4-byte stride as DFWV1 (224): 228, 232 and 236, filling the 16-byte
        /// firmware-version area.
        /// </summary>
        protected static readonly int INDEX_DFWV2 = INDEX_SIGNATURE_BASE + 32 + 36;
        protected static readonly int INDEX_DFWV3 = INDEX_SIGNATURE_BASE + 32 + 40;
        protected static readonly int INDEX_DFWV4 = INDEX_SIGNATURE_BASE + 32 + 44;

        // ＜データメモリ領域設定＞
        // 4 byte     データメモリ領域容量
        protected static readonly int INDEX_DMEMSIZE = INDEX_SIGNATURE_BASE + 32 + 48;
        // 2 byte     データメモリ開始ブロック番号
        protected static readonly int INDEX_DSBLOCK = INDEX_SIGNATURE_BASE + 32 + 52;
        // 2 byte     データメモリ終了ブロック番号
        protected static readonly int INDEX_DEBLOCK = INDEX_SIGNATURE_BASE + 32 + 54;
        // 4 byte     データメモリ開始アドレス
        protected static readonly int INDEX_DSADD = INDEX_SIGNATURE_BASE + 32 + 56;
        // 2 byte     データメモリ書込み必要ブロック数
        protected static readonly int INDEX_DBLOCK = INDEX_SIGNATURE_BASE + 32 + 60;
        // 2 byte     メモリブロック情報テーブルのオフセット先
        protected static readonly int INDEX_DMEMBO = INDEX_SIGNATURE_BASE + 32 + 62;

        // 4096 byte  数値単位
        protected static readonly int INDEX_PMEMORYBLOCKTABLE_PARAMETER = INDEX_SIGNATURE_BASE + 128;   // プログラムメモリテーブル
        /// <summary>
        /// 1024 entries × 4 bytes = 4096 bytes, the size the layout gives for the program memory
        /// block table.
        /// </summary>
        protected static readonly int MEMORYBLOCK_COUNT = 1024;


        // 400 byte  パラメータブロック情報テーブル
        protected static readonly int INDEX_PARAMETERBLOCKTABLE_PARAMETER = 4384;

        // Kテーブル
        protected static readonly int INDEX_KTABLE_PARAMETER = 4784;
        /// <summary>
        /// Entry count of the K table starting at 4784. It is also returned by GetKTablePrmCnt.
        /// </summary>
        protected static readonly int KTABLE_PARAMETER_COUNT = 130;

        // プログラムメモリ領域情報
        protected static readonly int INDEX_HEX1 = 4928;
        /// <summary>
        /// HEX1 and HEX2 are adjacent single bytes, 4928 and 4929. Option byte data starts 15 bytes
        /// later at 4944.
        /// </summary>
        protected static readonly int INDEX_HEX2 = 4929;
        /// <summary>
        /// 36 bytes of option data run to 4979, so the flags at 4980 follow directly.
        /// </summary>
        protected static readonly int INDEX_OPT_BYTE_DATA = 4944;
        /// <summary>
        /// Option byte flags start at 4980. The OCD ID at 4992 leaves 12 bytes for them.
        /// </summary>
        protected static readonly int INDEX_OPT_BYTE_FLG = 4980;

        // 12 byte      OCD関連ID
        protected static readonly int INDEX_OCDID = 4992;

        /// <summary>
        /// Equal to ID_LENGTH (12), the value GetIdLength reports.
        /// </summary>
        protected static readonly int OCDID_LENGTH = 12;

        // ＜データメモリブロック領域＞
        protected static readonly int INDEX_DMEMORYBLOCKTABLE_PARAMETER = 5008;

        /// <summary>
        /// Holds the single character U+0000.
        /// </summary>
        protected static readonly string EOF_OR_NULL = "\0";
        // 設定ファイル固有定数
        // 設定ファイルサイズ
        protected const int SETTINGFILE_BINARY_SIZE = 0x4000;

        /// <summary>
        /// ID番号のバイト長
        /// </summary>
        public static readonly int ID_LENGTH = 12;
        /// <summary>
        /// オプションバイトの最大桁数
        /// </summary>
        protected static readonly int OPTION_MAX_LENGTH = 36;
        /// <summary>
        /// オプションバイトの利用数
        /// </summary>
        protected static readonly int OPTION_BYTE_NUM = 9;

        /// <summary>
        /// オプションバイトのバイト長
        /// </summary>
        protected static readonly int OPTION_LENGTH = 4;
        /// <summary>
        /// 署名パラメータの個数
        /// </summary>
        protected const int SIGNATURE_PARAMETER_COUNT = 32;
        /// <summary>
        /// 署名パラメータの最大サイズ
        /// </summary>
        protected const int SIGNATURE_PARAMETER_SIG_MAXSIZE = 30;
        /// <summary>
        /// 署名パラメータのサイズ
        /// </summary>
        protected const int SIGNATURE_PARAMETER_SIG_SIZE = 30;
        /// <summary>
        /// パラメータブロック情報テーブルの数
        /// </summary>
        protected const int PARAMETERBLOCKTABLE_PARAMETER_COUNT = 100;
        /// <summary>
        /// パラメータブロック情報テーブルのバイト長
        /// </summary>
        protected const int PARAMETERBLOCKTABLE_SIZE = 4 * PARAMETERBLOCKTABLE_PARAMETER_COUNT;
        /// <summary>
        /// プログラムメモリのパラメータベースアドレス
        /// </summary>
        protected const int PARAMETERBLOCK_BASE = 7040;

        #endregion

        #region 抽象プロパティ

        /// <summary>
        /// Skeleton CRC, stored as 4 bytes at INDEX_SCRC (2).
        /// </summary>
        public abstract uint SCrc
        {
            get;
            set;
        }

        /// <summary>
        /// 4 bytes at INDEX_PNO (6).
        /// </summary>
        public abstract uint PNo
        {
            get;
            set;
        }

        /// <summary>
        /// Declared as ushort, while the layout reserves 6 bytes at INDEX_PVER (10..15).
        /// </summary>
        public abstract ushort PVer
        {
            get;
            set;
        }

        /// <summary>
        /// GetFlowType returns this property, so the subclass's getter decides the value.
        /// </summary>
        public abstract FlowType Flow
        {
            get;
            set;
        }

        public abstract RType TypeR
        {
            get;
            set;
        }

        public abstract SiType TypeSi
        {
            get;
            set;
        }

        public abstract BType TypeB
        {
            get;
            set;
        }

        public abstract EType TypeE
        {
            get;
            set;
        }

        public abstract SeType TypeSe
        {
            get;
            set;
        }

        public abstract RdType TypeRd
        {
            get;
            set;
        }

        public abstract byte Multi
        {
            get;
            set;
        }

        public abstract CommandOptionsType Co
        {
            get;
            set;
        }

        public abstract SecurityFlagSettingNecelNewFlow Sf
        {
            get;
            set;
        }

        /// <summary>
        /// The RS slot in the file is 3 bytes wide (RS_PARAMETER_COUNT).
        /// </summary>
        public abstract byte[] Rs
        {
            get;
            set;
        }

        public abstract byte Count
        {
            get;
            set;
        }

        public abstract StandAloneModeType Sa
        {
            get;
            set;
        }

        public abstract byte BootBlockCluster
        {
            get;
            set;
        }

        public abstract ShowAddressType BcType
        {
            get;
            set;
        }

        public abstract byte VddMin
        {
            get;
            set;
        }

        /// <summary>
        /// 4 bytes at INDEX_CLKX1 (112).
        /// </summary>
        public abstract uint Clkx1
        {
            get;
            set;
        }

        public abstract uint Sck
        {
            get;
            set;
        }

        public abstract uint Bps
        {
            get;
            set;
        }

        public abstract uint RTime
        {
            get;
            set;
        }

        public abstract uint RTimeT
        {
            get;
            set;
        }

        public abstract uint RdTime
        {
            get;
            set;
        }

        public abstract uint RdTimeT
        {
            get;
            set;
        }

        public abstract ushort FsStart
        {
            get;
            set;
        }

        public abstract ushort FsEnd
        {
            get;
            set;
        }

        public abstract byte FLMDp
        {
            get;
            set;
        }

        public abstract CmodType CMOD
        {
            get;
            set;
        }

        public abstract byte CMMNO
        {
            get;
            set;
        }

        public abstract CustomFlagType CFLG
        {
            get;
            set;
        }

        /// <summary>
        /// The signature slot is 30 bytes at offset 160.
        /// </summary>
        public abstract byte[] SIG
        {
            get;
            set;
        }

        public abstract uint PMEMSIZE
        {
            get;
            set;
        }

        public abstract ushort PSBLOCK
        {
            get;
            set;
        }

        public abstract ushort PEBLOCK
        {
            get;
            set;
        }

        public abstract OperationAreaType MOD
        {
            get;
            set;
        }

        public abstract ShowAddressType BType
        {
            get;
            set;
        }

        public abstract byte SaveNo
        {
            get;
            set;
        }

        public abstract uint SBADD
        {
            get;
            set;
        }

        public abstract uint EBADD
        {
            get;
            set;
        }

        public abstract ushort PBLOCK
        {
            get;
            set;
        }

        public abstract ushort MEMBO
        {
            get;
            set;
        }

        public abstract uint DFWV1
        {
            get;
            set;
        }

        public abstract uint DFWV2
        {
            get;
            set;
        }

        public abstract uint DFWV3
        {
            get;
            set;
        }

        public abstract uint DFWV4
        {
            get;
            set;
        }

        public abstract uint DMEMSIZE
        {
            get;
            set;
        }

        public abstract ushort DSBLOCK
        {
            get;
            set;
        }

        public abstract ushort DEBLOCK
        {
            get;
            set;
        }

        public abstract uint DSADD
        {
            get;
            set;
        }

        public abstract ushort DBLOCK
        {
            get;
            set;
        }

        public abstract ushort DMEMBO
        {
            get;
            set;
        }

        /// <summary>
        /// Get-only, so it cannot be set through this class's interface. The layout sizes it at
        /// 1024 uint entries from offset 288.
        /// </summary>
        public abstract uint[] ProgMemBlock
        {
            get;
        }

        /// <summary>
        /// Get-only; 100 entries at offset 4384 in the layout.
        /// </summary>
        public abstract uint[] PrmBlock
        {
            get;
        }

        /// <summary>
        /// Get-only; 130 bytes at offset 4784 in the layout.
        /// </summary>
        public abstract byte[] KTable
        {
            get;
        }

        public abstract HexFileSaveSlotNoNECEL HexFileProgSlotType
        {
            get;
            set;
        }

        public abstract HexFileSaveSlotNo HexFileDataSlotType
        {
            get;
            set;
        }

        /// <summary>
        /// The layout gives 9 four-byte values at offset 4944.
        /// </summary>
        public abstract uint[] OptionByteData
        {
            get;
            set;
        }

        public abstract byte[] OptionByteFlg
        {
            get;
            set;
        }

        /// <summary>
        /// The layout gives 12 bytes at offset 4992.
        /// </summary>
        public abstract byte[] OcdID
        {
            get;
            set;
        }

        /// <summary>
        /// Get-only; the data memory block table starts at offset 5008.
        /// </summary>
        public abstract uint[] DataMemBlock
        {
            get;
        }

        /// <summary>
        /// Get-only, so each subclass decides the value.
        /// </summary>
        public abstract bool IsNewSettingFile
        {
            get;
        }

        #endregion

        #region public定数

        /// <summary>
        /// ID番号のバイト長
        /// </summary>
        public int GetIdLength
        {
            // Returns the static ID_LENGTH (12) through an instance property.
            get { return ID_LENGTH; }
        }
        #endregion

        /// <summary>
        /// Fulfils SETFile's abstract GetFlowType by forwarding to the abstract Flow property. It
        /// has no storage or checks of its own.
        /// </summary>
        internal override FlowType GetFlowType()
        {
            return this.Flow;
        }


        /// <summary>
        /// Returns SETFile.SFVer (0x0006), not this instance's settingFileVersion. That is the
        /// highest version SETFile.IsConfirmVersion accepts.
        /// </summary>
        public ushort GetNewSetFileVer()
        {
            return SFVer;
        }


        /// <summary>
        /// Returns 100, the entry count of the parameter block table (400 bytes at 4 bytes each).
        /// </summary>
        public int GetParameterTablePrmCnt()
        {
            return PARAMETERBLOCKTABLE_PARAMETER_COUNT;
        }

        /// <summary>
        /// Returns 130, the entry count of the K table.
        /// </summary>
        public int GetKTablePrmCnt()
        {
            return KTABLE_PARAMETER_COUNT;
        }

        /// <summary>
        /// A Comparison for address pairs, such as for List&lt;KeyValuePair&lt;uint,
        /// uint&gt;&gt;.Sort. It orders ascending by Key, then by Value. For example, (0x1000,
        /// 0x1FFF) against (0x1000, 0x0FFF) has equal keys, and 0x1FFF is greater than 0x0FFF, so
        /// it returns 1 and the 0x0FFF pair sorts first. It compares explicitly instead of
        /// subtracting, because uint subtraction wraps when kvp2 is larger.
        /// </summary>
        protected static int addressPairCompare(KeyValuePair<uint, uint> kvp1, KeyValuePair<uint, uint> kvp2)
        {
            int ret;
            // Equal start keys fall through to the Value comparison as a tie-breaker.
            if (kvp1.Key == kvp2.Key)
            {
                if (kvp1.Value == kvp2.Value)
                {
                    // Identical pairs compare as 0. Duplicates are therefore neither removed nor
                    // kept in any set order by a sort.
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
                // A larger Key decides the order even when the Value is smaller, so (0x2000,
                // 0x0000) sorts after (0x1000, 0xFFFF).
                ret = 1;
            }
            else
            {
                ret = -1;
            }

            return ret;
        }
    }
}
