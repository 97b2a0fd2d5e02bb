/*
 * Holds the editable generic-boot settings that are loaded from a parameter file and a setting
 * file, and writes them back into the setting file as bytes. SetPropertyData stores both files and
 * runs the initialize steps in a fixed order. Those steps copy file values into fields and set
 * which properties are browsable or read-only for the selected device signature. Property setters
 * keep dependent state in step: the target device re-points the operation-area objects and the
 * lock-bit block, the clock, peripheral multiplier and speed setters recompute the error margin
 * through a private event, and the operation area controls the checksum option.
 * checkPropertyGBInput validates clocks, error margin and block ranges. ToByteArray runs the set
 * steps in order to push the fields into the setting file before serializing it, and one shared
 * instance is reached through Instance.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel;
using System.Xml.Serialization;
using GarriNix.StickGangWriter.ComponentModel;
using GarriNix.StickGangWriter.OrgException;
using GarriNix.StickGangWriter.Messaging;
using GarriNix.StickGangWriter.HexFileManagement;

namespace GarriNix.StickGangWriter.Setup.Renesas
{
    /// <summary>
    /// Many members dereference parameterFile and settingFile, so SetPropertyData must run before
    /// the properties are read or set through the grid.
    /// </summary>
    internal class PropertyHolderGenericBoot : PropertyHolder
    {
        /// <summary>
        /// Number of ID entries copied per half when setGlobalParameter fills settingFile.Id: 8
        /// from the high ID, then 8 from the low ID, for 16 bytes in all.
        /// </summary>
        private static readonly int ID_DISP_LENGTH = 8;

        /// <summary>
        /// Scale between the setting file's Clk value and the supply clock string. Loading
        /// multiplies by it, so Clk 20 gives "200000". Saving divides and truncates, and the
        /// parameter file's clock limits are scaled by it as well.
        /// </summary>
        private static readonly int SPY_OSC_CONV = 10000;

        /// <summary>
        /// Baud values offered as speed choices by GetUartItemCollection, each formatted as
        /// "&lt;n&gt; bps". Entry 0 (9600) is the fallback speed when the setting file is not in
        /// generic-boot mode.
        /// </summary>
        public static readonly int[] genericModeStringTable = new int[]
        {
            9600, 115200, 615385, 571429, 533333, 500000, 470588, 444444, 421053, 400000,
            380952, 363636, 347826, 333333, 320000, 307692, 296296, 285714, 275862, 266667,
            258065, 250000, 242424, 235294, 228571, 222222, 216216, 210526, 205128
        };

        /// <summary>
        /// Exclusive upper bound on the absolute error-margin percentage that cheakErrorMargin
        /// accepts: 3.99 % passes, while 4.00 % or -4.00 % fails.
        /// </summary>
        private static readonly int ERROR_MARGIN_MAX = 4;

        private string settingFileName;

        private string parameterFileName;

        private string targetDevice;

        private VolTageType volTageType;

        private YesNoType targetVoltageRange;

        private string supplyClock;

        private string multipleRateCpu;

        private string multipleRatePeripheral;

        private string communicationType;

        /// <summary>
        /// Selected speed as "&lt;number&gt; bps". GetErrorMargin and setGlobalParameter take the
        /// text before the first space as the baud number, so any value written here needs that
        /// shape.
        /// </summary>
        public string speed;

        /// <summary>
        /// Cached result of GetErrorMargin. It is refreshed during initializeCommunication and
        /// whenever the clock, peripheral multiplier or speed setter raises the margin event.
        /// </summary>
        private string errorMargin;

        private OperationAreaType operationAreaType;

        private HexFileSaveSlotNo hexFileProgramFlash;

        private OperationModeRenesas operationModeParameterArea;

        private HexFileSaveSlotNo hexFileDataFlash;

        private OperationModeRenesas operationModeDataArea;

        private HexFileSaveSlotNo hexFileUserFlash;

        private OperationModeRenesas operationModeUserArea;

        private SecurityIDGenericBoot securityIDHigh;

        private SecurityIDGenericBoot securityIDLow;

        private IDRetryType securityIDRetry;

        private LockBitRenesas lockBitBlock;

        private EnableStateMode blankCheckBeforeErase;

        private EnableStateMode readVerifyAfterProgram;

        private EnableStateMode lockBitFlagSetAfterProgram;

        private EnableStateMode checksumAfterProgram;

        private StandAloneModeType standAloneModeType;

        private EnableStateMode logRecord;

        private string customResetTime;

        private string customWaitTime;

        /// <summary>
        /// Typed views of the files passed to SetPropertyData; they are null when the passed
        /// objects are not the generic-boot types.
        /// </summary>
        public PRMFileGenericBoot parameterFile;

        public SETFileGenericBoot settingFile;

        /// <summary>
        /// Index into parameterFile.Signature for the selected device. It is set from the setting
        /// file on load and by the TargetDevice setter, and the signature lookups here use it.
        /// </summary>
        private int nowSigNo;

        /// <summary>
        /// Lazily built caches behind the multiplier collections. Once built, they are not rebuilt
        /// when a new parameter file is loaded.
        /// </summary>
        private List<int> multipleRateCpuList;

        private List<int> multipleRatePeripheralList;

        private static PropertyHolderGenericBoot instance;

        [CategoryOrder(1)]
        [PropertyOrder(1)]
        [Category("Device")]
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

        [PropertyOrder(2)]
        [Category("Device")]
        [ReadOnly(true)]
        [CategoryOrder(1)]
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

        [TypeConverter(typeof(TargetDeviceRenesasConverter))]
        [RefreshProperties(RefreshProperties.All)]
        [PropertyOrder(3)]
        [Category("Device")]
        [CategoryOrder(1)]
        public string TargetDevice
        {
            get
            {
                return targetDevice;
            }
            set
            {
                // Selecting a device by name re-resolves its signature index and pushes it to all
                // three operation-area objects, so those objects must already exist;
                // initializeOperationMode creates them.
                targetDevice = value;
                // Falls back to index 0 when no signature name matches.
                int targetDeviceNo = GetTargetDeviceNo();
                operationModeParameterArea.SelectedTargetDeviceNo = targetDeviceNo;
                operationModeDataArea.SelectedTargetDeviceNo = targetDeviceNo;
                operationModeUserArea.SelectedTargetDeviceNo = targetDeviceNo;
                nowSigNo = targetDeviceNo;
                // Lock-bit state is rebuilt from a fresh zero-filled array of the setting file's
                // lock-bit length, so lock bits loaded from the file are not carried over to the
                // newly chosen device. Block addresses and PSB/PEB come from the new signature.
                byte[] lockBitInfo = new byte[settingFile.LockBitInfo.Length];
                uint[] sBlockAddr = parameterFile.GetSBlockAddr(parameterFile.Signature[NowSigNo].BATN);
                int psb = parameterFile.Signature[NowSigNo].PSB;
                int peb = parameterFile.Signature[NowSigNo].PEB;
                if (lockBitBlock == null)
                {
                    lockBitBlock = new LockBitRenesas(lockBitInfo, sBlockAddr, psb, peb);
                }
                else
                {
                    lockBitBlock.chgLockBitBlock(lockBitInfo, sBlockAddr, psb, peb);
                }
            }
        }

        [Browsable(false)]
        public VolTageType VolTageType
        {
            get
            {
                return volTageType;
            }
            set
            {
                volTageType = value;
                // Keeps the visibility and value of TargetVoltageRange in step with the new
                // voltage type.
                changeVoltageType();
            }
        }

        [Browsable(false)]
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

        [Browsable(false)]
        public string SupplyClock
        {
            get
            {
                // A null clock reads as an empty string, which GetErrorMargin cannot parse and
                // answers with "0.0".
                if (supplyClock == null)
                {
                    return "";
                }
                return supplyClock;
            }
            set
            {
                supplyClock = value;
                // The margin handler is attached on first use, only when the event has no
                // subscribers, and the event is then raised so that errorMargin is recomputed from
                // the new value. The MultipleRatePeripheral and Speed setters follow the same
                // pattern.
                if (OnCommunicationErrorMarginChanged == null)
                {
                    OnCommunicationErrorMarginChanged += PropertyHolderGenericBoot_OnCommunicationErrorMarginChanged;
                }
                OnCommunicationErrorMarginChanged(this, new EventArgs());
            }
        }

        [Browsable(false)]
        public string MultipleRateCpu
        {
            get
            {
                if (multipleRateCpu == null)
                {
                    // Null reads as "0". This setter does not recompute the error margin, because
                    // GetErrorMargin uses only the peripheral multiplier.
                    return "0";
                }
                return multipleRateCpu;
            }
            set
            {
                multipleRateCpu = value;
            }
        }

        [Browsable(false)]
        public string MultipleRatePeripheral
        {
            get
            {
                if (multipleRatePeripheral == null)
                {
                    // Null reads as "0", which GetErrorMargin rejects because the multiplier must
                    // be positive.
                    return "0";
                }
                return multipleRatePeripheral;
            }
            set
            {
                multipleRatePeripheral = value;
                // During initializeSupplyOscillator this recompute runs before
                // initializeCommunication sets speed for the current file, and
                // initializeCommunication computes the margin again afterwards.
                if (OnCommunicationErrorMarginChanged == null)
                {
                    OnCommunicationErrorMarginChanged += PropertyHolderGenericBoot_OnCommunicationErrorMarginChanged;
                }
                OnCommunicationErrorMarginChanged(this, new EventArgs());
            }
        }

        [Category("CommunicationType")]
        [TypeConverter(typeof(CommunicationTypeConverter))]
        [CategoryOrder(4)]
        [PropertyOrder(1)]
        public string CommunicationType
        {
            get
            {
                return communicationType;
            }
            set
            {
                communicationType = value;
                // Changing the communication type resets speed: in generic-boot mode to the
                // setting file's baud rate, otherwise to the first table entry, "9600 bps".
                // Because it writes the field directly, the error margin is not recomputed here.
                if (settingFile.Mode == FlowType.GenericBoot)
                {
                    speed = GetSpeedStringFromSettingFile();
                    return;
                }
                speed = string.Format("{0,0:D} bps", genericModeStringTable[0]);
            }
        }

        [PropertyOrder(2)]
        [TypeConverter(typeof(SpeedTypeConverter))]
        [Category("CommunicationType")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [CategoryOrder(4)]
        public string Speed
        {
            get
            {
                return speed;
            }
            set
            {
                // A value picked from GetUartItemCollection keeps the "<n> bps" shape that the
                // margin calculation and setGlobalParameter parse.
                speed = value;
                if (OnCommunicationErrorMarginChanged == null)
                {
                    OnCommunicationErrorMarginChanged += PropertyHolderGenericBoot_OnCommunicationErrorMarginChanged;
                }
                OnCommunicationErrorMarginChanged(this, new EventArgs());
            }
        }

        [PropertyOrder(3)]
        [Category("CommunicationType")]
        [ReadOnly(true)]
        [CategoryOrder(4)]
        public string ErrorMargin
        {
            get
            {
                return errorMargin;
            }
            set
            {
                errorMargin = value;
            }
        }

        [CategoryOrder(5)]
        [Category("OperationMode")]
        [PropertyOrder(1)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [TypeConverter(typeof(OperationAreaConverter))]
        public OperationAreaType Mod
        {
            get
            {
                return operationAreaType;
            }
            set
            {
                // The area type is copied into all three operation-area objects. Block mode forces
                // ChecksumAfterProgram to Disable and makes it read-only. Any other value only
                // makes it editable again and leaves its value as it was.
                operationAreaType = value;
                operationModeParameterArea.OperationArea = value;
                operationModeDataArea.OperationArea = value;
                operationModeUserArea.OperationArea = value;
                if (value == OperationAreaType.Block)
                {
                    ChecksumAfterProgram = EnableStateMode.Disable;
                    SetReadOnlyProperty("ChecksumAfterProgram", newIsReadOnly: true);
                }
                else
                {
                    SetReadOnlyProperty("ChecksumAfterProgram", newIsReadOnly: false);
                }
            }
        }

        [PropertyOrder(2)]
        [Category("OperationMode")]
        [CategoryOrder(5)]
        [TypeConverter(typeof(HexFileSaveSlotNoConverter))]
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

        [PropertyOrder(3)]
        [CategoryOrder(5)]
        [TypeConverter(typeof(OperationModeRenesasTypeConverter))]
        [Category("OperationMode")]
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

        [CategoryOrder(5)]
        [Category("OperationMode")]
        [TypeConverter(typeof(HexFileSaveSlotNoConverter))]
        [PropertyOrder(4)]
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

        [PropertyOrder(5)]
        [CategoryOrder(5)]
        [Category("OperationMode")]
        [TypeConverter(typeof(OperationModeRenesasTypeConverter))]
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

        [TypeConverter(typeof(HexFileSaveSlotNoConverter))]
        [PropertyOrder(6)]
        [Category("OperationMode")]
        [CategoryOrder(5)]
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

        [CategoryOrder(5)]
        [PropertyOrder(7)]
        [Category("OperationMode")]
        [TypeConverter(typeof(OperationModeRenesasTypeConverter))]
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

        [Category("SecuritySettings")]
        [TypeConverter(typeof(SecurityIDGenericBootConverter))]
        [CategoryOrder(6)]
        [PropertyOrder(1)]
        public SecurityIDGenericBoot SecurityIDHigh
        {
            get
            {
                return securityIDHigh;
            }
            set
            {
                securityIDHigh = value;
            }
        }

        [Category("SecuritySettings")]
        [PropertyOrder(2)]
        [TypeConverter(typeof(SecurityIDGenericBootConverter))]
        [CategoryOrder(6)]
        public SecurityIDGenericBoot SecurityIDLow
        {
            get
            {
                return securityIDLow;
            }
            set
            {
                securityIDLow = value;
            }
        }

        [CategoryOrder(6)]
        [PropertyOrder(3)]
        [TypeConverter(typeof(IDRetryTypeConverter))]
        [DefaultValue(IDRetryType.RetryOff)]
        [Category("SecuritySettings")]
        public IDRetryType SecurityIDRetry
        {
            get
            {
                return securityIDRetry;
            }
            set
            {
                securityIDRetry = value;
            }
        }

        [TypeConverter(typeof(LockBitRenesasConverter))]
        [Category("LockBitBlock")]
        [PropertyOrder(1)]
        [CategoryOrder(7)]
        public LockBitRenesas LockBitBlock
        {
            get
            {
                return lockBitBlock;
            }
            set
            {
                lockBitBlock = value;
            }
        }

        [TypeConverter(typeof(EnableStateModeConverter))]
        [CategoryOrder(8)]
        [Category("CommandOptions")]
        [DefaultValue(EnableStateMode.Disable)]
        [PropertyOrder(1)]
        public EnableStateMode BlankCheckBeforeErase
        {
            get
            {
                return blankCheckBeforeErase;
            }
            set
            {
                blankCheckBeforeErase = value;
            }
        }

        [Category("CommandOptions")]
        [PropertyOrder(2)]
        [DefaultValue(EnableStateMode.Disable)]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [CategoryOrder(8)]
        public EnableStateMode ReadVerifyAfterProgram
        {
            get
            {
                return readVerifyAfterProgram;
            }
            set
            {
                readVerifyAfterProgram = value;
            }
        }

        [Category("CommandOptions")]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [CategoryOrder(8)]
        [PropertyOrder(3)]
        [DefaultValue(EnableStateMode.Disable)]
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

        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        [CategoryOrder(8)]
        [PropertyOrder(4)]
        [Category("CommandOptions")]
        public EnableStateMode ChecksumAfterProgram
        {
            get
            {
                return checksumAfterProgram;
            }
            set
            {
                checksumAfterProgram = value;
            }
        }

        [Browsable(false)]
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

        [Browsable(false)]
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

        [Browsable(false)]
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

        [Browsable(false)]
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

        [Browsable(false)]
        public static PropertyHolderGenericBoot Instance
        {
            get
            {
                // Created on first access and reused afterwards. The multiplier collections read
                // their parameter file through this instance.
                if (instance == null)
                {
                    instance = new PropertyHolderGenericBoot();
                }
                return instance;
            }
        }

        [Browsable(false)]
        public override bool IsPropertyNECEL
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        [Browsable(false)]
        public override PRMFile PRMFile
        {
            get
            {
                // Returns the typed field, which is null when SetPropertyData received a parameter
                // file of another type.
                return parameterFile;
            }
        }

        [Browsable(false)]
        public override SETFile SETFile
        {
            get
            {
                return settingFile;
            }
        }

        [Browsable(false)]
        public int NowSigNo
        {
            get
            {
                return nowSigNo;
            }
            set
            {
                nowSigNo = value;
            }
        }

        [Browsable(false)]
        public ReadOnlyCollection<int> MultipleRateCpuCollection
        {
            get
            {
                // Built once from the parameter file's Mul1 bytes, keeping each non-zero byte as
                // an int in file order and skipping zero entries. For example, bytes {1, 2, 4, 0}
                // give [1, 2, 4].
                if (multipleRateCpuList == null)
                {
                    multipleRateCpuList = new List<int>();
                    PRMFileGenericBoot pRMFileGenericBoot = (PRMFileGenericBoot)Instance.PRMFile;
                    foreach (byte item in pRMFileGenericBoot.Mul1)
                    {
                        if (item != 0 && (item & 0xFF) > 0)
                        {
                            multipleRateCpuList.Add(item);
                        }
                    }
                }
                // Each call wraps the cached list in a new read-only view.
                return new ReadOnlyCollection<int>(multipleRateCpuList);
            }
        }

        [Browsable(false)]
        public ReadOnlyCollection<int> MultipleRatePeripheralCollection
        {
            get
            {
                // Built the same way as the CPU list, but from Mul2.
                if (multipleRatePeripheralList == null)
                {
                    multipleRatePeripheralList = new List<int>();
                    PRMFileGenericBoot pRMFileGenericBoot = (PRMFileGenericBoot)Instance.PRMFile;
                    foreach (byte item in pRMFileGenericBoot.Mul2)
                    {
                        if (item != 0 && (item & 0xFF) > 0)
                        {
                            multipleRatePeripheralList.Add(item);
                        }
                    }
                }
                return new ReadOnlyCollection<int>(multipleRatePeripheralList);
            }
        }

        /// <summary>
        /// Private event used only to recompute errorMargin. Setters attach
        /// PropertyHolderGenericBoot_OnCommunicationErrorMarginChanged on demand before raising it.
        /// </summary>
        private event EventHandler OnCommunicationErrorMarginChanged;

        /// <summary>
        /// First load step: copies the file names and the signature index, and reads the device
        /// name from the signature at that index. The field is set directly, so the TargetDevice
        /// setter's lock-bit rebuild does not run here.
        /// </summary>
        private void initializeDeviceCategoryFromSettingFile()
        {
            try
            {
                settingFileName = settingFile.SfName;
                parameterFileName = settingFile.PfName;
                targetDevice = parameterFile.Signature[settingFile.SigNo].DeviceName;
                nowSigNo = settingFile.SigNo;
            }
            catch (Exception ex)
            {
                // The filter compares exact types. A plain Exception or SystemException is
                // rethrown unchanged; every other type, including NullReferenceException from a
                // missing file and IndexOutOfRangeException from a bad SigNo, is wrapped in
                // InvalidOperationException. The other initialize steps and changeVoltageType use
                // the same rule.
                if (ex.GetType() == typeof(Exception) || ex.GetType() == typeof(SystemException))
                {
                    throw;
                }
                throw new InvalidOperationException("Initialization failed.", ex);
            }
        }

        private void initializeSupplyVoltage()
        {
            try
            {
                // The voltage type is assigned to the field, so the VolTageType setter's side
                // effect does not run; the branch below applies the same rule instead.
                volTageType = settingFile.Vdd;
                // TargetVoltageRange is made browsable only when the parameter file supports VST
                // and the voltage is OutputTarget; in that case its value follows the setting
                // file's Vstf flag. Otherwise its stored value is left unchanged.
                if (parameterFile.VST == FunctionSupportState.Support)
                {
                    if (VolTageType == VolTageType.OutputTarget)
                    {
                        SetBrowsableProperty("TargetVoltageRange", newVisible: true);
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
                        SetBrowsableProperty("TargetVoltageRange", newVisible: false);
                    }
                }
                else
                {
                    SetBrowsableProperty("TargetVoltageRange", newVisible: false);
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(Exception) || ex.GetType() == typeof(SystemException))
                {
                    throw;
                }
                throw new InvalidOperationException("Initialization failed.", ex);
            }
        }

        private void initializeSupplyOscillator()
        {
            try
            {
                // Clk is scaled up by SPY_OSC_CONV, so Clk 20 gives "200000". The CPU multiplier
                // is set through its field. The peripheral multiplier goes through its property
                // and so triggers an error-margin recompute.
                supplyClock = ((int)settingFile.Clk * SPY_OSC_CONV).ToString();
                multipleRateCpu = settingFile.Mul1.ToString();
                MultipleRatePeripheral = settingFile.Mul2.ToString();
            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(Exception) || ex.GetType() == typeof(SystemException))
                {
                    throw;
                }
                throw new InvalidOperationException("Initialization failed.", ex);
            }
        }

        private void initializeCommunication()
        {
            try
            {
                // The communication type is the fixed text "GenericBoot", and speed comes from the
                // file's baud rate. The margin is computed only after clock, multiplier and speed
                // are all in place.
                communicationType = GetCommunicationTypeStringFromSettingFile();
                speed = GetSpeedStringFromSettingFile();
                errorMargin = GetErrorMargin();
            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(Exception) || ex.GetType() == typeof(SystemException))
                {
                    throw;
                }
                throw new InvalidOperationException("Initialization failed.", ex);
            }
        }

        private void initializeOperationMode()
        {
            try
            {
                // The operation area is stored in the field, so the Mod setter's propagation and
                // checksum handling do not run here; initializeCommandOption applies the checksum
                // rule instead. Three new operation-area objects are built from both files, one
                // per block type.
                operationAreaType = settingFile.MOD;
                HexFileProgramFlash = settingFile.ProgramArea;
                OperationModeParameterArea = new OperationModeRenesas(parameterFile, settingFile, UseBlockType.PROGRAM_TYPE);
                hexFileDataFlash = settingFile.DataArea;
                OperationModeDataArea = new OperationModeRenesas(parameterFile, settingFile, UseBlockType.DATA_TYPE);
                hexFileUserFlash = settingFile.UserArea;
                OperationModeUserArea = new OperationModeRenesas(parameterFile, settingFile, UseBlockType.USER_TYPE);
                // Each area's hex slot and operation-mode properties are made browsable only when
                // the signature reports a non-zero memory size for that area.
                if (parameterFile.Signature[nowSigNo].PMEMSIZE == 0)
                {
                    SetBrowsableProperty("HexFileProgramFlash", newVisible: false);
                    SetBrowsableProperty("OperationModeParameterArea", newVisible: false);
                }
                else
                {
                    SetBrowsableProperty("HexFileProgramFlash", newVisible: true);
                    SetBrowsableProperty("OperationModeParameterArea", newVisible: true);
                }
                if (parameterFile.Signature[nowSigNo].DMEMSIZE == 0)
                {
                    SetBrowsableProperty("HexFileDataFlash", newVisible: false);
                    SetBrowsableProperty("OperationModeDataArea", newVisible: false);
                }
                else
                {
                    SetBrowsableProperty("HexFileDataFlash", newVisible: true);
                    SetBrowsableProperty("OperationModeDataArea", newVisible: true);
                }
                if (parameterFile.Signature[nowSigNo].UMEMSIZE == 0)
                {
                    SetBrowsableProperty("HexFileUserFlash", newVisible: false);
                    SetBrowsableProperty("OperationModeUserArea", newVisible: false);
                }
                else
                {
                    SetBrowsableProperty("HexFileUserFlash", newVisible: true);
                    SetBrowsableProperty("OperationModeUserArea", newVisible: true);
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(Exception) || ex.GetType() == typeof(SystemException))
                {
                    throw;
                }
                // Index errors during this step are reported as StickWriterGuiException "Setting
                // File Failed" rather than the generic wrapper.
                if (ex.GetType() == typeof(ArgumentOutOfRangeException) || ex.GetType() == typeof(IndexOutOfRangeException))
                {
                    throw new StickWriterGuiException("Setting File Failed", ex);
                }
                throw new InvalidOperationException("Initialization failed.", ex);
            }
        }

        private void initializeIDCode()
        {
            try
            {
                // The 8-byte buffer receives ID_NUM bytes from offset 0 for the high ID, then is
                // refilled with the next ID_NUM bytes for the low ID. settingFile.Id must hold at
                // least 2 × ID_NUM bytes and ID_NUM must not exceed 8, or Array.Copy throws.
                byte[] array = new byte[8];
                Array.Copy(settingFile.Id, 0, array, 0, SecurityIDGenericBoot.ID_NUM);
                securityIDHigh = new SecurityIDGenericBoot(array, SCIdType.SC_ID_HIGH);
                Array.Copy(settingFile.Id, SecurityIDGenericBoot.ID_NUM, array, 0, SecurityIDGenericBoot.ID_NUM);
                securityIDLow = new SecurityIDGenericBoot(array, SCIdType.SC_ID_LOW);
                securityIDRetry = settingFile.IDr;
                // All three security properties share one browsable flag, driven by the file's
                // IDFlg.
                if (settingFile.IDFlg == FunctionSupportState.Support)
                {
                    SetBrowsableProperty("SecurityIDHigh", newVisible: true);
                    SetBrowsableProperty("SecurityIDLow", newVisible: true);
                    SetBrowsableProperty("SecurityIDRetry", newVisible: true);
                }
                else
                {
                    SetBrowsableProperty("SecurityIDHigh", newVisible: false);
                    SetBrowsableProperty("SecurityIDLow", newVisible: false);
                    SetBrowsableProperty("SecurityIDRetry", newVisible: false);
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(Exception) || ex.GetType() == typeof(SystemException))
                {
                    throw;
                }
                throw new InvalidOperationException("Initialization failed.", ex);
            }
        }

        private void initializeLockBit()
        {
            try
            {
                // Unlike the TargetDevice setter, this passes the setting file's own lock-bit
                // array, so loaded lock bits are kept. The block is browsable only for a securable
                // device.
                byte[] lockBitInfo = settingFile.LockBitInfo;
                uint[] sBlockAddr = parameterFile.GetSBlockAddr(parameterFile.Signature[nowSigNo].BATN);
                int psb = parameterFile.Signature[nowSigNo].PSB;
                int peb = parameterFile.Signature[nowSigNo].PEB;
                if (lockBitBlock == null)
                {
                    lockBitBlock = new LockBitRenesas(lockBitInfo, sBlockAddr, psb, peb);
                }
                else
                {
                    lockBitBlock.chgLockBitBlock(lockBitInfo, sBlockAddr, psb, peb);
                }
                SetBrowsableProperty("LockBitBlock", settingFile.IsSecurableDevice());
            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(Exception) || ex.GetType() == typeof(SystemException))
                {
                    throw;
                }
                throw new InvalidOperationException("Initialization failed.", ex);
            }
        }

        private void initializeCommandOption()
        {
            try
            {
                // Options are decoded from the settingFile.Co bit flags. Blank check is offered
                // only when IsIDFlg() is true and is forced to Disable otherwise.
                if (!settingFile.IsIDFlg())
                {
                    SetBrowsableProperty("BlankCheckBeforeErase", newVisible: false);
                    BlankCheckBeforeErase = EnableStateMode.Disable;
                }
                else
                {
                    SetBrowsableProperty("BlankCheckBeforeErase", newVisible: true);
                    if ((settingFile.Co & CommandOptionsType.BlankCheckBeforeErase) == CommandOptionsType.BlankCheckBeforeErase)
                    {
                        BlankCheckBeforeErase = EnableStateMode.Enable;
                    }
                    else
                    {
                        BlankCheckBeforeErase = EnableStateMode.Disable;
                    }
                }
                // Read-verify has no browsable rule here and simply mirrors its bit.
                if ((settingFile.Co & CommandOptionsType.ReadVerifyAfterProgram) == CommandOptionsType.ReadVerifyAfterProgram)
                {
                    ReadVerifyAfterProgram = EnableStateMode.Enable;
                }
                else
                {
                    ReadVerifyAfterProgram = EnableStateMode.Disable;
                }
                // Lock-bit flag setting is offered only on securable devices and is forced to
                // Disable elsewhere.
                if (!settingFile.IsSecurableDevice())
                {
                    SetBrowsableProperty("LockBitFlagSetAfterProgram", newVisible: false);
                    LockBitFlagSetAfterProgram = EnableStateMode.Disable;
                }
                else
                {
                    SetBrowsableProperty("LockBitFlagSetAfterProgram", newVisible: true);
                    if ((settingFile.Co & CommandOptionsType.SecurityFlagSetAfterProgram) == CommandOptionsType.SecurityFlagSetAfterProgram)
                    {
                        LockBitFlagSetAfterProgram = EnableStateMode.Enable;
                    }
                    else
                    {
                        LockBitFlagSetAfterProgram = EnableStateMode.Disable;
                    }
                }
                // Reads Mod, which initializeOperationMode has already loaded, so this step must
                // stay after it. Checksum is editable and taken from its bit only in Chip mode; in
                // any other mode it is disabled and read-only.
                if (Mod == OperationAreaType.Chip)
                {
                    SetReadOnlyProperty("ChecksumAfterProgram", newIsReadOnly: false);
                    if ((settingFile.Co & CommandOptionsType.ChecksumAfterProgram) == CommandOptionsType.ChecksumAfterProgram)
                    {
                        ChecksumAfterProgram = EnableStateMode.Enable;
                    }
                    else
                    {
                        ChecksumAfterProgram = EnableStateMode.Disable;
                    }
                }
                else
                {
                    ChecksumAfterProgram = EnableStateMode.Disable;
                    SetReadOnlyProperty("ChecksumAfterProgram", newIsReadOnly: true);
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(Exception) || ex.GetType() == typeof(SystemException))
                {
                    throw;
                }
                throw new InvalidOperationException("Initialization failed.", ex);
            }
        }

        private void initializeStandAlone()
        {
            try
            {
                StandAloneModeType = settingFile.Standalone;
                // The byte Count field is cast to EnableStateMode here, and setGlobalParameter
                // casts it back to a byte on save.
                LogRecord = (EnableStateMode)settingFile.Count;
            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(Exception) || ex.GetType() == typeof(SystemException))
                {
                    throw;
                }
                throw new InvalidOperationException("Initialization failed.", ex);
            }
        }

        private void initializeCustumResetTime()
        {
            try
            {
                // Both times are kept as decimal text. checkCustomResetTime and
                // checkCustomWaitTime validate them, and the save path parses them with
                // uint.Parse.
                CustomResetTime = settingFile.RTime.ToString();
                CustomWaitTime = settingFile.RdTime.ToString();
            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(Exception) || ex.GetType() == typeof(SystemException))
                {
                    throw;
                }
                throw new InvalidOperationException("Initialization failed.", ex);
            }
        }

        public override ReadOnlyCollection<string> GetBootBlockEndCollection(int step)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override ReadOnlyCollection<string> GetSckItemCollection()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override ReadOnlyCollection<StandAloneModeType> GetStandardAloneModeCollection()
        {
            // With IDFlg support five modes are offered; otherwise only EPV, EraseOnly and
            // NoOperation.
            List<StandAloneModeType> list = new List<StandAloneModeType>();
            if (settingFile.IDFlg == FunctionSupportState.Support)
            {
                list.Add(StandAloneModeType.EPV);
                list.Add(StandAloneModeType.VerifyOnly);
                list.Add(StandAloneModeType.EraseOnly);
                list.Add(StandAloneModeType.BlankCheckOnly);
                list.Add(StandAloneModeType.NoOperation);
            }
            else
            {
                list.Add(StandAloneModeType.EPV);
                list.Add(StandAloneModeType.EraseOnly);
                list.Add(StandAloneModeType.NoOperation);
            }
            return new ReadOnlyCollection<StandAloneModeType>(list);
        }

        public override ReadOnlyCollection<string> GetUartItemCollection()
        {
            List<string> list = new List<string>();
            // Each table value becomes "<n> bps", so 115200 gives "115200 bps"; the {0,0:D} format
            // adds no padding.
            foreach (int num in genericModeStringTable)
            {
                list.Add(string.Format("{0,0:D} bps", num));
            }
            return new ReadOnlyCollection<string>(list);
        }

        public override ReadOnlyCollection<VolTageType> GetVoltageCollection()
        {
            List<VolTageType> list = new List<VolTageType>();
            // When the device's VddMax equals the Output33V value, the 5 V choice is left out; any
            // other VddMax offers all three voltages.
            if (parameterFile.VddMax == Convert.ToByte(VolTageType.Output33V))
            {
                list.Add(VolTageType.OutputTarget);
                list.Add(VolTageType.Output33V);
            }
            else
            {
                list.Add(VolTageType.OutputTarget);
                list.Add(VolTageType.Output33V);
                list.Add(VolTageType.Output5V);
            }
            // Building the list also refreshes the visibility and value of TargetVoltageRange,
            // using the same rule as changeVoltageType.
            if (parameterFile.VST == FunctionSupportState.Support)
            {
                if (VolTageType == VolTageType.OutputTarget)
                {
                    SetBrowsableProperty("TargetVoltageRange", newVisible: true);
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
                    SetBrowsableProperty("TargetVoltageRange", newVisible: false);
                }
            }
            else
            {
                SetBrowsableProperty("TargetVoltageRange", newVisible: false);
            }
            return new ReadOnlyCollection<VolTageType>(list);
        }

        public override byte GetNowSigNo()
        {
            // The cast keeps only the low 8 bits of the index.
            return (byte)nowSigNo;
        }

        public override void SetPropertyData(PRMFile prmFile, SETFile setFile)
        {
            // The as casts give null for other file types, which makes the first load step fail
            // with a wrapped InvalidOperationException. referenceSettingFile then rebuilds the
            // settings from the new files.
            parameterFile = prmFile as PRMFileGenericBoot;
            settingFile = setFile as SETFileGenericBoot;
            referenceSettingFile();
        }

        public override bool checkCustomResetTime()
        {
            // Valid when the text parses as an unsigned integer no greater than 4000; null, empty,
            // negative or non-numeric text fails. For example, "4000" passes and "4001" fails.
            if (!uint.TryParse(CustomResetTime, out var result))
            {
                return false;
            }
            if (result > 4000)
            {
                return false;
            }
            if (result < 0)
            {
                return false;
            }
            return true;
        }

        public override bool checkCustomWaitTime()
        {
            // Applies the same 0 to 4000 rule as checkCustomResetTime to the wait time.
            if (!uint.TryParse(CustomWaitTime, out var result))
            {
                return false;
            }
            if (result > 4000)
            {
                return false;
            }
            if (result < 0)
            {
                return false;
            }
            return true;
        }

        public override FlowType GetFlowType()
        {
            return FlowType.GenericBoot;
        }

        public string GetCommunicationTypeStringFromSettingFile()
        {
            // Returns the enum name "GenericBoot" regardless of the file contents.
            return FlowType.GenericBoot.ToString();
        }

        public string GetSpeedStringFromSettingFile()
        {
            // Formats the file's baud rate with the " bps" suffix, so 115200 becomes "115200 bps".
            return string.Format("{0,0:D} bps", settingFile.Baudrate);
        }

        /// <summary>
        /// Run by the VolTageType setter. It makes TargetVoltageRange browsable only for
        /// OutputTarget on devices whose parameter file supports VST, and then sets it from the
        /// file's Vstf flag each time, replacing any earlier choice in the grid.
        /// </summary>
        private void changeVoltageType()
        {
            try
            {
                if (parameterFile.VST == FunctionSupportState.Support)
                {
                    if (VolTageType == VolTageType.OutputTarget)
                    {
                        SetBrowsableProperty("TargetVoltageRange", newVisible: true);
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
                        SetBrowsableProperty("TargetVoltageRange", newVisible: false);
                    }
                }
                else
                {
                    SetBrowsableProperty("TargetVoltageRange", newVisible: false);
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(Exception) || ex.GetType() == typeof(SystemException))
                {
                    throw;
                }
                throw new InvalidOperationException("Initialization failed.", ex);
            }
        }

        /// <summary>
        /// Computes, in percent, how far the baud rate reachable from SupplyClock ×
        /// MultipleRatePeripheral differs from the requested speed. Any unparsable, non-positive or
        /// too-small input, and any exception, gives "0.0". That text has no space, so it fails
        /// cheakErrorMargin.
        /// </summary>
        public string GetErrorMargin()
        {
            string noMargin = "0.0";
            try
            {
                double clock = 0.0;
                double peripheralMultiplier = 0.0;
                double marginPercent = 0.0;
                double baudRate = 0.0;
                if (!double.TryParse(SupplyClock, out clock))
                {
                    return noMargin;
                }
                // The clock must exceed SPY_OSC_CONV, which means a stored Clk above 1.
                if (clock <= (double)SPY_OSC_CONV)
                {
                    return noMargin;
                }
                if (!double.TryParse(MultipleRatePeripheral, out peripheralMultiplier))
                {
                    return noMargin;
                }
                if (peripheralMultiplier <= 0.0)
                {
                    return noMargin;
                }
                // Takes the text before the first space of speed. A null speed, or one without a
                // space, throws and lands in the catch.
                string value = speed.Substring(0, speed.IndexOf(' '));
                if (!double.TryParse(value, out baudRate))
                {
                    return noMargin;
                }
                if (baudRate <= 0.0)
                {
                    return noMargin;
                }
                // The first stage divides by 64 × baud × 0.5, subtracts 1 and rounds to the
                // nearest integer, with ties to even. Example: clock 200000, multiplier 8, 9600
                // bps gives 1600000 / 307200 = 5.21, minus 1 = 4.21, rounded to 4.
                double divisorSetting = Math.Round(clock * peripheralMultiplier / (64.0 * baudRate * Math.Pow(2.0, -1.0)) - 1.0, 0);
                // A divisor of 0 or less makes the calculation repeat with 32 × baud × 0.5, and if
                // that is also 0 or less no margin is reported. Example: clock 100000, multiplier
                // 4, 9600 bps gives a first stage of 400000 / 307200 − 1, which rounds to 0, and a
                // second of 400000 / 153600 − 1 = 1.60, which rounds to 2.
                if (divisorSetting <= 0.0)
                {
                    divisorSetting = Math.Round(clock * peripheralMultiplier / (32.0 * baudRate * Math.Pow(2.0, -1.0)) - 1.0, 0);
                    if (divisorSetting <= 0.0)
                    {
                        return noMargin;
                    }
                    // The margin is achieved rate over requested rate minus 1, in percent, rounded
                    // to 2 places. Continuing the second-stage example, 400000 / (153600 × 3) − 1
                    // = −0.1319, which gives "-13.19 %".
                    marginPercent = Math.Round((clock * peripheralMultiplier / (baudRate * 32.0 * Math.Pow(2.0, -1.0) * (divisorSetting + 1.0)) - 1.0) * 100.0, 2);
                }
                else
                {
                    // For the first-stage example, 1600000 / (307200 × 5) − 1 = 0.0417, which
                    // gives "4.17 %".
                    marginPercent = Math.Round((clock * peripheralMultiplier / (baudRate * 64.0 * Math.Pow(2.0, -1.0) * (divisorSetting + 1.0)) - 1.0) * 100.0, 2);
                }
                // The success text ends in " %", whose leading space is where cheakErrorMargin
                // splits off the number.
                return marginPercent.ToString("F") + " %";
            }
            catch
            {
                return noMargin;
            }
        }

        /// <summary>
        /// Linear search for the first signature whose device name, with NUL characters trimmed
        /// from both ends, equals targetDevice. It returns 0 both when the first entry matches and
        /// when none does.
        /// </summary>
        public int GetTargetDeviceNo()
        {
            int result = 0;
            for (int i = 0; i < parameterFile.Signature.Length; i++)
            {
                string text = parameterFile.Signature[i].DeviceName;
                // new char[1] holds a single '\0', so Trim strips NUL padding, not spaces.
                char[] trimChars = new char[1];
                if (text.Trim(trimChars) == targetDevice)
                {
                    result = i;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// The load steps run in dependency order. The signature index must be set before operation
        /// mode, lock bits and command options read the signature; the oscillator values must be
        /// set before communication computes the margin; and the operation area must be loaded
        /// before initializeCommandOption reads Mod.
        /// </summary>
        private void referenceSettingFile()
        {
            initializeDeviceCategoryFromSettingFile();
            initializeSupplyVoltage();
            initializeSupplyOscillator();
            initializeCommunication();
            initializeOperationMode();
            initializeIDCode();
            initializeLockBit();
            initializeCommandOption();
            initializeStandAlone();
            initializeCustumResetTime();
        }

        public static bool GetMultiParameter(byte multiParameter, ref string multiString)
        {
            // Splits the byte into high and low nibbles printed as "high.low", so 0x25 gives "2.5"
            // and 0xA1 gives "10.1". For 0 it returns false and leaves multiString unchanged.
            if ((multiParameter & 0xFF) != 0)
            {
                int num = (multiParameter & 0xF0) >> 4;
                int num2 = multiParameter & 0xF;
                multiString = $"{num:D1}.{num2:D1}";
                return true;
            }
            return false;
        }

        public object OperationAreaConvertTo(string str)
        {
            // Maps the enum names "Chip" and "Block" to their OperationAreaType values and returns
            // any other string unchanged, so the caller gets either an enum or the original
            // string.
            if (str == OperationAreaType.Chip.ToString())
            {
                return OperationAreaType.Chip;
            }
            if (str == OperationAreaType.Block.ToString())
            {
                return OperationAreaType.Block;
            }
            return str;
        }

        private void PropertyHolderGenericBoot_OnCommunicationErrorMarginChanged(object sender, EventArgs e)
        {
            // Recomputes the cached margin from the current clock, peripheral multiplier and
            // speed.
            errorMargin = GetErrorMargin();
        }

        private void setSettingFileInfo()
        {
            // The version is the shared SFVer ORed with 0x200, SCrc is cleared to 0, and the file
            // names are written back as they stand.
            settingFile.SettingFileVersion = (ushort)(0x200 | GarriNix.StickGangWriter.Setup.SETFile.SFVer);
            settingFile.SCrc = 0u;
            settingFile.PfName = parameterFileName;
            settingFile.SfName = settingFileName;
        }

        private void setCommunicationModeSetting()
        {
            // The mode is forced to GenericBoot, and the three hex save slots are copied.
            settingFile.Mode = FlowType.GenericBoot;
            settingFile.ProgramArea = hexFileProgramFlash;
            settingFile.DataArea = hexFileDataFlash;
            settingFile.UserArea = hexFileUserFlash;
        }

        private void setGlobalParameter()
        {
            settingFile.Vdd = volTageType;
            // When the setting file reports Vst support, Output5V gives Support, Output33V gives
            // NotSupport, and OutputTarget follows TargetVoltageRange, with Yes giving Support.
            // Without Vst support, Vstf is always NotSupport.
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
                else if (targetVoltageRange == YesNoType.Yes)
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
            settingFile.Standalone = standAloneModeType;
            // The baud number is the text before the first space of speed, so "115200 bps" gives
            // 115200. A speed without a space makes Substring throw ArgumentOutOfRangeException,
            // and non-numeric text makes uint.Parse throw.
            int spaceIndex = speed.IndexOf(' ');
            string baudText = speed.Substring(0, spaceIndex);
            settingFile.Baudrate = uint.Parse(baudText);
            if (uint.TryParse(SupplyClock, out var result))
            {
                // The clock is divided back by SPY_OSC_CONV with integer truncation, so "205000"
                // is saved as Clk 20. An unparsable clock leaves Clk unchanged.
                result = (uint)((long)result / SPY_OSC_CONV);
                settingFile.Clk = (ushort)result;
            }
            // The multipliers are read through the getters, which turn null into "0", so a null
            // field saves 0. byte.Parse throws for values above 255.
            if (!string.IsNullOrEmpty(MultipleRateCpu))
            {
                settingFile.Mul1 = byte.Parse(MultipleRateCpu);
            }
            if (!string.IsNullOrEmpty(MultipleRatePeripheral))
            {
                settingFile.Mul2 = byte.Parse(MultipleRatePeripheral);
            }
            // Each time is stored twice: as a plain value and as an Sg2Time encoding. Each time is
            // converted into the shared sg2Time object, its 4 bytes are copied to offset 0 (reset)
            // or 4 (wait) of timeBytes, and each group is read back as a uint with BitConverter in
            // the machine's byte order.
            settingFile.RTime = uint.Parse(customResetTime);
            settingFile.RdTime = uint.Parse(customWaitTime);
            Sg2Time sg2Time = new Sg2Time();
            uint[] times = new uint[2];
            byte[] timeBytes = new byte[8];
            times[0] = uint.Parse(customResetTime);
            times[1] = uint.Parse(customWaitTime);
            for (int i = 0; i < times.Length; i++)
            {
                Sg2Time.GetSg2TimeValue(times[i], sg2Time);
                Array.Copy(Sg2Time.ToByteArray(sg2Time), 0, timeBytes, i * 4, 4);
            }
            settingFile.RTimeT = BitConverter.ToUInt32(timeBytes, 0);
            settingFile.RdTimeT = BitConverter.ToUInt32(timeBytes, 4);
            // Fills Id[0..7] from the high ID and Id[8..15] from the low ID, parsing each
            // DataCheckID entry as a hex byte string; byteIndex carries on across both loops. A
            // non-hex entry throws FormatException.
            int idIndex = 0;
            int byteIndex = 0;
            while (idIndex < ID_DISP_LENGTH)
            {
                settingFile.Id[byteIndex] = Convert.ToByte(securityIDHigh.DataCheckID[idIndex], 16);
                idIndex++;
                byteIndex++;
            }
            idIndex = 0;
            while (idIndex < ID_DISP_LENGTH)
            {
                settingFile.Id[byteIndex] = Convert.ToByte(securityIDLow.DataCheckID[idIndex], 16);
                idIndex++;
                byteIndex++;
            }
            // Command options are rebuilt from zero, ORing in one flag per enabled option, so
            // options turned off in the grid are cleared in the file.
            settingFile.Co = (CommandOptionsType)0;
            if (BlankCheckBeforeErase == EnableStateMode.Enable)
            {
                settingFile.Co |= CommandOptionsType.BlankCheckBeforeErase;
            }
            if (ReadVerifyAfterProgram == EnableStateMode.Enable)
            {
                settingFile.Co |= CommandOptionsType.ReadVerifyAfterProgram;
            }
            if (LockBitFlagSetAfterProgram == EnableStateMode.Enable)
            {
                settingFile.Co |= CommandOptionsType.SecurityFlagSetAfterProgram;
            }
            if (ChecksumAfterProgram == EnableStateMode.Enable)
            {
                settingFile.Co |= CommandOptionsType.ChecksumAfterProgram;
            }
            settingFile.IDr = securityIDRetry;
        }

        /// <summary>
        /// For each area, the start-table and end-table entries of the chosen start and end blocks
        /// are sorted, and the smallest and largest become the area's start and end address. The
        /// result therefore does not depend on which table or block holds the lower value.
        /// </summary>
        private void setSignatureSetting()
        {
            settingFile.DeviceName = parameterFile.Signature[nowSigNo].DeviceName;
            uint[] sBlockAddr = parameterFile.GetSBlockAddr(parameterFile.Signature[nowSigNo].BATN);
            uint[] eBlockAddr = parameterFile.GetEBlockAddr(parameterFile.Signature[nowSigNo].BATN);
            uint[] array = new uint[4];
            array[0] = sBlockAddr[operationModeParameterArea.StartBlockNo];
            array[1] = sBlockAddr[operationModeParameterArea.EndBlockNo];
            array[2] = eBlockAddr[operationModeParameterArea.StartBlockNo];
            array[3] = eBlockAddr[operationModeParameterArea.EndBlockNo];
            Array.Sort(array);
            settingFile.ProgramMemorySize = parameterFile.Signature[nowSigNo].PMEMSIZE;
            settingFile.ProgramStartAddress = array[0];
            settingFile.ProgramEndAddress = array[3];
            settingFile.ProgramCheckSumRev = parameterFile.Signature[nowSigNo].PSUM;
            settingFile.PSB = (byte)operationModeParameterArea.StartBlockNo;
            settingFile.PEB = (byte)operationModeParameterArea.EndBlockNo;
            // Data and user block numbers are relative to the signature's DSB and USB offsets.
            // With DSB 10, start block 1 and end block 3, blocks 11 and 13 are looked up and
            // written as DSB and DEB.
            array[0] = sBlockAddr[parameterFile.Signature[nowSigNo].DSB + operationModeDataArea.StartBlockNo];
            array[1] = sBlockAddr[parameterFile.Signature[nowSigNo].DSB + operationModeDataArea.EndBlockNo];
            array[2] = eBlockAddr[parameterFile.Signature[nowSigNo].DSB + operationModeDataArea.StartBlockNo];
            array[3] = eBlockAddr[parameterFile.Signature[nowSigNo].DSB + operationModeDataArea.EndBlockNo];
            Array.Sort(array);
            settingFile.DataMemorySize = parameterFile.Signature[nowSigNo].DMEMSIZE;
            // With no data memory, the data addresses, checksum and block numbers are all zeroed;
            // the table lookups above still run first.
            if (settingFile.DataMemorySize > 0)
            {
                settingFile.DataStartAddress = array[0];
                settingFile.DataEndAddress = array[3];
                settingFile.DataCheckSumRev = parameterFile.Signature[nowSigNo].DSUM;
                settingFile.DSB = (byte)(parameterFile.Signature[nowSigNo].DSB + operationModeDataArea.StartBlockNo);
                settingFile.DEB = (byte)(parameterFile.Signature[nowSigNo].DSB + operationModeDataArea.EndBlockNo);
            }
            else
            {
                settingFile.DataStartAddress = 0u;
                settingFile.DataEndAddress = 0u;
                settingFile.DataCheckSumRev = 0u;
                settingFile.DSB = 0;
                settingFile.DEB = 0;
            }
            array[0] = sBlockAddr[parameterFile.Signature[nowSigNo].USB + operationModeUserArea.StartBlockNo];
            array[1] = sBlockAddr[parameterFile.Signature[nowSigNo].USB + operationModeUserArea.EndBlockNo];
            array[2] = eBlockAddr[parameterFile.Signature[nowSigNo].USB + operationModeUserArea.StartBlockNo];
            array[3] = eBlockAddr[parameterFile.Signature[nowSigNo].USB + operationModeUserArea.EndBlockNo];
            Array.Sort(array);
            settingFile.UserMemorySize = parameterFile.Signature[nowSigNo].UMEMSIZE;
            // With no user memory only the addresses are zeroed; USB and UEB are still written
            // from the offset and block numbers.
            if (settingFile.UserMemorySize > 0)
            {
                settingFile.UserStartAddress = array[0];
                settingFile.UserEndAddress = array[3];
            }
            else
            {
                settingFile.UserStartAddress = 0u;
                settingFile.UserEndAddress = 0u;
            }
            settingFile.USB = (byte)(parameterFile.Signature[nowSigNo].USB + operationModeUserArea.StartBlockNo);
            settingFile.UEB = (byte)(parameterFile.Signature[nowSigNo].USB + operationModeUserArea.EndBlockNo);
            settingFile.IdAddress = parameterFile.Signature[nowSigNo].IDADD;
            settingFile.SigNo = (byte)nowSigNo;
            settingFile.MOD = Mod;
            settingFile.DeviceCode = parameterFile.Signature[nowSigNo].DevCode;
        }

        private void setParameterBlock()
        {
            // Only entries 1 and 2 change: each becomes the parameter file's value plus the custom
            // reset or wait time, so 100 plus a reset time of 50 gives 150.
            settingFile.ParameterBlockTwm[1] = parameterFile.ParameterBlockTwm[1] + uint.Parse(customResetTime);
            settingFile.ParameterBlockTwm[2] = parameterFile.ParameterBlockTwm[2] + uint.Parse(customWaitTime);
        }

        private void setBlockAddressInfo()
        {
            // The block address table is set from the end-address table for the signature's BATN.
            settingFile.BlockAddr = parameterFile.GetEBlockAddr(parameterFile.Signature[nowSigNo].BATN);
        }

        private void setLockBitStatusInfo()
        {
            // Must run before setLockBitLastAddress, which reads the LockBitInfo written here.
            settingFile.LockBitInfo = lockBitBlock.LockBitAll;
        }

        private void setLockBitLastAddress()
        {
            // Packs the end addresses of locked blocks (LockBitInfo entry 1) at the front of
            // LockBitAddress and zeroes the remaining slots; num never exceeds i, so a zero is
            // never written over an address already placed. Example: info {0,1,0,1} gives {e[1],
            // e[3], 0, 0}. LockBitInfo and the end-address table must be at least as long as
            // LockBitAddress.
            int num = 0;
            uint[] eBlockAddr = parameterFile.GetEBlockAddr(parameterFile.Signature[nowSigNo].BATN);
            for (int i = 0; i < settingFile.LockBitAddress.Length; i++)
            {
                if (settingFile.LockBitInfo[i] == 1)
                {
                    settingFile.LockBitAddress[num++] = eBlockAddr[i];
                }
                else
                {
                    settingFile.LockBitAddress[i] = 0u;
                }
            }
        }

        public override byte[] ToByteArray()
        {
            // Pushes the grid state into settingFile in a fixed order, then serializes it.
            // setLockBitLastAddress depends on setLockBitStatusInfo running first.
            // setGlobalParameter and setParameterBlock parse the custom times, so those must hold
            // numbers at this point.
            setSettingFileInfo();
            setCommunicationModeSetting();
            setGlobalParameter();
            setSignatureSetting();
            setParameterBlock();
            setBlockAddressInfo();
            setLockBitStatusInfo();
            setLockBitLastAddress();
            byte[] result = settingFile.ToByteArray();
            return result;
        }

        public bool checkPropertyGBInput(out string msg)
        {
            // Runs the checks in order and stops at the first failure with its resource message;
            // msg stays empty on success. The custom times are not checked here.
            msg = string.Empty;
            if (!checkCpuClock())
            {
                msg = StickWriterMessageResources.MessageCpuSupplyClkError;
                return false;
            }
            if (!checkPeripheralClock())
            {
                msg = StickWriterMessageResources.MessagePeripheralSupplyClkError;
                return false;
            }
            if (!cheakErrorMargin())
            {
                msg = StickWriterMessageResources.MessageSetupErrorMarginError;
                return false;
            }
            if (!cheakProgramFlashBlock())
            {
                msg = StickWriterMessageResources.MessageProgramFlashBlockError;
                return false;
            }
            if (!cheakDataFlashBlock())
            {
                msg = StickWriterMessageResources.MessageDataFlashBlockError;
                return false;
            }
            return true;
        }

        public bool checkCpuClock()
        {
            // Uses the raw fields, so a null clock or multiplier fails. Clock times CPU multiplier
            // must lie between CclkMin and CclkMax scaled by SPY_OSC_CONV, both ends inclusive.
            // Example: "200000" × 4 = 800000, which passes when CclkMin ≤ 80 ≤ CclkMax.
            if (!int.TryParse(supplyClock, out var clock))
            {
                return false;
            }
            if (!int.TryParse(multipleRateCpu, out var multiplier))
            {
                return false;
            }
            int product = clock * multiplier;
            int maxClock = parameterFile.CclkMax * SPY_OSC_CONV;
            int minClock = parameterFile.CclkMin * SPY_OSC_CONV;
            if (minClock > product || maxClock < product)
            {
                return false;
            }
            return true;
        }

        public bool checkPeripheralClock()
        {
            // Applies the same range rule to the peripheral multiplier, against PclkMin and
            // PclkMax.
            if (!int.TryParse(supplyClock, out var clock))
            {
                return false;
            }
            if (!int.TryParse(multipleRatePeripheral, out var multiplier))
            {
                return false;
            }
            int product = clock * multiplier;
            int maxClock = parameterFile.PclkMax * SPY_OSC_CONV;
            int minClock = parameterFile.PclkMin * SPY_OSC_CONV;
            if (minClock > product || maxClock < product)
            {
                return false;
            }
            return true;
        }

        public bool cheakErrorMargin()
        {
            // Parses the cached margin's number before the first space: "-3.50 %" passes and "4.17
            // %" fails. "0.0" has no space and also fails, so a margin that could not be computed
            // is rejected.
            int spaceIndex = errorMargin.IndexOf(' ');
            if (spaceIndex < 0)
            {
                return false;
            }
            string value = errorMargin.Substring(0, spaceIndex);
            if (!double.TryParse(value, out var result))
            {
                return false;
            }
            if (Math.Abs(result) >= ERROR_MARGIN_MAX)
            {
                return false;
            }
            return true;
        }

        public bool cheakProgramFlashBlock()
        {
            // Passes when the start block is not after the end block; equal numbers select a
            // single block.
            if (operationModeParameterArea.StartBlockNo > operationModeParameterArea.EndBlockNo)
            {
                return false;
            }
            return true;
        }

        public bool cheakDataFlashBlock()
        {
            // Applies the same start-not-after-end rule to the data area.
            if (operationModeDataArea.StartBlockNo > operationModeDataArea.EndBlockNo)
            {
                return false;
            }
            return true;
        }
    }
}
