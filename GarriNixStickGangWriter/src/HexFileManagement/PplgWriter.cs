using System;

namespace GarriNix.StickGangWriter.HexFileManagement
{
    /// <summary>
    /// 使用するCRCの種別
    /// </summary>
    internal enum Fp4CrcType {
        /// <summary>
        /// The numeric values are part of the contract: code that stores or transmits this type
        /// depends on 1 Mbyte being 0 and 2 Mbyte being 1, so renumbering changes the meaning of
        /// saved or sent values.
        /// </summary>
        Crc1Mbyte = 0,
        Crc2Mbyte = 1,
    }
}
namespace GarriNix.StickGangWriter.HexFileManagement
{

    /// <summary>
    /// HEXファイル情報変更イベント用ハンドラ
    /// </summary>
    public delegate void HexFileInformationChangedEventHandler(object sender, EventArgs e);

    /// <summary>
    /// Motorolaフォーマットの種別を列挙する。
    /// ※データ表現行数ではなく、アドレス表現桁数を表す。
    /// </summary>
    public enum MotorolaHexFormatTypes
    {
        /// <summary>
        /// Members carry implicit values 0, 1 and 2 in declaration order, so inserting a new width
        /// before an existing one shifts every later value; add new widths at the end.
        /// </summary>
        S_MOTOROLA_FORMAT_16,
        S_MOTOROLA_FORMAT_24,
        S_MOTOROLA_FORMAT_32,
    }

    /// <summary>
    /// 保存先スロットセレクト
    /// </summary>
    public enum HexFileSaveSlotNo : byte
    {
        /// <summary>
        /// Slot1 and Slot2 start at 0 so the value can serve directly as a zero-based slot index;
        /// None is 255, the largest byte value, so it can never collide with a real slot index.
        /// </summary>
        Slot1 = 0,
        Slot2 = 1,
        None = 255,
    }
}
namespace GarriNix.StickGangWriter.HexFileManagement
{

    /// <summary>
    /// 保存先スロットセレクト
    /// </summary>
    public enum HexFileSaveSlotNoNECEL : byte
    {
        /// <summary>
        /// Unlike HexFileSaveSlotNo this type has no None member, so every valid value names a real
        /// slot; a byte cast from outside 0 and 1 still compiles but matches no member.
        /// </summary>
        Slot1 = 0,
        Slot2 = 1,
    }
}
namespace GarriNix.StickGangWriter.Setup
{

    /// <summary>
    /// ビットレート情報
    /// </summary>
    public enum BaudRate : uint
    {
        /// <summary>
        /// 500000 bps
        /// </summary>
        [Flow(FlowType.FlowE)]
        [DisplayString("500000 bps")]
        Bps500000 = 500000,

        /// <summary>
        /// 153600 bps
        /// </summary>
        [Flow(FlowType.FlowA)]
        [DisplayString("153600 bps")]
        Bps153600 = 153600,

        /// <summary>
        /// 115200 bps
        /// </summary>
        [Flow(FlowType.FlowA)]
        [Flow(FlowType.FlowB)]
        [Flow(FlowType.FlowE)]
        [DisplayString("115200 bps")]
        Bps115200 = 115200,

        /// <summary>
        /// 86400 bps
        /// </summary>
        [Flow(FlowType.FlowB)]
        [DisplayString("86400 bps")]
        Bps86400 = 86400,

        /// <summary>
        /// 76800 bps
        /// </summary>
        [Flow(FlowType.FlowA)]
        [DisplayString("76800 bps")]
        Bps76800 = 76800,

        /// <summary>
        /// 38400 bps
        /// </summary>
        [Flow(FlowType.FlowA)]
        [DisplayString("38400 bps")]
        Bps38400 = 38400,

        /// <summary>
        /// 31250 bps
        /// </summary>
        [Flow(FlowType.FlowA)]
        [DisplayString("31250 bps")]
        Bps31250 = 31250,

        /// <summary>
        /// 19200 bps
        /// </summary>
        [Flow(FlowType.FlowA)]
        [DisplayString("19200 bps")]
        Bps19200 = 19200,

        /// <summary>
        /// 9600 bps
        /// </summary>
        [Flow(FlowType.FlowA)]
        [Flow(FlowType.FlowE)]
        [DisplayString("9600 bps")]
        Bps9600 = 9600,

        /// <summary>
        /// 300000 bps
        /// </summary>
        [Flow(FlowType.FlowC)]
        [Flow(FlowType.FlowD)]
        [DisplayString("300K bps")]
        Bps300000 = 300000,

        /// <summary>
        /// 250000 bps
        /// </summary>
        [Flow(FlowType.FlowD)]
        [DisplayString("250K bps")]
        Bps250000 = 250000,

        /// <summary>
        /// 200000 bps
        /// </summary>
        [Flow(FlowType.FlowC)]
        [Flow(FlowType.FlowD)]
        [DisplayString("200K bps")]
        Bps200000 = 200000,

        /// <summary>
        /// 125000 bps
        /// </summary>
        [Flow(FlowType.FlowD)]
        [DisplayString("125K bps")]
        Bps125000 = 125000,

        /// <summary>
        /// 100000 bps
        /// </summary>
        [Flow(FlowType.FlowC)]
        [Flow(FlowType.FlowD)]
        [DisplayString("100K bps")]
        Bps100000 = 100000
    }
}
namespace GarriNix.StickGangWriter.Setup
{
    /// <summary>
    /// Values start at 1, so default(BType) is 0 and matches no member; an uninitialised field of
    /// this type is not TYPE_1.
    /// </summary>
    public enum BType
    {
        TYPE_1 = 1,
        TYPE_2 = 2,
    }
}
namespace GarriNix.StickGangWriter.Setup
{
    /// <summary>
    /// The underlying type is byte and the values are explicit, so 0 and 1 are the stored or
    /// transmitted codes and should not be renumbered.
    /// </summary>
    public enum ClockModeType : byte
    {
        TARGET_CLOCK = 0,
        STICKWRITER_OUTPUT = 1,
    }
}
namespace GarriNix.StickGangWriter.Setup
{
    using System;

    /// <summary>
    /// SGライターのコミュニケーションモードの種別定義
    /// </summary>
    public enum CmodType : byte 
    {
        /// <summary>
        /// These byte codes are fixed, 0x01 to 0x04, and are shared in value with
        /// NecelCommunicationModeType, which adds SIOKF2 as 0x05; default(CmodType) is 0 and
        /// matches no member.
        /// </summary>
        SIO               = 0x01,   //SIO-StandardMode
        SIOWithHandShake  = 0x02,   //SIO-With Hand-shake
        UART              = 0x03,   //UART
        SinglewireUART    = 0x04,   //Single-wire UART
    }

    /// <summary>
    /// SGライターのコマンドオプション
    /// </summary>
    [Flags]
    public enum CommandOptionsType : int
    {
        /// <summary>
        /// メモリの白紙確認してから内容を消去する
        /// </summary>
        BlankCheckBeforeErase               = 0x01,
        /// <summary>
        /// プログラム後、Verifyを行う
        /// </summary>
        ReadVerifyAfterProgram              = 0x02,
        /// <summary>
        /// プログラム後、Security flagを設定する
        /// </summary>
        SecurityFlagSetAfterProgram         = 0x04,
        /// <summary>
        /// プログラム後、Check sumをする
        /// </summary>
        ChecksumAfterProgram                = 0x08,
        /// <summary>
        /// Wide voltage modeを設定する
        /// </summary>
        WideVoltageMode                     = 0x10,
        /// <summary>
        /// プログラム後、プロテクトビットを設定する
        /// </summary>
        ProtectBitSetAfterProgram           = OptionByteSetAfterProgram,
        /// <summary>
        /// プログラム後、オプションバイトを設定する
        /// </summary>
        OptionByteSetAfterProgram           = 0x20,
        /// <summary>
        /// プログラム後、OCD-IDを設定する
        /// </summary>
        OcdIdSetAfterProgram                = 0x40,
    }

    /// <summary>
    /// CPUクロック選択種別
    /// </summary>
    public enum CpuClockType : int
    {
        /// <summary>
        /// Implicit values 0 and 1 follow declaration order, so CLOCK0 is also the default value of
        /// this type.
        /// </summary>
        CLOCK0,
        CLOCK1
    };

    /// <summary>
    /// Flag bits 0x01, 0x02 and 0x04 can be combined; for example CCLK | MultipleFix is 0x05, and a
    /// value of 0 means no flag is set.
    /// </summary>
    [Flags]
    public enum CustomFlagType : byte
    {
        /// <summary>
        /// CPUクロック設定
        /// </summary>
        CCLK = 0x01,
        /// <summary>
        /// CPUクロック設定地（外部発振）
        /// </summary>
        NotEntry = 0x02,
        /// <summary>
        /// 分周設定
        /// </summary>
        MultipleFix = 0x04
    }

    /// <summary>
    /// Type
    /// </summary>
    public enum EType
    {
        /// <summary>
        /// As with BType, numbering starts at 1, so default(EType) is 0 and is not a defined
        /// member.
        /// </summary>
        TYPE_1 = 1,
        TYPE_2 = 2,
    }
}
namespace GarriNix.StickGangWriter.Setup
{
    /// <summary>
    /// 有効/無効を示す暫定的なフラグ。
    /// </summary>
    public enum EnableStateMode
    {
        /// <summary>
        /// Disable is declared first, so it takes the value 0 and is the default of this type.
        /// </summary>
        Disable,
        Enable,
    }

    /// <summary>
    /// フローの種別
    /// </summary>
    public enum FlowType
    {
        /// <summary>
        /// 不明
        /// </summary>
        Unknown  = 0x00,
        /// <summary>
        /// フローA 78F0/78F1
        /// </summary>
        FlowA    = 0x01,
        /// <summary>
        /// フローB 78F0
        /// </summary>
        FlowB    = 0x02,
        /// <summary>
        /// フローC V850/RH850
        /// </summary>
        FlowC    = 0x03,
        /// <summary>
        /// フローD V850/RH850
        /// </summary>
        FlowD    = 0x04,
        /// <summary>
        /// フローE V850/RH850
        /// </summary>
        FlowE    = 0x05,
        /// <summary>
        /// フローF H8
        /// </summary>
        FlowF    = 0x06,
        /// <summary>
        /// モード１
        /// </summary>
        Mode1    = 0x11,
        /// <summary>
        /// モード２
        /// </summary>
        Mode2    = 0x12,
        /// <summary>
        /// モード３
        /// </summary>
        Mode3    = 0x13,
        /// <summary>
        /// ジェネリック型
        /// </summary>
        GenericBoot = 0x20,
    }
}
namespace GarriNix.StickGangWriter.Setup
{
    /// <summary>
    /// HEXファイルスロット
    /// </summary>
    public enum HexFileSlotType
    {
        /// <summary>
        /// Slot values are zero-based indexes 0 to 3, one less than the number in each name, so
        /// HexSlot3 is index 2.
        /// </summary>
        HexSlot1 = 0,
        HexSlot2 = 1,
        HexSlot3 = 2,
        HexSlot4 = 3,
    }
}
namespace GarriNix.StickGangWriter.Setup
{
    /// <summary>
    /// LockUnlockType
    /// </summary>
    public enum LockUnlockType
    {
        /// <summary>
        /// Unlocked is declared first and is therefore the default value 0.
        /// </summary>
        Unlocked,
        Locked,
    }
}
namespace GarriNix.StickGangWriter.Setup
{
    /// <summary>
    /// NECELターゲットデバイス通信方式設定
    /// </summary>
    public enum NecelCommunicationModeType : byte
    {
        /// <summary>
        /// The byte codes 0x01 to 0x04 match the CmodType values for the same modes; SIOKF2 adds
        /// 0x05, which CmodType does not define, so casting between the two types is only
        /// one-to-one up to 0x04.
        /// </summary>
        SIO = 0x01,
        SIOHS = 0x02,
        UART = 0x03,
        UART1Wire = 0x04,
        SIOKF2 = 0x05
    }
}
namespace GarriNix.StickGangWriter.Setup
{
    /// <summary>
    /// Target / Internal
    /// </summary>
    public enum OnTargetType
    {
        /// <summary>
        /// Internal is declared first, takes the value 0 and is the default.
        /// </summary>
        Internal,
        OnTarget,
    }
}
namespace GarriNix.StickGangWriter.Setup
{
	/// <summary>
	/// オペレーションエリア情報。
	/// </summary>
	public enum OperationAreaType
	{
		/// <summary>
		/// チップ全体を対処とした操作を行う。
		/// </summary>
		Chip = 0,
		/// <summary>
		/// ブロックを対処とした操作を行う。
		/// </summary>
		Block = 1,
	}
}
namespace GarriNix.StickGangWriter.Setup
{
    /// <summary>
    /// PCLK設定
    /// </summary>
    public enum PClockType : int
    {
        /// <summary>
        /// HEAPCLK
        /// 4MHz to 5 MHz
        /// </summary>
        HEAPCLK,
        /// <summary>
        /// HEAPCLK2
        /// 8MHz to 10 MHz
        /// </summary>
        HEAPCLK2,
        /// <summary>
        /// HEAPCLK4
        /// 16MHz to 20 MHz
        /// </summary>
        HEAPCLK4,
    }
}

namespace GarriNix.StickGangWriter.IO
{
    /// <summary>
    /// IO処理メソッドの戻り値のエラーコード
    /// </summary>
    enum IOResults : int
    {
        /// <summary>
        /// メソッド実行が成功。
        /// </summary>
        Ok = 0,

        /// <summary>
        /// メソッドに指定した引数が値null。
        /// </summary>
        ArgumentNull = -1,

        /// <summary>
        /// メソッドに指定した引数が規定値の条件下にない。
        /// </summary>
        Argument = -2,

        /// <summary>
        /// 対象がread-onlyのため書き込めない。
        /// </summary>
        NotSupported = -3,

        /// <summary>
        /// 対象が見つからない。
        /// </summary>
        NotFound = -4,

        /// <summary>
        /// IOエラー。
        /// </summary>
        IOError = -5,

        /// <summary>
        /// 対象にアクセスできない。
        /// </summary>
        SecurityError = -6,

        /// <summary>
        /// 指定したパスが存在しない。
        /// </summary>
        DirectoryNotFound = -7,

        /// <summary>
        /// 対象へのアクセスが、オペレーティングシステムによって拒否された。
        /// </summary>
        UnauthorizedAccess = -8,

        /// <summary>
        /// 指定したパスの文字数が長すぎる。
        /// </summary>
        PathTooLong = -9,

        /// <summary>
        /// 引数が範囲外。
        /// </summary>
        ArgumentOutOfRange = -10,
    }
}
namespace GarriNix.StickGangWriter.IO
{
	/// <summary>
	/// Hexファイル解析結果。
	/// </summary>
	public enum AnalyzeResults : byte
	{
		/// <summary>
		/// 解析成功する。
		/// </summary>
		Ok = 0,
		/// <summary>
		/// 不正な構文の検出により解析を中止した。
		/// </summary>
		IllegalRecord,
		/// <summary>
		/// Hexファイルでの自身のデータ長とレコードの長さが相違する。
		/// </summary>
		LengthError,
		/// <summary>
		/// チェックサムエラー。
		/// </summary>
		CheckSumError,
		/// <summary>
		/// デバイスにて有効なアドレスを超過している。(範囲外）
		/// </summary>
		AddressOverride,
		/// <summary>
		/// サポートされていない。
		/// </summary>
		NotSupported,
		/// <summary>
		/// 未対応のレコードが検出された。
		/// </summary>
		UnsupportedFormat,
		/// <summary>
		/// ファイルが見つからない、操作権限が存在しない
		/// </summary>
		IOError,
	}
}
namespace GarriNix.StickGangWriter.HexFileManagement.HexFileConverter
{
    /// <summary>
    /// Intel is 0 and Motorola is 1 here, but HexTypes in the IO namespace uses 1 and 2 for the
    /// same formats, so converting between the two types needs a mapping rather than a cast.
    /// </summary>
    internal enum HexFileType : int
    {
        /// <summary>
        /// Being 0, Intel is also what an uninitialised HexFileType field holds.
        /// </summary>
        Intel = 0,
        Motorola = 1,
    }
}
namespace GarriNix.StickGangWriter.IO
{
	/// <summary>
	/// Hexファイルタイプ情報。
	/// </summary>
	internal enum HexTypes : byte
	{
		/// <summary>
		/// 不明。
		/// </summary>
		Unidentified = 0,
		/// <summary>
		/// Intelタイプ。
		/// </summary>
		Intel = 1,
		/// <summary>
		/// Motorolaタイプ。
		/// </summary>
		Motorola = 2,
		/// <summary>
		/// 不正な構文が検出された。
		/// </summary>
		Unknown = 255
	}
}
namespace GarriNix.StickGangWriter.HexFileManagement.HexFileConverter
{
    /// <summary>
    /// Sレコードの記録タイプ
    /// </summary>
    enum SrecordType : byte
    {
        /// <summary>
        /// 開始行
        /// </summary>
        Start,
        /// <summary>
        /// 2バイト幅16ビットデータ長形式
        /// </summary>
        Data16,
        /// <summary>
        /// 3バイト幅24ビットデータ長形式
        /// </summary>
        Data24,
        /// <summary>
        /// 4バイト幅32ビットデータ長形式
        /// </summary>
        Data32,
        /// <summary>
        /// シンボルレコード形式
        /// </summary>
        Simbol,
        /// <summary>
        /// カウンタ（2バイト幅）
        /// </summary>
        Count2Byte,
        /// <summary>
        /// カウンタ（3バイト幅）
        /// </summary>
        Count3Byte,
        /// <summary>
        /// 3バイト幅 レコード終了行
        /// </summary>
        EndS3,
        /// <summary>
        /// 2バイト幅 レコード終了行
        /// </summary>
        EndS2,
        /// <summary>
        /// 1バイト幅 レコード終了行
        /// </summary>
        EndS1,
    }
}
namespace GarriNix.StickGangWriter.SettingFileSelect
{
    /// <summary>
    /// この列挙型で取り扱う機能の種別
    /// </summary>
    public enum SelectType
    {
        /// <summary>
        /// ターゲットへ書き込み、消去を行う
        /// </summary>
        Download,
        /// <summary>
        /// ターゲットから読み込みを行う
        /// </summary>
        Upload,
        /// <summary>
        /// 設定の保存、読み込みを行う
        /// </summary>
        Select,
        /// <summary>
        /// ターゲットの消去を行う
        /// </summary>
        Erase
    }
}
