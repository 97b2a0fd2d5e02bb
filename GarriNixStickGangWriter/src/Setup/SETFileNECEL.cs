/*
 * Holds one device's setting record as fields and converts it to and from a fixed 16384-byte
 * binary image. The instance is built in one of two ways. One is from an existing image:
 * AnalyzedData reads each region at fixed offsets, while the program number, version and name
 * still come from the attached parameter file. The other is from a parameter file and a setting
 * name: AnalyzedDataFromParam fills defaults. The parameter file reference is shared state that
 * both paths and ToByteArray depend on. ToByteArray writes the fields back at the same offsets,
 * recomputes the parameter block and K-value tables from the parameter file, and stores the CRC
 * last.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using GarriNix.StickGangWriter.HexFileManagement;

namespace GarriNix.StickGangWriter.Setup
{
	/// <summary>
	/// NECELデバイス用の機能動作設定ファイルクラス
	/// </summary>
	internal class SETFileNECEL : SETFile
	{
		#region プロパティ
		/// <summary>
		/// Reports and stores settingFileVersion. When an image is read, AnalyzeSignature compares
		/// this value with SFVer, so assigning it changes how the next read of SigNo is treated
		/// only if data is re-analyzed.
		/// </summary>
		public override ushort SettingFileVersion { get { return settingFileVersion; } set { settingFileVersion = value; } }
		/// <summary>
		/// SCRC
		/// </summary>
		public uint SCrc { get { return sCrc; } set { sCrc = value; } }
		/// <summary>
		/// PNO
		/// </summary>
		public uint PNo { get { return pNo; } set { pNo = value; } }
		/// <summary>
		/// PVER
		/// </summary>
		public ushort PVer { get { return pVer; } set { pVer = value; } }
		/// <summary>
		/// Name
		/// </summary>
		public override string PfName { get { return pfName; } set { pfName = value; } }
		/// <summary>
		/// SfName
		/// </summary>
		public override string SfName { get { return sfName; } set { sfName = value; } }
		/// <summary>
		/// Flow
		/// </summary>
		public FlowType Flow { get { return flow; } set { flow = value; } }
		/// <summary>
		/// TypeR
		/// </summary>
		public RType TypeR { get { return typeR; } set { typeR = value; } }
		/// <summary>
		/// TypeSi
		/// </summary>
		public SiType TypeSi { get { return typeSi; } set { typeSi = value; } }
		/// <summary>
		/// TypeB
		/// </summary>
		public BType TypeB { get { return typeB; } set { typeB = value; } }
		/// <summary>
		/// TypeE
		/// </summary>
		public EType TypeE { get { return typeE; } set { typeE = value; } }
		/// <summary>
		/// TypeSe
		/// </summary>
		public SeType TypeSe { get { return typeSe; } set { typeSe = value; } }
		/// <summary>
		/// Typed
		/// </summary>
		public RdType TypeRd { get { return typeRd; } set { typeRd = value; } }
		/// <summary>
		/// Multi
		/// </summary>
		public byte Multi { get { return multi; } set { multi = value; } }
		/// <summary>
		/// Vdd
		/// </summary>
		public override VolTageType Vdd { get { return vdd; } set { vdd = value; } }
		/// <summary>
		/// ClkMod
		/// </summary>
		public ClockModeType ClkMod { get { return clkMod; } set { clkMod = value; } }
		/// <summary>
		/// CO
		/// </summary>
		public CommandOptionsType Co { get { return cmdOpt; } set { cmdOpt = value; } }
		/// <summary>
		/// SF
		/// </summary>
		public SecurityFlagSettingType Sf { get { return sf; } set { sf = value; } }
		/// <summary>
		/// RS
		/// </summary>
		public byte[] Rs { get { return rs; } set { rs = value; } }
		/// <summary>
		/// Count
		/// </summary>
		public byte Count { get { return count; } set { count = value; } }
		/// <summary>
		/// SA
		/// </summary>
		public StandAloneModeType Sa { get { return sa; } set { sa = value; } }
		/// <summary>
		/// BootBlockCluster
		/// </summary>
		public byte BootBlockCluster { get { return bootBlockCluster; } set { bootBlockCluster = value; } }
		/// <summary>
		/// ShowAddress
		/// </summary>
		public ShowAddressType ShowAddress { get { return showAddress; } set { showAddress = value; } }
		/// <summary>
		/// VddMin
		/// </summary>
		public byte VddMin { get { return vddMin; } set { vddMin = value; } }
		/// <summary>
		/// Clkx1
		/// </summary>
		public uint Clkx1 { get { return clkx1; } set { clkx1 = value; } }
		/// <summary>
		/// Sck
		/// </summary>
		public uint Sck { get { return sck; } set { sck = value; } }
		/// <summary>
		/// Bps
		/// </summary>
		public uint Bps { get { return bps; } set { bps = value; } }
		/// <summary>
		/// RTime
		/// </summary>
		public uint RTime { get { return resetTime; } set { resetTime = value; } }
		/// <summary>
		/// RTimeT
		/// </summary>
		public uint RTimeT { get { return resetTimeT; } set { resetTimeT = value; } }
		/// <summary>
		/// RdTime
		/// </summary>
		public uint RdTime { get { return resetDelayTime; } set { resetDelayTime = value; } }
		/// <summary>
		/// RdTimeT
		/// </summary>
		public uint RdTimeT { get { return resetDelayTimeT; } set { resetDelayTimeT = value; } }
		/// <summary>
		/// FsStart
		/// </summary>
		public ushort FsStart { get { return fsStart; } set { fsStart = value; } }
		/// <summary>
		/// FsEnd
		/// </summary>
		public ushort FsEnd { get { return fsEnd; } set { fsEnd = value; } }
		/// <summary>
		/// FLMD
		/// </summary>
		public byte FLMDp { get { return flmdp; } set { flmdp = value; } }
		/// <summary>
		/// CMOD
		/// </summary>
		public CmodType CMOD { get { return communicationMode; } set { communicationMode = value; } }
		/// <summary>
		/// CMMNO
		/// </summary>
		public byte CMMNO { get { return cmmNo; } set { cmmNo = value; } }
		/// <summary>
		/// CFLG
		/// </summary>
		public CustomFlagType CFLG { get { return customFlag; } set { customFlag = value; } }
		/// <summary>
		/// SIG
		/// </summary>
		public byte[] SIG { get { return signature; } set { signature = value; } }
		/// <summary>
		/// MEMSIZE
		/// </summary>
		public uint MEMSIZE { get { return memorySize; } set { memorySize = value; } }
		/// <summary>
		/// SBLOCK
		/// </summary>
		public ushort SBLOCK { get { return startBlock; } set { startBlock = value; } }
		/// <summary>
		/// EBLOCK
		/// </summary>
		public ushort EBLOCK { get { return endBlock; } set { endBlock = value; } }
		/// <summary>
		/// MOD
		/// </summary>
		public OperationAreaType MOD { get { return programMode; } set { programMode = value; } }
		/// <summary>
		/// SIGNO
		/// </summary>
		public override byte SigNo { get { return sigNo; } set { sigNo = value; } }
		/// <summary>
		/// ShowAddressType
		/// </summary>
		public ShowAddressType ShowAddressType { get { return blockType; } set { blockType = value; } }
		/// <summary>
		/// SaveNo
		/// </summary>
		public byte SaveNo { get { return saveNo; } set { saveNo = value; } }
		/// <summary>
		/// SBADD
		/// </summary>
		public uint SBADD { get { return startBlockAddress; } set { startBlockAddress = value; } }
		/// <summary>
		/// EBADD
		/// </summary>
		public uint EBADD { get { return endBlockAddress; } set { endBlockAddress = value; } }
		/// <summary>
		/// DFWV1
		/// </summary>
		public uint DFWV1 { get { return deviceFirmWareVersion1; } set { deviceFirmWareVersion1 = value; } }
		/// <summary>
		/// DFWV2
		/// </summary>
		public uint DFWV2 { get { return deviceFirmWareVersion2; } set { deviceFirmWareVersion2 = value; } }
		/// <summary>
		/// DFWV3
		/// </summary>
		public uint DFWV3 { get { return deviceFirmWareVersion3; } set { deviceFirmWareVersion3 = value; } }
		/// <summary>
		/// DFWV4
		/// </summary>
		public uint DFWV4 { get { return deviceFirmWareVersion4; } set { deviceFirmWareVersion4 = value; } }
		/// <summary>
		/// MEM[n]
		/// </summary>
		public uint[] MemBlock { get { return memoryBlock; } }
		/// <summary>
		/// PRM[n, m]
		/// </summary>
		public uint[] PrmBlock { get { return parameterBlock; } }
		/// <summary>
		/// STABLE
		/// </summary>
		public byte[] STable { get { return sTable; } }
		/// <summary>
		/// プログラムフラッシュに使用するHEXファイルのスロット番号設定
		/// </summary>
		public  HexFileSaveSlotNoNECEL HexFileSlotType { get { return hexFileSlotType; } set { hexFileSlotType = value; } }
		/// <summary>
		/// 新規作成したファイルかどうか
		/// </summary>
		public bool IsNewSettingFile { get { return isNewSettingFile; } }
		#endregion

		/// <summary>
		/// Size of the image that ToByteArray allocates. Every byte it does not write explicitly
		/// stays zero, and the highest offsets used (the 32 bytes at 0x3E01, ending at 0x3E20) fit
		/// well inside it.
		/// </summary>
		private const int SETTINGFILE_BINARY_SIZE = 16384;
		/// <summary>
		/// The setting file version is stored in bytes 0x00 to 0x01 and the CRC in bytes 0x02 to
		/// 0x05; ToByteArray fills the CRC last.
		/// </summary>
		private readonly static int INDEX_SFVer = 0x00;
		private readonly static int INDEX_SCRC = 0x02;
		private readonly static int INDEX_PNO = 0x06;
		private readonly static int INDEX_PVER = 0x0A;
		/// <summary>
		/// The parameter file name region runs from 0x10 up to the setting name at 0x30, which is
		/// SFNAME_LENGTH (32) bytes long and ends at 0x4F.
		/// </summary>
		private readonly static int INDEX_PFNAME = 0x10;
		private readonly static int INDEX_SFNAME = 0x30;
		private readonly static int SFNAME_LENGTH = 0x20;
		/// <summary>
		/// The flow region starts at 0x50, so its seven one-byte fields occupy 0x50 to 0x56.
		/// </summary>
		private readonly static int INDEX_FLOW_BASE = 0x40 + 0x10;
		private readonly static int INDEX_FLOW = INDEX_FLOW_BASE + 0x00;
		private readonly static int INDEX_TYPER = INDEX_FLOW_BASE + 0x01;
		private readonly static int INDEX_TYPESI = INDEX_FLOW_BASE + 0x02;
		private readonly static int INDEX_TYPEB = INDEX_FLOW_BASE + 0x03;
		private readonly static int INDEX_TYPEE = INDEX_FLOW_BASE + 0x04;
		private readonly int INDEX_TYPESE = INDEX_FLOW_BASE + 0x05;
		private readonly static int INDEX_TYPERD = INDEX_FLOW_BASE + 0x06;
		/// <summary>
		/// The common region starts at 0x60. RS takes the three bytes 0x65 to 0x67, the four-byte
		/// values start at 0x70, and FSEND ends at 0x8F.
		/// </summary>
		private readonly static int INDEX_GLOBAL_BASE = 0x60;
		private readonly static int INDEX_MULTI = INDEX_GLOBAL_BASE;
		private readonly static int INDEX_VDD = INDEX_GLOBAL_BASE + 0x01;
		private readonly static int INDEX_CLKMOD = INDEX_GLOBAL_BASE + 0x02;
		private readonly static int INDEX_CO = INDEX_GLOBAL_BASE + 0x03;
		private readonly static int INDEX_SF = INDEX_GLOBAL_BASE + 0x04;
		private readonly static int INDEX_RS = INDEX_GLOBAL_BASE + 0x05;
		private readonly static int RS_PARAMETER_COUNT = 3;
		private readonly static int INDEX_COUNT = INDEX_GLOBAL_BASE + 0x08;
		private readonly static int INDEX_SA = INDEX_GLOBAL_BASE + 0x09;
		private readonly static int INDEX_BC = INDEX_GLOBAL_BASE + 0x0A;
		private readonly static int INDEX_SHOW_ADDRESS = INDEX_GLOBAL_BASE + 0x0B;
		private readonly static int INDEX_VDDMIN = INDEX_GLOBAL_BASE + 0x0C;
		private readonly int INDEX_CLKX1 = INDEX_GLOBAL_BASE + 0x10;
		private readonly static int INDEX_SCK = INDEX_GLOBAL_BASE + 0x14;
		private readonly static int INDEX_BPS = INDEX_GLOBAL_BASE + 0x18;
		private readonly static int INDEX_RTIME = INDEX_GLOBAL_BASE + 0x1C;
		private readonly static int INDEX_RTIMET = INDEX_GLOBAL_BASE + 0x20;	
		private readonly static int INDEX_RDTIME = INDEX_GLOBAL_BASE + 0x24;
		private readonly static int INDEX_RDTIMET = INDEX_GLOBAL_BASE + 0x28;
		private readonly static int INDEX_FSSTART = INDEX_GLOBAL_BASE + 0x2C;
		private readonly static int INDEX_FSEND = INDEX_GLOBAL_BASE + 0x2E;
		/// <summary>
		/// The communication mode region starts at 0x90 and holds four one-byte fields, 0x90 to
		/// 0x93.
		/// </summary>
		private readonly static int INDEX_COMMUNICATIONMODE_BASE = 0x80 + 0x10;
		private readonly static int INDEX_FLMDP = INDEX_COMMUNICATIONMODE_BASE;
		private readonly static int INDEX_CMOD = INDEX_COMMUNICATIONMODE_BASE + 0x01;
		private readonly static int INDEX_CMMNO = INDEX_COMMUNICATIONMODE_BASE + 0x02;
		private readonly static int INDEX_CFLG = INDEX_COMMUNICATIONMODE_BASE + 0x03;
		/// <summary>
		/// The signature region starts at 0xA0. The 32 signature bytes run to 0xBF, MEMSIZE sits at
		/// 0xC0, the block addresses at 0xD0 and 0xD4, and the four firmware words end at 0xEF.
		/// </summary>
		private readonly static int INDEX_SIGNATURE_BASE = 0xA0;
		private readonly static int INDEX_SIGNATURE = INDEX_SIGNATURE_BASE;
		private readonly static int INDEX_MEMSIZE = INDEX_SIGNATURE_BASE + 0x20;
		private readonly static int INDEX_SBLOCK = INDEX_SIGNATURE_BASE + 0x24;
		private readonly static int INDEX_EBLOCK = INDEX_SIGNATURE_BASE + 0x26;
		private readonly static int INDEX_MOD = INDEX_SIGNATURE_BASE + 0x28;
		private readonly static int INDEX_SIGNO = INDEX_SIGNATURE_BASE + 0x29;
		private readonly static int INDEX_BLOCKADDRESS = INDEX_SIGNATURE_BASE + 0x2A;
		private readonly static int INDEX_SAVENO = INDEX_SIGNATURE_BASE + 0x2B;
		private readonly static int INDEX_SBADD = INDEX_SIGNATURE_BASE + 0x30;
		private readonly static int INDEX_EBADD = INDEX_SIGNATURE_BASE + 0x34;
		private readonly static int INDEX_DFWV1 = INDEX_SIGNATURE_BASE + 0x40;
		private readonly static int INDEX_DFWV2 = INDEX_SIGNATURE_BASE + 0x44;
		private readonly static int INDEX_DFWV3 = INDEX_SIGNATURE_BASE + 0x48;
		private readonly static int INDEX_DFWV4 = INDEX_SIGNATURE_BASE + 0x4C;
		/// <summary>
		/// The memory block table holds 1024 four-byte entries from 0xF0 to 0x10EF. The parameter
		/// block table follows directly at 0x10F0 with 100 entries (400 bytes) ending at 0x127F.
		/// STABLE's 130 bytes start at 0x1280, and the slot byte sits at 0x1310.
		/// </summary>
		private readonly static int INDEX_MEMORYBLOCKTABLE_PARAMETER = 0x0F0;
		private readonly static int MEMORYBLOCK_COUNT = 1024;
		private readonly static int INDEX_PARAMETERBLOCKTABLE_PARAMETER = 0x10F0;
		private readonly static int INDEX_STABLE_PARAMETER = 0x1280;
		private readonly static int STABLE_PARAMETER_COUNT = 130;
		private readonly static int INDEX_HEX = 0x1310;
		protected static readonly string EOF_OR_NULL = "\0";
		/// <summary>
		/// SIGNATURE_PARAMETER_COUNT serves two purposes: it is the signature byte length in the
		/// image, and it is the number of SignatureSetting entries scanned when building from a
		/// parameter file.
		/// </summary>
		private const int SIGNATURE_PARAMETER_COUNT = 32;
		/// <summary>
		/// Only this many bytes of a parameter file signature are copied; the remaining 15 bytes of
		/// the 32-byte buffer stay zero.
		/// </summary>
		private const int SIGNATURE_PARAMETER_SIG_SIZE = 17;
		private const int PARAMETERBLOCKTABLE_PARAMETER_COUNT = 100;
		private const int PARAMETERBLOCKTABLE_SIZE = 400;

		private const int PARAMETERBLOCK_BASE = 0x1B80;

		// Parameter
		private ushort settingFileVersion;
		private uint sCrc;
		private uint pNo = 0;
		private ushort pVer = 0;
		private string pfName;
		private string sfName;
		private FlowType flow;
		private RType typeR;
		private SiType typeSi;
		private BType typeB;
		private EType typeE;
		private SeType typeSe;
		private RdType typeRd;
		/// <summary>
		/// The high nibble is the whole part of the clock multiplier and the low nibble the tenths.
		/// For example, 0x25 is shown as "2.5" and becomes multiplier 2.5 in ToByteArray; 0 means
		/// no multiplier.
		/// </summary>
		private byte multi;
		private VolTageType vdd;
		private ClockModeType clkMod;
		private CommandOptionsType cmdOpt;
		private SecurityFlagSettingType sf;
		/// <summary>
		/// Three bytes read from 0x65; ToByteArray indexes elements 0 to 2, so the array must hold
		/// at least three.
		/// </summary>
		private byte[] rs;
		private byte count;
		private StandAloneModeType sa;
		private byte bootBlockCluster;
		private ShowAddressType showAddress;
		private byte vddMin;
		private uint clkx1;
		private uint sck;
		private uint bps;
		private uint resetTime;
		private uint resetTimeT;
		private uint resetDelayTime;
		private uint resetDelayTimeT;
		private ushort fsStart;
		private ushort fsEnd;
		private byte flmdp;
		private CmodType communicationMode;
		private byte cmmNo;
		private CustomFlagType customFlag;
		/// <summary>
		/// 32 bytes; ToByteArray copies its full length to 0xA0, so a longer array would spill past
		/// the signature region.
		/// </summary>
		private byte[] signature;
		private uint memorySize;
		private ushort startBlock;
		private ushort endBlock;
		private OperationAreaType programMode;
		/// <summary>
		/// Index into the parameter file's SignatureSetting; ToByteArray uses it to pick the PRMB
		/// row.
		/// </summary>
		private byte sigNo;
		/// <summary>
		/// Stored at the byte after MOD and exposed as the ShowAddressType property, separate from
		/// showAddress in the common region.
		/// </summary>
		private ShowAddressType blockType;
		private byte saveNo;
		private uint startBlockAddress;
		private uint endBlockAddress;
		private uint deviceFirmWareVersion1 = 0;
		private uint deviceFirmWareVersion2 = 0;
		private uint deviceFirmWareVersion3 = 0;
		private uint deviceFirmWareVersion4 = 0;
		/// <summary>
		/// 1024 entries. The MemBlock, PrmBlock and STable properties return these arrays
		/// themselves, so element writes by callers change this object.
		/// </summary>
		private uint[] memoryBlock;
		/// <summary>
		/// Filled on read but not written back: ToByteArray writes a table recomputed from the
		/// parameter file instead.
		/// </summary>
		private uint[] parameterBlock;
		/// <summary>
		/// Likewise, this is not written back: ToByteArray fills STABLE from the parameter file's
		/// K-value tables.
		/// </summary>
		private byte[] sTable;

		private HexFileSaveSlotNoNECEL hexFileSlotType;

		/// <summary>
		/// Needed on every path. The byte-array path takes PNo, PVer and PfName from it, and
		/// ToByteArray reads SignatureSetting, PrmBlock, CommunicationModeSetting and the K-value
		/// tables from it.
		/// </summary>
		private PRMFileNECEL paramData;
		/// <summary>
		/// True when the object was built from a parameter file or from a null byte array.
		/// </summary>
		private bool isNewSettingFile;

		#region コンストラクタ
		/// <summary>
		/// Chain target for both internal constructors; it leaves every field at its declared
		/// default.
		/// </summary>
		private SETFileNECEL()
		{ }

		/// <summary>
		/// パラメータファイルから初期化
		/// </summary>
		/// <param name="paramData">パラメータファイル</param>
		/// <param name="settingData">機能動作設定ファイルデータ</param>
		internal SETFileNECEL(PRMFileNECEL paramData, byte[] settingData)
			: this()
		{
			// This must be assigned before AnalyzedData runs, because
			// AnalyzeSettingFileInformation reads PNo, PVer and PfName from it rather than from
			// the bytes.
			this.paramData = paramData;
			AnalyzedData(settingData);
		}
		/// <summary>
		/// パラメータファイルから初期化
		/// </summary>
		/// <param name="paramData">パラメータファイル</param>
		/// <param name="settingName">機能動作設定名</param>
		internal SETFileNECEL(PRMFile paramData, string settingName)
			: this()
		{
			// AnalyzedDataFromParam assigns paramData itself, casting it to PRMFileNECEL.
			AnalyzedDataFromParam(paramData, settingName);
		}
		#endregion

		/// <summary>
		/// 通信モードを文字列化して返す
		/// </summary>
		/// <returns>通信モード</returns>
		public override string GetModeString()
		{
			// Any value outside the four listed modes, including an undefined byte read from an
			// image, yields "Unknown".
			switch (communicationMode)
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
		/// 供給クロックを文字列化して返す
		/// </summary>
		/// <returns>供給クロック</returns>
		public override string GetSupplyOscillatorString()
		{
			//内部発振の場合
			if ((customFlag & CustomFlagType.NotEntry) == CustomFlagType.NotEntry)
			{
				// This is a bit test, so other flags set in the same byte do not change the
				// result.
				return "Internal";
			}
			//CLKX1作成
			StringBuilder clkx1String = new StringBuilder();
			// "#,##0" groups thousands using the current culture, so 8000000 becomes "8,000,000"
			// in an English culture.
			clkx1String.Append(clkx1.ToString("#,##0"));
			if (multi == 0)
			{
				clkx1String.Append(" Hz");
			}
			else
			{
				// With multi 0x25 this appends " Hz * 2.5", giving "8,000,000 Hz * 2.5".
				clkx1String.AppendFormat(" Hz * {0}.{1}", (multi >> 4), (multi & 15));
			}
			// The target-clock note is added after any multiplier text.
			if (clkMod == ClockModeType.TARGET_CLOCK)
			{
				clkx1String.Append(" On Target");
			}
			return clkx1String.ToString();
		}
		/// <summary>
		/// 操作対象を文字列化して返す
		/// </summary>
		/// <returns>操作対象</returns>
		public override string GetOperationModeString()
		{
			// Chip mode shows only the enum name; every other mode also gets the block address
			// range.
			if (programMode == OperationAreaType.Chip)
			{
				return Enum.GetName(typeof(OperationAreaType), programMode);
			}
			StringBuilder operationAreaString = new StringBuilder();
			operationAreaString.Append(Enum.GetName(typeof(OperationAreaType), programMode));
			// Addresses are padded to eight hex digits, for example "Block 00000000 - 0000FFFF".
			// Enum.GetName returns null for an undefined value, and appending null adds nothing.
			operationAreaString.AppendFormat(" {0} - {1}", startBlockAddress.ToString("X8"), endBlockAddress.ToString("X8"));
			return operationAreaString.ToString();
		}

		/// <summary>
		/// 通信速度を文字列化して返す
		/// </summary>
		/// <returns>通信速度</returns>
		public override string GetCommunicationSpeed()
		{
			StringBuilder communicationSpeedString = new StringBuilder();
			// Both UART variants report bps; SIO, SIO with handshake and any other value report
			// the SCK frequency in Hz.
			if (communicationMode == CmodType.UART
				|| communicationMode == CmodType.SinglewireUART)
			{
				//UART、SWUART時
				communicationSpeedString.Append(bps.ToString("#,##0"));
				communicationSpeedString.Append(" bps");
			}
			else
			{
				//SIO時
				communicationSpeedString.Append(sck.ToString("#,##0"));
				communicationSpeedString.Append(" Hz");
			}
			return communicationSpeedString.ToString();
		}

		/// <summary>
		/// プログラムフラッシュに使用するHEXファイルのスロット番号を取得します
		/// </summary>
		/// <returns>プログラムフラッシュに使用するHEXファイルのスロット番号</returns>
		public override HexFileSaveSlotNo GetProgramFlashUseHexFileSlotNo()
		{
			// The cast keeps the underlying number, so each NECEL slot maps to the
			// HexFileSaveSlotNo member with the same numeric value.
			return (HexFileSaveSlotNo)hexFileSlotType;
		}

		/// <summary>
		/// データフラッシュに使用するHEXファイルのスロット番号を取得します
		/// </summary>
		/// <returns>データフラッシュに使用するHEXファイルのスロット番号</returns>
		public override HexFileSaveSlotNo GetDataFlashUseHexFileSlotNo()
		{
			// This device has no data flash, in line with GetDMemSize returning 0.
			return HexFileSaveSlotNo.None;
		}

		/// <summary>
		/// ユーザーブートフラッシュに使用するHEXファイルのスロット番号を取得します
		/// </summary>
		/// <returns>ユーザーブートフラッシュに使用するHEXファイルのスロット番号</returns>
		public override HexFileSaveSlotNo GetUserBootFlashUseHexFileSlotNo()
		{
			return HexFileSaveSlotNo.None;
		}

		/// <summary>
		/// プログラムフラッシュに使用するHEXファイルのスロットを取得します
		/// </summary>
		/// <returns>プログラムフラッシュに使用するHEXファイルのスロット名</returns>
		public override string GetProgramFlashUseHexFileSlotString()
		{
			StringBuilder hexFlash = new StringBuilder();
			if (hexFileSlotType >= HexFileSaveSlotNoNECEL.Slot1 && hexFileSlotType <= HexFileSaveSlotNoNECEL.Slot2)
			{
				// The stored slots run from 0 to 3 while the displayed names run from 1 to 4, so
				// Slot1 (stored as 0) appears as "Hex File 1". Values outside Slot1 to Slot2 show
				// as "-".
				int index = (int)hexFileSlotType + 1;	// プログラムフラッシュに使用するHEXファイルのスロットの内部フォーマットが 0～3 の為１プラスして調整
				hexFlash.Append("Hex File " + index.ToString());
			}
			else
			{
				hexFlash.Append("-");
			}
			return hexFlash.ToString();
		}

		/// <summary>
		/// データフラッシュに使用するHEXファイルのスロットを取得します
		/// </summary>
		/// <returns>データフラッシュに使用するHEXファイルのスロット名</returns>
		public override string GetDataFlashUseHexFileSlotString()
		{
			// ※本デバイスではデータフラッシュメモリーは存在していません
			return "None";
		}

		/// <summary>
		/// ユーザーブートフラッシュに使用するHEXファイルのスロットを取得します
		/// </summary>
		/// <returns>ユーザーブートフラッシュに使用するHEXファイルのスロット名</returns>
		public override string GetUserFlashUseHexFileSlotString()
		{
			// ※本デバイスではユーザーブートフラッシュメモリーは存在していません
			return "None";
		}

		#region override SETFile（内部用）
		/// <summary>
		/// ファイルに含まれているプログラムフラッシュのサイズを取得する
		/// </summary>
		/// <returns>ファイルに含まれているプログラムフラッシュのサイズ</returns>
		internal override uint GetPMemSize()
		{
			// The value comes from 0xC0 of the image or from the chosen SignatureSetting entry;
			// GetAddressList's chip range uses the same value.
			return memorySize;
		}

		/// <summary>
		/// ファイルに含まれているデータフラッシュのサイズを取得する
		/// </summary>
		/// <returns>ファイルに含まれているデータフラッシュのサイズ</returns>
		internal override uint GetDMemSize()
		{
			// ※本デバイスではデータフラッシュメモリは存在していないので、常にゼロを返す
			return 0;
		}

		/// <summary>
		/// ファイルに含まれているユーザーブートフラッシュのサイズを取得する
		/// </summary>
		/// <returns>ファイルに含まれているユーザーブートフラッシュのサイズ</returns>
		internal override uint GetUMemSize()
		{
			// ※本デバイスではユーザーブートフラッシュメモリーは存在していないので、常にゼロを返す
			return 0;
		}

		/// <summary>
		/// ファイルに含まれている動作フローのタイプを取得する
		/// </summary>
		/// <returns>ファイルに含まれている動作フローのタイプ</returns>
		internal override FlowType GetFlowType()
		{
			// ※動作フローパラメーターの設定値を返す
			return Flow;
		}
		#endregion
		#region override SETFile（外部公開用）
		/// <summary>
		/// ファイルに含まれている動作Rフローの読み出しが可能かどうか
		/// </summary>
		/// <returns>動作Rフローの読み出しが可能な場合はtrue、不可能な場合はfalse</returns>
		public override bool IsReadableDevice()
		{
			// Only READ_ENABLE counts; any other stored value, including undefined ones, means not
			// readable.
			if (typeRd == RdType.READ_ENABLE)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// ログを有効にしているかどうか
		/// </summary>
		/// <returns>ログを有効にしている場合はtrue、無効にしている場合はfalse</returns>
		public override bool IsLog()
		{
			// Both conditions are needed: a zero count gives false even with a stand-alone mode
			// set, and the mode test relies on enum ordering above NoOperation.
			if (count > 0 && sa > StandAloneModeType.NoOperation)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// ファイルに含まれている動作フローのベリファイの有効、無効を取得する
		/// </summary>
		/// <returns>ベリファイフローのベリファイが有効な場合はtrue、無効な場合はfalse</returns>
		public override bool IsVerifiableDevice()
		{
			// Only FlowB turns verification off; every other flow value, including undefined ones,
			// reports true.
			if (this.Flow == FlowType.FlowB)
			{
				//フローBの場合は無効
				return false;

			}
			return true;
		}

		/// <summary>
		/// ファイルに含まれている動作フローのブランクチェックの有効、無効を取得する
		/// </summary>
		/// <returns>本デバイスはブランクチェックが必ず必要で、ブランクチェックが無効という設定が無い为、常にtrueを返す</returns>
		public override bool IsBlankDevice()
		{
			// ※本デバイスはブランクチェックが必ず必要で、ブランクチェックが無効という設定が無い为、常にtrueを返す
			return true;
		}

		/// <summary>
		/// ファイルに含まれている動作フローの書き込みの有効、無効を取得する
		/// </summary>
		/// <returns>本デバイスは必ず書き込む為、常にtrueを返す</returns>
		public override bool IsProgramDevice()
		{
			// ※本デバイスはプログラムモードに関わらず、書き込み対象となる為、常にtrueを返す
			return true;
		}

		/// <summary>
		/// ファイルに含まれているチェックサムの有効、無効を取得する
		/// </summary>
		/// <returns>本デバイスは常にチェックサムチェックを行う為、常にtrueを返す</returns>
		public override bool IsCheckSumDevice()
		{
			// ※本デバイス実装上の制約でプログラムモードに関わらず、常に実施となる仕様の為、常にtrueを返す
			return true;
		}

		/// <summary>
		/// ファイルに含まれているセキュリティの設定の有効、無効を取得する
		/// </summary>
		/// <returns>本デバイスは必ず書き込む為、常にtrueを返す</returns>
		public override bool IsSecurableDevice()
		{
			// Returns true whatever sf holds.
			return true;
		}

		/// <summary>
		/// ファイルに含まれているデバイス認証の有効、無効を取得する
		/// </summary>
		/// <returns>動作フローの認証が有効な場合はtrue、無効な場合はfalse</returns>
		public override bool IsSignatureDevice()
		{
			// Same rule as IsVerifiableDevice: FlowB alone disables signature checking.
			if (this.Flow == FlowType.FlowB)
			{
				//フローBの場合は無効
				return false;
			}
			return true;
		}

		/// <summary>
		/// 機能動作設定画面のStandAlone設定を取得する
		/// </summary>
		/// <returns>StandAlone設定</returns>
		public override StandAloneModeType GetStandAloneMode()
		{
			return sa;
		}

		/// <summary>
		/// 内部データから設定ファイルの情報を表示する。
		/// </summary>
		/// <param name="settingData">設定ファイルのデータ</param>
		public override void AnalyzedData(byte[] settingData)
		{
			//ファイルの存在チェック
			if (settingData == null)
			{
				// A null array only marks the object as new; every field keeps its default and the
				// array fields stay null.
				isNewSettingFile = true;
				return;
			}
			// The steps that follow run in this order for a reason: AnalyzeSettingFileInformation
			// must come before AnalyzeSignature, since the latter compares the settingFileVersion
			// it sets with SFVer.
			isNewSettingFile = false;

			//設定ファイル情報
			AnalyzeSettingFileInformation(settingData);

			//動作フローパラメータ設定
			AnalyzeFlowParameter(settingData);

			//動作制御共通パラメータ設定
			AnalyzeGrobalParameter(settingData);

			//通信モード別パラメータ設定
			AnalyzeCommunicationMode(settingData);
			//signature
			AnalyzeSignature(settingData);

			//メモリアーリアブロックテーブル
			AnalyzeMemoryBlockTable(settingData);

			//プログラムオーバーヘッドブロックテーブル
			AnalyzeParameterBlockTable(settingData);

			//STABLE
			AnalyzeSTable(settingData);

			// HEXファイルスロット(内部情報)
			analyzeHexSlotType(settingData);

			// マルチワイヤクロック出力設定
			this.scMode = settingData[SC_MODE_INDEX] == 1;

			// マルチワイヤパラメータ設定
			byte[] scParam = new byte[32];
			// The 32-byte block at 0x3E01 is the one ToByteArray writes from GetScByte. This read,
			// the slot byte and the SC mode byte sit outside any try block, so a short array
			// throws here without being wrapped.
			Array.Copy(settingData, 0x3E01, scParam, 0, scParam.Length);
			this.SetScByte(scParam);

		}

		/// <summary>
		/// パラメータファイル情報から設定ファイルの情報を表示する。
		/// </summary>
		/// <param name="paramData">パラメータファイル</param>
		/// <param name="settingName">機能動作設定名</param>
		public override void AnalyzedDataFromParam(PRMFile paramData, string settingName)
		{
			// The "as" cast yields null for other parameter file types. The first step then fails
			// with NullReferenceException, which its catch block wraps in ArgumentException.
			this.paramData = paramData as PRMFileNECEL;
			// Marked new even though every field is filled, because nothing was read from an
			// image.
			isNewSettingFile = true;

			//設定ファイル情報
			this.setSettingFileInformationFromParam(settingName);

			//動作フローパラメータ設定
			this.setFlowParameterFromParam();

			//動作制御共通パラメータ設定
			this.setGrobalParameterFromParam();

			//通信モード別パラメータ設定
			this.setCommunicationModeFromParam();
			//signature
			this.setSignatureFromParam();

			//メモリアーリアブロックテーブル
			this.setMemoryBlockTableFromParam();

			//プログラムオーバーヘッドブロックテーブル
			this.setParameterBlockTableFromParam();

			//STABLE
			this.setSTableFromParam();

			// HEXファイルスロット(内部情報)
			this.createAnalyzeHexSlotType();

			// Stand Alone設定(初期化)
			this.setStandAlone();
	
			// マルチワイヤクロック出力設定
			this.scMode = false;

		}

		/// <summary>
		/// 現在の設定から書き込み範囲のアドレスのみ取得する
		/// </summary>
		/// <returns>書き込み範囲のアドレス情報</returns>
		public override uint[] GetAddressList()
		{
			// Chip mode returns {0, MEMSIZE}, for example {0, 0x10000} for a 64 KB size. Block
			// mode returns the stored start and end addresses, and any other mode returns an empty
			// array.
			if (MOD == OperationAreaType.Chip)
			{
				uint[] address = { 0x00000000, MEMSIZE };
				return address;
			}
			else if (MOD == OperationAreaType.Block)
			{
				uint[] address = { SBADD, EBADD };
				return address;
			}
			else
			{
				//GG以下のMODなら何もせず終了
				return new uint[0];
			}
		}
		#endregion

		/// <summary>
		/// 新しい設定ファイルバージョンを取得する
		/// </summary>
		/// <returns>設定ファイルバージョン</returns>
		public ushort GetNewSetFileVer()
		{
			// This is the same SFVer value that new files receive and that older files are
			// compared against when read.
			return SFVer;
		}

		#region AnalyzedData用
		/// <summary>
		/// 設定ファイル情報を内部データに反映させる
		/// </summary>
		/// <param name="paramData">機能動作設定ファイルの設定データ</param>
		private void AnalyzeSettingFileInformation(byte[] paramData)
		{
			// The catch block rethrows only exceptions whose runtime type is exactly Exception or
			// SystemException. Subclasses such as IndexOutOfRangeException, or the argument
			// exceptions BitConverter throws on a short array, are wrapped in
			// ArgumentException("Analytical failure", "settingData") with the original kept as the
			// inner exception.
			try
			{
				// 設定ファイルバージョン
				settingFileVersion = BitConverter.ToUInt16(paramData, INDEX_SFVer);
				//SCRC
				sCrc = BitConverter.ToUInt32(paramData, INDEX_SCRC);
				// PNO
				pNo = this.paramData.PNo;
				// PVER
				pVer = this.paramData.PVer;
				// PfName
				pfName = this.paramData.PfName;
				//SfName
				List<byte> bBuffer = new List<byte>();
				// The name ends at the first zero byte or after 32 bytes, whichever comes first; a
				// zero at 0x30 gives an empty name.
				for (int i = 0; i < SFNAME_LENGTH; i++)
				{
					if (paramData[INDEX_SFNAME + i] == 0x00) break;
					bBuffer.Add(paramData[INDEX_SFNAME + i]);
				}
				Encoding sjis = Encoding.GetEncoding("Shift_JIS");
				// The same code page is used when ToByteArray writes the name back.
				sfName = sjis.GetString(bBuffer.ToArray());
			}
			catch (Exception ex)
			{
				if (ex.GetType() == typeof(Exception))
				{
					throw;
				}
				else if (ex.GetType() == typeof(SystemException))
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
		/// 動作フローパラメータを内部データに反映させる
		/// </summary>
		/// <param name="paramData">機能動作設定ファイルの設定データ</param>
		private void AnalyzeFlowParameter(byte[] paramData)
		{
			try
			{
				// Each byte is cast to its enum without checking, so undefined values are kept as
				// plain numbers.
				this.flow = (FlowType)paramData[INDEX_FLOW];
				this.typeR = (RType)paramData[INDEX_TYPER];
				this.typeSi = (SiType)paramData[INDEX_TYPESI];
				this.typeB = (BType)paramData[INDEX_TYPEB];
				this.typeE = (EType)paramData[INDEX_TYPEE];
				this.typeSe = (SeType)paramData[INDEX_TYPESE];
				this.typeRd = (RdType)paramData[INDEX_TYPERD];
			}
			catch (Exception ex)
			{
				if (ex.GetType() == typeof(Exception))
				{
					throw;
				}
				else if (ex.GetType() == typeof(SystemException))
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
		/// 動作制御共通パラメータを内部データに反映させる
		/// </summary>
		/// <param name="paramData">機能動作設定ファイルの設定データ</param>
		private void AnalyzeGrobalParameter(byte[] paramData)
		{
			try
			{
				// The raw nibble-coded multiplier byte is stored as is.
				this.multi = paramData[INDEX_MULTI];
				this.vdd = (VolTageType)paramData[INDEX_VDD];
				this.clkMod = (ClockModeType)paramData[INDEX_CLKMOD];
				this.cmdOpt = (CommandOptionsType)paramData[INDEX_CO];
				this.sf = (SecurityFlagSettingType)paramData[INDEX_SF];
				this.rs = new byte[RS_PARAMETER_COUNT];
				// Copies the three RS bytes at 0x65 to 0x67 into a new array.
				Buffer.BlockCopy(paramData, INDEX_RS, this.rs, 0, RS_PARAMETER_COUNT);
				this.count = paramData[INDEX_COUNT];
				this.sa = (StandAloneModeType)paramData[INDEX_SA];
				this.bootBlockCluster = paramData[INDEX_BC];
				this.showAddress = (ShowAddressType)paramData[INDEX_SHOW_ADDRESS];
				this.vddMin = paramData[INDEX_VDDMIN];
				// BitConverter reads in machine byte order, while ToByteArray writes low byte
				// first; the two agree on little-endian machines.
				this.clkx1 = BitConverter.ToUInt32(paramData, INDEX_CLKX1);
				this.sck = BitConverter.ToUInt32(paramData, INDEX_SCK);
				this.bps = BitConverter.ToUInt32(paramData, INDEX_BPS);
				this.resetTime = BitConverter.ToUInt32(paramData, INDEX_RTIME);
				this.resetTimeT = BitConverter.ToUInt32(paramData, INDEX_RTIMET);
				this.resetDelayTime = BitConverter.ToUInt32(paramData, INDEX_RDTIME);
				this.resetDelayTimeT = BitConverter.ToUInt32(paramData, INDEX_RDTIMET);
				// The two-byte values FSSTART and FSEND sit at 0x8C and 0x8E.
				this.fsStart = BitConverter.ToUInt16(paramData, INDEX_FSSTART);
				this.fsEnd = BitConverter.ToUInt16(paramData, INDEX_FSEND);
			}
			catch (Exception ex)
			{
				if (ex.GetType() == typeof(Exception))
				{
					throw;
				}
				else if (ex.GetType() == typeof(SystemException))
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
		/// 通信モード別パラメータを内部データに反映させる
		/// </summary>
		/// <param name="paramData">機能動作設定ファイルの設定データ</param>
		private void AnalyzeCommunicationMode(byte[] paramData)
		{
			try
			{
				this.flmdp = paramData[INDEX_FLMDP];
				// Mode and flags are cast unchecked; an undefined mode makes GetModeString return
				// "Unknown".
				this.communicationMode = (CmodType)paramData[INDEX_CMOD];
				this.cmmNo = paramData[INDEX_CMMNO];
				this.customFlag = (CustomFlagType)paramData[INDEX_CFLG];
			}
			catch (Exception ex)
			{
				if (ex.GetType() == typeof(Exception))
				{
					throw;
				}
				else if (ex.GetType() == typeof(SystemException))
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
		/// 認証情報設定を内部データに反映させる
		/// </summary>
		/// <param name="paramData">機能動作設定ファイルの設定データ</param>
		private void AnalyzeSignature(byte[] paramData)
		{
			try
			{
				this.signature = new byte[SIGNATURE_PARAMETER_COUNT];
				// All 32 signature bytes are kept, including any beyond the 17 that a parameter
				// file supplies.
				Buffer.BlockCopy(paramData, INDEX_SIGNATURE, this.signature, 0, SIGNATURE_PARAMETER_COUNT);
				this.memorySize = BitConverter.ToUInt32(paramData, INDEX_MEMSIZE);
				this.startBlock = BitConverter.ToUInt16(paramData, INDEX_SBLOCK);
				this.endBlock = BitConverter.ToUInt16(paramData, INDEX_EBLOCK);
				this.programMode = (OperationAreaType)paramData[INDEX_MOD];
				this.sigNo = paramData[INDEX_SIGNO];
				this.blockType = (ShowAddressType)paramData[INDEX_BLOCKADDRESS];
				this.saveNo = paramData[INDEX_SAVENO];
				// For images older than SFVer, the SIGNO byte at 0xC9 is ignored and the SAVENO
				// value at 0xCB is used instead, so both are written back equal.
				if (settingFileVersion < SFVer)
				{
					sigNo = saveNo;
				}
				this.startBlockAddress = BitConverter.ToUInt32(paramData, INDEX_SBADD);
				this.endBlockAddress = BitConverter.ToUInt32(paramData, INDEX_EBADD);
				this.deviceFirmWareVersion1 = BitConverter.ToUInt32(paramData, INDEX_DFWV1);
				this.deviceFirmWareVersion2 = BitConverter.ToUInt32(paramData, INDEX_DFWV2);
				this.deviceFirmWareVersion3 = BitConverter.ToUInt32(paramData, INDEX_DFWV3);
				this.deviceFirmWareVersion4 = BitConverter.ToUInt32(paramData, INDEX_DFWV4);
			}
			catch (Exception ex)
			{
				if (ex.GetType() == typeof(Exception))
				{
					throw;
				}
				else if (ex.GetType() == typeof(SystemException))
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
		/// メモリデリアブロックテーブルを内部データに反映させる
		/// </summary>
		/// <param name="paramData">機能動作設定ファイルの設定データ</param>
		private void AnalyzeMemoryBlockTable(byte[] paramData)
		{
			try
			{
				this.memoryBlock = new uint[MEMORYBLOCK_COUNT];
				// Entry i is read from 0xF0 + 4*i; for example, the last entry, 1023, starts at
				// 0x10EC.
				for (int i = 0; i < MEMORYBLOCK_COUNT; i++)
				{
					this.memoryBlock[i] = BitConverter.ToUInt32(paramData, INDEX_MEMORYBLOCKTABLE_PARAMETER + (4 * i));
				}
			}
			catch (Exception ex)
			{
				if (ex.GetType() == typeof(Exception))
				{
					throw;
				}
				else if (ex.GetType() == typeof(SystemException))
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
		/// プログラムオーバーヘッドブロックテーブルを内部データに反映させる
		/// </summary>
		/// <param name="paramData">機能動作設定ファイルの設定データ</param>
		private void AnalyzeParameterBlockTable(byte[] paramData)
		{
			try
			{
				this.parameterBlock = new uint[PARAMETERBLOCKTABLE_PARAMETER_COUNT];
				for (int i = 0; i < PARAMETERBLOCKTABLE_PARAMETER_COUNT; i++)
				{
					// The last entry, i = 99, is at 0x10F0 + 396 = 0x127C.
					int index = INDEX_PARAMETERBLOCKTABLE_PARAMETER + (4 * i);
					this.parameterBlock[i] = BitConverter.ToUInt32(paramData, index);
				}
			}
			catch (Exception ex)
			{
				if (ex.GetType() == typeof(Exception))
				{
					throw;
				}
				else if (ex.GetType() == typeof(SystemException))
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
		/// STABLEを内部データに反映させる
		/// </summary>
		/// <param name="paramData">機能動作設定ファイルの設定データ</param>
		private void AnalyzeSTable(byte[] paramData)
		{
			try
			{
				this.sTable = new byte[STABLE_PARAMETER_COUNT];
				// The 130 bytes at 0x1280 to 0x1301 are copied unchanged.
				Buffer.BlockCopy(paramData, INDEX_STABLE_PARAMETER, this.sTable, 0, STABLE_PARAMETER_COUNT);
			}
			catch (Exception ex)
			{
				if (ex.GetType() == typeof(Exception))
				{
					throw;
				}
				else if (ex.GetType() == typeof(SystemException))
				{
					throw;
				}
				else
				{
					throw new ArgumentException("Analytical failure", "settingData", ex);
				}
			}
		}
		#endregion

		#region AnalyzedDataFromParam用
		/// <summary>
		/// パラメータファイル情報から設定ファイル情報を作成する。
		/// </summary>
		/// <param name="settingName">機能動作設定名</param>
		private void setSettingFileInformationFromParam(string settingName)
		{
			try
			{
				// A new file takes the current SFVer and a zero CRC; the real CRC is computed only
				// when ToByteArray runs.
				this.settingFileVersion = SFVer;
				this.sCrc = 0;
				this.pNo = paramData.PNo;
				this.pVer = paramData.PVer;
				this.pfName = paramData.PfName;
				this.SfName = settingName;
			}
			catch (Exception ex)
			{
				if (ex.GetType() == typeof(Exception))
				{
					throw;
				}
				else if (ex.GetType() == typeof(SystemException))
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
		/// パラメータファイル情報から動作フローパラメータを作成する。
		/// </summary>
		private void setFlowParameterFromParam()
		{
			try
			{
				// The flow settings are copied directly from the parameter file's defaults.
				this.flow = paramData.Flow;
				this.typeR = paramData.TypeR;
				this.typeSi = paramData.TypeSi;
				this.typeB = paramData.TypeB;
				this.typeE = paramData.TypeE;
				this.typeSe = paramData.TypeSe;
				this.typeRd = paramData.TypeRd;
			}
			catch (Exception ex)
			{
				if (ex.GetType() == typeof(Exception))
				{
					throw;
				}
				else if (ex.GetType() == typeof(SystemException))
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
		/// パラメータファイル情報から動作制御共通パラメータを作成する。
		/// </summary>
		private void setGrobalParameterFromParam()
		{
			try
			{
				// Uses the first multiplier entry the parameter file lists.
				this.multi = paramData.Multi[0];
				this.vdd = VolTageType.OutputTarget;
				this.clkMod = ClockModeType.STICKWRITER_OUTPUT;
				this.cmdOpt = paramData.Codef;
				this.sf = paramData.SfDef;
				// RS starts as three zero bytes, so ToByteArray can index them.
				this.rs = new byte[RS_PARAMETER_COUNT];
				this.count = 0;
				// Together with a count of 0, this makes IsLog return false for a new file.
				this.sa = StandAloneModeType.NoOperation;
				this.bootBlockCluster = 0;
				this.showAddress = ShowAddressType.Block;
				this.vddMin = paramData.VddMin;
				this.clkx1 = paramData.Clkx1Def;
				this.sck = paramData.SckDef;
				this.bps = paramData.BpsDef;
				this.resetTime = 0;
				this.resetTimeT = 0;
				this.resetDelayTime = 0;
				this.resetDelayTimeT = 0;
				this.fsStart = 0x0000;
				// This finds the first SignatureSetting entry with a nonzero BLOCK, the same scan
				// setSignatureFromParam repeats, so both pick the same entry. For example, if that
				// entry has BLOCK 64, fsEnd becomes 63.
				int index = 0;
				for (; index < SIGNATURE_PARAMETER_COUNT; index++)
				{
					if (paramData.SignatureSetting[index].BLOCK > 0)
					{
						break;
					}
				}
				fsEnd = (ushort)(paramData.SignatureSetting[index].BLOCK - 1);
			}
			catch (Exception ex)
			{
				if (ex.GetType() == typeof(Exception))
				{
					throw;
				}
				else if (ex.GetType() == typeof(SystemException))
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
		/// パラメータファイル情報から通信モード別パラメータを作成する。
		/// </summary>
		private void setCommunicationModeFromParam()
		{
			try
			{
				// COMDef selects the communication mode entry. cmmNo stores that index, which
				// ToByteArray later uses to fetch CCLK.
				this.flmdp = paramData.CommunicationModeSetting[paramData.COMDef].FLMD;
				this.communicationMode = (CmodType)paramData.CommunicationModeSetting[paramData.COMDef].CMOD;
				this.cmmNo = paramData.COMDef;
				this.customFlag = paramData.CommunicationModeSetting[paramData.COMDef].CFLG;
			}
			catch (Exception ex)
			{
				if (ex.GetType() == typeof(Exception))
				{
					throw;
				}
				else if (ex.GetType() == typeof(SystemException))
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
		/// パラメータファイル情報から認証情報設定を作成する。
		/// </summary>
		private void setSignatureFromParam()
		{
			try
			{
				int index = 0;
				for (; index < SIGNATURE_PARAMETER_COUNT; index++)
				{
					if (paramData.SignatureSetting[index].BLOCK > 0)
					{
						break;
					}
				}
				this.signature = new byte[SIGNATURE_PARAMETER_COUNT];
				// Only 17 bytes come from the parameter file; the remaining bytes of the 32-byte
				// buffer stay zero.
				Array.Copy(paramData.SignatureSetting[index].SIG, this.signature, SIGNATURE_PARAMETER_SIG_SIZE);
				this.memorySize = paramData.SignatureSetting[index].MEMSIZE;
				this.startBlock = 0;
				// The last block index is BLOCK - 1; a zero BLOCK gives 0 instead of wrapping to
				// 65535.
				if (paramData.SignatureSetting[index].BLOCK > 0)
				{
					this.endBlock = (ushort)(paramData.SignatureSetting[index].BLOCK - 1);
				}
				else
				{
					this.endBlock = 0;
				}
				this.programMode = OperationAreaType.Chip;
				// sigNo and saveNo both take the chosen entry index, so ToByteArray selects that
				// entry's PRMB row.
				this.sigNo = (byte)index;
				this.blockType = ShowAddressType.Block;
				this.saveNo = (byte)index;
				this.startBlockAddress = 0;
				// This must follow the endBlock assignment. For example, with BLOCK 64, endBlock
				// is 63 and the end address is MemoryBlock[63].
				this.endBlockAddress = paramData.MemoryBlock[endBlock];
				this.deviceFirmWareVersion1 = paramData.SignatureSetting[index].DFWV1;
				this.deviceFirmWareVersion2 = paramData.SignatureSetting[index].DFWV2;
				this.deviceFirmWareVersion3 = paramData.SignatureSetting[index].DFWV3;
				this.deviceFirmWareVersion4 = paramData.SignatureSetting[index].DFWV4;
			}
			catch (Exception ex)
			{
				if (ex.GetType() == typeof(Exception))
				{
					throw;
				}
				else if (ex.GetType() == typeof(SystemException))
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
		/// パラメータファイル情報からメモリデリアブロックテーブルを作成する。
		/// </summary>
		private void setMemoryBlockTableFromParam()
		{
			try
			{
				this.memoryBlock = new uint[MEMORYBLOCK_COUNT];
				for (int i = 0; i < MEMORYBLOCK_COUNT; i++)
				{
					// Copies the parameter file's first 1024 memory block values.
					this.memoryBlock[i] = paramData.MemoryBlock[i];
				}
			}
			catch (Exception ex)
			{
				if (ex.GetType() == typeof(Exception))
				{
					throw;
				}
				else if (ex.GetType() == typeof(SystemException))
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
		/// パラメータファイル情報からプログラムオーバーヘッドブロックテーブルを作成する。
		/// </summary>
		private void setParameterBlockTableFromParam()
		{
			try
			{
				this.parameterBlock = new uint[PARAMETERBLOCKTABLE_PARAMETER_COUNT];
				for (int i = 0; i < PARAMETERBLOCKTABLE_PARAMETER_COUNT; i++)
				{
					// Takes row 0 of PrmBlock. ToByteArray does not use this copy; it uses the row
					// chosen by sigNo.
					this.parameterBlock[i] = paramData.PrmBlock[0, i];
				}
			}
			catch (Exception ex)
			{
				if (ex.GetType() == typeof(Exception))
				{
					throw;
				}
				else if (ex.GetType() == typeof(SystemException))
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
		/// パラメータファイル情報からSTABLEを作成する。
		/// </summary>
		private void setSTableFromParam()
		{
			try
			{
				// STABLE starts as 130 zero bytes.
				this.sTable = new byte[STABLE_PARAMETER_COUNT];
			}
			catch (Exception ex)
			{
				if (ex.GetType() == typeof(Exception))
				{
					throw;
				}
				else if (ex.GetType() == typeof(SystemException))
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
		/// 機能動作設定ファイルの初期化
		/// </summary>
		private void setStandAlone()
		{
			try
			{
				// Repeats the stand-alone default already set in setGrobalParameterFromParam.
				this.sa = StandAloneModeType.NoOperation;
			}
			catch (Exception ex)
			{
				if (ex.GetType() == typeof(Exception))
				{
					throw;
				}
				else if (ex.GetType() == typeof(SystemException))
				{
					throw;
				}
				else
				{
					throw new ArgumentException("Analytical failure", "settingData", ex);
				}
			}

		}
		#endregion

		#region AnalyzedData、AnalyzedDataFromParam共通

		/// <summary>
		/// HEXファイルスロットタイプを取得する
		/// </summary>
		/// <param name="settingData">機能動作設定ファイルの設定データ</param>
		private void analyzeHexSlotType(byte[] settingData)
		{
			// The raw byte at 0x1310 is cast to the slot enum without range checking.
			this.hexFileSlotType = (HexFileSaveSlotNoNECEL)settingData[INDEX_HEX];
		}

		/// <summary>
		/// HEXファイルスロットタイプの初期値を設定する
		/// </summary>
		private void createAnalyzeHexSlotType()
		{
			// New files use Slot1, which GetProgramFlashUseHexFileSlotString shows as "Hex File
			// 1".
			this.hexFileSlotType = HexFileSaveSlotNoNECEL.Slot1;
		}

		#endregion

		#region ToByteArray用
		/// <summary>
		/// BINデータを取得する
		/// </summary>
		/// <returns>BINデータ</returns>
		public override byte[] ToByteArray()
		{
			// The buffer starts zero-filled, so gaps between fields, string terminators and the
			// CRC bytes (until the end) are zero.
			byte[] settingData = new byte[SETTINGFILE_BINARY_SIZE];

			//設定ファイル情報
			settingData[INDEX_SFVer] = (byte)settingFileVersion;
			// Multi-byte values are written low byte first, for example version 0x0102 becomes 02
			// 01.
			settingData[INDEX_SFVer + 1] = (byte)(settingFileVersion >> 8);
			settingData[INDEX_PNO] = (byte)pNo;
			settingData[INDEX_PNO + 1] = (byte)(pNo >> 8);
			settingData[INDEX_PNO + 2] = (byte)(pNo >> 16);
			settingData[INDEX_PNO + 3] = (byte)(pNo >> 24);
			settingData[INDEX_PVER] = (byte)pVer;
			settingData[INDEX_PVER + 1] = (byte)(pVer >> 8);
			// No terminator is written; the zero-filled buffer supplies one when the name is
			// shorter than its region. ASCII encoding turns non-ASCII characters into '?'.
			byte[] bBuffer = System.Text.Encoding.ASCII.GetBytes(pfName);
			Buffer.BlockCopy(bBuffer, 0, settingData, INDEX_PFNAME, bBuffer.Length);
			Encoding sjis = Encoding.GetEncoding("Shift_JIS");
			bBuffer = sjis.GetBytes(sfName);
			// Written with Shift_JIS, and read back up to the first zero byte or 32 bytes.
			Buffer.BlockCopy(bBuffer, 0, settingData, INDEX_SFNAME, bBuffer.Length);

			//動作フローパラメータ設定
			settingData[INDEX_FLOW] = (byte)flow;
			settingData[INDEX_TYPER] = (byte)typeR;
			settingData[INDEX_TYPESI] = (byte)typeSi;
			settingData[INDEX_TYPEB] = (byte)typeB;
			settingData[INDEX_TYPEE] = (byte)typeE;
			settingData[INDEX_TYPESE] = (byte)typeSe;
			settingData[INDEX_TYPERD] = (byte)typeRd;

			//動作制御共通パラメータ設定
			settingData[INDEX_MULTI] = multi;	
			settingData[INDEX_VDD] = (byte)vdd;
			settingData[INDEX_CLKMOD] = (byte)clkMod;
			settingData[INDEX_CO] = (byte)cmdOpt;
			settingData[INDEX_SF] = (byte)sf;
			settingData[INDEX_RS] = this.rs[0];
			settingData[INDEX_RS + 1] = this.rs[1];
			settingData[INDEX_RS + 2] = this.rs[2];
			settingData[INDEX_COUNT] = count;
			settingData[INDEX_SA] = (byte)sa;
			settingData[INDEX_BC] = bootBlockCluster;
			settingData[INDEX_SHOW_ADDRESS] = (byte)showAddress;
			settingData[INDEX_VDDMIN] = vddMin;
			settingData[INDEX_CLKX1] = (byte)clkx1;
			settingData[INDEX_CLKX1 + 1] = (byte)(clkx1 >> 8);
			settingData[INDEX_CLKX1 + 2] = (byte)(clkx1 >> 16);
			settingData[INDEX_CLKX1 + 3] = (byte)(clkx1 >> 24);
			settingData[INDEX_SCK] = (byte)sck;
			settingData[INDEX_SCK + 1] = (byte)(sck >> 8);
			settingData[INDEX_SCK + 2] = (byte)(sck >> 16);
			settingData[INDEX_SCK + 3] = (byte)(sck >> 24);
			settingData[INDEX_BPS] = (byte)bps;
			settingData[INDEX_BPS + 1] = (byte)(bps >> 8);
			settingData[INDEX_BPS + 2] = (byte)(bps >> 16);
			settingData[INDEX_BPS + 3] = (byte)(bps >> 24);
			// Uses the RTime, RTimeT, RdTime and RdTimeT properties, which return the same reset
			// fields.
			settingData[INDEX_RTIME] = (byte)RTime;
			settingData[INDEX_RTIME + 1] = (byte)(RTime >> 8);
			settingData[INDEX_RTIME + 2] = (byte)(RTime >> 16);
			settingData[INDEX_RTIME + 3] = (byte)(RTime >> 24);
			settingData[INDEX_RTIMET] = (byte)RTimeT;
			settingData[INDEX_RTIMET + 1] = (byte)(RTimeT >> 8);
			settingData[INDEX_RTIMET + 2] = (byte)(RTimeT >> 16);
			settingData[INDEX_RTIMET + 3] = (byte)(RTimeT >> 24);
			settingData[INDEX_RDTIME] = (byte)RdTime;
			settingData[INDEX_RDTIME + 1] = (byte)(RdTime >> 8);
			settingData[INDEX_RDTIME + 2] = (byte)(RdTime >> 16);
			settingData[INDEX_RDTIME + 3] = (byte)(RdTime >> 24);
			settingData[INDEX_RDTIMET] = (byte)RdTimeT;
			settingData[INDEX_RDTIMET + 1] = (byte)(RdTimeT >> 8);
			settingData[INDEX_RDTIMET + 2] = (byte)(RdTimeT >> 16);
			settingData[INDEX_RDTIMET + 3] = (byte)(RdTimeT >> 24);
			settingData[INDEX_FSSTART] = (byte)fsStart;
			settingData[INDEX_FSSTART + 1] = (byte)(fsStart >> 8);
			settingData[INDEX_FSEND] = (byte)fsEnd;
			settingData[INDEX_FSEND + 1] = (byte)(fsEnd >> 8);


			//通信モード別パラメータ設定
			settingData[INDEX_FLMDP] = flmdp;
			settingData[INDEX_CMOD] = (byte)communicationMode;
			settingData[INDEX_CMMNO] = cmmNo;
			settingData[INDEX_CFLG] = (byte)customFlag;

			//signature
			Buffer.BlockCopy(signature, 0, settingData, INDEX_SIGNATURE, signature.Length);
			settingData[INDEX_MEMSIZE] = (byte)memorySize;
			settingData[INDEX_MEMSIZE + 1] = (byte)(memorySize >> 8);
			settingData[INDEX_MEMSIZE + 2] = (byte)(memorySize >> 16);
			settingData[INDEX_MEMSIZE + 3] = (byte)(memorySize >> 24);
			settingData[INDEX_SBLOCK] = (byte)startBlock;
			settingData[INDEX_SBLOCK + 1] = (byte)(startBlock >> 8);
			settingData[INDEX_EBLOCK] = (byte)endBlock;
			settingData[INDEX_EBLOCK + 1] = (byte)(endBlock >> 8);
			settingData[INDEX_MOD] = (byte)programMode;
			settingData[INDEX_SIGNO] = sigNo;
			settingData[INDEX_BLOCKADDRESS] = (byte)blockType;
			settingData[INDEX_SAVENO] = saveNo;
			settingData[INDEX_SBADD] = (byte)startBlockAddress;
			settingData[INDEX_SBADD + 1] = (byte)(startBlockAddress >> 8);
			settingData[INDEX_SBADD + 2] = (byte)(startBlockAddress >> 16);
			settingData[INDEX_SBADD + 3] = (byte)(startBlockAddress >> 24);
			settingData[INDEX_EBADD] = (byte)endBlockAddress;
			settingData[INDEX_EBADD + 1] = (byte)(endBlockAddress >> 8);
			settingData[INDEX_EBADD + 2] = (byte)(endBlockAddress >> 16);
			settingData[INDEX_EBADD + 3] = (byte)(endBlockAddress >> 24);
			settingData[INDEX_DFWV1] = (byte)DFWV1;
			settingData[INDEX_DFWV1 + 1] = (byte)(DFWV1 >> 8);
			settingData[INDEX_DFWV1 + 2] = (byte)(DFWV1 >> 16);
			settingData[INDEX_DFWV1 + 3] = (byte)(DFWV1 >> 24);
			settingData[INDEX_DFWV2] = (byte)DFWV2;
			settingData[INDEX_DFWV2 + 1] = (byte)(DFWV2 >> 8);
			settingData[INDEX_DFWV2 + 2] = (byte)(DFWV2 >> 16);
			settingData[INDEX_DFWV2 + 3] = (byte)(DFWV2 >> 24);
			settingData[INDEX_DFWV3] = (byte)DFWV3;
			settingData[INDEX_DFWV3 + 1] = (byte)(DFWV3 >> 8);
			settingData[INDEX_DFWV3 + 2] = (byte)(DFWV3 >> 16);
			settingData[INDEX_DFWV3 + 3] = (byte)(DFWV3 >> 24);
			settingData[INDEX_DFWV4] = (byte)DFWV4;
			settingData[INDEX_DFWV4 + 1] = (byte)(DFWV4 >> 8);
			settingData[INDEX_DFWV4 + 2] = (byte)(DFWV4 >> 16);
			settingData[INDEX_DFWV4 + 3] = (byte)(DFWV4 >> 24);

			//メモリアーリアブロックテーブル
			for (int i = 0; i < MEMORYBLOCK_COUNT; i++)
			{
				// The memory block table is written from memoryBlock itself, unlike the parameter
				// block and STABLE regions.
				bBuffer = BitConverter.GetBytes(memoryBlock[i]);
				Buffer.BlockCopy(bBuffer, 0, settingData, INDEX_MEMORYBLOCKTABLE_PARAMETER + (i * 4), 4);
			}

			//プログラムオーバーヘッドブロックテーブル
			int index = paramData.SignatureSetting[sigNo].PRMB;
			index--;
			uint[] parameterBlockBuf = new uint[PARAMETERBLOCKTABLE_PARAMETER_COUNT];
			for (int i = 0; i < PARAMETERBLOCKTABLE_PARAMETER_COUNT; i++)
			{
				parameterBlockBuf[i] = this.paramData.PrmBlock[index, i];
			}

			//パラメータ計算
			double multiplier = multi >> 4;
			multiplier = multiplier + ((multi & 0x0F) * 0.1);
			uint clk = this.Clkx1;
			// With the CCLK flag set, the clock comes from the selected communication mode entry
			// (cmmNo) instead of Clkx1.
			if ((CFLG & CustomFlagType.CCLK) == CustomFlagType.CCLK)
			{
				//プロトコル別なら
				clk = paramData.CommunicationModeSetting[cmmNo].CCLK;
			}
			// The raw row, clock, bps, multiplier, flow, reset time, reset delay time and the
			// MultipleFix flag go to Sg2Time.GetParameterBlock; the first 400 bytes of its result
			// fill the table at 0x10F0.
			byte[] setting = Sg2Time.GetParameterBlock(parameterBlockBuf, clk, this.bps, multiplier, this.flow, this.resetTime, this.resetDelayTime, (CFLG & CustomFlagType.MultipleFix) == CustomFlagType.MultipleFix);
			Buffer.BlockCopy(setting, 0, settingData, INDEX_PARAMETERBLOCKTABLE_PARAMETER, PARAMETERBLOCKTABLE_SIZE);

			// The WideVoltageMode bit chooses which parameter file K-value table fills STABLE;
			// either way, 130 bytes are copied to 0x1280.
			if ((this.cmdOpt & CommandOptionsType.WideVoltageMode) == CommandOptionsType.WideVoltageMode)
			{
				//ワイドモードならパラメータファイルの値を格納
				Array.Copy(paramData.KValueWideVoltage, 0, settingData, INDEX_STABLE_PARAMETER, STABLE_PARAMETER_COUNT);
			}
			else
			{
				//ワイドモードでないならパラメータファイルの値を格納
				Array.Copy(paramData.KValueNormal, 0, settingData, INDEX_STABLE_PARAMETER, STABLE_PARAMETER_COUNT);
			}

			// HEXファイルスロット(内部情報)
			settingData[INDEX_HEX] = (byte)hexFileSlotType;
			// SC mode is stored as 1 or 0, matching the comparison with 1 in AnalyzedData. The 32
			// SC bytes then go to 0x3E01.
			if (this.scMode)
			{
				settingData[SC_MODE_INDEX] = 1;
			}
			else
			{
				settingData[SC_MODE_INDEX] = 0;
			}

			// マルチワイヤ(SC)パラメータ
			Array.Copy(this.GetScByte(), 0, settingData, 0x3E01, 32);

			//CRC設定
			uint scrc = CrcCalculation.CalculateFileCrc(settingData);
			// The CRC is computed over the finished image while bytes 0x02 to 0x05 are still zero,
			// then stored there low byte first. Any write after this point would leave the stored
			// CRC out of date.
			settingData[INDEX_SCRC] = (byte)scrc;
			settingData[INDEX_SCRC + 1] = (byte)(scrc >> 8);
			settingData[INDEX_SCRC + 2] = (byte)(scrc >> 16);
			settingData[INDEX_SCRC + 3] = (byte)(scrc >> 24);

			// Returns a new array on each call; the object's own arrays are not handed out.
			return settingData;
		}
		#endregion

	}
}
