/*
 * Decodes a fixed-layout binary parameter image into typed tables: header, flow, global,
 * communication-mode, signature, memory-block, parameter-block and K-value. AnalyzedData keeps a
 * reference to the buffer, then runs eight parsers in a fixed order. Each parser reads its own
 * region at constant offsets with BitConverter, which uses the machine's byte order. Each parser
 * wraps library exceptions in an ArgumentException with parameter name "settingData", but rethrows
 * exceptions whose exact type is Exception or SystemException. GetDeviceName, IsCheckDeviceCanUse,
 * GetByteArray and the table getters depend on state that only AnalyzedData fills in.
 */
namespace GarriNix.StickGangWriter.Setup
{
	using System;

	/// <summary>
	/// NECELのパラメータファイル解析クラス(NEC標準フォーマット対応)
	/// </summary>
	internal class PRMFileNECEL : PRMFile
	{
		/// <summary>
		/// グローバルパラメータ MULTI数
		/// </summary>
		public const int GLOBAL_PARAMS_MULTI_COUNT = 8;


		#region フィールド(ジェネリック)
		/// <summary>
		/// Signed 16-bit value from offset 0x00. It is kept only here and no property exposes it,
		/// unlike PVer, which comes from offset 0x0A.
		/// </summary>
		private short parameterFileVersion;

		/// <summary>
		/// Reference to the caller's buffer from the last AnalyzedData call, not a copy, so later
		/// changes to that array show through GetByteArray. analyzeMemoryBlockTable reads this
		/// field rather than its argument.
		/// </summary>
		private byte[] paramData;
		#endregion

		#region プロパティ(ジェネリック)
		#region PVer
		/// <summary>
		/// パラメータファイルバージョン::PVer のValueプロパティ
		/// <remarks>
		/// パラメータファイルバージョンを取得します。
		/// </remarks>
		/// </summary>
		public ushort PVer
		{
			// Unsigned 16-bit value from offset 0x0A. This setter, like every setter here, changes
			// only the field and never the bytes GetByteArray returns.
			get { return pVer; }
			set { pVer = value; }
		}
		#endregion

		#region PfName
		/// <summary>
		/// パラメータファイル公開名称::PfName のValueプロパティ
		/// <remarks>
		/// パラメータファイル公開名称を取得します。
		/// </remarks>
		/// </summary>
		public string PfName
		{
			// Up to 32 ASCII bytes from offset 0x10, cut at the first zero byte.
			get { return pfName; }
			set { pfName = value; }
		}
		#endregion

		#region PNo
		/// <summary>
		/// パラメータファイル管理番号::PNo のValueプロパティ
		/// <remarks>
		/// パラメータファイル管理番号を取得します。
		/// </remarks>
		/// </summary>
		public uint PNo
		{
			get { return pNo; }
			set { pNo = value; }
		}
		#endregion

		#region PCrc
		/// <summary>
		/// パラメータファイルCRC値::PCrc のValueプロパティ
		/// <remarks>
		/// パラメータファイルCRC値を取得します。
		/// </remarks>
		/// </summary>
		public uint PCrc
		{
			get { return pCrc; }
			set { pCrc = value; }
		}
		#endregion
		#endregion

		#region フィールド(NECEL)
		/// <summary>
		/// Value stored at offset 0x02, taken as is.
		/// </summary>
		private uint pCrc;

		/// <summary>
		/// Unsigned 32-bit value from offset 0x06.
		/// </summary>
		private uint pNo;

		private ushort pVer;

		private string pfName;
		#endregion

		#region プロパティ(NECEL)
		#region Flow
		/// <summary>
		/// Flow and the six Type fields below are single bytes at 0x30 to 0x36, cast straight to
		/// their enums. A byte with no matching enum member is kept as its number without error.
		/// </summary>
		private FlowType flow;
		public FlowType Flow
		{
			get { return flow; }
			set { flow = value; }
		}
		#endregion

		#region TypeR
		private RType typeR;
		public RType TypeR
		{
			get { return typeR; }
			set { typeR = value; }
		}
		#endregion

		#region TypeSi
		private SiType typeSi;
		public SiType TypeSi
		{
			get { return typeSi; }
			set { typeSi = value; }
		}
		#endregion

		#region TypeB
		private BType typeB;
		public BType TypeB
		{
			get { return typeB; }
			set { typeB = value; }
		}
		#endregion

		#region TypeE
		private EType typeE;
		public EType TypeE
		{
			get { return typeE; }
			set { typeE = value; }
		}
		#endregion

		#region TypeSe
		private SeType typeSe;
		public SeType TypeSe
		{
			get { return typeSe; }
			set { typeSe = value; }
		}
		#endregion

		#region TypeRd
		private RdType typeRd;
		public RdType TypeRd
		{
			get { return typeRd; }
			set { typeRd = value; }
		}
		#endregion


		#region Multi
		/// <summary>
		/// Eight raw bytes copied from 0x40. The getter hands out the internal array, so a caller
		/// writing into it changes this object's state.
		/// </summary>
		private byte[] multi;
		public byte[] Multi
		{
			get { return multi; }
			set { multi = value; }
		}
		#endregion

		#region Clk Min/Max
		/// <summary>
		/// 32-bit values at 0x50, 0x54 and 0x58 hold ClkMax, Clkx1Max and Clkx1Min.
		/// </summary>
		private uint clkMax;
		public uint ClkMax
		{
			get { return clkMax; }
			set { clkMax = value; }
		}
		#endregion

		#region Clkx1 Min/Max
		private uint clkx1Max;
		public uint Clkx1Max
		{
			get { return clkx1Max; }
			set { clkx1Max = value; }
		}
		private uint clkx1Min;
		public uint Clkx1Min
		{
			get { return clkx1Min; }
			set { clkx1Min = value; }
		}
		#endregion

		#region Vdd Min/Max
		private byte vddMax;
		public byte VddMax
		{
			get { return vddMax; }
			set { vddMax = value; }
		}
		#endregion

		#region CODEF
		private CommandOptionsType codef;
		public CommandOptionsType Codef
		{
			get { return codef; }
			set { codef = value; }
		}
		#endregion

		#region SFDEF
		private SecurityFlagSettingType sfDef;
		public SecurityFlagSettingType SfDef
		{
			get { return sfDef; }
			set { sfDef = value; }
		}
		#endregion

		#region VDDMIN
		private byte vddMin;
		public byte VddMin
		{
			get { return vddMin; }
			set { vddMin = value; }
		}
		#endregion

		#region SCK Min/Max
		/// <summary>
		/// SCK maximum and minimum sit at 0x60 and 0x64; the BPS pair follows at 0x68 and 0x6C.
		/// </summary>
		private uint sckMax;
		public uint SckMax
		{
			get { return sckMax; }
			set { sckMax = value; }
		}
		private uint sckMin;
		public uint SckMin
		{
			get { return sckMin; }
			set { sckMin = value; }
		}
		#endregion

		#region BCK Min/Max
		private uint bpsMax;
		public uint BpsMax
		{
			get { return bpsMax; }
			set { bpsMax = value; }
		}
		private uint bpsMin;
		public uint BpsMin
		{
			get { return bpsMin; }
			set { bpsMin = value; }
		}
		#endregion

		#region DEF
		private uint clkx1Def;
		public uint Clkx1Def
		{
			get { return clkx1Def; }
			set { clkx1Def = value; }
		}
		private uint sckDef;
		public uint SckDef
		{
			get { return sckDef; }
			set { sckDef = value; }
		}
		private uint bpsDef;
		public uint BpsDef
		{
			get { return bpsDef; }
			set { bpsDef = value; }
		}
		private VolTageType vddDef;
		public VolTageType VddDef
		{
			get { return vddDef; }
			set { vddDef = value; }
		}
		#endregion

		#region COMDEF
		private byte comDef;
		public byte COMDef
		{
			get { return comDef; }
			set { comDef = value; }
		}
		#endregion

		#region FLMD/CMOD/CFLG/CCLK/CSTRING
		/// <summary>
		/// Eight records of 32 bytes each, starting at 0x80.
		/// </summary>
		private CommunicationMode[] communicationModeSetting;
		public CommunicationMode[] CommunicationModeSetting
		{
			get { return communicationModeSetting; }
			set { communicationModeSetting = value; }
		}
		#endregion

		#region SIGNATURE/MEMBO/MEMSIZE/BLOCK/PRMBLOCK/DEVICENAME/DFWV1,2,3,4
		/// <summary>
		/// Thirty-two records of 80 bytes from 0x180, indexed by the signature number passed to
		/// GetDeviceName and IsCheckDeviceCanUse.
		/// </summary>
		private Signature[] signatureSetting;
		public Signature[] SignatureSetting
		{
			get { return signatureSetting; }
			set { signatureSetting = value; }
		}
		#endregion

		#region MemoryBlock
		/// <summary>
		/// 1024 unsigned 32-bit entries from 0xB80; the getter returns the internal array itself.
		/// </summary>
		private uint[] memoryBlock;
		public uint[] MemoryBlock
		{
			get { return memoryBlock; }
		}
		#endregion

		#region PrmBlock
		/// <summary>
		/// 13 rows of 100 entries; the first index picks the block, the second the entry within it.
		/// </summary>
		private uint[,] parameterBlock;
		public uint[,] PrmBlock
		{
			get { return parameterBlock; }
		}
		#endregion

		#region KValueNormal
		/// <summary>
		/// 130 bytes from 0x21C0, exposed as KValueNormal.
		/// </summary>
		private byte[] sTableNormal;
		public byte[] KValueNormal
		{
			get { return sTableNormal; }
		}
		#endregion

		#region KValueWideVoltage
		/// <summary>
		/// 130 bytes from 0x2242, directly after the normal table (0x21C0 + 130 = 0x2242).
		/// </summary>
		private byte[] sTableWideVoltage;
		public byte[] KValueWideVoltage
		{
			get { return sTableWideVoltage; }
		}
		#endregion
		#endregion

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		internal PRMFileNECEL()
			:base()
		{
		}
		#endregion


		#region プロパティ(NECEL)
		public override bool IsCrcError
		{
			get { throw new Exception("The method or operation is not implemented."); }
		}
		#endregion

		#region メソッド
		/// <summary>
		/// バイナリデータをパラメータ情報に分析する
		/// </summary>
		public override void AnalyzedData(byte[] paramData)
		{
			// Must come before the parsers, because analyzeMemoryBlockTable reads this field
			// instead of its parameter. Otherwise that table would come from the previous buffer,
			// or fail on null.
			this.paramData = paramData;

			// Each parser overwrites only its own fields. If one throws, those before it have
			// already replaced their values and those after keep whatever an earlier call left.
			// Every parser passes only if the buffer holds at least 0x2FD0 bytes, the end of the
			// last parameter-block entry.
			analyzeParameterInformation(paramData);
			analyzeFlowParameter(paramData);
			analyzeGlobalParameter(paramData);
			analyzeCommunicationDataParameter(paramData);
			analyzeSignatureSetting(paramData);
			analyzeMemoryBlockTable(paramData);
			analyzeParameterBlock(paramData);
			analyzeSTable(paramData);

		}

		/// <summary>
		/// プログラマブルデバイスの型番が格納された文字列を返す。
		/// </summary>
		/// <param name="sigNo">シグネチャ番号</param>
		/// <returns></returns>
		public override string GetDeviceName(byte sigNo)
		{
			// sigNo selects one of the 32 signature records, and 32 or more throws
			// IndexOutOfRangeException; before AnalyzedData the array is null. The name is already
			// cut at its first zero byte, so it can be empty.
			return signatureSetting[sigNo].DEVNAME;
		}

		#region インスタンスメソッド(overraid)
		/// <summary>
		/// バイナリ配列を返す。
		/// </summary>
		/// <returns></returns>
		override internal byte[] GetByteArray()
		{
			// Returns the same array passed to AnalyzedData, not rebuilt from the properties, so
			// setter changes never appear in it. It is null before any AnalyzedData call.
			return this.paramData;
		}

		/// <summary>
		/// プログラマブルデバイスの型番が使用できるか確認する。
		/// </summary>
		/// <param name="sigNo">シグネチャ番号</param>
		/// <returns></returns>
		public override bool IsCheckDeviceCanUse(byte sigNo)
		{
			// BLOCK is an unsigned 16-bit count, so this is true exactly when it is nonzero and a
			// record with BLOCK 0 counts as unusable. The index range is the same as in
			// GetDeviceName.
			if (SignatureSetting[sigNo].BLOCK > 0)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// 製造メーカを識別するENUMを返す。
		/// </summary>
		/// <returns></returns>
		internal override GarriNix.StickGangWriter.Setup.enumType.ManufactureType GetManufactureType()
		{
			return GarriNix.StickGangWriter.Setup.enumType.ManufactureType.Necel;
		}
		#endregion
		#endregion

		#region インスタンスメソッド(NECEL)
		/// <summary>
		/// パラメータファイル情報を分析する
		/// </summary>
		/// <param name="paramData">パラメータファイル情報</param>
		private void analyzeParameterInformation(byte[] paramData)
		{
			try
			{
				// Header layout: signed version at 0x00, CRC at 0x02, number at 0x06, PVer at
				// 0x0A; bytes 0x0C to 0x0F are not read.
				this.parameterFileVersion = BitConverter.ToInt16(paramData, INDEX_PFVer);
				this.pCrc = BitConverter.ToUInt32(paramData, INDEX_PCRC);
				this.pNo = BitConverter.ToUInt32(paramData, INDEX_PNO);
				this.pVer = BitConverter.ToUInt16(paramData, INDEX_PVER);

				System.Collections.Generic.List<byte> pfnameByte = new System.Collections.Generic.List<byte>();
				// Stops at the first zero byte. With no zero among the 32 bytes the whole field is
				// taken, and a zero first byte gives an empty name. Encoding.ASCII turns any byte
				// above 0x7F into '?'.
				for (int i = 0; i < PFNAME_LENGTH; i++)
				{
					if (paramData[INDEX_PFNAME + i] == 0) break;
					pfnameByte.Add(paramData[INDEX_PFNAME + i]);
				}
				this.pfName = System.Text.Encoding.ASCII.GetString(pfnameByte.ToArray());
			}
			catch (Exception e)
			{
				// Compares exact types, so subclasses do not match and are wrapped below. These
				// include IndexOutOfRangeException from indexing, ArgumentOutOfRangeException or
				// ArgumentNullException from BitConverter, and ArgumentException from BlockCopy.
				// Only a plain Exception or SystemException passes through unchanged, and every
				// parser repeats this rule.
				if (e.GetType() == typeof(Exception) || e.GetType() == typeof(System.SystemException))
				{
					throw;
				}
				else
				{
					// The original error is kept as InnerException.
					throw new ArgumentException("Analytical failure", "settingData", e);
				}
			}
		}

		/// <summary>
		/// フラグ情報を分析する
		/// </summary>
		/// <param name="paramData">パラメータファイル情報</param>
		private void analyzeFlowParameter(byte[] paramData)
		{
			try
			{
				// Reading past the end here throws IndexOutOfRangeException, which the catch
				// wraps.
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
				if (e.GetType() == typeof(Exception) || e.GetType() == typeof(System.SystemException))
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
		/// グローバルパラメータを分析する
		/// </summary>
		/// <param name="paramData">パラメータファイル情報</param>
		private void analyzeGlobalParameter(byte[] paramData)
		{
			try
			{
				// A new array on every call, so a Multi reference a caller took earlier still
				// holds the old bytes.
				this.multi = new byte[GLOBAL_PARAMS_MULTI_COUNT];
				// Copies bytes 0x40 to 0x47 and throws ArgumentException if the buffer is shorter
				// than 0x48. Bytes 0x48 to 0x4F are skipped, and the clock values start at 0x50.
				Buffer.BlockCopy(paramData, INDEX_MULTI, this.multi, 0, GLOBAL_PARAMS_MULTI_COUNT);

				this.clkMax = BitConverter.ToUInt32(paramData, INDEX_CLKMAX);
				this.clkx1Max = BitConverter.ToUInt32(paramData, INDEX_CLKX1MAX);
				this.clkx1Min = BitConverter.ToUInt32(paramData, INDEX_CLKX1MIN);

				// Single-byte fields are packed at 0x5C to 0x5F, between the 32-bit clock and SCK
				// values. CODEF and SFDEF are cast to enums without range checks.
				this.vddMax = paramData[INDEX_VDDMAX];
				this.codef = (CommandOptionsType)paramData[INDEX_CODEF];
				this.sfDef = (SecurityFlagSettingType)paramData[INDEX_SFDEF];

				this.vddMin = paramData[INDEX_VDDMIN];
				this.sckMax = BitConverter.ToUInt32(paramData, INDEX_SCKMAX);
				this.sckMin = BitConverter.ToUInt32(paramData, INDEX_SCKMIN);
				this.bpsMax = BitConverter.ToUInt32(paramData, INDEX_BPSMAX);
				this.bpsMin = BitConverter.ToUInt32(paramData, INDEX_BPSMIN);

				// Defaults follow at 0x70, 0x74 and 0x78, then VDDDEF and COMDEF as single bytes
				// at 0x7C and 0x7D.
				this.clkx1Def = BitConverter.ToUInt32(paramData, INDEX_CLKX1DEF);
				this.sckDef = BitConverter.ToUInt32(paramData, INDEX_SCKDEF);
				this.bpsDef = BitConverter.ToUInt32(paramData, INDEX_BPSDEF);
				this.vddDef = (VolTageType)paramData[INDEX_VDDDEF];

				this.comDef = paramData[INDEX_COMDEF];
			}
			catch (Exception e)
			{
				if (e.GetType() == typeof(Exception) || e.GetType() == typeof(System.SystemException))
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
		/// Header offsets are absolute positions in the buffer, while the sections below are
		/// written as a base plus a relative offset.
		/// </summary>
		private static readonly int INDEX_PFVer = 0x00;
		private static readonly int INDEX_PCRC = 0x02;
		private static readonly int INDEX_PNO = 0x06;
		private static readonly int INDEX_PVER = 0x0A;
		private static readonly int INDEX_PFNAME = 0x10;
		private static readonly int PFNAME_LENGTH = 32;

		private static readonly int INDEX_PARAMETERFILE_FLOW_BASE = 0x30;
		private static readonly int INDEX_FLOW = INDEX_PARAMETERFILE_FLOW_BASE + 0x0;
		private static readonly int INDEX_TYPER = INDEX_PARAMETERFILE_FLOW_BASE + 0x1;
		private static readonly int INDEX_TYPESI = INDEX_PARAMETERFILE_FLOW_BASE + 0x2;
		private static readonly int INDEX_TYPEB = INDEX_PARAMETERFILE_FLOW_BASE + 0x3;
		private static readonly int INDEX_TYPEE = INDEX_PARAMETERFILE_FLOW_BASE + 0x4;
		private static readonly int INDEX_TYPESE = INDEX_PARAMETERFILE_FLOW_BASE + 0x5;
		private static readonly int INDEX_TYPERD = INDEX_PARAMETERFILE_FLOW_BASE + 0x6;

		/// <summary>
		/// Each global INDEX_ value is this base plus a relative offset, e.g. INDEX_SCKMAX = 0x40 +
		/// 0x20 = 0x60.
		/// </summary>
		private static readonly int INDEX_PARAMETERFILE_GLOBAL_BASE = 0x40;
		private static readonly int INDEX_MULTI = INDEX_PARAMETERFILE_GLOBAL_BASE + 0x00;
		private static readonly int INDEX_CLKMAX = INDEX_PARAMETERFILE_GLOBAL_BASE + 0x10;
		private static readonly int INDEX_CLKX1MAX = INDEX_PARAMETERFILE_GLOBAL_BASE + 0x14;
		private static readonly int INDEX_CLKX1MIN = INDEX_PARAMETERFILE_GLOBAL_BASE + 0x18;
		private static readonly int INDEX_VDDMAX = INDEX_PARAMETERFILE_GLOBAL_BASE + 0x1C;
		private static readonly int INDEX_CODEF = INDEX_PARAMETERFILE_GLOBAL_BASE + 0x1D;
		private static readonly int INDEX_SFDEF = INDEX_PARAMETERFILE_GLOBAL_BASE + 0x1E;
		private static readonly int INDEX_VDDMIN = INDEX_PARAMETERFILE_GLOBAL_BASE + 0x1F;
		private static readonly int INDEX_SCKMAX = INDEX_PARAMETERFILE_GLOBAL_BASE + 0x20;
		private static readonly int INDEX_SCKMIN = INDEX_PARAMETERFILE_GLOBAL_BASE + 0x24;
		private static readonly int INDEX_BPSMAX = INDEX_PARAMETERFILE_GLOBAL_BASE + 0x28;
		private static readonly int INDEX_BPSMIN = INDEX_PARAMETERFILE_GLOBAL_BASE + 0x2C;
		private static readonly int INDEX_CLKX1DEF = INDEX_PARAMETERFILE_GLOBAL_BASE + 0x30;
		private static readonly int INDEX_SCKDEF = INDEX_PARAMETERFILE_GLOBAL_BASE + 0x34;
		private static readonly int INDEX_BPSDEF = INDEX_PARAMETERFILE_GLOBAL_BASE + 0x38;
		private static readonly int INDEX_VDDDEF = INDEX_PARAMETERFILE_GLOBAL_BASE + 0x3C;
		private static readonly int INDEX_COMDEF = INDEX_PARAMETERFILE_GLOBAL_BASE + 0x3D;

		/// <summary>
		/// Eight 32-byte records from 0x80 fill 0x80 to 0x17F, ending where the signature table
		/// begins at 0x180. The INDEX_ values after the base are offsets inside one record.
		/// </summary>
		private static readonly int COMMUNICATIONMODE_COUNT = 8;
		private static readonly int COMMUNICATIONMODE_SIZE = 32;
		private static readonly int INDEX_PARAMETERFILE_COMMUNICATIONMODE_PARAMETER = 0x0080;
		private static readonly int INDEX_FLMD = 0x00;
		private static readonly int INDEX_CMOD = 0x01;
		private static readonly int INDEX_CFLG = 0x02;
		private static readonly int INDEX_CCLK = 0x04;
		private static readonly int INDEX_CSTRING = 0x08;
		private static readonly int CSTRING_LENGTH = 24;

		/// <summary>
		/// シグネチャパラメータ
		/// </summary>
		private static readonly int PARAMS_SIGNATURE_COUNT = 32;

		/// <summary>
		/// シグネチャの長さ
		/// </summary>
		private static readonly int SIGNATURE_LENGTH = 30;
		/// <summary>
		/// Thirty-two records of 80 bytes from 0x180 end at 0xB80, the start of the memory block
		/// table. Inside a record, SIG fills 0x00 to 0x1D and DFWV4 ends at 0x4F.
		/// </summary>
		private static readonly int SIGNATURE_PARAMETER_SIZE = 80;
		private static readonly int INDEX_PARAMETERFILE_SIGNATURE_PARAMETER = 0x0180;
		private static readonly int INDEX_SIGNATURE = 0x00;
		private static readonly int INDEX_MEMBO = 0x1E;
		private static readonly int INDEX_MEMSIZE = 0x20;
		private static readonly int INDEX_BLOCK = 0x24;
		private static readonly int INDEX_PRMBLOCK = 0x26;
		private static readonly int INDEX_DEVICENAME = 0x27;
		private static readonly int DEVICENAME_LENGTH = 25;
		private static readonly int INDEX_DFWV1 = 0x40;
		private static readonly int INDEX_DFWV2 = 0x44;
		private static readonly int INDEX_DFWV3 = 0x48;
		private static readonly int INDEX_DFWV4 = 0x4C;

		/// <summary>
		/// メモリブロック定義数
		/// </summary>
		private static readonly int MEMORYBLOCK_COUNT = 1024;
		/// <summary>
		/// 1024 entries of 4 bytes end at 0xB80 + 0x1000 = 0x1B80, where the parameter block table
		/// starts.
		/// </summary>
		private static readonly int INDEX_PARAMETERFILE_MEMORYBLOCKTABLE_PARAMETER = 0x0B80;
		private static readonly int INDEX_PARAMETERFILE_PARAMETERBLOCKTABLE_PARAMETER = 0x1B80;

		/// <summary>
		/// PARAMETERBLOCKTABLE_PARAMETERの数
		/// </summary>
		private static readonly int PARAMETERBLOCKTABLE_PARAMETER_COUNT = 100;

		/// <summary>
		/// パラメータブロックの数
		/// </summary>
		private static readonly int PARAMETER_BLOCK_COUNT = 13;

		#region SINGLE CHIP 専用
		/// <summary>
		/// Public so other code can locate the two K-value tables in the raw buffer; each is 130
		/// bytes.
		/// </summary>
		public static readonly int INDEX_NORMALMODE_K_VALUE = 0x21C0;
		public static readonly int INDEX_WIDEVOLTAGEMODE_K_VALUE = 0x2242;
		private static readonly int STABLE_PARAMETER_COUNT = 130;
		#endregion



		/// <summary>
		/// コミュニケーションモード
		/// </summary>
		private void analyzeCommunicationDataParameter(byte[] paramData)
		{
			try
			{
				this.communicationModeSetting = new CommunicationMode[COMMUNICATIONMODE_COUNT];
				for (int i = 0; i < COMMUNICATIONMODE_COUNT; i++)
				{
					// Record start; for i = 3 it is 0x80 + 32 * 3 = 0xE0, so FLMD is at 0xE0 and
					// CCLK at 0xE4.
					int index = INDEX_PARAMETERFILE_COMMUNICATIONMODE_PARAMETER + (COMMUNICATIONMODE_SIZE * i);

					this.communicationModeSetting[i].FLMD = paramData[index + INDEX_FLMD];
					this.communicationModeSetting[i].CMOD = paramData[index + INDEX_CMOD];

					// CFLG is cast to its enum without a range check; record byte 0x03 is not
					// read.
					this.communicationModeSetting[i].CFLG = (CustomFlagType)paramData[index + INDEX_CFLG];
					this.communicationModeSetting[i].CCLK = BitConverter.ToUInt32(paramData, index + INDEX_CCLK);

					System.Collections.Generic.List<byte> cstringByte = new System.Collections.Generic.List<byte>();
					// The same zero-terminated ASCII read as the file name, limited to 24 bytes
					// from record offset 8, which ends exactly at the 32-byte record boundary.
					for (int j = 0; j < CSTRING_LENGTH; j++)
					{
						if (paramData[index + INDEX_CSTRING + j] == 0) break;
						cstringByte.Add(paramData[index + INDEX_CSTRING + j]);
					}
					this.communicationModeSetting[i].CSTRING = System.Text.Encoding.ASCII.GetString(cstringByte.ToArray());

				}
			}
			catch (Exception e)
			{
				if (e.GetType() == typeof(Exception) || e.GetType() == typeof(System.SystemException))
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
		/// シグネチャ設定
		/// </summary>
		private void analyzeSignatureSetting(byte[] paramData)
		{
			try
			{
				this.signatureSetting = new Signature[PARAMS_SIGNATURE_COUNT];
				for (int i = 0; i < PARAMS_SIGNATURE_COUNT; i++)
				{
					// For the last record, i = 31, the start is 0x180 + 80 * 31 = 0xB30.
					int index = INDEX_PARAMETERFILE_SIGNATURE_PARAMETER + (SIGNATURE_PARAMETER_SIZE * i);

					this.signatureSetting[i].SIG = new byte[SIGNATURE_LENGTH];
					Buffer.BlockCopy(paramData, index + INDEX_SIGNATURE, this.signatureSetting[i].SIG, 0, SIGNATURE_LENGTH);
					this.signatureSetting[i].MEMBO = BitConverter.ToUInt16(paramData, index + INDEX_MEMBO);
					this.signatureSetting[i].MEMSIZE = BitConverter.ToUInt32(paramData, index + INDEX_MEMSIZE);
					// BLOCK is the value IsCheckDeviceCanUse tests; PRMB is a single byte at
					// record offset 0x26.
					this.signatureSetting[i].BLOCK = BitConverter.ToUInt16(paramData, index + INDEX_BLOCK);
					this.signatureSetting[i].PRMB = paramData[index + INDEX_PRMBLOCK];

					System.Collections.Generic.List<byte> devicenameByte = new System.Collections.Generic.List<byte>();
					// The device name spans record offsets 0x27 to 0x3F (25 bytes) and is cut at
					// the first zero.
					for (int j = 0; j < DEVICENAME_LENGTH; j++)
					{
						if (paramData[index + INDEX_DEVICENAME + j] == 0) break;
						devicenameByte.Add(paramData[index + INDEX_DEVICENAME + j]);
					}
					this.signatureSetting[i].DEVNAME = System.Text.Encoding.ASCII.GetString(devicenameByte.ToArray());

					this.signatureSetting[i].DFWV1 = BitConverter.ToUInt32(paramData, index + INDEX_DFWV1);
					this.signatureSetting[i].DFWV2 = BitConverter.ToUInt32(paramData, index + INDEX_DFWV2);
					this.signatureSetting[i].DFWV3 = BitConverter.ToUInt32(paramData, index + INDEX_DFWV3);
					this.signatureSetting[i].DFWV4 = BitConverter.ToUInt32(paramData, index + INDEX_DFWV4);
				}
			}
			catch (Exception e)
			{
				if (e.GetType() == typeof(Exception) || e.GetType() == typeof(System.SystemException))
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
		/// メモリブロックテーブル
		/// </summary>
		private void analyzeMemoryBlockTable(byte[] paramData)
		{
			try
			{
				this.memoryBlock = new uint[MEMORYBLOCK_COUNT];

				for (int i = 0; i < MEMORYBLOCK_COUNT; i++)
				{
					// Reads the field, not the argument, so AnalyzedData must assign
					// this.paramData first. Entry i sits at 0xB80 + 4 * i, e.g. entry 1023 at
					// 0x1B7C.
					this.memoryBlock[i] = BitConverter.ToUInt32(this.paramData, INDEX_PARAMETERFILE_MEMORYBLOCKTABLE_PARAMETER + (sizeof(uint) * i));
				}
			}
			catch (Exception e)
			{
				if (e.GetType() == typeof(Exception) || e.GetType() == typeof(System.SystemException))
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
		/// パラメータブロック
		/// </summary>
		private void analyzeParameterBlock(byte[] paramData)
		{
			try
			{
				this.parameterBlock = new uint[PARAMETER_BLOCK_COUNT, PARAMETERBLOCKTABLE_PARAMETER_COUNT];

				for (int indexA = 0; indexA < PARAMETER_BLOCK_COUNT; indexA++)
				{
					for (int indexB = 0; indexB < PARAMETERBLOCKTABLE_PARAMETER_COUNT; indexB++)
					{
						// Rows of 100 four-byte entries (400 bytes) lie end to end from 0x1B80.
						// For indexA = 2, indexB = 5: 2 * 400 + 0x1B80 + 20 = 0x1EB4, and the last
						// entry (12, 99) ends at 0x2FD0.
						int index = (indexA * PARAMETERBLOCKTABLE_PARAMETER_COUNT * sizeof(uint)) + INDEX_PARAMETERFILE_PARAMETERBLOCKTABLE_PARAMETER + (sizeof(uint) * indexB);
						this.parameterBlock[indexA, indexB] = BitConverter.ToUInt32(paramData, index);
					}
				}
			}
			catch (Exception e)
			{
				if (e.GetType() == typeof(Exception) || e.GetType() == typeof(System.SystemException))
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
		/// STABLEテーブル格納用のパースメソッド
		/// </summary>
		/// <param name="paramData"></param>
		private void analyzeSTable(byte[] paramData)
		{
			try
			{
				// Fresh arrays on each call; KValueNormal and KValueWideVoltage hand out these
				// same arrays.
				this.sTableNormal = new byte[STABLE_PARAMETER_COUNT];
				this.sTableWideVoltage = new byte[STABLE_PARAMETER_COUNT];

				// Each copy throws ArgumentException, wrapped below, if the buffer ends before its
				// offset plus 130, that is before 0x2242 or 0x22C4.
				Buffer.BlockCopy(paramData, INDEX_NORMALMODE_K_VALUE, this.sTableNormal, 0, STABLE_PARAMETER_COUNT);
				Buffer.BlockCopy(paramData, INDEX_WIDEVOLTAGEMODE_K_VALUE, this.sTableWideVoltage, 0, STABLE_PARAMETER_COUNT);
			}
			catch (Exception e)
			{
				if (e.GetType() == typeof(Exception) || e.GetType() == typeof(System.SystemException))
				{
					throw;
				}
				else
				{
					throw new ArgumentException("Analytical failure", "settingData", e);
				}
			}
		}
		#endregion
	}
}
