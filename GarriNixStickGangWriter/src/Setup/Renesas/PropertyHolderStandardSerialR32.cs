/*
 * Holds the editable settings for one device family, loads them from a parameter file and a
 * setting file, and writes them back as bytes. SetPropertyData stores both files and runs the
 * initialize methods in a fixed order. These methods fill the backing fields behind the attributed
 * properties and show, hide or lock properties by name. The setters of TargetDevice, Mod,
 * VolTageType and CommunicationType push each change into the three OperationModeRenesas objects,
 * the lock bit blocks, the voltage range and the speed text. ToByteArray runs the set methods in
 * order to copy the current values into the setting file and then serializes it; one shared
 * instance is reached through Instance.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

using GarriNix.StickGangWriter.ComponentModel;
using GarriNix.StickGangWriter.HexFileManagement;
using GarriNix.StickGangWriter.Setup;
using GarriNix.StickGangWriter.Messaging;

namespace GarriNix.StickGangWriter.Setup.Renesas
{
    /// <summary>
    /// Overrides the file accessors and collection getters of PropertyHolder. Most members assume
    /// SetPropertyData has already run, because parameterFile and settingFile stay null until then.
    /// </summary>
    class PropertyHolderStandardSerialR32 : PropertyHolder
    {

        #region 1.設定カテゴリ
        /// <summary>
        /// Filled from settingFile.SfName on load and written back to SfName by setSettingFileInfo.
        /// </summary>
        private string settingFileName;
        /// <summary>
        /// 設定ファイル名を取得する
        /// </summary>
        [CategoryOrder( 1 )]
        [Category( "Device" )]
        [PropertyOrder( 1 )]
        public string SettingFileName
        {
            get
            {
                return settingFileName;
            }
            set
            {
                settingFileName = value;
            }
        }

        /// <summary>
        /// Filled from settingFile.PfName on load and written back to PfName by setSettingFileInfo;
        /// the grid shows it read-only.
        /// </summary>
        private string parameterFileName;
        /// <summary>
        /// パラメータファイル名を取得する
        /// </summary>
        [CategoryOrder( 1 )]
        [Category( "Device" )]
        [PropertyOrder( 2 )]
        [ReadOnly( true )]
        public string ParameterFileName
        {
            get
            {
                return parameterFileName;
            }
            set
            {
                parameterFileName = value;
            }
        }

        /// <summary>
        /// Holds the device name text; the TargetDevice setter matches this text against the
        /// signature names to find NowSigNo.
        /// </summary>
        private string targetDevice;
        /// <summary>
        /// ターゲットデバイス名を取得する
        /// </summary>
        [CategoryOrder( 1 )]
        [Category( "Device" )]
        [PropertyOrder( 3 )]
        [RefreshProperties( RefreshProperties.All )]
        [TypeConverter( typeof( TargetDeviceRenesasConverter ) )]
        public string TargetDevice
        {
            get
            {
                return targetDevice;
            }
            set
            {
                targetDevice = value;
                // The name is looked up again in the parameter file's signature table. A name that
                // is not found gives index 0, so the first signature is selected.
                int targetDeviceNo = GetTargetDeviceNo();
                // All three areas and NowSigNo move together, because setSignatureSetting and the
                // lock bit code index Signature with nowSigNo while the area objects report block
                // numbers for the selected device.
                operationModeParameterArea.SelectedTargetDeviceNo = targetDeviceNo;
                operationModeDataArea.SelectedTargetDeviceNo = targetDeviceNo;
                operationModeUserArea.SelectedTargetDeviceNo = targetDeviceNo;
                NowSigNo = targetDeviceNo;

                // ロックビットブロックの配列を再作成
                byte[] lockBitStatus = new byte[settingFile.LockBitInfo.Length];
                // Block start addresses come from the table that the new signature's BATN selects.
                // The status passed below is the freshly allocated all-zero array above, so
                // choices loaded from the setting file or made for a previous device are dropped.
                uint[] sBlockAddr = parameterFile.GetSBlockAddr(parameterFile.Signature[NowSigNo].BATN);

                // Program blocks span PSB to PEB of the new signature. An existing block object is
                // updated through chgLockBitBlock rather than replaced, so the property keeps
                // returning the same object.
                int startBlockNo = parameterFile.Signature[NowSigNo].PSB;
                int endBlockNo = parameterFile.Signature[NowSigNo].PEB;

                if (lockBitProgramBlock == null)
                {
                    lockBitProgramBlock = new LockBitRenesas(lockBitStatus, sBlockAddr, startBlockNo, endBlockNo);
                }
                else
                {
                    lockBitProgramBlock.chgLockBitBlock(lockBitStatus, sBlockAddr, startBlockNo, endBlockNo);
                }

                // The data block object is rebuilt the same way over DSB to DEB and shares the
                // same status array and address table.
                startBlockNo = parameterFile.Signature[NowSigNo].DSB;
                endBlockNo = parameterFile.Signature[NowSigNo].DEB;

                if (lockBitDataBlock == null)
                {
                    lockBitDataBlock = new LockBitRenesas(lockBitStatus, sBlockAddr, startBlockNo, endBlockNo);
                }
                else
                {
                    lockBitDataBlock.chgLockBitBlock(lockBitStatus, sBlockAddr, startBlockNo, endBlockNo);
                }
            }
        }

        private VolTageType volTageType;
        /// <summary>
        /// 電源電圧を取得する
        /// </summary>
        [Browsable( false )]
        public VolTageType VolTageType
        {
            get
            {
                return volTageType;
            }
            set
            {
                volTageType = value;
                // Runs after the field is stored, because changeVoltageType reads VolTageType to
                // decide whether TargetVoltageRange is shown.
                changeVoltageType();
            }
        }

        /// <summary>
        /// Shown only when the parameter file supports VST and the supply is OutputTarget.
        /// setGlobalParameter reads it only in that last case, to set Vstf.
        /// </summary>
        private YesNoType targetVoltageRange;
        /// <summary>
        /// ターゲットボード電圧範囲
        /// </summary>
        [Browsable( false )]
        public YesNoType TargetVoltageRange
        {
            get
            {
                return targetVoltageRange;
            }
            set
            {
                targetVoltageRange = value;
            }
        }

        private string communicationType;
        /// <summary>
        /// 通信方式の種類を取得する
        /// </summary>
        [Category( "CommunicationType" )]
        [CategoryOrder( 3 )]
        [PropertyOrder( 1 )]
        [TypeConverter( typeof( CommunicationTypeConverter ) )]
        public string CommunicationType
        {
            get
            {
                return communicationType;
            }
            set
            {
                communicationType = value;
                // Changing the type resets speed to the value the setting file holds for that
                // type, or to the parameter file's default (see GetSpeedStringFromSettingFile).
                // Writing the field bypasses the Speed setter.
                speed = GetSpeedStringFromSettingFile();
            }
        }

        /// <summary>
        /// Speed text in one of two forms: an entry of mode1StringTable when the type is "Mode1",
        /// otherwise "&lt;number&gt; bps". setGlobalParameter converts it back to Baudrate and
        /// depends on that form.
        /// </summary>
        public string speed;
        /// <summary>
        /// 通信速度の値を取得する
        /// </summary>
        [Category( "CommunicationType" )]
        [CategoryOrder( 3 )]
        [PropertyOrder( 2 )]
        [TypeConverter( typeof( SpeedTypeConverter ) )]
        [RefreshProperties( RefreshProperties.Repaint )]
        public string Speed
        {
            get
            {
                return speed;
            }
            set
            {
                speed = value;
            }
        }
        #endregion

        #region 2.動作モードカテゴリ
        private OperationAreaType operationAreaType;
        /// <summary>
        /// チップ／ブロック単位動作を取得する
        /// </summary>
        [Category( "OperationMode" )]
        [CategoryOrder( 4 )]
        [PropertyOrder( 1 )]
        [TypeConverter( typeof( OperationAreaConverter ) )]
        [Browsable( false )]
        [RefreshProperties( RefreshProperties.Repaint )]
        public OperationAreaType Mod
        {
            get
            {
                return operationAreaType;
            }
            set
            {
                // The new area type is copied into all three OperationModeRenesas objects, so each
                // one reports block ranges for chip or block operation.
                operationAreaType = value;

                operationModeParameterArea.OperationArea = value;
                operationModeDataArea.OperationArea = value;
                operationModeUserArea.OperationArea = value;

                // Choosing Block makes ChecksumAfterProgram read-only; any other value makes it
                // editable again.
                if (value == OperationAreaType.Block)
                {
                    // ブロック指定の場合はChecksumAfterProgramを読み取り専用にする
                    SetReadOnlyProperty("ChecksumAfterProgram", true);
                }
                else
                {
                    SetReadOnlyProperty("ChecksumAfterProgram", false);
                }
            }
        }

        /// <summary>
        /// Copied to settingFile.ProgramArea by setCommunicationModeSetting; hidden when the
        /// signature's PMEMSIZE is 0.
        /// </summary>
        private HexFileSaveSlotNo hexFileProgramFlash;
        /// <summary>
        /// プログラム領域に書き込む対象となるHEXファイルのスロット番号を取得する
        /// </summary>
        [Category( "OperationMode" )]
        [CategoryOrder( 4 )]
        [PropertyOrder( 2 )]
        [TypeConverter( typeof( HexFileSaveSlotNoConverter ) )]
        public HexFileSaveSlotNo HexFileProgramFlash
        {
            get
            {
                return hexFileProgramFlash;
            }
            set
            {
                hexFileProgramFlash = value;
            }
        }

        /// <summary>
        /// Created in initializeOperationMode with PROGRAM_TYPE. Its StartBlockNo and EndBlockNo
        /// index the block address tables directly in setSignatureSetting.
        /// </summary>
        private OperationModeRenesas operationModeParameterArea;
        /// <summary>
        /// プログラム領域休止モードを取得する
        /// </summary>
        [Category( "OperationMode" )]
        [CategoryOrder( 4 )]
        [PropertyOrder( 3 )]
        [TypeConverter( typeof( OperationModeRenesasTypeConverter ) )]
        [Browsable( false )]
        public OperationModeRenesas OperationModeParameterArea
        {
            get
            {
                return operationModeParameterArea;
            }
            set
            {
                operationModeParameterArea = value;
            }
        }

        /// <summary>
        /// Copied to settingFile.DataArea by setCommunicationModeSetting; hidden when the
        /// signature's DMEMSIZE is 0.
        /// </summary>
        private HexFileSaveSlotNo hexFileDataFlash;
        /// <summary>
        /// データフラッシュ領域に書き込む対象となるHEXファイルのスロット番号を取得する
        /// </summary>
        [Category( "OperationMode" )]
        [CategoryOrder( 4 )]
        [PropertyOrder( 4 )]
        [TypeConverter( typeof( HexFileSaveSlotNoConverter ) )]
        public HexFileSaveSlotNo HexFileDataFlash
        {
            get
            {
                return hexFileDataFlash;
            }
            set
            {
                hexFileDataFlash = value;
            }
        }

        /// <summary>
        /// Its block numbers are added to the signature's DSB before they index the block
        /// addresses, so they count from the start of the data area.
        /// </summary>
        private OperationModeRenesas operationModeDataArea;
        /// <summary>
        /// データフラッシュ領域休止モードを取得する
        /// </summary>
        [Category( "OperationMode" )]
        [CategoryOrder( 4 )]
        [PropertyOrder( 5 )]
        [TypeConverter( typeof( OperationModeRenesasTypeConverter ) )]
        [Browsable( false )]
        public OperationModeRenesas OperationModeDataArea
        {
            get
            {
                return operationModeDataArea;
            }
            set
            {
                operationModeDataArea = value;
            }
        }

        /// <summary>
        /// Copied to settingFile.UserArea by setCommunicationModeSetting; hidden when the
        /// signature's UMEMSIZE is 0.
        /// </summary>
        private HexFileSaveSlotNo hexFileUserFlash;
        /// <summary>
        /// ユーザ領域に書き込む対象となるHEXファイルのスロット番号を取得する
        /// </summary>
        [Category( "OperationMode" )]
        [CategoryOrder( 4 )]
        [PropertyOrder( 6 )]
        [TypeConverter( typeof( HexFileSaveSlotNoConverter ) )]
        public HexFileSaveSlotNo HexFileUserFlash
        {
            get
            {
                return hexFileUserFlash;
            }
            set
            {
                hexFileUserFlash = value;
            }
        }

        /// <summary>
        /// Its block numbers are added to the signature's USB before they index the block
        /// addresses, so they count from the start of the user area.
        /// </summary>
        private OperationModeRenesas operationModeUserArea;
        /// <summary>
        /// ユーザ領域休止モードを取得する
        /// </summary>
        [Category( "OperationMode" )]
        [CategoryOrder( 4 )]
        [PropertyOrder( 7 )]
        [TypeConverter( typeof( OperationModeRenesasTypeConverter ) )]
        [Browsable( false )]
        public OperationModeRenesas OperationModeUserArea
        {
            get
            {
                return operationModeUserArea;
            }
            set
            {
                operationModeUserArea = value;
            }
        }
        #endregion

        #region 3.セキュリティ設定カテゴリ
        /// <summary>
        /// Built from settingFile.Id. setGlobalParameter parses its first seven DataCheckID entries
        /// back into the Id bytes.
        /// </summary>
        private SecurityID securityID;
        /// <summary>
        /// ID入力を取得する
        /// </summary>
        [Category( "SecuritySettings" )]
        [CategoryOrder( 5 )]
        [PropertyOrder( 1 )]
        [TypeConverter( typeof( SecurityIDConverter ) )]
        public SecurityID SecurityID
        {
            get
            {
                return securityID;
            }
            set
            {
                securityID = value;
            }
        }
        #endregion

        #region 4.ロックビットブロック
        /// <summary>
        /// Covers PSB to PEB of the selected signature. setLockBitStatusInfo merges its status with
        /// the data block's status.
        /// </summary>
        private LockBitRenesas lockBitProgramBlock;
        /// <summary>
        /// ロックビットブロック・プログラム領域を取得する
        /// </summary>
        [Category( "LockBitBlock" )]
        [CategoryOrder( 6 )]
        [PropertyOrder( 1 )]
        [TypeConverter( typeof( LockBitRenesasConverter ) )]
        public LockBitRenesas LockBitProgramBlock
        {
            get
            {
                return lockBitProgramBlock;
            }
            set
            {
                lockBitProgramBlock = value;
            }
        }

        /// <summary>
        /// Covers DSB to DEB of the selected signature and is merged with the program block when
        /// saving.
        /// </summary>
        private LockBitRenesas lockBitDataBlock;
        /// <summary>
        /// ロックビットブロック・データ領域を取得する
        /// </summary>
        [Category( "LockBitBlock" )]
        [CategoryOrder( 6 )]
        [PropertyOrder( 2 )]
        [TypeConverter( typeof( LockBitRenesasConverter ) )]
        public LockBitRenesas LockBitDataBlock
        {
            get
            {
                return lockBitDataBlock;
            }
            set
            {
                lockBitDataBlock = value;
            }
        }
        #endregion

        #region 5.コマンドオプション
        /// <summary>
        /// Maps to the SecurityFlagSetAfterProgram bit of settingFile.Co. It is forced to Disable
        /// and hidden when the setting file does not report a lock bit device.
        /// </summary>
        private EnableStateMode lockBitFlagSetAfterProgram;
        /// <summary>
        /// ロックモード指定フラグの値を取得する
        /// </summary>
        [Category( "CommandOptions" )]
        [CategoryOrder( 7 )]
        [PropertyOrder( 3 )]
        [TypeConverter( typeof( EnableStateModeConverter ) )]
        [DefaultValue( EnableStateMode.Disable )]
        public EnableStateMode LockBitFlagSetAfterProgram
        {
            get
            {
                return lockBitFlagSetAfterProgram;
            }
            set
            {
                lockBitFlagSetAfterProgram = value;
            }
        }

        /// <summary>
        /// Maps to the ProtectBitSetAfterProgram bit of settingFile.Co, with no device condition.
        /// </summary>
        private EnableStateMode protectBitSetAfterProgram;
        /// <summary>
        /// ガードビットフラグ値を取得する
        /// </summary>
        [Category( "CommandOptions" )]
        [CategoryOrder( 7 )]
        [PropertyOrder( 5 )]
        [TypeConverter( typeof( EnableStateModeConverter ) )]
        [DefaultValue( EnableStateMode.Disable )]
        public EnableStateMode ProtectBitSetAfterProgram
        {
            get
            {
                return protectBitSetAfterProgram;
            }
            set
            {
                protectBitSetAfterProgram = value;
            }
        }

        /// <summary>
        /// Read from and written to settingFile.Standalone; GetStandardAloneModeCollection supplies
        /// the modes offered.
        /// </summary>
        private StandAloneModeType standAloneModeType;
        /// <summary>
        /// スタンドアロン機能の設定を取得する
        /// </summary>
        [Browsable( false )]
        public StandAloneModeType StandAloneModeType
        {
            get
            {
                return standAloneModeType;
            }
            set
            {
                standAloneModeType = value;
            }
        }

        /// <summary>
        /// Stored in the setting file's Count byte, with a cast in each direction.
        /// </summary>
        private EnableStateMode logRecord;
        /// <summary>
        /// ログ情報の取得フラグ値を取得する
        /// </summary>
        [Browsable( false )]
        public EnableStateMode LogRecord
        {
            get
            {
                return logRecord;
            }
            set
            {
                logRecord = value;
            }
        }

        /// <summary>
        /// Kept as a decimal string. checkCustomResetTime accepts 0 to 4000, while
        /// setGlobalParameter and setParameterBlock parse it with uint.Parse, which throws on text
        /// it cannot read.
        /// </summary>
        private string customResetTime;
        /// <summary>
        /// 使用者決定リセット解除待ち時間（ns）を取得する
        /// </summary>
        [Browsable( false )]
        public string CustomResetTime
        {
            get
            {
                return customResetTime;
            }
            set
            {
                customResetTime = value;
            }
        }

        /// <summary>
        /// Kept as a decimal string, checked by checkCustomWaitTime and parsed into RdTime by
        /// setGlobalParameter.
        /// </summary>
        private string customWaitTime;
        /// <summary>
        /// 使用者決定リセット通知待ち時間
        /// </summary>
        [Browsable( false )]
        public string CustomWaitTime
        {
            get
            {
                return customWaitTime;
            }
            set
            {
                customWaitTime = value;
            }
        }
        #endregion

        /// <summary>
        /// mode1Table and mode1StringTable are parallel: index i of one labels index i of the
        /// other, so 500000 pairs with "500 KHz". The lookups in GetSpeedStringFromSettingFile and
        /// setGlobalParameter rely on this pairing and on the values being distinct.
        /// </summary>
        private static readonly uint[] mode1Table = new uint[] { 4000000, 2000000, 1000000, 500000, 250000, 125000 };
        public static readonly string[] mode1StringTable = new string[] { "4 MHz", "2 MHz", "1 MHz", "500 KHz", "250 KHz", "125 KHz" };
        /// <summary>
        /// Baud rates offered in Mode2. GetUartItemCollection formats them as "&lt;n&gt; bps", and
        /// the first entry is the fallback default.
        /// </summary>
        public static readonly uint[] mode2Table = new uint[] { 115200, 57600, 38400, 19200, 9600 };
        /// <summary>
        /// Number of DataCheckID entries that setGlobalParameter copies into settingFile.Id.
        /// </summary>
        private static readonly int ID_DISP_LENGTH = 7;

        private static PropertyHolderStandardSerialR32 instance;
        /// <summary>
        /// インスタンスを取得する
        /// </summary>
        [Browsable( false )]
        public static PropertyHolderStandardSerialR32 Instance
        {
            get
            {
                // Created on the first read and reused afterwards, so every caller shares its
                // state, including the loaded files.
                if (instance == null)
                {
                    instance = new PropertyHolderStandardSerialR32();
                }
                return instance;
            }
        }

        [Browsable( false )]
        public override bool IsPropertyNECEL
        {
            get { throw new Exception( "The method or operation is not implemented." ); }
        }

        /// <summary>
        /// Set by SetPropertyData through an as-cast, so a parameter file of another type leaves it
        /// null.
        /// </summary>
        public PRMFileStandardSerialR32 parameterFile;

        [Browsable( false )]
        public override PRMFile PRMFile
        {
            get { return parameterFile; }
        }

        /// <summary>
        /// Set by SetPropertyData through an as-cast, so a setting file of another type leaves it
        /// null.
        /// </summary>
        public SETFileStandardSerialR32 settingFile;

        [Browsable( false )]
        public override SETFile SETFile
        {
            get { return settingFile; }
        }

        /// <summary>
        /// Index into parameterFile.Signature for the selected device. It is set from
        /// settingFile.SigNo on load and by the TargetDevice setter, and written back to SigNo.
        /// </summary>
        private int nowSigNo;

        [Browsable( false )]
        public int NowSigNo
        {
            get { return nowSigNo; }
            set { nowSigNo = value; }
        }

        List<int> multipleRateCpuList;

        [Browsable( false )]
        public ReadOnlyCollection<int> MultipleRateCpuCollection
        {
            get
            {
                // Built once, on the first read, from the non-zero bytes of Mul1 in the shared
                // instance's parameter file, then cached; a later SetPropertyData does not rebuild
                // it. For example, Mul1 {0x10, 0, 0x25} gives {16, 37}.
                if (multipleRateCpuList == null)
                {
                    multipleRateCpuList = new List<int>();
                    PRMFileStandardSerialR32 prm = (PRMFileStandardSerialR32)Instance.PRMFile;
                    foreach (byte b in prm.Mul1)
                    {
                        if (b != 0)
                        {
                            if ((b & 0xFF) > 0)
                            {
                                multipleRateCpuList.Add(b);
                            }
                        }
                    }
                }

                // Each read returns a new read-only wrapper over the same cached list.
                return new ReadOnlyCollection<int>(multipleRateCpuList);
            }
        }

        List<int> multipleRatePeripheralList;

        [Browsable( false )]
        public ReadOnlyCollection<int> MultipleRatePeripheralCollection
        {
            get
            {
                // Built and cached the same way, from the non-zero bytes of Mul2.
                if (multipleRatePeripheralList == null)
                {
                    multipleRatePeripheralList = new List<int>();
                    PRMFileStandardSerialR32 prm = (PRMFileStandardSerialR32)Instance.PRMFile;
                    foreach (byte b in prm.Mul2)
                    {
                        if (b != 0)
                        {
                            if ((b & 0xFF) > 0)
                            {
                                multipleRatePeripheralList.Add(b);
                            }
                        }
                    }
                }

                return new ReadOnlyCollection<int>(multipleRatePeripheralList);
            }
        }

        /// <summary>
        /// Reads the names and the signature number straight into fields. Assigning TargetDevice
        /// here would run its setter, which uses the operation mode objects before
        /// initializeOperationMode creates them on a first load.
        /// </summary>
        private void initializeDeviceCategoryFromSettingFile()
        {
            try
            {
                settingFileName = settingFile.SfName;
                parameterFileName = settingFile.PfName;
                // The device name comes from the signature the setting file points at, and
                // nowSigNo is set to that same index, which the later initialize steps use.
                targetDevice = parameterFile.Signature[settingFile.SigNo].DeviceName;
                nowSigNo = settingFile.SigNo;
            }
            catch (Exception e)
            {
                // Only exceptions whose runtime type is exactly Exception or SystemException pass
                // through unchanged. Any derived type, such as an index or null reference error
                // from a missing signature or file, is wrapped in InvalidOperationException with
                // the original as the inner exception; every initialize method repeats this
                // pattern.
                if (e.GetType() == typeof(Exception) || e.GetType() == typeof(System.SystemException))
                {
                    throw;
                }
                else
                {
                    throw new InvalidOperationException("Initialization failed.", e);
                }
            }
        }

        private void initializeSupplyVoltage()
        {
            try
            {
                // Assigning the field instead of the property keeps changeVoltageType from
                // running; the visibility logic below is the same as in that method.
                volTageType = settingFile.Vdd;

                // TargetVoltageRange is shown only when VST is supported and the supply is
                // OutputTarget. Its value then mirrors settingFile.Vstf.
                if (parameterFile.VST == FunctionSupportState.Support)
                {
                    if (this.VolTageType == VolTageType.OutputTarget)
                    {
                        SetBrowsableProperty("TargetVoltageRange", true);
                        if (settingFile.Vstf == FunctionSupportState.Support)
                        {
                            TargetVoltageRange = YesNoType.Yes;
                        }
                        else
                        {
                            TargetVoltageRange = YesNoType.No;
                        }
                    }
                    else
                    {
                        SetBrowsableProperty("TargetVoltageRange", false);
                    }
                }
                else
                {
                    SetBrowsableProperty("TargetVoltageRange", false);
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
                    throw new InvalidOperationException("Initialization failed.", e);
                }
            }
        }

        private void initializeCommunication()
        {
            try
            {
                // 通信設定
                communicationType = GetCommunicationTypeStringFromSettingFile();
                // communicationType must be set first, because GetSpeedStringFromSettingFile
                // branches on it.
                speed = GetSpeedStringFromSettingFile();
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) || e.GetType() == typeof(System.SystemException))
                {
                    throw;
                }
                else
                {
                    throw new InvalidOperationException("Initialization failed.", e);
                }
            }
        }

        private void initializeOperationMode()
        {
            try
            {
                // Writing the field avoids the Mod setter, which would use the three area objects
                // before they are created below.
                operationAreaType = settingFile.MOD;

                //エリア
                HexFileProgramFlash = settingFile.ProgramArea;
                // Each area object reads its block range from both files; the type argument
                // selects program, data or user blocks.
                OperationModeParameterArea = new OperationModeRenesas(parameterFile, settingFile, UseBlockType.PROGRAM_TYPE );

                hexFileDataFlash = settingFile.DataArea;
                OperationModeDataArea = new OperationModeRenesas(parameterFile, settingFile, UseBlockType.DATA_TYPE);

                hexFileUserFlash = settingFile.UserArea;
                OperationModeUserArea = new OperationModeRenesas(parameterFile, settingFile, UseBlockType.USER_TYPE);

                // プログラム領域範囲が０の場合は非表示
                if (parameterFile.Signature[nowSigNo].PMEMSIZE == 0)
                {
                    SetBrowsableProperty("HexFileProgramFlash", false);
                    SetBrowsableProperty("OperationModeParameterArea", false);
                }
                else
                {
                    SetBrowsableProperty("HexFileProgramFlash", true);
                    SetBrowsableProperty("OperationModeParameterArea", true);
                }

                // データ領域範囲が０の場合は非表示
                if (parameterFile.Signature[nowSigNo].DMEMSIZE == 0)
                {
                    SetBrowsableProperty("HexFileDataFlash", false);
                    SetBrowsableProperty("OperationModeDataArea", false);
                }
                else
                {
                    SetBrowsableProperty("HexFileDataFlash", true);
                    SetBrowsableProperty("OperationModeDataArea", true);
                }

                // ユーザ領域範囲が０の場合は非表示
                if (parameterFile.Signature[nowSigNo].UMEMSIZE == 0)
                {
                    SetBrowsableProperty("HexFileUserFlash", false);
                    SetBrowsableProperty("OperationModeUserArea", false);
                }
                else
                {
                    SetBrowsableProperty("HexFileUserFlash", true);
                    SetBrowsableProperty("OperationModeUserArea", true);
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
                    throw new InvalidOperationException("Initialization failed.", e);
                }
            }
        }

        private void initializeIDCode()
        {
            try
            {
                // The ID is loaded into securityID even when it is hidden, and setGlobalParameter
                // writes it back in either case.
                securityID = new SecurityID(settingFile.Id);

                if (settingFile.IDFlg == FunctionSupportState.Support)//IDコードが有効の場合
                {
                    SetBrowsableProperty("SecurityID", true);
                }
                else
                {
                    SetBrowsableProperty("SecurityID", false);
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
                    throw new InvalidOperationException("Initialization failed.", e);
                }
            }
        }

        private void initializeLockBit()
        {
            try
            {
                // Unlike the TargetDevice setter, this uses the saved LockBitInfo as the status,
                // so saved lock bit choices reappear in both block objects.
                byte[] lockBitStatus = settingFile.LockBitInfo;
                uint[] sBlockAddr = parameterFile.GetSBlockAddr(parameterFile.Signature[nowSigNo].BATN);

                int startBlockNo = parameterFile.Signature[nowSigNo].PSB;
                int endBlockNo = parameterFile.Signature[nowSigNo].PEB;

                if (lockBitProgramBlock == null)
                {
                    lockBitProgramBlock = new LockBitRenesas(lockBitStatus, sBlockAddr, startBlockNo, endBlockNo);
                }
                else
                {
                    lockBitProgramBlock.chgLockBitBlock(lockBitStatus, sBlockAddr, startBlockNo, endBlockNo);
                }

                // Each lock bit property is shown only when the setting file reports a lock bit
                // device.
                SetBrowsableProperty("LockBitProgramBlock", settingFile.IsLockBitDevice());


                startBlockNo = parameterFile.Signature[nowSigNo].DSB;
                endBlockNo = parameterFile.Signature[nowSigNo].DEB;

                if (lockBitDataBlock == null)
                {
                    lockBitDataBlock = new LockBitRenesas(lockBitStatus, sBlockAddr, startBlockNo, endBlockNo);
                }
                else
                {
                    lockBitDataBlock.chgLockBitBlock(lockBitStatus, sBlockAddr, startBlockNo, endBlockNo);
                }
                SetBrowsableProperty("LockBitDataBlock", settingFile.IsLockBitDevice());
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) || e.GetType() == typeof(System.SystemException))
                {
                    throw;
                }
                else
                {
                    throw new InvalidOperationException("Initialization failed.", e);
                }
            }
        }

        private void initializeCommandOption()
        {
            try
            {
                // ロックビット設定
                if (!settingFile.IsLockBitDevice())
                {
                    SetBrowsableProperty("LockBitFlagSetAfterProgram", false);
                    LockBitFlagSetAfterProgram = EnableStateMode.Disable;
                }
                else
                {
                    SetBrowsableProperty("LockBitFlagSetAfterProgram", true);
                    // Each command option is one flag bit in settingFile.Co, tested with a mask.
                    if ((settingFile.Co & CommandOptionsType.SecurityFlagSetAfterProgram) ==
                        CommandOptionsType.SecurityFlagSetAfterProgram)
                    {
                        LockBitFlagSetAfterProgram = EnableStateMode.Enable;
                    }
                    else
                    {
                        LockBitFlagSetAfterProgram = EnableStateMode.Disable;
                    }
                }
                // ガードビット設定
                if ((settingFile.Co & CommandOptionsType.ProtectBitSetAfterProgram) ==
                    CommandOptionsType.ProtectBitSetAfterProgram)
                {
                    ProtectBitSetAfterProgram = EnableStateMode.Enable;
                }
                else
                {
                    ProtectBitSetAfterProgram = EnableStateMode.Disable;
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
                    throw new InvalidOperationException("Initialization failed.", e);
                }
            }
        }

        private void initializeStandAlone()
        {
            try
            {
                StandAloneModeType = settingFile.Standalone;
                // The Count byte is cast to EnableStateMode, and setGlobalParameter casts it back,
                // so the stored value passes through unchanged.
                LogRecord = (EnableStateMode)settingFile.Count;
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) || e.GetType() == typeof(System.SystemException))
                {
                    throw;
                }
                else
                {
                    throw new InvalidOperationException("Initialization failed.", e);
                }
            }
        }

        private void initializeCustumResetTime()
        {
            try
            {
                // The numeric times become decimal strings, so 100 becomes "100".
                CustomResetTime = settingFile.RTime.ToString();
                CustomWaitTime = settingFile.RdTime.ToString();
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) || e.GetType() == typeof(System.SystemException))
                {
                    throw;
                }
                else
                {
                    throw new InvalidOperationException("Initialization failed.", e);
                }
            }
        }

        public override ReadOnlyCollection<string> GetBootBlockEndCollection(int step)
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        public override ReadOnlyCollection<string> GetSckItemCollection()
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        public override ReadOnlyCollection<StandAloneModeType> GetStandardAloneModeCollection()
        {
            List<StandAloneModeType> standAloneModeTypeList = new List<StandAloneModeType>();

            // With the ID code enabled, five modes are offered, which adds VerifyOnly and
            // BlankCheckOnly; otherwise only EPV, EraseOnly and NoOperation are offered.
            if (settingFile.IDFlg == FunctionSupportState.Support)//IDコードが有効の場合
            {
                standAloneModeTypeList.Add(GarriNix.StickGangWriter.Setup.StandAloneModeType.EPV);
                standAloneModeTypeList.Add(GarriNix.StickGangWriter.Setup.StandAloneModeType.VerifyOnly);
                standAloneModeTypeList.Add(GarriNix.StickGangWriter.Setup.StandAloneModeType.EraseOnly);
                standAloneModeTypeList.Add(GarriNix.StickGangWriter.Setup.StandAloneModeType.BlankCheckOnly);
                standAloneModeTypeList.Add(GarriNix.StickGangWriter.Setup.StandAloneModeType.NoOperation);
            }
            else
            {
                standAloneModeTypeList.Add(GarriNix.StickGangWriter.Setup.StandAloneModeType.EPV);
                standAloneModeTypeList.Add(GarriNix.StickGangWriter.Setup.StandAloneModeType.EraseOnly);
                standAloneModeTypeList.Add(GarriNix.StickGangWriter.Setup.StandAloneModeType.NoOperation);
            }

            return new ReadOnlyCollection<StandAloneModeType>(standAloneModeTypeList);
        }

        public override ReadOnlyCollection<string> GetUartItemCollection()
        {
            List<string> uartItem = new List<string>();

            foreach( int bps in mode2Table )
            {
                // Each rate becomes text such as "9600 bps", the same form
                // GetSpeedStringFromSettingFile builds and setGlobalParameter parses up to the
                // space.
                uartItem.Add( string.Format( "{0,0:D} bps", bps ) );
            }

            return new ReadOnlyCollection<string>( uartItem );
        }

        public override ReadOnlyCollection<VolTageType> GetVoltageCollection()
        {
            List<VolTageType> volTageTypeList = new List<VolTageType>();

            // When the parameter file's VddMax equals the byte value of Output33V, 5 V is left
            // out, so only the target supply and 3.3 V are offered.
            if (Convert.ToByte(VolTageType.Output33V) == parameterFile.VddMax)
            {
                volTageTypeList.Add(VolTageType.OutputTarget);
                volTageTypeList.Add(VolTageType.Output33V);
            }
            else
            {
                volTageTypeList.Add(VolTageType.OutputTarget);
                volTageTypeList.Add(VolTageType.Output33V);
                volTageTypeList.Add(VolTageType.Output5V);
            }

            // Besides building the list, this call updates the visibility and value of
            // TargetVoltageRange in the same way changeVoltageType does.
            if (parameterFile.VST == FunctionSupportState.Support)
            {
                if (this.VolTageType == VolTageType.OutputTarget)
                {
                    SetBrowsableProperty("TargetVoltageRange", true);
                    if (settingFile.Vstf == FunctionSupportState.Support)
                    {
                        TargetVoltageRange = YesNoType.Yes;
                    }
                    else
                    {
                        TargetVoltageRange = YesNoType.No;
                    }
                }
                else
                {
                    SetBrowsableProperty("TargetVoltageRange", false);
                }
            }
            else
            {
                SetBrowsableProperty("TargetVoltageRange", false);
            }

            return new ReadOnlyCollection<VolTageType>(volTageTypeList);
        }

        public override void SetPropertyData(PRMFile prmFile, SETFile setFile)
        {
            // Both files are stored before referenceSettingFile runs, because every initialize
            // step reads them. An argument of another type becomes null through as, and the first
            // step then fails with an InvalidOperationException.
            parameterFile = prmFile as PRMFileStandardSerialR32;
            settingFile = setFile as SETFileStandardSerialR32;
            referenceSettingFile();
        }

        public override byte GetNowSigNo()
        {
            // The cast keeps only the low eight bits, matching the byte SigNo field that
            // setSignatureSetting writes.
            return ((byte)nowSigNo);
        }

        public override FlowType GetFlowType()
        {
            // Any type text other than exactly "Mode1" counts as Mode2.
            if (communicationType == "Mode1")
            {
                return FlowType.Mode1;
            }
            else
            {
                return FlowType.Mode2;
            }
        }

        public string GetCommunicationTypeStringFromSettingFile()
        {
            string communicationTypeString = string.Empty;
            // The offset from FlowType.Mode1 is made one-based: Mode1 gives "Mode1", and the enum
            // value right after it gives "Mode2".
            int modeType = (int)settingFile.Mode - (int)FlowType.Mode1 + 1;
            communicationTypeString = string.Format("Mode{0,1:D}", modeType);
            return (communicationTypeString);
        }

        public string GetSpeedStringFromSettingFile()
        {
            string speedString;

            // The Mode1 result starts as "4 MHz" and is replaced by the label whose frequency
            // matches. The setting file's Baudrate is used only if the file was saved in Mode1,
            // otherwise the parameter file's SclkDef; Baudrate 1000000 in a Mode1 file gives "1
            // MHz", and a value not in the table leaves "4 MHz".
            if (communicationType == "Mode1")
            {
                speedString = mode1StringTable[0];

                if (settingFile.Mode == FlowType.Mode1)
                {
                    for (int i = 0; i < mode1Table.Length; i++)
                    {
                        if (mode1Table[i] == settingFile.Baudrate)
                        {
                            speedString = mode1StringTable[i];
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < mode1Table.Length; i++)
                    {
                        if (mode1Table[i] == parameterFile.SclkDef)
                        {
                            speedString = mode1StringTable[i];
                        }
                    }
                }

                return speedString;
            }
            else
            {
                if (settingFile.Mode == FlowType.Mode2)
                {
                    // A Mode2 file's Baudrate is formatted as it stands, even when it is not in
                    // mode2Table, so 31250 gives "31250 bps".
                    return (string.Format("{0,0:D} bps", settingFile.Baudrate));
                }
                else
                {
                    // Otherwise the parameter file's BpsDef is matched against mode2Table, with
                    // "115200 bps" as the fallback.
                    speedString = string.Format("{0,0:D} bps", mode2Table[0]);

                    for (int i = 0; i < mode2Table.Length; i++)
                    {
                        if (mode2Table[i] == parameterFile.BpsDef)
                        {
                            speedString = string.Format("{0,0:D} bps", mode2Table[i]);
                        }
                    }
                    return speedString;
                }
            }
        }

        /// <summary>
        /// Returns the Mode1 labels in table order, from "4 MHz" down to "125 KHz".
        /// </summary>
        public ReadOnlyCollection<string> GetCSIItemCollection()
        {
            List<string> csiItem = new List<string>();

            foreach (string s in mode1StringTable)
            {
                csiItem.Add(s);
            }

            return new ReadOnlyCollection<string>(csiItem);
        }

        private void changeVoltageType()
        {
            try
            {
                // Switching away from OutputTarget only hides TargetVoltageRange and keeps its
                // value. Switching back resets the value from settingFile.Vstf, which discards an
                // edit made in the grid.
                if (parameterFile.VST == FunctionSupportState.Support)
                {
                    if (this.VolTageType == VolTageType.OutputTarget)
                    {
                        SetBrowsableProperty("TargetVoltageRange", true);
                        if (settingFile.Vstf == FunctionSupportState.Support)
                        {
                            TargetVoltageRange = YesNoType.Yes;
                        }
                        else
                        {
                            TargetVoltageRange = YesNoType.No;
                        }
                    }
                    else
                    {
                        SetBrowsableProperty("TargetVoltageRange", false);
                    }
                }
                else
                {
                    SetBrowsableProperty("TargetVoltageRange", false);
                }
            }
            catch (Exception e)
            {
                // Errors here carry the same "Initialization failed." message, even though this
                // method also runs from the VolTageType setter.
                if (e.GetType() == typeof(Exception) || e.GetType() == typeof(System.SystemException))
                {
                    throw;
                }
                else
                {
                    throw new InvalidOperationException("Initialization failed.", e);
                }
            }
        }

        public int GetTargetDeviceNo()
        {
            int targetDeviceNo = 0;

            // Linear search: the first signature whose name, with NUL characters trimmed from both
            // ends, equals targetDevice wins, and no match gives 0.
            for (int i = 0; i < parameterFile.Signature.Length; i++)
            {
                string deviceName = parameterFile.Signature[i].DeviceName;
                // new char[1] holds a single '\0', so Trim removes only NUL padding, not spaces.
                char[] temp= new char[0x01];

                if (deviceName.Trim(temp) == targetDevice)
                {
                    targetDeviceNo = i;
                    break;
                }
            }

            return targetDeviceNo;
        }

        private void referenceSettingFile()
        {
            // Order matters. The first step sets nowSigNo, which initializeOperationMode and
            // initializeLockBit use to index Signature, and the operation mode objects must exist
            // before the TargetDevice or Mod setters are used.
            initializeDeviceCategoryFromSettingFile();
            initializeSupplyVoltage();
            initializeCommunication();

            //チップ単位ブロック単位
            initializeOperationMode();

            initializeIDCode();
            initializeLockBit();
            initializeCommandOption();
            initializeStandAlone();
            initializeCustumResetTime();
        }

        public static bool GetMultiParameter(byte multiParameter, ref string multiString)
        {
            // Splits the byte into its high and low nibbles and writes them as "high.low", so 0x25
            // gives "2.5" and 0x0A gives "0.10". A zero byte returns false and leaves multiString
            // unchanged.
            if ((multiParameter & 0xFF) != 0)
            {
                int multi1 = (multiParameter & 0xF0) >> 4;
                int multi2 = (multiParameter & 0x0F) >> 0;
                multiString = string.Format("{0:D1}.{1:D1}", multi1, multi2);
                return true;
            }
            return false;
        }

        public object OperationAreaConvertTo(string str)
        {
            // Matches the enum names; unknown text is returned as the same string, so callers
            // receive either an OperationAreaType or a string.
            if (str == OperationAreaType.Chip.ToString())
            {
                return OperationAreaType.Chip;
            }
            else if (str == OperationAreaType.Block.ToString())
            {
                return OperationAreaType.Block;
            }

            return str;
        }

        public override bool checkCustomResetTime()
        {
            uint resetTime;
            // TryParse into uint rejects empty text, non-digits and negative numbers, so only
            // values from 0 to 4000 pass: "4000" is accepted, while "4001" and "-1" fail.
            if (!uint.TryParse( CustomResetTime, out resetTime ))
            {
                return false;
            }
            if (resetTime > 4000)
                return false;
            if (resetTime < 0)
                return false;
            return true;
        }

        public override bool checkCustomWaitTime()
        {
            uint resetTime;
            // Applies the same 0 to 4000 rule to CustomWaitTime, which setGlobalParameter later
            // parses without a check of its own.
            if (!uint.TryParse( CustomWaitTime, out resetTime ))
            {
                return false;
            }
            if (resetTime > 4000)
                return false;
            if (resetTime < 0)
                return false;
            return true;
        }

        private void setSettingFileInfo()
        {
            // The version word is 0x300 combined with SETFile.SFVer by bitwise OR, and SCrc is set
            // to zero before serialization.
            settingFile.SettingFileVersion = (ushort)(0x300 | SETFile.SFVer);
            settingFile.SCrc = 0x00000000;
            settingFile.PfName = parameterFileName;
            settingFile.SfName = settingFileName;
        }

        private void setCommunicationModeSetting()
        {
            // Mode is written here and read by setGlobalParameter to decide how speed is parsed,
            // so this step must run first, as it does in ToByteArray.
            if (communicationType == "Mode1")
            {
                settingFile.Mode = FlowType.Mode1;
            }
            else
            {
                settingFile.Mode = FlowType.Mode2;
            }

            settingFile.ProgramArea = hexFileProgramFlash;
            settingFile.DataArea = hexFileDataFlash;
            settingFile.UserArea = hexFileUserFlash;
        }

        private void setGlobalParameter()
        {
            settingFile.Vdd = volTageType;

            // Vstf depends on settingFile.Vst. With Vst supported, 5 V sets Vstf, 3.3 V clears it
            // and the target supply follows TargetVoltageRange; without Vst support it is cleared.
            if (settingFile.Vst == FunctionSupportState.Support)
            {
                if (volTageType == VolTageType.Output5V)
                {
                    settingFile.Vstf = FunctionSupportState.Support;
                }
                else if (volTageType == VolTageType.Output33V)
                {
                    settingFile.Vstf = FunctionSupportState.NotSupport;
                }
                else if (this.targetVoltageRange == YesNoType.Yes)
                {
                    settingFile.Vstf = FunctionSupportState.Support;
                }
                else
                {
                    settingFile.Vstf = FunctionSupportState.NotSupport;
                }
            }
            else
            {
                settingFile.Vstf = FunctionSupportState.NotSupport;
            }

            settingFile.Count = (byte)logRecord;
            settingFile.Standalone = StandAloneModeType;

            // Position of the first space, used only in Mode2 to cut the number out of "<n> bps".
            // A Mode2 speed without a space gives -1, and Substring then throws.
            int index = speed.IndexOf(' ');

            // In Mode1 the label maps back to its frequency, so "250 KHz" gives 250000; a label
            // not in the table leaves Baudrate unchanged.
            if (settingFile.Mode == FlowType.Mode1)
            {
                for (int i = 0; i < mode1StringTable.Length; i++)
                {
                    if (speed == mode1StringTable[i])
                    {
                        settingFile.Baudrate = mode1Table[i];
                        break;
                    }
                }
            }
            else
            {
                // "57600 bps" yields "57600", which is stored as Baudrate 57600.
                string substringTo = speed.Substring(0, index);
                settingFile.Baudrate = uint.Parse(substringTo);
            }

            // 使用者決定リセット時間
            settingFile.RTime = uint.Parse(CustomResetTime);
            settingFile.RdTime = uint.Parse(CustomWaitTime);

            // Each time is converted by Sg2Time.GetSg2TimeValue and its four-byte form is copied
            // to offset i*4, so bytes 0 to 3 hold the reset time and bytes 4 to 7 the wait time.
            // Each slot is then read back as a uint in the machine's byte order.
            Sg2Time sg2Time = new Sg2Time();
            uint[] resetTime = new uint[2];
            byte []sg2ByteArray = new byte[8];

            resetTime[0] = uint.Parse(CustomResetTime);
            resetTime[1] = uint.Parse(CustomWaitTime);

            for ( int i = 0 ; i < resetTime.Length ; i++ )
            {
                Sg2Time.GetSg2TimeValue((float)resetTime[i], sg2Time);
                Array.Copy(Sg2Time.ToByteArray(sg2Time), 0, sg2ByteArray, i*4, 4);
            }

            settingFile.RTimeT = BitConverter.ToUInt32(sg2ByteArray, 0);
            settingFile.RdTimeT = BitConverter.ToUInt32(sg2ByteArray, 4);

            // IDの設定
            int i1 = 0;
            int i2 = 0;
            // Each of the first seven DataCheckID entries is parsed as base 16 into one byte of
            // Id, so "1F" becomes 31. An entry that is not hex makes Convert.ToByte throw.
            while (i1 < ID_DISP_LENGTH)
            {
                settingFile.Id[i2] = System.Convert.ToByte(securityID.DataCheckID[i1], 16);
                i1++;
                i2++;
            }


            // Co is cleared first, so options turned off in the grid do not keep bits from the
            // loaded file.
            settingFile.Co = 0;
            if (this.LockBitFlagSetAfterProgram == EnableStateMode.Enable)
            {
                settingFile.Co |= CommandOptionsType.SecurityFlagSetAfterProgram;
            }

            if (this.ProtectBitSetAfterProgram == EnableStateMode.Enable)
            {
                settingFile.Co |= CommandOptionsType.ProtectBitSetAfterProgram;
            }

            settingFile.IDr = IDRetryType.RetryOff;
        }

        private void setSignatureSetting()
        {
            settingFile.DeviceName = parameterFile.Signature[nowSigNo].DeviceName;

            uint[] sBlockAddr, eBlockAddr;

            sBlockAddr = parameterFile.GetSBlockAddr(parameterFile.Signature[nowSigNo].BATN);
            eBlockAddr = parameterFile.GetEBlockAddr(parameterFile.Signature[nowSigNo].BATN);

            // The start and end addresses of the first and last chosen blocks are sorted, so the
            // lowest becomes the area start and the highest its end, whatever the block order. For
            // example, a start block at 0x4000-0x4FFF and an end block at 0x2000-0x2FFF give
            // 0x2000 to 0x4FFF.
            uint[] dispAddrTable = new uint[4];

            dispAddrTable[0] = sBlockAddr[operationModeParameterArea.StartBlockNo];
            dispAddrTable[1] = sBlockAddr[operationModeParameterArea.EndBlockNo];
            dispAddrTable[2] = eBlockAddr[operationModeParameterArea.StartBlockNo];
            dispAddrTable[3] = eBlockAddr[operationModeParameterArea.EndBlockNo];

            Array.Sort(dispAddrTable);

            settingFile.ProgramMemorySize = parameterFile.Signature[nowSigNo].PMEMSIZE;
            settingFile.ProgramStartAddress = dispAddrTable[0];
            settingFile.ProgramEndAddress = dispAddrTable[3];
            // Program block numbers are stored as they are, while the data and user block numbers
            // below are offset by the signature's DSB and USB. The byte casts keep only the low
            // eight bits.
            settingFile.PSB = (byte)operationModeParameterArea.StartBlockNo;
            settingFile.PEB = (byte)operationModeParameterArea.EndBlockNo;

            // These indexes are read even when the data area is empty, so DSB plus the block
            // numbers must stay inside both address tables.
            dispAddrTable[0] = sBlockAddr[parameterFile.Signature[nowSigNo].DSB + operationModeDataArea.StartBlockNo];
            dispAddrTable[1] = sBlockAddr[parameterFile.Signature[nowSigNo].DSB + operationModeDataArea.EndBlockNo];
            dispAddrTable[2] = eBlockAddr[parameterFile.Signature[nowSigNo].DSB + operationModeDataArea.StartBlockNo];
            dispAddrTable[3] = eBlockAddr[parameterFile.Signature[nowSigNo].DSB + operationModeDataArea.EndBlockNo];

            Array.Sort(dispAddrTable);

            settingFile.DataMemorySize = parameterFile.Signature[nowSigNo].DMEMSIZE;

            // With no data memory, the data addresses and block numbers are written as zero
            // instead of the sorted values.
            if (settingFile.DataMemorySize > 0)
            {
                settingFile.DataStartAddress = dispAddrTable[0];
                settingFile.DataEndAddress = dispAddrTable[3];
                settingFile.DSB = (byte)(parameterFile.Signature[nowSigNo].DSB + operationModeDataArea.StartBlockNo);
                settingFile.DEB = (byte)(parameterFile.Signature[nowSigNo].DSB + operationModeDataArea.EndBlockNo);
            }
            else
            {
                settingFile.DataStartAddress = 0;
                settingFile.DataEndAddress = 0;
                settingFile.DSB = 0;
                settingFile.DEB = 0;
            }

            dispAddrTable[0] = sBlockAddr[parameterFile.Signature[nowSigNo].USB + operationModeUserArea.StartBlockNo];
            dispAddrTable[1] = sBlockAddr[parameterFile.Signature[nowSigNo].USB + operationModeUserArea.EndBlockNo];
            dispAddrTable[2] = eBlockAddr[parameterFile.Signature[nowSigNo].USB + operationModeUserArea.StartBlockNo];
            dispAddrTable[3] = eBlockAddr[parameterFile.Signature[nowSigNo].USB + operationModeUserArea.EndBlockNo];

            Array.Sort(dispAddrTable);

            settingFile.UserMemorySize = parameterFile.Signature[nowSigNo].UMEMSIZE;

            if (settingFile.UserMemorySize > 0)
            {
                settingFile.UserStartAddress = dispAddrTable[0];
                settingFile.UserEndAddress = dispAddrTable[3];
            }
            else
            {
                settingFile.UserStartAddress = 0;
                settingFile.UserEndAddress = 0;
            }
            // USB and UEB are written from the offsets whether or not the user area size is 0,
            // unlike DSB and DEB above.
            settingFile.USB = (byte)(parameterFile.Signature[nowSigNo].USB + operationModeUserArea.StartBlockNo);
            settingFile.UEB = (byte)(parameterFile.Signature[nowSigNo].USB + operationModeUserArea.EndBlockNo);



            settingFile.IdAddress = parameterFile.Signature[nowSigNo].IDADD;
            settingFile.SigNo = (byte)nowSigNo;
            settingFile.MOD = this.Mod;
            settingFile.DeviceCode = parameterFile.Signature[nowSigNo].DevCode;
        }

        private void setParameterBlock()
        {
            // Only element 1 changes: it becomes the parameter file's value plus the custom reset
            // time, parsed again from its string.
            settingFile.ParameterBlockTwm[1] = parameterFile.ParameterBlockTwm[1] + uint.Parse(CustomResetTime);
        }

        private void setBlockAddressInfo()
        {
            // The table stored as BlockAddr is the end address table for the signature's BATN.
            settingFile.BlockAddr = parameterFile.GetEBlockAddr(parameterFile.Signature[nowSigNo].BATN);
        }

        private void setLockBitStatusInfo()
        {
            byte[] lockBitStatusProgram;
            byte[] lockBitStatusData;
            lockBitStatusProgram = lockBitProgramBlock.getLockBitAllStatus();
            lockBitStatusData = lockBitDataBlock.getLockBitAllStatus();

            // The program and data status arrays are merged byte by byte with OR, so a block set
            // in either one ends up set. The data array must be at least as long as the program
            // array.
            for (int i = 0; i < lockBitStatusProgram.Length; i++)
            {
                lockBitStatusProgram[i] |= lockBitStatusData[i];
            }

            settingFile.LockBitInfo = lockBitStatusProgram;
        }

        private void setLockBitSettiongAddress()
        {
            uint[] sBlockAddr = parameterFile.GetSBlockAddr(parameterFile.Signature[nowSigNo].BATN);
            int j = 0;
            // All slots are cleared first, so no address from an earlier save remains.
            for (int i = 0; i < settingFile.LockBitAddress.Length; i++)
            {
                settingFile.LockBitAddress[i] = 0;
            }
            // Addresses of blocks whose LockBitInfo byte is exactly 1 are packed to the front in
            // block order, so LockBitInfo {0,1,0,1} gives {sBlockAddr[1], sBlockAddr[3], 0, 0}.
            // This reads the merged status that setLockBitStatusInfo stored, and indexes
            // LockBitInfo and sBlockAddr up to the length of LockBitAddress.
            for (int i = 0; i < settingFile.LockBitAddress.Length; i++)
            {
                if (settingFile.LockBitInfo[i] == 1)
                {
                    settingFile.LockBitAddress[j] = sBlockAddr[i];
                    j++;
                }
            }
        }

        public override byte[] ToByteArray()
        {
            byte[] tmpArray = new byte[16384];

            // The steps run in a fixed order: the mode must be written before setGlobalParameter
            // parses speed, and the merged lock bit status before the lock bit addresses are
            // collected. Parse and index errors from these steps propagate without being wrapped.
            setSettingFileInfo();		//設定ファイルバージョン情報
            setCommunicationModeSetting();		//通信モードの設定① MODE.
            setGlobalParameter();		//共通パラメータ
            setSignatureSetting();		//デバイス情報に関連する設定⑩ SIGNO
            setParameterBlock();		//パラメータブロックサム値保持
            setBlockAddressInfo();		//ブロックアドレス情報
            setLockBitStatusInfo();		//ロックビット情報
            setLockBitSettiongAddress();

            // The returned bytes come from settingFile.ToByteArray, after every step above has
            // updated the setting file.
            tmpArray = settingFile.ToByteArray();

            return tmpArray;
        }

        /// <summary>
        /// Program flash is checked before data flash, and only the first failing check's message
        /// is returned; msg stays empty on success.
        /// </summary>
        public bool checkPropertyInput(out string msg)
        {
            msg = string.Empty;

            // プログラムフラッシュ領域の設定チェック
            if (!cheakProgramFlashBlock())
            {
                msg = StickWriterMessageResources.MessageProgramFlashBlockError;
                return false;
            }

            // データフラッシュ領域の設定チェック
            if (!cheakDataFlashBlock())
            {
                msg = StickWriterMessageResources.MessageDataFlashBlockError;
                return false;
            }

            return true;
        }

        public bool cheakProgramFlashBlock()
        {
            // Fails only when the start block comes after the end block; equal numbers, meaning a
            // one-block range, pass.
            if (this.operationModeParameterArea.StartBlockNo > this.operationModeParameterArea.EndBlockNo)
            {
                return false;
            }

            return true;
        }

        public bool cheakDataFlashBlock()
        {
            // Applies the same start-after-end rule to the data area's block numbers.
            if (this.operationModeDataArea.StartBlockNo > this.operationModeDataArea.EndBlockNo)
            {
                return false;
            }

            return true;
        }

    }
}
