/*
 * Holds every field of a device setting file for one flash-writing flow and converts between those
 * fields and the fixed-layout binary file. A setting is built in one of two ways: by parsing an
 * existing binary through AnalyzedData, or from the defaults of a parameter file through
 * AnalyzedDataFromParam. Both paths fill the same inherited fields in the same section order.
 * ToByteArray writes the fields back at the same offsets, rebuilds the parameter block table, K
 * table, clock index table and wait table from the parameter file held in paramData, and ends by
 * sealing the buffer with a CRC. paramData must be set before parsing or saving, because
 * option-byte parsing and ToByteArray both read from it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GarriNix.StickGangWriter.HexFileManagement;
using System.Windows.Forms;
					
namespace GarriNix.StickGangWriter.Setup
{
	/// <summary>
	/// 設定ファイル(新Flow Necel用)<br />
	/// </summary>
	class SETFileNecelFlowE : SETFileNecelNewFlow
	{
		// Wait table index
		protected const int INDEX_RETCLK_INDEX = 9104;
		/// <summary>
		/// The clock index table is WAITTBL_CLKINDEX_COUNT (8) bytes at 9104, ending at 9111, so it
		/// ends before the wait table starts at 9120.
		/// </summary>
		protected const int INDEX_WAIT_TABLE = 9120;
		protected const int WAITTBL_CLKINDEX_COUNT  = 8;
		protected const int WAITTBL_PAMETER_COUNT   = 4;
		protected const int WAITTBL_TBL_COUNT       = 16;
		/// <summary>
		/// Each wait-table entry is 4 bytes, so the block is 4 parameters × 16 tables × 4 bytes =
		/// 256 bytes, covering offsets 9120 through 9375.
		/// </summary>
		protected const int WAITTBL_BLOCK_BYTE_COUNT = WAITTBL_PAMETER_COUNT * WAITTBL_TBL_COUNT * 4;
		protected const uint BLOCK_MEMSIZE = 1023;

		//-----------------------------
		//プロパティ
		//-----------------------------
		/// <summary>設定ファイルバージョンを取得/設定</summary>
		public override ushort SettingFileVersion
		{
			get { return settingFileVersion; }
			set { settingFileVersion = value; }
		}
		/// <summary>設定ファイルCRCを取得/設定</summary>
		public override uint SCrc
		{
			get { return sCrc; }
			set { sCrc = value; }
		}
		/// <summary>パラメータファイル番号を取得/設定</summary>
		public override uint PNo
		{
			get { return pNo; }
			set { pNo = value; }
		}
		/// <summary>パラメータファイルバージョンを取得/設定</summary>
		public override ushort PVer
		{
			get { return pVer; }
			set { pVer = value; }
		}
		/// <summary>パラメータファイル名を取得/設定</summary>
		public override string PfName
		{
			get { return pfName; }
			set { pfName = value; }
		}
		/// <summary>設定ファイル名を取得/設定</summary>
		public override string SfName
		{
			get { return sfName; }
			set { sfName = value; }
		}
		/// <summary>フローを取得/設定</summary>
		public override FlowType Flow
		{
			get { return flow; }
			set { flow = value; }
		}
		/// <summary>リード実施タイミングを取得/設定</summary>
		public override RType TypeR
		{
			get { return typeR; }
			set { typeR = value; }
		}
		/// <summary>シグネチャ読み出し実施(整合性確認)タイミングを取得/設定</summary>
		public override SiType TypeSi
		{
			get { return typeSi; }
			set { typeSi = value; }
		}
		/// <summary>ブランクチェック/全消去実施タイミングを取得/設定</summary>
		public override BType TypeB
		{
			get { return typeB; }
			set { typeB = value; }
		}
		/// <summary>プログラム後処理/Verify実施タイミングを取得/設定</summary>
		public override EType TypeE
		{
			get { return typeE; }
			set { typeE = value; }
		}
		/// <summary>電子署名由来情報表示実施までのタイミングを取得/設定</summary>
		public override SeType TypeSe
		{
			get { return typeSe; }
			set { typeSe = value; }
		}
		/// <summary>存在確認・整合性確認異常時リトライ設定(Stand Alone動作時のみ実施する)を取得/設定</summary>
		public override RdType TypeRd
		{
			get { return typeRd; }
			set { typeRd = value; }
		}
		/// <summary>動作周波数逓倍設定を取得/設定</summary>
		public override byte Multi
		{
			get { return multi; }
			set { multi = value; }
		}
		/// <summary>印加電圧を取得/設定</summary>
		public override VolTageType Vdd
		{
			get { return vdd; }
			set { vdd = value; }
		}
		/// <summary>動作周波数供給方式			(Effective only on AF550D)を取得/設定</summary>
		public ClockModeType ClkMod
		{
			// Unlike the other properties this one is not an override, so it is reachable only
			// through this type.
			get { return clkMod; }
			set { clkMod = value; }
		}
		/// <summary>コマンドオプション設定を取得/設定</summary>
		public override CommandOptionsType Co
		{
			get { return cmdOpt; }
			set { cmdOpt = value; }
		}
		/// <summary>セキュリティフラグ設定を取得/設定</summary>
		public override SecurityFlagSettingNecelNewFlow Sf
		{
			get { return sf; }
			set { sf = value; }
		}
		/// <summary>更新禁止セキュリティID用データ保管バイトを取得/設定</summary>
		public override byte[] Rs
		{
			get { return rs; }
			set { rs = value; }
		}
		/// <summary>ロット数を取得/設定</summary>
		public override byte Count
		{
			get { return count; }
			set { count = value; }
		}
		/// <summary>スタンドアロンモードインエーブル設定を取得/設定</summary>
		public override StandAloneModeType Sa
		{
			get { return sa; }
			set { sa = value; }
		}
		/// <summary>擬似ブートクラスター設定を取得/設定</summary>
		public override byte BootBlockCluster
		{
			get { return bootBlockCluster; }
			set { bootBlockCluster = value; }
		}
		/// <summary>ブロックアドレス・クラスタ表記設定を取得/設定</summary>
		public override ShowAddressType BcType
		{
			get { return bcType; }
			set { bcType = value; }
		}
		/// <summary>MIN動作電圧を取得/設定</summary>
		public override byte VddMin
		{
			get { return vddMin; }
			set { vddMin = value; }
		}
		/// <summary>動作周波数（CLKX1）設定を取得/設定</summary>
		public override uint Clkx1
		{
			get { return clkx1; }
			set { clkx1 = value; }
		}
		/// <summary>SCKクロック周波数設定値を取得/設定</summary>
		public override uint Sck
		{
			get { return sck; }
			set { sck = value; }
		}
		/// <summary>Baud rate設定値を取得/設定</summary>
		public override uint Bps
		{
			get { return bps; }
			set { bps = value; }
		}
		/// <summary>RESETクロック時間設定を取得/設定</summary>
		public override uint RTime
		{
			get { return resetTime; }
			set { resetTime = value; }
		}
		/// <summary>RESETクロック時間単位（倍率）設定を取得/設定</summary>
		public override uint RTimeT
		{
			get { return resetTimeT; }
			set { resetTimeT = value; }
		}
		/// <summary>RESET→通信開始遅延時間設定を取得/設定</summary>
		public override uint RdTime
		{
			get { return resetDelayTime; }
			set { resetDelayTime = value; }
		}
		/// <summary>RESET→通信開始遅延時間単位（倍率）設定を取得/設定</summary>
		public override uint RdTimeT
		{
			get { return resetDelayTimeT; }
			set { resetDelayTimeT = value; }
		}
		/// <summary>フラッシュメモリエリア開始位置を取得/設定</summary>
		public override ushort FsStart
		{
			get { return fsStart; }
			set { fsStart = value; }
		}
		/// <summary>フラッシュメモリエリア終了位置を取得/設定</summary>
		public override ushort FsEnd
		{
			get { return fsEnd; }
			set { fsEnd = value; }
		}
		/// <summary>MCUモード設定を取得/設定</summary>
		public override byte FLMDp
		{
			get { return flmdp; }
			set { flmdp = value; }
		}
		/// <summary>通信モード設定を取得/設定</summary>
		public override CmodType CMOD
		{
			get { return communicationMode; }
			set { communicationMode = value; }
		}
		/// <summary>通信モード指定を取得/設定</summary>
		public override byte CMMNO
		{
			get { return cmmNo; }
			set { cmmNo = value; }
		}
		/// <summary>ユーザー設定を取得/設定</summary>
		public override CustomFlagType CFLG
		{
			get { return customFlag; }
			set { customFlag = value; }
		}
		/// <summary>シグネチャ文字列を取得/設定</summary>
		public override byte[] SIG
		{
			get { return signature; }
			set { signature = value; }
		}
		/// <summary>実行用メモリサイズを取得/設定</summary>
		public override uint PMEMSIZE
		{
			get { return progMemorySize; }
			set { progMemorySize = value; }
		}
		/// <summary>実行用格納ブロック開始番号を取得/設定</summary>
		public override ushort PSBLOCK
		{
			get { return progStartBlock; }
			set { progStartBlock = value; }
		}
		/// <summary>実行用格納ブロック終了番号を取得/設定</summary>
		public override ushort PEBLOCK
		{
			get { return progEndBlock; }
			set { progEndBlock = value; }
		}
		/// <summary>プログラミング範囲指定種別を取得/設定</summary>
		public override OperationAreaType MOD
		{
			get { return programMode; }
			set { programMode = value; }
		}
		/// <summary>プログラミング範囲指定選択番号を取得/設定</summary>
		public override byte SigNo
		{
			get { return sigNo; }
			set { sigNo = value; }
		}
		/// <summary>プログラミング範囲指定表記種別を取得/設定</summary>
		public override ShowAddressType BType
		{
			get { return bType; }
			set { bType = value; }
		}
		/// <summary>プログラミング範囲指定一次記憶バッファ番号を取得/設定</summary>
		public override byte SaveNo
		{
			get { return saveNo; }
			set { saveNo = value; }
		}
		/// <summary>プログラミング範囲指定開始アドレスを取得/設定</summary>
		public override uint SBADD
		{
			get { return startBlockAddress; }
			set { startBlockAddress = value; }
		}
		/// <summary>プログラミング範囲指定終了アドレスを取得/設定</summary>
		public override uint EBADD
		{
			get { return endBlockAddress; }
			set { endBlockAddress = value; }
		}
		/// <summary>プログラミング格納メモリブロック終了番号を取得/設定</summary>
		public override ushort PBLOCK
		{
			get { return progBlock; }
			set { progBlock = value; }
		}
		/// <summary>実行用メモリ空間ブロックテーブルの相対アドレスを取得/設定</summary>
		public override ushort MEMBO
		{
			get { return progMemoryBlockTableOffset; }
			set { progMemoryBlockTableOffset = value; }
		}
		/// <summary>デバイスファームウェアバージョン1を取得/設定</summary>
		public override uint DFWV1
		{
			get { return deviceFirmWareVersion1; }
			set { deviceFirmWareVersion1 = value; }
		}
		/// <summary>デバイスファームウェアバージョン2を取得/設定</summary>
		public override uint DFWV2
		{
			get { return deviceFirmWareVersion2; }
			set { deviceFirmWareVersion2 = value; }
		}
		/// <summary>デバイスファームウェアバージョン3を取得/設定</summary>
		public override uint DFWV3
		{
			get { return deviceFirmWareVersion3; }
			set { deviceFirmWareVersion3 = value; }
		}
		/// <summary>デバイスファームウェアバージョン4を取得/設定</summary>
		public override uint DFWV4
		{
			get { return deviceFirmWareVersion4; }
			set { deviceFirmWareVersion4 = value; }
		}
		/// <summary>データ格納用メモリサイズを取得/設定</summary>
		public override uint DMEMSIZE
		{
			get { return dataMemorySize; }
			set { dataMemorySize = value; }
		}
		/// <summary>データ格納用メモリブロック開始番号を取得/設定</summary>
		public override ushort DSBLOCK
		{
			get { return dataStartBlock; }
			set { dataStartBlock = value; }
		}
		/// <summary>データ格納用メモリブロック終了番号を取得/設定</summary>
		public override ushort DEBLOCK
		{
			get { return dataEndBlock; }
			set { dataEndBlock = value; }
		}
		/// <summary>データ格納用メモリ開始アドレスを取得/設定</summary>
		public override uint DSADD
		{
			get { return dataStartAddress; }
			set { dataStartAddress = value; }
		}
		/// <summary>データ格納用メモリブロック数を取得/設定</summary>
		public override ushort DBLOCK
		{
			get { return dataBlock; }
			set { dataBlock = value; }
		}
		/// <summary>データ用メモリ空間ブロックテーブルの相対アドレスを取得/設定</summary>
		public override ushort DMEMBO
		{
			get { return dataMemoryBlockTableOffset; }
			set { dataMemoryBlockTableOffset = value; }
		}
		/// <summary>プログラム格納用メモリ空間ブロックテーブルを取得</summary>
		public override uint[] ProgMemBlock
		{
			get { return progMemoryBlock; }
		}
		/// <summary>パラメータ用メモリ空間ブロックテーブルを取得</summary>
		public override uint[] PrmBlock
		{
			get { return parameterBlock; }
		}
		/// <summary>K値を各電圧領域毎に取得する</summary>
		public override byte[] KTable
		{
			get { return kTable; }
		}
		/// <summary>プログラムメモリ格納に用いるHEXファイル情報のスロット番号を取得/設定</summary>
		public override HexFileSaveSlotNoNECEL HexFileProgSlotType
		{
			get { return hexFileProgSlotType; }
			set { hexFileProgSlotType = value; }
		}
		/// <summary>データメモリ格納に用いるHEXファイル情報のスロット番号を取得/設定</summary>
		public override HexFileSaveSlotNo HexFileDataSlotType
		{
			// The data slot is fixed: the getter always returns Slot1, and the setter stores Slot1
			// whatever value is passed.
			get { return HexFileSaveSlotNo.Slot1; }
			set { hexFileDataSlotType = HexFileSaveSlotNo.Slot1;}
		}
		/// <summary>オプションビット設定値を取得/設定</summary>
		public override uint[] OptionByteData
		{
			get { return optionByteData; }
			set { optionByteData = value; }
		}
		/// <summary>オプションビット設置情報を取得/設定</summary>
		public override byte[] OptionByteFlg
		{
			get { return optionByteFlg; }
			set { optionByteFlg = value; }
		}
		/// <summary>OCDIDを取得/設定</summary>
		public override byte[] OcdID
		{
			get { return ocdId; }
			set { ocdId = value; }
		}
		/// <summary>データメモリ格納用メモリ空間ブロックテーブルを取得</summary>
		public override uint[] DataMemBlock
		{
			get { return dataMemoryBlock; }
		}

		/// <summary>プロパティ</summary>
		public override bool IsNewSettingFile
		{
			// Read-only from outside; it is true after AnalyzedData receives null or after
			// AnalyzedDataFromParam runs, and false after a binary has been parsed.
			get { return isNewSettingFile; }
		}

		//------------------------------------------------------------------------------
		// メンバ変数
		//------------------------------------------------------------------------------
		/// <summary> 動作周波数供給方式	(	Effective only on AF550D)</summary>
		/// <remarks>設定ファイルパラメータ保持変数</remarks>
		protected ClockModeType clkMod;

		/// <summary>パラメータファイル</summary>
		private PRMFileNecelFlowE paramData;

		/// <summary>Windowbyte情報保持フラグ</summary>
		private bool isNewSettingFile;

		/// <summary>コンストラクタ</summary>
		public SETFileNecelFlowE()
			: base()
		{
			// These arrays must exist before any analyze or set step runs, because those steps
			// copy into them by index rather than replacing them. Both internal constructors chain
			// here first for that reason.
			signature = new byte[SIGNATURE_PARAMETER_SIG_SIZE];
			progMemoryBlock = new uint[MEMORYBLOCK_COUNT];
			dataMemoryBlock = new uint[MEMORYBLOCK_COUNT];
			parameterBlock = new uint[PARAMETERBLOCKTABLE_PARAMETER_COUNT];
			kTable = new byte[KTABLE_PARAMETER_COUNT];
			optionByteData = new uint[OPTION_MAX_LENGTH];
			optionByteFlg = new byte[OPTION_BYTE_NUM];
			ocdId = new byte[OCDID_LENGTH];
		}

		/// <summary>
		/// Builds the object from an existing setting binary. The parameter file passed in is kept
		/// for later option-byte parsing and for ToByteArray.
		/// </summary>
		internal SETFileNecelFlowE(PRMFileNecelFlowE paramData, byte[] settingData)
			: this()
		{
			// This must be assigned before AnalyzedData, because analyzeOptionByte reads
			// paramData.OptionByteSet during parsing.
			this.paramData = paramData;

			//接続デバイスの設定ファイルを解析
			AnalyzedData(settingData);
		}

		/// <summary>
		/// Builds a new setting from parameter-file defaults. AnalyzedDataFromParam keeps only a
		/// PRMFileNecelFlowE; any other PRMFile leaves paramData null, and the first set step then
		/// fails with an ArgumentException.
		/// </summary>
		internal SETFileNecelFlowE(PRMFile paramData, string settingName)
			: this()
		{
			//新規設定ファイルの設定
			AnalyzedDataFromParam(paramData, settingName);
		}

		/// <summary>
		/// 通信モードを取得する
		/// </summary>
		/// <returns>通信モードの名称を返す<br/>
		///			1Wire UART / SIO / SIO + H/H / UART</returns>
		public override string GetModeString()
		{
			//通信モードを返す
			switch (communicationMode)
			{
				// Maps the stored CMOD byte to its display label.
				case CmodType.SinglewireUART://設定ファイルのCMOD				
					return "1Wire UART";
				case CmodType.SIO:
					return "SIO";
				case CmodType.SIOWithHandShake:
					return "SIO+H/S";
				case CmodType.UART:
					return "UART";
				default:
					// Any CMOD value read from a file that matches none of the four cases ends up
					// here.
					return "Unknown";
			}
		}

		/// <summary>動作周波数を取得する</summary>
		/// <returns>動作周波数名称を返す</returns>
		public override string GetSupplyOscillatorString()
		{
			String retString = String.Empty;
			// When the NotEntry custom flag is set, no frequency is shown at all.
			if ((customFlag & CustomFlagType.NotEntry) == CustomFlagType.NotEntry)
			{
				retString = "Internal";
			}
			else
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				// The "#,##0" format groups digits with the current culture's separator. The
				// multiplier's high nibble is printed before the dot and the low nibble after it,
				// both in decimal, so 0x15 gives "1.5" and 0x1A gives "1.10".
				sb.Append(clkx1.ToString("#,##0"));
				// A multiplier of 0 shows no factor. For example, clkx1 = 8000000, multi = 0x20 and
				// TARGET_CLOCK give "8,000,000 Hz * 2.0 On Target".
				if (multi == 0) sb.Append(" Hz");
				else sb.AppendFormat(" Hz * {0}.{1}", (multi >> 4), (multi & 15));

				//AF550D対応
				//動作周波数供給方式の情報を表示
				if (this.clkMod == ClockModeType.TARGET_CLOCK)
				{
					sb.Append(" On Target");
				}
				retString = sb.ToString();
			}
			return retString;
		}

		/// <summary>プログラミング範囲を取得する(ex:Chip / Block)</summary>
		/// <returns>プログラミング範囲文字列を返す</returns>
		public override string GetOperationModeString()
		{
			// Chip mode shows only the enum name. Any other mode appends the start and end
			// addresses.
			if (programMode == OperationAreaType.Chip)
			{
				return Enum.GetName(typeof(OperationAreaType), programMode);
			}
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			builder.Append(Enum.GetName(typeof(OperationAreaType), programMode));
			// For example, Block with start 0x1000 and end 0x1FFF gives "Block 00001000 -
			// 00001FFF".
			builder.AppendFormat(" {0} - {1}", startBlockAddress.ToString("X8"), endBlockAddress.ToString("X8"));
			return builder.ToString();
		}

		/// <summary>通信速度を取得する(baud late or SCK)</summary>
		/// <returns>通信速度文字列</returns>
		public override string GetCommunicationSpeed()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			// The two UART modes report the baud rate. Every other mode, including an unknown one,
			// reports the SCK frequency.
			if (communicationMode == CmodType.UART || communicationMode == CmodType.SinglewireUART)
			{
				builder.Append(bps.ToString("#,##0"));
				builder.Append(" bps");
			}
			else
			{
				builder.Append(sck.ToString("#,##0"));
				builder.Append(" Hz");
			}
			return builder.ToString();
		}

		/// <summary>
		/// 読み込んだHEXファイルを転送先のプログラム領域に使用する
		/// </summary>
		/// <returns>転送先のプログラム領域に使用したHEXファイル種別</returns>
		public override HexFileSaveSlotNo GetProgramFlashUseHexFileSlotNo()
		{
			// The NECEL slot enum is cast to HexFileSaveSlotNo by its numeric value, so the two
			// enums must keep matching values.
			return (HexFileSaveSlotNo)this.hexFileProgSlotType;
		}

		/// <summary>
		/// 読み込んだHEXファイルを転送先のデータ領域に使用する
		/// </summary>
		/// <returns>転送先のデータ領域に使用したHEXファイル種別</returns>
		public override HexFileSaveSlotNo GetDataFlashUseHexFileSlotNo()
		{
			// This flow does not use data or user-boot regions, so both getters return None.
			return HexFileSaveSlotNo.None;
		}

		/// <summary>
		/// 読み込んだHEXファイルを転送先のユーザブート領域に使用する
		/// </summary>
		/// <returns>転送先のユーザブート領域に使用したHEXファイル種別</returns>
		public override HexFileSaveSlotNo GetUserBootFlashUseHexFileSlotNo()
		{
			return HexFileSaveSlotNo.None;
		}

		/// <summary>
		/// 読み込んだHEXファイルを転送先のプログラム領域に使用した際の文字列
		/// </summary>
		/// <returns>転送先のプログラム領域に使用したHEXファイル文字列</returns>
		public override string GetProgramFlashUseHexFileSlotString()
		{
			System.Text.StringBuilder builder
				= new System.Text.StringBuilder();

			// Only Slot1 through Slot2 (inclusive, by numeric order) produce a label; any other
			// value shows "-".
			if (this.hexFileProgSlotType >= HexFileSaveSlotNoNECEL.Slot1 &&
			    this.hexFileProgSlotType <= HexFileSaveSlotNoNECEL.Slot2)
			{
				// The label is the slot's numeric value plus one. For example, a slot whose value
				// is 1 is shown as "Hex File 2".
				builder.Append("Hex File " + ((int)this.hexFileProgSlotType + 1));
			}
			else
			{
				builder.Append("-");
			}
			return builder.ToString();
		}

		/// <summary>
		/// 読み込んだHEXファイルを転送先のデータ領域に使用した際の文字列
		/// </summary>
		/// <returns>転送先のデータ領域に使用したHEXファイル文字列</returns>
		public override string GetDataFlashUseHexFileSlotString()
		{
			// The data-region and user-boot strings are fixed, to match the None returned by the
			// slot getters above.
			return "None";
		}

		/// <summary>
		/// 読み込んだHEXファイルを転送先のユーザブート領域に使用した際の文字列
		/// </summary>
		/// <returns>転送先のユーザブート領域に使用したHEXファイル文字列</returns>
		public override string GetUserFlashUseHexFileSlotString()
		{
			return "None";
		}

		//------------------------------------------------------------------------------
		// protectedメソッド
		//------------------------------------------------------------------------------
		internal override uint GetPMemSize()
		{
			// Only the program area has a size in this flow. The data and user sizes below are
			// reported as 0, even when a DMEMSIZE was loaded.
			return progMemorySize;
		}

		internal override uint GetDMemSize()
		{
			//データ用未使用のため0を返す
			return 0;
		}

		internal override uint GetUMemSize()
		{
			//ユーザー用未使用のため0を返す
			return 0;
		}

		//------------------------------------------------------------------------------
		// publicメソッド
		//------------------------------------------------------------------------------

		/// <summary>
		///  リードタイミングを確認する
		/// </summary>
		/// <returns>リードを実施が有効な場合はtrue<br />
		/// 		以外の場合はfalseを返す
		/// </returns>
		public override bool IsReadableDevice()
		{
			// Readability is decided by typeRd, the retry setting, and not by typeR.
			if (typeRd == RdType.READ_ENABLE) return true;
			return false;
		}

		/// <summary>ログをとる設定か判定する</summary>
		///<returns>ログをとる設定の場合true<br />
		///			以外の場合	false
		/// 		</returns>
		public override bool IsLog()
		{
			// Logging needs both a nonzero lot count and a stand-alone mode ordered after
			// NoOperation. A setting built from parameter defaults sets count to 0, so it never
			// logs.
			if (count > 0 && sa > StandAloneModeType.NoOperation)
				return true;
			return false;
		}

		/// <summary>ベリファイ動作を実施するか</summary>
		///<returns>ベリファイ実施可能な場合true<br />
		///			以外の場合		false
		/// 		</returns>
		public override bool IsVerifiableDevice()
		{
			// This check and the following program, checksum, security and signature checks return
			// true unconditionally for this flow.
			return true;
		}

		/// <summary>ブランク動作を実施するか</summary>
		///<returns>ブランク実施可能な場合true<br />
		///			以外の場合		false
		/// 		</returns>
		public override bool IsBlankDevice()
		{
			//ブランク領域をUSBでのみ行うため、常にtrue
			return true;
		}

		/// <summary>プログラム用メモリに対する動作を実施するか</summary>
		///<returns>プログラム実施可能な場合true<br />
		///			以外の場合true
		/// 		</returns>
		public override bool IsProgramDevice()
		{
			return true;
		}

		//F200対応 CheckSumの判定追加
		/// <summary>CheckSumの判定を行う</summary>
		///<returns>CheckSumを実施する場合true<br />
		///			以外の場合 false
		/// 		</returns>
		public override bool IsCheckSumDevice()
		{
			//常にtrue
			return true;
		}

		/// <summary>暗号化動作を実施できるか</summary>
		///<returns>暗号化動作可能な場合true<br />
		///			以外の場合		false
		/// 		</returns>
		public override bool IsSecurableDevice()
		{
			return true;
		}

		/// <summary>シグネチャ用メモリに対する動作を実施するか</summary>
		///<returns>シグネチャ用読み込みを行う場合true<br />
		///			以外の場合true
		/// 		</returns>
		public override bool IsSignatureDevice()
		{
			return true;
		}

		/// <summary>
		/// StandAloneの動作モードを取得する
		/// </summary>
		/// <returns>動作モードを取得する</returns>
		public override StandAloneModeType GetStandAloneMode()
		{
			// Returns the same value as the Sa property.
			return this.sa;
		}

		/// <summary>設定ファイル情報を解析する</summary>
		/// <param name="settingData">設定ファイルデータ<br />
		/// 				解析に失敗した場合 ArgumentException</param>
		public override void AnalyzedData(byte[] settingData)
		{
			// A null buffer means a new setting. The flag is raised and every field keeps its
			// current value; nothing is parsed.
			if (settingData == null)
			{
				isNewSettingFile = true;
				return;
			}
			// The sections are parsed in file order. Each one reads fixed offsets, so the buffer
			// must be long enough for every offset read, up to the security bytes at the end.
			isNewSettingFile = false;
			//設定ファイル情報 SettingSetting
			analyzeSettingFileInformation(settingData);
			//フロー設定 FlowSetting
			analyzeFlowParameter(settingData);
			//グローバル設定 GrobalSetting
			analyzeGrobalParameter(settingData);
			//通信モード設定
			analyzeCommunicationMode(settingData);
			//シグネチャ設定
			analyzeSignature(settingData);
			//メモリ空間ブロックテーブル設定
			analyzeMemoryBlockTable(settingData);
			//パラメータ用メモリ空間ブロックテーブル
			analyzeParameterBlockTable(settingData);
			//K TABLE
			analyzeKTable(settingData);
			//hexSlotType
			analyzeHexSlotType(settingData);
			//オプションビットデータ
			analyzeOptionByte(settingData);
			//OCDIDBIT
			analyzeOcdId(settingData);

			//セキュリティIDを設定
			scMode = settingData[SC_MODE_INDEX] == 0x01 ? true : false;
			// The 32 security bytes start at offset 15873, so the buffer must hold at least 15905
			// bytes. ToByteArray writes the same range, so a saved file reads back identically
			// here.
			byte[] scByteData = new byte[32];
			Array.Copy(settingData, 15873, scByteData, 0, scByteData.Length);
			SetScByte(scByteData);
		}

		/// <summary>設定ファイル情報を解析する</summary>
		///<param name="settingData">設定ファイルデータ<br />
		/// 				解析に失敗した場合 ArgumentException</param>
		public override void AnalyzedDataFromParam(PRMFile paramData, string settingName)
		{
			// The `as` cast yields null for a PRMFile of another type. The set steps below then
			// throw, and those with a try block report it as ArgumentException.
			this.paramData = paramData as PRMFileNecelFlowE;
			// The set steps run in a fixed order: setSignatureFromParam assigns sigNo, which
			// setParameterBlockTableFromParam then uses to pick its table row.
			this.isNewSettingFile = true;
			//設定ファイル情報 SettingSetting
			setSettingFileInformationFromParam(settingName);
			//フロー設定 FlowSetting
			setFlowParameterFromParam();
			//グローバル設定 GrobalSetting
			setGrobalParameterFromParam();
			//通信モード設定
			setCommunicationModeFromParam();
			//シグネチャ設定
			setSignatureFromParam();
			//メモリ空間ブロックテーブル設定
			setMemoryBlockTableFromParam();
			//パラメータ用メモリ空間ブロックテーブル
			setParameterBlockTableFromParam();
			//K TABLE
			setKTableFromParam();
			//hexSlotType
			setAnalyzeHexSlotType();
			//オプションビットデータ
			setOptionByte();
			//OCDIDBIT
			setOcdId();

			//Windowbyteがないためfalseとしておく
			scMode = false;
		}

		/// <summary>
		/// プログラミング設定のアドレス一覧を返す
		/// 0:開始アドレス ･･･  : 終了アドレス
		/// </summary>
		/// <returns></returns>
		public override uint[] GetAddressList()
		{
			// Chip mode yields two entries: 0 as the start and the program memory size as the end.
			// For example, PMEMSIZE 0x10000 gives [0, 0x10000].
			if (this.MOD == OperationAreaType.Chip)
			{
				uint[] arr = new uint[2];
				arr[1] = this.PMEMSIZE;
				return arr;
			}
			if (this.MOD == OperationAreaType.Block)
			{
				// Block mode yields the stored start and end addresses unchanged.
				return new uint[] { this.SBADD, this.EBADD };
			}
			// Any other mode yields an empty array, so callers must handle a length of 0.
			return new uint[0];
		}

		/// <summary>設定ファイルをファイル保存するバイナリ形式で返却する</summary>
		///<returns>設定ファイルバイナリ</returns>
		public override byte[] ToByteArray()
		{
			//設定ファイルバイナリを生成する
			byte[] settingFile = new byte[SETTINGFILE_BINARY_SIZE];
			//設定ファイル情報 SettingSetting
			settingFile[INDEX_SFVer] = (byte)settingFileVersion;
			// Multi-byte fields are written low byte first by shifting. For example, pNo
			// 0x12345678 becomes 78 56 34 12 at INDEX_PNO.
			settingFile[INDEX_SFVer + 1] = (byte)(settingFileVersion >> 8);
			settingFile[INDEX_PNO] = (byte)pNo;
			settingFile[INDEX_PNO + 1] = (byte)(pNo >> 8);
			settingFile[INDEX_PNO + 2] = (byte)(pNo >> 16);
			settingFile[INDEX_PNO + 3] = (byte)(pNo >> 24);
			settingFile[INDEX_PVER] = (byte)pVer;
			settingFile[INDEX_PVER + 1] = (byte)(pVer >> 8);
			// The parameter file name is ASCII-encoded, so non-ASCII characters become '?'. Bytes
			// after the name stay zero because the buffer starts zeroed.
			byte[] name = Encoding.ASCII.GetBytes(pfName);
			Buffer.BlockCopy(name, 0, settingFile, INDEX_PFNAME, name.Length);
			// .Net Framework 2.0以降の場合はコードページから取得する
			Encoding sjis = Encoding.GetEncoding("Shift_JIS");
			// The setting name uses Shift_JIS, which matches the decoding in
			// analyzeSettingFileInformation; there it is read up to the first zero byte.
			name = sjis.GetBytes(sfName);
			Buffer.BlockCopy(name, 0, settingFile, INDEX_SFNAME, name.Length);

			//フロー設定 FlowSetting
			settingFile[INDEX_FLOW] = (byte)flow;
			settingFile[INDEX_TYPER] = (byte)typeR;
			settingFile[INDEX_TYPESI] = (byte)typeSi;
			settingFile[INDEX_TYPEB] = (byte)typeB;
			settingFile[INDEX_TYPEE] = (byte)typeE;
			settingFile[INDEX_TYPESE] = (byte)typeSe;
			settingFile[INDEX_TYPERD] = (byte)typeRd;

			//グローバル設定 GrobalSetting
			settingFile[INDEX_MULTI] = multi;
			settingFile[INDEX_VDD] = (byte)vdd;
			//AF550D対応 項目追加
			//動作周波数供給方式
			settingFile[INDEX_CLKMOD] = (byte)this.clkMod;
			// Enum fields are narrowed to a single byte, so only their low 8 bits are stored.
			settingFile[INDEX_CO] = (byte)cmdOpt;
			settingFile[INDEX_SF] = (byte)sf;
			// Exactly three bytes of rs are written, so rs must hold at least three entries. The
			// arrays allocated here and in analyzeGrobalParameter have RS_PARAMETER_COUNT entries.
			settingFile[INDEX_RS] = rs[0];
			settingFile[INDEX_RS + 1] = rs[1];
			settingFile[INDEX_RS + 2] = rs[2];
			settingFile[INDEX_COUNT] = count;
			settingFile[INDEX_SA] = (byte)sa;
			settingFile[INDEX_BC] = bootBlockCluster;
			settingFile[INDEX_SHOW_ADDRESS] = (byte)bcType;
			settingFile[INDEX_VDDMIN] = vddMin;
			settingFile[INDEX_CLKX1] = (byte)clkx1;
			settingFile[INDEX_CLKX1 + 1] = (byte)(clkx1 >> 8);
			settingFile[INDEX_CLKX1 + 2] = (byte)(clkx1 >> 16);
			settingFile[INDEX_CLKX1 + 3] = (byte)(clkx1 >> 24);
			settingFile[INDEX_SCK] = (byte)sck;
			settingFile[INDEX_SCK + 1] = (byte)(sck >> 8);
			settingFile[INDEX_SCK + 2] = (byte)(sck >> 16);
			settingFile[INDEX_SCK + 3] = (byte)(sck >> 24);
			settingFile[INDEX_BPS] = (byte)bps;
			settingFile[INDEX_BPS + 1] = (byte)(bps >> 8);
			settingFile[INDEX_BPS + 2] = (byte)(bps >> 16);
			settingFile[INDEX_BPS + 3] = (byte)(bps >> 24);
			// The reset times are read through their properties, which return the same fields, so
			// the result matches writing the fields directly.
			settingFile[INDEX_RTIME] = (byte)RTime;
			settingFile[INDEX_RTIME + 1] = (byte)(RTime >> 8);
			settingFile[INDEX_RTIME + 2] = (byte)(RTime >> 16);
			settingFile[INDEX_RTIME + 3] = (byte)(RTime >> 24);
			settingFile[INDEX_RTIMET] = (byte)RTimeT;
			settingFile[INDEX_RTIMET + 1] = (byte)(RTimeT >> 8);
			settingFile[INDEX_RTIMET + 2] = (byte)(RTimeT >> 16);
			settingFile[INDEX_RTIMET + 3] = (byte)(RTimeT >> 24);
			settingFile[INDEX_RDTIME] = (byte)RdTime;
			settingFile[INDEX_RDTIME + 1] = (byte)(RdTime >> 8);
			settingFile[INDEX_RDTIME + 2] = (byte)(RdTime >> 16);
			settingFile[INDEX_RDTIME + 3] = (byte)(RdTime >> 24);
			settingFile[INDEX_RDTIMET] = (byte)RdTimeT;
			settingFile[INDEX_RDTIMET + 1] = (byte)(RdTimeT >> 8);
			settingFile[INDEX_RDTIMET + 2] = (byte)(RdTimeT >> 16);
			settingFile[INDEX_RDTIMET + 3] = (byte)(RdTimeT >> 24);
			settingFile[INDEX_FSSTART] = (byte)fsStart;
			settingFile[INDEX_FSSTART + 1] = (byte)(fsStart >> 8);
			settingFile[INDEX_FSEND] = (byte)fsEnd;
			settingFile[INDEX_FSEND + 1] = (byte)(fsEnd >> 8);
			//通信モード設定 SettingCommunicationMode
			settingFile[INDEX_FLMDP] = flmdp;
			settingFile[INDEX_CMOD] = (byte)communicationMode;
			settingFile[INDEX_CMMNO] = cmmNo;
			settingFile[INDEX_CFLG] = (byte)customFlag;

			//シグネチャ設定 SignatureSetting
			Buffer.BlockCopy(signature, 0, settingFile, INDEX_SIGNATURE, signature.Length);
			// The signature is copied at its full array length, which the constructor sets to
			// SIGNATURE_PARAMETER_SIG_SIZE.
			settingFile[INDEX_PMEMSIZE] = (byte)progMemorySize;
			settingFile[INDEX_PMEMSIZE + 1] = (byte)(progMemorySize >> 8);
			settingFile[INDEX_PMEMSIZE + 2] = (byte)(progMemorySize >> 16);
			settingFile[INDEX_PMEMSIZE + 3] = (byte)(progMemorySize >> 24);
			settingFile[INDEX_PSBLOCK] = (byte)progStartBlock;
			settingFile[INDEX_PSBLOCK + 1] = (byte)(progStartBlock >> 8);
			settingFile[INDEX_PEBLOCK] = (byte)progEndBlock;
			settingFile[INDEX_PEBLOCK + 1] = (byte)(progEndBlock >> 8);
			settingFile[INDEX_MOD] = (byte)programMode;
			settingFile[INDEX_SIGNO] = sigNo;
			settingFile[INDEX_BLOCKADDRESS] = (byte)bType;
			settingFile[INDEX_SAVENO] = saveNo;
			settingFile[INDEX_SBADD] = (byte)startBlockAddress;
			settingFile[INDEX_SBADD + 1] = (byte)(startBlockAddress >> 8);
			settingFile[INDEX_SBADD + 2] = (byte)(startBlockAddress >> 16);
			settingFile[INDEX_SBADD + 3] = (byte)(startBlockAddress >> 24);
			settingFile[INDEX_EBADD] = (byte)endBlockAddress;
			settingFile[INDEX_EBADD + 1] = (byte)(endBlockAddress >> 8);
			settingFile[INDEX_EBADD + 2] = (byte)(endBlockAddress >> 16);
			settingFile[INDEX_EBADD + 3] = (byte)(endBlockAddress >> 24);
			settingFile[INDEX_PBLOCK] = (byte)progBlock;
			settingFile[INDEX_PBLOCK + 1] = (byte)(progBlock >> 8);
			settingFile[INDEX_MEMBO] = (byte)progMemoryBlockTableOffset;
			settingFile[INDEX_MEMBO + 1] = (byte)(progMemoryBlockTableOffset >> 8);
			settingFile[INDEX_DFWV1] = (byte)DFWV1;
			settingFile[INDEX_DFWV1 + 1] = (byte)(DFWV1 >> 8);
			settingFile[INDEX_DFWV1 + 2] = (byte)(DFWV1 >> 16);
			settingFile[INDEX_DFWV1 + 3] = (byte)(DFWV1 >> 24);
			settingFile[INDEX_DFWV2] = (byte)DFWV2;
			settingFile[INDEX_DFWV2 + 1] = (byte)(DFWV2 >> 8);
			settingFile[INDEX_DFWV2 + 2] = (byte)(DFWV2 >> 16);
			settingFile[INDEX_DFWV2 + 3] = (byte)(DFWV2 >> 24);
			settingFile[INDEX_DFWV3] = (byte)DFWV3;
			settingFile[INDEX_DFWV3 + 1] = (byte)(DFWV3 >> 8);
			settingFile[INDEX_DFWV3 + 2] = (byte)(DFWV3 >> 16);
			settingFile[INDEX_DFWV3 + 3] = (byte)(DFWV3 >> 24);
			settingFile[INDEX_DFWV4] = (byte)DFWV4;
			settingFile[INDEX_DFWV4 + 1] = (byte)(DFWV4 >> 8);
			settingFile[INDEX_DFWV4 + 2] = (byte)(DFWV4 >> 16);
			settingFile[INDEX_DFWV4 + 3] = (byte)(DFWV4 >> 24);
			settingFile[INDEX_DMEMSIZE] = (byte)dataMemorySize;
			settingFile[INDEX_DMEMSIZE + 1] = (byte)(dataMemorySize >> 8);
			settingFile[INDEX_DMEMSIZE + 2] = (byte)(dataMemorySize >> 16);
			settingFile[INDEX_DMEMSIZE + 3] = (byte)(dataMemorySize >> 24);
			settingFile[INDEX_DSBLOCK] = (byte)dataStartBlock;
			settingFile[INDEX_DSBLOCK + 1] = (byte)(dataStartBlock >> 8);
			settingFile[INDEX_DEBLOCK] = (byte)dataEndBlock;
			settingFile[INDEX_DEBLOCK + 1] = (byte)(dataEndBlock >> 8);
			settingFile[INDEX_DSADD] = (byte)dataStartAddress;
			settingFile[INDEX_DSADD + 1] = (byte)(dataStartAddress >> 8);
			settingFile[INDEX_DSADD + 2] = (byte)(dataStartAddress >> 16);
			settingFile[INDEX_DSADD + 3] = (byte)(dataStartAddress >> 24);
			settingFile[INDEX_DBLOCK] = (byte)dataBlock;
			settingFile[INDEX_DBLOCK + 1] = (byte)(dataBlock >> 8);
			settingFile[INDEX_DMEMBO] = (byte)dataMemoryBlockTableOffset;
			settingFile[INDEX_DMEMBO + 1] = (byte)(dataMemoryBlockTableOffset >> 8);

			//メモリ空間ブロックテーブル設定
			byte[] tmp;
			// Both block tables hold 4 bytes per entry. BitConverter uses host byte order, which
			// is little-endian on the usual Windows platforms, so these entries match the
			// low-byte-first fields above.
			for (int i = 0; i < MEMORYBLOCK_COUNT; i++)
			{
				tmp = BitConverter.GetBytes(progMemoryBlock[i]);
				Buffer.BlockCopy(tmp, 0, settingFile, (INDEX_PMEMORYBLOCKTABLE_PARAMETER + i * 4), 4);
				tmp = BitConverter.GetBytes(dataMemoryBlock[i]);
				Buffer.BlockCopy(tmp, 0, settingFile, (INDEX_DMEMORYBLOCKTABLE_PARAMETER + i * 4), 4);
			}

			//パラメータ用メモリ空間ブロックテーブル設定
			int tableOffset = paramData.SignatureSetting[sigNo].PRMB;
			// PRMB is stored 1-based, so PRMB 1 selects row 0 of PrmBlock. A PRMB of 0 would give
			// row -1.
			tableOffset--;
			uint[] prmBlock = new uint[PARAMETERBLOCKTABLE_PARAMETER_COUNT];
			for (int i = 0; i < PARAMETERBLOCKTABLE_PARAMETER_COUNT; i++)
			{
				// The table is rebuilt from the parameter file's row, not from the parameterBlock
				// field loaded by analyzeParameterBlockTable, so a loaded table is never written
				// back as it was.
				prmBlock[i] = paramData.PrmBlock[tableOffset, i];
			}
			// Clkx1 is used unless CCLK is set below.
			uint cclk = this.Clkx1;
			//Constant Clock時にはパラメタのCCLKよりデータ領域に周波数が入っているデータを読みだす
			if ((byte)(this.CFLG & CustomFlagType.CCLK) == (byte)CustomFlagType.CCLK)
			{
				// With CCLK set, the clock written into the parameter table comes from
				// the CCLK of the communication mode selected by CMMNO. In that case Clkx1 is
				// ignored.
				cclk = paramData.CommunicationModeSetting[(int)CMMNO].CCLK;
			}
			//Auto start one busy受領設定のセット
			byte[] prmTableByte = SettingConverter.ToParameterBlockFlowE(prmBlock, cclk, bps, multi, resetTime, resetDelayTime);
			// Exactly PARAMETERBLOCKTABLE_SIZE bytes are taken from the converted table, which is
			// built from the parameter row plus the clock, baud rate, multiplier and reset values.
			Buffer.BlockCopy(prmTableByte, 0, settingFile, INDEX_PARAMETERBLOCKTABLE_PARAMETER, PARAMETERBLOCKTABLE_SIZE);

			//K TABLE
			if ((cmdOpt & CommandOptionsType.WideVoltageMode) == CommandOptionsType.WideVoltageMode)
			{
				//広電圧動作設定がTrueの場合、広電圧動作のKテーブル情報
				Array.Copy(paramData.KValueWideVoltage, 0, settingFile, INDEX_KTABLE_PARAMETER, KTABLE_PARAMETER_COUNT);
			}
			else
			{
				//広電圧動作設定がFalseの場合、通常のKテーブル情報
				Array.Copy(paramData.KValueNormal, 0, settingFile, INDEX_KTABLE_PARAMETER, KTABLE_PARAMETER_COUNT);
			}

			//hex使用スロット情報
			settingFile[INDEX_HEX1] = (byte)hexFileProgSlotType;
			//オプションビットデータ
			for (int i = 0; i < OPTION_BYTE_NUM; i++)
			{
				// Each option entry contributes its first OPTION_LENGTH bytes, in host byte order.
				// Entries are laid out back to back: entry i starts at INDEX_OPT_BYTE_DATA +
				// OPTION_LENGTH × i.
				Array.Copy(BitConverter.GetBytes(optionByteData[i]), 0, settingFile, INDEX_OPT_BYTE_DATA + (OPTION_LENGTH * i), OPTION_LENGTH);
			}
			// The K table above is also taken from paramData, chosen by the WideVoltageMode
			// option, so the kTable field itself is never written out.
			Array.Copy(optionByteFlg, 0, settingFile, INDEX_OPT_BYTE_FLG, OPTION_BYTE_NUM);
			//OCDID
			Array.Copy(ocdId, 0, settingFile, INDEX_OCDID, ocdId.Length);
			//Target Clock index table
			Array.Copy(paramData.IsTargetClockIndex, 0, settingFile, INDEX_RETCLK_INDEX, WAITTBL_CLKINDEX_COUNT);

			//wait table 
			Sg2Time tmpSg2Time = new Sg2Time();
			// A single Sg2Time instance is reused: each call fills it from one wait value, and its
			// bytes are copied out before the next call.
			for (int i = 0; i < WAITTBL_TBL_COUNT; i++)
			{

				for (int j = 0; j < WAITTBL_PAMETER_COUNT; j++)
				{
					Sg2Time.GetSg2TimeValue((float)paramData.IsWaitTable[i, j], tmpSg2Time);
					// Entry (i, j) lands at 9120 + 16i + 4j. For example, i = 2, j = 3 gives 9120
					// + 32 + 12 = 9164.
					Array.Copy(Sg2Time.ToByteArray(tmpSg2Time), 0, settingFile, INDEX_WAIT_TABLE + (i * WAITTBL_PAMETER_COUNT * 4) + (j * 4), 4);
				}
			}

			//SC情報を保存
			if (scMode)
			{
				// The SC mode is written as a single byte, 0x01 or 0x00, which AnalyzedData reads
				// back as true only for 0x01.
				settingFile[SC_MODE_INDEX] = 0x01;
			}
			else
			{
				settingFile[SC_MODE_INDEX] = 0x00;
			}
			// GetScByte must return at least 32 bytes; they occupy offsets 15873 to 15904.
			Array.Copy(GetScByte(), 0, settingFile, 15873, 32);

			//設定ファイルCRCを算出
			uint crc = CrcCalculation.CalculateFileCrc(settingFile);
			// The CRC is computed last, over the finished buffer, while its own four bytes are
			// still zero. Any field written after this point would not be covered by it. The CRC
			// is then stored low byte first.
			settingFile[INDEX_SCRC] = (byte)crc;
			settingFile[INDEX_SCRC + 1] = (byte)(crc >> 8);
			settingFile[INDEX_SCRC + 2] = (byte)(crc >> 16);
			settingFile[INDEX_SCRC + 3] = (byte)(crc >> 24);
			return settingFile;
		}

		//------------------------------------------------------------------------------
		// privateメソッド
		//------------------------------------------------------------------------------
		/// <summary>設定ファイル情報</summary>
		/// <param name="paramData">設定ファイル情報<br />
		/// 				解析に失敗した場合 ArgumentException</param>
		private void analyzeSettingFileInformation(byte[] paramData)
		{
			// Numeric fields are read with BitConverter at the same offsets ToByteArray writes.
			// The stored CRC is read into sCrc but not checked here.
			try
			{
				settingFileVersion = BitConverter.ToUInt16(paramData, INDEX_SFVer);
				sCrc = BitConverter.ToUInt32(paramData, INDEX_SCRC);
				pNo = BitConverter.ToUInt32(paramData, INDEX_PNO);
				pVer = BitConverter.ToUInt16(paramData, INDEX_PVER);
				// The ASCII name is read at its full field length, and EOF_OR_NULL occurrences are
				// stripped out.
				pfName = Encoding.ASCII.GetString(paramData, INDEX_PFNAME, PFNAME_LENGTH).Replace(EOF_OR_NULL, string.Empty);
				List<byte> nameBuffer = new List<byte>();
				// The setting name stops at the first zero byte or after SFNAME_LENGTH bytes,
				// whichever comes first, so an unpadded name fills the whole field.
				for (int i = 0; i < SFNAME_LENGTH; i++)
				{
					if (paramData[INDEX_SFNAME + i] == 0x00)
						break;
					nameBuffer.Add(paramData[INDEX_SFNAME + i]);
				}
				// .Net Framework 2.0以降の場合はコードページから取得する
				Encoding sjis = System.Text.Encoding.GetEncoding("Shift_JIS");
				sfName = sjis.GetString(nameBuffer.ToArray());
			}
			catch (Exception e)
			{
				// Only exceptions whose exact type is Exception or SystemException are rethrown
				// unchanged. Every other type, such as an out-of-range index or a null reference,
				// is wrapped in ArgumentException naming settingData. The same rule is repeated in
				// each analyze and set step below.
				if (e.GetType() == typeof(Exception) || e.GetType() == typeof(SystemException))
				{
					throw;
				}
				throw new ArgumentException("Analytical failure", "settingData", e);
			}
		}

		/// <summary>フロー設定 FlowSetting</summary>
		///<param name="paramData">設定ファイル情報<br />
		/// 				解析に失敗した場合 ArgumentException</param>
		private void analyzeFlowParameter(byte[] paramData)
		{
			try
			{
				// Bytes are cast to enums without range checks, so an undefined value is kept as a
				// number. Such values show up later, for example as "Unknown" in GetModeString.
				flow = (FlowType)paramData[INDEX_FLOW];
				typeR = (RType)paramData[INDEX_TYPER];
				typeSi = (SiType)paramData[INDEX_TYPESI];
				typeB = (BType)paramData[INDEX_TYPEB];
				typeE = (EType)paramData[INDEX_TYPEE];
				typeSe = (SeType)paramData[INDEX_TYPESE];
				typeRd = (RdType)paramData[INDEX_TYPERD];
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

		/// <summary>グローバル設定 GrobalSetting</summary>
		///<param name="settingFile">設定ファイル情報<br />
		/// 				解析に失敗した場合 ArgumentException</param>
		private void analyzeGrobalParameter(byte[] settingFile)
		{
			try
			{
				multi = settingFile[INDEX_MULTI];
				vdd = (VolTageType)settingFile[INDEX_VDD];
				//AF550D対応 動作周波数供給方式を追加
				this.clkMod = (ClockModeType)settingFile[INDEX_CLKMOD];
				cmdOpt = (CommandOptionsType)settingFile[INDEX_CO];
				sf = (SecurityFlagSettingNecelNewFlow)settingFile[INDEX_SF];

				// A new rs array is allocated on each parse, so any array previously handed out
				// through Rs is not updated.
				rs = new byte[RS_PARAMETER_COUNT];
				Buffer.BlockCopy(settingFile, INDEX_RS, rs, 0, RS_PARAMETER_COUNT);

				count = settingFile[INDEX_COUNT];
				sa = (StandAloneModeType)settingFile[INDEX_SA];
				bootBlockCluster = settingFile[INDEX_BC];
				bcType = (ShowAddressType)settingFile[INDEX_SHOW_ADDRESS];
				vddMin = settingFile[INDEX_VDDMIN];
				// These 32-bit fields are read in host byte order. On little-endian hosts that
				// matches the low-byte-first writes in ToByteArray.
				clkx1 = BitConverter.ToUInt32(settingFile, INDEX_CLKX1);
				sck = BitConverter.ToUInt32(settingFile, INDEX_SCK);
				bps = BitConverter.ToUInt32(settingFile, INDEX_BPS);
				resetTime = BitConverter.ToUInt32(settingFile, INDEX_RTIME);
				resetTimeT = BitConverter.ToUInt32(settingFile, INDEX_RTIMET);
				resetDelayTime = BitConverter.ToUInt32(settingFile, INDEX_RDTIME);
				resetDelayTimeT = BitConverter.ToUInt32(settingFile, INDEX_RDTIMET);
				fsStart = BitConverter.ToUInt16(settingFile, INDEX_FSSTART);
				fsEnd = BitConverter.ToUInt16(settingFile, INDEX_FSEND);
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

		/// <summary>通信モード設定</summary>
		///<param name="paramData">設定ファイル情報<br />
		/// 				解析に失敗した場合 ArgumentException</param>
		private void analyzeCommunicationMode(byte[] paramData)
		{
			try
			{
				// CMMNO is kept as a raw index; ToByteArray uses it to select the
				// CommunicationModeSetting entry when the CCLK flag is set.
				flmdp = paramData[INDEX_FLMDP];
				communicationMode = (CmodType)paramData[INDEX_CMOD];
				cmmNo = paramData[INDEX_CMMNO];
				customFlag = (CustomFlagType)paramData[INDEX_CFLG];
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

		/// <summary>シグネチャ設定 SignatureSetting</summary>
		///<param name="paramData">設定ファイル情報<br />
		/// 				解析に失敗した場合 ArgumentException</param>
		private void analyzeSignature(byte[] paramData)
		{
			try
			{
				// The signature is copied into the array the constructor allocated, at its fixed
				// size.
				Buffer.BlockCopy(paramData, INDEX_SIGNATURE, signature, 0, SIGNATURE_PARAMETER_SIG_SIZE);
				progMemorySize = BitConverter.ToUInt32(paramData, INDEX_PMEMSIZE);
				progStartBlock = BitConverter.ToUInt16(paramData, INDEX_PSBLOCK);
				progEndBlock = BitConverter.ToUInt16(paramData, INDEX_PEBLOCK);
				// sigNo read here later selects the parameter-file row that ToByteArray uses for
				// the parameter block table.
				programMode = (OperationAreaType)paramData[INDEX_MOD];
				sigNo = paramData[INDEX_SIGNO];
				bType = (ShowAddressType)paramData[INDEX_BLOCKADDRESS];
				saveNo = paramData[INDEX_SAVENO];
				startBlockAddress = BitConverter.ToUInt32(paramData, INDEX_SBADD);
				endBlockAddress = BitConverter.ToUInt32(paramData, INDEX_EBADD);
				progBlock = BitConverter.ToUInt16(paramData, INDEX_PBLOCK);
				progMemoryBlockTableOffset = BitConverter.ToUInt16(paramData, INDEX_MEMBO);
				deviceFirmWareVersion1 = BitConverter.ToUInt32(paramData, INDEX_DFWV1);
				deviceFirmWareVersion2 = BitConverter.ToUInt32(paramData, INDEX_DFWV2);
				deviceFirmWareVersion3 = BitConverter.ToUInt32(paramData, INDEX_DFWV3);
				deviceFirmWareVersion4 = BitConverter.ToUInt32(paramData, INDEX_DFWV4);
				dataMemorySize = BitConverter.ToUInt32(paramData, INDEX_DMEMSIZE);
				dataStartBlock = BitConverter.ToUInt16(paramData, INDEX_DSBLOCK);
				dataEndBlock = BitConverter.ToUInt16(paramData, INDEX_DEBLOCK);
				dataStartAddress = BitConverter.ToUInt32(paramData, INDEX_DSADD);
				dataBlock = BitConverter.ToUInt16(paramData, INDEX_DBLOCK);
				dataMemoryBlockTableOffset = BitConverter.ToUInt16(paramData, INDEX_DMEMBO);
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

		/// <summary>メモリ空間ブロックテーブル設定</summary>
		///<param name="paramData">設定ファイル情報<br />
		/// 				解析に失敗した場合 ArgumentException</param>
		private void analyzeMemoryBlockTable(byte[] paramData)
		{
			try
			{
				for (int i = 0; i < MEMORYBLOCK_COUNT; i++)
				{
					// Both tables are read in the same loop, MEMORYBLOCK_COUNT entries of 4 bytes
					// each, from their separate base offsets.
					progMemoryBlock[i] = BitConverter.ToUInt32(paramData, INDEX_PMEMORYBLOCKTABLE_PARAMETER + (4 * i));
					dataMemoryBlock[i] = BitConverter.ToUInt32(paramData, INDEX_DMEMORYBLOCKTABLE_PARAMETER + (4 * i));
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

		/// <summary>パラメータ用メモリ空間ブロックテーブル</summary>
		///<param name="paramData">設定ファイル情報<br />
		/// 				解析に失敗した場合 ArgumentException</param>
		private void analyzeParameterBlockTable(byte[] paramData)
		{
			try
			{
				for (int i = 0; i < PARAMETERBLOCKTABLE_PARAMETER_COUNT; i++)
				{
					int l = INDEX_PARAMETERBLOCKTABLE_PARAMETER + (4 * i);
					// Entry i is read from INDEX_PARAMETERBLOCKTABLE_PARAMETER + 4i. For example,
					// entry 3 is read 12 bytes past the base.
					parameterBlock[i] = BitConverter.ToUInt32(paramData, l);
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

		/// <summary>K TABLE </summary>
		///<param name="paramData">設定ファイル情報<br />
		/// 				解析に失敗した場合 ArgumentException</param>
		private void analyzeKTable(byte[] paramData)
		{
			try
			{
				// The K table is copied byte for byte into the array allocated in the constructor.
				Buffer.BlockCopy(paramData, INDEX_KTABLE_PARAMETER, kTable, 0, KTABLE_PARAMETER_COUNT);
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

		/// <summary>HEXファイル識別用使用スロット情報を解析する</summary>
		///<param name="settingData">設定ファイルのデータ</param>
		private void analyzeHexSlotType(byte[] settingData)
		{
			// This step and the two after it have no try block, so a short buffer raises the
			// runtime's own exception instead of ArgumentException.
			hexFileProgSlotType = (HexFileSaveSlotNoNECEL)settingData[INDEX_HEX1];
		}

		/// <summary>オプションビット設定項目を解析する</summary>
		private void analyzeOptionByte(byte[] settingData)
		{
			// The flags of which option entries exist come from the parameter file, not from the
			// setting file. This is why paramData must be set before AnalyzedData runs.
			Array.Copy(paramData.OptionByteSet, 0, optionByteFlg, 0, OPTION_BYTE_NUM);
			byte[] tmpOptionByte = new byte[OPTION_LENGTH];
			for (int i = 0; i < OPTION_BYTE_NUM; i++)
			{
				// Only entries flagged 1 are read from the file. The OPTION_LENGTH bytes are
				// copied out and read as a 32-bit value, so OPTION_LENGTH must be at least 4.
				if (optionByteFlg[i] == 1)
				{
					Array.Copy(settingData, INDEX_OPT_BYTE_DATA + (OPTION_LENGTH * i), tmpOptionByte, 0, OPTION_LENGTH);
					optionByteData[i] = BitConverter.ToUInt32(tmpOptionByte, 0);
				}
				else
				{
					// Entries that are not flagged are set to all ones rather than read.
					optionByteData[i] = 0xFFFFFFFF;
				}
			}
		}

		/// <summary>OCDID設定項目を解析する</summary>
		private void analyzeOcdId(byte[] settingData)
		{
			// The OCD ID is copied from the file as raw bytes.
			Array.Copy(settingData, INDEX_OCDID, ocdId, 0, OCDID_LENGTH);
		}

		/// <summary>設定ファイル情報</summary>
		///<param name="settingName">設定ファイル名<br />
		/// 				解析に失敗した場合 ArgumentException</param>
		private void setSettingFileInformationFromParam(string settingName)
		{
			try
			{
				// A new setting takes the current format version from SETFile and starts with a
				// zero CRC. ToByteArray computes the real CRC.
				settingFileVersion = SETFile.SFVer;
				sCrc = 0;
				pNo = paramData.PNo;
				pVer = paramData.PVer;
				pfName = paramData.PfName;
				// The name is set through the SfName property, which stores it in sfName.
				SfName = settingName;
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

		/// <summary>フロー設定 FlowSetting</summary>
		///<remarks>解析に失敗した場合 ArgumentException</remarks>
		private void setFlowParameterFromParam()
		{
			try
			{
				flow = paramData.Flow;
				typeR = paramData.TypeR;
				typeSi = paramData.TypeSi;
				typeB = paramData.TypeB;
				typeE = paramData.TypeE;
				typeSe = paramData.TypeSe;
				typeRd = paramData.TypeRd;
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

		/// <summary>グローバル設定 GrobalSetting</summary>
		///<remarks>解析に失敗した場合 ArgumentException</remarks>
		private void setGrobalParameterFromParam()
		{
			try
			{
				// Only the first entry of the parameter file's multiplier list is used as the
				// default.
				multi = paramData.Multi[0];
				// Voltage and clock mode are fixed defaults here, not taken from the parameter
				// file.
				vdd = VolTageType.OutputTarget;
				//AF550D対応 TARGET_CLOCK固定で設定する
				this.clkMod = ClockModeType.TARGET_CLOCK;
				cmdOpt = paramData.Codef;
				//NECEL独自設定を抜き出す
				SecurityFlagSettingType sfSetting = (SecurityFlagSettingType)paramData.SfDef;
				// Security bits are translated one by one from the generic flag type to this
				// flow's flag type. Only these five bits carry over; any other bit in SfDef is
				// dropped.
				if ((sfSetting & SecurityFlagSettingType.ChipEraseDisable) == SecurityFlagSettingType.ChipEraseDisable)
				{
					this.sf = SecurityFlagSettingNecelNewFlow.ChipEraseDisable;
				}
				else
				{
					// The assignment in this first branch also clears any earlier value, so the
					// following |= steps start from a known state.
					this.sf = 0x00;
				}
				if ((sfSetting & SecurityFlagSettingType.BlockEraseDisabled) == SecurityFlagSettingType.BlockEraseDisabled)
				{
					this.sf |= SecurityFlagSettingNecelNewFlow.BlockEraseDisabled;
				}
				if ((sfSetting & SecurityFlagSettingType.ProgramDisabled) == SecurityFlagSettingType.ProgramDisabled)
				{
					this.sf |= SecurityFlagSettingNecelNewFlow.ProgramDisabled;
				}
				if ((sfSetting & SecurityFlagSettingType.ReadDisabled) == SecurityFlagSettingType.ReadDisabled)
				{
					this.sf |= SecurityFlagSettingNecelNewFlow.ReadDisabled;
				}
				if ((sfSetting & SecurityFlagSettingType.BootBlockDisabled) == SecurityFlagSettingType.BootBlockDisabled)
				{
					this.sf |= SecurityFlagSettingNecelNewFlow.BootBlockDisabled;
				}

				rs = new byte[RS_PARAMETER_COUNT];
				// Lot count 0 and NoOperation make IsLog false for a freshly built setting.
				count = 0;
				sa = StandAloneModeType.NoOperation;
				//Option byte 用kプログラム領域の機能を転用
				bootBlockCluster = 0;
				//AF550D対応項目追加
				//ブロックアドレス・クラスタ表記設定
				bcType = ShowAddressType.Block;
				vddMin = paramData.VddMin;
				clkx1 = paramData.Clkx1Def;
				sck = paramData.SckDef;
				bps = paramData.BpsDef;
				resetTime = 0;
				resetTimeT = 0;
				resetDelayTime = 0;
				resetDelayTimeT = 0;
				//H/W fix
				fsStart = 0;
				// The first signature entry with PBLOCK > 0 is chosen. If none qualifies, the loop
				// ends with index equal to SIGNATURE_PARAMETER_COUNT and that index is still used.
				int index = 0;
				for (; index < SIGNATURE_PARAMETER_COUNT; index++)
				{
					if (paramData.SignatureSetting[index].PBLOCK > 0)
						break;
				}
				// fsEnd is the last block number, one less than the block count; for example,
				// PBLOCK 64 gives fsEnd 63.
				fsEnd = (ushort)(paramData.SignatureSetting[index].PBLOCK - 1);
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

		/// <summary>通信モード設定</summary>
		///<remarks>解析に失敗した場合 ArgumentException</remarks>
		private void setCommunicationModeFromParam()
		{
			try
			{
				// ComDef selects the default communication mode entry. Its index is also stored as
				// cmmNo, so the CCLK lookup in ToByteArray uses the same entry.
				flmdp = paramData.CommunicationModeSetting[(int)paramData.ComDef].FLMD;
				communicationMode = (CmodType)paramData.CommunicationModeSetting[(int)paramData.ComDef].CMOD;
				cmmNo = (byte)paramData.ComDef;
				customFlag = paramData.CommunicationModeSetting[(int)paramData.ComDef].CFLG;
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

		/// <summary>シグネチャ設定 SignatureSetting</summary>
		///<remarks>解析に失敗した場合 ArgumentException</remarks>
		private void setSignatureFromParam()
		{
			try
			{
				// This search repeats the one in setGrobalParameterFromParam, so both steps use
				// the same signature entry.
				int index = 0;
				for (; index < SIGNATURE_PARAMETER_COUNT; index++)
				{
					if (paramData.SignatureSetting[index].PBLOCK > 0)
						break;
				}
				Array.Copy(paramData.SignatureSetting[index].SIG, signature, SIGNATURE_PARAMETER_SIG_SIZE);
				progMemorySize = paramData.SignatureSetting[index].PMEMSIZE;
				progStartBlock = 0;
				progEndBlock = (ushort)(paramData.SignatureSetting[index].PBLOCK - 1);
				programMode = OperationAreaType.Chip;
				sigNo = (byte)index;
				bType = ShowAddressType.Block;
				saveNo = (byte)index;
				startBlockAddress = 0;
				// The end address is the program block table entry at the last block. For example,
				// PBLOCK 64 gives progEndBlock 63 and reads entry 63.
				endBlockAddress = paramData.ProgMemoryBlock[progEndBlock];
				progBlock = paramData.SignatureSetting[index].PBLOCK;
				progMemoryBlockTableOffset = paramData.SignatureSetting[index].PMEMBO;
				deviceFirmWareVersion1 = paramData.SignatureSetting[index].DFWV1;
				deviceFirmWareVersion2 = paramData.SignatureSetting[index].DFWV2;
				deviceFirmWareVersion3 = paramData.SignatureSetting[index].DFWV3;
				deviceFirmWareVersion4 = paramData.SignatureSetting[index].DFWV4;

				dataMemorySize = paramData.SignatureSetting[index].DMEMSIZE;
				// A data memory size of 0 zeroes every data field. Otherwise the data range ends
				// at the last data block's table entry.
				if (dataMemorySize != 0)
				{
					dataStartBlock = 0;
					dataEndBlock = (ushort)(paramData.SignatureSetting[index].DBLOCK - 1);
					// The start address is that entry minus the size, in unsigned arithmetic. For
					// example, an entry of 0x2000 with size 0x800 gives 0x1800.
					dataStartAddress = paramData.DataMemoryBlock[dataEndBlock] - dataMemorySize;
					dataBlock = paramData.SignatureSetting[index].DBLOCK;
					dataMemoryBlockTableOffset = paramData.SignatureSetting[index].DMEMBO;
				}
				else
				{
					dataStartBlock = 0;
					dataEndBlock = 0;
					dataStartAddress = 0;
					dataBlock = 0;
					dataMemoryBlockTableOffset = 0;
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

		/// <summary>メモリ空間ブロックテーブル設定</summary>
		///<remarks>解析に失敗した場合 ArgumentException</remarks>
		private void setMemoryBlockTableFromParam()
		{
			try
			{
				for (int i = 0; i < MEMORYBLOCK_COUNT; i++)
				{
					// Both block tables are copied entry by entry into the arrays allocated in the
					// constructor.
					progMemoryBlock[i] = paramData.ProgMemoryBlock[i];
					dataMemoryBlock[i] = paramData.DataMemoryBlock[i];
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

		/// <summary>パラメータ用メモリ空間ブロックテーブル</summary>
		///<remarks>解析に失敗した場合 ArgumentException</remarks>
		private void setParameterBlockTableFromParam()
		{
			try
			{
				// sigNo must already be set by setSignatureFromParam. PRMB is 1-based here as in
				// ToByteArray, so PRMB 2 reads row 1.
				int index = paramData.SignatureSetting[sigNo].PRMB - 1;
				for (int i = 0; i < PARAMETERBLOCKTABLE_PARAMETER_COUNT; i++)
				{
					parameterBlock[i] = paramData.PrmBlock[index, i];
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

		/// <summary>K TABLE </summary>
		///<remarks>解析に失敗した場合 ArgumentException</remarks>
		private void setKTableFromParam()
		{
			try
			{
				// A new setting always starts from the normal-voltage K values. ToByteArray picks
				// the wide-voltage table instead when WideVoltageMode is set.
				for (int i = 0; i < KTABLE_PARAMETER_COUNT; i++)
				{
					//ノーマルモードのKテーブルで出力
					kTable[i] = paramData.KValueNormal[i];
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

		/// <summary>HEXファイル識別用使用スロット情報を解析する</summary>
		private void setAnalyzeHexSlotType()
		{
			// A new setting always takes its program data from the first HEX slot.
			hexFileProgSlotType = HexFileSaveSlotNoNECEL.Slot1;
		}

		/// <summary>オプションビット設定項目を解析する</summary>
		private void setOptionByte()
		{
			for (int i = 0; i < OPTION_BYTE_NUM; i++)
			{
				// Defaults and presence flags both come from the parameter file, so unflagged
				// entries keep the parameter defaults here. analyzeOptionByte, by contrast, sets
				// them to all ones.
				optionByteData[i] = paramData.OptionByteDef[i];
				optionByteFlg[i] = paramData.OptionByteSet[i];
			}
		}

		/// <summary>OCDID設定項目を解析する</summary>
		private void setOcdId()
		{
			for (int i = 0; i < OCDID_LENGTH; i++)
			{
				// A new setting fills every OCD ID byte with 0xFF.
				ocdId[i] = 0xFF;
			}
		}
	}
}
