/*
 * Holds editable device-programming settings as a property-grid model and converts them to and
 * from a parameter file and a setting file. One shared object is reached through Instance.
 * SetPropertyData stores both files in shared fields and runs referenceSettingFile, which fills
 * the properties step by step and builds helpers for speed, supply clock, operation range and
 * flash shield. Editing TargetDevice or CommunicationType raises private events whose handlers
 * recompute the block ranges, speed list and clock source that depend on them. ToByteArray
 * reverses the mapping, refilling settingFile from the properties and the chosen device's
 * parameter entries before serializing it.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using GarriNix.StickGangWriter.ComponentModel;
using System.Collections.Generic;
using GarriNix.StickGangWriter.HexFileManagement;
using GarriNix.StickGangWriter.Messaging;

namespace GarriNix.StickGangWriter.Setup
{
    /// <summary>
    /// Overrides the base holder's file accessors, list builders and serialization. The Category
    /// attributes group the public properties in the grid, and the Browsable(false) ones are hidden
    /// there but are still loaded and saved.
    /// </summary>
    internal class PropertyHolderNecelFlowE : PropertyHolderNecelNewFlow
    {
        /// <summary>
        /// The 2500000 rate has no entry in sckTable. When the parameter file's SckMin or SckMax
        /// equals it, GetSckMax substitutes 2000000 so that its equality search still finds an
        /// index.
        /// </summary>
        private static readonly int SCK_2500000_HZ = 2500000;
        private static readonly int SCK_2000000_HZ = 2000000;
        private static readonly int SCK_TABLE_COUNT = 10;
        /// <summary>
        /// Serial clock rates in descending order, with sckStringTable holding the label for the
        /// same index: index 2 is 2000000 and "2 MHz". GetSckMax, GetSckCur, GetSckItemCollection
        /// and CommunicationInterface all rely on this pairing and order, and SCK_TABLE_COUNT must
        /// equal the length.
        /// </summary>
        private static readonly int[] sckTable = new int[] { 8000000, 4000000, 2000000, 1000000, 500000, 250000, 125000, 80000, 40000, 4000 };
        public static readonly string[] sckStringTable = new string[] { "8 MHz", "4 MHz", "2 MHz", "1 MHz", "500 KHz", "250 KHz", "125 KHz", "80 KHz", "40 KHz", "4 KHz" };
        /// <summary>
        /// Baud rates in descending order, so a lower index means a faster rate. GetBpsMax,
        /// GetBpsCur and GetUartItemCollection depend on that, and BAUDRATE_TABLE_COUNT must equal
        /// the length.
        /// </summary>
        public static readonly int [] baudrateTable = new int[] { 500000, 115200, 9600 };
        private static readonly int BAUDRATE_TABLE_COUNT = 3;
        /// <summary>
        /// Factor between the millisecond strings in CustomResetTime and CustomWaitTime and the
        /// microsecond values stored in RTime and RdTime. "50" is saved as 50000, and 50000 loads
        /// back as "50".
        /// </summary>
        static readonly UInt16 RESET_TIME_MICROSEC_UNIT = 1000;
        /// <summary>
        /// Format for baud-rate labels: 9600 becomes "9600 bps". CommunicationInterface writes the
        /// same pattern inline, so both must stay alike for the labels to match.
        /// </summary>
        public static readonly string BaudRateUnitString = "{0:D1} bps";
        private static readonly string[] pClockStringTable = new string[] { "HEAPCLK", "HEAPCLK/2", "HEAPCLK/4" };
        public static readonly string[] cClockStringTable = new string[] { "64 MHz", "80 MHz" };
        /// <summary>
        /// Number of option-byte words. It matches the nine OptionByteN properties and drives both
        /// the visibility loop in initializeOptionByte and the flag copy in ToByteArray.
        /// </summary>
        public static readonly int OPTION_BYTE_NUM = 9;
        public static readonly int OPTION_BYTE_LENGTH = 4;

        private string settingFileName;
        private string parameterFileName;
        private string targetDevice;
        private VolTageType volTageType;
        private string communicationType;
        /// <summary>
        /// Display string of the chosen speed. It is taken from sckInformation or uartInformation,
        /// depending on the CMOD of the current mode, and ToByteArray turns it back into a number
        /// with the same helper, so it must be a string that helper knows.
        /// </summary>
        public string speed;
        private SupplyOscllator supplyOscllator;
        private OcdIDNecelNewFlow ocdId;
        private string optionByte0;
        private string optionByte1;
        private string optionByte2;
        private string optionByte3;
        private string optionByte4;
        private string optionByte5;
        private string optionByte6;
        private string optionByte7;
        private string optionByte8;
        private EnableStateMode blankCheckBeforeErase;
        private EnableStateMode readVerifyAfterProgram;
        private EnableStateMode securityFlagSetAfterProgram;
        private EnableStateMode checksumAfterProgram;
        private EnableStateMode optionByteSetAfterProgram;
        private EnableStateMode ocdIdSetAfterProgram;
        private HexFileSaveSlotNoNECEL hexFileSlotType;
        private OperationMode operationMode;
        private EnableStateMode chipEraseDisabled;
        private EnableStateMode blockEraseDisabled;
        private EnableStateMode programDisabled;
        private EnableStateMode readDisabled;
        private EnableStateMode bootBlockClusterReprogrammingDisabled;
        private string resetVector;
        private string bootBlockEnd;
        private FSBlock fsBlock;
        private FlashShieldWindow flashShieldWindowBlock;
        private StandAloneModeType standAloneModeType;
        private EnableStateMode logRecord;
        private string customResetTime;
        private string customWaitTime;
        /// <summary>
        /// Sole instance handed out by Instance; the private constructor leaves no other way to
        /// create one.
        /// </summary>
        private static PropertyHolderNecelFlowE instance;
        private SecurityFlagSettingNecelNewFlow sflg;

        /// <summary>
        /// Both stay null until SetPropertyData. Many members read them without a check, including
        /// the grid-driven change handlers and every list builder.
        /// </summary>
        public PRMFileNecelFlowE parameterFile = null;
        public SETFileNecelFlowE settingFile = null;
        /// <summary>
        /// Recreated in referenceSettingFile before the communication settings are read. Only one
        /// is used at a time, chosen by whether the current mode's CMOD is 1 or 2.
        /// </summary>
        private SerialClockSpeedInformation sckInformation;
        private UniversalAsynchronousReceiverTransmitterInformation uartInformation;
        /// <summary>
        /// Private events whose handlers are attached lazily in the TargetDevice and
        /// CommunicationType setters. Because they are private and attached only when empty, each
        /// has at most the class's own handler.
        /// </summary>
        private event EventHandler OnCommunicationTypeChanged;
        private event EventHandler OnTargetDeviceChanged;
        /// <summary>
        /// Raised only when the value really changes and only if an outside handler is attached.
        /// isOnChipEraseDisabledChanged and isOnBootBlockClusterReprogrammingDisabledChanged report
        /// whether one is attached.
        /// </summary>
        public event EventHandler OnChipEraseDisabledChanged;
        public event EventHandler OnBootBlockClusterReprogrammingDisabledChanged;

        [PropertyOrder(1)]
        [Category("TargetDevice")]
        [CategoryOrder(1)]
        public string SettingFileName
        {
            get { return settingFileName; }
            set { settingFileName = value; }
        }

        [PropertyOrder(2)]
        [Category("TargetDevice")]
        [CategoryOrder(1)]
        [ReadOnly(true)]
        public string ParameterFileName
        {
            get { return parameterFileName; }
            set { parameterFileName = value; }
        }

        [PropertyOrder(3)]
        [Category("TargetDevice")]
        [CategoryOrder(1)]
        [TypeConverter(typeof(TargetDeviceConverter))]
        public string TargetDevice
        {
            get { return targetDevice; }
            set
            {
                // Assigning the current name does nothing. On a real change the handler is
                // attached the first time and then raised, so changeTarget rebuilds the block
                // ranges for the new device. During the first load, operationMode is still null
                // and changeTarget returns at once.
                if (targetDevice != value)
                {
                    targetDevice = value;
                    if (this.OnTargetDeviceChanged == null)
                    {
                        OnTargetDeviceChanged += new EventHandler(PropertyHolderNecelFlowE_OnTargetDeviceChanged);
                    }
                    this.OnTargetDeviceChanged(this, new System.EventArgs());
                }
            }
        }

        /// <summary>
        /// Hidden from the grid. Its choices come from GetVoltageCollection, and ToByteArray saves
        /// it as Vdd.
        /// </summary>
        [Browsable(false)]
        public VolTageType VolTageType
        {
            get { return volTageType; }
            set { volTageType = value; }
        }

        [PropertyOrder(1)]
        [Category("CommunicationType")]
        [TypeConverter(typeof(CommunicationTypeConverter))]
        [CategoryOrder(3)]
        public string CommunicationType
        {
            get { return communicationType; }

            set
            {
                // Trailing NUL characters are ignored in the comparison and stripped from the
                // stored value, matching the NUL-trimmed comparisons against CSTRING elsewhere in
                // the class.
                if (communicationType.TrimEnd('\0') != value.TrimEnd('\0'))
                {
                    communicationType = value.TrimEnd('\0');
                    if (this.OnCommunicationTypeChanged == null)
                    {
                        OnCommunicationTypeChanged += new EventHandler(PropertyHolderNecelFlowE_OnCommunicationTypeChanged);
                    }
                    // The handler recomputes the speed, the clock source and the oscillator
                    // visibility, in that order. raiseForcePropertyValueChanged then notifies the
                    // base class after those dependent values are updated.
                    this.OnCommunicationTypeChanged(this, new System.EventArgs());
                    raiseForcePropertyValueChanged();
                }
            }
        }

        [PropertyOrder(2)]
        [Category("CommunicationType")]
        [TypeConverter(typeof(SpeedTypeConverter))]
        [CategoryOrder(3)]
        public string Speed
        {
            get { return speed; }
            set
            {
                // No check here; the string is converted back to a rate only in ToByteArray,
                // through whichever speed helper the mode selects.
                speed = value;
            }
        }

        /// <summary>
        /// Hidden by its attribute, but referenceSettingFile and changeSuppryOscilatorMode switch
        /// its visibility at run time through SetBrowsableProperty.
        /// </summary>
        [Browsable(false)]
        [TypeConverter(typeof(SupplyOscllatorTypeConverter))]
        public SupplyOscllator SupplyOscllatorProperty
        {
            get { return supplyOscllator; }
            set { supplyOscllator = value; }
        }

        [PropertyOrder(1)]
        [Category("OperationMode")]
        [TypeConverter(typeof(HexFileSaveSlotNoConverter))]
        [CategoryOrder(5)]
        public HexFileSaveSlotNoNECEL HexFileSlotType
        {
            get { return hexFileSlotType; }
            set { hexFileSlotType = value; }
        }

        [PropertyOrder(2)]
        [Category("OperationMode")]
        [TypeConverter(typeof(OperationModeTypeConverter))]
        [CategoryOrder(5)]
        public OperationMode OperationModeProperty
        {
            get { return operationMode; }
            set { operationMode = value; }
        }

        [PropertyOrder(1)]
        [Category("SecurityIDSettings")]
        [TypeConverter(typeof(OcdIDNecelNewFlowConverter))]
        [CategoryOrder(6)]
        public OcdIDNecelNewFlow OcdID
        {
            get { return ocdId; }
            set { ocdId = value; }
        }

        [PropertyOrder(1)]
        [Category("OptionByte")]
        [CategoryOrder(7)]
        public string OptionByte0
        {
            get { return optionByte0; }
            set
            {
                // Invalid text is dropped after checkOptionByteValue reports it, and the old value
                // stays. Valid text is normalized to eight upper-case hex digits, so "a1b" parses
                // to 0xA1B and is stored as "00000A1B". OptionByte1 to OptionByte8 repeat the same
                // steps.
                if (checkOptionByteValue(value))
                {
                    String strOptionByte = String.Format("{0:X8}",Convert.ToUInt32(value, 16));
                    optionByte0 = strOptionByte.ToUpper();
                }
            }
        }

        [PropertyOrder(2)]
        [Category("OptionByte")]
        [CategoryOrder(7)]
        public string OptionByte1
        {
            get { return optionByte1; }
            set
            {
                if (checkOptionByteValue(value))
                {
                    String strOptionByte = String.Format("{0:X8}", Convert.ToUInt32(value, 16));
                    optionByte1 = strOptionByte.ToUpper();
                }
            }
        }

        [PropertyOrder(3)]
        [Category("OptionByte")]
        [CategoryOrder(7)]
        public string OptionByte2
        {
            get { return optionByte2; }
            set
            {
                if (checkOptionByteValue(value))
                {
                    String strOptionByte = String.Format("{0:X8}", Convert.ToUInt32(value, 16));
                    optionByte2 = strOptionByte.ToUpper();
                }
            }
        }

        [PropertyOrder(4)]
        [Category("OptionByte")]
        [CategoryOrder(7)]
        public string OptionByte3
        {
            get { return optionByte3; }

            set
            {
                if (checkOptionByteValue(value))
                {
                    String strOptionByte = String.Format("{0:X8}", Convert.ToUInt32(value, 16));
                    optionByte3 = strOptionByte.ToUpper();
                }
            }
        }

        [PropertyOrder(5)]
        [Category("OptionByte")]
        [CategoryOrder(7)]
        public string OptionByte4
        {
            get { return optionByte4; }
            set
            {
                if (checkOptionByteValue(value))
                {
                    String strOptionByte = String.Format("{0:X8}", Convert.ToUInt32(value, 16));
                    optionByte4 = strOptionByte.ToUpper();
                }
            }
        }

        [PropertyOrder(6)]
        [Category("OptionByte")]
        [CategoryOrder(7)]
        public string OptionByte5
        {
            get { return optionByte5; }
            set
            {
                if (checkOptionByteValue(value))
                {
                    String strOptionByte = String.Format("{0:X8}", Convert.ToUInt32(value, 16));
                    optionByte5 = strOptionByte.ToUpper();
                }
            }
        }

        [PropertyOrder(7)]
        [Category("OptionByte")]
        [CategoryOrder(7)]
        public string OptionByte6
        {
            get { return optionByte6; }
            set
            {
                if (checkOptionByteValue(value))
                {
                    String strOptionByte = String.Format("{0:X8}", Convert.ToUInt32(value, 16));
                    optionByte6 = strOptionByte.ToUpper();
                }
            }
        }

        [PropertyOrder(8)]
        [Category("OptionByte")]
        [CategoryOrder(7)]
        public string OptionByte7
        {
            get { return optionByte7; }
            set
            {
                if (checkOptionByteValue(value))
                {
                    String strOptionByte = String.Format("{0:X8}", Convert.ToUInt32(value, 16));
                    optionByte7 = strOptionByte.ToUpper();
                }
            }
        }

        [PropertyOrder(9)]
        [Category("OptionByte")]
        [CategoryOrder(7)]
        public string OptionByte8
        {
            get { return optionByte8; }
            set
            {
                if (checkOptionByteValue(value))
                {
                    String strOptionByte = String.Format("{0:X8}", Convert.ToUInt32(value, 16));
                    optionByte8 = strOptionByte.ToUpper();
                }
            }
        }

        /// <summary>
        /// DefaultValue lets the grid mark Enable as a change and offer a reset to Disable. It does
        /// not initialize the field; initializeCommandOptions sets it from the setting file.
        /// </summary>
        [PropertyOrder(1)]
        [Category("CommandOptions")]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        [CategoryOrder(8)]
        public EnableStateMode BlankCheckBeforeErase
        {
            get { return blankCheckBeforeErase; }
            set { blankCheckBeforeErase = value; }
        }

        [PropertyOrder(2)]
        [Category("CommandOptions")]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        [CategoryOrder(8)]
        public EnableStateMode ReadVerifyAfterProgram
        {
            get { return readVerifyAfterProgram; }
            set { readVerifyAfterProgram = value; }
        }

        [PropertyOrder(3)]
        [Category("CommandOptions")]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        [CategoryOrder(8)]
        public EnableStateMode SecurityFlagSetAfterProgram
        {
            get { return securityFlagSetAfterProgram; }
            set { securityFlagSetAfterProgram = value; }
        }

        [PropertyOrder(4)]
        [Category("CommandOptions")]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        [CategoryOrder(8)]
        public EnableStateMode ChecksumAfterProgram
        {
            get { return checksumAfterProgram; }
            set { checksumAfterProgram = value; }
        }

        [PropertyOrder(5)]
        [Category("CommandOptions")]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        [CategoryOrder(8)]
        public EnableStateMode OptionByteSetAfterProgram
        {
            get { return optionByteSetAfterProgram; }
            set { optionByteSetAfterProgram = value; }
        }

        [PropertyOrder(6)]
        [Category("CommandOptions")]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        [CategoryOrder(8)]
        public EnableStateMode OcdIdSetAfterProgram
        {
            get { return ocdIdSetAfterProgram; }
            set { ocdIdSetAfterProgram = value; }
        }

        [PropertyOrder(1)]
        [Category("SecurityFlagSetting")]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        [CategoryOrder(9)]
        public EnableStateMode ChipEraseDisabled
        {
            get { return chipEraseDisabled; }
            set
            {
                // Change-only notification: assigning the current value raises nothing, and
                // nothing is raised when no outside handler is attached.
                if (chipEraseDisabled != value)
                {
                    chipEraseDisabled = value;
                    if (this.OnChipEraseDisabledChanged != null)
                    {
                        this.OnChipEraseDisabledChanged(this, new System.EventArgs());
                    }
                }
            }
        }

        [PropertyOrder(2)]
        [Category("SecurityFlagSetting")]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        [CategoryOrder(9)]
        public EnableStateMode BlockEraseDisabled
        {
            get { return blockEraseDisabled; }
            set { blockEraseDisabled = value; }
        }

        [PropertyOrder(3)]
        [Category("SecurityFlagSetting")]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        [CategoryOrder(9)]
        public EnableStateMode ProgramDisabled
        {
            get { return programDisabled; }
            set { programDisabled = value; }
        }

        [PropertyOrder(4)]
        [Category("SecurityFlagSetting")]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        [CategoryOrder(9)]
        public EnableStateMode ReadDisabled
        {
            get { return readDisabled; }
            set { readDisabled = value; }
        }

        [PropertyOrder(5)]
        [Category("SecurityFlagSetting")]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        [CategoryOrder(9)]
        public EnableStateMode BootBlockClusterReprogrammingDisabled
        {
            get { return bootBlockClusterReprogrammingDisabled; }
            set
            {
                if (bootBlockClusterReprogrammingDisabled != value)
                {
                    bootBlockClusterReprogrammingDisabled = value;
                    if (OnBootBlockClusterReprogrammingDisabledChanged != null)
                    {
                        OnBootBlockClusterReprogrammingDisabledChanged(this, new System.EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Six hex digits. ToByteArray splits the value into the three Rs bytes.
        /// </summary>
        [PropertyOrder(6)]
        [Category("SecurityFlagSetting")]
        [Browsable(false)]
        [CategoryOrder(9)]
        public string ResetVector
        {
            get { return resetVector; }
            set { resetVector = value; }
        }

        /// <summary>
        /// Holds one label from GetBootBlockEndCollection in the form "NNN:XXXXXX". ToByteArray
        /// saves the label's position in that list as BootBlockCluster.
        /// </summary>
        [PropertyOrder(7)]
        [Category("SecurityFlagSetting")]
        [TypeConverter(typeof(BootBlockEndTypeConverter))]
        [CategoryOrder(9)]
        public string BootBlockEnd
        {
            get { return bootBlockEnd; }
            set { bootBlockEnd = value; }
        }

        [PropertyOrder(8)]
        [Category("SecurityFlagSetting")]
        [TypeConverter(typeof(FsBlockTypeConverter))]
        [CategoryOrder(9)]
        public FSBlock FSBlock
        {
            get { return fsBlock; }
            set { fsBlock = value; }
        }

        /// <summary>
        /// Its StartAddressText and EndAddressText supply the block numbers that ToByteArray saves
        /// as FsStart and FsEnd.
        /// </summary>
        [PropertyOrder(9)]
        [Category("SecurityFlagSetting")]
        [TypeConverter(typeof(FlashShieldWindowTypeConverter))]
        [CategoryOrder(9)]
        public FlashShieldWindow FlashShieldWindow
        {
            get { return flashShieldWindowBlock; }
            set { flashShieldWindowBlock = value; }
        }

        [Browsable(false)]
        public StandAloneModeType StandAloneModeType
        {
            get { return standAloneModeType; }
            set { standAloneModeType = value; }
        }

        [Browsable(false)]
        public EnableStateMode LogRecord
        {
            get { return logRecord; }
            set { logRecord = value; }
        }

        /// <summary>
        /// Milliseconds as a decimal string. checkCustomResetTime validates it, and ToByteArray
        /// multiplies it by RESET_TIME_MICROSEC_UNIT.
        /// </summary>
        [Browsable(false)]
        public string CustomResetTime
        {
            get { return customResetTime; }
            set { customResetTime = value; }
        }

        [Browsable(false)]
        public string CustomWaitTime
        {
            get { return customWaitTime; }
            set { customWaitTime = value; }
        }

        [Browsable(false)]
        public static PropertyHolderNecelFlowE Instance
        {
            // Created on first access. Every later caller gets the same object, and
            // SetPropertyData replaces its data rather than creating a new holder.
            get
            {
                if (instance == null)
                {
                    instance = new PropertyHolderNecelFlowE();
                }
                return instance;
            }
        }

        [Browsable(false)]
        public override PRMFile PRMFile
        {
            // Exposed as the base PRMFile type so shared code can read it; null until
            // SetPropertyData.
            get
            {
                return this.parameterFile;
            }
        }

        [Browsable(false)]
        public override SETFile SETFile
        {
            get
            {
                return this.settingFile;
            }
        }

        [Browsable(false)]
        public bool IsParameterFileNecelFlowE
        {
            // True once SetPropertyData has stored a parameter file. GetVoltageCollection and
            // GetBootBlockEndCollection test it before building entries.
            get
            {
                return (this.parameterFile != null);
            }
        }

        private PropertyHolderNecelFlowE() : base()
        {
        }

        #region private method

        /// <summary>
        /// Rebuilds the speed list and picks the shown speed after the communication mode changes.
        /// It finds the mode whose CSTRING matches CommunicationType, falling back to index 0. CMOD
        /// 1 or 2 selects the serial-clock helper bounded by SckMin and SckMax; any other CMOD
        /// selects the UART helper built from the flow type. The stored rate is shown when its
        /// display string is in the list. Otherwise, or on ArgumentException, the last list entry
        /// is used.
        /// </summary>
        private void initializeSpeed()
        {
            int i = 0;
            int curNo = 0;
            for (i = 0; i < parameterFile.CommunicationModeSetting.Length; i++)
            {
                if (CommunicationType.TrimEnd('\0') == parameterFile.CommunicationModeSetting[i].CSTRING.TrimEnd('\0'))
                {
                    curNo = i;
                    break;
                }
            }
            int curMod = parameterFile.CommunicationModeSetting[curNo].CMOD;

            if (curMod == 1 || curMod == 2)
            {
                try
                {
                    sckInformation.MinSpped = parameterFile.SckMin;
                    sckInformation.MaxSpeed = parameterFile.SckMax;
                    sckInformation.DefaultSpeed = parameterFile.SckDef;
                    sckInformation.SelectedSpeed = settingFile.Sck;

                    sckInformation.Initialize(parameterFile.SckMin, parameterFile.SckMax);

                    string displayedString = sckInformation.GetDisplayString(settingFile.Sck);

                    for (i = 0; i < sckInformation.DisplayStringCollection.Count; i++)
                    {
                        if (displayedString == sckInformation.DisplayStringCollection[i])
                        {
                            break;
                        }
                    }

                    // The search loop leaves i equal to Count when no entry matched, so this test
                    // detects the miss.
                    if (i == sckInformation.DisplayStringCollection.Count)
                    {
                        speed = sckInformation.DisplayStringCollection[sckInformation.DisplayStringCollection.Count - 1];
                    }
                    else
                    {
                        speed = displayedString;
                    }
                }
                catch (ArgumentException)
                {
                    speed = sckInformation.DisplayStringCollection[sckInformation.DisplayStringCollection.Count - 1];
                }
            }
            else
            {
                uartInformation.MinSpped = parameterFile.BpsMin;
                uartInformation.MaxSpeed = parameterFile.BpsMax;
                uartInformation.DefaultSpeed = parameterFile.BpsDef;
                uartInformation.SelectedSpeed = settingFile.Bps;

                try
                {
                    i = 0;

                    uartInformation.Initialize(settingFile.Flow);

                    string displayedString = uartInformation.GetDisplayString(settingFile.Bps);

                    for (i = 0; i < uartInformation.DisplayStringCollection.Count; i++)
                    {
                        if (displayedString == uartInformation.DisplayStringCollection[i])
                        {
                            break;
                        }
                    }

                    if (i == uartInformation.DisplayStringCollection.Count)
                    {
                        speed = uartInformation.DisplayStringCollection[uartInformation.DisplayStringCollection.Count - 1];
                    }
                    else
                    {
                        speed = displayedString;
                    }
                }
                catch (ArgumentException)
                {
                    speed = uartInformation.DisplayStringCollection[uartInformation.DisplayStringCollection.Count - 1];
                }
            }
        }

        /// <summary>
        /// Decides whether the clock comes from the target board or from the writer's internal
        /// output for the current mode. A mode whose CFLG contains the NotEntry bit always uses
        /// Internal. Otherwise, ClkMod 0 in the setting file selects OnTarget and any other value
        /// selects Internal. The previous source is captured first so the method can tell whether
        /// it changed; when it did not, the supply clock string is refreshed here.
        /// </summary>
        private void initializeOnTarget()
        {
            int settingFileAtCommunicationModeNumber = 0;
            OnTargetType onTargetType = supplyOscllator.OnTarget;
            int i;
            for (i = 0; i < parameterFile.CommunicationModeSetting.Length; i++)
            {
                if (CommunicationType.TrimEnd('\0') == parameterFile.CommunicationModeSetting[i].CSTRING.TrimEnd('\0'))
                {
                    settingFileAtCommunicationModeNumber = i;
                    break;
                }
            }

            if ((parameterFile.CommunicationModeSetting[settingFileAtCommunicationModeNumber].CFLG &
                CustomFlagType.NotEntry) == CustomFlagType.NotEntry)
            {
                supplyOscllator.OnTarget = OnTargetType.Internal;
            }
            else
            {
                if (settingFile.ClkMod == (byte)0)
                {
                    supplyOscllator.OnTarget = OnTargetType.OnTarget;
                }
                else
                {
                    supplyOscllator.OnTarget = OnTargetType.Internal;
                }
            }
            if (onTargetType == supplyOscllator.OnTarget)
            {
                initilaizeSupplyClock();
            }
        }

        /// <summary>
        /// For OnTarget, the setting file's Clkx1 is shown as a plain decimal string, so 8000000
        /// becomes "8000000". For an internal source, the oscillator builds a display string
        /// limited by the parameter file's Clkx1Max. Any exception from that selects the last
        /// display entry instead. The result is written back to the oscillator in both cases.
        /// </summary>
        private void initilaizeSupplyClock()
        {
            string SupplyClock = supplyOscllator.SupplyClock;

            if (supplyOscllator.OnTarget == OnTargetType.OnTarget)
            {
                SupplyClock = settingFile.Clkx1.ToString();
            }
            else
            {
                try
                {
                    SupplyClock = supplyOscllator.GetInternalClockSpeedString(settingFile.Clkx1,parameterFile.Clkx1Max);
                }
                catch (Exception)
                {
                    SupplyClock = supplyOscllator.DisplayStringCollection[supplyOscllator.DisplayStringCollection.Count - 1];
                }
            }
            supplyOscllator.SupplyClock = SupplyClock;

        }

        /// <summary>
        /// Shows the supply-oscillator property only for modes whose CFLG lacks the NotEntry bit,
        /// matching the Internal-only rule in initializeOnTarget.
        /// </summary>
        private void changeSuppryOscilatorMode()
        {
            int settingFileAtCommunicationModeNumber = 0;
            for (int i = 0; i < parameterFile.CommunicationModeSetting.Length; i++)
            {
                if (CommunicationType.TrimEnd('\0') == parameterFile.CommunicationModeSetting[i].CSTRING.TrimEnd('\0'))
                {
                    settingFileAtCommunicationModeNumber = i;
                    break;
                }
            }

            if ((parameterFile.CommunicationModeSetting[settingFileAtCommunicationModeNumber].CFLG &
                CustomFlagType.NotEntry) == CustomFlagType.NotEntry)
            {
                this.SetBrowsableProperty("SupplyOscllatorProperty", false);
            }
            else
            {
                this.SetBrowsableProperty("SupplyOscllatorProperty", true);
            }
        }

        /// <summary>
        /// Resyncs block-dependent settings with the newly chosen device. It returns early while
        /// operationMode does not exist yet, and also when no SignatureSetting has a DEVNAME equal
        /// to TargetDevice, leaving everything unchanged. The matching index is passed to
        /// operationMode and fsBlock before the ranges are rebuilt.
        /// </summary>
        private void changeTarget()
        {
            if (operationMode == null) return;

            int i = 0;
            for (; i < parameterFile.SignatureSetting.Length; i++)
            {
                if (parameterFile.SignatureSetting[i].DEVNAME.TrimEnd('\0') == TargetDevice.TrimEnd('\0'))
                {
                    break;
                }
            }
            if (i == parameterFile.SignatureSetting.Length)
            {
                return;
            }

            if (operationMode != null) operationMode.setSelectedTargetDeviceNo(i);
            if (fsBlock != null) fsBlock.setSelectedTargetDeviceNo(i);

            // Zero-based index of the device's last program block: PBLOCK 64 gives 63. PBLOCK 0 is
            // held at 0 so the ushort does not wrap. The label's address is read from
            // ProgMemoryBlock at this index plus the device's PMEMBO offset.
            ushort pbLastBlock = 0;
            if (parameterFile.SignatureSetting[i].PBLOCK != 0)
            {
                pbLastBlock = (ushort)(parameterFile.SignatureSetting[i].PBLOCK - 1);
            }
            else
            {
                pbLastBlock = 0;
            }

            ushort pmemBo = parameterFile.SignatureSetting[i].PMEMBO;

            // In block mode the range is reset to the whole device. End becomes "063:" plus the
            // six-digit hex address when PBLOCK is 64, and Start becomes the first start label. In
            // any other mode both strings are cleared, and only the end block is recorded.
            if (operationMode.OperationArea == OperationAreaType.Block)
            {
                operationMode.End = pbLastBlock.ToString("000") + ":" + parameterFile.ProgMemoryBlock[pbLastBlock + pmemBo].ToString("X6");
                operationMode.Start = operationMode.GetStartBlockCollection(1)[0];

                operationMode.settmpSettingEblock(pbLastBlock);
            }
            else
            {
                operationMode.End = string.Empty;
                operationMode.Start = string.Empty;

                operationMode.settmpSettingEblock((ushort)(parameterFile.SignatureSetting[i].PBLOCK - 1));
            }

            // flash-shield
            FSBlock.End = pbLastBlock.ToString("000") + ":" + parameterFile.ProgMemoryBlock[pbLastBlock + pmemBo].ToString("X6");

            // Flash-shield start moves to the first available start block, provided the list is
            // not empty.
            if (FSBlock != null)
            {
                if (FSBlock.GetStartBlockCollection(1).Count > 0)
                {
                    FSBlock.Start = FSBlock.GetStartBlockCollection(1)[0];
                }
            }

            // Boot block config
            ReadOnlyCollection<string> bootBlockList = GetBootBlockEndCollection(1);
            int intH;
            // Keeps the chosen boot block end if the new device still lists it; otherwise the last
            // label in the list is used.
            for (intH = 0; intH < bootBlockList.Count; intH++)
            {
                if (BootBlockEnd == bootBlockList[intH])
                {
                    break;
                }
            }
            if (intH >= bootBlockList.Count)
            {
                BootBlockEnd = bootBlockList[bootBlockList.Count - 1];
            }
        }

        /// <summary>
        /// Copies the file names and selects the device named by SigNo. Assigning through
        /// TargetDevice raises the target-change event. Errors whose type is exactly Exception or
        /// SystemException are rethrown as they are. Every other type, such as
        /// IndexOutOfRangeException from a bad SigNo, is wrapped in an InvalidOperationException
        /// that keeps the original as its inner exception. The other initialize methods repeat this
        /// rule.
        /// </summary>
        private void initializeDeviceCategoryFromSettingFile()
        {
            try
            {
                this.settingFileName = this.settingFile.SfName;
                this.parameterFileName = this.settingFile.PfName;
                this.TargetDevice = this.parameterFile.SignatureSetting[this.settingFile.SigNo].DEVNAME;
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) || e.GetType() == typeof(SystemException))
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
                this.volTageType = this.settingFile.Vdd;
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) || e.GetType() == typeof(SystemException))
                {
                    throw;
                }
                else
                {
                    throw new InvalidOperationException("Initialization failed.", e);
                }
            }
        }
        
        /// <summary>
        /// Chooses the communication mode and its speed. A new setting file takes the parameter
        /// file's default mode ComDef, and an older one uses its own CMMNO. The field is written
        /// directly, so no change event fires while loading. The helper choice and the speed below
        /// are both taken from settingFile.CMMNO.
        /// </summary>
        private void initializeCommunicationIntaerfaceToDeviceFromSettingFile()
        {
            try
            {
                if (settingFile.IsNewSettingFile)
                {
                    this.communicationType = parameterFile.CommunicationModeSetting[this.parameterFile.ComDef].CSTRING;
                }
                else
                {
                    this.communicationType = parameterFile.CommunicationModeSetting[this.settingFile.CMMNO].CSTRING;
                }

                int curNo = settingFile.CMMNO;

                byte curMod = parameterFile.CommunicationModeSetting[curNo].CMOD;

                // An ArgumentException in the serial branch is not caught locally, so it reaches
                // the outer handler and becomes an InvalidOperationException. The UART branch
                // instead falls back to the last list entry.
                if (curMod == 1 || curMod == 2)
                {
                    sckInformation.MinSpped = parameterFile.SckMin;
                    sckInformation.MaxSpeed = parameterFile.SckMax;
                    sckInformation.DefaultSpeed = parameterFile.SckDef;
                    sckInformation.SelectedSpeed = settingFile.Sck;

                    sckInformation.Initialize(parameterFile.SckMin, parameterFile.SckMax);

                    string displayedString = sckInformation.GetDisplayString(settingFile.Sck);

                    int i = 0;
                    for (i = 0; i < sckInformation.DisplayStringCollection.Count; i++)
                    {
                        if (displayedString == sckInformation.DisplayStringCollection[i])
                        {
                            break;
                        }
                    }

                    if (i == sckInformation.DisplayStringCollection.Count)
                    {
                        speed = sckInformation.DisplayStringCollection[sckInformation.DisplayStringCollection.Count - 1];
                    }
                    else
                    {
                        speed = displayedString;
                    }
                }
                else
                {
                    uartInformation.MinSpped = parameterFile.BpsMin;
                    uartInformation.MaxSpeed = parameterFile.BpsMax;
                    uartInformation.DefaultSpeed = parameterFile.BpsDef;
                    uartInformation.SelectedSpeed = settingFile.Bps;
                    uint clk = settingFile.Clkx1;

                    try
                    {
                        int i = 0;

                        uartInformation.Initialize(settingFile.Flow);

                        string displayedString = uartInformation.GetDisplayString(settingFile.Bps);

                        for (i = 0; i < uartInformation.DisplayStringCollection.Count; i++)
                        {
                            if (displayedString == uartInformation.DisplayStringCollection[i])
                            {
                                break;
                            }
                        }

                        if (i == uartInformation.DisplayStringCollection.Count)
                        {
                            speed = uartInformation.DisplayStringCollection[uartInformation.DisplayStringCollection.Count - 1];
                        }
                        else
                        {
                            speed = displayedString;
                        }

                    }
                    catch (ArgumentException)
                    {
                        speed = uartInformation.DisplayStringCollection[uartInformation.DisplayStringCollection.Count - 1];
                    }
                }
              }

              catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) || e.GetType() == typeof(SystemException))
                {
                    throw;
                }
                else
                {
                    throw new InvalidOperationException("Initialization failed.", e);
                }
            }
        }

        /// <summary>
        /// Copies the first ID_NUM bytes of the setting file's OCD ID into a new OcdIDNecelNewFlow.
        /// A shorter source array makes Array.Copy throw, and that error is wrapped by the rule
        /// above.
        /// </summary>
        private void initializeOcdIDCode()
        {
            try
            {
                byte[] id = new byte[OcdIDNecelNewFlow.ID_NUM];
                Array.Copy(settingFile.OcdID, 0, id, 0, OcdIDNecelNewFlow.ID_NUM);
                this.ocdId = new OcdIDNecelNewFlow(id);
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) || e.GetType() == typeof(SystemException))
                {
                    throw;
                }
                else
                {
                    throw new InvalidOperationException("Initialization failed.", e);
                }
            }
        }

        /// <summary>
        /// Loads the nine option-byte words as eight-digit upper-case hex, so 0x1F becomes
        /// "0000001F". The fields are written directly, which bypasses the setter's check and
        /// message box. Each OptionByteN property is then shown only when OptionByteFlg[N] is 1.
        /// Its name is built from the index, so the properties must keep that naming pattern.
        /// </summary>
        private void initializeOptionByte()
        {
            try
            {
                this.optionByte0 = settingFile.OptionByteData[0].ToString("X8");
                this.optionByte1 = settingFile.OptionByteData[1].ToString("X8");
                this.optionByte2 = settingFile.OptionByteData[2].ToString("X8");
                this.optionByte3 = settingFile.OptionByteData[3].ToString("X8");
                this.optionByte4 = settingFile.OptionByteData[4].ToString("X8");
                this.optionByte5 = settingFile.OptionByteData[5].ToString("X8");
                this.optionByte6 = settingFile.OptionByteData[6].ToString("X8");
                this.optionByte7 = settingFile.OptionByteData[7].ToString("X8");
                this.optionByte8 = settingFile.OptionByteData[8].ToString("X8");

                for (int i = 0; i < OPTION_BYTE_NUM; i++)
                {
                    string propName = "OptionByte" + i;
                    if (settingFile.OptionByteFlg[i] == 1)
                    {
                        base.SetBrowsableProperty(propName, true);
                    }
                    else
                    {
                        base.SetBrowsableProperty(propName, false);
                    }
                }
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) || e.GetType() == typeof(SystemException))
                {
                    throw;
                }
                else
                {
                    throw new InvalidOperationException("Initialization failed.", e);
                }
            }
        }

        /// <summary>
        /// Maps each bit of the command-option flags to an Enable or Disable value. The
        /// ProtectBitSetAfterProgram bit backs OptionByteSetAfterProgram, and ToByteArray writes
        /// the same bit back.
        /// </summary>
        private void initializeCommandOptions()
        {
            if ((settingFile.Co & CommandOptionsType.BlankCheckBeforeErase) == CommandOptionsType.BlankCheckBeforeErase)
            {
                this.BlankCheckBeforeErase = EnableStateMode.Enable;
            }
            else
            {
                this.BlankCheckBeforeErase = EnableStateMode.Disable;
            }

            if ((settingFile.Co & CommandOptionsType.ReadVerifyAfterProgram) == CommandOptionsType.ReadVerifyAfterProgram)
            {
                this.ReadVerifyAfterProgram = EnableStateMode.Enable;
            }
            else
            {
                this.ReadVerifyAfterProgram = EnableStateMode.Disable;
            }

            if ((settingFile.Co & CommandOptionsType.SecurityFlagSetAfterProgram) == CommandOptionsType.SecurityFlagSetAfterProgram)
            {
                this.SecurityFlagSetAfterProgram = EnableStateMode.Enable;
            }
            else
            {
                this.SecurityFlagSetAfterProgram = EnableStateMode.Disable;
            }

            if ((settingFile.Co & CommandOptionsType.ChecksumAfterProgram) == CommandOptionsType.ChecksumAfterProgram)
            {
                this.ChecksumAfterProgram = EnableStateMode.Enable;
            }
            else
            {
                this.ChecksumAfterProgram = EnableStateMode.Disable;
            }

            if ((settingFile.Co & CommandOptionsType.ProtectBitSetAfterProgram) == CommandOptionsType.ProtectBitSetAfterProgram)
            {
                this.OptionByteSetAfterProgram = EnableStateMode.Enable;
            }
            else
            {
                this.OptionByteSetAfterProgram = EnableStateMode.Disable;
            }

            if ((settingFile.Co & CommandOptionsType.OcdIdSetAfterProgram) == CommandOptionsType.OcdIdSetAfterProgram)
            {
                this.OcdIdSetAfterProgram = EnableStateMode.Enable;
            }
            else
            {
                this.OcdIdSetAfterProgram = EnableStateMode.Disable;
            }
        }

        private void initializeBootBlockEnd()
        {
            try
            {
                this.SetBrowsableProperty("BootBlockEnd", true);

                ReadOnlyCollection<string> cBlockEnd= this.GetBootBlockEndCollection(1);

                if (cBlockEnd.Count != 0 )
                {
                    this.BootBlockEnd = cBlockEnd[0];
                }
                else
                {
                    this.BootBlockEnd = "0";
                }

                this.BootBlockEnd = cBlockEnd[settingFile.BootBlockCluster];
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) || e.GetType() == typeof(SystemException))
                {
                    throw;
                }
                else
                {
                    throw new InvalidOperationException("Initialization failed.", e);
                }
            }
        }

        /// <summary>
        /// Loads the five security flags. For older setting files the stored byte is subtracted
        /// from 255 before testing, so a stored 0xF7 is tested as 0x08. The fields are written
        /// directly, so neither public change event fires while loading.
        /// </summary>
        private void initializeSecurityFlagSettings()
        {
            SecurityFlagSettingNecelNewFlow sf = settingFile.Sf;
            
            if (!settingFile.IsNewSettingFile)
            {
                sf = (SecurityFlagSettingNecelNewFlow)((byte)255 - (byte)settingFile.Sf);
            }

            if ((sf & SecurityFlagSettingNecelNewFlow.ChipEraseDisable) == SecurityFlagSettingNecelNewFlow.ChipEraseDisable)
            {
                this.chipEraseDisabled = EnableStateMode.Enable;
            }
            else
            {
                this.chipEraseDisabled = EnableStateMode.Disable;
            }

            if ((sf & SecurityFlagSettingNecelNewFlow.BlockEraseDisabled) == SecurityFlagSettingNecelNewFlow.BlockEraseDisabled)
            {
                this.blockEraseDisabled = EnableStateMode.Enable;
            }
            else
            {
                this.blockEraseDisabled = EnableStateMode.Disable;
            }

            if ((sf & SecurityFlagSettingNecelNewFlow.ProgramDisabled) == SecurityFlagSettingNecelNewFlow.ProgramDisabled)
            {
                this.programDisabled = EnableStateMode.Enable;
            }
            else
            {
                this.programDisabled = EnableStateMode.Disable;
            }

            // When TypeRd is 0, the read option is hidden and forced to Disable, whatever bit is
            // stored.
            if ((settingFile.TypeRd) == 0)
            {
                this.SetBrowsableProperty("ReadDisabled", false);
                this.readDisabled = EnableStateMode.Disable;
            }
            else
            {
                if ((sf & SecurityFlagSettingNecelNewFlow.ReadDisabled) == SecurityFlagSettingNecelNewFlow.ReadDisabled)
                {
                    this.readDisabled = EnableStateMode.Enable;
                }
                else
                {
                    this.readDisabled = EnableStateMode.Disable;
                }
            }

            if ((sf & SecurityFlagSettingNecelNewFlow.BootBlockDisabled) == SecurityFlagSettingNecelNewFlow.BootBlockDisabled)
            {
                this.bootBlockClusterReprogrammingDisabled = EnableStateMode.Enable;
            }
            else
            {
                this.bootBlockClusterReprogrammingDisabled = EnableStateMode.Disable;
            }

        }

        private void initializeResetVector() 
        {
            SetBrowsableProperty("ResetVector", true);
            this.resetVector = "000000";

            if (this.settingFile.TypeSe == SeType.TYPE_3 || this.settingFile.TypeSe == SeType.TYPE_14)
            {
                this.resetVector = string.Format("{0:X6}", (this.settingFile.Rs[2] << 16 | this.settingFile.Rs[1] << 8 | this.settingFile.Rs[0]));
            }
            else
            {
                SetBrowsableProperty("ResetVector", false);
            }
        }


        /// <summary>
        /// Sets speed from the fixed tables instead of the helper objects. For serial modes,
        /// GetSckMax finds the table window and GetSckCur the offset that indexes sckStringTable.
        /// For UART modes, GetBpsMax and GetBpsCur index baudrateTable, and the rate is formatted
        /// as "N bps".
        /// </summary>
        public void CommunicationInterface( int cur)
        {
            int setmainCf = 0;

            if (parameterFile.CommunicationModeSetting[settingFile.CMMNO].CMOD == 1 ||
                          parameterFile.CommunicationModeSetting[settingFile.CMMNO].CMOD == 2)  //SckCommunication
            {
                int start;
                int end;

                GetSckMax(out start, out end);
                setmainCf = GetSckCur(start, end, (int)settingFile.Sck);
                speed = sckStringTable[setmainCf];
            }
            else  //UartCommunication
            {
                int start;
                int end;

                GetBpsMax(out start, out end);
                setmainCf = GetBpsCur(start, end, (int)settingFile.Bps);
                speed = string.Format("{0:D1} bps", baudrateTable[setmainCf]);
            }

        }

        /// <summary>
        /// Decodes a packed multiplier byte, with the high nibble as the integer part and the low
        /// nibble as the single fraction digit: 0x25 gives "2.5" and 0x10 gives "1.0". Each nibble
        /// can be 0 to 15, so 0x1A prints as "1.10". A zero byte leaves multiString untouched and
        /// returns false. ToByteArray packs the string back the same way.
        /// </summary>
        public static bool GetMultiParameter(byte multiParameter, ref string multiString)
        {
            if ((multiParameter & 0xff) != 0)  
            {
                int upper = (multiParameter & 0xf0) >> 4;
                int lower = multiParameter & 0x0f;
                multiString = string.Format("{0:D1}.{1:D1}", upper, lower);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true when any of the first multiParameterCount bytes is non-zero. It returns
        /// false when all are zero or the count is 0. The count must not exceed the array length.
        /// </summary>
        public bool CheckMulti(byte[] multiParameter, int multiParameterCount)
        {
            int i;
            for (i = 0; i < multiParameterCount; i++)
            {
                if (multiParameter[i]!=0)
                {
                    break;
                }
            }
            if (i < multiParameterCount)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Finds the window of sckTable that the parameter file allows. Because the table is
        /// descending, SckMax maps to the lower index returned as start, and SckMin to the higher
        /// index returned as end. For example, SckMin 125000 and SckMax 2500000 (read as 2000000)
        /// give end 6, start 2 and a return of 4. A rate missing from the table yields index
        /// SCK_TABLE_COUNT. The returned span is never below 1.
        /// </summary>
        public int GetSckMax(out int start, out int end)
        {
            int i;
            int sckvalue, sckMaxVolume;
            if (parameterFile.SckMin == SCK_2500000_HZ)
            {
                sckvalue = SCK_2000000_HZ;
            }
            else
            {
                sckvalue = (int)parameterFile.SckMin;
            }

            if (parameterFile.SckMax == SCK_2500000_HZ)
            {
                sckMaxVolume = SCK_2000000_HZ;
            }
            else
            {
                sckMaxVolume = (int)parameterFile.SckMax;
            }

            for (i = 0; i < SCK_TABLE_COUNT; i++)
            {
                if (sckvalue == sckTable[i])
                {
                    break;
                }
            }

            end = i;

            for (i = 0; i < SCK_TABLE_COUNT; i++)
            {
                if (sckMaxVolume == sckTable[i])
                {
                    break;
                }
            }

            start = i;
            int sckMax;

            if (end - start <= 0)
            {
                sckMax = 1;
            }
            else
            {
                sckMax = end - start;
            }
            return sckMax;
        }

        /// <summary>
        /// Same scheme for baudrateTable: BpsMin 9600 gives end 2 and BpsMax 500000 gives start 0,
        /// so it returns 2. A rate missing from the table gives index BAUDRATE_TABLE_COUNT, and a
        /// span of zero or less returns 1.
        /// </summary>
        public int GetBpsMax(out int start, out int end)
        {
            int i;
            for (i = 0; i <BAUDRATE_TABLE_COUNT; i++)
            {
                if (parameterFile.BpsMin == (int)baudrateTable[i])
                {
                    break;
                }
            }
           
            end = i;

            for (i = 0; i < BAUDRATE_TABLE_COUNT; i++)
            {
                if (parameterFile.BpsMax == baudrateTable[i])
                {
                    break;
                }
            }
            
            start = i;

            if (end - start <= 0)
            {
                return 1;
            }
            else
            {
                return end - start;
            }
            
        }

        /// <summary>
        /// Walks sckTable from start and counts steps until an entry equals dstSck. The count is
        /// what CommunicationInterface uses as the sckStringTable index. Example: start 0, end 2
        /// and dstSck 4000000 check 8000000 and then match at index 1, returning 1, which is "4
        /// MHz".
        /// </summary>
        public int GetSckCur(int start, int end, int dstSck)
        {
            int i;
            int sckMax;
            int cur;
            sckMax = end - start;
            if (sckMax <= 0)
            {
                sckMax = 1;
            }

            if (sckMax > 0 || (start == end))
            {
                i = start;
                cur = 0;
                while (i <= sckMax)
                {
                    if (dstSck == sckTable[i])
                    {
                        break;
                    }

                    i++;
                    cur++;

                }

                if (i > sckMax)
                {
                    cur = end + 1;
                }
            }
            else
            {
                cur = 0;
            }

            return cur;
        }

        /// <summary>
        /// Same walk over baudrateTable, returning 0 when no entry matches. Example: start 0, end 2
        /// and dstBps 9600 pass 500000 and 115200 and match at index 2, returning 2.
        /// </summary>
        public int GetBpsCur(int start, int end, int dstBps)
        {
            
            int i;
            int bpsMax;
            int cur;
            bpsMax = end - start;
            if (bpsMax <= 0)
            {
                bpsMax = 1;
            }

            if (bpsMax > 0 || (start == end))
            {
                i = start;
                cur = 0;
                while (i <= bpsMax)
                {
                    if (dstBps == baudrateTable[i])
                    {
                        break;
                    }

                    i++;
                    cur++;

                }

                if (i > bpsMax)
                {
                    cur = 0;
                }
            }
            else
            {
                cur = 0;
            }
            return cur;
        }

        /// <summary>
        /// True when at least one outside handler is attached to the boot-block change event.
        /// </summary>
        public bool isOnBootBlockClusterReprogrammingDisabledChanged()
        {    
            if (this.OnBootBlockClusterReprogrammingDisabledChanged == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public bool isOnChipEraseDisabledChanged()
        {
            if (this.OnChipEraseDisabledChanged == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        #endregion

        /// <summary>
        /// Entry point for loading. The casts throw InvalidCastException unless both files are the
        /// FlowE types, and referenceSettingFile then rebuilds the properties from them. Calling it
        /// again on the shared instance replaces the earlier state.
        /// </summary>
        public override void SetPropertyData(PRMFile prmFile, SETFile setFile)
        {
            this.parameterFile = (PRMFileNecelFlowE)prmFile;
            this.settingFile = (SETFileNecelFlowE)setFile;

            this.referenceSettingFile();
        }
 
        /// <summary>
        /// Lists the labels of sckTable rates between SckMin and SckMax inclusive, fastest first.
        /// SckMin 250000 and SckMax 4000000 give "4 MHz", "2 MHz", "1 MHz", "500 KHz" and "250
        /// KHz". The comparison is by range, not equality, so a 2500000 limit needs no substitution
        /// here.
        /// </summary>
        public override ReadOnlyCollection<string> GetSckItemCollection()
        {
            List<string> newSckItemCollection = new List<string>();

            uint maxSckEnumValue = this.parameterFile.SckMax;
            uint minSckEnumValue = this.parameterFile.SckMin;

            for (int i = 0; i < sckTable.Length; i++)
            {
                if ((sckTable[i] <= maxSckEnumValue) &&
                    (sckTable[i] >= minSckEnumValue))
                {
                    newSckItemCollection.Add(sckStringTable[i]);
                }
            }

            return new ReadOnlyCollection<string>(newSckItemCollection);
        }

        /// <summary>
        /// Builds baud labels starting at the index of BpsMax and running end further entries,
        /// where end is the index gap to BpsMin but at least 1, stopping at the table's end. BpsMax
        /// 115200 and BpsMin 9600 give indexes 1 and 2, so start is 1, end is 1 and the list is
        /// "115200 bps", "9600 bps". An unmatched rate leaves its index at 0.
        /// </summary>
        public override ReadOnlyCollection<string> GetUartItemCollection()
        {
            int maxindex = 0;
            int minindex = 0;

            int i;

            for (i = 0; i < baudrateTable.Length; i++)
            {
                if (parameterFile.BpsMax == baudrateTable[i])
                {
                    maxindex = i;
                }
                else if (parameterFile.BpsMin == baudrateTable[i])
                {
                    minindex = i;
                }
            }

            int start = maxindex;
            int end = minindex - maxindex;

            if (end <= 0)
            {
                end = 1;
            }

            List<string> baudRateItemCollection = new List<string>();

            for (i = start; i <= start + end && i < baudrateTable.Length; i++)
            {
                string tmpBaudRate = string.Format(BaudRateUnitString, baudrateTable[i]);
                baudRateItemCollection.Add(tmpBaudRate);
            }

            return new ReadOnlyCollection<string>(baudRateItemCollection);
        }

        /// <summary>
        /// Offers output choices by the parameter file's VddMax. 80 gives OutputTarget, Output33V
        /// and Output5V; 51 gives OutputTarget and Output33V; any other value gives only
        /// OutputTarget. Without a parameter file the list is empty.
        /// </summary>
        public override ReadOnlyCollection<VolTageType> GetVoltageCollection()
        {
            List<VolTageType> voltageCollection = new List<VolTageType>();

            if (IsParameterFileNecelFlowE)
            {           
                if (this.parameterFile.VddMax == 80)
                {
                    voltageCollection.Add(VolTageType.OutputTarget);
                    voltageCollection.Add(VolTageType.Output33V);
                    voltageCollection.Add(VolTageType.Output5V);
                }
                else if (this.parameterFile.VddMax == 51)
                {
                    voltageCollection.Add(VolTageType.OutputTarget);
                    voltageCollection.Add(VolTageType.Output33V);
                }
                else
                {
                    voltageCollection.Add(VolTageType.OutputTarget);
                }
            }

            return new ReadOnlyCollection<VolTageType>(voltageCollection);
        }

        /// <summary>
        /// Lists the device's program blocks as "NNN:XXXXXX": a zero-based counter padded to three
        /// digits, a colon, and the block's address from ProgMemoryBlock in six hex digits. The
        /// device is found by DEVNAME, and its blocks run from PMEMBO for PBLOCK entries. With
        /// PMEMBO 4, PBLOCK 3 and step 1, ProgMemoryBlock[4] to [6] are labelled 000, 001 and 002.
        /// The counter advances by step along with the index.
        /// </summary>
        public override ReadOnlyCollection<string> GetBootBlockEndCollection(int step)
        {
            int i = 0;
            for (; i < parameterFile.SignatureSetting.Length; i++)
            {
                if (parameterFile.SignatureSetting[i].DEVNAME.TrimEnd('\0') == TargetDevice.TrimEnd('\0'))
                {
                    break;
                }
            }

            List<string> blockEnd = new List<string>();
            if (this.IsParameterFileNecelFlowE)
            {
                SignatureNewFlow sig = parameterFile.SignatureSetting[i];
                ushort StartBlock = sig.PMEMBO;
                ushort EndBlock = (ushort)(sig.PMEMBO + sig.PBLOCK);

                ushort counter = 0;
                for (ushort k = StartBlock; k < EndBlock; k += (ushort)step)
                {
                    string text = counter.ToString("000") + ":" + parameterFile.ProgMemoryBlock[k].ToString("X6");
                    blockEnd.Add(text);
                    counter += (ushort)step;
                }
            }

            return new ReadOnlyCollection<string>(blockEnd);
        }

        /// <summary>
        /// Fixed list of five stand-alone modes, in display order.
        /// </summary>
        public override ReadOnlyCollection<StandAloneModeType> GetStandardAloneModeCollection()
        {
            List<StandAloneModeType> standAloneCollection = new List<StandAloneModeType>();
            standAloneCollection.Add(StandAloneModeType.EPV);
            standAloneCollection.Add(StandAloneModeType.VerifyOnly);
            standAloneCollection.Add(StandAloneModeType.EraseOnly);
            standAloneCollection.Add(StandAloneModeType.BlankCheckOnly);
            standAloneCollection.Add(StandAloneModeType.NoOperation);

            return new ReadOnlyCollection<StandAloneModeType>(standAloneCollection);
        }

        /// <summary>
        /// Index of the SignatureSetting whose DEVNAME matches the current device, ignoring
        /// trailing NULs. It returns 0xFF when none matches; the private GetSigNo returns 0 for the
        /// same miss.
        /// </summary>
        public override byte GetNowSigNo()
        {
            for (byte i = 0; i < parameterFile.SignatureSetting.Length; i++)
            {
                if (parameterFile.SignatureSetting[i].DEVNAME.TrimEnd('\0') == targetDevice.TrimEnd('\0'))
                {
                    return i;
                }
            }
            return 0xFF;
        }

        /// <summary>
        /// Accepts a decimal UInt32 up to 4000000 milliseconds; empty, negative or non-numeric text
        /// fails TryParse. The limit keeps ToByteArray's multiplication by 1000 inside UInt32,
        /// since 4000000 × 1000 = 4000000000, which is below 4294967295.
        /// </summary>
        public override bool checkCustomResetTime()
        {
            UInt32 val;

            if (!UInt32.TryParse(this.CustomResetTime, out val))
            {
                return false;
            }
            if (val > 4000000)
            {
                return false;
            }
            if (val < 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same test and limit as checkCustomResetTime, applied to CustomWaitTime.
        /// </summary>
        public override bool checkCustomWaitTime()
        {
            UInt32 val;

            if (!UInt32.TryParse(this.CustomWaitTime, out val))
            {
                return false;
            }
            if (val > 4000000)
            {
                return false;
            }
            if (val < 0)
            {
                return false;
            }
            return true;
        }

        #region PropertyHolder implementation
        [Browsable(false)]
        public override bool IsPropertyNECEL
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Writes the current properties into settingFile and returns its serialized bytes.
        /// settingFile is changed in place, so the loaded object holds the saved state afterwards.
        /// Many fields are first reset to zero or default values and then refilled from the
        /// properties and from the parameter-file entry of the chosen device.
        /// </summary>
        public override byte[] ToByteArray()
        {
            this.settingFile.SCrc = 0;
            this.settingFile.SfName = "";	// Dumy Name
            this.settingFile.PfName = "";	// Dumy Name
            this.settingFile.SigNo = 0;
            this.settingFile.SaveNo = 0;
            this.settingFile.Vdd = VolTageType.OutputTarget;
            this.settingFile.CMMNO = 0;
            this.settingFile.CMOD = 0;
            this.settingFile.FLMDp = 0;
            this.settingFile.CFLG = 0;

            if ((this.supplyOscllator.OnTarget != OnTargetType.Internal) || (this.supplyOscllator.SupplyClock != ""))
            {
                this.settingFile.Clkx1 = 0;
            }

            this.settingFile.ClkMod = ClockModeType.TARGET_CLOCK;
            this.settingFile.Multi = 0;
            this.settingFile.Co = 0;
            this.settingFile.Sf = 0;
            this.settingFile.Rs[0] = 0;
            this.settingFile.Rs[1] = 0;
            this.settingFile.Rs[2] = 0;
            this.settingFile.BType = ShowAddressType.Block;
            this.settingFile.FsStart = 0;
            this.settingFile.FsEnd = 0;
            this.settingFile.Sa = StandAloneModeType.NoOperation;
            this.settingFile.Count = 0;
            this.settingFile.RTime = 0;
            this.settingFile.RdTime = 0;
            this.settingFile.DMEMSIZE = 0;
            this.settingFile.DSBLOCK = 0;
            this.settingFile.DEBLOCK = 0;
            this.settingFile.DSADD = 0;
            this.settingFile.DBLOCK = 0;
            this.settingFile.DMEMBO = 0;

            // Saved files carry the version that GetNewSetFileVer reports.
            this.settingFile.SettingFileVersion = this.settingFile.GetNewSetFileVer();

            this.settingFile.PfName = this.parameterFileName;

            // Copies the setting-file name into a buffer of SET_FILENAME_MAXLEN characters: the
            // name first, one NUL right after it, and spaces for the rest. With a maximum of 8,
            // "ab" becomes a, b, NUL and five spaces. A name of the maximum length or longer gets
            // no NUL and is cut to fit.
            char[] name = new char[SET_FILENAME_MAXLEN];
            for (int i = 0; i < SET_FILENAME_MAXLEN; i++)
            {
                if (i < this.settingFileName.Length)
                {
                    name[i] = this.settingFileName[i];
                }
                else if (i == this.settingFileName.Length)
                {
                    name[i] = '\0';
                }
                else
                {
                    name[i] = ' ';
                }
            }

            this.settingFile.SfName = new string(name);

            this.settingFile.SCrc = this.parameterFile.PCrc;
            this.settingFile.Flow = this.parameterFile.Flow;
            this.settingFile.TypeR = this.parameterFile.TypeR;     // NECEL Flow E Only
            this.settingFile.TypeSi = this.parameterFile.TypeSi;    // NECEL Flow E Only
            this.settingFile.TypeB = this.parameterFile.TypeB;     // NECEL Flow E Only
            this.settingFile.TypeE = this.parameterFile.TypeE;     // NECEL Flow E Only
            this.settingFile.TypeSe = this.parameterFile.TypeSe;             // NECEL Flow E Only
            this.settingFile.TypeRd = this.parameterFile.TypeRd;

            // Looks up the chosen communication mode by name and copies its FLMD, CMOD, index and
            // CFLG. If no name matches, these keep the zeros set above, and the later CMOD tests
            // read mode 0.
            byte i1 = 0;
            for (i1 = 0; i1 < parameterFile.CommunicationModeSetting.Length; i1++)
            {
                if (this.communicationType.TrimEnd('\0') == this.parameterFile.CommunicationModeSetting[i1].CSTRING.TrimEnd('\0'))
                {
                    this.settingFile.FLMDp = this.parameterFile.CommunicationModeSetting[i1].FLMD;
                    this.settingFile.CMOD = (CmodType)this.parameterFile.CommunicationModeSetting[i1].CMOD;
                    this.settingFile.CMMNO = i1;
                    this.settingFile.CFLG = this.parameterFile.CommunicationModeSetting[i1].CFLG;
                    break;
                }
            }


            // Packs the multiplier string back into one byte, with the integer part in the high
            // nibble: "2.5" gives 0x25. A string with no dot after its first character stores
            // 0x10, the same as "1.0". byte.Parse throws on non-numeric parts.
            if (this.supplyOscllator.MultipleRate.IndexOf(".") > 0)
            {
                string tmpUpper, tmpLower;
                string tmp = this.supplyOscllator.MultipleRate;
                tmpUpper = tmp.Substring(0, tmp.IndexOf("."));
                tmpLower = tmp.Substring(tmp.IndexOf(".") + 1);

                byte upper, lower;
                upper = byte.Parse(tmpUpper);
                lower = byte.Parse(tmpLower);

                this.settingFile.Multi = (byte)(upper << 4 | lower);
            }
            else
            {
                this.settingFile.Multi = 0x10;
            }

            this.settingFile.Vdd = this.volTageType;

            if (this.supplyOscllator.OnTarget == OnTargetType.OnTarget)
            {
                this.settingFile.ClkMod = ClockModeType.TARGET_CLOCK;
            }
            else
            {
                this.settingFile.ClkMod = ClockModeType.STICKWRITER_OUTPUT;
            }

            if (this.blankCheckBeforeErase == EnableStateMode.Enable)
            {
                settingFile.Co |= CommandOptionsType.BlankCheckBeforeErase;
            }

            if (this.readVerifyAfterProgram == EnableStateMode.Enable)
            {
                settingFile.Co |= CommandOptionsType.ReadVerifyAfterProgram;
            }

            if (this.securityFlagSetAfterProgram == EnableStateMode.Enable)
            {
                settingFile.Co |= CommandOptionsType.SecurityFlagSetAfterProgram;
            }

            if (this.checksumAfterProgram == EnableStateMode.Enable)
            {
                settingFile.Co |= CommandOptionsType.ChecksumAfterProgram;
            }

            if (this.optionByteSetAfterProgram == EnableStateMode.Enable)
            {
                settingFile.Co |= CommandOptionsType.ProtectBitSetAfterProgram;
            }

            if (this.ocdIdSetAfterProgram == EnableStateMode.Enable)
            {
                settingFile.Co |= CommandOptionsType.OcdIdSetAfterProgram;
            }

            // Security flags are saved active-low. Starting from 0xFF, each enabled option
            // subtracts its bit, so 0x08 plus 0x20 enabled gives 0xFF - 0x28 = 0xD7.
            byte securityFlag = 0xFF;
            byte tmpSF = 0x00;

            if (this.chipEraseDisabled == EnableStateMode.Enable) tmpSF += 0x08;
            if (this.blockEraseDisabled == EnableStateMode.Enable) tmpSF += 0x04;
            if (this.programDisabled == EnableStateMode.Enable) tmpSF += 0x10;
            if (this.readDisabled == EnableStateMode.Enable) tmpSF += 0x20;
            if (this.bootBlockClusterReprogrammingDisabled == EnableStateMode.Enable) tmpSF += 0x02;

            securityFlag -= tmpSF;

            this.settingFile.Sf = (SecurityFlagSettingNecelNewFlow)securityFlag;
            	
            UInt32 v;
            // An unparsable reset vector leaves Rs at the zeros set above. "012345" stores Rs[2] =
            // 0x01, Rs[1] = 0x23 and Rs[0] = 0x45.
            if (UInt32.TryParse(this.resetVector, System.Globalization.NumberStyles.AllowHexSpecifier, null, out v))
            {
                this.settingFile.Rs[2] = (byte)(v >> 16);
                this.settingFile.Rs[1] = (byte)(v >> 8);
                this.settingFile.Rs[0] = (byte)(v >> 0);
            }

            this.settingFile.Count = (byte)this.logRecord;
            this.settingFile.Sa = this.StandAloneModeType;

            // BootBlockCluster is the position of BootBlockEnd in the device's list. With no match
            // it keeps its previous value.
            ReadOnlyCollection<string> bootBlockEndCollection = GetBootBlockEndCollection(1);
            for (byte k = 0; k < bootBlockEndCollection.Count; k++)
            {
                if (this.BootBlockEnd == bootBlockEndCollection[k])
                {
                    this.settingFile.BootBlockCluster = k;
                    break;
                }
            }


            this.settingFile.BcType = ShowAddressType.Block;
            this.settingFile.VddMin = this.parameterFile.VddMin;

            // An on-target clock is stored as the decimal value shown; text that is not a UInt32
            // leaves Clkx1 as set earlier. An internal clock is converted from its display string
            // by the oscillator. If that rejects the string with ArgumentException, the string is
            // parsed as a plain number, which throws on non-digits.
            if (this.supplyOscllator.OnTarget == OnTargetType.OnTarget)
            {
                UInt32 v2;
                if (UInt32.TryParse(this.supplyOscllator.SupplyClock, out v2))
                {
                    this.settingFile.Clkx1 = v2;
                }
            }
            else
            {
                if (this.supplyOscllator.SupplyClock != "")
                {
                    try
                    {
                        this.settingFile.Clkx1 = (uint)this.supplyOscllator.ConvertTo(this.supplyOscllator.SupplyClock);
                    }
                    catch (ArgumentException)
                    {
                        this.settingFile.Clkx1 = uint.Parse(this.supplyOscllator.SupplyClock);
                    }
                }
            }

            // Only the active interface's rate comes from the speed string. The other rate gets
            // the parameter file's default, SckDef or BpsDef.
            if ((this.parameterFile.CommunicationModeSetting[this.settingFile.CMMNO].CMOD == 1) ||
               (this.parameterFile.CommunicationModeSetting[this.settingFile.CMMNO].CMOD == 2))
            {
                this.settingFile.Sck = (uint)this.sckInformation.ConvertTo(this.speed);
                this.settingFile.Bps = this.parameterFile.BpsDef;
            }
            else
            {
                this.settingFile.Sck = this.parameterFile.SckDef;
                this.settingFile.Bps = (uint)this.uartInformation.ConvertTo(this.speed);
            }

            Sg2Time UnitTime = new Sg2Time();

            // Both times go from milliseconds to microseconds and are also stored as encoded
            // Sg2Time words in RTimeT and RdTimeT. UInt32.Parse throws on text that
            // checkCustomResetTime or checkCustomWaitTime would reject as non-numeric.
            UInt32 val = System.UInt32.Parse(this.CustomResetTime);

            settingFile.RTime = val * RESET_TIME_MICROSEC_UNIT; // micro sec

            Sg2Time.GetSg2TimeValue(settingFile.RTime, UnitTime);
            settingFile.RTimeT = BitConverter.ToUInt32(Sg2Time.ToByteArray(UnitTime), 0);

            val = System.UInt32.Parse(this.CustomWaitTime);

            settingFile.RdTime = val * RESET_TIME_MICROSEC_UNIT; // micro sec

            Sg2Time.GetSg2TimeValue(settingFile.RdTime, UnitTime);
            settingFile.RdTimeT = BitConverter.ToUInt32(Sg2Time.ToByteArray(UnitTime), 0);


            if (this.FSBlock.Start != "")
            {
                ReadOnlyCollection<string> tmpFsStartCollection = this.FSBlock.GetStartBlockCollection(1);

                for (ushort a = 0; a < tmpFsStartCollection.Count; a++)
                {
                    if (tmpFsStartCollection[a] == this.FSBlock.Start)
                    {
                        this.settingFile.FsStart = a;
                        break;
                    }
                }
            }

            if (this.FSBlock.End != "")
            {
                ReadOnlyCollection<string> tmpFsEndCollection = this.FSBlock.GetEndBlockCollection(1);

                for (ushort b = 0; b < tmpFsEndCollection.Count; b++)
                {
                    if (tmpFsEndCollection[b] == this.FSBlock.End)
                    {
                        this.settingFile.FsEnd = b;
                        break;
                    }
                }
            }

            // The flash-shield window's start and end are saved as the block numbers before the
            // colon: "012:00C000" stores 12.
            this.settingFile.FsStart = ushort.Parse(this.FlashShieldWindow.StartAddressText.Substring(0, this.FlashShieldWindow.StartAddressText.IndexOf(":")));
            this.settingFile.FsEnd = ushort.Parse(this.FlashShieldWindow.EndAddressText.Substring(0, this.FlashShieldWindow.EndAddressText.IndexOf(":")));

            // GetSigNo falls back to 0 when TargetDevice matches no entry, so the first device's
            // signature data is used in that case.
            int sigNo = GetSigNo();
            settingFile.SIG = (parameterFile.SignatureSetting)[sigNo].SIG;
            settingFile.PMEMSIZE = (parameterFile.SignatureSetting)[sigNo].PMEMSIZE;

            // PSBLOCK is the position of the chosen start label in the start list; with no match
            // it equals the list's count.
            if (this.operationMode.Start != string.Empty)
            {
                ushort tmpIndex = 0;
                ReadOnlyCollection<string> tmpBlockCollection;

                tmpBlockCollection = this.OperationModeProperty.GetStartBlockCollection(1);

                for (tmpIndex = 0; tmpIndex < tmpBlockCollection.Count; tmpIndex++)
                {
                    if (tmpBlockCollection[tmpIndex] == this.OperationModeProperty.Start)
                    {
                        break;
                    }
                }

                this.settingFile.PSBLOCK = tmpIndex;
            }

            // The end address comes from ProgMemoryBlock at the device's PMEMBO plus the end
            // index. When End is empty, the whole range is saved using the last entry of the end
            // list.
            if (this.operationMode.End != string.Empty)
            {
                ushort tmpIndex = 0;
                ReadOnlyCollection<string> tmpBlockCollection;

                tmpBlockCollection = this.OperationModeProperty.GetEndBlockCollection(1);

                for (tmpIndex = 0; tmpIndex < tmpBlockCollection.Count; tmpIndex++)
                {
                    if (tmpBlockCollection[tmpIndex] == this.OperationModeProperty.End)
                    {
                        break;
                    }
                }

                this.settingFile.PEBLOCK = tmpIndex;
                this.settingFile.EBADD = parameterFile.ProgMemoryBlock[parameterFile.SignatureSetting[sigNo].PMEMBO + tmpIndex];
            }
            else
            {
                ReadOnlyCollection<string> tmpBlockCollection;
                tmpBlockCollection = this.OperationModeProperty.GetEndBlockCollection(1);

                this.settingFile.PEBLOCK = (ushort)(tmpBlockCollection.Count - 1);
                this.settingFile.EBADD = parameterFile.ProgMemoryBlock[(parameterFile.SignatureSetting[sigNo].PMEMBO + tmpBlockCollection.Count - 1)];
            }

            this.settingFile.SBADD = 0; // Operation Mode Range full address set.
            this.settingFile.MOD = this.operationMode.OperationArea;

            //-------------Settings from SignatureSetting Assignment
            this.settingFile.SigNo = (byte)sigNo;
            this.settingFile.BType = ShowAddressType.Block;
            this.settingFile.SaveNo = (byte)sigNo;
            this.settingFile.PBLOCK = (parameterFile.SignatureSetting)[sigNo].PBLOCK;
            this.settingFile.MEMBO = (parameterFile.SignatureSetting)[sigNo].PMEMBO;

            this.settingFile.DFWV1 = (parameterFile.SignatureSetting)[sigNo].DFWV1;
            this.settingFile.DFWV2 = (parameterFile.SignatureSetting)[sigNo].DFWV2;
            this.settingFile.DFWV3 = (parameterFile.SignatureSetting)[sigNo].DFWV3;
            this.settingFile.DFWV4 = (parameterFile.SignatureSetting)[sigNo].DFWV4;
            this.settingFile.DMEMSIZE = (parameterFile.SignatureSetting)[sigNo].DMEMSIZE;
            // For devices with data memory, DSADD is the last data block's entry minus DMEMSIZE:
            // DataMemoryBlock[DBLOCK - 1] = 0x2000 with DMEMSIZE 0x800 gives 0x1800. Without data
            // memory, all three values are zero.
            if (settingFile.DMEMSIZE != 0)
            {
                this.settingFile.DSBLOCK = 0;
                this.settingFile.DEBLOCK = (parameterFile.SignatureSetting)[sigNo].DBLOCK;
                this.settingFile.DSADD = parameterFile.DataMemoryBlock[(parameterFile.SignatureSetting)[sigNo].DBLOCK - 1] - (parameterFile.SignatureSetting)[sigNo].DMEMSIZE;
            }
            else
            {
                this.settingFile.DSBLOCK = 0;
                this.settingFile.DEBLOCK = 0;
                this.settingFile.DSADD = 0;
            }
            this.settingFile.DBLOCK = (parameterFile.SignatureSetting)[sigNo].DBLOCK;
            this.settingFile.DMEMBO = (parameterFile.SignatureSetting)[sigNo].DMEMBO;
            //-------------------------------

            uint[] pmBlock = parameterFile.ProgMemoryBlock;
            int pBlock = (parameterFile.SignatureSetting)[sigNo].PBLOCK;
            int pMemBo = (parameterFile.SignatureSetting)[sigNo].PMEMBO;
            
            // ProgMemBlock is cleared across its first 1024 slots and then receives the device's
            // PBLOCK addresses, starting at ProgMemoryBlock[PMEMBO], so slot 0 holds the device's
            // first block. Entries left from a device with more blocks are zeroed this way.
            for (int i2 = 0; i2 < 1024; i2++)
            {
                settingFile.ProgMemBlock[i2] = 0;
            }

            int stop = pBlock;

            for (int k1=0; k1 < stop; k1++)
            {
                settingFile.ProgMemBlock[k1] = pmBlock[k1 + pMemBo];
            }

            // PRMB is used 1-based: PRMB 3 copies row 2 of the parameter file's PrmBlock table, as
            // many columns as the setting file reports.
            int prm = parameterFile.SignatureSetting[sigNo].PRMB - 1;
            int prmCount = settingFile.GetParameterTablePrmCnt();
            for (int m = 0;m < prmCount; m++)
            {
                settingFile.PrmBlock[m] = parameterFile.PrmBlock[prm,m];
            }

            int kCount = settingFile.GetKTablePrmCnt();
            for (int k = 0; k < kCount; k++)
            {
                settingFile.KTable[k] = parameterFile.KValueNormal[k];
            }

            settingFile.HexFileProgSlotType = hexFileSlotType;

            // The option-byte strings were normalized by their setters or by initializeOptionByte,
            // so each one parses as hex. The visibility flags copied next come from the parameter
            // file, not from the loaded setting file.
            settingFile.OptionByteData[0] = Convert.ToUInt32(optionByte0, 16);
            settingFile.OptionByteData[1] = Convert.ToUInt32(optionByte1, 16);
            settingFile.OptionByteData[2] = Convert.ToUInt32(optionByte2, 16);
            settingFile.OptionByteData[3] = Convert.ToUInt32(optionByte3, 16);
            settingFile.OptionByteData[4] = Convert.ToUInt32(optionByte4, 16);
            settingFile.OptionByteData[5] = Convert.ToUInt32(optionByte5, 16);
            settingFile.OptionByteData[6] = Convert.ToUInt32(optionByte6, 16);
            settingFile.OptionByteData[7] = Convert.ToUInt32(optionByte7, 16);
            settingFile.OptionByteData[8] = Convert.ToUInt32(optionByte8, 16);

            Array.Copy(parameterFile.OptionByteSet, settingFile.OptionByteFlg, OPTION_BYTE_NUM);

            uint[] mBlock = parameterFile.DataMemoryBlock;
   
	         pBlock = (parameterFile.SignatureSetting)[sigNo].DBLOCK;
	         pMemBo = (parameterFile.SignatureSetting)[sigNo].DMEMBO;

            for (int i3 = 0; i3 < 1024; i3++)
            {
                settingFile.DataMemBlock[i3] = 0;
            }

            // Data blocks are copied from index DMEMBO up to, but not including, DBLOCK: DBLOCK 8
            // and DMEMBO 4 copy entries 4 to 7 into slots 0 to 3.
            stop = pBlock - pMemBo;

            for (int k2=0; k2 < stop; k2++)
            {
                settingFile.DataMemBlock[k2] = mBlock[k2 + pMemBo];
            }

            // Each OCD ID entry is a hex string turned into one byte, so "A5" becomes 0xA5.
            for (int i = 0; i < ocdId.IDNum;i++)
            {
                settingFile.OcdID[i] = Convert.ToByte(ocdId.DataCheckID[i], 16);
            }

            // settingFile does the serialization itself once every field is set.
            return settingFile.ToByteArray();
        }

        public override FlowType GetFlowType()
        {
            return settingFile.Flow;
        }

        #endregion

        #region referenceSettingFile
        /// <summary>
        /// Rebuilds the properties from parameterFile and settingFile in a fixed order: device,
        /// voltage, communication and speed, supply oscillator, slot and operation mode, OCD ID,
        /// option bytes, command options, security flags, flash-shield objects, boot block end,
        /// stand-alone mode, log and times. Later steps read state set by earlier ones; for
        /// example, GetBootBlockEndCollection needs TargetDevice. Any exception ends the sequence
        /// and is discarded, so fields after the failing step keep their previous values or stay
        /// null.
        /// </summary>
        private void referenceSettingFile()
        {
            try
            {
                this.initializeDeviceCategoryFromSettingFile();
                this.initializeSupplyVoltage();

                // The helpers must exist before the communication step writes their limits.
                this.sckInformation = new SerialClockSpeedInformation();
                this.uartInformation = new UniversalAsynchronousReceiverTransmitterInformation();

                this.initializeCommunicationIntaerfaceToDeviceFromSettingFile();

                // supply oscillator
                string supplyClock = null;
                OnTargetType onTarget = OnTargetType.Internal;

                // The oscillator property is visible unless the mode's CFLG carries the NotEntry
                // bit. A stored target clock is taken as a decimal string only for ClkMod
                // TARGET_CLOCK.
                this.SetBrowsableProperty("SupplyOscllatorProperty", true);
                if ((this.parameterFile.CommunicationModeSetting[this.settingFile.CMMNO].CFLG &
                    CustomFlagType.NotEntry) == CustomFlagType.NotEntry)
                {
                    this.SetBrowsableProperty("SupplyOscllatorProperty", false);
                }
                else
                {
                    if (this.settingFile.ClkMod == ((byte)ClockModeType.TARGET_CLOCK))
                    {
                        supplyClock = this.settingFile.Clkx1.ToString();
                    }
                }

                // The source is Internal when CFLG equals NotEntry or when ClkMod is not
                // TARGET_CLOCK; only ClkMod TARGET_CLOCK otherwise selects OnTarget.
                if (this.parameterFile.CommunicationModeSetting[this.settingFile.CMMNO].CFLG == CustomFlagType.NotEntry)
                {
                    onTarget = OnTargetType.Internal;
                }
                else if (this.settingFile.ClkMod == ((byte)ClockModeType.TARGET_CLOCK))
                {
                    onTarget = OnTargetType.OnTarget;
                }
                else
                {
                    onTarget = OnTargetType.Internal;
                }

                CheckMulti(this.parameterFile.Multi, 8);
                string multiRateValue = null;

                // A zero multiplier byte leaves the string null, which becomes "1.0"; 0x25 gives
                // "2.5".
                GetMultiParameter(this.settingFile.Multi, ref multiRateValue);

                if (multiRateValue == null)
                {
                    multiRateValue = "1.0";
                }

                if (supplyClock == null )
                {
                    supplyClock = this.settingFile.Clkx1.ToString();
                }

                // The oscillator gets the clock string, multiplier and source, then its change
                // handler, then its clock range with both limits rounded down by GetClkValue. With
                // an internal source, its display string is then refreshed from the setting file.
                this.supplyOscllator = new SupplyOscllator(supplyClock, multiRateValue, onTarget, FlowType.FlowE);
                this.supplyOscllator.OnTagetChanged += new EventHandler(supplyOscllator_OnTagetChanged);
                this.supplyOscllator.InitializeSupplyOscillatorClock(GetClkValue(parameterFile.Clkx1Min), GetClkValue(parameterFile.Clkx1Max));

                if (onTarget == OnTargetType.Internal)
                {
                    this.initilaizeSupplyClock();
                }


                this.hexFileSlotType = settingFile.HexFileProgSlotType;

                // OperationMode is created after the device is set, so changeTarget did not act on
                // it during this load.
                this.operationMode = new OperationMode(this.parameterFile, this.settingFile);

                this.initializeOcdIDCode();
                this.initializeOptionByte();
                this.initializeCommandOptions();
                this.initializeSecurityFlagSettings();

                this.fsBlock = new FSBlock(this.parameterFile, this.settingFile);
                this.fsBlock.DisplayAddressChanged += new EventHandler<DisplayFormatChangedEventArgs>(fsBlock_DisplayAddressChanged);
                // FSBlock stays hidden in this flow. The saved flash-shield range is read from
                // FlashShieldWindow instead.
                this.SetBrowsableProperty("FSBlock", false);	// VK,NE only

                this.initializeBootBlockEnd();
                this.flashShieldWindowBlock = new FlashShieldWindow(this.parameterFile, this.settingFile);

                // Count holds the log-record setting as the enum's numeric value, and ToByteArray
                // casts it back the same way.
                this.StandAloneModeType = this.settingFile.Sa;
                this.LogRecord = (EnableStateMode)this.settingFile.Count;

                this.SetBrowsableProperty("CustomWaitTime", true);

                int ms;

                // Stored microseconds become millisecond strings, dropping any remainder: RTime
                // 250500 shows as "250".
                ms = (int)(this.settingFile.RTime / (int)RESET_TIME_MICROSEC_UNIT);
                this.CustomResetTime = ms.ToString();

                ms = (int)(this.settingFile.RdTime / (int)RESET_TIME_MICROSEC_UNIT);
                this.CustomWaitTime = ms.ToString();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Rounds a clock down to a supported step: 1000000 to 1999999 gives 1000000, 2000000 to
        /// 3999999 gives 2000000, 4000000 to 5999999 gives 4000000, 6000000 to 7999999 gives
        /// 6000000, and anything above 8000000 gives 8000000. So 5000000 becomes 4000000. Values
        /// below 1000000, and exactly 8000000, are returned unchanged.
        /// </summary>
        private uint GetClkValue(uint clk)
        {
            uint retval;
            if (clk >= 1000000 && clk < 2000000)
            {
                retval = 1000000;
            }
            else if (clk >= 2000000 && clk < 4000000)
            {
                retval = 2000000;
            }
            else if (clk >= 4000000 && clk < 6000000)
            {
                retval = 4000000;
            }
            else if (clk >= 6000000 && clk < 8000000)
            {
                retval = 6000000;
            }
            else if ( clk > 8000000)
            {
                retval = 8000000;
            }
            else
            {
                retval = clk;
            }
            return retval;
        }

        #endregion

        #region EventHandlers
        /// <summary>
        /// Refreshes the clock display string whenever the oscillator reports a source change.
        /// </summary>
        private void supplyOscllator_OnTagetChanged(object sender, EventArgs e)
        {
            this.initilaizeSupplyClock();
        }

        /// <summary>
        /// Runs the three updates in order: speed list, clock source, then oscillator visibility,
        /// which reads the same mode lookup.
        /// </summary>
        private void PropertyHolderNecelFlowE_OnCommunicationTypeChanged(object sender, EventArgs e)
        {
            initializeSpeed();
            initializeOnTarget();
            changeSuppryOscilatorMode();
         }

        private void PropertyHolderNecelFlowE_OnTargetDeviceChanged(object sender, EventArgs e)
        {
            changeTarget();
        }

        /// <summary>
        /// Converts BootBlockEnd between address form and block-number form when the flash-shield
        /// display switches. For Block, it parses the value as hex and searches the device's
        /// ProgMemoryBlock entries from PMEMBO, storing the zero-based offset. With PMEMBO 0 and
        /// ProgMemoryBlock[2] equal to 0x1000, "001000" becomes "2"; with no match the offset
        /// equals PBLOCK. Otherwise it reads the value as decimal and stores that block's address
        /// as six hex digits, so "2" turns back into "001000". The device comes from
        /// settingFile.SaveNo.
        /// </summary>
        void fsBlock_DisplayAddressChanged(object sender, DisplayFormatChangedEventArgs e)
        {
            if (e.DisplayAddress == ShowAddressType.Block)
            {
                SignatureNewFlow sig = parameterFile.SignatureSetting[settingFile.SaveNo];
                ushort StartBlock = sig.PMEMBO;
                ushort EndBlock = (ushort)(sig.PMEMBO + sig.PBLOCK);
                int i;
                int j;
                for (i = StartBlock, j = 0; i < EndBlock; i++, j++)
                {
                    if (Convert.ToUInt32(bootBlockEnd,16) == parameterFile.ProgMemoryBlock[i])
                    {
                        break;
                    }
                }

                bootBlockEnd =j.ToString();
            }
            else
            {
                bootBlockEnd = string.Format("{0:X6}", parameterFile.ProgMemoryBlock[parameterFile.SignatureSetting[settingFile.SaveNo].PMEMBO + Convert.ToUInt32(bootBlockEnd, 10)]);
            }
            
        }

        #endregion

        private void setSettingFileDataFromSecuritySettingsCategory()
        {
            for (int i = 0; i < settingFile.OcdID.Length; i++)
            {
                settingFile.OcdID[i] = Convert.ToByte(ocdId.DataCheckID[i], 16);
            }
        }

        /// <summary>
        /// Accepts at most eight characters that the base-16 conversion reads. A "0x" prefix is
        /// allowed and counts toward the eight. Longer text returns false without a message. A
        /// parse failure, including null input whose Length throws, shows the option-byte error box
        /// and returns false.
        /// </summary>
        private bool checkOptionByteValue(string optByte)
        {
            try
            {
                if (optByte.Length > 8)
                {
                    return false;
                }

                Convert.ToUInt32(optByte, 16);
                return true;
            }
            catch (Exception)
            {
                MessageBox.Show(StickWriterMessageResources.MessageOptionByteError, StickWriterMessageResources.MessageBoxTitleError, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
        }

        /// <summary>
        /// Same name match as GetNowSigNo, but it returns 0 on a miss, so ToByteArray gets an index
        /// that exists whenever the table is not empty.
        /// </summary>
        private int GetSigNo()
        {
            for (byte i = 0; i < parameterFile.SignatureSetting.Length; i++)
            {
                if (parameterFile.SignatureSetting[i].DEVNAME.TrimEnd('\0') == targetDevice.TrimEnd('\0'))
                {
                    return i;
                }
            }

            return 0;
        }
    }
}
