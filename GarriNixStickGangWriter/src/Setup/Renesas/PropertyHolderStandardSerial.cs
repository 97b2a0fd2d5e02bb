/*
 * Holds the editable settings for a Renesas standard-serial programming setup and moves them
 * between a parameter (PRM) file object, a setting (SET) file object and a property grid.
 * SetPropertyData stores both file objects and copies the setting file's values into the fields.
 * While doing so it derives the device name, voltage, communication label and speed text, and
 * marks grid properties browsable or not for the chosen device and voltage. Setters for device,
 * voltage and communication type cascade into related fields, and the Get...Collection methods
 * build the choice lists offered for those properties. ToByteArray reverses the flow: it writes
 * each field back into the setting file object in a fixed order, computes derived time values and
 * returns that object's serialized bytes. One shared instance is reached through Instance, and
 * most members dereference both file objects, so SetPropertyData has to run first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using GarriNix.StickGangWriter.Setup.Renesas;
using GarriNix.StickGangWriter.ComponentModel;
using GarriNix.StickGangWriter.HexFileManagement;
using GarriNix.StickGangWriter.Setup.enumType;

namespace GarriNix.StickGangWriter.Setup.Renesas
{
    /// <summary>
    /// コマンドライン及びプロパティグリッド表示項目クラス。
    /// </summary>
    internal class PropertyHolderStandardSerial : PropertyHolder
    {
        #region 定数
        /// <summary>UARTTO2 mode1 ストリング テーブル</summary>
        public static readonly int[] mode1StringTable = new int[] { 9600, 19200, 38400, 57600, 115200 };
        /// <summary>UARTTO2 mode2 ストリング テーブル</summary>
        public static readonly int[] mode2StringTable = new int[] { 230400, 460800 };
        /// <summary>UARTTO2 mode3 ストリング テーブル</summary>
        public static readonly int[] mode3StringTable = new int[] { 250000, 500000 };
        #endregion

        #region メンバ変数
        // Display setting file name
        /// <summary>
        /// Settingfile名称。
        /// </summary>
        private string settingFileName;
        /// <summary>
        /// Parameterfile名称。
        /// </summary>
        private string parameterFileName;
        /// <summary>
        /// Target device。
        /// </summary>
        private string targetDevice;

        // supply voltage
        /// <summary>
        /// Voltage type。
        /// </summary>
        private VolTageType volTageType;
        /// <summary>
        /// TargetVoltageRange。
        /// </summary>
        private YesNoType targetVoltageRange;

        // communication type
        /// <summary>
        /// CommunicationType。
        /// </summary>
        private string communicationType;
        /// <summary>
        /// Speed。
        /// </summary>
        public string speed;

        // operation mode
        /// <summary>
        /// プログラムエリアに書き込むHEXファイル。
        /// </summary>
        private HexFileSaveSlotNo hexFileProgramFlash;
        /// <summary>
        /// データエリアに書き込むHEXファイル。
        /// </summary>
        private HexFileSaveSlotNo hexFileDataFlash;

        /// <summary>
        /// Security ID
        /// </summary>
        private SecurityID securityID;

        // standalone
        /// <summary>Stand alone mode</summary>
        private StandAloneModeType standAloneModeType;

        /// <summary>Log Record</summary>
        private EnableStateMode logRecord;

        // custom times
        private string customResetTime;
        /// <summary>
        /// The two custom times are kept as the text typed in the grid. checkCustomResetTime and
        /// checkCustomWaitTime test that text, and ToByteArray parses it with uint.Parse, which
        /// throws on non-numeric text.
        /// </summary>
        private string customWaitTime;
        #endregion

        /// <summary>
        /// シングルトン化用。
        /// </summary>
        private static PropertyHolderStandardSerial instance;

        /// <summary>
        /// PRMFileクラス
        /// </summary>
        public PRMFileRenesas parameterFile = null;
        /// <summary>
        /// setfileクラス
        /// </summary>
        public SETFileRenesas settingFile = null;

        #region プロパティーの宣言
        /// <summary>
        /// 設定ファイル名
        /// </summary>
        [CategoryOrder(1)]
        [PropertyOrder(1)]
        [Category("Device")]
        public string SettingFileName
        {
            get
            {
                return this.settingFileName;
            }

            set
            {
                // The name is only held here. ToByteArray copies it into the setting file's
                // SfName, and referenceSettingFile refills it from there.
                this.settingFileName = value;
            }
        }

        /// <summary>
        /// パラメータファイル名
        /// </summary>
        [CategoryOrder(1)]
        [PropertyOrder(2)]
        [Category("Device")]
        [ReadOnly(true)]
        public string ParameterFileName
        {
            get
            {
                return this.parameterFileName;
            }

            set
            {
                // ReadOnly blocks editing in the grid, but code can still set the value. The
                // stored name is written back to the setting file's PfName.
                this.parameterFileName = value;
            }
        }

        /// <summary>
        /// デバイス名
        /// </summary>
        [CategoryOrder(1)]
        [PropertyOrder(3)]
        [Category("Device")]
        [RefreshProperties(RefreshProperties.All)]
        [TypeConverter(typeof(TargetDeviceRenesasConverter))]
        public string TargetDevice
        {
            get
            {
                return this.targetDevice;
            }

            // The name is stored first because IsDataFlush finds the device by this field. The
            // setter therefore needs parameterFile to be set before it is called.
            set
            {
                // デバイス名
                this.targetDevice = value;
                // Data Flash
                if (this.IsDataFlush() == true)
                {
                    // HexFileDataFlash is made browsable only for a device whose signature entry
                    // reports a data memory size above zero.
                    SetBrowsableProperty("HexFileDataFlash", true);
                }
                else
                {
                    // For a device with no data flash, the slot is reset to None before the
                    // property is hidden. This way ToByteArray cannot write a hidden, stale
                    // selection to DataArea.
                    this.hexFileDataFlash = HexFileSaveSlotNo.None;
                    SetBrowsableProperty("HexFileDataFlash", false);
                }
            }
        }

        /// <summary>
        /// 電源電圧設定
        /// </summary>
        [Browsable(false)]
        public VolTageType VolTageType
        {
            get
            {
                return this.volTageType;
            }

            set
            {
                // The field is assigned before changeVoltageType runs, because that method reads
                // the new value through the VolTageType getter.
                this.volTageType = value;
                changeVoltageType();
            }
        }

        /// <summary>
        /// ターゲットデバイス動作範囲設定
        /// </summary>
        [Browsable(false)]
        public YesNoType TargetVoltageRange
        {
            get
            {
                return this.targetVoltageRange;
            }

            set
            {
                // Plain store. The value only matters in
                // setSettingFileDataFromSupplyVoltageCategory, and only when the voltage type is
                // OutputTarget.
                this.targetVoltageRange = value;
            }
        }

        /// <summary>
        /// 通信方式
        /// </summary>
        [CategoryOrder(3)]
        [PropertyOrder(1)]
        [Category("CommunicationType")]
        [TypeConverter(typeof(CommunicationTypeConverter))]
        public string CommunicationType
        {
            get
            {
                return this.communicationType;
            }

            set
            {
                // The setter picks a speed text right away, so Speed matches the chosen mode. If
                // the setting file is already in that mode, its baud rate is reused; otherwise the
                // first rate of that mode's table is used. It reads settingFile.Mode, so
                // settingFile must be set beforehand.
                this.communicationType = value;
                if (value == "Mode1")
                {
                    if (this.settingFile.Mode == FlowType.Mode1)
                    {
                        this.speed = this.GetSpeedStringFromSettingFile();
                    }
                    else
                    {
                        // With the Mode1 table this gives "9600 bps". The {0,0:D} format writes
                        // the integer in plain decimal with no padding.
                        this.speed = string.Format("{0,0:D} bps", PropertyHolderStandardSerial.mode1StringTable[0]);
                    }
                }
                else if (value == "Mode2")
                {
                    if (this.settingFile.Mode == FlowType.Mode2)
                    {
                        this.speed = this.GetSpeedStringFromSettingFile();
                    }
                    else
                    {
                        // The first Mode2 rate, giving "230400 bps".
                        this.speed = string.Format("{0,0:D} bps", PropertyHolderStandardSerial.mode2StringTable[0]);
                    }
                }
                else if (value == "Mode3")
                {
                    if (this.settingFile.Mode == FlowType.Mode3)
                    {
                        this.speed = this.GetSpeedStringFromSettingFile();
                    }
                    else
                    {
                        // The first Mode3 rate, giving "250000 bps".
                        this.speed = string.Format("{0,0:D} bps", PropertyHolderStandardSerial.mode3StringTable[0]);
                    }
                }
                else if (value == "GenericBoot")
                {
                    if (this.settingFile.Mode == FlowType.GenericBoot)
                    {
                        this.speed = this.GetSpeedStringFromSettingFile();
                    }
                    else
                    {
                        this.speed = string.Format("{0,0:D} bps", PropertyHolderStandardSerial.mode3StringTable[0]);
                    }
                }
            }
        }

        /// <summary>
        /// 通信速度
        /// </summary>
        [CategoryOrder(3)]
        [PropertyOrder(2)]
        [Category("CommunicationType")]
        [TypeConverter(typeof(SpeedTypeConverter))]
        public string Speed
        {
            get
            {
                return this.speed;
            }

            set
            {
                // The text must keep the "<digits> bps" shape, because
                // setSettingFileDataFromCommunicationCategory cuts it at the first space and
                // parses the digits.
                this.speed = value;
            }
        }

        /// <summary>
        /// プログラムエリアに書き込むHEXファイル設定
        /// </summary>
        [CategoryOrder(4)]
        [PropertyOrder(1)]
        [Category("OperationMode")]
        [TypeConverter(typeof(HexFileSaveSlotNoConverter))]
        public HexFileSaveSlotNo HexFileProgramFlash
        {
            get
            {
                return this.hexFileProgramFlash;
            }

            set
            {
                this.hexFileProgramFlash = value;
            }
        }

        /// <summary>
        /// データエリアに書き込むHEXファイル設定
        /// </summary>
        [CategoryOrder(4)]
        [PropertyOrder(2)]
        [Category("OperationMode")]
        [TypeConverter(typeof(HexFileSaveSlotNoConverter))]
        public HexFileSaveSlotNo HexFileDataFlash
        {
            get
            {
                return this.hexFileDataFlash;
            }

            set
            {
                // Besides grid edits, this can be forced to None by the TargetDevice setter or by
                // referenceSettingFile when the device has no data flash.
                this.hexFileDataFlash = value;
            }
        }

        /// <summary>
        /// セキュリティ ID 設定
        /// </summary>
        [CategoryOrder(5)]
        [PropertyOrder(1)]
        [Category("SecuritySettings")]
        [TypeConverter(typeof(SecurityIDConverter))]
        public SecurityID SecurityID
        {
            get
            {
                return securityID;
            }

            set
            {
                // setSettingFileDataFromSecuritySettingsCategory later reads this object's
                // DataCheckID strings as hexadecimal bytes.
                securityID = value;
            }
        }

        /// <summary>
        /// スタンドアロン動作設定
        /// </summary>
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

        /// <summary>
        /// ログレコード設定
        /// </summary>
        [Browsable(false)]
        public EnableStateMode LogRecord
        {
            get
            {
                return logRecord;
            }

            set
            {
                // The value is loaded by casting the setting file's Count byte and written back as
                // a byte, so the enum values and the stored byte share one numbering.
                logRecord = value;
            }
        }

        /// <summary>
        /// Reset wait time for Custom Command (ms)
        /// </summary>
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

        /// <summary>
        /// Command wait time for Custom Command (ms)
        /// </summary>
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

        /// <summary>
        /// シングルトン化用。
        /// </summary>
        [Browsable(false)]
        public static PropertyHolderStandardSerial Instance
        {
            get
            {
                // The object is created on the first read, and the same object is returned on
                // every later read. All callers therefore share one set of fields and file
                // references.
                if (PropertyHolderStandardSerial.instance == null)
                {
                    PropertyHolderStandardSerial.instance = new PropertyHolderStandardSerial();
                }

                return PropertyHolderStandardSerial.instance;
            }
        }

        /// <summary>
        /// パラメータファイルインターフェースプロパティ
        /// </summary>
        [Browsable(false)]
        public override bool IsPropertyNECEL
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        /// <summary>
        /// PRMFile
        /// </summary>
        [Browsable(false)]
        public override PRMFile PRMFile
        {
            // Returns the field. It is null before SetPropertyData, and also null if the object
            // passed there was not a PRMFileRenesas, because that method uses an as-cast.
            get { return this.parameterFile; }
        }

        /// <summary>
        /// SETFile
        /// </summary>
        [Browsable(false)]
        public override SETFile SETFile
        {
            // Returns the field. It is null before SetPropertyData, or when the object passed
            // there was not a SETFileRenesas.
            get { return this.settingFile; }
        }
        #endregion

        #region プロパティグリッドからの初期化
        /// <summary>
        /// プロパティグリッドを初期化する。
        /// </summary>
        private void initializeDeviceCategoryFromSettingFile()
        {
            try
            {
                // The names are copied from the setting file. The device name is then assigned
                // through the TargetDevice property rather than the field, so the data-flash
                // browsability is updated as part of loading.
                this.settingFileName = this.settingFile.SfName;
                this.parameterFileName = this.settingFile.PfName;
                // SigNo indexes the signature array. A number outside the array raises
                // IndexOutOfRangeException, which the catch below wraps.
                this.TargetDevice = this.parameterFile.Signature[this.settingFile.SigNo].DeviceName;
            }
            catch (Exception ex)
            {
                // Only an exception whose exact runtime type is Exception or SystemException is
                // rethrown unchanged. Any derived type, such as a NullReferenceException from a
                // missing file object, is wrapped in an InvalidOperationException that keeps the
                // original as its inner exception.
                if (ex.GetType() == typeof(Exception) || ex.GetType() == typeof(SystemException))
                {
                    throw;
                }

                throw new InvalidOperationException("Initialization failed.", ex);
            }
        }

        /// <summary>
        /// プロパティグリッドを初期化する。
        /// </summary>
        private void initializeSupplyVoltage()
        {
            try
            {
                // The field is assigned directly, which skips the VolTageType setter and its
                // changeVoltageType call. The same browsability logic then runs inline below.
                this.volTageType = this.settingFile.Vdd;
                // ターゲットデバイス動作範囲拡張の場合
                if (this.parameterFile.VST == FunctionSupportState.Support)
                {
                    // 各条件が満たされている場合
                    if (this.VolTageType == VolTageType.OutputTarget)
                    {
                        // TargetVoltageRange is made browsable only when the parameter file
                        // reports VST support and the voltage type is OutputTarget. In that case
                        // its Yes/No value is loaded from the setting file's Vstf flag. Any other
                        // combination hides it and leaves targetVoltageRange unchanged.
                        this.SetBrowsableProperty("TargetVoltageRange", true);

                        if (this.settingFile.Vstf == FunctionSupportState.Support)
                        {
                            this.TargetVoltageRange = YesNoType.Yes;
                        }
                        else
                        {
                            this.TargetVoltageRange = YesNoType.No;
                        }
                    }
                    else
                    {
                        this.SetBrowsableProperty("TargetVoltageRange", false);
                    }
                }
                else
                {
                    this.SetBrowsableProperty("TargetVoltageRange", false);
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
        /// プロパティグリッドを変更する。
        /// </summary>
        private void changeVoltageType()
        {
            // Same decision as in initializeSupplyVoltage, run each time VolTageType is set.
            // Switching to OutputTarget reloads TargetVoltageRange from the setting file and
            // overwrites any Yes/No chosen earlier in the grid.
            try
            {
                // ターゲットデバイス動作範囲拡張の場合
                if (this.parameterFile.VST == FunctionSupportState.Support)
                {
                    // 各条件が満たされている場合
                    if (this.VolTageType == VolTageType.OutputTarget)
                    {
                        this.SetBrowsableProperty("TargetVoltageRange", true);

                        if (this.settingFile.Vstf == FunctionSupportState.Support)
                        {
                            this.TargetVoltageRange = YesNoType.Yes;
                        }
                        else
                        {
                            this.TargetVoltageRange = YesNoType.No;
                        }
                    }
                    else
                    {
                        this.SetBrowsableProperty("TargetVoltageRange", false);
                    }
                }
                else
                {
                    this.SetBrowsableProperty("TargetVoltageRange", false);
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

        #region Define interface method
        /// <summary>
        /// ブートブロック開始終了アドレス
        /// </summary>
        /// <param name="step">Physical or Logic</param>
        /// <returns>ブートブロック開始終了アドレス</returns>
        public override ReadOnlyCollection<string> GetBootBlockEndCollection(int step)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// SckItem Collection
        /// </summary>
        /// <returns>SckItem Collection</returns>
        public override ReadOnlyCollection<string> GetSckItemCollection()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// スタンドアロン動作Collection
        /// </summary>
        /// <returns>スタンドアロン動作Collection</returns>
        public override ReadOnlyCollection<StandAloneModeType> GetStandardAloneModeCollection()
        {
            // EPV opens the list and NoOperation closes it. Verify, erase and blank-check are
            // added in between only for the two PRM types tested below.
            List<StandAloneModeType> standAloneModeItems = new List<StandAloneModeType>();
            standAloneModeItems.Add(StandAloneModeType.EPV);

            if (this.PRMFile is PRMFileStandardSerial)
            {
                standAloneModeItems.Add(StandAloneModeType.VerifyOnly);
                standAloneModeItems.Add(StandAloneModeType.EraseOnly);
                standAloneModeItems.Add(StandAloneModeType.BlankCheckOnly);
            }
            else if (this.PRMFile is PRMFileGenericBoot)
            {
                standAloneModeItems.Add(StandAloneModeType.VerifyOnly);
                standAloneModeItems.Add(StandAloneModeType.EraseOnly);
                standAloneModeItems.Add(StandAloneModeType.BlankCheckOnly);
            }
            else
            {
                // For any other PRM type, including a null PRMFile, the list is emptied, EPV
                // included, so only NoOperation is offered.
                standAloneModeItems.Clear();
            }

            standAloneModeItems.Add(StandAloneModeType.NoOperation);

            return new ReadOnlyCollection<StandAloneModeType>(standAloneModeItems);
        }

        /// <summary>
        /// 通信方式Collection
        /// </summary>
        /// <returns>通信方式Collection</returns>
        public override ReadOnlyCollection<string> GetUartItemCollection()
        {
            List<string> uartItems = new List<string>();
            // Rates are listed only when the manufacture type is RenesasR8C. For any other type,
            // or a communication type matching none of the strings below, the returned list is
            // empty.
            ManufactureType manufactureType = SetupInfoFactroty.Instance.ManufactureType;
            // Renesasの場合
            if (manufactureType == ManufactureType.RenesasR8C)
            {
                if (this.CommunicationType == "Mode1")
                {
                    foreach (int rate in mode1StringTable)
                    {
                        uartItems.Add(string.Format("{0,0:D} bps", rate));
                    }
                }
                else if (this.CommunicationType == "Mode2")
                {
                    // Mode2 offers the five Mode1 rates followed by its own two, giving seven
                    // entries from "9600 bps" to "460800 bps".
                    foreach (int rate in mode1StringTable)
                    {
                        uartItems.Add(string.Format("{0,0:D} bps", rate));
                    }

                    foreach (int rate in mode2StringTable)
                    {
                        uartItems.Add(string.Format("{0,0:D} bps", rate));
                    }
                }
                else if (this.CommunicationType == "Mode3")
                {
                    // Mode3 offers the five Mode1 rates followed by "250000 bps" and "500000 bps".
                    foreach (int rate in mode1StringTable)
                    {
                        uartItems.Add(string.Format("{0,0:D} bps", rate));
                    }

                    foreach (int rate in mode3StringTable)
                    {
                        uartItems.Add(string.Format("{0,0:D} bps", rate));
                    }
                }
                else if (this.CommunicationType == "Generic Boot")
                {
                    foreach (int rate in mode1StringTable)
                    {
                        uartItems.Add(string.Format("{0,0:D} bps", rate));
                    }

                    foreach (int rate in mode3StringTable)
                    {
                        uartItems.Add(string.Format("{0,0:D} bps", rate));
                    }
                }
            }

            return new ReadOnlyCollection<string>(uartItems);
        }

        /// <summary>
        /// 電源電圧設定Collection
        /// </summary>
        /// <returns>電源電圧設定Collection</returns>
        public override ReadOnlyCollection<VolTageType> GetVoltageCollection()
        {
            List<VolTageType> voltageItems = new List<VolTageType>();

            // When the parameter file's maximum VDD byte equals the numeric value of Output33V,
            // the 5 V choice is left out. Otherwise OutputTarget, Output33V and Output5V are all
            // offered.
            if (this.parameterFile.VddMax == Convert.ToByte(VolTageType.Output33V))
            {
                voltageItems.Add(VolTageType.OutputTarget);
                voltageItems.Add(VolTageType.Output33V);
            }
            else
            {
                voltageItems.Add(VolTageType.OutputTarget);
                voltageItems.Add(VolTageType.Output33V);
                voltageItems.Add(VolTageType.Output5V);
            }

            // ターゲットデバイス動作範囲拡張の場合
            if (this.parameterFile.VST == FunctionSupportState.Support)
            {
                // 各条件が満たされている場合
                if (this.VolTageType == VolTageType.OutputTarget)
                {
                    // Building the list also reapplies the TargetVoltageRange browsability and
                    // value with the same rule as changeVoltageType. Requesting the voltage
                    // choices therefore has that side effect.
                    this.SetBrowsableProperty("TargetVoltageRange", true);

                    if (this.settingFile.Vstf == FunctionSupportState.Support)
                    {
                        this.TargetVoltageRange = YesNoType.Yes;
                    }
                    else
                    {
                        this.TargetVoltageRange = YesNoType.No;
                    }
                }
                else
                {
                    this.SetBrowsableProperty("TargetVoltageRange", false);
                }
            }
            else
            {
                this.SetBrowsableProperty("TargetVoltageRange", false);
            }

            return new ReadOnlyCollection<VolTageType>(voltageItems);
        }
        #endregion

        #region public
        /// <summary>
        /// 現在の signature番号を返す
        /// </summary>
        /// <returns>signature番号/返値が255なら見つからなかった</returns>
        public override byte GetNowSigNo()
        {
            // Each signature's device name, with NUL characters trimmed from both ends, is
            // compared with the stored name, and the first matching index is returned.
            for (byte i = 0; i < this.parameterFile.Signature.Length; i++)
            {
                if (this.parameterFile.Signature[i].DeviceName.Trim(new char[] { '\0' }) == targetDevice)
                {
                    return i;
                }
            }

            // 255 tells the caller that no signature matched.
            return 255;
        }

        /// <summary>
        /// Set property data
        /// </summary>
        /// <param name="prmFile">prmFile</param>
        /// <param name="setFile">setFile</param>
        public override void SetPropertyData(PRMFile prmFile, SETFile setFile)
        {
            // The as-casts leave a field null when the argument is not the Renesas subtype.
            // referenceSettingFile then runs immediately, so this call is what fills every field
            // from the two files.
            this.parameterFile = prmFile as PRMFileRenesas;
            this.settingFile = setFile as SETFileRenesas;

            this.referenceSettingFile();
        }

        /// <summary>
        /// Check Custom Reset Time
        /// </summary>
        /// <returns>True:OK False:NG</returns>
        public override bool checkCustomResetTime()
        {
            uint ret;
            // TryParse into uint rejects null, empty, non-numeric and negative text. Together with
            // the upper bound, only 0 to 4000 passes: "4000" is accepted, "4001" and "-1" are not.
            if (!uint.TryParse(this.CustomResetTime, out ret))
            {
                return false;
            }

            if (ret > 4000)
            {
                return false;
            }

            if (ret < 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Check Command Wait Time
        /// </summary>
        /// <returns>True:OK False:NG</returns>
        public override bool checkCustomWaitTime()
        {
            uint ret;
            // Same rule for the command wait time: only whole numbers from 0 to 4000 pass.
            if (!uint.TryParse(this.CustomWaitTime, out ret))
            {
                return false;
            }

            if (ret > 4000)
            {
                return false;
            }

            if (ret < 0)
            {
                return false;
            }

            return true;
        }
        #endregion

        #region private
        /// <summary>
        /// 通信方式を返す
        /// </summary>
        /// <returns>通信方式</returns>
        public string GetCommunicationTypeStringFromSettingFile()
        {
            string ret = string.Empty;
            ManufactureType manufactureType = SetupInfoFactroty.Instance.ManufactureType;
            if (manufactureType == ManufactureType.RenesasR8C)
            {
                // The numeric Mode value is turned into a label by subtracting 16, so a value of
                // 17 yields "Mode1" and 18 yields "Mode2". RenesasGenericBoot uses the enum name
                // instead, and any other manufacture type gives an empty string.
                int mode = Convert.ToInt32(this.settingFile.Mode);
                mode = mode - 17 + 1;
                ret = string.Format("Mode{0,1:D}", mode);
            }
            else if (manufactureType == ManufactureType.RenesasGenericBoot)
            {
                ret = FlowType.GenericBoot.ToString();
            }

            return ret;
        }

        /// <summary>
        /// 通信速度を返す
        /// </summary>
        /// <returns>通信速度</returns>
        public string GetSpeedStringFromSettingFile()
        {
            string ret = string.Empty;
            ManufactureType manufactureType = SetupInfoFactroty.Instance.ManufactureType;
            if (manufactureType == ManufactureType.RenesasR8C || manufactureType == ManufactureType.RenesasGenericBoot)
            {
                // The baud rate is formatted as "<rate> bps", so 38400 becomes "38400 bps". This
                // matches the entries built from the rate tables.
                ret = string.Format("{0,0:D} bps", this.settingFile.Baudrate);
            }

            return ret;
        }

        /// <summary>
        /// Data Flashを持っているか調べる
        /// </summary>
        /// <returns>True:Data Flashあり False:Data Flashなし</returns>
        public bool IsDataFlush()
        {
            // Looks up the current device through GetTargetDeviceNo and treats a data memory size
            // above zero as having data flash.
            if (this.parameterFile.Signature[GetTargetDeviceNo()].DMEMSIZE > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Get Target Device No
        /// </summary>
        /// <returns>Target Device No</returns>
        public int GetTargetDeviceNo()
        {
            // Starting at 0 means an unmatched or empty device name falls back to the first
            // signature entry, unlike GetNowSigNo, which returns 255. In that case IsDataFlush
            // answers for entry 0.
            int ret = 0;
            for (int i = 0; i < this.parameterFile.Signature.Length; i++)
            {
                if (this.parameterFile.Signature[i].DeviceName.Trim(new char[] { '\0' }) == this.targetDevice)
                {
                    ret = i;
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// 設定ファイルのデータを画面に表示する
        /// </summary>
        private void referenceSettingFile()
        {
            // デバイスカテゴリ
            initializeDeviceCategoryFromSettingFile();

            // 電源電圧
            this.initializeSupplyVoltage();

            // 通信方式
            this.communicationType = this.GetCommunicationTypeStringFromSettingFile();
            // Both communication fields are assigned directly instead of through
            // CommunicationType. That setter could replace the file's speed with a table default
            // when the file's mode differs from the derived label.
            this.speed = this.GetSpeedStringFromSettingFile();

            // プログラムエリアに書き込むHEXファイル
            this.hexFileProgramFlash = this.settingFile.ProgramArea;

            // データエリアに書き込むHEXファイル
            // Data Flashを持っていたら
            if (this.IsDataFlush() == true)
            {
                // The stored data-area slot is loaded only when the device has data flash.
                // Otherwise None is stored and the property is hidden, the same as in the
                // TargetDevice setter.
                this.hexFileDataFlash = this.settingFile.DataArea;
                SetBrowsableProperty("HexFileDataFlash", true);
            }
            else
            {
                this.hexFileDataFlash = HexFileSaveSlotNo.None;
                SetBrowsableProperty("HexFileDataFlash", false);
            }

            // セキュリティ ID
            this.securityID = new SecurityID(this.settingFile.Id);

            // スタンドアロン動作
            this.standAloneModeType = this.settingFile.Standalone;

            // ログレコード
            this.logRecord = (EnableStateMode)this.settingFile.Count;

            // Reset Time & Wait Time
            this.customResetTime = settingFile.RTime.ToString();
            // Both times are turned into decimal text for editing in the grid, and ToByteArray
            // parses them back.
            this.customWaitTime = settingFile.RdTime.ToString();
        }

        /// <summary>
        /// 設定ファイルのデータを更新する（デバイスカテゴリ）
        /// </summary>
        private void setSettingFileDataFromDeviceCategory()
        {
            // 設定ファイル名
            this.settingFile.SfName = this.settingFileName;

            // パラメータファイル名
            this.settingFile.PfName = this.parameterFileName;

            // デバイス名
            for (int i = 0; i < this.parameterFile.Signature.Length; i++)
            {
                // Every signature is checked without stopping. If several trimmed names match, the
                // last one's values end up in the setting file; if none matches, the device fields
                // keep their previous values. The untrimmed DeviceName is stored, keeping its NUL
                // padding.
                if (this.parameterFile.Signature[i].DeviceName.Trim(new char[] { '\0' }) == this.targetDevice)
                {
                    this.settingFile.DeviceName = this.parameterFile.Signature[i].DeviceName;                    
                    this.settingFile.ProgramMemorySize = this.parameterFile.Signature[i].PMEMSIZE;
                    this.settingFile.ProgramStartAddress = this.parameterFile.Signature[i].PSADD;
                    this.settingFile.ProgramEndAddress = this.parameterFile.Signature[i].PEADD;
                    this.settingFile.DataMemorySize = this.parameterFile.Signature[i].DMEMSIZE;
                    this.settingFile.DataStartAddress = this.parameterFile.Signature[i].DSADD;
                    this.settingFile.DataEndAddress = this.parameterFile.Signature[i].DEADD;
                    this.settingFile.IdAddress = this.parameterFile.Signature[i].IDADD;
                    // SigNo records the matching index as a byte, which
                    // initializeDeviceCategoryFromSettingFile uses on the next load.
                    this.settingFile.SigNo = (byte)i;
                }
            }
        }

        /// <summary>
        /// 設定ファイルのデータを更新する（電源電圧）
        /// </summary>
        private void setSettingFileDataFromSupplyVoltageCategory()
        {
            // Vst is copied from the parameter file. With VST support, Vstf depends on the voltage
            // type: Output5V sets Support, Output33V sets NotSupport, and OutputTarget follows
            // targetVoltageRange. Without VST support, Vstf is NotSupport whatever the other
            // fields hold.
            this.settingFile.Vdd = this.volTageType;
            this.settingFile.Vst = this.parameterFile.VST;

            // ターゲットデバイス動作範囲拡張の場合
            if (this.parameterFile.VST == FunctionSupportState.Support)
            {
                // 各条件が満たされている場合
                if (this.volTageType == VolTageType.Output5V)
                {
                    this.settingFile.Vstf = FunctionSupportState.Support;
                }
                else if (this.volTageType == VolTageType.Output33V)
                {
                    this.settingFile.Vstf = FunctionSupportState.NotSupport;
                }
                else
                {
                    if (this.targetVoltageRange == YesNoType.Yes)
                    {
                        this.settingFile.Vstf = FunctionSupportState.Support;
                    }
                    else
                    {
                        this.settingFile.Vstf = FunctionSupportState.NotSupport;
                    }
                }
            }
            else
            {
                this.settingFile.Vstf = FunctionSupportState.NotSupport;
            }
        }

        /// <summary>
        /// 設定ファイルのデータを更新する（通信方式）
        /// </summary>
        private void setSettingFileDataFromCommunicationCategory()
        {
            // 通信方式
            if (SetupInfoFactroty.Instance.ManufactureType == ManufactureType.RenesasR8C)
            {
                // Mode is written only for RenesasR8C, and any label other than "Mode1" or "Mode2"
                // is stored as Mode3. For other manufacture types the setting file's Mode stays as
                // loaded.
                if (this.communicationType == "Mode1")
                {
                    this.settingFile.Mode = FlowType.Mode1;
                }
                else if (this.communicationType == "Mode2")
                {
                    this.settingFile.Mode = FlowType.Mode2;
                }
                else
                {
                    this.settingFile.Mode = FlowType.Mode3;
                }
            }

            // 通信速度
            if (SetupInfoFactroty.Instance.ManufactureType == ManufactureType.RenesasR8C)
            {
                // The text is cut at the first space: "115200 bps" gives index 6, then "115200",
                // then Baudrate 115200. With no space, IndexOf returns -1 and Substring throws
                // ArgumentOutOfRangeException; non-digit text makes uint.Parse throw.
                int index = this.speed.IndexOf(' ');
                string speedValue = this.speed.Substring(0, index);
                this.settingFile.Baudrate = uint.Parse(speedValue);
            }
        }

        /// <summary>
        /// 設定ファイルのデータを更新する（操作モード）
        /// </summary>
        private void setSettingFileDataFromOperationModeCategory()
        {
            // プログラムエリアに書き込むHEXファイル
            this.settingFile.ProgramArea = this.hexFileProgramFlash;

            // データエリアに書き込むHEXファイル
            this.settingFile.DataArea = this.hexFileDataFlash;
        }

        /// <summary>
        /// 設定ファイルのデータを更新する（セキュリティ設定）
        /// </summary>
        private void setSettingFileDataFromSecuritySettingsCategory()
        {
            // セキュリティ ID
            for (int i = 0; i < this.settingFile.Id.Length; i++)
            {
                // Each DataCheckID entry is read as a base-16 string, so "FF" gives 255 and "0A"
                // gives 10. The loop length comes from the setting file's Id array, so DataCheckID
                // must hold at least that many entries.
                this.settingFile.Id[i] = Convert.ToByte(this.securityID.DataCheckID[i], 16);
            }            
        }

        /// <summary>
        /// 設定ファイルのデータを更新する（スタンドアロン）
        /// </summary>
        private void setSettingFileDataFromStandAloneCategory()
        {
            // スタンドアロン動作
            this.settingFile.Standalone = this.standAloneModeType;

            // ログレコード
            this.settingFile.Count = (byte)this.logRecord;
        }

        /// <summary>
        /// 設定ファイルのデータを更新する（ Reset Time ）
        /// </summary>
        private void setSettingFileDataFromCustomResetTimeCategory()
        {
            // カスタムコマンドウェイト時間
            this.settingFile.RTime = uint.Parse(this.customResetTime);
            // The text is parsed without the range check of checkCustomResetTime and
            // checkCustomWaitTime. Non-numeric text surfaces here as a FormatException from
            // ToByteArray.
            this.settingFile.RdTime = uint.Parse(this.customWaitTime);
        }
        #endregion

        /// <summary>
        /// プロパティグリッドの情報を設定ファイルに反映する
        /// </summary>
        public override byte[] ToByteArray()
        {
            byte[] setFileData = new byte[16384];

            // デバイス設定
            this.setSettingFileDataFromDeviceCategory();

            // 電源電圧設定
            this.setSettingFileDataFromSupplyVoltageCategory();

            // 通信方式
            this.setSettingFileDataFromCommunicationCategory();

            // 操作モード
            this.setSettingFileDataFromOperationModeCategory();

            // セキュリティ設定
            this.setSettingFileDataFromSecuritySettingsCategory();

            // スタンドアロン設定
            this.setSettingFileDataFromStandAloneCategory();

            // Reset Time
            this.setSettingFileDataFromCustomResetTimeCategory();

            // 設定ファイルのバージョン番号
            this.settingFile.SettingFileVersion = (ushort)(0x0100 | SETFile.SFVer);

            // 設定ファイルのチェックサム
            this.settingFile.SCrc = 0;

            // Each custom time is converted to an Sg2Time value. Its 4-byte form is copied into an
            // 8-byte buffer, the reset time at offset 0 and the wait time at offset 4.
            Sg2Time setting_time = new Sg2Time();
            uint[] setting_time_uint = new uint[2];
            byte[] bytes = new byte[8];

            // 設定ファイルのリセット時間
            setting_time_uint[0] = uint.Parse(this.customResetTime);

            // 設定ファイルのウェイト時間
            setting_time_uint[1] = uint.Parse(this.customWaitTime);

            for (int i = 0; i < setting_time_uint.Length; i++)
            {
                // GetSg2TimeValue fills the shared setting_time object from the parsed count.
                // Reusing one object for both values works because its bytes are copied out before
                // the next conversion.
                Sg2Time.GetSg2TimeValue(setting_time_uint[i], setting_time);
                Array.Copy(Sg2Time.ToByteArray(setting_time), 0, bytes, i * 4, 4);
            }

            // BitConverter reads each 4-byte slice back as a uint in the machine's byte order, so
            // RTimeT and RdTimeT carry the same bytes Sg2Time produced.
            this.settingFile.RTimeT = BitConverter.ToUInt32(bytes, 0);
            this.settingFile.RdTimeT = BitConverter.ToUInt32(bytes, 4);

            // ターゲットのHardware Sequence Adjust Time
            // PRMファイルから設定値を取り出す。
            // PRMファイルにある値をベースにカスタム設定の値を足しこむ
            this.settingFile.ParameterBlockTwm[0] = this.parameterFile.ParameterBlockTwm[0] + uint.Parse(this.customResetTime);
            // The adjust times are the parameter file's base values plus the custom times. For
            // example, a base of 100 and a reset time of "50" store 150 in entry 0.
            this.settingFile.ParameterBlockTwm[1] = this.parameterFile.ParameterBlockTwm[1] + uint.Parse(this.customWaitTime);

            // Every category writer, the version, the zeroed checksum field and the derived time
            // words are set before this call. The returned array is therefore the setting file's
            // own serialization of all of them.
            setFileData = this.settingFile.ToByteArray();

            return setFileData;
        }

        /// <summary>
        /// 現在のモードを返す
        /// </summary>
        /// <returns>モード</returns>
        public override FlowType GetFlowType()
        {
            // Maps the communication label back to a FlowType. Any label other than "Mode1" or
            // "Mode2", including "GenericBoot" and an empty string, yields Mode3.
            if (this.communicationType == "Mode1")
            {
                return FlowType.Mode1;
            }
            else if (this.communicationType == "Mode2")
            {
                return FlowType.Mode2;
            }
            else
            {
                return FlowType.Mode3;
            }
        }
    }
}
