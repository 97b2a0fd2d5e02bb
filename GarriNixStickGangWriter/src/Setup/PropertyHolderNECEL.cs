/*
 * Holds the editable settings for one device setup and moves them between a parameter file
 * (PRMFileNECEL), a setting file (SETFileNECEL) and a property grid. SetPropertyData stores both
 * files, and referenceSettingFile then fills the categories in a fixed order: device, voltage,
 * communication speed, supply oscillator, command options, operation mode, security flags, FS
 * block, boot block end, stand-alone mode and reset times. Later changes to TargetDevice or
 * CommunicationType raise private events whose handlers recompute the block ranges, speed and
 * clock settings that depend on them. Several initializers show or hide grid rows through
 * SetBrowsableProperty. ToByteArray works the other way: it clears the setting-file fields,
 * rewrites them from the current properties and from PRM data, and returns the serialized bytes.
 * One shared instance is reached through Instance.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using GarriNix.StickGangWriter.ComponentModel;
using System.ComponentModel.Design;
using GarriNix.StickGangWriter.HexFileManagement;
using System.Diagnostics;

namespace GarriNix.StickGangWriter.Setup
{
    class PropertyHolderNECEL : PropertyHolder
    {
        /// <summary>
        /// Kept as typed in the grid. ToByteArray copies it into a fixed-length buffer of
        /// PropertyHolder.SET_FILENAME_MAXLEN characters, with one '\0' terminator and space
        /// padding.
        /// </summary>
        string settingFileName;
        string parameterFileName;
        string targetDevice;
        VolTageType volTageType;
        WideVoltageMode wideVoltageMode;
        string communicationType;
        /// <summary>
        /// Display text of the selected communication speed, either an sckStringTable entry or a
        /// "&lt;n&gt; bps" string. It is public and also exposed through Speed. ToByteArray turns
        /// it back into a number with sckInformation or uartInformation, depending on the CMOD of
        /// the selected communication mode.
        /// </summary>
        public string speed;
        SupplyOscllator supplyOscllator;

        EnableStateMode blankCheckBeforeErase;
        EnableStateMode readVerifyAfterProgram;
        EnableStateMode securityFlagSetAfterProgram;
        EnableStateMode checksumAfterProgram;

        /// <summary>
        /// Copied from the setting file on load and written back unchanged by ToByteArray just
        /// before serialization.
        /// </summary>
        HexFileSaveSlotNoNECEL hexFileSlotType;
        /// <summary>
        /// Stays null until referenceSettingFile builds it, and changeTarget returns at once while
        /// it is null.
        /// </summary>
        OperationMode operationMode;

        EnableStateMode chipEraseDisabled;
        EnableStateMode blockEraseDisabled;
        EnableStateMode programDisabled;
        EnableStateMode readDisabled;
        EnableStateMode bootBlockClusterReprogrammingDisabled;
        string resetVector;
        string bootBlockEnd;
        FSBlock fsBlock;

        StandAloneModeType standAloneModeType;
        EnableStateMode logRecord;

        string customResetTime;
        string customWaitTime;

        /// <summary>
        /// Backing field of the lazily created singleton returned by Instance.
        /// </summary>
        static PropertyHolderNECEL instance;

        /// <summary>
        /// Both files are assigned together in SetPropertyData. Nearly every method indexes into
        /// them without a null check, so they must be set before any initializer or ToByteArray
        /// runs.
        /// </summary>
        public PRMFileNECEL parameterFile;
        public SETFileNECEL settingFile;
        
        /// <summary>
        /// Size of memory that set by custom setting of block end address
        /// </summary>
        ushort endIndex;

        /// <summary>
        /// Security flag value
        /// </summary>
        SecurityFlagSettingType sflg;

        /// <summary>
        /// Both objects are recreated on every referenceSettingFile call before the speed is
        /// initialized. They receive min/max/default/selected values from the files and supply the
        /// display strings that speed is matched against.
        /// </summary>
        SerialClockSpeedInformation sckInformation;
        UniversalAsynchronousReceiverTransmitterInformation uartInformation;

        /// <summary>
        /// 2500000 is not an entry of sckTable. GetSckItemCollection and GetSckMax therefore treat
        /// a PRM limit of SCK_2500000_HZ as SCK_2000000_HZ so that the limit can be found in the
        /// table.
        /// </summary>
        static readonly int SCK_2500000_HZ = 2500000;
        static readonly int SCK_2000000_HZ = 2000000;

        /// <summary>
        /// sckTable is ordered from fastest to slowest, and index i matches sckStringTable[i].
        /// SCK_TABLE_COUNT bounds the searches in GetSckMax to these ten entries.
        /// </summary>
        static readonly int SCK_TABLE_COUNT = 10;
        static readonly int[] sckTable = 
            {
                8000000, 4000000,
                2000000, 1000000,
                500000, 250000,
                125000, 80000,
                40000, 4000
            };

        public static readonly string[] sckStringTable = 
            {
                "8 MHz", "4 MHz", 
                "2 MHz", "1 MHz", 
                "500 KHz", "250 KHz", 
                "125 KHz", "80 KHz", 
                "40 KHz", "4 KHz" 
            };
        /// <summary>
        /// BAUDRATE_TABLE_COUNT equals the seven entries of baudrateTable, which is also ordered
        /// from fastest to slowest. GetBpsMax stops its searches at this count.
        /// </summary>
        static readonly int BAUDRATE_TABLE_COUNT = 7;
        public static readonly int[] baudrateTable = 
            {
                153600, 115200, 
                76800, 38400,
                31250, 19200,
                9600
            };

        /// <summary>
        /// The setting file stores RTime and RdTime in units 1000 times finer than the grid text.
        /// On load an RTime of 5000 becomes "5", and on save "5" becomes 5000 again.
        /// </summary>
        static readonly ushort RESET_TIME_MICROSEC_UNIT = 1000;
        /// <summary>
        /// Used with string.Format. A baud value of 9600 gives "9600 bps", which has the same shape
        /// as the strings CommunicationInterface builds.
        /// </summary>
        public static readonly string BaudRateUnitString = "{0:D1} bps";

        /// <summary>
        /// UART speed used when the flow is FlowB. A supply clock of exactly 8000000 selects
        /// TYPEB_8MHZ_BAUD and any other clock selects TYPEB_6MHZ_BAUD. Both new FlowB setting
        /// files and supplyOscllator_OnSupplyClockChanged use this rule.
        /// </summary>
        private static readonly uint TYPEB_8MHZ_BAUD = 115200;
        private static readonly uint TYPEB_6MHZ_BAUD = 86400;

        #region PropertyChanged over write
        /// <summary>
        /// These two events are private, and their only handler is attached by the matching
        /// property setter the first time the value changes. That setter raises the event at once,
        /// so the dependent recomputation runs inside the setter.
        /// </summary>
        event EventHandler OnCommunicationTypeChanged;
        event EventHandler OnTargetDeviceChanged;
        /// <summary>
        /// These public events fire only when the value really changes and someone has subscribed.
        /// isOnChipEraseDisabledChanged and isOnBootBlockClusterReprogrammingDisabledChanged report
        /// whether a subscriber exists.
        /// </summary>
        public event EventHandler OnChipEraseDisabledChanged;
        public event EventHandler OnBootBlockClusterReprogrammingDisabledChanged;
        #endregion

        #region Properties - [TargetDevice] Category
        [PropertyOrder(1)]
        [CategoryOrder(1)]
        [Category("TargetDevice")]
        public string SettingFileName
        {
            get { return settingFileName; }
            set { settingFileName = value; }
        }

        /// <summary>
        /// Read-only in the grid, but SetPropertyData fills it from the setting file and
        /// ToByteArray copies it back into PfName.
        /// </summary>
        [PropertyOrder(2)]
        [CategoryOrder(1)]
        [Category("TargetDevice")]
        [ReadOnly(true)]
        public string ParameterFileName
        {
            get { return parameterFileName; }
            set { parameterFileName = value; }
        }

        [PropertyOrder(3)]
        [CategoryOrder(1)]
        [Category("TargetDevice")]
        [TypeConverter(typeof(TargetDeviceConverter))]
        public string TargetDevice
        {
            get { return targetDevice; }
            set
            {
                // Setting an equal string does nothing. A new value subscribes
                // PropertyHolderNECEL_OnTargetDeviceChanged once and raises it, so changeTarget
                // runs before this setter returns.
                if (targetDevice != value)
                {
                    targetDevice = value;
                    if (OnTargetDeviceChanged == null)
                    {
                        OnTargetDeviceChanged += new EventHandler(PropertyHolderNECEL_OnTargetDeviceChanged);
                    }
                    OnTargetDeviceChanged(this, new EventArgs());
                }
            }
        }

        [Browsable(false)]
        public VolTageType VolTageType
        {
            get { return volTageType; }
            set { volTageType = value; }
        }

        [Browsable(false)]
        public WideVoltageMode WideVoltageMode
        {
            get { return wideVoltageMode; }
            set { wideVoltageMode = value; }
        }
        #endregion

        #region Properties - [CommunicationType] Category
        [PropertyOrder(1)]
        [CategoryOrder(3)]
        [Category("CommunicationType")]
        [TypeConverter(typeof(CommunicationTypeConverter))]
        public string CommunicationType
        {
            get { return communicationType; }
            set
            {
                // Checked twice: first with the raw strings, then with trailing '\0' removed. A
                // value that differs only by NUL padding is therefore not treated as a change and
                // does not fire the event.
                if (communicationType != value)
                {
                    if (communicationType.TrimEnd('\0') != value.TrimEnd('\0'))
                    {
                        // The stored value is kept without trailing NULs. The lookups in
                        // initializeSpeed and ToByteArray trim both sides anyway, so padded and
                        // unpadded parameter-file strings both match.
                        communicationType = value.TrimEnd('\0');
                        if (OnCommunicationTypeChanged == null)
                        {
                            OnCommunicationTypeChanged += new EventHandler(PropertyHolderNECEL_OnCommunicationTypeChanged);
                        }
                        // The handler runs initializeSpeed, initializeOnTarget and
                        // changeSuppryOscilatorMode in that order, all based on the new
                        // communicationType.
                        OnCommunicationTypeChanged(this, new EventArgs());

                        // Called after the handler chain, so the speed, clock and visibility
                        // values it recomputed are already in place.
                        this.raiseForcePropertyValueChanged();
                    }
                }
            }
        }
        
        [PropertyOrder(2)]
        [CategoryOrder(3)]
        [Category("CommunicationType")]
        [TypeConverter(typeof(SpeedTypeConverter))]
        public string Speed
        {
            get { return speed; }
            // Plain assignment with no check against GetSckItemCollection or
            // GetUartItemCollection. ToByteArray relies on the converters accepting whatever text
            // is stored here.
            set { speed = value; }
        }
        
        [Browsable(false)]
        [TypeConverter(typeof(SupplyOscllatorTypeConverter))]
        public SupplyOscllator SupplyOscllatorProperty
        {
            get { return supplyOscllator; }
            set { supplyOscllator = value; }
        }
        #endregion

        #region Properties - [OperationMode] Category
        [PropertyOrder(1)]
        [CategoryOrder(5)]
        [Category("OperationMode")]
        [TypeConverter(typeof(HexFileSaveSlotNoConverter))]
        public HexFileSaveSlotNoNECEL HexFileSlotType
        {
            get { return hexFileSlotType; }
            set { hexFileSlotType = value; }
        }

        [PropertyOrder(2)]
        [CategoryOrder(5)]
        [Category("OperationMode")]
        [TypeConverter(typeof(OperationModeTypeConverter))]
        public OperationMode OperationModeProperty
        {
            get { return operationMode; }
            set { operationMode = value; }
        }
        #endregion

        #region Properties - [CommandOptions] Category
        [PropertyOrder(1)]
        [CategoryOrder(6)]
        [Category("CommandOptions")]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]   // Default EraseBeforeBlankCheck EnableState Disable!
        public EnableStateMode BlankCheckBeforeErase
        {
            get { return blankCheckBeforeErase; }
            set { blankCheckBeforeErase = value; }
        }

        [PropertyOrder(2)]
        [CategoryOrder(6)]
        [Category("CommandOptions")]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]    // Default ReadVerity EnableState Disable!
        public EnableStateMode ReadVerifyAfterProgram
        {
            get { return readVerifyAfterProgram; }
            set { readVerifyAfterProgram = value; }
        }

        [PropertyOrder(3)]
        [CategoryOrder(6)]
        [Category("CommandOptions")]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]    // Default SecurityFlag EnableState Disable!
        public EnableStateMode SecurityFlagSetAfterProgram
        {
            get { return securityFlagSetAfterProgram; }
            set { securityFlagSetAfterProgram = value; }
        }

        [PropertyOrder(4)]
        [CategoryOrder(6)]
        [Category("CommandOptions")]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]    // Default Checksum EnableState Disable!
        public EnableStateMode ChecksumAfterProgram
        {
            get { return checksumAfterProgram; }
            set { checksumAfterProgram = value; }
        }
        #endregion

        #region Properties - [SecurityFlagSetting] Category
        [PropertyOrder(1)]
        [CategoryOrder(7)]
        [Category("SecurityFlagSetting")]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]      // Default Chip Erase Disabled EnableState Disable!
        public EnableStateMode ChipEraseDisabled
        {
            get { return chipEraseDisabled; }
            set
            {
                // Only a real change is stored and announced, and the event is raised only when a
                // subscriber exists. BootBlockClusterReprogrammingDisabled follows the same rule
                // with its own event.
                if (chipEraseDisabled != value)
                {
                    chipEraseDisabled = value;
                    if (OnChipEraseDisabledChanged != null)
                    {
                        OnChipEraseDisabledChanged(this, new EventArgs());
                    }
                }
            }
        }

        [PropertyOrder(2)]
        [CategoryOrder(7)]
        [Category("SecurityFlagSetting")]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]   // Default Block Erase EnableState Disable!
        public EnableStateMode BlockEraseDisabled
        {
            get { return blockEraseDisabled; }
            set { blockEraseDisabled = value; }
        }

        [PropertyOrder(3)]
        [CategoryOrder(7)]
        [Category("SecurityFlagSetting")]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]       // Default Program EnableState Disable!
        public EnableStateMode ProgramDisabled
        {
            get { return programDisabled; }
            set { programDisabled = value; }
        }

        [PropertyOrder(4)]
        [CategoryOrder(7)]
        [Category("SecurityFlagSetting")]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]      // Default Read Enabled State Disable!!
        public EnableStateMode ReadDisabled
        {
            get { return readDisabled; }
            set { readDisabled = value; }
        }

        [PropertyOrder(5)]
        [CategoryOrder(7)]
        [Category("SecurityFlagSetting")]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]                  // Default BootBlockClusterReprogrammingDisabled EnableState Disable!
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
                        OnBootBlockClusterReprogrammingDisabledChanged(this, new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Text of up to six hexadecimal digits. initializeResetVector builds it from three Rs
        /// bytes, and ToByteArray parses it back as hex. Text that does not parse as hex leaves Rs
        /// at zero.
        /// </summary>
        [PropertyOrder(6)]
        [CategoryOrder(7)]
        [Category("SecurityFlagSetting")]
        public string ResetVector
        {
            get { return resetVector; }
            set { resetVector = value; }
        }

        /// <summary>
        /// Normally one entry of GetBootBlockEndCollection, such as "002:" followed by a six-digit
        /// hex address. ToByteArray saves the index of the matching entry. OnDisplayAddResschange
        /// rewrites the backing field into a bare index or a bare hex address when the FS block
        /// display mode changes.
        /// </summary>
        [PropertyOrder(7)]
        [CategoryOrder(7)]
        [Category("SecurityFlagSetting")]
        [TypeConverter(typeof(BootBlockEndTypeConverter))]
        public string BootBlockEnd
        {
            get { return bootBlockEnd; }
            set { bootBlockEnd = value; }
        }

        [PropertyOrder(8)]
        [CategoryOrder(7)]
        [Category("SecurityFlagSetting")]
        [TypeConverter(typeof(FsBlockTypeConverter))]
        public FSBlock FSBlock
        {
            get { return fsBlock; }
            set { fsBlock = value; }
        }
        #endregion

        #region Properties - [StandardAloneMode] Category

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
        #endregion

        #region Properties - [Reset&WaitTime] Category

        /// <summary>
        /// Decimal text in the grid unit. referenceSettingFile divides RTime by
        /// RESET_TIME_MICROSEC_UNIT to fill it, ToByteArray multiplies it back, and
        /// checkCustomResetTime accepts values from 0 to 4000000.
        /// </summary>
        [Browsable(false)]// 20170213 support reset time
        public string CustomResetTime
        {
            get { return customResetTime; }
            set { customResetTime = value; }
        }

        [Browsable(false)]
        public string CustomWaitTime // 20170213 support reset time
        {
            get { return customWaitTime; }
            set { customWaitTime = value; }
        }
        #endregion

        [Browsable(false)]
        public static PropertyHolderNECEL Instance
        {
            get
            {
                // Created on first access. The constructor is private, so every caller shares this
                // one object and the file state last given to SetPropertyData.
                if (instance == null)
                {
                    instance = new PropertyHolderNECEL();
                }
                return instance;
            }
        }

        /// <summary>
        /// Leaves every field at its default. communicationType, targetDevice and the file
        /// references stay null until SetPropertyData runs.
        /// </summary>
        private PropertyHolderNECEL()
        {
        }

        /// <summary>
        /// Get PRM file class
        /// </summary>
        [Browsable(false)]
        public override PRMFile PRMFile
        {
            // Returns null until SetPropertyData has stored a parameter file. IsParameterFileNECEL
            // is based on the same field.
            get { return this.parameterFile; }
        }

        /// <summary>
        /// Get SET file class
        /// </summary>
        [Browsable(false)]
        public override SETFile SETFile
        {
            get { return this.settingFile; }
        }

        /// <summary>
        /// Hold PropertyData
        /// </summary>
        /// <param name="prmFile">PRM File class</param>
        /// <param name="setFile">SET File class</param>
        public override void SetPropertyData(PRMFile prmFile, SETFile setFile)
        {
            // Both explicit casts throw InvalidCastException when the base-class objects are of
            // another file type. A null argument passes the cast unchanged.
            this.parameterFile = (PRMFileNECEL)prmFile;
            this.settingFile = (SETFileNECEL)setFile;

            // All category values are rebuilt from the two files. referenceSettingFile catches
            // every exception and only writes a debug line, so a failure leaves the remaining
            // categories as they were.
            referenceSettingFile();
        }

        #region Initialize - [TargetDevice]
        private void initializeDeviceCategoryFromSettingFile()
        {
            try
            {
                // TargetDevice is assigned through its property, so changeTarget runs here. On the
                // first load operationMode is still null at this point, so changeTarget returns
                // without touching the block ranges.
                SettingFileName = settingFile.SfName;
                ParameterFileName = settingFile.PfName;
                TargetDevice = parameterFile.SignatureSetting[settingFile.SigNo].DEVNAME;
            }
            catch (Exception ex)
            {
                // Exceptions whose exact type is Exception or SystemException are rethrown as they
                // are, and any more specific type is wrapped in InvalidOperationException. The
                // same pattern appears in every initializer below.
                if (ex.GetType() == typeof(Exception) || ex.GetType() == typeof(SystemException))
                {
                    throw;
                }
                throw new InvalidOperationException("Initialization failed.", ex);
            }
        }
        #endregion

        #region Initialize - [SupplyVoltage]
        private void initializeSupplyVoltage()
        {
            // The row is made visible first and hidden again below. Its visibility therefore
            // depends only on the current files, not on a previous load.
            SetBrowsableProperty("WideVoltageMode", true);

            try
            {
                this.volTageType = this.settingFile.Vdd;
                this.WideVoltageMode = WideVoltageMode.Normal;

                // WideVoltageMode stays visible only for FlowC with TypeSi TYPE_2, and then takes
                // its value from the WideVoltageMode bit of Co. Every other combination hides the
                // row and keeps the Normal value set above.
                if (this.settingFile.Flow == FlowType.FlowC)
                {
                    if (this.settingFile.TypeSi == SiType.TYPE_2)
                    {
                        if ((this.settingFile.Co & CommandOptionsType.WideVoltageMode) == CommandOptionsType.WideVoltageMode)
                        {
                            this.WideVoltageMode = WideVoltageMode.WideVoltage;
                        }
                        else
                        {
                            this.WideVoltageMode = WideVoltageMode.Normal;
                        }
                    }
                    else
                    {
                        SetBrowsableProperty("WideVoltageMode", false);
                    }
                }
                else
                {
                    SetBrowsableProperty("WideVoltageMode", false);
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
        #endregion

        #region Initialize - [SerialClockSpeedInformation]
        private void initializeSpeed()
        {
            #region Fin out "speed setting select index" in parameter file
            // Finds the communication mode whose CSTRING equals the current CommunicationType once
            // trailing NULs are removed. If none matches, index 0 is used.
            int settingIndexInParameter = 0;
            for (int i = 0; i < this.parameterFile.CommunicationModeSetting.Length; ++i)
            {
                if (this.parameterFile.CommunicationModeSetting[i].CSTRING.TrimEnd('\0') == this.CommunicationType.TrimEnd('\0'))
                {
                    settingIndexInParameter = i;
                    break;
                }
            }
            #endregion

            #region Initialize SpeedType corresponding to communication mode. ( Change SckInfo/UartInfo )
            // In FlowA, a CMOD of 1 or 2 selects the serial-clock speed list. Every other flow and
            // CMOD falls through to the UART settings below.
            byte cmod = this.parameterFile.CommunicationModeSetting[settingIndexInParameter].CMOD;
            if (this.settingFile.Flow == FlowType.FlowA)
            {
                if ((cmod == 1) || (cmod == 2))
                {
                    try
                    {
                        sckInformation.MinSpped = this.parameterFile.SckMin;
                        sckInformation.MaxSpeed = this.parameterFile.SckMax;
                        sckInformation.DefaultSpeed = this.parameterFile.SckDef;
                        sckInformation.SelectedSpeed = this.settingFile.Sck;
                        // The selected speed is kept only when its display string appears in
                        // DisplayStringCollection. Otherwise, or when an ArgumentException is
                        // thrown, the last entry of the collection is used.
                        sckInformation.Initialize(this.parameterFile.SckMin, this.parameterFile.SckMax);
                        string maximumSpeedString = sckInformation.GetDisplayString(this.settingFile.Sck);
                        int i = 0;
                        for (i = 0; i < sckInformation.DisplayStringCollection.Count; ++i)
                        {
                            if (maximumSpeedString == sckInformation.DisplayStringCollection[i])
                            {
                                break;
                            }
                        }

                        if (i == sckInformation.DisplayStringCollection.Count)
                        {
                            this.speed = sckInformation.DisplayStringCollection[sckInformation.DisplayStringCollection.Count - 1];
                        }
                        else
                        {
                            this.speed = maximumSpeedString;
                        }
                    }
                    catch (ArgumentException)
                    {
                        this.speed = sckInformation.DisplayStringCollection[sckInformation.DisplayStringCollection.Count - 1];
                    }
                    // Returning here skips the UART block, so uartInformation keeps the values
                    // from its previous initialization.
                    return;
                }
            }

            // Loaded for every non-SCK case, although only FlowA rebuilds the display list with
            // Initialize before matching against it.
            this.uartInformation.MinSpped = this.parameterFile.BpsMin;
            this.uartInformation.MaxSpeed = this.parameterFile.BpsMax;
            this.uartInformation.DefaultSpeed = this.parameterFile.BpsDef;
            this.uartInformation.SelectedSpeed = this.settingFile.Bps;
            if (settingFile.Flow == FlowType.FlowA)
            {
                try
                {
                    int i = 0;
                    this.uartInformation.Initialize(settingFile.Flow);
                    string maximumUartString = this.uartInformation.GetDisplayString(this.settingFile.Bps);
                    for (i = 0; i < this.uartInformation.DisplayStringCollection.Count; ++i)
                    {
                        if (maximumUartString == this.uartInformation.DisplayStringCollection[i])
                        {
                            break;
                        }
                    }

                    if (i == this.uartInformation.DisplayStringCollection.Count)
                    {
                        this.speed = this.uartInformation.DisplayStringCollection[uartInformation.DisplayStringCollection.Count - 1];
                    }
                    else
                    {
                        this.speed = maximumUartString;
                    }
                }
                catch (ArgumentException)
                {
                    this.speed = this.uartInformation.DisplayStringCollection[uartInformation.DisplayStringCollection.Count - 1];
                }
            }
            else if (settingFile.Flow == FlowType.FlowB)
            {
                // FlowB shows the stored Bps value directly. FlowC and FlowD ignore the stored
                // value and show the fixed values 300000 and 250000.
                this.speed = this.uartInformation.GetDisplayString(this.settingFile.Bps);
            }
            else if (settingFile.Flow == FlowType.FlowC)
            {
                this.speed = this.uartInformation.GetDisplayString(300000);
            }
            else if (settingFile.Flow == FlowType.FlowD)
            {
                this.speed = this.uartInformation.GetDisplayString(250000);
            }
            #endregion
        }
        #endregion

        #region Initialize On Target
        private void initializeOnTarget()
        {
            #region Fin out "speed setting select index" in parameter file
            // Same lookup as in initializeSpeed: the index of the communication mode matching
            // CommunicationType, or 0 when none matches.
            int settingIndexInParameter = 0;
            for (int i = 0; i < this.parameterFile.CommunicationModeSetting.Length; ++i)
            {
                if (this.parameterFile.CommunicationModeSetting[i].CSTRING.TrimEnd('\0') == this.CommunicationType.TrimEnd('\0'))
                {
                    settingIndexInParameter = i;
                    break;
                }
            }
            #endregion

            #region Reflecting setting data to onTargetType.
            // The old value is saved so the clock can be re-initialized directly when OnTarget
            // does not change.
            OnTargetType oldOnTargetType = this.supplyOscllator.OnTarget;

            // A mode flagged NotEntry in CFLG always uses the internal clock. Otherwise a ClkMod
            // byte of 0 selects the on-target clock and any other value selects Internal.
            if(((this.parameterFile.CommunicationModeSetting[settingIndexInParameter].CFLG & CustomFlagType.NotEntry) == CustomFlagType.NotEntry))
            {
                this.supplyOscllator.OnTarget = OnTargetType.Internal;
            }
            else
            {
                if ((byte)this.settingFile.ClkMod == 0)
                {
                    this.supplyOscllator.OnTarget = OnTargetType.OnTarget;
                }
                else
                {
                    this.supplyOscllator.OnTarget = OnTargetType.Internal;
                }
            }
            // The clock is refreshed here only when OnTarget kept its value. When it changed, this
            // call is skipped; the handler wired to OnTagetChanged also calls
            // initilaizeSupplyClock.
            if (oldOnTargetType == this.supplyOscllator.OnTarget)
            {
                this.initilaizeSupplyClock();
            }
            #endregion
        }
        #endregion

        #region Initialize SupplyClock
        /// <summary>
        /// Recomputes SupplyClock from the setting file. An on-target clock shows Clkx1 as a plain
        /// number. An internal clock in FlowA or FlowB is mapped by GetInternalClockSpeedString
        /// within Clkx1Max. Other flows show the plain number.
        /// </summary>
        private void initilaizeSupplyClock()
        {
            string clockString = this.supplyOscllator.SupplyClock;

            if (this.supplyOscllator.OnTarget == OnTargetType.OnTarget)
            {
                clockString = this.settingFile.Clkx1.ToString();
            }
            else
            {
                try
                {
                    if (((this.settingFile.Flow == FlowType.FlowA) || (this.settingFile.Flow == FlowType.FlowB)))
                    {
                        clockString = this.supplyOscllator.GetInternalClockSpeedString(this.settingFile.Clkx1, this.parameterFile.Clkx1Max);
                    }
                    else
                    {
                        clockString = this.settingFile.Clkx1.ToString();
                    }
                }
                catch (Exception)
                {
                    // Any exception from the mapping falls back to the last entry of the
                    // oscillator's display list.
                    clockString = this.supplyOscllator.DisplayStringCollection[this.supplyOscllator.DisplayStringCollection.Count - 1];
                }
            }
            this.supplyOscllator.SupplyClock = clockString;
        }
        #endregion

        #region Initialize SupplyOscillatorMode
        private void changeSuppryOscilatorMode()
        {
            #region Fin out "speed setting select index" in parameter file
            int settingIndexInParameter = 0;
            for (int i = 0; i < this.parameterFile.CommunicationModeSetting.Length; ++i)
            {
                if (this.parameterFile.CommunicationModeSetting[i].CSTRING.TrimEnd('\0') == this.CommunicationType.TrimEnd('\0'))
                {
                    settingIndexInParameter = i;
                    break;
                }
            }
            #endregion

            #region Reflecting setting data to onTargetType.
            // Only the visibility of the oscillator row changes here. A NotEntry mode hides it,
            // and any other mode shows it.
            if(((this.parameterFile.CommunicationModeSetting[settingIndexInParameter].CFLG & CustomFlagType.NotEntry) == CustomFlagType.NotEntry))
            {
                SetBrowsableProperty("SupplyOscllatorProperty", false);
            }
            else
            {
                SetBrowsableProperty("SupplyOscllatorProperty",true);
            }
            #endregion
        }
        #endregion

        /// <summary>
        /// Change all properties for the selected target device
        /// </summary>
        private void changeTarget()
        {
            // Returns at once while operationMode is null, which is the case during the first load
            // before referenceSettingFile creates it.
            if (this.operationMode == null)
            {
                return;
            }
            int i = 0;
            ushort memboValue;
            ReadOnlyCollection<string> bootBlockEndCollection;
            int a;

            // i ends as the index of the signature whose DEVNAME equals TargetDevice once trailing
            // NULs are removed. A device name not present in the parameter file leaves i equal to
            // the array length.
            for (; i < this.parameterFile.SignatureSetting.Length; ++i)
            {
                if (this.parameterFile.SignatureSetting[i].DEVNAME.TrimEnd('\0') == this.TargetDevice.TrimEnd('\0'))
                {
                    break;
                }
            }
            
            // If i out of range, return;
            if (i == this.parameterFile.SignatureSetting.Length)
            {
                return;
            }

            if (this.operationMode != null)
            {
                // The selected device index is pushed into the operation-mode and FS-block helpers
                // so that their block lists follow the new device.
                this.operationMode.setSelectedTargetDeviceNo(i);
            }
            if (this.fsBlock != null)
            {
                this.fsBlock.setSelectedTargetDeviceNo(i);
            }
            
            #region set endIndex.
            // endIndex is the index of the last block relative to MEMBO, or 0 for a device with no
            // blocks. With BLOCK 64 and MEMBO 128, endIndex is 63 and the end label is "063:"
            // followed by MemoryBlock[191] in six hex digits.
            if (this.parameterFile.SignatureSetting[i].BLOCK != 0)
            {
                endIndex = (ushort)(this.parameterFile.SignatureSetting[i].BLOCK - 1);
            }
            else
            {
                endIndex = 0;
            }
            memboValue = this.parameterFile.SignatureSetting[i].MEMBO;
            #endregion

            if (this.operationMode.OperationArea == OperationAreaType.Block)
            {
                // In block mode, End becomes the last block of the device and Start the first
                // entry of the helper's start list. The parameter end block is passed on through
                // settmpSettingEblock.
                this.operationMode.End = this.endIndex.ToString("000") + ":" + this.parameterFile.MemoryBlock[this.endIndex + memboValue].ToString("X6");
                this.operationMode.Start = operationMode.GetStartBlockCollection(1)[0];
                operationMode.settmpSettingEblock(this.endIndex);    // Not File, Parameter Eblock set!
            }
            else
            {
                this.operationMode.End = string.Empty;
                this.operationMode.Start = string.Empty;
                // In the other operation areas, Start and End are cleared and only the parameter
                // end block is passed on. With BLOCK 0, the ushort cast gives 65535.
                operationMode.settmpSettingEblock((ushort)(this.parameterFile.SignatureSetting[i].BLOCK - 1));    // Not File, Parameter Eblock set!
            }
            
            #region reset FSBlock
            // The FS block end is reset to the device's last block with the same "NNN:XXXXXX"
            // format. Start is updated only when the helper offers at least one start entry.
            this.FSBlock.End = this.endIndex.ToString("000") + ":" + this.parameterFile.MemoryBlock[this.endIndex + memboValue].ToString("X6");
            if (this.FSBlock != null && this.FSBlock.GetStartBlockCollection(1).Count > 0 )
            {
                this.FSBlock.Start = this.FSBlock.GetStartBlockCollection(1)[0];
            }
            #endregion
            // A boot-block end that still exists in the new device's list is kept. Otherwise the
            // last entry of that list is chosen.
            bootBlockEndCollection = GetBootBlockEndCollection(1);    // Not File, Parameter Eblock set!
            for (a = 0; a < bootBlockEndCollection.Count; ++a)
            {                
                if (this.BootBlockEnd == bootBlockEndCollection[a])
                {
                    break;
                }
            }

            if (a >= bootBlockEndCollection.Count)
            {
                this.BootBlockEnd = bootBlockEndCollection[bootBlockEndCollection.Count - 1];
            }
        }

        #region Initialize - [CommunicationType]
        private void initializeCommunicationIntaerfaceToDeviceFromSettingFile()
        {
            try
            {
                if (settingFile.IsNewSettingFile == true)
                {
                    // Taken from the communication mode at index CMMNO and stored in the field
                    // directly, so the CommunicationType change event is not raised during
                    // loading.
                    this.communicationType = this.parameterFile.CommunicationModeSetting[this.settingFile.CMMNO].CSTRING;
                }
                else
                {
                    this.communicationType = this.parameterFile.CommunicationModeSetting[this.settingFile.CMMNO].CSTRING;
                }
                
                #region Set speed type

                // Selects the speed list the same way as initializeSpeed, but always from the
                // stored CMMNO rather than from a name lookup.
                int i = this.settingFile.CMMNO;
                byte cmod = this.parameterFile.CommunicationModeSetting[i].CMOD;
                if(this.settingFile.Flow == FlowType.FlowA)
                {
                    if ((cmod == 1) || (cmod == 2))
                    {
                        this.sckInformation.MinSpped = this.parameterFile.SckMin;
                        this.sckInformation.MaxSpeed = this.parameterFile.SckMax;
                        this.sckInformation.DefaultSpeed = this.parameterFile.SckDef;
                        this.sckInformation.SelectedSpeed = this.settingFile.Sck;
                        this.sckInformation.Initialize(this.parameterFile.SckMin, this.parameterFile.SckMax);

                        string sckString;
                        try
                        {
                            // A stored Sck that GetDisplayString rejects becomes an empty string.
                            // It then matches no entry, so the last entry of the list is used.
                            sckString = this.sckInformation.GetDisplayString(this.settingFile.Sck);
                        }
                        catch
                        {
                            sckString = string.Empty;
                        }
                        int j = 0;
                        for (; j < sckInformation.DisplayStringCollection.Count; ++j)
                        {
                            if (sckString == sckInformation.DisplayStringCollection[j])
                            {
                                break;
                            }
                        }
                        if (j == sckInformation.DisplayStringCollection.Count)
                        {
                            this.speed = sckInformation.DisplayStringCollection[sckInformation.DisplayStringCollection.Count - 1];
                        }
                        else
                        {
                            this.speed = sckString;
                        }
                        
                        return;
                    }
                }
                this.uartInformation.MinSpped = this.parameterFile.BpsMin;
                this.uartInformation.MaxSpeed = this.parameterFile.BpsMax;
                this.uartInformation.DefaultSpeed = this.parameterFile.BpsDef;
                this.uartInformation.SelectedSpeed = this.settingFile.Bps;

                // Only FlowA rebuilds the UART list and matches the stored Bps against it. The
                // other flows build the display string directly from a value chosen below.
                if (this.settingFile.Flow == FlowType.FlowA)
                {
                    try
                    {
                        int uartIndex = 0;
                        this.uartInformation.Initialize(this.settingFile.Flow);
                        string uartString = this.uartInformation.GetDisplayString(this.settingFile.Bps);
                        for (uartIndex = 0; uartIndex < this.uartInformation.DisplayStringCollection.Count; ++uartIndex)
                        {
                            if (uartString == this.uartInformation.DisplayStringCollection[uartIndex])
                            {
                                break;
                            }
                        }
                        if (uartIndex == this.uartInformation.DisplayStringCollection.Count)
                        {
                            this.speed = this.uartInformation.DisplayStringCollection[this.uartInformation.DisplayStringCollection.Count - 1];
                        }
                        else
                        {
                            this.speed = uartString;
                        }
                        return;
                    }
                    catch (ArgumentException)
                    {
                        this.speed = this.uartInformation.DisplayStringCollection[this.uartInformation.DisplayStringCollection.Count - 1];
                        return;
                    }
                }
                else if (settingFile.Flow == FlowType.FlowB)
                {
                    // For a new FlowB setting file the speed follows the supply clock: 8000000
                    // gives TYPEB_8MHZ_BAUD and any other clock gives TYPEB_6MHZ_BAUD. An existing
                    // file keeps its stored Bps.
                    if (settingFile.IsNewSettingFile == true)
                    {
                        if (settingFile.Clkx1 == 8000000)
                        {
                            speed = this.uartInformation.GetDisplayString(TYPEB_8MHZ_BAUD);
                        }
                        else
                        {
                            speed = this.uartInformation.GetDisplayString(TYPEB_6MHZ_BAUD);
                        }
                    }
                    else
                    {
                        speed = this.uartInformation.GetDisplayString(this.settingFile.Bps);
                    }
                }
                else if(settingFile.Flow == FlowType.FlowC)
                {
                    // New FlowC and FlowD files start from the fixed values 300000 and 250000.
                    // Existing files keep their stored Bps.
                    if (this.settingFile.IsNewSettingFile == true)
                    {
                        speed = this.uartInformation.GetDisplayString(300000);
                    }
                    else
                    {
                        speed = this.uartInformation.GetDisplayString(this.settingFile.Bps);
                    }
                }
                else if (settingFile.Flow == FlowType.FlowD)
                {
                    if (this.settingFile.IsNewSettingFile == true)
                    {
                        speed = this.uartInformation.GetDisplayString(250000);
                    }
                    else
                    {
                        speed = this.uartInformation.GetDisplayString(this.settingFile.Bps);
                    }
                }
                #endregion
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
        #endregion

        #region Initialize - [BootBlockEnd]

		//At First, BootBlockCluster value not relation selectec Device!
        private void initializeBootBlockEnd()          
        {
            try
            {
                // Relies on TargetDevice having been set earlier in referenceSettingFile, because
                // GetBootBlockEndCollection looks the device up by that name.
                SetBrowsableProperty("BootBlockEnd", true);
                ReadOnlyCollection<string> bootBlockEndCollection = GetBootBlockEndCollection(1);
                // The default is the first block entry, or the string "0" when the device has no
                // blocks.
                if (bootBlockEndCollection.Count != 0)
                {
                    this.BootBlockEnd = bootBlockEndCollection[0];
                }
                else
                {
                    this.BootBlockEnd = "0";
                }

                if (settingFile.Flow == FlowType.FlowA)
                {
                    // In FlowA, only SeType TYPE_4, TYPE_14 and TYPE_12 keep the row visible, and
                    // they select the entry at index BootBlockCluster from the setting file. The
                    // other FlowA types hide the row.
                    if ((this.parameterFile.TypeSe == SeType.TYPE_4) ||
                            (this.parameterFile.TypeSe == SeType.TYPE_14) ||
                                (this.parameterFile.TypeSe == SeType.TYPE_12))
                    {
                        this.BootBlockEnd = bootBlockEndCollection[this.settingFile.BootBlockCluster];
                    }
                    else
                    {
                        SetBrowsableProperty("BootBlockEnd", false);
                    }
                }
                else
                {
                    // Every non-FlowA flow hides the row. FlowC also switches to the second list
                    // entry, so it needs at least two blocks.
                    SetBrowsableProperty("BootBlockEnd", false);
                    if (settingFile.Flow == FlowType.FlowC)
                    {
                        this.BootBlockEnd = bootBlockEndCollection[1];
                    }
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
        #endregion

        /// <summary>
        /// Hold Setting and Parameter file in PropertyHolder
        /// </summary>
        private void referenceSettingFile()
        {
            // Steps run in a fixed order. Device and voltage come first, then the SCK/UART helpers
            // are created before the speed code writes into them. The supply oscillator is built
            // before initializeCommandOptions. operationMode must exist before
            // initializeSecurityFlagSettings. TargetDevice must already be set when
            // initializeBootBlockEnd runs.
            try
            {
                #region setting data from filie

                initializeDeviceCategoryFromSettingFile();

                initializeSupplyVoltage();

                // Fresh helper objects on every load, so limits and display lists from a previous
                // parameter file cannot carry over into the speed matching.
                this.sckInformation = new SerialClockSpeedInformation();
                this.uartInformation = new UniversalAsynchronousReceiverTransmitterInformation();

                initializeCommunicationIntaerfaceToDeviceFromSettingFile();

                string supplyClock = null;
                OnTargetType onTarget = OnTargetType.OnTarget;
                // The starting OnTarget value comes only from ClkMod: 0 means on-target and
                // anything else means internal. In FlowA a NotEntry mode hides the row but does
                // not change this value.
                if ((byte)this.settingFile.ClkMod != 0)
                {
                    onTarget = OnTargetType.Internal;
                }
                SetBrowsableProperty("SupplyOscllatorProperty", true);
                if (this.settingFile.Flow == FlowType.FlowA)
                {
                    #region Reflecting "Supply clock" and "OnTargetType" in "This setting file"
                    
                    // FlowA hides the oscillator row for a NotEntry mode, and otherwise takes
                    // Clkx1 as the clock when the clock is on-target. FlowB keeps the row visible,
                    // and all other flows hide it.
                    if ((this.parameterFile.CommunicationModeSetting[this.settingFile.CMMNO].CFLG & CustomFlagType.NotEntry) == CustomFlagType.NotEntry)
                    {
                        SetBrowsableProperty("SupplyOscllatorProperty", false);
                    }
                    else 
                    {
                        if ((byte)this.settingFile.ClkMod == 0)
                        {
                            supplyClock = this.settingFile.Clkx1.ToString();
                        }
                    }
                    #endregion
                }
                else if (this.settingFile.Flow != FlowType.FlowB)
                {
                    SetBrowsableProperty("SupplyOscllatorProperty", false);
                }
                #region Initialize multiplication value label (Value (0.1 to 1.6))

                string multiValue = null;
                // Multi stores the multiplier as two nibbles. 0x16 becomes "1.6". A zero byte
                // leaves multiValue null, which is then replaced by "1.0".
                GetMultiParameter(this.settingFile.Multi, ref multiValue);
                if (multiValue == null)
                {
                    multiValue = "1.0";
                }
                #endregion

                // When FlowA did not pick a clock, the raw Clkx1 value from the setting file is
                // used.
                if (supplyClock == null)
                {
                    supplyClock = this.settingFile.Clkx1.ToString();
                }
                
                // Both handlers are attached right after construction. A later OnTarget change
                // re-runs initilaizeSupplyClock, and a clock change updates speed to one of the
                // two TYPEB baud rates.
                this.supplyOscllator = new SupplyOscllator(supplyClock, multiValue, onTarget,settingFile.Flow);
                this.supplyOscllator.OnTagetChanged += new EventHandler(supplyOscllator_OnTagetChanged);
                this.supplyOscllator.OnSupplyClockChanged += new EventHandler(supplyOscllator_OnSupplyClockChanged);

                // The clock range is rounded down to the 1, 2, 4, 6 or 8 MHz steps of GetClkValue.
                // The following call then picks the displayed clock within that range.
                this.supplyOscllator.InitializeSupplyOscillatorClock(GetClkValue(this.parameterFile.Clkx1Min), GetClkValue(this.parameterFile.Clkx1Max));
                this.initilaizeSupplyClock();

                initializeCommandOptions();

                this.hexFileSlotType = this.settingFile.HexFileSlotType;

                #region Set Operation Mode Class (Block - Area Setting)

                // The operation-mode helper reads both files itself. The security flags are
                // initialized right after it, and changeTarget can only work on the block range
                // once this object exists.
                operationMode = new OperationMode(this.parameterFile, this.settingFile);
                initializeSecurityFlagSettings();

                #endregion

                #region Set FS Block Class (Read On Setting)
                // The FS block helper is built for every flow, but its row is visible only in
                // FlowC. Its display-mode event converts BootBlockEnd between index and address
                // form.
                this.fsBlock = new FSBlock(this.parameterFile, this.settingFile);
                this.fsBlock.DisplayAddressChanged += OnDisplayAddResschange;

                if (this.settingFile.Flow != FlowType.FlowC)
                {
                    SetBrowsableProperty("FSBlock", false);
                }
                else
                {
                    SetBrowsableProperty("FSBlock", true);
                }

                #endregion

                initializeBootBlockEnd();

                this.StandAloneModeType = this.settingFile.Sa;
                // The Count byte of the setting file is cast directly to EnableStateMode, and
                // ToByteArray casts it back with a byte cast.
                this.LogRecord = (EnableStateMode)this.settingFile.Count;

                #region Reset & Wait Time Setting
                SetBrowsableProperty("CustomWaitTime", true);
                // Integer division drops the remainder. An RTime of 5500 shows as "5" and is saved
                // back as 5000.
                int v = (int)(this.settingFile.RTime / RESET_TIME_MICROSEC_UNIT);
                this.CustomResetTime = v.ToString();
                // Only FlowA shows and loads the wait time. Other flows hide the row and use "0",
                // so ToByteArray writes an RdTime of 0 for them.
                if (this.settingFile.Flow == FlowType.FlowA)
                {
                    v = (int)(this.settingFile.RdTime / RESET_TIME_MICROSEC_UNIT);
                    this.CustomWaitTime = v.ToString();
                }
                else
                {
                    SetBrowsableProperty("CustomWaitTime", false);
                    this.CustomWaitTime = "0";
                }
                #endregion
                #endregion
            }
            catch (Exception ex)
            {
                // Every exception from the steps above ends here. It is only written to the debug
                // output and not rethrown, so a partial load is left in place.
                Debug.WriteLine("Exception at PropertyHolder.ReferenceSettingFile " + ex.Message);
            }
        }

        #region Event Handler

        void supplyOscllator_OnTagetChanged(object sender, EventArgs e)
        {
            this.initilaizeSupplyClock();
        }

        /// <summary>
        /// Runs when CommunicationType changes. The speed list is recomputed first, then the
        /// on-target choice, and finally the visibility of the oscillator row.
        /// </summary>
        void PropertyHolderNECEL_OnCommunicationTypeChanged(object sender, EventArgs e)
        {
            initializeSpeed();
            initializeOnTarget();
            changeSuppryOscilatorMode();
        }

        void PropertyHolderNECEL_OnTargetDeviceChanged(object sender, EventArgs e)
        {
            changeTarget();
        }

        void supplyOscllator_OnSupplyClockChanged(object sender, EventArgs e)
        {
            // The clock string is converted through the oscillator's own ConvertTo. A clock of
            // exactly 8000000 selects TYPEB_8MHZ_BAUD and every other value selects
            // TYPEB_6MHZ_BAUD, whatever the flow.
            SupplyOscllator oscllator = (SupplyOscllator)sender;
            uint supplyClock = (uint)supplyOscllator.ConvertTo(supplyOscllator.SupplyClock);
            if ((supplyClock == 8000000))
            {
                this.speed = this.uartInformation.GetDisplayString(TYPEB_8MHZ_BAUD);
            }
            else
            {
                this.speed = this.uartInformation.GetDisplayString(TYPEB_6MHZ_BAUD);
            }
        }
        #endregion

        #region CommunicationInterface

        /// <summary>
        /// Sets Speed from the tables using the stored CMMNO. A CMOD of 1 or 2 uses the
        /// serial-clock range from GetSckMax and GetSckCur, and any other CMOD uses the baud range
        /// from GetBpsMax and GetBpsCur. The returned index is used directly as a table index.
        /// </summary>
        public void CommunicationInterface(int cur)
        {
            int settingIndex = 0;
            int targetStart;
            int targetEnd;

            if (this.parameterFile.CommunicationModeSetting[this.settingFile.CMMNO].CMOD == 1 || this.parameterFile.CommunicationModeSetting[this.settingFile.CMMNO].CMOD == 2)
            {
                GetSckMax(out targetStart, out targetEnd);

                settingIndex = GetSckCur(targetStart, targetEnd, (int)this.settingFile.Sck);
                this.Speed = sckStringTable[settingIndex];
            }
            else
            {
                GetBpsMax(out targetStart, out targetEnd);

                settingIndex = GetBpsCur(targetStart, targetEnd, (int)this.settingFile.Bps);
                this.Speed = string.Format("{0:D1} bps", baudrateTable[settingIndex]);
            }
        }
        #endregion

        #region GetMultiParameter, CheckMulti
        /// <summary>
        /// Splits a byte into two nibbles around a dot: 0x16 gives "1.6" and 0x10 gives "1.0". For
        /// 0 it returns false and leaves multiString unchanged. A nibble above 9 prints as two
        /// digits, so 0x1C gives "1.12".
        /// </summary>
        public static bool GetMultiParameter(byte multiParameter, ref string multiString)
        {
            if ((multiParameter & 0xFF) != 0)
            {
                int a = (multiParameter & 0xF0) >> 4;
                int b = (multiParameter & 0x0F);
                multiString = string.Format("{0:D1}.{1:D1}", a, b);
                return true;
            }
            return false;
        }
        #endregion

        #region CheckMulti
        /// <summary>
        /// Returns true as soon as one of the first multiParameterCount bytes is non-zero. All
        /// zeros, or a count of 0, give false.
        /// </summary>
        public bool CheckMulti(byte[] multiParameter, int multiParameterCount)
        {
            int i = 0;

            for (; i < multiParameterCount; ++i)
            {
                if (multiParameter[i] != 0)
                {
                    break;
                }
            }
            if (i >= multiParameterCount)
            {
                return false;
            }

            return true;
        }
        #endregion

        #region GetSckItemCollection
        public override ReadOnlyCollection<string> GetSckItemCollection()
        {
            int min;
            int max;
            // A PRM limit of 2500000 is mapped to 2000000 first, because sckTable has no 2500000
            // entry.
            if (this.parameterFile.SckMin == SCK_2500000_HZ)
            {
                min = SCK_2000000_HZ;
            }
            else
            {
                min = (int)this.parameterFile.SckMin;
            }
            if (this.parameterFile.SckMax == SCK_2500000_HZ)
            {
                max = SCK_2000000_HZ;
            }
            else
            {
                max = (int)this.parameterFile.SckMax;
            }
            int targetStart = 0;
            int targetEnd = 0;
            // The table runs from fast to slow, so the maximum sets the start index and the
            // minimum the end index. A limit missing from the table leaves its index at 0.
            for (int i = 0; i < PropertyHolderNECEL.sckTable.Length; i++)
            {
                if (max == PropertyHolderNECEL.sckTable[i])
                {
                    targetStart = i;
                }
                else if (min == PropertyHolderNECEL.sckTable[i])
                {
                    targetEnd = i;
                }
            }

            // Items run from targetStart to targetStart + end inclusive, bounded by the table
            // length. Max 4000000 (index 1) and min 250000 (index 5) give five items, "4 MHz" to
            // "250 KHz". When end is 0 or negative, two items are returned.
            int end = targetEnd - targetStart;
            if (end <= 0)
            {
                end = 1;
            }
            List<string> items = new List<string>();
            for (int i = targetStart; i <= targetStart + end && i < PropertyHolderNECEL.sckStringTable.Length; ++i)
            {
                items.Add(PropertyHolderNECEL.sckStringTable[i]);
            }
            return new ReadOnlyCollection<string>(items);
        }
        #endregion

        #region GetClkValue
        /// <summary>
        /// Rounds a clock down to 1, 2, 4 or 6 MHz within each band, and turns anything above
        /// 8000000 into 8000000. Exactly 8000000 and values below 1000000 pass unchanged. For
        /// example, 5000000 gives 4000000 and 9000000 gives 8000000.
        /// </summary>
        private uint GetClkValue(uint clk)
        {
            uint ret;

            if ((clk >= 1000000) && (clk < 2000000))
            {
                ret = 1000000;
            }
            else if ((clk >= 2000000) && (clk < 4000000))
            {
                ret = 2000000;
            }
            else if ((clk >= 4000000) && (clk < 6000000))
            {
                ret = 4000000;
            }
            else if ((clk >= 6000000) && (clk < 8000000))
            {
                ret = 6000000;
            }
            else if (clk > 8000000)
            {
                ret = 8000000;
            }
            else
            {
                ret = clk;
            }
            return ret;
        }
        #endregion

        #region GetSckMax
        /// <summary>
        /// end receives the table index of SckMin and start the index of SckMax, after the same
        /// 2500000 to 2000000 mapping. A value not found gives SCK_TABLE_COUNT. The return value is
        /// end - start, but at least 1. Max 4000000 and min 250000 give start 1, end 5 and a return
        /// of 4.
        /// </summary>
        public int GetSckMax(out int start, out int end)
        {
            int targetIndex_start;
            int targetIndex_end;
            int speedIndex_start;
            int speedIndex_end;
            if (this.parameterFile.SckMin == SCK_2500000_HZ)
            {
                speedIndex_end = SCK_2000000_HZ;
            }
            else
            {
                speedIndex_end = (int)this.parameterFile.SckMin;
            }
            if (this.parameterFile.SckMax == SCK_2500000_HZ)
            {
                speedIndex_start = SCK_2000000_HZ;
            }
            else
            {
                speedIndex_start = (int)this.parameterFile.SckMax;
            }

            targetIndex_start = 0;
            for (; targetIndex_start < SCK_TABLE_COUNT; ++targetIndex_start)
            {
                if (speedIndex_end == PropertyHolderNECEL.sckTable[targetIndex_start])
                {
                    break;
                }
            }
            targetIndex_end = targetIndex_start;
            end = targetIndex_end;

            targetIndex_start = 0;
            for (; targetIndex_start < SCK_TABLE_COUNT; ++targetIndex_start)
            {
                if (speedIndex_start == PropertyHolderNECEL.sckTable[targetIndex_start])
                {
                    break;
                }
            }
            start = targetIndex_start;

            if (targetIndex_end - start <= 0)
            {
                return 1;
            }
            else
            {
                return (targetIndex_end - start);
            }
        }
        #endregion

        #region GetUartItemCollection
        /// <summary>
        /// Same scheme as GetSckItemCollection but over baudrateTable, with no special value.
        /// BpsMax 115200 (index 1) and BpsMin 9600 (index 6) give six strings, from "115200 bps" to
        /// "9600 bps".
        /// </summary>
        public override ReadOnlyCollection<string> GetUartItemCollection()
        {
            int targetIndex_start = 0;
            int targetIndex_end = 0;

            for (int i = 0; i < PropertyHolderNECEL.baudrateTable.Length; ++i)
            {
                if (this.parameterFile.BpsMax == PropertyHolderNECEL.baudrateTable[i])
                {
                    targetIndex_start = i;
                }
                else if (this.parameterFile.BpsMin == PropertyHolderNECEL.baudrateTable[i])
                {
                    targetIndex_end = i;
                }
            }

            int end = targetIndex_end - targetIndex_start;
            if (end <= 0)
            {
                end = 1;
            }
            List<string> items = new List<string>();
            for (int i = targetIndex_start; i <= targetIndex_start + end && i < PropertyHolderNECEL.baudrateTable.Length; ++i)
            {
                string bpsStr = string.Format(PropertyHolderNECEL.BaudRateUnitString, PropertyHolderNECEL.baudrateTable[i]);
                items.Add(bpsStr);
            }
            return new ReadOnlyCollection<string>(items);
        }
        #endregion

        #region GetBpsMax
        /// <summary>
        /// end receives the index of BpsMin and start the index of BpsMax in baudrateTable. A
        /// missing value gives BAUDRATE_TABLE_COUNT, which is 7. The return value is their
        /// difference, at least 1.
        /// </summary>
        public int GetBpsMax(out int start, out int end)
        {
            int targetIndex_start = 0;
            int targetIndex_end = 0;

            targetIndex_start = 0;
            for (; targetIndex_start < BAUDRATE_TABLE_COUNT; ++targetIndex_start)
            {
                if (this.parameterFile.BpsMin == PropertyHolderNECEL.baudrateTable[targetIndex_start])
                {
                    break;
                }
            }
            targetIndex_end = targetIndex_start;
            end = targetIndex_end;

            targetIndex_start = 0;
            for (; targetIndex_start < BAUDRATE_TABLE_COUNT; ++targetIndex_start)
            {
                if (this.parameterFile.BpsMax == PropertyHolderNECEL.baudrateTable[targetIndex_start])
                {
                    break;
                }
            }
            start = targetIndex_start;
            if (targetIndex_end - start <= 0)
            {
                return 1;
            }
            else
            {
                return (targetIndex_end - start);
            }
        }
        #endregion

        #region GetSckCur
        /// <summary>
        /// Walks sckTable from start while settingIndex counts up from 0, so a match returns the
        /// number of steps taken from start. When the walk passes count, the result is end + 1. The
        /// span is raised to at least 1 first.
        /// </summary>
        public int GetSckCur(int start, int end, int dstSck)
        {
            int targetIndex;
            int settingIndex;

            int count = end - start;
            if (count <= 0 || start == end)
            {
                count = 1;
            }

            if (count > 0)
            {
                targetIndex = start;
                for (settingIndex = 0; targetIndex <= count; ++targetIndex, ++settingIndex)
                {
                    if (dstSck == PropertyHolderNECEL.sckTable[targetIndex])
                    {
                        break;
                    }
                }
                if (targetIndex > count)
                {
                    settingIndex = end + 1;
                }
            }
            else
            {
                settingIndex = 0;
            }

            return (settingIndex);
        }
        #endregion

        #region GetBpsCur
        /// <summary>
        /// Walks baudrateTable the same way as GetSckCur and returns the step count of the match.
        /// When nothing matches within the walk, the result is 0.
        /// </summary>
        public int GetBpsCur(int start, int end, int dstBps)
        {
            int targetIndex;
            int settingIndex;

            int count = end - start;
            if (count <= 0)
            {
                count = 1;
            }
            if (count > 0 || start == end)
            {
                targetIndex = start;
                for (settingIndex = 0; targetIndex <= count; ++targetIndex, ++settingIndex)
                {
                    if (dstBps == PropertyHolderNECEL.baudrateTable[targetIndex])
                    {
                        break;
                    }
                }
                if (targetIndex > count)
                {
                    settingIndex = 0;
                }
            }
            else
            {
                settingIndex = 0;
            }
            return (settingIndex);
        }
        #endregion

        #region IsParameterFileNECEL
        [Browsable(false)]
        public bool IsParameterFileNECEL
        {
            // True once SetPropertyData has stored a parameter file that was not null.
            get { return (!(null == this.parameterFile)); }
        }
        #endregion

        /// <summary>
        /// Output vddtage 선택 방식으로 선택 할 수 있는 목록 출력
        /// </summary>
        /// <returns>OutputType ReadOnlyCollection</returns>
        public override ReadOnlyCollection<VolTageType> GetVoltageCollection()
        {
            // An empty list is returned before any parameter file is loaded. OutputTarget is
            // always offered first, and the extra voltages depend only on VddMax.
            List<VolTageType> items = new List<VolTageType>();

            if (this.IsParameterFileNECEL == true)
            {
                if (this.parameterFile.VddMax == 80)    // VDD = 5.0 and 3.3V Model
                {
                    items.Add(VolTageType.OutputTarget);
                    items.Add(VolTageType.Output33V);
                    items.Add(VolTageType.Output5V);
                }
                else if (this.parameterFile.VddMax == 51)   // VDD = 3.3V Model
                {
                    items.Add(VolTageType.OutputTarget);
                    items.Add(VolTageType.Output33V);
                }
                else  // VDD = 5.0V Model
                {
                    items.Add(VolTageType.OutputTarget);
                }
            }

            return (new ReadOnlyCollection<VolTageType>(items));
        }

        #region GetBootBlockEndCollection
        public override ReadOnlyCollection<string> GetBootBlockEndCollection(int step)
        {
            // Finds the current device by trimmed DEVNAME, as changeTarget does. The list is built
            // from that device's block range.
            int targetIndex = 0;
            for (; targetIndex < this.parameterFile.SignatureSetting.Length; ++targetIndex)
            {
                if (this.parameterFile.SignatureSetting[targetIndex].DEVNAME.TrimEnd('\0') == this.TargetDevice.TrimEnd('\0'))
                {
                    break;
                }
            }

            List<string> items = new List<string>();
            if (this.IsParameterFileNECEL == true)
            {
                Signature signature = this.parameterFile.SignatureSetting[targetIndex];
                ushort bcnt = signature.MEMBO;
                ushort ecnt = (ushort)(signature.MEMBO + signature.BLOCK);
                // One entry per step blocks from MEMBO up to but not including MEMBO + BLOCK. Each
                // entry is the index relative to MEMBO as three digits plus the block address as
                // six hex digits. With MEMBO 128, BLOCK 3 and step 1 the entries are "000:",
                // "001:" and "002:" with MemoryBlock[128..130].
                for (ushort a = bcnt; a < ecnt; a += (ushort)step)
                {
                    items.Add((a - bcnt).ToString("000") + ":" + this.parameterFile.MemoryBlock[a].ToString("X6"));
                }
            }
            return new ReadOnlyCollection<string>(items);
        }
        #endregion

        /// <summary>
        /// Get Default Stand Alone Mode colleciton.
        /// </summary>
        /// <returns>Stand Alone Mode Collection</returns>
        public override ReadOnlyCollection<StandAloneModeType> GetStandardAloneModeCollection()
        {
            // FlowB offers four modes without VerifyOnly, and every other flow offers five. Before
            // a parameter file is loaded the list is empty.
            List<StandAloneModeType> items = new List<StandAloneModeType>();

            if (this.IsParameterFileNECEL == true)
            {
                if (this.settingFile.Flow == FlowType.FlowB)
                {
                    items.Add(StandAloneModeType.EPV);
                    items.Add(StandAloneModeType.EraseOnly);
                    items.Add(StandAloneModeType.BlankCheckOnly);
                    items.Add(StandAloneModeType.NoOperation);
                }
                else
                {
                    items.Add(StandAloneModeType.EPV);
                    items.Add(StandAloneModeType.VerifyOnly);
                    items.Add(StandAloneModeType.EraseOnly);
                    items.Add(StandAloneModeType.BlankCheckOnly);
                    items.Add(StandAloneModeType.NoOperation);
                }
            }

            return (new ReadOnlyCollection<StandAloneModeType>(items));
        }
        
        public override byte GetNowSigNo()
        {
            // Returns the signature index whose DEVNAME matches targetDevice once trailing NULs
            // are removed, or 0xFF when no device matches.
            for (byte i = 0; i < this.parameterFile.SignatureSetting.Length; ++i)
            {
                if (this.parameterFile.SignatureSetting[i].DEVNAME.TrimEnd('\0') == this.targetDevice.TrimEnd('\0'))
                {
                    return i;
                }
            }

            return 0xFF; // Not Found
        }

        #region checkCustomResetTime, checkCustomWaitTime
        public override bool checkCustomResetTime()
        {

            // Text that does not parse as a uint, such as "" or "-1", is rejected. Values above
            // 4000000 are rejected too. checkCustomWaitTime applies the same limits to
            // CustomWaitTime.
            uint m32_CustomResetTime = 0;
            if (!uint.TryParse(this.CustomResetTime, out m32_CustomResetTime))
            {
                return false;
            }
            if (m32_CustomResetTime > 4000000) // 20170213 support reset time
            {
                return (false);
            }
            if (m32_CustomResetTime < 0) // 20170213 support reset time
            {
                return (false);
            }
            return (true);
        }

        public override bool checkCustomWaitTime()
        {

            uint m32_CustomWaitTime = 0;
            if (!uint.TryParse(this.CustomWaitTime, out m32_CustomWaitTime))
            {
                return false;
            }
            if (m32_CustomWaitTime > 4000000) // 20170213 support reset time
            {
                return (false);
            }
            if (m32_CustomWaitTime < 0) // 20170213 support reset time
            {
                return (false);
            }
            return (true);
        }
        #endregion

        [Browsable(false)]
        public override bool IsPropertyNECEL
        {
            get { return (!(this == null)); }
        }

        private void OnDisplayAddResschange(object sender, DisplayFormatChangedEventArgs e)
        {
            #region Convert Value of BootBlockEnd
            // When the FS display switches to Block, the backing field is read as a hex address
            // and replaced by the decimal index of that address within the device's block range.
            // An address that is not found yields the block count.
            if (e.DisplayAddress == ShowAddressType.Block)
            {
                int index = 0;
                // The range comes from the signature at SaveNo of the setting file, not from the
                // device chosen in TargetDevice.
                for (ushort a = this.parameterFile.SignatureSetting[this.settingFile.SaveNo].MEMBO;
                a < (this.parameterFile.SignatureSetting[this.settingFile.SaveNo].MEMBO + this.parameterFile.SignatureSetting[this.settingFile.SaveNo].BLOCK); ++a, ++index)
                {
                    if (Convert.ToUInt32(this.bootBlockEnd, 16) == this.parameterFile.MemoryBlock[a])
                    {
                        break;
                    }
                }
                this.bootBlockEnd = index.ToString();
            }
            else
            {
                // Otherwise the field is read as a decimal index and replaced by the block address
                // in six hex digits. With MEMBO 128 and "2", the result is MemoryBlock[130]
                // formatted as X6.
                this.bootBlockEnd = string.Format("{0:X6}", this.parameterFile.MemoryBlock[this.parameterFile.SignatureSetting[this.settingFile.SaveNo].MEMBO + Convert.ToUInt32(this.bootBlockEnd, 10)]);
            }
            #endregion
        }

        /// <summary>
        /// Each command option is Enable exactly when its bit is set in Co. ToByteArray sets the
        /// same bits back from these properties.
        /// </summary>
        private void initializeCommandOptions()
        { 
            #region Setting - [Command Options]
            // Initialize Blank Check Before Erase control
            if ((this.settingFile.Co & CommandOptionsType.BlankCheckBeforeErase) == CommandOptionsType.BlankCheckBeforeErase)
            {
                this.BlankCheckBeforeErase = EnableStateMode.Enable;
            }
            else
            {
                this.BlankCheckBeforeErase = EnableStateMode.Disable;
            }

            // Initialize Read Verify after program control
            SetBrowsableProperty("ReadVerifyAfterProgram", true);
            // FlowB hides ReadVerifyAfterProgram and forces it to Disable whatever the Co bit
            // says. The row is shown first so that other flows undo a previous hide.
            if (settingFile.Flow == FlowType.FlowB)
            {
                SetBrowsableProperty("ReadVerifyAfterProgram", false);
                ReadVerifyAfterProgram = EnableStateMode.Disable;
            }
            else if ((this.settingFile.Co & CommandOptionsType.ReadVerifyAfterProgram) == CommandOptionsType.ReadVerifyAfterProgram)
            {
                this.ReadVerifyAfterProgram = EnableStateMode.Enable;
            }
            else
            {
                this.ReadVerifyAfterProgram = EnableStateMode.Disable;
            }

            // Initialize SecurityFlag After Program control
            if ((this.settingFile.Co & CommandOptionsType.SecurityFlagSetAfterProgram) == CommandOptionsType.SecurityFlagSetAfterProgram)
            {
                this.SecurityFlagSetAfterProgram = EnableStateMode.Enable;
            }
            else
            {
                this.SecurityFlagSetAfterProgram = EnableStateMode.Disable;
            }

            // Initialize Check sum after program control
            if ((this.settingFile.Co & CommandOptionsType.ChecksumAfterProgram) == CommandOptionsType.ChecksumAfterProgram)
            {
                this.ChecksumAfterProgram = EnableStateMode.Enable;
            }
            else
            {
                this.ChecksumAfterProgram = EnableStateMode.Disable;
            }
            #endregion
        }

        #region Check SFlag
        /// <summary>
        /// The five is*Disabled helpers read sflg. A zero sflg gives Disable for all of them.
        /// Otherwise each one returns Enable when its own flag bits are fully set.
        /// </summary>
        private EnableStateMode isChipEraseDisable()
        {
            if (sflg == 0)
                return EnableStateMode.Disable;

            if ((sflg & SecurityFlagSettingType.ChipEraseDisable) == SecurityFlagSettingType.ChipEraseDisable)
            {
                return EnableStateMode.Enable;
            }
            return EnableStateMode.Disable;
        }

        private EnableStateMode isBlockEraseDisabled()
        {
            if (sflg == 0)
                return EnableStateMode.Disable;

            if ((sflg & SecurityFlagSettingType.BlockEraseDisabled) == SecurityFlagSettingType.BlockEraseDisabled)
            {
                return EnableStateMode.Enable;
            }
            return EnableStateMode.Disable;
        }

        private EnableStateMode isProgramDisabled()
        {
            if (sflg == 0)
                return EnableStateMode.Disable;

            if ((sflg & SecurityFlagSettingType.ProgramDisabled) == SecurityFlagSettingType.ProgramDisabled)
            {
                return EnableStateMode.Enable;
            }
            return EnableStateMode.Disable;
        }

        private EnableStateMode isReadDisabled()
        {
            if (sflg == 0)
                return EnableStateMode.Disable;

            if ((sflg & SecurityFlagSettingType.ReadDisabled) == SecurityFlagSettingType.ReadDisabled)
            {
                return EnableStateMode.Enable;
            }
            return EnableStateMode.Disable;
        }

        private EnableStateMode isBootBlockClusterReprogrammingDisabled()
        {
            if (sflg == 0)
                return EnableStateMode.Disable;

            if ((sflg & SecurityFlagSettingType.BootBlockDisabled) == SecurityFlagSettingType.BootBlockDisabled)
            {
                return EnableStateMode.Enable;
            }
            return EnableStateMode.Disable;
        }
        #endregion

        /// <summary>
        /// Sets sflg before the per-flag initializers read it. For an existing non-FlowB file, Sf
        /// is inverted as 0xFF - Sf, so 0xFE becomes 0x01. A new non-FlowB file uses Sf as it is. A
        /// new FlowB file sets Sf to 0xFF in the setting file instead. FlowB files leave sflg
        /// unchanged, because the FlowB branches below read Sf directly.
        /// </summary>
        private void initializeSecurityFlagSettings()
        {
            #region Setting - [Security Flag Settings]

            // New setting file
            if (!settingFile.IsNewSettingFile)
            {
                //INVERT Flag status bits value
                if (settingFile.Flow != FlowType.FlowB)
                   sflg = (SecurityFlagSettingType)(0xFF - (int)settingFile.Sf);
            }
            else
            {
                // type B
                if (settingFile.Flow == FlowType.FlowB)
                {
                    settingFile.Sf = (SecurityFlagSettingType)(0xFF);
                }
                else
                {
                    sflg = settingFile.Sf;
                }
            }
            
            // Initialize ChipEraseDisable Enable/Disable status
            initializeChipEraseDisableFromSettingFile();

            // Initialize BlockEraseDisabled Enable/Disable status
            initializeBlockEraseDisabledFromSettingFile();

            // Initialize ProgramDisabled Enable/Disabled status
            initializeProgramDisabledFromSettingFile();

            // Initialize ReaddDisabled Enable/Disabled status
            initializeReadDisabledFromSettingFile();

            // Initialize BootBlockClusterReprogrammingDisabled Enable/Disabled status
            initializeBootBlockClusterReprogrammingDisabledFromSettingFile();

            initializeResetVector();

            #endregion
        }

        #region Chip Erase Disabled
        /// <summary>
        /// FlowA and the other non-FlowB flows all take the value from sflg. The second FlowA
        /// assignment for TYPE_2, TYPE_4 and TYPE_14 produces the same value as the first.
        /// </summary>
        private void initializeChipEraseDisableFromSettingFile()
        {
            // Index for Flow type
            if (settingFile.Flow == FlowType.FlowA)
            {
                // Device that can read
                this.chipEraseDisabled = isChipEraseDisable();

                // Special Device that can't read
                if ((settingFile.TypeSe == SeType.TYPE_2) ||
                    (settingFile.TypeSe == SeType.TYPE_4) ||
                    (settingFile.TypeSe == SeType.TYPE_14))
                {
                    this.chipEraseDisabled = isChipEraseDisable();
                }
            }
            else if (settingFile.Flow == FlowType.FlowB)
            {
                // FlowB stores the flag as a pair of bits in Sf: both 0x0C bits set means Disable,
                // and anything else means Enable. ToByteArray sets these bits for Disable, and the
                // 0xFF that new FlowB files receive reads as Disable.
                if (((byte)this.settingFile.Sf & 0x0C) == 0x0C)
                {
                    chipEraseDisabled = EnableStateMode.Disable;
                }
                else
                {
                    chipEraseDisabled = EnableStateMode.Enable;
                }
            }
            else
            {
                this.chipEraseDisabled = isChipEraseDisable();
            }
        }
        #endregion

        #region Block Erase Disabled
        private void initializeBlockEraseDisabledFromSettingFile()
        {
            // Index for Flow type
            if (settingFile.Flow == FlowType.FlowA)
            {
                // Device that can read
                this.blockEraseDisabled = isBlockEraseDisabled();

                // Special Device that can't read
                if ((settingFile.TypeSe == SeType.TYPE_2) ||
                    (settingFile.TypeSe == SeType.TYPE_4) ||
                    (settingFile.TypeSe == SeType.TYPE_14))
                {
                    this.blockEraseDisabled = isBlockEraseDisabled();
                }
            }
            else if (settingFile.Flow == FlowType.FlowB)
            {
                // Same FlowB rule for the 0x03 bit pair: both bits set means Disable.
                if (((byte)this.settingFile.Sf & 0x03) == 0x03)
                {
                    blockEraseDisabled = EnableStateMode.Disable;
                }
                else
                {
                    blockEraseDisabled = EnableStateMode.Enable;
                }
            }
            else
            {
                this.blockEraseDisabled = isBlockEraseDisabled();
            }
        }
        #endregion

        #region Program Disabled
        private void initializeProgramDisabledFromSettingFile()
        {
            // Index for Flow type
            if (settingFile.Flow == FlowType.FlowA)
            {
                // Device that can read
                this.programDisabled = isProgramDisabled();

                // Special Device that can't read
                if ((settingFile.TypeSe == SeType.TYPE_2) ||
                    (settingFile.TypeSe == SeType.TYPE_4) ||
                    (settingFile.TypeSe == SeType.TYPE_14))
                {
                    this.programDisabled = isProgramDisabled();
                }
            }
            else if (settingFile.Flow == FlowType.FlowB)
            {
                // Same FlowB rule for the 0x30 bit pair: both bits set means Disable.
                if (((byte)this.settingFile.Sf & 0x30) == 0x30)
                {
                    programDisabled = EnableStateMode.Disable;
                }
                else
                {
                    programDisabled = EnableStateMode.Enable;
                    
                }
            }
            else
            {
                this.programDisabled = isProgramDisabled();
            }
        }
        #endregion

        #region Read Disabled
        private void initializeReadDisabledFromSettingFile()
        {
            // The row is shown first, and FlowA TYPE_1 as well as every non-FlowA flow hide it and
            // force Disable. For FlowA TYPE_2 and TYPE_4 the value comes from sflg unless one of
            // the two checks below hides it.
            SetBrowsableProperty("ReadDisabled", true);
            // Index for Flow type
            if (settingFile.Flow == FlowType.FlowA)
            {
                // Device that can read
                this.readDisabled = isReadDisabled();

                // Device that disable read
                if (settingFile.TypeSe == SeType.TYPE_1)
                {
                    SetBrowsableProperty("ReadDisabled", false);
                    this.readDisabled = EnableStateMode.Disable;
                }

                // Device that selective enable read
                if ((settingFile.TypeSe == SeType.TYPE_2) ||
                    (settingFile.TypeSe == SeType.TYPE_4))
                {
                    this.readDisabled = isReadDisabled();
                    // A device whose signature bytes 1 to 3 equal these three values hides the row
                    // and forces Disable. The same happens when TypeRd is 0.
                    if (settingFile.SIG[1] == 0x7f && settingFile.SIG[2] == 0x04 && settingFile.SIG[3] == 0x7C)
                    {
                        SetBrowsableProperty("ReadDisabled", false);
                        this.readDisabled = EnableStateMode.Disable;
                    }

                    if (settingFile.TypeRd == 0)
                    {
                        SetBrowsableProperty("ReadDisabled", false);
                        this.readDisabled = EnableStateMode.Disable;
                    }
                    // Special Device that can't read
                    if (settingFile.TypeSe == SeType.TYPE_14)
                    {
                        this.readDisabled = isReadDisabled();
                    }
                }
            }
            else
            {
                SetBrowsableProperty("ReadDisabled", false);
                this.readDisabled = EnableStateMode.Disable;
            }
        }
        #endregion

        #region Boot Block Cluster Reprogramming Disabled
        private void initializeBootBlockClusterReprogrammingDisabledFromSettingFile()
        {
            // The row is shown first. FlowA TYPE_1 and TYPE_3, and every FlowB setup, hide it and
            // force Disable. The remaining FlowA types and the other flows take the value from
            // sflg.
            SetBrowsableProperty("BootBlockClusterReprogrammingDisabled", true);
            // Index for Flow type
            if (settingFile.Flow == FlowType.FlowA)
            {
                // Device that can read
                this.bootBlockClusterReprogrammingDisabled = isBootBlockClusterReprogrammingDisabled();

                // Device that cannot configure - Flow A - INFO + (0x10)
                if ((settingFile.TypeSe == SeType.TYPE_1) ||
                    (settingFile.TypeSe == SeType.TYPE_3))
                {
                    SetBrowsableProperty("BootBlockClusterReprogrammingDisabled", false);
                    this.bootBlockClusterReprogrammingDisabled = EnableStateMode.Disable;
                }

                // Special Device that can't read
                if ((settingFile.TypeSe == SeType.TYPE_2) ||
                    (settingFile.TypeSe == SeType.TYPE_4) ||
                    (settingFile.TypeSe == SeType.TYPE_14))
                {
                    this.bootBlockClusterReprogrammingDisabled = isBootBlockClusterReprogrammingDisabled();
                }
            }
            else
            {
                if (settingFile.Flow == FlowType.FlowB)
                {
                    SetBrowsableProperty("BootBlockClusterReprogrammingDisabled", false);
                    this.bootBlockClusterReprogrammingDisabled = EnableStateMode.Disable;

                }
                else
                {
                    this.bootBlockClusterReprogrammingDisabled = isBootBlockClusterReprogrammingDisabled();
                }
            }
        }
        #endregion

        #region Reset Vector
        private void initializeResetVector()
        {
            SetBrowsableProperty("ResetVector", true);
            // Starts from "000000" and shows the row. Only FlowA with TYPE_3 or TYPE_14 keeps the
            // row visible and loads a real value.
            this.resetVector = "000000";

            if (settingFile.Flow == FlowType.FlowA)
            {
                if ((settingFile.TypeSe == SeType.TYPE_3) || (settingFile.TypeSe == SeType.TYPE_14))
                {
                    // Rs holds the vector low byte first. Rs = {0x34, 0x12, 0x00} gives "001234".
                    // ToByteArray splits the hex text back into the same three bytes.
                    this.resetVector = string.Format("{0:X6}",
                        ((this.settingFile.Rs[2] << 16) | (this.settingFile.Rs[1] << 8) | (this.settingFile.Rs[0])));
                }
                else
                {
                    SetBrowsableProperty("ResetVector", false);
                }
            }
            else
            {
                SetBrowsableProperty("ResetVector", false);
            }
        }
        #endregion

        /// <summary>
        /// Convert SET file to byte array
        /// </summary>
        /// <returns>Return SET file Byte Array</returns>
        public override byte[] ToByteArray()
        {
            #region Set Value - [Settings File] value
            // Every setting-file field written below is first reset to a neutral value. A field
            // whose lookup below finds no match stays at this reset value instead of keeping old
            // data.
            settingFile.SCrc = 0;
            settingFile.SfName = string.Empty;
            settingFile.PfName = string.Empty;
            settingFile.SigNo = 0;
            settingFile.SaveNo = 0;
            settingFile.Vdd = VolTageType.OutputTarget;
            settingFile.CMMNO = 0;
            settingFile.CMOD = (CmodType)0;
            settingFile.FLMDp = 0;
            settingFile.CFLG = (CustomFlagType)0;
            // Clkx1 keeps its previous value only when the oscillator is on-target and SupplyClock
            // is the empty string. In every other case it is zeroed here and may be set again in
            // the oscillator section.
            if (this.supplyOscllator.OnTarget != OnTargetType.OnTarget || this.supplyOscllator.SupplyClock != "")
            {
                settingFile.Clkx1 = 0;
            }
            settingFile.ClkMod = ClockModeType.TARGET_CLOCK;
            settingFile.Multi = 0x00;
            settingFile.Co = 0;
            settingFile.Sf = (SecurityFlagSettingType)0;

            settingFile.Rs[0] = 0x00;
            settingFile.Rs[1] = 0x00;
            settingFile.Rs[2] = 0x00;
            settingFile.ShowAddressType = ShowAddressType.Block;
            settingFile.FsStart = 0;
            settingFile.FsEnd = 0;
            settingFile.Sa = StandAloneModeType.NoOperation;
            settingFile.Count = 0;
            settingFile.RTime = 0;
            settingFile.RdTime = 0;
            settingFile.SettingFileVersion = settingFile.GetNewSetFileVer();
            #endregion

            byte currentTargetIndex;
            byte currentCommunicationIndex;

            #region set Setting File Slot Name
            // Copies the name into a buffer of PropertyHolder.SET_FILENAME_MAXLEN characters. A
            // '\0' follows the last character and the rest is spaces, so "AB" becomes 'A', 'B',
            // '\0', ' ', and so on. A name of maximum length or longer is cut off and has no
            // terminator.
            char[] fileNameBuffer = new char[PropertyHolder.SET_FILENAME_MAXLEN];
            for (int i = 0; i < PropertyHolder.SET_FILENAME_MAXLEN; ++i)
            {                
                if (i < settingFileName.Length)
                {
                    fileNameBuffer[i] = settingFileName[i];
                }
                else if (i == settingFileName.Length)
                {
                    fileNameBuffer[i] = '\0';
                }
                else
                {
                    fileNameBuffer[i] = ' ';
                }
            }

            settingFile.SfName = new string(fileNameBuffer);
            #endregion

            settingFile.PfName = parameterFileName;

            #region Initialize - [TargetDevice]
            // SigNo and SaveNo both get the index of the device named in targetDevice. If no
            // device matches they stay 0 from the reset above.
            for (currentTargetIndex = 0; currentTargetIndex < this.parameterFile.SignatureSetting.Length; ++currentTargetIndex)
            {
                if (this.parameterFile.SignatureSetting[currentTargetIndex].DEVNAME.TrimEnd('\0') == this.targetDevice.TrimEnd('\0'))
                {
                    settingFile.SigNo = currentTargetIndex;
                    settingFile.SaveNo = currentTargetIndex;
                    break;
                }
            }
            #endregion

            #region Initialize - [SupplyVoltage]
            settingFile.Vdd = volTageType;
            #endregion

            #region Initialize - [CommunicationType]
            // Copies CMMNO, CMOD, FLMD and CFLG from the communication mode whose trimmed CSTRING
            // matches communicationType. Without a match all four stay 0.
            for (currentCommunicationIndex = 0; currentCommunicationIndex < this.parameterFile.CommunicationModeSetting.Length; ++currentCommunicationIndex)
            {
                if (communicationType.TrimEnd('\0') == this.parameterFile.CommunicationModeSetting[currentCommunicationIndex].CSTRING.TrimEnd('\0'))
                {
                    settingFile.CMMNO = currentCommunicationIndex;
                    settingFile.CMOD = (CmodType)this.parameterFile.CommunicationModeSetting[currentCommunicationIndex].CMOD;
                    settingFile.FLMDp = this.parameterFile.CommunicationModeSetting[currentCommunicationIndex].FLMD;
                    settingFile.CFLG = this.parameterFile.CommunicationModeSetting[currentCommunicationIndex].CFLG;
                    break;
                }
            }
            
            // Only the active interface takes its value from speed. In SCK mode Bps falls back to
            // BpsDef, and in UART mode Sck falls back to SckDef.
            if (this.parameterFile.CommunicationModeSetting[
                this.settingFile.CMMNO].CMOD == 1 ||
                this.parameterFile.CommunicationModeSetting[this.settingFile.CMMNO].CMOD == 2)
            {
                this.settingFile.Sck = (uint)this.sckInformation.ConvertTo(this.speed);
                this.settingFile.Bps = this.parameterFile.BpsDef;
            }
            else
            {
                this.settingFile.Sck = this.parameterFile.SckDef;
                this.settingFile.Bps = (uint)this.uartInformation.ConvertTo(this.speed);
            }
            #endregion

            #region Initialize - [SupplyOscillator]
            // An on-target clock writes Clkx1 only when SupplyClock parses as a plain uint.
            // Otherwise the value left by the reset above stays.
            if (this.supplyOscllator.OnTarget == OnTargetType.OnTarget)
            {
                this.settingFile.ClkMod = ClockModeType.TARGET_CLOCK;
                uint clock;
                if (uint.TryParse(this.supplyOscllator.SupplyClock, out clock))
                {
                    this.settingFile.Clkx1 = clock;
                }
            }
            else
            {
                // An internal clock in FlowA or FlowB goes through the oscillator's ConvertTo.
                // Other flows parse plain digits. An empty SupplyClock leaves Clkx1 as the reset
                // above set it.
                this.settingFile.ClkMod = ClockModeType.STICKWRITER_OUTPUT;
                if (this.supplyOscllator.SupplyClock != string.Empty)
                {
                    try
                    {
                        if ((this.settingFile.Flow == FlowType.FlowA) ||
                            (this.settingFile.Flow == FlowType.FlowB))
                        {
                            this.settingFile.Clkx1 = (uint)this.supplyOscllator.ConvertTo(this.supplyOscllator.SupplyClock);
                        }
                        else
                        {
                            uint clockVal;
                            if (uint.TryParse(this.supplyOscllator.SupplyClock, out clockVal))
                            {
                                this.settingFile.Clkx1 = clockVal;
                            }
                        }
                    }
                    catch (ArgumentException)
                    {
                        // When ConvertTo throws ArgumentException, the text is parsed as a plain
                        // number. Text that is not a number then throws FormatException out of
                        // ToByteArray.
                        this.settingFile.Clkx1 = uint.Parse(this.supplyOscllator.SupplyClock);
                    }
                }
            }

            // Reverses GetMultiParameter: "1.6" becomes (1 << 4) | 6 = 0x16. Text without a dot,
            // or with the dot first, becomes 0x10, which GetMultiParameter reads back as "1.0".
            if (this.supplyOscllator.MultipleRate.IndexOf(".") > 0)
            {
                string multiData = this.supplyOscllator.MultipleRate;
                string firstPart = multiData.Substring(0, multiData.IndexOf("."));
                string nextPart = multiData.Substring(multiData.IndexOf(".") + 1);
                byte value1 = byte.Parse(firstPart);
                byte value2 = byte.Parse(nextPart);
                settingFile.Multi = (byte)((value1 << 4) | (value2));
            }
            else
            {
                settingFile.Multi = 0x10;
            }
            #endregion

            #region set - [CommandOptions] - Co
            // Co was reset to 0 above, so each enabled option adds exactly its own bit, including
            // WideVoltageMode.
            if (this.BlankCheckBeforeErase == EnableStateMode.Enable)
            {
                this.settingFile.Co |= CommandOptionsType.BlankCheckBeforeErase;
            }
            if (this.ReadVerifyAfterProgram == EnableStateMode.Enable)
            {
                this.settingFile.Co |= CommandOptionsType.ReadVerifyAfterProgram;
            }
            if (this.SecurityFlagSetAfterProgram == EnableStateMode.Enable)
            {
                this.settingFile.Co |= CommandOptionsType.SecurityFlagSetAfterProgram;
            }
            if (this.ChecksumAfterProgram == EnableStateMode.Enable)
            {
                this.settingFile.Co |= CommandOptionsType.ChecksumAfterProgram;
            }
            if (this.wideVoltageMode == WideVoltageMode.WideVoltage)
            {
                this.settingFile.Co |= CommandOptionsType.WideVoltageMode;
            }
            #endregion

            #region set - [SecurityFlagSetting] - Sf

            // Set reserved nubmer to initial settings
            byte probitCount = 0;   
            byte securityFlag;

            // FlowA starts with all bits set and subtracts 1, 2, 4, 8 and 16 for each enabled
            // prohibition. Chip erase plus program disabled give 0xFF - 5 = 0xFA. Because the
            // weights are distinct bits adding up to at most 31, subtracting them clears exactly
            // those bits.
            if (settingFile.Flow == FlowType.FlowA)
            {
                securityFlag = 0xFF;
                if (this.chipEraseDisabled == EnableStateMode.Enable)        // Chip Erase Disabled
                {
                    ++probitCount;
                }
                if (this.blockEraseDisabled == EnableStateMode.Enable)       // Block Erase Disabled
                {
                    probitCount += 2;
                }
                if (this.programDisabled == EnableStateMode.Enable)          // Program Disabled
                {
                    probitCount += 4;
                }

                // Write Only Device
                if (settingFile.TypeSe == SeType.TYPE_2 ||
                    settingFile.TypeSe == SeType.TYPE_3 ||
                    settingFile.TypeSe == SeType.TYPE_4 ||
                    settingFile.TypeSe == SeType.TYPE_12 ||
                    settingFile.TypeSe == SeType.TYPE_14)
                {
                    // Read Disabled is counted only for TYPE_2, TYPE_3, TYPE_4, TYPE_12 and
                    // TYPE_14. Boot block reprogramming is counted only for TYPE_2, TYPE_4,
                    // TYPE_12 and TYPE_14, without TYPE_3.
                    if (this.readDisabled == EnableStateMode.Enable)         // Read Disabled
                    {
                        probitCount += 8;
                    }
                }

                // Device that can configure
                if (settingFile.TypeSe == SeType.TYPE_2 ||
                    settingFile.TypeSe == SeType.TYPE_4 ||
                    settingFile.TypeSe == SeType.TYPE_12 ||
                    settingFile.TypeSe == SeType.TYPE_14)
                {
                    if (this.bootBlockClusterReprogrammingDisabled == EnableStateMode.Enable)    // Reprogramming Disabled
                    {
                        probitCount += 16;
                    }
                }
                securityFlag -= probitCount;
            }
            else if (settingFile.Flow == FlowType.FlowB)
            {
                // FlowB starts from 0xC0 and sets a bit pair for every prohibition that is
                // Disable. With all three Disable the result is 0xC0 | 0x03 | 0x0C | 0x30 = 0xFF,
                // which the FlowB initializers read back as Disable.
                securityFlag = 0xC0;

                if (this.blockEraseDisabled == EnableStateMode.Disable)
                {
                    securityFlag |= 0x03;
                }
                if (this.chipEraseDisabled == EnableStateMode.Disable)
                {
                    securityFlag |= 0x0C;
                }
                if (this.programDisabled == EnableStateMode.Disable)
                {
                    securityFlag |= 0x30;
                }
            }
            else
            {
                // All other flows use the FlowA subtraction without the read bit, so readDisabled
                // is never counted for them.
                securityFlag = 0xFF;
                if (this.chipEraseDisabled == EnableStateMode.Enable)        // Chip Erase Disabled
                {
                    probitCount += 1;
                }
                if (this.blockEraseDisabled == EnableStateMode.Enable)       // Block Erase Disabled
                {
                    probitCount += 2;
                }
                if (this.programDisabled == EnableStateMode.Enable)          // Program Disabled
                {
                    probitCount += 4;
                }
                if (this.bootBlockClusterReprogrammingDisabled == EnableStateMode.Enable)    // Reprogramming Disabled
                {
                    probitCount += 16;
                }
                securityFlag -= probitCount;
            }

            settingFile.Sf = (SecurityFlagSettingType)securityFlag;
            #endregion

            #region Set - [ResetVector] - Rs

            uint temp = 0;
            // Parses resetVector as hex and splits it low byte first into Rs[0], Rs[1] and Rs[2].
            // Bits above the 24th are dropped. Text that does not parse leaves all three bytes at
            // 0.
            if (uint.TryParse(this.resetVector, System.Globalization.NumberStyles.AllowHexSpecifier, null, out temp))
            {
                settingFile.Rs[2] = (byte)(temp >> 16);
                settingFile.Rs[1] = (byte)(temp >> 8);
                settingFile.Rs[0] = (byte)temp;
            }
            #endregion

            #region Set - [ReadOn Action (Rd...)] - Rd
            ushort block;
            // FsStart and FsEnd get the index of the FS block's current start and end within the
            // helper's lists. The later FS block section recomputes them when Start or End is not
            // empty.
            ReadOnlyCollection<string> startBlock = this.FSBlock.GetStartBlockCollection(1);
            for (block = 0; block < startBlock.Count; block++)
            {
                if (startBlock[block] == this.FSBlock.Start)
                {
                    settingFile.FsStart = block;
                    break;
                }
            }

            ReadOnlyCollection<string> endBlock = this.FSBlock.GetEndBlockCollection(1);
            for (block = 0; block < endBlock.Count; block++)
            {
                if (endBlock[block] == this.FSBlock.End)
                {
                    settingFile.FsEnd = block;
                    break;
                }
            }

            ushort saveblock;
            // Stores the index of BootBlockEnd within the current device's list as a byte. A value
            // in index-only or address-only form matches no entry, so BootBlockCluster keeps its
            // previous value.
            ReadOnlyCollection<string> bootBlockEndBlock = GetBootBlockEndCollection(1);
            for (saveblock = 0; saveblock < bootBlockEndBlock.Count; saveblock++)
            {
                if (this.BootBlockEnd == bootBlockEndBlock[saveblock])
                {
                    this.settingFile.BootBlockCluster = (byte)saveblock;
                    break;
                }
            }

            #endregion

            #region Set - [Standalon & Log Mode]

            this.settingFile.Sa = this.StandAloneModeType;
            this.settingFile.Count = (byte)this.LogRecord;

            uint st;
            // Both times are multiplied back to setting-file units. "5" becomes 5000. Text that is
            // not a number throws FormatException here.
            st = uint.Parse(this.CustomResetTime);
            this.settingFile.RTime = st * RESET_TIME_MICROSEC_UNIT;

            st = uint.Parse(this.CustomWaitTime);
            this.settingFile.RdTime = st * RESET_TIME_MICROSEC_UNIT;
            #endregion

            #region Set - [Parameter tra's]
            // The setting file takes its CRC field, flow, type fields, signature bytes and memory
            // size from the parameter file, using the device index chosen above.
            this.settingFile.SCrc = this.parameterFile.PCrc;

            this.settingFile.Flow = this.parameterFile.Flow;
            this.settingFile.TypeB = this.parameterFile.TypeB;
            this.settingFile.TypeE = this.parameterFile.TypeE;
            this.settingFile.TypeR = this.parameterFile.TypeR;
            this.settingFile.TypeRd = this.parameterFile.TypeRd;
            this.settingFile.TypeSe = this.parameterFile.TypeSe;
            this.settingFile.TypeSi = this.parameterFile.TypeSi;

            int sigNo = settingFile.SigNo;
            settingFile.SIG = this.parameterFile.SignatureSetting[sigNo].SIG;
            settingFile.MEMSIZE = this.parameterFile.SignatureSetting[sigNo].MEMSIZE;

            // A start or end entry that does not match any list entry gives an index equal to the
            // list's Count.
            if (this.FSBlock.Start != "")
            {
                ushort i;
                ReadOnlyCollection<string> collStart = this.FSBlock.GetStartBlockCollection(1);
                for (i = 0; i < collStart.Count; ++i)
                {
                    if (collStart[i] == this.FSBlock.Start)
                    {
                        break;
                    }
                }
                settingFile.FsStart = i;
            }
            if (this.FSBlock.End != "")
            {
                ushort i = 0;
                ReadOnlyCollection<string> endCol = this.FSBlock.GetEndBlockCollection(1);
                for (i = 0; i < endCol.Count; ++i)
                {
                    if (endCol[i] == this.FSBlock.End)
                    {
                        break;
                    }
                }
                settingFile.FsEnd = i;
            }

            // SBLOCK and EBLOCK are list indexes of the operation-mode Start and End. EBADD is the
            // block address at MEMBO plus that index. An empty End selects the last entry of the
            // end list.
            if (operationMode.Start != string.Empty)
            {
                ushort setIndex = 0;
                ReadOnlyCollection<string> startBlockCollection = this.OperationModeProperty.GetStartBlockCollection(1);
                for (setIndex = 0; setIndex < startBlockCollection.Count; ++setIndex)
                {
                    if (startBlockCollection[setIndex] == this.OperationModeProperty.Start)
                    {
                        break;
                    }
                }
                settingFile.SBLOCK = setIndex;
            }
            if (operationMode.End != string.Empty)
            {
                ushort setIndex = 0;
                ReadOnlyCollection<string> endBlockCollection = this.OperationModeProperty.GetEndBlockCollection(1);
                for (setIndex = 0; setIndex < endBlockCollection.Count; ++setIndex)
                {
                    if (endBlockCollection[setIndex] == this.OperationModeProperty.End)
                    {
                        break;
                    }
                }
                settingFile.EBLOCK = setIndex;
                settingFile.EBADD = this.parameterFile.MemoryBlock[this.parameterFile.SignatureSetting[sigNo].MEMBO + setIndex];
            }
            else
            {
                 ReadOnlyCollection<string> endBlockAddCollection = this.OperationModeProperty.GetEndBlockCollection(1);
                 settingFile.EBLOCK = (ushort)(endBlockAddCollection.Count - 1);
                 settingFile.EBADD = this.parameterFile.MemoryBlock[this.parameterFile.SignatureSetting[sigNo].MEMBO + endBlockAddCollection.Count - 1];
            }
            settingFile.SBADD = 0x0000; // Setting Begin Address Fix       
            settingFile.MOD = operationMode.OperationArea;
            settingFile.DFWV1 = this.parameterFile.SignatureSetting[sigNo].DFWV1;
            settingFile.DFWV2 = this.parameterFile.SignatureSetting[sigNo].DFWV2;
            settingFile.DFWV3 = this.parameterFile.SignatureSetting[sigNo].DFWV3;
            settingFile.DFWV4 = this.parameterFile.SignatureSetting[sigNo].DFWV4; // Signature Setting End
            #endregion

            // Clears 1024 entries and then copies the device's BLOCK addresses from MEMBO onward.
            // With BLOCK 64 and MEMBO 128, MemBlock[0..63] becomes MemoryBlock[128..191].
            for (int i = 0; i < 1024; ++i)
            {
                settingFile.MemBlock[i] = 0;
            }
            #region Set Block data to setting file - [Block]
            uint[] mem = this.parameterFile.MemoryBlock;
            ushort blockCount = this.parameterFile.SignatureSetting[sigNo].BLOCK;
            ushort memb = this.parameterFile.SignatureSetting[sigNo].MEMBO;

            for (int j = 0; j < blockCount; ++j)
            {
                settingFile.MemBlock[j] = mem[j + memb];
            }
            #endregion

            #region Set Boot Block data to setting file - [BootBlock]
            List<byte> prmData = new List<byte>();
            // Flattens PrmBlock row by row into bytes, each value written least significant byte
            // first, so byte offsets below count four bytes per value.
            int rowLength = this.parameterFile.PrmBlock.GetLength(0);
            int colLength = this.parameterFile.PrmBlock.GetLength(1);
            #region Make array for calc
            for (int a = 0; a < rowLength; ++a)
            {
                for (int b = 0; b < colLength; ++b)
                {
                    prmData.Add((byte)this.parameterFile.PrmBlock[a, b]);
                    prmData.Add((byte)(this.parameterFile.PrmBlock[a, b] >> 8));
                    prmData.Add((byte)(this.parameterFile.PrmBlock[a, b] >> 16));
                    prmData.Add((byte)(this.parameterFile.PrmBlock[a, b] >> 24));
                }
            }
            #endregion
            // memb is reused here as a byte offset into prmData. The offset depends only on
            // whether wide-voltage mode is selected.
            if (this.wideVoltageMode == WideVoltageMode.WideVoltage)
            {
                memb = 0x2242;
            }
            else
            {
                memb = 0x21C0;
            }
            for (int a = 0; a < settingFile.STable.Length; a++)
            {
                settingFile.STable[a] = 0;
            }
            // STable is zeroed and then filled from prmData starting at that offset. Entries
            // beyond the end of prmData stay 0.
            for (int a = 0; a < settingFile.STable.Length; a++)
            {
                if (prmData.Count > (a + memb))
                {
                    settingFile.STable[a] = prmData[a + memb];
                }
            }

            #endregion

            // The hex slot is written last, and settingFile.ToByteArray serializes every field set
            // above.
            settingFile.HexFileSlotType = this.hexFileSlotType;

            return settingFile.ToByteArray();
        }
        
        /// <summary>
        /// Reads the flow from the loaded setting file, so it needs SetPropertyData to have run
        /// first.
        /// </summary>
        public override FlowType GetFlowType()
        {
            return this.settingFile.Flow;
        }

        /// <summary>
        /// True when at least one handler is subscribed to
        /// OnBootBlockClusterReprogrammingDisabledChanged, in other words when the setter would
        /// raise it. isOnChipEraseDisabledChanged does the same for the chip-erase event.
        /// </summary>
        public bool isOnBootBlockClusterReprogrammingDisabledChanged()
        {
            if (OnBootBlockClusterReprogrammingDisabledChanged == null)
                return false;

            return true;
        }

        public bool isOnChipEraseDisabledChanged()
        {
            if (OnChipEraseDisabledChanged == null)
                return false;

            return true;
        }
    }
}
