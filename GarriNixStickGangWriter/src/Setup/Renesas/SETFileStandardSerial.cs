/*
 * Holds the write settings for one target device and moves them between a fixed-size binary
 * settings image, the typed fields below and a parameter-file object. Data comes in one of two
 * ways: AnalyzedData decodes an existing image field by field, while AnalyzedDataFromParam builds
 * defaults from the parameter file and a chosen name. Both constructors store the parameter object
 * first, because either path reads product number, version, file name and the parameter-block
 * tables from it. Device memory layout lives in a shared signature object that many properties
 * forward to. ToByteArray writes every field back at the same offsets, adds the converted timing
 * tables, inserts a freshly computed CRC, then adds the check-mode flag and a 32-byte block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GarriNix.StickGangWriter.HexFileManagement;


namespace GarriNix.StickGangWriter.Setup.Renesas
{
    /// <summary>
    ///  標準拡張シリアルの書き込み設定ファイル格納クラス
    /// </summary>
    class SETFileStandardSerial : SETFileRenesas
    {
        # region フィールド
        /// <summary>
        /// 書き込み設定ファイルバージョン
        /// </summary>
        private ushort settingFileVersion;

        /// <summary>
        /// 設定部CRC
        /// </summary>
        private uint sCrc;

        /// <summary>
        /// 品種番号
        /// </summary>
        private uint pNo;

        /// <summary>
        /// パラメータファイルバージョン
        /// </summary>
        private ushort pVer;

        /// <summary>
        /// パラメータファイル名
        /// </summary>
        private string pfName;

        /// <summary>
        /// 書き込み設定ファイル名
        /// </summary>
        private string sfName;

        /// <summary>
        /// 通信モードの種別
        /// </summary>
        private FlowType communicationMode;

        /// <summary>
        /// VST 設定
        /// </summary>
        private FunctionSupportState vst;

        /// <summary>
        /// プログラム領域HEXファイル選択情報
        /// </summary>
        private HexFileSaveSlotNo pArea;

        /// <summary>
        /// データ領域HEXファイル選択情報
        /// </summary>
        private HexFileSaveSlotNo dArea;

        /// <summary>
        /// ユーザーブート領域HEXファイル選択情報
        /// </summary>
        private HexFileSaveSlotNo uArea;

        /// <summary>
        /// LockBit
        /// </summary>
        private FunctionSupportState lockB;

        /// <summary>
        /// IDフラグ
        /// </summary>
        private FunctionSupportState idFlg;

        /// <summary>
        /// VDD 電圧種別
        /// </summary>
        private VolTageType vdd;

        /// <summary>
        /// VstDefalt 変更
        /// </summary>
        private FunctionSupportState vstf;

        /// <summary>
        /// その他 計
        /// </summary>
        private byte count;

        /// <summary>
        /// その他 下位
        /// </summary>
        private StandAloneModeType sa;

        /// <summary>
        /// Baudrate
        /// </summary>
        private uint bps;

        /// <summary>
        /// クロック周波数
        /// </summary>
        private ushort clk;

        /// <summary>
        /// マルチプライヤ個数
        /// </summary>
        private byte mulNum;

        /// <summary>
        /// マルチプライヤ1
        /// </summary>
        private byte mul1;

        /// <summary>
        /// マルチプライヤ2
        /// </summary>
        private byte mul2;

        /// <summary>
        /// フラッシュCPUクロック
        /// </summary>
        private ushort wSize;

        /// <summary>
        /// リセットタイム-書き込み/消去時(Prog)
        /// </summary>
        private uint resetTime;

        /// <summary>
        /// リセットタイム-書き込み/消去時(Verify)
        /// </summary>
        private uint resetTimeT;

        /// <summary>
        /// リセットディレイタイム-書き込み/消去時(Prog)
        /// </summary>
        private uint resetDelayTime;

        /// <summary>
        /// リセットディレイタイム-書き込み/消去時(Verify)
        /// </summary>
        private uint resetDelayTimeT;

        /// <summary>
        /// ID
        /// </summary>
        private byte[] id;

        /// <summary>
        /// 全消去用ID
        /// </summary>
        private byte[] allEraseId;

        /// <summary>
        ///  デバイス情報
        /// </summary>
        private SignatureRenesas signature;

        /// <summary>
        /// ParameterBlockファイルツイン(Prog)スロート毎の時間を1msに変換
        /// </summary>
        private uint[] parameterBlockTwm;

        /// <summary>
        /// ParameterBlockファイルツイン(Verify)の時間（使用しない）
        /// </summary>
        private uint[] parameterBlockTwu;

        /// <summary>
        /// パラメータファイル
        /// </summary>
        private PRMFileRenesas paramData;

        # endregion

        # region プロパティ

        /// <summary>
        /// [書き込み設定ファイルバージョン]を取得/設定する
        /// </summary>
        public override ushort SettingFileVersion
        {
            // Stored at INDEX_SFVer as two bytes, low byte first; a setting built from a parameter
            // file takes SETFile.SFVer here.
            get { return this.settingFileVersion; }
            set { this.settingFileVersion = value; }
        }

        /// <summary>
        /// [設定部CRC]を取得/設定する
        /// </summary>
        public override uint SCrc
        {
            // Holds the value read at load time, or zero for a parameter-built setting;
            // ToByteArray recomputes it and stores the new value back here, so reading it after
            // serialization gives the CRC that was written.
            get { return this.sCrc; }
            set { this.sCrc = value; }
        }

        /// <summary>
        /// [品種番号]を取得/設定する
        /// </summary>
        public override uint PNo
        {
            // After either load path this matches the parameter data handed to the constructor,
            // because it is copied from the parameter file object and not read from the bytes of
            // the settings image.
            get { return this.pNo; }
            set { this.pNo = value; }
        }

        /// <summary>
        /// [パラメータファイルバージョン]を取得/設定する
        /// </summary>
        public override ushort PVer
        {
            get { return this.pVer; }
            set { this.pVer = value; }
        }

        /// <summary>
        /// [パラメータファイル名]を取得/設定する
        /// </summary>
        public override string PfName
        {
            // Written as ASCII at INDEX_PFNAME with no terminator; the rest of that field stays
            // zero because ToByteArray starts from a fresh array.
            get { return this.pfName; }
            set { this.pfName = value; }
        }

        /// <summary>
        /// [書き込み設定ファイル名]を取得/設定する
        /// </summary>
        public override string SfName
        {
            // Encoded as Shift_JIS in both directions; when read from an image, the name ends at
            // the first zero byte or after SFNAME_LENGTH bytes, whichever comes first.
            get { return this.sfName; }
            set { this.sfName = value; }
        }

        /// <summary>
        /// [通信モードの種別]を取得/設定する
        /// </summary>
        public override FlowType Mode
        {
            // GetModeString returns this value's enum name, and IsReadableDevice accepts only
            // Mode1, Mode2 and Mode3.
            get { return this.communicationMode; }
            set { this.communicationMode = value; }
        }

        /// <summary>
        /// [VST 設定]を取得/設定する
        /// </summary>
        public override FunctionSupportState Vst
        {
            get { return this.vst; }
            set { this.vst = value; }
        }

        /// <summary>
        /// [プログラム領域HEXファイル選択情報]を取得/設定する
        /// </summary>
        public override HexFileSaveSlotNo ProgramArea
        {
            // GetProgramFlashUseHexFileSlotString shows None as "-" and any other value as a
            // one-based slot number.
            get { return this.pArea; }
            set { this.pArea = value; }
        }

        /// <summary>
        /// [データ領域HEXファイル選択情報]を取得/設定する
        /// </summary>
        public override HexFileSaveSlotNo DataArea
        {
            get { return this.dArea; }
            set { this.dArea = value; }
        }

        /// <summary>
        /// [ユーザーブート領域HEXファイル選択情報]を取得/設定する
        /// </summary>
        public override HexFileSaveSlotNo UserArea
        {
            get { return this.uArea; }
            set { this.uArea = value; }
        }

        /// <summary>
        /// [LockBit]を取得/設定する
        /// </summary>
        public override FunctionSupportState LockBit
        {
            get { return this.lockB; }
            set { this.lockB = value; }
        }

        /// <summary>
        /// [IDフラグ]を取得/設定する
        /// </summary>
        public override FunctionSupportState IDFlg
        {
            get { return this.idFlg; }
            set { this.idFlg = value; }
        }

        /// <summary>
        /// [VDD 電圧種別]を取得/設定する
        /// </summary>
        public override VolTageType Vdd
        {
            get { return this.vdd; }
            set { this.vdd = value; }
        }

        /// <summary>
        /// [VstDefalt 変更]を取得/設定する
        /// </summary>
        public override FunctionSupportState Vstf
        {
            get { return this.vstf; }
            set { this.vstf = value; }
        }

        /// <summary>
        /// [その他 計]を取得/設定する
        /// </summary>
        public override byte Count
        {
            // Together with Standalone this decides IsLog, and both must be above zero; a
            // parameter-built setting sets it to zero, so IsLog is false there until it is
            // changed.
            get { return this.count; }
            set { this.count = value; }
        }

        /// <summary>
        /// [その他 下位]を取得/設定する
        /// </summary>
        public override StandAloneModeType Standalone
        {
            // Returned by GetStandAloneMode; a parameter-built setting starts at NoOperation.
            get { return this.sa; }
            set { this.sa = value; }
        }

        /// <summary>
        /// [Baudrate]を取得/設定する
        /// </summary>
        public override uint Baudrate
        {
            // Displayed by GetCommunicationSpeed with thousands grouping and stored as four
            // low-byte-first bytes at INDEX_BPS.
            get { return this.bps; }
            set { this.bps = value; }
        }

        /// <summary>
        /// [クロック周波数]を取得/設定する
        /// </summary>
        public override ushort Clk
        {
            get { return this.clk; }
            set { this.clk = value; }
        }

        /// <summary>
        /// [マルチプライヤ個数]を取得/設定する
        /// </summary>
        public override byte MulNum
        {
            get { return this.mulNum; }
            set { this.mulNum = value; }
        }

        /// <summary>
        /// [マルチプライヤ1]を取得/設定する
        /// </summary>
        public override byte Mul1
        {
            get { return this.mul1; }
            set { this.mul1 = value; }
        }

        /// <summary>
        /// [マルチプライヤ2]を取得/設定する
        /// </summary>
        public override byte Mul2
        {
            get { return this.mul2; }
            set { this.mul2 = value; }
        }

        /// <summary>
        /// [フラッシュCPUクロック]を取得/設定する
        /// </summary>
        public override ushort WSize
        {
            get { return this.wSize; }
            set { this.wSize = value; }
        }

        /// <summary>
        /// [リセットタイム-書き込み/消去時(Prog)]を取得/設定する
        /// </summary>
        public override uint RTime
        {
            get { return this.resetTime; }
            set { this.resetTime = value; }
        }

        /// <summary>
        /// [リセットタイム-書き込み/消去時(Verify)]を取得/設定する
        /// </summary>
        public override uint RTimeT
        {
            get { return this.resetTimeT; }
            set { this.resetTimeT = value; }
        }

        /// <summary>
        /// [リセットディレイタイム-書き込み/消去時(Prog)]を取得/設定する
        /// </summary>
        public override uint RdTime
        {
            get { return this.resetDelayTime; }
            set { this.resetDelayTime = value; }
        }

        /// <summary>
        /// [リセットディレイタイム-書き込み/消去時(Verify)]を取得/設定する
        /// </summary>
        public override uint RdTimeT
        {
            get { return this.resetDelayTimeT; }
            set { this.resetDelayTimeT = value; }
        }

        /// <summary>
        /// [ID]を取得/設定する
        /// </summary>
        public override byte[] Id
        {
            // Returns the internal array itself, so changes to its elements reach the image
            // written by ToByteArray; the private constructor allocates it with ID_LENGTH bytes,
            // and a parameter-built setting fills it with 0xFF.
            get { return this.id; }
            set { this.id = value; }
        }

        /// <summary>
        /// [全消去用ID]を取得/設定する
        /// </summary>
        protected override byte[] AllEraseId
        {
            // Protected, unlike the other properties; it is filled either from the image at
            // INDEX_ALL_ERASE_ID or from the parameter file's AllEraseId, copying ALLEID_LENGTH
            // bytes into the array allocated in the constructor.
            get { return this.allEraseId; }
            set { this.allEraseId = value; }
        }

        /// <summary>
        /// [デバイス名]を取得/設定する
        /// </summary>
        public override string DeviceName
        {
            // This property and the memory-layout properties below read and write the shared
            // signature object directly, so a change here is seen by callers of GetSigneture and
            // by ToByteArray.
            get { return signature.DeviceName; }
            set { signature.DeviceName = value; }
        }

        /// <summary>
        /// [プログラム領域サイズ]を取得/設定する
        /// </summary>
        public override uint ProgramMemorySize
        {
            get { return signature.PMEMSIZE; }
            set { signature.PMEMSIZE = value; }
        }

        /// <summary>
        /// [プログラム領域開始アドレス]を取得/設定する
        /// </summary>
        public override uint ProgramStartAddress
        {
            get { return signature.PSADD; }
            set { signature.PSADD = value; }
        }

        /// <summary>
        /// [プログラム領域終了アドレス]を取得/設定する
        /// </summary>
        public override uint ProgramEndAddress
        {
            get { return signature.PEADD; }
            set { signature.PEADD = value; }
        }

        /// <summary>
        /// [プログラム領域SUM/CRC]を取得/設定する
        /// </summary>
        public override uint ProgramCheckSumRev
        {
            get { return signature.PSUM; }
            set { signature.PSUM = value; }
        }

        /// <summary>
        /// [データ領域サイズ]を取得/設定する
        /// </summary>
        public override uint DataMemorySize
        {
            // A data memory size above zero makes setCommunicationModeFromParam choose Slot1 for
            // the data area. When no slot is chosen, it also makes
            // GetDataFlashUseHexFileSlotString show "-" instead of "None".
            get { return signature.DMEMSIZE; }
            set { signature.DMEMSIZE = value; }
        }

        /// <summary>
        /// [データ領域開始アドレス]を取得/設定する
        /// </summary>
        public override uint DataStartAddress
        {
            get { return signature.DSADD; }
            set { signature.DSADD = value; }
        }

        /// <summary>
        /// [データ領域終了アドレス]を取得/設定する
        /// </summary>
        public override uint DataEndAddress
        {
            get { return signature.DEADD; }
            set { signature.DEADD = value; }
        }

        /// <summary>
        /// [データ領域SUM/CRC]を取得/設定する
        /// </summary>
        public override uint DataCheckSumRev
        {
            get { return signature.DSUM; }
            set { signature.DSUM = value; }
        }

        /// <summary>
        /// [IDアドレス]を取得/設定する
        /// </summary>
        public override uint IdAddress
        {
            get { return signature.IDADD; }
            set { signature.IDADD = value; }
        }

        /// <summary>
        /// [デバイスタイプ]を取得/設定する
        /// </summary>
        public override byte SigNo
        {
            // For a parameter-built setting this is the position of the parameter file's signature
            // entry that was copied in, which is the first entry with a non-zero program memory
            // size.
            get { return signature.SigNo; }
            set { signature.SigNo = value; }
        }

        // 2012/05/31 ユーザーブート領域対応 start
        /// <summary>
        /// [ユーザーブート領域サイズ]を取得/設定する
        /// </summary>
        public override uint UserMemorySize
        {
            // A size above zero makes setCommunicationModeFromParam choose Slot1 for the user boot
            // area; a size of zero leaves that area at None.
            get { return signature.UMEMSIZE; }
            set { signature.UMEMSIZE = value; }
        }

        /// <summary>
        /// [ユーザーブート領域開始アドレス]を取得/設定する
        /// </summary>
        public override uint UserStartAddress
        {
            get { return signature.USADD; }
            set { signature.USADD = value; }
        }

        /// <summary>
        /// [ユーザーブート領域終了アドレス]を取得/設定する
        /// </summary>
        public override uint UserEndAddress
        {
            get { return signature.UEADD; }
            set { signature.UEADD = value; }
        }
        // 2012/05/31 ユーザーブート領域対応 end

        /// <summary>
        /// [ParameterBlockファイルツイン(Prog)スロート毎の時間を1msに変換]を取得する
        /// </summary>
        public override uint[] ParameterBlockTwm
        {
            // Returns the internal array, so callers can change single entries; ToByteArray
            // multiplies each entry by 1000 before converting it to the 4-byte time format.
            get { return this.parameterBlockTwm; }
        }

        /// <summary>
        /// [ParameterBlockファイルツイン(Verify)の時間（使用しない）]を取得する
        /// </summary>
        public override uint[] ParameterBlockTwu
        {
            // Each entry is converted to the time format as it stands, without the factor of 1000
            // used for the Prog table.
            get { return this.parameterBlockTwu; }
        }

        # endregion

        # region コンストラクタ/デストラクタ

        /// <summary>
        /// Allocates every fixed-length buffer before any parsing, so the analyze and set methods
        /// can copy into them without checking for null. scMode starts true, but both load paths
        /// overwrite it, so true survives only when AnalyzedData receives null data.
        /// </summary>
        private SETFileStandardSerial()
        {
            this.id = new byte[ID_LENGTH];
            this.allEraseId = new byte[ALLEID_LENGTH];
            this.signature = new SignatureRenesas();
            this.parameterBlockTwm = new uint[PARAMETERBLOCK_TWM_COUNT];
            this.parameterBlockTwu = new uint[PARAMETERBLOCK_TWU_COUNT];
            scMode = true;
        }

        /// <summary>
        /// The parameter object must be stored before AnalyzedData runs, because the information
        /// and parameter-block steps read product number, version, file name and both timing tables
        /// from it rather than from the image bytes.
        /// </summary>
        internal SETFileStandardSerial(PRMFileRenesas param, byte[] settingData)
            : this()
        {
            this.paramData = param;
            this.AnalyzedData(settingData);
        }

        internal SETFileStandardSerial(PRMFileRenesas param, string settingName)
            : this()
        {
            this.paramData = param;
            // Builds a default setting from the parameter data instead of an image, and the given
            // name becomes SfName; AnalyzedDataFromParam casts the parameter object again and
            // stores the result of that cast.
            this.AnalyzedDataFromParam(paramData, settingName);
        }

        # endregion

        # region メソッド

        /// <summary>
        /// 文字列を取得する
        /// </summary>
        /// <returns>文字列</returns>
        public override string GetModeString()
        {
            // Enum.GetName returns null when the stored byte matches no FlowType member, which can
            // happen after decoding an arbitrary image byte.
            return Enum.GetName(typeof(FlowType), this.communicationMode);
        }

        /// <summary>
        /// 電源発振器の文字列を取得する
        /// </summary>
        /// <returns>電源発振器の文字列</returns>
        public override string GetSupplyOscillatorString()
        {
            // Fixed text for this serial type; no stored field affects it.
            return "-";
        }

        /// <summary>
        /// 動作モード文字列を取得する
        /// </summary>
        /// <returns>動作モード文字列</returns>
        public override string GetOperationModeString()
        {
            // Fixed text; the operation mode is not taken from any stored setting.
            return "Chip";
        }

        /// <summary>
        /// 通信スピードを取得する
        /// </summary>
        /// <returns>文字列</returns>
        public override string GetCommunicationSpeed()
        {
            // With bps = 115200 and a culture that groups digits with commas, the result is
            // "115,200 bps"; a zero rate gives "0 bps" because the last digit of the format is 0.
            StringBuilder str = new StringBuilder();

            str.Append(this.bps.ToString("#,##0"));
            str.Append(" bps");

            return str.ToString();
        }

        /// <summary>
        /// プログラム領域データファイル使用情報を取得する
        /// </summary>
        /// <returns>文字列</returns>
        public override string GetProgramFlashUseHexFileSlotString()
        {
            StringBuilder str = new StringBuilder();

            // None shows a dash; otherwise the slot's underlying number plus one is shown, so an
            // underlying value of 0 becomes "Hex File 1".
            if (pArea == HexFileSaveSlotNo.None)
            {
                str.Append("-");
            }
            else
            {
                int slot = (byte)pArea + 1;
                str.Append("Hex File " + slot.ToString());
            }

            return str.ToString();
        }

        /// <summary>
        /// データ領域データファイル使用情報を取得する
        /// </summary>
        /// <returns>文字列</returns>
        public override string GetDataFlashUseHexFileSlotString()
        {
            StringBuilder str = new StringBuilder();

            if (dArea == HexFileSaveSlotNo.None)
            {
                // With no slot chosen, the text separates a device that has a data area ("-") from
                // one whose data memory size is zero ("None").
                if (signature.DMEMSIZE > 0)
                {
                    str.Append("-");
                }
                else
                {
                    str.Append("None");
                }
            }
            else
            {
                int slot = (byte)dArea + 1;
                str.Append("Hex File " + slot.ToString());
            }

            return str.ToString();
        }

        /// <summary>
        /// ユーザーブート領域データファイル使用情報を取得する
        /// </summary>
        /// <returns>文字列</returns>
        public override string GetUserFlashUseHexFileSlotString()
        {
            StringBuilder str = new StringBuilder();

            // The user boot area is reported as "None" whatever uArea holds.
            str.Append("None");

            return str.ToString();
        }

        /// <summary>
        /// 読み出し可能なデバイスかどうか
        /// </summary>
        /// <returns>可能な場合true</returns>
        public override bool IsReadableDevice()
        {
            // Any other mode, including a byte value with no enum name, counts as not readable.
            if (this.Mode == FlowType.Mode1 || this.Mode == FlowType.Mode2 ||
                this.Mode == FlowType.Mode3)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// log機能を持っているか
        /// </summary>
        /// <returns>機能を持っている場合true</returns>
        public override bool IsLog()
        {
            // The enum is compared with zero through its underlying value, so any standalone mode
            // whose value is non-zero counts, but only when count is also non-zero; count 2 with a
            // zero-valued mode gives false.
            if ((this.count > 0) && (this.sa > 0))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// ベリファイ可能なデバイスかどうか
        /// </summary>
        /// <returns>可能な場合true</returns>
        public override bool IsVerifiableDevice()
        {
            // This capability check and the four after it return constants for this type and do
            // not look at the stored settings.
            return true;
        }

        /// <summary>
        /// セキュリティ設定可能かどうか
        /// </summary>
        /// <returns>可能な場合true</returns>
        public override bool IsSecurableDevice()
        {
            return false;
        }

        /// <summary>
        /// シグネチャ可能かどうか
        /// </summary>
        /// <returns>機能を有する場合true</returns>
        public override bool IsSignatureDevice()
        {
            return false;
        }

        /// <summary>
        /// ロックビット機能を有しているか
        /// </summary>
        /// <returns>機能を有する場合true</returns>
        public override bool IsLockBitDevice()
        {
            return false;
        }

        /// <summary>
        /// スタンドアロン設定を取得する
        /// </summary>
        /// <returns>スタンドアロン設定</returns>
        public override StandAloneModeType GetStandAloneMode()
        {
            // Goes through the Standalone property, which returns the field sa.
            return this.Standalone;
        }

        /// <summary>
        /// デバイス情報を取得する
        /// </summary>
        /// <returns>デバイス情報</returns>
        public override SignatureRenesas GetSigneture()
        {
            // Returns the shared object itself, not a copy, so changes made by the caller change
            // this object's settings too.
            return this.signature;
        }

        /// <summary>
        /// 書き込み設定ファイルデータを解析する
        /// </summary>
        /// <param name="settingData">書き込み設定ファイルデータからのbyte配列</param>
        public override void AnalyzedData(byte[] settingData)
        {
            // Null input leaves the constructor defaults in place, with scMode still true.
            if (settingData == null)
            {
                return;
            }

            // Of these steps, only the information and parameter-block steps read paramData. Any
            // step whose offsets run past the array throws, and the exception reaches the caller
            // wrapped as an ArgumentException.
            this.analyzeSettingFileInformation(settingData);
            this.analyzeCommunicationMode(settingData);
            this.analyzeGrobalParameter(settingData);
            this.analyzeSignature(settingData);
            this.analyzeParameterBlockTable(settingData);

            // Only a byte equal to 1 turns the check mode on; 0 and every other value turn it off.
            scMode = (1 == settingData[SC_MODE_INDEX]);
            // The 32 bytes at offset 15873 are passed to SetScByte, and ToByteArray writes
            // GetScByte back at the same offset, so this block round-trips through load and save.
            Byte[] scByte = new Byte[32];
            Array.Copy(settingData, 15873, scByte, 0, scByte.Length);
            SetScByte(scByte);
        }

        /// <summary>
        /// パラメータデータ・書き込み設定部ファイル名から書き込み設定ファイルを作成する
        /// </summary>
        /// <param name="paramData">パラメータデータ</param>
        /// <param name="settingName">書き込み設定ファイル名</param>
        public override void AnalyzedDataFromParam(PRMFile paramData, string settingName)
        {
            // If paramData is not a PRMFileStandardSerial, the cast yields null; the next step
            // then fails with a NullReferenceException, which its catch block turns into an
            // ArgumentException.
            this.paramData = paramData as PRMFileStandardSerial;

            this.setSettingFileInformationFromParam(settingName);
            this.setGrobalParameterFromParam();
            this.setSignatureFromParam();
            // Must run after setSignatureFromParam, because the area choice inside reads
            // DataMemorySize and UserMemorySize from the signature filled in the previous step.
            this.setCommunicationModeFromParam();
            this.setParameterBlockTableFromParam();

            // A parameter-built setting always starts with the check mode off.
            scMode = false;
        }

        /// <summary>
        /// 各内容をifs8081のフォーマット（先頭部分）にして、
        /// byte配列を取得する
        /// </summary>
        /// <returns>byte配列</returns>
        public override byte[] ToByteArray()
        {
            // The buffer starts zeroed, so every byte not written below, including unused parts of
            // the name fields, is zero in the result.
            byte[] settingFileBinary = new Byte[SETFileStandardSerial.SETTINGFILE_BINARY_SIZE];

            // Multi-byte values are split by hand, low byte first; a version of 0x0102 is written
            // as 0x02 and then 0x01.
            settingFileBinary[SETFileRenesas.INDEX_SFVer] = (byte)(this.settingFileVersion);
            settingFileBinary[SETFileRenesas.INDEX_SFVer + 1] = (byte)(this.settingFileVersion >> 8);
            // These CRC bytes hold the previous value for now and are overwritten after the new
            // CRC is computed.
            settingFileBinary[SETFileRenesas.INDEX_SCRC] = (byte)(this.sCrc);
            settingFileBinary[SETFileRenesas.INDEX_SCRC + 1] = (byte)(this.sCrc >> 8);
            settingFileBinary[SETFileRenesas.INDEX_SCRC + 2] = (byte)(this.sCrc >> 16);
            settingFileBinary[SETFileRenesas.INDEX_SCRC + 3] = (byte)(this.sCrc >> 24);
            settingFileBinary[SETFileRenesas.INDEX_PNO] = (byte)(this.pNo);
            settingFileBinary[SETFileRenesas.INDEX_PNO + 1] = (byte)(this.pNo >> 8);
            settingFileBinary[SETFileRenesas.INDEX_PNO + 2] = (byte)(this.pNo >> 16);
            settingFileBinary[SETFileRenesas.INDEX_PNO + 3] = (byte)(this.pNo >> 24);
            settingFileBinary[SETFileRenesas.INDEX_PVER] = (byte)(this.pVer);
            settingFileBinary[SETFileRenesas.INDEX_PVER + 1] = (byte)(this.pVer >> 8);

            // The whole encoded name is copied into the field; a null name makes Encoding.GetBytes
            // throw.
            byte[] fileName = Encoding.ASCII.GetBytes(this.pfName);

            Buffer.BlockCopy(fileName, 0, settingFileBinary,
                    SETFileRenesas.INDEX_PFNAME, fileName.Length);

            Encoding enc = Encoding.GetEncoding("Shift_JIS");

            fileName = enc.GetBytes(this.sfName);

            Buffer.BlockCopy(fileName, 0, settingFileBinary,
                    SETFileRenesas.INDEX_SFNAME, fileName.Length);

            // Each enum is stored as its underlying value truncated to one byte, the same width
            // the analyze methods read back.
            settingFileBinary[SETFileRenesas.INDEX_MODE] = (byte)this.Mode;
            settingFileBinary[SETFileRenesas.INDEX_VST] = (byte)this.vst;
            settingFileBinary[SETFileRenesas.INDEX_PAREA] = (byte)this.pArea;
            settingFileBinary[SETFileRenesas.INDEX_DAREA] = (byte)this.dArea;
            settingFileBinary[SETFileRenesas.INDEX_UAREA] = (byte)this.uArea;
            settingFileBinary[SETFileRenesas.INDEX_LOCKB] = (byte)this.lockB;
            settingFileBinary[SETFileRenesas.INDEX_VDD] = (byte)this.vdd;
            settingFileBinary[SETFileRenesas.INDEX_VSTF] = (byte)this.vstf;
            settingFileBinary[SETFileRenesas.INDEX_COUNT] = this.count;
            settingFileBinary[SETFileRenesas.INDEX_SA] = (byte)this.sa;
            settingFileBinary[SETFileRenesas.INDEX_BPS] = (byte)this.bps;
            settingFileBinary[SETFileRenesas.INDEX_BPS + 1] = (byte)(this.bps >> 8);
            settingFileBinary[SETFileRenesas.INDEX_BPS + 2] = (byte)(this.bps >> 16);
            settingFileBinary[SETFileRenesas.INDEX_BPS + 3] = (byte)(this.bps >> 24);
            settingFileBinary[SETFileRenesas.INDEX_CLK] = (byte)(this.clk);
            settingFileBinary[SETFileRenesas.INDEX_CLK + 1] = (byte)(this.clk >> 8);
            settingFileBinary[SETFileRenesas.INDEX_MULNUM] = this.mulNum;
            settingFileBinary[SETFileRenesas.INDEX_MUL1] = this.mul1;
            settingFileBinary[SETFileRenesas.INDEX_MUL2] = this.mul2;
            settingFileBinary[SETFileRenesas.INDEX_WSIZE] = (byte)(this.wSize);
            settingFileBinary[SETFileRenesas.INDEX_WSIZE + 1] = (byte)(this.wSize >> 8);
            settingFileBinary[SETFileRenesas.INDEX_RTIME] = (byte)(this.RTime);
            settingFileBinary[SETFileRenesas.INDEX_RTIME + 1] = (byte)(this.RTime >> 8);
            settingFileBinary[SETFileRenesas.INDEX_RTIME + 2] = (byte)(this.RTime >> 16);
            settingFileBinary[SETFileRenesas.INDEX_RTIME + 3] = (byte)(this.RTime >> 24);
            settingFileBinary[SETFileRenesas.INDEX_RTIMET] = (byte)(this.RTimeT);
            settingFileBinary[SETFileRenesas.INDEX_RTIMET + 1] = (byte)(this.RTimeT >> 8);
            settingFileBinary[SETFileRenesas.INDEX_RTIMET + 2] = (byte)(this.RTimeT >> 16);
            settingFileBinary[SETFileRenesas.INDEX_RTIMET + 3] = (byte)(this.RTimeT >> 24);
            settingFileBinary[SETFileRenesas.INDEX_RDTIME] = (byte)(this.RdTime);
            settingFileBinary[SETFileRenesas.INDEX_RDTIME + 1] = (byte)(this.RdTime >> 8);
            settingFileBinary[SETFileRenesas.INDEX_RDTIME + 2] = (byte)(this.RdTime >> 16);
            settingFileBinary[SETFileRenesas.INDEX_RDTIME + 3] = (byte)(this.RdTime >> 24);
            settingFileBinary[SETFileRenesas.INDEX_RDTIMET] = (byte)(this.RdTimeT);
            settingFileBinary[SETFileRenesas.INDEX_RDTIMET + 1] = (byte)(this.RdTimeT >> 8);
            settingFileBinary[SETFileRenesas.INDEX_RDTIMET + 2] = (byte)(this.RdTimeT >> 16);
            settingFileBinary[SETFileRenesas.INDEX_RDTIMET + 3] = (byte)(this.RdTimeT >> 24);
            Array.Copy(this.id, 0, settingFileBinary,
                SETFileStandardSerial.INDEX_ID, this.id.Length);
            Array.Copy(this.AllEraseId, 0, settingFileBinary,
                SETFileStandardSerial.INDEX_ALL_ERASE_ID, this.id.Length);
            // The device name is written as ASCII with no terminator at INDEX_DeviceName; reading
            // it back depends on a zero byte found in the signature block.
            Encoding.ASCII.GetBytes(this.signature.DeviceName, 0,
                this.signature.DeviceName.Length, settingFileBinary,
                SETFileStandardSerial.INDEX_DeviceName);
            // BitConverter.GetBytes uses the machine's byte order, which gives the same
            // low-byte-first layout as the hand-split fields on little-endian hosts.
            Array.Copy(BitConverter.GetBytes(this.signature.PMEMSIZE), 0,
                settingFileBinary, SETFileStandardSerial.INDEX_PMEMSIZE, 4);
            Array.Copy(BitConverter.GetBytes(this.signature.PSADD), 0,
                settingFileBinary, SETFileStandardSerial.INDEX_PSADD, 4);
            Array.Copy(BitConverter.GetBytes(this.signature.PEADD), 0,
                settingFileBinary, SETFileStandardSerial.INDEX_PEADD, 4);
            Array.Copy(BitConverter.GetBytes(this.signature.DMEMSIZE), 0,
                settingFileBinary, SETFileStandardSerial.INDEX_DMEMSIZE, 4);
            Array.Copy(BitConverter.GetBytes(this.signature.DSADD), 0,
                settingFileBinary, SETFileStandardSerial.INDEX_DSADD, 4);
            Array.Copy(BitConverter.GetBytes(this.signature.DEADD), 0,
                settingFileBinary, SETFileStandardSerial.INDEX_DEADD, 4);
            Array.Copy(BitConverter.GetBytes(this.signature.IDADD), 0,
                settingFileBinary, SETFileStandardSerial.INDEX_IDADD, 4);
            settingFileBinary[SETFileRenesas.INDEX_SIGNO] = this.signature.SigNo;

            // 2012/05/31 ユーザーブート領域対応 start
            Array.Copy(BitConverter.GetBytes(this.signature.UMEMSIZE), 0,
                settingFileBinary, SETFileStandardSerial.INDEX_UMEMSIZE, 4);
            Array.Copy(BitConverter.GetBytes(this.signature.USADD), 0,
                settingFileBinary, SETFileStandardSerial.INDEX_USADD, 4);
            Array.Copy(BitConverter.GetBytes(this.signature.UEADD), 0,
                settingFileBinary, SETFileStandardSerial.INDEX_UEADD, 4);
            // 2012/05/31 ユーザーブート領域対応 end

            Array.Copy(BitConverter.GetBytes(this.signature.DevCode), 0,
                settingFileBinary, SETFileStandardSerial.INDEX_DEVCODE, 4);

            // One Sg2Time instance is refilled for each table entry and its bytes are copied out
            // at once, so reusing it does not mix values between entries.
            Sg2Time sg2Time = new Sg2Time();

            // ParameterBlock設定）スロート毎の時間を1msに変換
            for (int i = 0; i < this.parameterBlockTwm.Length; i++)
            {
                // Each Prog entry is multiplied by 1000 as an unsigned integer before the float
                // conversion, so an entry of 5 is passed as 5000.0; entry i goes to INDEX_TWM +
                // i*4, giving 4 bytes per entry.
                Sg2Time.GetSg2TimeValue((float)(this.parameterBlockTwm[i] * 1000), sg2Time);
                Array.Copy(Sg2Time.ToByteArray(sg2Time), 0,
                    settingFileBinary, INDEX_TWM + (i * 4), 4);
            }

            for (int i = 0; i < this.parameterBlockTwu.Length; i++)
            {
                // Verify entries are passed unscaled and stored 4 bytes apart, starting at
                // INDEX_TWU.
                Sg2Time.GetSg2TimeValue((float)(this.parameterBlockTwu[i]), sg2Time);
                Array.Copy(Sg2Time.ToByteArray(sg2Time), 0,
                    settingFileBinary, INDEX_TWU + (i * 4), 4);
            }

            // CRC計算処理
            this.SCrc = CrcCalculation.CalculateFileCrc(settingFileBinary);
            // The CRC is computed before the check-mode byte and the 32-byte block are filled, so
            // those bytes are still zero in the CRC input, and moving those writes earlier would
            // change the CRC. The result is stored in SCrc and then written low byte first.
            settingFileBinary[SETFileRenesas.INDEX_SCRC] = (byte)(this.sCrc);
            settingFileBinary[SETFileRenesas.INDEX_SCRC + 1] = (byte)(this.sCrc >> 8);
            settingFileBinary[SETFileRenesas.INDEX_SCRC + 2] = (byte)(this.sCrc >> 16);
            settingFileBinary[SETFileRenesas.INDEX_SCRC + 3] = (byte)(this.sCrc >> 24);

            // scMode is encoded as exactly 1 or 0, which AnalyzedData decodes back to true and
            // false.
            if (scMode)
            {
                settingFileBinary[SC_MODE_INDEX] = 1; // スタルトチェック
            }
            else
            {
                settingFileBinary[SC_MODE_INDEX] = 0; // スタルトチェック
            }

            // Copies 32 bytes from the array returned by GetScByte, so that array must hold at
            // least 32 bytes or Array.Copy throws.
            Array.Copy(GetScByte(), 0, settingFileBinary, 15873, 32);
            return settingFileBinary;
        }

        #region 書込み設定部プライベートメソッド

        /// <summary>
        /// 書込み設定ファイルの情報部を取得する
        /// </summary>
        /// <param name="settingData">書込み設定ファイルから読み込んだデータ</param>
        private void analyzeSettingFileInformation(byte[] settingData)
        {
            try
            {
                // BitConverter reads in machine byte order, which matches the low-byte-first
                // writes of ToByteArray on little-endian hosts.
                this.settingFileVersion = BitConverter.ToUInt16(settingData, SETFileRenesas.INDEX_SFVer);
                this.sCrc = BitConverter.ToUInt32(settingData, SETFileRenesas.INDEX_SCRC);
                // Product number, parameter version and parameter file name come from the
                // parameter file object, so the image bytes at those offsets are not read;
                // paramData must therefore be set before this call.
                this.pNo = this.paramData.PNo;
                this.pVer = this.paramData.PVer;
                this.pfName = this.paramData.PFName;

                List<byte> settingFileName = new List<byte>();
                int i;

                // Collects name bytes until the first zero byte or until SFNAME_LENGTH bytes; a
                // name that fills the whole field has no terminator. For example, the bytes 'A',
                // 'B', 0 give a two-byte name.
                for (i = 0; i < SETFileRenesas.SFNAME_LENGTH; i++)
                {
                    if (settingData[SETFileRenesas.INDEX_SFNAME + i] == (byte)0)
                    {
                        break;
                    }

                    settingFileName.Add(settingData[SETFileRenesas.INDEX_SFNAME + i]);
                }

                Encoding enc = Encoding.GetEncoding("Shift_JIS");

                // When the first name byte is zero, the list is empty and the name becomes an
                // empty string.
                this.sfName = enc.GetString(settingFileName.ToArray());
            }
            catch (Exception ex)
            {
                // An exception whose exact type is Exception or SystemException is rethrown
                // unchanged. Any other type, including derived ones such as
                // IndexOutOfRangeException from a short array, is wrapped in an ArgumentException
                // that names settingData; the other methods below use the same rule.
                if ((ex.GetType() == typeof(Exception)) || (ex.GetType() == typeof(SystemException)))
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
        /// 通信モードの解析
        /// </summary>
        /// <param name="paramData">書込み設定ファイルから読み込んだデータ</param>
        private void analyzeCommunicationMode(byte[] paramData)
        {
            // Each byte is cast straight to its enum without a range check, so a value with no
            // named member is kept as a plain number.
            try
            {
                // 動作モード
                this.communicationMode = (FlowType)paramData[SETFileRenesas.INDEX_MODE];

                // 許可別
                this.vst = (FunctionSupportState)paramData[SETFileRenesas.INDEX_VST];

                // プログラム領域
                this.pArea = (HexFileSaveSlotNo)paramData[SETFileRenesas.INDEX_PAREA];

                // データ領域
                this.dArea = (HexFileSaveSlotNo)paramData[SETFileRenesas.INDEX_DAREA];

                // Read from INDEX_UAREA, where ToByteArray writes it back.
                this.uArea = (HexFileSaveSlotNo)paramData[SETFileRenesas.INDEX_UAREA];

                this.lockB = (FunctionSupportState)paramData[SETFileRenesas.INDEX_LOCKB];
            }
            catch (Exception ex)
            {
                if ((ex.GetType() == typeof(Exception)) || (ex.GetType() == typeof(SystemException)))
                {
                    throw;
                }
                else
                {
                    throw new ArgumentException(
                        "Analytical failure", "settingData", ex);
                }
            }
        }

        /// <summary>
        /// 通信パラメータ設定の解析
        /// </summary>
        /// <param name="paramData">書込み設定ファイルから読み込んだデータ</param>
        private void analyzeGrobalParameter(byte[] paramData)
        {
            try
            {
                // 電圧の書き換え対象
                this.vdd = (VolTageType)paramData[SETFileRenesas.INDEX_VDD];

                // VstDefalt変更
                this.vstf = (FunctionSupportState)paramData[SETFileRenesas.INDEX_VSTF];

                // static Argument Count
                this.count = paramData[SETFileRenesas.INDEX_COUNT];

                // static Argument Standalone
                this.sa = (StandAloneModeType)paramData[SETFileRenesas.INDEX_SA];

                // Multi-byte fields are read in machine byte order from the same offsets that
                // ToByteArray writes.
                this.bps = BitConverter.ToUInt32(paramData, SETFileRenesas.INDEX_BPS);
                this.clk = BitConverter.ToUInt16(paramData, SETFileRenesas.INDEX_CLK);
                this.mulNum = paramData[SETFileRenesas.INDEX_MULNUM];
                this.mul1 = paramData[SETFileRenesas.INDEX_MUL1];
                this.mul2 = paramData[SETFileRenesas.INDEX_MUL2];
                this.wSize = BitConverter.ToUInt16(paramData, SETFileRenesas.INDEX_WSIZE);
                this.resetTime = BitConverter.ToUInt32(paramData, SETFileRenesas.INDEX_RTIME);
                this.resetTimeT = BitConverter.ToUInt32(paramData, SETFileRenesas.INDEX_RTIMET);
                this.resetDelayTime = BitConverter.ToUInt32(paramData, SETFileRenesas.INDEX_RDTIME);
                this.resetDelayTimeT = BitConverter.ToUInt32(paramData, SETFileRenesas.INDEX_RDTIMET);
                // Exactly the allocated lengths, ID_LENGTH and ALLEID_LENGTH, are copied; an image
                // too short for them makes Array.Copy throw, and the catch block wraps that
                // exception.
                Array.Copy(paramData, SETFileRenesas.INDEX_ID, this.id, 0, this.id.Length);
                Array.Copy(paramData, SETFileRenesas.INDEX_ALL_ERASE_ID, this.allEraseId, 0, this.allEraseId.Length);
            }
            catch (Exception ex)
            {
                if ((ex.GetType() == typeof(Exception)) || (ex.GetType() == typeof(SystemException)))
                {
                    throw;
                }
                else
                {
                    throw new ArgumentException(
                        "Analytical failure", "settingData", ex);
                }
            }
        }

        /// <summary>
        /// シグネチャの解析
        /// </summary>
        /// <param name="byteData">書込み設定ファイルから読み込んだデータ</param>
        private void analyzeSignature(byte[] byteData)
        {
            try
            {
                // Scans the block at INDEX_SIGNATURE_BASE for its first zero byte, whose position
                // n becomes the length of the device name.
                byte[] ByteArray = new byte[SETFileRenesas.SIGNATURE_PARAMETER_SIG_SIZE];
                Buffer.BlockCopy(byteData, SETFileRenesas.INDEX_SIGNATURE_BASE, ByteArray, 0, ByteArray.Length);
                int n = Array.FindIndex(ByteArray, delegate(byte b) { return b == 0x00; });
                // A zero at position 0, or no zero at all (n = -1), yields an empty name. For
                // example, "ABC" followed by 0 gives n = 3, and three characters are read from
                // INDEX_DeviceName.
                if (n > 0 && n < SETFileRenesas.SIGNATURE_PARAMETER_SIG_SIZE)
                {
                    this.signature.DeviceName = Encoding.ASCII.GetString(byteData, SETFileRenesas.INDEX_DeviceName, n);
                }
                else
                {
                    this.signature.DeviceName = "";
                }

                // Sizes and addresses are read as 4-byte values at the offsets where ToByteArray
                // writes them with BitConverter.GetBytes.
                this.signature.PMEMSIZE = BitConverter.ToUInt32(byteData, SETFileRenesas.INDEX_PMEMSIZE);
                this.signature.PSADD = BitConverter.ToUInt32(byteData, SETFileRenesas.INDEX_PSADD);
                this.signature.PEADD = BitConverter.ToUInt32(byteData, SETFileRenesas.INDEX_PEADD);
                this.signature.DMEMSIZE = BitConverter.ToUInt32(byteData, SETFileRenesas.INDEX_DMEMSIZE);
                this.signature.DSADD = BitConverter.ToUInt32(byteData, SETFileRenesas.INDEX_DSADD);
                this.signature.DEADD = BitConverter.ToUInt32(byteData, SETFileRenesas.INDEX_DEADD);
                this.signature.IDADD = BitConverter.ToUInt32(byteData, SETFileRenesas.INDEX_IDADD);

                // 2012/05/31 ユーザーブート領域対応 start
                this.signature.UMEMSIZE = BitConverter.ToUInt32(byteData, SETFileRenesas.INDEX_UMEMSIZE);
                this.signature.USADD = BitConverter.ToUInt32(byteData, SETFileRenesas.INDEX_USADD);
                this.signature.UEADD = BitConverter.ToUInt32(byteData, SETFileRenesas.INDEX_UEADD);
                // 2012/05/31 ユーザーブート領域対応 end
                
                this.signature.DevCode = BitConverter.ToUInt32(byteData, SETFileRenesas.INDEX_DEVCODE);
                this.signature.SigNo = byteData[SETFileRenesas.INDEX_SIGNO];
            }
            catch (Exception ex)
            {
                if ((ex.GetType() == typeof(Exception)) || (ex.GetType() == typeof(SystemException)))
                {
                    throw;
                }
                else
                {
                    throw new ArgumentException(
                        "Analytical failure", "settingData", ex);
                }
            }
        }

        /// <summary>
        /// パラメータブロック部の解析
        /// </summary>
        /// <param name="paramData">書込み設定ファイルから読み込んだデータ</param>
        private void analyzeParameterBlockTable(byte[] paramData)
        {
            // Both tables are filled from the parameter file object, so an image loaded with a
            // given parameter file gets that file's timing values. If either source array is
            // shorter than its count, Array.Copy throws and the exception is wrapped.
            try
            {
                // パラメータブロック部のファイルツイン
                Array.Copy(this.paramData.ParameterBlockTwm, 0, this.parameterBlockTwm, 0,
                    SETFileRenesas.PARAMETERBLOCK_TWM_COUNT);
                Array.Copy(this.paramData.ParameterBlockTwu, 0, this.parameterBlockTwu, 0,
                    SETFileRenesas.PARAMETERBLOCK_TWU_COUNT);
            }
            catch (Exception ex)
            {
                if ((ex.GetType() == typeof(Exception)) || (ex.GetType() == typeof(SystemException)))
                {
                    throw;
                }
                else
                {
                    throw new ArgumentException(
                        "Analytical failure", "settingData", ex);
                }
            }
        }

        #endregion

        #region パラメータファイルから設定するメソッド

        /// <summary>
        /// 書込み設定ファイルの情報部にパラメータファイルの情報を設定する
        /// </summary>
        /// <param name="settingName">書込み設定ファイル名称</param>
        private void setSettingFileInformationFromParam(string settingName)
        {
            try
            {
                // A parameter-built setting gets the format version from SETFile and a zero CRC
                // until ToByteArray computes one.
                this.settingFileVersion = SETFile.SFVer;
                this.sCrc = 0;
                this.pNo = this.paramData.PNo;
                this.pVer = this.paramData.PVer;
                this.pfName = this.paramData.PFName;
                // settingName is stored as given; a null name later makes ToByteArray throw when
                // it encodes the name.
                this.sfName = settingName;
            }
            catch (Exception ex)
            {
                if ((ex.GetType() == typeof(Exception)) || (ex.GetType() == typeof(SystemException)))
                {
                    throw;
                }
                else
                {
                    throw new ArgumentException(
                        "Analytical failure", "settingData", ex);
                }
            }
        }

        /// <summary>
        /// 通信モードを設定する
        /// </summary>
        private void setCommunicationModeFromParam()
        {
            // ComDef is cast to FlowType without a range check, and VST and LockB are taken over
            // as they are.
            try
            {
                // 動作モード
                this.communicationMode = (FlowType)this.paramData.ComDef;

                // 許可別
                this.vst = this.paramData.VST;

                // プログラム領域HEXファイル情報
                this.pArea = HexFileSaveSlotNo.Slot1;

                // データ領域HEXファイル情報
                if (this.DataMemorySize > 0)
                {
                    // The data and user areas get Slot1 only when the signature copied in
                    // setSignatureFromParam reports memory of that kind, while the program area
                    // gets Slot1 in every case.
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
                // Lock Bit
                this.lockB = this.paramData.LockB;
            }
            catch (Exception ex)
            {
                if ((ex.GetType() == typeof(Exception)) || (ex.GetType() == typeof(SystemException)))
                {
                    throw;
                }
                else
                {
                    throw new ArgumentException(
                        "Analytical failure", "settingData", ex);
                }
            }
        }

        /// <summary>
        /// 通信設定部パラメータにパラメータファイルのデータを設定する
        /// </summary>
        private void setGrobalParameterFromParam()
        {
            // The voltage target is fixed to OutputTarget for every parameter-built setting.
            try
            {
                // 電圧の書き換え対象 固定
                this.vdd = VolTageType.OutputTarget;

                // VstDefalt変更
                if (this.paramData.VST == FunctionSupportState.Support)
                {
                    // vstf is Support only when the parameter file supports VST and its VddDef
                    // equals 80, and every other combination gives NotSupport; for example, VST
                    // Support with VddDef 50 gives NotSupport.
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

                // static Argument Count
                this.count = 0;

                // static Argument Standalone
                this.sa = StandAloneModeType.NoOperation;

                // Rate, clock, multipliers and WSize come straight from the parameter file's
                // defaults, while the four reset times start at zero.
                this.bps = this.paramData.BpsDef;
                this.clk = this.paramData.ClkDef;
                this.mulNum = this.paramData.MulNum;
                this.mul1 = this.paramData.Mul1Def;
                this.mul2 = this.paramData.Mul2Def;
                this.wSize = this.paramData.WSize;
                this.resetTime = 0;
                this.resetTimeT = 0;
                this.resetDelayTime = 0;
                this.resetDelayTimeT = 0;
                // Sets every byte of the ID_LENGTH array to 0xFF.
                for (int j = 0; j < this.id.Length; j++)
                {
                    this.id[j] = 0xFF;
                }

                // Copies allEraseId.Length bytes, so the parameter file's array must be at least
                // ALLEID_LENGTH long; otherwise the copy throws and the exception is wrapped.
                Array.Copy(this.paramData.AllEraseId, 0, this.allEraseId, 0, this.allEraseId.Length);

            }
            catch (Exception ex)
            {
                if ((ex.GetType() == typeof(Exception)) || (ex.GetType() == typeof(SystemException)))
                {
                    throw;
                }
                else
                {
                    throw new ArgumentException(
                        "Analytical failure", "settingData", ex);
                }
            }
        }

        /// <summary>
        /// シグネチャ部パラメータにパラメータファイルのデータを設定する
        /// </summary>
        private void setSignatureFromParam()
        {
            try
            {
                // Takes the first signature entry with a non-zero program memory size. For
                // example, entries 0 and 1 with size 0 and entry 2 with size 0x20000 give SigNo 2.
                // If no entry qualifies, the signature keeps its constructor defaults.
                for (int i = 0; i < this.paramData.Signature.Length; i++)
                {
                    if (this.paramData.Signature[i].PMEMSIZE > 0)
                    {
                        this.signature.Copy(this.paramData.Signature[i]);
                        // Set after the copy, so the index is the value left in the signature.
                        this.SigNo = (byte)i;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                if ((ex.GetType() == typeof(Exception)) || (ex.GetType() == typeof(SystemException)))
                {
                    throw;
                }
                else
                {
                    throw new ArgumentException(
                        "Analytical failure", "settingData", ex);
                }
            }
        }

        /// <summary>
        /// ParameterBlockfile設定パラメータにパラメータファイルのデータを設定する
        /// </summary>
        private void setParameterBlockTableFromParam()
        {
            try
            {
                // Performs the same table copy as analyzeParameterBlockTable, here for the
                // parameter-built path.
                Array.Copy(this.paramData.ParameterBlockTwm, 0, this.parameterBlockTwm, 0,
                    SETFileRenesas.PARAMETERBLOCK_TWM_COUNT);
                Array.Copy(this.paramData.ParameterBlockTwu, 0, this.parameterBlockTwu, 0,
                    SETFileRenesas.PARAMETERBLOCK_TWU_COUNT);
            }
            catch (Exception ex)
            {
                if ((ex.GetType() == typeof(Exception)) || (ex.GetType() == typeof(SystemException)))
                {
                    throw;
                }
                else
                {
                    throw new ArgumentException(
                        "Analytical failure", "settingData", ex);
                }
            }
        }
        #endregion

        # endregion
    }
}
