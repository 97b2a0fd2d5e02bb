/*
 * Holds the editable settings of one flow of a gang writer for a property grid, loaded from a
 * setting file and saved back to it with the help of a parameter file. SetPropertyData stores both
 * files and runs referenceSettingFile, which fills the fields from the setting file in a fixed
 * order. ToByteArray later resets the setting file's fields, writes the current property values
 * and device data from the parameter file into them, and returns the file's serialized bytes.
 * Setters for the target device, voltage type and operation area update dependent properties and
 * their grid visibility, and two events report changes to the erase and boot-block flags. One
 * shared instance is reached through Instance, so SetPropertyData must run before any member that
 * dereferences the files is used.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using GarriNix.StickGangWriter.Messaging;
using GarriNix.StickGangWriter.ComponentModel;
using GarriNix.StickGangWriter.HexFileManagement;

namespace GarriNix.StickGangWriter.Setup
{
	/// <summary>
	/// Obtainable only through Instance because the constructor is private; the Category,
	/// CategoryOrder and PropertyOrder attributes group and order the properties in the grid, and
	/// Browsable(false) members stay out of it.
	/// </summary>
	internal class PropertyHolderNecelFlowF : PropertyHolderNecelNewFlow
	{
		private string settingFileName;
		private string parameterFileName;
		private string targetDevice;
		/// <summary>
		/// volTageType and targetVoltageInput go together: the input text is shown only when the
		/// type is OutputTarget, and it is held as digit, dot, digit, such as "3.3", so ToByteArray
		/// can drop the dot and read the rest as hex.
		/// </summary>
		private VolTageType volTageType;
		private string targetVoltageInput;
		private string communicationType;
        /// <summary>
        /// Text of the form "&lt;rate&gt; bps"; ToByteArray parses the number before the first
        /// space, so that space must stay.
        /// </summary>
        public string speed;
		private OperationAreaType operationAreaType;
		private HexFileManagement.HexFileSaveSlotNoNECEL hexFileProgramFlash;
		private OperationModeNecelNewFlow operationModeProgramArea;
		private HexFileManagement.HexFileSaveSlotNo hexFileDataFlash;
		private OperationModeNecelNewFlow operationModeDataArea;

		private EnableStateMode blankCheckBeforeErase;
		private EnableStateMode readVerifyAfterProgram;
		private EnableStateMode securityFlagSetAfterProgram;
		private EnableStateMode checksumAfterProgram;

		private EnableStateMode blockEraseDisabled;
		private EnableStateMode programDisabled;
		private EnableStateMode bootBlockClusterReprogrammingDisabled;

		private FSBlock fsBlock;

		private StandAloneModeType standAloneModeType;
		private EnableStateMode logRecord;
		private string customResetTime;
		private string customWaitTime;

		/// <summary>
		/// Created on the first read of Instance and reused after that.
		/// </summary>
		private static PropertyHolderNecelFlowF instance;

		/// <summary>
		/// Both files are set together by SetPropertyData; most members dereference them and fail
		/// with a null reference before that call.
		/// </summary>
		public PRMFileNecelFlowF parameterFile;
        public SETFileNecelFlowF settingFile;
		/// <summary>
		/// Security flags as read by initializeSecurityFlagSettings; the is...Disabled helpers test
		/// bits of it to seed the three flag properties.
		/// </summary>
		private SecurityFlagSettingNecelNewFlow sflg;
		/// <summary>
		/// Index into parameterFile.SignatureSetting for the selected device, set on load and again
		/// by changeTarget.
		/// </summary>
		private int nowSigNo;

		/// <summary>
		/// Raised by the setters only when the value really changes; loading assigns the fields
		/// directly, so no event fires then.
		/// </summary>
		private EventHandler onBlockEraseDisabledChanged;
		private EventHandler onBootBlockClusterReprogrammingDisabledChanged;

		/// <summary>
		/// Rates ordered fastest first; the Bps helpers work with positions in this table, so a
		/// lower index means a faster rate.
		/// </summary>
		public static readonly uint[] baudrateTable = new uint[] { 500000, 250000, 115200 };
		/// <summary>
		/// Loop bound in GetBpsMax; it has to equal baudrateTable.Length.
		/// </summary>
		private static readonly int BAUDRATE_TABLE_COUNT = 3;
		/// <summary>
		/// Scale between the custom time text and RTime/RdTime: "100" is stored as 100,000,000, and
		/// loading divides by the same factor.
		/// </summary>
		private static readonly uint RESET_TIME_NANO_UNIT = 1000000;
		public static readonly string BaudRateUnitString = "{0:D1} bps";

		/// <summary>
		/// Bounds in tenths: checkVoltageValue multiplies the input by 10, so inputs from 0.1 up to
		/// 5.5 pass.
		/// </summary>
		public static readonly ushort TARGET_VOLTAGE_INPUT_MIN = 1;
		public static readonly ushort TARGET_VOLTAGE_INPUT_MAX = 55;

		[PropertyOrder(1)]
		[Category("TargetDevice")]
		[CategoryOrder(1)]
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

		[CategoryOrder(1)]
		[ReadOnly(true)]
		[Category("TargetDevice")]
		[PropertyOrder(2)]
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

		[Category("TargetDevice")]
		[RefreshProperties(RefreshProperties.All)]
		[CategoryOrder(1)]
		[PropertyOrder(3)]
		[TypeConverterAttribute(typeof(TargetDeviceConverter))]
		public string TargetDevice
		{
			get
			{
				return targetDevice;
			}
			set
			{
				// changeTarget runs only on a real change, so picking the same device again keeps
				// the current block ranges.
				if (this.targetDevice != value)
				{
					this.targetDevice = value;
					changeTarget();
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
				if (this.volTageType != value)
				{
					this.volTageType = value;
					// Seeds the input from the setting file when it already holds OutputTarget,
					// otherwise from the parameter file's default; ClkMod 0x33 gives "33" and then
					// "3.3" once the dot is inserted.
					if (this.volTageType == VolTageType.OutputTarget)
					{
						if (this.settingFile.Vdd == VolTageType.OutputTarget)
						{
							this.targetVoltageInput = string.Format("{0:X2}", this.settingFile.ClkMod);
						}
						else
						{
							this.targetVoltageInput = string.Format("{0:X2}", (int)parameterFile.VddDef);
						}
						// Inserting at position 1 relies on the two hex digits that {0:X2} yields
						// for values below 0x100.
						this.targetVoltageInput = this.targetVoltageInput.Insert(1, ".");
						SetBrowsableProperty("TargetVoltageInput", true);
					}
					else
					{
						SetBrowsableProperty("TargetVoltageInput", false);
					}
				}
			}
		}

		[Browsable(false)]
		public string TargetVoltageInput
		{
			get
			{
				return targetVoltageInput;
			}
			set
			{
				// Invalid text shows an error box in checkVoltageValue and keeps the previous
				// value; valid text is normalized to one decimal, so "5" becomes "5.0".
				if (checkVoltageValue(value))
				{
					targetVoltageInput = string.Format("{0:F1}", Convert.ToDouble(value));
				}
			}
		}

		[Category("CommunicationType")]
		[CategoryOrder(3)]
		[PropertyOrder(1)]
		[TypeConverter(typeof(CommunicationTypeConverter))]
		public string CommunicationType
		{
			get
			{
				return communicationType;
			}
			set
			{
				communicationType = value;
			}
		}

		[Category("CommunicationType")]
		[TypeConverter(typeof(SpeedTypeConverter))]
		[CategoryOrder(3)]
		[PropertyOrder(2)]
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

		[Category("OperationMode")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[CategoryOrder(4)]
		[PropertyOrder(1)]
		[TypeConverter(typeof(OperationAreaConverter))]
		public OperationAreaType Mod
		{
			get
			{
				return operationAreaType;
			}
			set
			{
				// Both area objects must already exist here, which is why loading assigns
				// operationAreaType directly instead of going through this setter.
				operationAreaType = value;
				this.operationModeProgramArea.OperationArea = value;
				this.operationModeDataArea.OperationArea = value;
				// Block mode forces the checksum option off and locks it; the other modes unlock
				// it without restoring its earlier value.
				if (value == OperationAreaType.Block)
				{
					this.ChecksumAfterProgram = EnableStateMode.Disable;
					this.SetReadOnlyProperty("ChecksumAfterProgram", true);
				}
				else
				{
					this.SetReadOnlyProperty("ChecksumAfterProgram", false);
				}
			}
		}

		[TypeConverter(typeof(HexFileManagement.HexFileSaveSlotNoConverter))]
		[PropertyOrder(2)]
		[CategoryOrder(4)]
		[Category("OperationMode")]
		public HexFileManagement.HexFileSaveSlotNoNECEL HexFileProgramFlash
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

		[CategoryOrder(4)]
		[TypeConverter(typeof(OperationModeNecelNewFlowTypeConverter))]
		[PropertyOrder(3)]
		[Category("OperationMode")]
		public OperationModeNecelNewFlow OperationModeProgramArea
		{
			get
			{
				return operationModeProgramArea;
			}
			set
			{
				operationModeProgramArea = value;
			}
		}

		[PropertyOrder(4)]
		[CategoryOrder(4)]
		[TypeConverter(typeof(HexFileManagement.HexFileSaveSlotNoConverter))]
		[Category("OperationMode")]
		public HexFileManagement.HexFileSaveSlotNo HexFileDataFlash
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
		[TypeConverter(typeof(OperationModeNecelNewFlowTypeConverter))]
		[CategoryOrder(4)]
		[Category("OperationMode")]
		public OperationModeNecelNewFlow OperationModeDataArea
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

		[PropertyOrder(1)]
		[Category("CommandOptions")]
		[CategoryOrder(5)]
		[DefaultValue(EnableStateMode.Disable)]
		[TypeConverter(typeof(EnableStateModeConverter))]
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

		[DefaultValue(EnableStateMode.Disable)]
		[Category("CommandOptions")]
		[CategoryOrder(5)]
		[PropertyOrder(2)]
		[TypeConverter(typeof(EnableStateModeConverter))]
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

		[TypeConverter(typeof(EnableStateModeConverter))]
		[CategoryOrder(5)]
		[DefaultValue(EnableStateMode.Disable)]
		[PropertyOrder(3)]
		[Category("CommandOptions")]
		public EnableStateMode SecurityFlagSetAfterProgram
		{
			get
			{
				return securityFlagSetAfterProgram;
			}
			set
			{
				securityFlagSetAfterProgram = value;
			}
		}

		[PropertyOrder(4)]
		[TypeConverter(typeof(EnableStateModeConverter))]
		[DefaultValue(EnableStateMode.Disable)]
		[CategoryOrder(5)]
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

		[CategoryOrder(6)]
		[Category("SecurityFlagSetting")]
		[PropertyOrder(1)]
		[TypeConverter(typeof(EnableStateModeConverter))]
		[DefaultValue(EnableStateMode.Disable)]
		public EnableStateMode BlockEraseDisabled
		{
			get
			{
				return blockEraseDisabled;
			}
			set
			{
				// The event fires only after the field has changed, so handlers reading
				// BlockEraseDisabled see the new value.
				if (this.blockEraseDisabled != value)
				{
					this.blockEraseDisabled = value;

					if (this.onBlockEraseDisabledChanged != null)
					{
						this.onBlockEraseDisabledChanged(this, new System.EventArgs());
					}
				}
			}
		}

		[CategoryOrder(6)]
		[Category("SecurityFlagSetting")]
		[DefaultValue(EnableStateMode.Disable)]
		[PropertyOrder(2)]
		[TypeConverter(typeof(EnableStateModeConverter))]
		public EnableStateMode ProgramDisabled
		{
			get
			{
				return programDisabled;
			}
			set
			{
				programDisabled = value;
			}
		}

		[Category("SecurityFlagSetting")]
		[CategoryOrder(6)]
		[PropertyOrder(3)]
		[TypeConverter(typeof(EnableStateModeConverter))]
		[DefaultValue(EnableStateMode.Disable)]
		public EnableStateMode BootBlockClusterReprogrammingDisabled
		{
			get
			{
				return bootBlockClusterReprogrammingDisabled;
			}
			set
			{
				if (this.bootBlockClusterReprogrammingDisabled != value)
				{
					this.bootBlockClusterReprogrammingDisabled = value;

					if (this.onBootBlockClusterReprogrammingDisabledChanged != null)
					{
						this.onBootBlockClusterReprogrammingDisabledChanged(this, new System.EventArgs());
					}
				}
			}
		}

		[PropertyOrder(4)]
		[TypeConverter(typeof(FsBlockTypeConverter))]
		[CategoryOrder(6)]
		[Category("SecurityFlagSetting")]
		public FSBlock FSBlock
		{
			get
			{
				return fsBlock;
			}
			set
			{
				fsBlock = value;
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
				this.standAloneModeType = value;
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
				this.logRecord = value;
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
				this.customResetTime = value;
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
				this.customWaitTime = value;
			}
		}

		[Browsable(false)]
		public static PropertyHolderNecelFlowF Instance
		{
			get
			{
				// Created lazily on first access and kept for the rest of the process.
				if (instance == null)
				{
					instance = new PropertyHolderNecelFlowF();
				}
				return instance;
			}
		}

		[Browsable(false)]
		public override PRMFile PRMFile
		{
			get
			{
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
		public bool IsParameterFileFlowF
		{
			get
			{
				// True once SetPropertyData has stored a parameter file.
				return !(parameterFile == null);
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



		public event EventHandler OnBlockEraseDisabledChanged
		{
			add
			{
				// Explicit add and remove over a private delegate field, so the setters and the
				// is...Changed helpers can test that field for null.
				onBlockEraseDisabledChanged = (EventHandler)Delegate.Combine(onBlockEraseDisabledChanged, value);
			}
			remove
			{
				onBlockEraseDisabledChanged = (EventHandler)Delegate.Remove(onBlockEraseDisabledChanged, value);
			}
		}

		public event EventHandler OnBootBlockClusterReprogrammingDisabledChanged
		{
			add
			{
				onBootBlockClusterReprogrammingDisabledChanged = (EventHandler)Delegate.Combine(onBootBlockClusterReprogrammingDisabledChanged, value);
			}
			remove
			{
				onBootBlockClusterReprogrammingDisabledChanged = (EventHandler)Delegate.Remove(onBootBlockClusterReprogrammingDisabledChanged, value);
			}
		}


		private PropertyHolderNecelFlowF()
		{
		}

		/// <summary>
		/// Points both operation areas at the new device, shows the data-flash properties only when
		/// the device has a data memory size, and resets the FS block range to its widest span.
		/// </summary>
		private void changeTarget()
		{
			int sigNo = getTargetDeviceNo();
			this.operationModeProgramArea.SelectedTargetDeviceNo = sigNo;

			if (this.parameterFile.SignatureSetting[sigNo].DMEMSIZE != 0)
			{
				this.operationModeDataArea.SelectedTargetDeviceNo = sigNo;
				SetBrowsableProperty("HexFileDataFlash", true);
				SetBrowsableProperty("OperationModeDataArea", true);
			}
			else
			{
				SetBrowsableProperty("HexFileDataFlash", false);
				SetBrowsableProperty("OperationModeDataArea", false);
				// Hiding the data area also sets its hex slot to None, so None is what ToByteArray
				// stores for a device without data memory.
				this.HexFileDataFlash = StickGangWriter.HexFileManagement.HexFileSaveSlotNo.None;
			}
			NowSigNo = sigNo;

			if (fsBlock != null)
			{
				fsBlock.setSelectedTargetDeviceNo(sigNo);

				// The widest span is the first entry of the step-1 start collection and the last
				// entry of the step-1 end collection.
				ReadOnlyCollection<string> startlist = fsBlock.GetStartBlockCollection(1);
				ReadOnlyCollection<string> endlist = fsBlock.GetEndBlockCollection(1);
				fsBlock.End = endlist[endlist.Count - 1];
				fsBlock.Start = startlist[0];
			}
		}


		private void initializeDeviceCategoryFromSettingFile()
		{
			try
			{
				this.settingFileName = settingFile.SfName;
				this.parameterFileName = settingFile.PfName;
				// SigNo from the setting file indexes SignatureSetting; an index past its end
				// throws and is wrapped below.
				this.targetDevice = parameterFile.SignatureSetting[settingFile.SigNo].DEVNAME;
				NowSigNo = getTargetDeviceNo();
			}
			catch (Exception ex)
			{
				// Exceptions whose exact type is Exception or SystemException are rethrown
				// unchanged; any derived type is wrapped in InvalidOperationException with the
				// original as its inner exception.
				if (ex.GetType() == typeof(Exception) || ex.GetType() == typeof(SystemException))
				{
					throw;
				}
				else
				{
					throw new InvalidOperationException("Initialization failed.", ex);
				}
			}
		}
		private void initializeSupplyVoltage()
		{
			try
			{
				this.volTageType = settingFile.Vdd;
				if (volTageType == VolTageType.OutputTarget)
				{
					// Same conversion as in the VolTageType setter: ClkMod 0x50 becomes "50" and
					// then "5.0".
					targetVoltageInput = string.Format("{0:X2}", settingFile.ClkMod);
					targetVoltageInput = targetVoltageInput.Insert(1, ".");
					SetBrowsableProperty("TargetVoltageInput", true);
				}
				else
				{
					SetBrowsableProperty("TargetVoltageInput", false);
				}
			}
			catch (Exception ex)
			{
				if (ex.GetType() == typeof(Exception) || ex.GetType() == typeof(SystemException))
				{
					throw;
				}
				else
				{
					throw new InvalidOperationException("Initialization failed.", ex);
				}
			}
		}

		private void initializeCommunicationIntaerfaceToDeviceFromSettingFile()
		{
			try
			{
                // New setting files take the parameter file's default communication mode; older
                // ones use the mode number they stored.
                if (settingFile.IsNewSettingFile)
                {
                    this.communicationType = parameterFile.CommunicationModeSetting[parameterFile.ComDef].CSTRING;
                }
                else
                {
                    this.communicationType = parameterFile.CommunicationModeSetting[settingFile.CMMNO].CSTRING;
                }
                // Starts at the first table rate and switches to the stored rate only if it is one
                // of the table entries; a stored 9600 would show "500000 bps".
                this.speed = string.Format("{0,0:D} bps", baudrateTable[0]);
				for (int idx = 0; idx < baudrateTable.Length; idx++)
				{
					if (baudrateTable[idx] == settingFile.Bps)
					{
						this.speed = string.Format("{0,0:D} bps", settingFile.Bps);
						break;
					}
				}
			}
			catch (Exception ex)
			{
				if (ex.GetType() == typeof(Exception) || ex.GetType() == typeof(SystemException))
				{
					throw;
				}
				else
				{
					throw new InvalidOperationException("Initialization failed.", ex);
				}
			}
		}

		private void initializeCommandOptions()
		{
			// Each bit of the stored Co flags maps to one Enable/Disable property.
			if ((this.settingFile.Co & CommandOptionsType.BlankCheckBeforeErase) == CommandOptionsType.BlankCheckBeforeErase)
			{
				this.BlankCheckBeforeErase = EnableStateMode.Enable;
			}
			else
			{
				this.BlankCheckBeforeErase = EnableStateMode.Disable;
			}
			if ((this.settingFile.Co & CommandOptionsType.ReadVerifyAfterProgram) == CommandOptionsType.ReadVerifyAfterProgram)
			{
				this.ReadVerifyAfterProgram = EnableStateMode.Enable;
			}
			else
			{
				this.ReadVerifyAfterProgram = EnableStateMode.Disable;
			}
			if ((this.settingFile.Co & CommandOptionsType.SecurityFlagSetAfterProgram) == CommandOptionsType.SecurityFlagSetAfterProgram)
			{
				this.SecurityFlagSetAfterProgram = EnableStateMode.Enable;
			}
			else
			{
				this.SecurityFlagSetAfterProgram = EnableStateMode.Disable;
			}
			if ((this.settingFile.Co & CommandOptionsType.ChecksumAfterProgram) == CommandOptionsType.ChecksumAfterProgram)
			{
				this.ChecksumAfterProgram = EnableStateMode.Enable;
			}
			else
			{
				this.ChecksumAfterProgram = EnableStateMode.Disable;
			}

			// Same rule as in the Mod setter, applied here because loading bypasses that setter.
			if (this.operationAreaType == OperationAreaType.Block)
			{
				this.ChecksumAfterProgram = EnableStateMode.Disable;
				SetReadOnlyProperty("ChecksumAfterProgram", true);
			}
			else
			{
				SetReadOnlyProperty("ChecksumAfterProgram", false);
			}
		}

		private void initializeSecurityFlagSettings()
		{
            if (!settingFile.IsNewSettingFile)
            {
                // Older files are converted with 255 minus the stored value, newer files are used
                // as stored; an old value of 255 becomes 0, which the is...Disabled helpers report
                // as Disable for every flag.
                this.sflg = (SecurityFlagSettingNecelNewFlow)(255 - ((int)(settingFile.Sf)));
            }
            else
            {
                this.sflg = settingFile.Sf;
            }
			// The helpers assign fields directly, so the change events do not fire while loading.
			initializeBlockEraseDisabledFromSettingFile();
			initializeProgramDisabledFromSettingFile();
			initializeBootBlockClusterReprogrammingDisabledFromSettingFile();
		}

		private void initializeBlockEraseDisabledFromSettingFile()
		{
			blockEraseDisabled = this.isBlockEraseDisabled();
		}

		private void initializeProgramDisabledFromSettingFile()
		{
			programDisabled = this.isProgramDisabled();
		}

		private void initializeBootBlockClusterReprogrammingDisabledFromSettingFile()
		{
			bootBlockClusterReprogrammingDisabled = this.isBootBlockClusterReprogrammingDisabled();
		}

        /// <summary>
        /// Picks the Speed entry from the stored Bps: GetBpsMax returns the table positions of
        /// BpsMax into min and of BpsMin into max_cur, and GetBpsCur returns the stored rate's
        /// offset from min, used here as the table index. With BpsMax 500000, BpsMin 115200 and Bps
        /// 250000 the offset is 1, giving "250000 bps".
        /// </summary>
        public void CommunicationInterface(int cur)
        {
			int cnt = 0;
			int max, min, max_cur;

			// 500000 250000 115200
			max = GetBpsMax(out min, out max_cur);
			cnt = GetBpsCur(min, max_cur, (int)this.settingFile.Bps);

			Speed = string.Format("{0:D1} bps", baudrateTable[cnt]);
		}

		public static bool GetMultiParameter(byte multiParameter, ref string multiString)
		{
			// A zero byte returns false and leaves multiString untouched; otherwise the high and
			// low nibbles become the two digits, so 0x10 gives "1.0" and 0x25 gives "2.5".
			if ((multiParameter & 0xFF) != 0x00)
			{
				int multiCount = (multiParameter & 0xF0) >> 4;
				int multiDiv = multiParameter & 0x0F;
				multiString = string.Format("{0:D1}.{1:D1}", multiCount, multiDiv);
				return true;
			}

			return false;
		}

		public bool CheckMulti(byte[] multiParameter, int multiParameterCount)
		{
			int forCount = 0;

			// True as soon as one of the first multiParameterCount bytes is nonzero; all zeros, or
			// a count of 0, returns false.
			for (forCount = 0; forCount < multiParameterCount; forCount++)
			{
				if (multiParameter[forCount] != 0)
					break;
			}

			if (forCount >= multiParameterCount)
				return false;
			return true;
		}

        /// <summary>
        /// Returns through end the table position of BpsMin and through start that of BpsMax, each
        /// 3 when the rate is not in the table, and gives their distance, at least 1. For 500000
        /// and 115200, start is 0, end is 2 and the result is 2.
        /// </summary>
        public int GetBpsMax(out int start, out int end)
        {
            int index;
            for (index = 0; index < BAUDRATE_TABLE_COUNT; index++)
            {
                if (parameterFile.BpsMin == baudrateTable[index])
                    break;
            }
            end = index;
            for (index = 0; index < BAUDRATE_TABLE_COUNT; index++)
            {
                if (parameterFile.BpsMax == baudrateTable[index])
                    break;
            }
            start = index;
            if ((end - start) <= 0)
            {
                return 1;
            }
            return (end - start);
        }

        /// <summary>
        /// Scans from start while the index is at most end minus start, counting steps in cur; a
        /// match returns the steps taken and no match returns 0. For start 0, end 2 and dstBps
        /// 115200, the match comes at index 2 with cur 2.
        /// </summary>
        public int GetBpsCur(int start, int end, int dstBps)
        {
            int index;
            int cur;
            int max = end - start;
            if (max <= 0)
            {
                max = 1;
            }
            if ((max > 0) || (start == end))
            {
                cur = 0;
                for (index = start; index <= max; index++, cur++)
                {
                    if (dstBps == baudrateTable[index])
                        break;
                }
                if (index > max)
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

		public bool isOnBootBlockClusterReprogrammingDisabledChanged()
		{
			if (this.onBootBlockClusterReprogrammingDisabledChanged == null)
			{
				return false;
			}
			return true;
		}

		public bool isOnBlockEraseDisabledChanged()
		{
			if (this.onBlockEraseDisabledChanged == null)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Maps the names Chip and Block to their enum values; any other text comes back unchanged
		/// as a string.
		/// </summary>
		public object OperationAreaConvertTo(string str)
		{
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

		public override void SetPropertyData(PRMFile prmFile, SETFile setFile)
		{
			// The casts throw InvalidCastException when the files belong to another flow type.
			parameterFile = (PRMFileNecelFlowF)prmFile;
			settingFile = (SETFileNecelFlowF)setFile;
			referenceSettingFile();
		}

        public override ReadOnlyCollection<string> GetSckItemCollection()
        {
            throw new Exception("The method or operation is not implemented.");
        }

		/// <summary>
		/// With BpsMax 500000 and BpsMin 115200, start is 0, end is 2 and the list holds all three
		/// rates. With 250000 and 115200, start is 1, max is 1 and both rates are listed.
		/// </summary>
		public override ReadOnlyCollection<string> GetUartItemCollection()
		{
			int start = 0;
			int end = 0;
			int i;

			for (i = 0; i < baudrateTable.Length; i++)
			{
				if (parameterFile.BpsMax == baudrateTable[i])
				{
					start = i;
				}
				else if (parameterFile.BpsMin == baudrateTable[i])
				{
					end = i;
				}
			}

			int max = end - start;
			max = max <= 0 ? 1 : max;

			List<string> list = new List<string>();
			// The length check keeps the index inside the table when start plus max runs past its
			// end, as with start 2 and max 1.
			for (int index = start; index <= start + max && index < baudrateTable.Length; index++)
			{
				string str = string.Format(BaudRateUnitString, baudrateTable[index]);
				list.Add(str);
			}

			return new ReadOnlyCollection<string>(list);
		}

		public override ReadOnlyCollection<VolTageType> GetVoltageCollection()
		{
			List<VolTageType> list = new List<VolTageType>();

			if (IsParameterFileFlowF)
			{
				// VddMax selects how many supply choices are offered: 80 gives three, 51 gives two
				// and any other value only OutputTarget; with no parameter file the list is empty.
				if (parameterFile.VddMax == 80)
				{
					list.Add(VolTageType.OutputTarget);
					list.Add(VolTageType.Output33V);
					list.Add(VolTageType.Output5V);
				}
				else if (parameterFile.VddMax == 51)
				{
					list.Add(VolTageType.OutputTarget);
					list.Add(VolTageType.Output33V);
				}
				else
				{
					list.Add(VolTageType.OutputTarget);
				}
			}

			return new ReadOnlyCollection<VolTageType>(list);
		}

		public override ReadOnlyCollection<string> GetBootBlockEndCollection(int step)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override ReadOnlyCollection<StandAloneModeType> GetStandardAloneModeCollection()
		{
			List<StandAloneModeType> list = new List<StandAloneModeType>();
			list.Add(StandAloneModeType.EPV);
			list.Add(StandAloneModeType.VerifyOnly);
			list.Add(StandAloneModeType.EraseOnly);
			list.Add(StandAloneModeType.BlankCheckOnly);
			list.Add(StandAloneModeType.NoOperation);
			return new ReadOnlyCollection<StandAloneModeType>(list);
		}

		public override byte GetNowSigNo()
		{
			// The cast to byte keeps only the low eight bits of nowSigNo.
			return (byte)(this.nowSigNo);
		}

		public override bool checkCustomResetTime()
		{
			uint value = 0;

			// Accepts only text that parses as an unsigned integer from 0 to 4000; 4000 times
			// RESET_TIME_NANO_UNIT is 4,000,000,000, which still fits in the uint that ToByteArray
			// computes.
			if (uint.TryParse(CustomResetTime, out value) == false)
			{
				return false;
			}

			if (value > 4000)
			{
				return false;
			}

			return true;
		}

		public override bool checkCustomWaitTime()
		{
			uint value = 0;

			// Same rule as checkCustomResetTime, applied to the wait time that ToByteArray scales
			// into RdTime.
			if (uint.TryParse(CustomWaitTime, out value) == false)
			{
				return false;
			}

			if (value > 4000)
			{
				return false;
			}

			return true;
		}

		[Browsable(false)]
		public override bool IsPropertyNECEL
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Clears the setting file's scalar fields to zero or fixed defaults first, so a value
		/// found nowhere below is saved as that default rather than as whatever the loaded file
		/// held.
		/// </summary>
		public override byte[] ToByteArray()
		{
			this.settingFile.SCrc = (uint)0;
			this.settingFile.SfName = "";
			this.settingFile.PfName = "";
            this.settingFile.SigNo = (byte)0x00;

			int i;
			int j;

            this.settingFile.SaveNo = (byte)0x00;
			this.settingFile.Vdd = VolTageType.OutputTarget;
            this.settingFile.CMMNO = (byte)0x00;
            this.settingFile.CMOD = (CmodType)0x00;
            this.settingFile.FLMDp = (byte)0x00;
			this.settingFile.CFLG = (CustomFlagType)0x00;
			this.settingFile.Clkx1 = (uint)0;
            this.settingFile.ClkMod = (byte)0x00;
            this.settingFile.Multi = (byte)0x00;
			this.settingFile.Co = (CommandOptionsType)0x00;
			this.settingFile.Sf = (SecurityFlagSettingNecelNewFlow)0x00;
            this.settingFile.Rs[0] = (byte)0x00;
            this.settingFile.Rs[1] = (byte)0x00;
            this.settingFile.Rs[2] = (byte)0x00;
            this.settingFile.BType = ShowAddressType.Block;
            this.settingFile.FsStart = (ushort)0x00;
            this.settingFile.FsEnd = (ushort)0x00;
            this.settingFile.Sa = StandAloneModeType.NoOperation;
            this.settingFile.Count = (byte)0x00;
            this.settingFile.RTime = (uint)0x00;
            this.settingFile.RdTime = (uint)0x00;

            // Saving marks the file with the version returned by GetNewSetFileVer.
            this.settingFile.SettingFileVersion = settingFile.GetNewSetFileVer();

			settingFile.PfName = parameterFileName;

			// SetFileName
			char[] fileName = new char[PropertyHolder.SET_FILENAME_MAXLEN];

			// Pads the name to SET_FILENAME_MAXLEN: its characters, one '\0', then spaces. With a
			// maximum of 4, "AB" becomes 'A', 'B', '\0', ' '; a name of full length or longer is
			// cut to the maximum with no '\0'.
			for (i = 0; i < PropertyHolder.SET_FILENAME_MAXLEN; i++)
			{
				if (i < settingFileName.Length)
				{
					fileName[i] = settingFileName[i];
				}
				else if (i == settingFileName.Length)
				{
					fileName[i] = '\0';
				}
				else
				{
					fileName[i] = ' ';
				}
			}
			settingFile.SfName = new string(fileName);
			settingFile.SCrc = parameterFile.PCrc;

			settingFile.Flow = parameterFile.Flow;

			settingFile.TypeR = parameterFile.TypeR;
			settingFile.TypeSi = parameterFile.TypeSi;
			settingFile.TypeB = parameterFile.TypeB;
			settingFile.TypeE = parameterFile.TypeE;
			settingFile.TypeSe = parameterFile.TypeSe;
			settingFile.TypeRd = parameterFile.TypeRd;

			for (i = 0; i < parameterFile.CommunicationModeSetting.Length; i++)
			{
				// Modes are matched by text with trailing nulls removed; when none matches, FLMDp,
				// CMOD, CMMNO and CFLG keep the zeros set above.
				if (this.communicationType.TrimEnd('\0') == parameterFile.CommunicationModeSetting[i].CSTRING.TrimEnd('\0'))
				{
					settingFile.FLMDp = parameterFile.CommunicationModeSetting[i].FLMD;
					settingFile.CMOD = (CmodType)parameterFile.CommunicationModeSetting[i].CMOD;
                    settingFile.CMMNO = (byte)i;
					settingFile.CFLG = parameterFile.CommunicationModeSetting[i].CFLG;
					break;
				}
			}

			// 0x10 reads as "1.0" through GetMultiParameter.
			settingFile.Multi = 0x10;
            settingFile.Vdd = this.volTageType;
            if (settingFile.Vdd == VolTageType.OutputTarget)
            {
                // Reverses the load format: "3.3" without its dot is "33", parsed as hex into
                // 0x33.
                settingFile.ClkMod = Convert.ToByte(this.targetVoltageInput.Remove(1, 1), 16);
            }
            else
            {
                settingFile.ClkMod = (byte)0x01;
            }

			// Co was cleared above, so only the options enabled now are ORed in.
			if (this.BlankCheckBeforeErase == EnableStateMode.Enable)
			{
				settingFile.Co |= CommandOptionsType.BlankCheckBeforeErase;
			}
			if (this.ReadVerifyAfterProgram == EnableStateMode.Enable)
			{
				settingFile.Co |= CommandOptionsType.ReadVerifyAfterProgram;
			}
			if (this.SecurityFlagSetAfterProgram == EnableStateMode.Enable)
			{
				settingFile.Co |= CommandOptionsType.SecurityFlagSetAfterProgram;
			}
			if (this.ChecksumAfterProgram == EnableStateMode.Enable)
			{
				settingFile.Co |= CommandOptionsType.ChecksumAfterProgram;
			}

			// Enabled flags are subtracted from 0xFF, so an enabled flag is stored as a cleared
			// bit: block erase plus boot block gives 0xFF - 0x06 = 0xF9, and all three give 0xE9.
			int sf = 0xFF;
			int sfWrk = 0x00;

			if (this.blockEraseDisabled == EnableStateMode.Enable)
			{
				sfWrk += 0x04;
			}
			if (this.programDisabled == EnableStateMode.Enable)
			{
				sfWrk += 0x10;
			}
			if (this.bootBlockClusterReprogrammingDisabled == EnableStateMode.Enable)
			{
				sfWrk += 0x02;
			}

			sf -= sfWrk;

			settingFile.Sf = (SecurityFlagSettingNecelNewFlow)sf;



			// LogRecord's enum value is stored as the count byte, the reverse of the cast used
			// when loading.
			settingFile.Count = (byte)this.LogRecord;
			settingFile.Sa = this.StandAloneModeType;
			settingFile.BcType = ShowAddressType.Block;

			settingFile.VddMin = this.parameterFile.VddMin;
			settingFile.Sck = this.parameterFile.SckDef;

			// Takes the digits before the first space, so "250000 bps" gives 250000; text without
			// a space makes IndexOf return -1 and Substring throw.
			int index = speed.IndexOf(' ');
			string tmp = speed.Substring(0, index);

			settingFile.Bps = uint.Parse(tmp);

			// uint.Parse throws on any text that checkCustomResetTime would reject, so those
			// checks need to pass before saving; "100" stores 100,000,000.
			uint temp = uint.Parse(CustomResetTime);
			settingFile.RTime = temp * RESET_TIME_NANO_UNIT;

			temp = uint.Parse(CustomWaitTime);
			settingFile.RdTime = temp * RESET_TIME_NANO_UNIT;

			// One Sg2Time object is filled twice; each result is turned into bytes and read as a
			// uint before the object is filled again.
			Sg2Time sg2Time = new Sg2Time();
			Sg2Time.GetSg2TimeValue(settingFile.RTime, sg2Time);
			settingFile.RTimeT = BitConverter.ToUInt32(Sg2Time.ToByteArray(sg2Time), 0);

			Sg2Time.GetSg2TimeValue(settingFile.RdTime, sg2Time);
			settingFile.RdTimeT = BitConverter.ToUInt32(Sg2Time.ToByteArray(sg2Time), 0);

			// getSigNo looks the device up by name again and falls back to entry 0 when no name
			// matches.
			var sigNo = getSigNo();
			settingFile.SIG = parameterFile.SignatureSetting[sigNo].SIG;
			settingFile.PMEMSIZE = parameterFile.SignatureSetting[sigNo].PMEMSIZE;

			// The block number saved is the position of Start in the step-1 collection, and the
			// address is the hex value of that entry's text after its first four characters; Start
			// has to be one of the entries, since indexing at Count throws. An empty Start saves
			// block 0 and the first entry's address.
			if (this.operationModeProgramArea.Start != string.Empty)
			{
				ushort j_blk = 0;
				ReadOnlyCollection<string> pStartBlockCollection = this.operationModeProgramArea.GetStartBlockCollection(1);
				for (j_blk = 0; j_blk < pStartBlockCollection.Count; j_blk++)
				{
					if (pStartBlockCollection[j_blk] == this.operationModeProgramArea.Start)
					{
						break;
					}
				}
				settingFile.PSBLOCK = j_blk;
				settingFile.SBADD = Convert.ToUInt32(pStartBlockCollection[j_blk].Remove(0, 4), 16);
			}
			else
			{
				ReadOnlyCollection<string> pStartBlockCollection = this.operationModeProgramArea.GetStartBlockCollection(1);
				settingFile.PSBLOCK = (ushort)0x00;
				settingFile.SBADD = Convert.ToUInt32(pStartBlockCollection[0].Remove(0, 4), 16);
			}
			// An empty End saves the last entry, at position Count minus 1, and its address.
			if (this.operationModeProgramArea.End != string.Empty)
			{
				ushort j_blk = 0;
				ReadOnlyCollection<string> pEndBlockCollection = this.operationModeProgramArea.GetEndBlockCollection(1);
				for (j_blk = 0; j_blk < pEndBlockCollection.Count; j_blk++)
				{
					if (pEndBlockCollection[j_blk] == this.operationModeProgramArea.End)
					{
						break;
					}
				}
				settingFile.PEBLOCK = j_blk;
				settingFile.EBADD = Convert.ToUInt32(pEndBlockCollection[j_blk].Remove(0, 4), 16);
			}
			else
			{
				ReadOnlyCollection<string> pEndBlockCollection = operationModeProgramArea.GetEndBlockCollection(1);
				settingFile.PEBLOCK = (ushort)(pEndBlockCollection.Count - 1);
				settingFile.EBADD = Convert.ToUInt32(pEndBlockCollection[pEndBlockCollection.Count - 1].Remove(0, 4), 16);
			}
			settingFile.MOD = this.Mod;

			settingFile.SigNo = (byte)sigNo;
			settingFile.BType = ShowAddressType.Block;

			settingFile.SaveNo = (byte)sigNo;
			settingFile.PBLOCK = parameterFile.SignatureSetting[sigNo].PBLOCK;
			settingFile.MEMBO = parameterFile.SignatureSetting[sigNo].PMEMBO;
			settingFile.DFWV1 = parameterFile.SignatureSetting[sigNo].DFWV1;
			settingFile.DFWV2 = parameterFile.SignatureSetting[sigNo].DFWV2;
			settingFile.DFWV3 = parameterFile.SignatureSetting[sigNo].DFWV3;
			settingFile.DFWV4 = parameterFile.SignatureSetting[sigNo].DFWV4;


			settingFile.DMEMSIZE = parameterFile.SignatureSetting[sigNo].DMEMSIZE;

			// Data-area block numbers are written only for devices with data memory, otherwise
			// they and DSADD are zero; an empty Start or End leaves DSBLOCK or DEBLOCK as it was.
			if (settingFile.DMEMSIZE != 0)
			{
				if (this.operationModeDataArea.Start != string.Empty)
				{
					ushort j_blk = 0;
					ReadOnlyCollection<string> pStartBlockCollection = this.operationModeDataArea.GetStartBlockCollection(1);
					for (j_blk = 0; j_blk < pStartBlockCollection.Count; j_blk++)
					{
						if (pStartBlockCollection[j_blk] == this.operationModeDataArea.Start)
						{
							break;
						}
					}
					settingFile.DSBLOCK = j_blk;
				}

				if (this.operationModeDataArea.End != string.Empty)
				{
					ushort j_blk = 0;
					ReadOnlyCollection<string> pEndBlockCollection = this.operationModeDataArea.GetEndBlockCollection(1);
					for (j_blk = 0; j_blk < pEndBlockCollection.Count; j_blk++)
					{
						if (pEndBlockCollection[j_blk] == this.operationModeDataArea.End)
						{
							break;
						}
					}
					settingFile.DEBLOCK = j_blk;
				}
				// The data area's start is the entry at DMEMBO + DBLOCK - 1 minus the data size; an entry
				// of 0x1000 with a size of 0x400 gives 0xC00. DBLOCK must be at least 1 whenever
				// DMEMSIZE is nonzero.
				settingFile.DSADD = parameterFile.DataMemoryBlock[parameterFile.SignatureSetting[sigNo].DMEMBO + parameterFile.SignatureSetting[sigNo].DBLOCK - 1] - parameterFile.SignatureSetting[sigNo].DMEMSIZE;
			}
			else
			{
				settingFile.DSBLOCK = 0x00;
				settingFile.DEBLOCK = 0x00;
				settingFile.DSADD = 0;
			}

			settingFile.DBLOCK = parameterFile.SignatureSetting[sigNo].DBLOCK;
			settingFile.DMEMBO = parameterFile.SignatureSetting[sigNo].DMEMBO;

			// Prog Memory
			uint[] progMemoryBlock = parameterFile.ProgMemoryBlock;
			int pblock = parameterFile.SignatureSetting[sigNo].PBLOCK;
			int pmembo = parameterFile.SignatureSetting[sigNo].PMEMBO;

			// The whole 1024-entry table is zeroed first, then PBLOCK entries are copied from
			// PMEMBO onward: with PMEMBO 8 and PBLOCK 3, parameter entries 8, 9 and 10 land in 0,
			// 1 and 2.
			for (i = 0; i < 1024; i++)
			{
				settingFile.ProgMemBlock[i] = 0x00000000;
			}
			int pblockCount = pblock;
			for (i = 0; i < pblockCount; i++)
			{
				settingFile.ProgMemBlock[i] = progMemoryBlock[i + pmembo];
			}

			// Parameter
			int prmblock = parameterFile.SignatureSetting[sigNo].PRMB - 1;
			int prmCnt;

			prmCnt = settingFile.GetParameterTablePrmCnt();
			for (i = 0; i < prmCnt; i++)
			{
				settingFile.PrmBlock[i] = parameterFile.PrmBlock[prmblock, i];
			}

			prmCnt = settingFile.GetKTablePrmCnt();
			for (i = 0; i < prmCnt; i++)
			{
				settingFile.KTable[i] = parameterFile.KValueNormal[i];
			}

			settingFile.HexFileProgSlotType = this.hexFileProgramFlash;
			settingFile.HexFileDataSlotType = this.hexFileDataFlash;

			// Data Memory
			uint[] dataMemoryBlock = parameterFile.DataMemoryBlock;
			pblock = parameterFile.SignatureSetting[sigNo].DBLOCK;
			pmembo = parameterFile.SignatureSetting[sigNo].DMEMBO;

			// Same copy as for program memory, driven by DBLOCK and DMEMBO; a DBLOCK of 0 leaves
			// the table all zeros.
			for (i = 0; i < 1024; i++)
			{
				settingFile.DataMemBlock[i] = 0x00000000;
			}
			pblockCount = pblock;
			for (i = 0; i < pblockCount; i++)
			{
				settingFile.DataMemBlock[i] = dataMemoryBlock[i + pmembo];
			}

            // FS start and end are saved as positions in their step-1 collections; an empty or
            // unmatched value leaves the zero set at the top.
            if (this.fsBlock.Start != "")
            {
                ReadOnlyCollection<string> startBlockCollection = this.fsBlock.GetStartBlockCollection(1);
                for (j = 0; j < startBlockCollection.Count; j++)
                {
                    if (startBlockCollection[j] == this.fsBlock.Start)
                    {
                        settingFile.FsStart = (ushort)j;
                        break;
                    }
                }
            }
            if (this.fsBlock.End != "")
            {
                ReadOnlyCollection<string> endBlockCollection = this.fsBlock.GetEndBlockCollection(1);
                for (j = 0; j < endBlockCollection.Count; j++)
                {
                    if (endBlockCollection[j] == this.fsBlock.End)
                    {
                        settingFile.FsEnd = (ushort)j;
                        break;
                    }
                }
            }

			// The bytes are produced by the setting file itself, which keeps the saved values
			// after this call.
			return settingFile.ToByteArray();
		}

		public override FlowType GetFlowType()
		{
			return settingFile.Flow;
		}

		/// <summary>
		/// Order matters: the device step sets nowSigNo, which the data-memory check below reads,
		/// and operationAreaType goes straight to the field because the Mod setter writes to the
		/// area objects that are only created afterwards. Any exception ends loading at that step
		/// with no message, leaving the later fields as they were.
		/// </summary>
		private void referenceSettingFile()
		{

			try
			{
				initializeDeviceCategoryFromSettingFile();
				initializeSupplyVoltage();
				initializeCommunicationIntaerfaceToDeviceFromSettingFile();
				operationAreaType = settingFile.MOD;


				hexFileProgramFlash = settingFile.HexFileProgSlotType;
				// Each area object gets both files and the block type that selects program or data
				// memory.
				operationModeProgramArea = new OperationModeNecelNewFlow(parameterFile, settingFile, UseBlockType.PROGRAM_TYPE);
				hexFileDataFlash = settingFile.HexFileDataSlotType;
				operationModeDataArea = new OperationModeNecelNewFlow(parameterFile, settingFile, UseBlockType.DATA_TYPE);
				if (parameterFile.SignatureSetting[nowSigNo].DMEMSIZE == 0x00000000)
				{
					SetBrowsableProperty("HexFileDataFlash", false);
					SetBrowsableProperty("OperationModeDataArea", false);
				}
				else
				{
					SetBrowsableProperty("HexFileDataFlash", true);
					SetBrowsableProperty("OperationModeDataArea", true);
				}

				initializeCommandOptions();
				initializeSecurityFlagSettings();

				// A new FS block is built from both files on every load and then shown.
				fsBlock = new FSBlock(parameterFile, settingFile);
				this.SetBrowsableProperty("FSBlock", true);

				StandAloneModeType = settingFile.Sa;
				LogRecord = (EnableStateMode)(settingFile.Count);

				this.SetBrowsableProperty("CustomWaitTime", true);
				// Divides by the factor ToByteArray multiplies by, so 100,000,000 becomes "100";
				// any remainder is dropped.
				uint resetTimeMs = settingFile.RTime / RESET_TIME_NANO_UNIT;
				CustomResetTime = resetTimeMs.ToString();
				resetTimeMs = settingFile.RdTime / RESET_TIME_NANO_UNIT;
				CustomWaitTime = resetTimeMs.ToString();
			}
			catch (Exception)
			{
				return;
			}
		}

		private EnableStateMode isBlockEraseDisabled()
		{
			// An all-zero flag set reports Disable without testing any bit.
			if (this.sflg == (SecurityFlagSettingNecelNewFlow)0)
			{
				return EnableStateMode.Disable;
			}

			if ((this.sflg & SecurityFlagSettingNecelNewFlow.BlockEraseDisabled) == SecurityFlagSettingNecelNewFlow.BlockEraseDisabled)
			{
				return EnableStateMode.Enable;
			}
			else
			{
				return EnableStateMode.Disable;
			}
		}

		private EnableStateMode isProgramDisabled()
		{
			if (this.sflg == (SecurityFlagSettingNecelNewFlow)0)
			{
				return EnableStateMode.Disable;
			}

			if ((this.sflg & SecurityFlagSettingNecelNewFlow.ProgramDisabled) == SecurityFlagSettingNecelNewFlow.ProgramDisabled)
			{
				return EnableStateMode.Enable;
			}
			else
			{
				return EnableStateMode.Disable;
			}
		}

		private EnableStateMode isReadDisabled()
		{
			if (this.sflg == (SecurityFlagSettingNecelNewFlow)0)
			{
				return EnableStateMode.Disable;
			}

			if ((this.sflg & SecurityFlagSettingNecelNewFlow.ReadDisabled) == SecurityFlagSettingNecelNewFlow.ReadDisabled)
			{
				return EnableStateMode.Enable;
			}
			else
			{
				return EnableStateMode.Disable;
			}
		}

		private EnableStateMode isBootBlockClusterReprogrammingDisabled()
		{
			if (this.sflg == (SecurityFlagSettingNecelNewFlow)0)
			{
				return EnableStateMode.Disable;
			}

			if ((this.sflg & SecurityFlagSettingNecelNewFlow.BootBlockDisabled) == SecurityFlagSettingNecelNewFlow.BootBlockDisabled)
			{
				return EnableStateMode.Enable;
			}
			else
			{
				return EnableStateMode.Disable;
			}
		}

		/// <summary>
		/// Compares names with trailing nulls removed on both sides and returns the first match, or
		/// 0 when none matches.
		/// </summary>
		private int getSigNo()
		{
			int i;
			for (i = 0; i < parameterFile.SignatureSetting.Length; i++)
			{
				if (parameterFile.SignatureSetting[i].DEVNAME.TrimEnd('\0')
					== targetDevice.TrimEnd('\0'))
				{
					return (byte)i;
				}
			}
			return 0;
		}

		/// <summary>
		/// Accepts one to three characters that convert to a number from 0.1 to 5.5: "3.3" gives 33
		/// and passes, "6" gives 60 and fails, "3.35" fails on length. Every failure, a conversion
		/// error included, shows the input-voltage error box and returns false.
		/// </summary>
		private bool checkVoltageValue(string inputVol)
		{
			try
			{

				if (inputVol.Length <= 0 || inputVol.Length > 3)
				{
					throw new ArgumentException();
				}

				double dvalue = Convert.ToDouble(inputVol);
				dvalue *= (double)10;

				if (dvalue < (double)TARGET_VOLTAGE_INPUT_MIN || dvalue > (double)TARGET_VOLTAGE_INPUT_MAX)
				{
					throw new ArgumentException();
				}

			}
			catch (Exception)
			{
				MessageBox.Show(StickWriterMessageResources.MessageInputVoltageError
					, StickWriterMessageResources.MessageBoxTitleError
					, MessageBoxButtons.OK
					, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Trims nulls from both ends of each device name and compares it with targetDevice as it
		/// stands; the first match wins and no match gives 0.
		/// </summary>
		private int getTargetDeviceNo()
		{
			int i;
			int sigNo = 0;
			for (i = 0; i < parameterFile.SignatureSetting.Length; i++)
			{
				if (parameterFile.SignatureSetting[i].DEVNAME.Trim('\0') == targetDevice)
				{
					sigNo = i;
					break;
				}
			}
			return sigNo;
		}

	}
}
