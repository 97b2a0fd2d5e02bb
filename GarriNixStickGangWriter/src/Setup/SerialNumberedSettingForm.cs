/*
 * Modal dialog for editing serial-number settings: the start number, the target address, the byte
 * size and the step algorithm. A constructor seeds the fields, OnLoad copies them into the
 * controls as hex text, and the radio handlers keep algorithm in step with the checked button. On
 * the Setting button, settingInputCheck parses the controls back into the fields and ends with the
 * static CheckSerialEpvSetting, which checks the address range against the setting file of the
 * current manufacturer and flow and shows an error box when it does not fit. closeingFlg gates
 * FormClosing so the dialog closes only through the two button handlers, after which the caller
 * reads the properties or the algorithm helpers.
 */
using System;
using System.Windows.Forms;

using GarriNix.StickGangWriter.Messaging;
using GarriNix.StickGangWriter.HexFileManagement;
using GarriNix.StickGangWriter.Setup.enumType;
using GarriNix.StickGangWriter.Setup.Renesas;

namespace GarriNix.StickGangWriter.Setup
{
    public partial class SerialNumberedSettingForm : Form
    {
        private const int SerialNoDataLength = 9;
        /// <summary>
        /// Starting value of serialMax, the all-ones value for one byte; GetSerialMax replaces it
        /// with the value for the parsed size.
        /// </summary>
        private const byte SerialMaxDataBase = 0xFF;
        /// <summary>
        /// Byte sizes offered by sizeComboBox; OnLoad picks one by setting the combo text to
        /// serialSize.
        /// </summary>
        private readonly int[] serialSizeData = { 1, 2, 4, 8 };
        /// <summary>
        /// Step text indexed by Algo value: 0 gives "+1", 1 gives "-1", 2 gives "0"; AlgorithmInt
        /// parses these into 1, -1 and 0.
        /// </summary>
        private readonly string[] AlgoString = { "+1", "-1", "0" };
        private ulong serialNo;
        private UInt32 serialAddress;
        private UInt32 serialSize;
        private ulong serialMax = SerialMaxDataBase;
        private Algo algorithm;
        /// <summary>
        /// Must be true for FormClosing to let the dialog close; only the two button handlers set
        /// it.
        /// </summary>
        private bool closeingFlg;

        /// <summary>
        /// Read-only results for the caller. settingInputCheck rewrites the fields as it parses, so
        /// after a refused OK they can hold partly parsed input, e.g. serialAddress 0 when the
        /// address text was not hex.
        /// </summary>
        public ulong SerialNo
        {
            get
            {
                return serialNo;
            }
        }
        public UInt32 SerialAddress
        {
            get
            {
                return serialAddress;
            }
        }
        public UInt32 SerialSize
        {
            get
            {
                return serialSize;
            }
        }
        public Algo Algorithm
        {
            get
            {
                return algorithm;
            }
        }
        /// <summary>
        /// The numeric values double as indexes into AlgoString and are what AlgorithmIndex
        /// returns.
        /// </summary>
        public enum Algo : uint
        {
            ALGO_INCREMENT = 0,
            ALGO_DECREMENT = 1,
            ALGO_CUSTOM    = 2,
        }

        public SerialNumberedSettingForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Fields are only stored here; nothing shows until OnLoad copies them into the controls.
        /// algo goes through IntToAlgorithm.
        /// </summary>
        public SerialNumberedSettingForm(ulong serialNo, uint serialAdd, uint serialSize, int algo)
        {
            InitializeComponent();
            this.serialNo = serialNo;
            this.serialAddress = serialAdd;
            this.serialSize = serialSize;
            this.algorithm = IntToAlgorithm(algo);
        }

        protected override void OnLoad(EventArgs e)
        {

            // Binding first gives the list its items, so setting Text afterwards can select the
            // matching size.
            sizeComboBox.DataSource = serialSizeData;
            sizeComboBox.Text = serialSize.ToString();
            // Shown as uppercase hex without a prefix, e.g. 4096 becomes "1000", which is the form
            // settingInputCheck parses back.
            addressTextBox.Text = serialAddress.ToString("X");
            dataTextBox.Text = serialNo.ToString("X");
            // Checking a radio fires its CheckedChanged handler, which writes the same value back
            // into algorithm; any value other than 0 or 1 shows as custom.
            if (algorithm == Algo.ALGO_INCREMENT)
            {
                incrementRadioButton.Checked = true;
            }
            else if (algorithm == Algo.ALGO_DECREMENT)
            {
                decrementRadioButton.Checked = true;
            }
            else
            {
                customRadioButton.Checked = true;
            }
            base.OnLoad(e);
        }

        /// <summary>
        /// 設定ボタン押下時処理
        /// </summary>
        private void SettingButton_Click(object sender, EventArgs e)
        {
            // Only a fully valid input sets the flag, so FormClosing then lets the OK close
            // through.
            if (settingInputCheck() == true)
            {
                closeingFlg = true;
                // Mono closes a modal form as soon as the button sets DialogResult, before this
                // handler runs; that close is refused above, so OK is set again here.
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                // Keeping the flag false makes FormClosing refuse the close that the button's OK
                // DialogResult would start, so the dialog stays open for correction.
                closeingFlg = false;
            }
        }
        private void cancelButtonClick(object sender, EventArgs e)
        {
            // Set before Close so FormClosing lets it through; the button's DialogResult.Cancel is
            // what the caller sees.
            closeingFlg = true;
            Close();
        }

        /// <summary>
        /// Builds an all-ones value with serialSize bytes: size 2 goes 0 to 0xFF to 0xFFFF, size 8
        /// fills the whole ulong, size 0 leaves 0.
        /// </summary>
        private void GetSerialMax()
        {
            int cnt;
            ulong temp = 0;
            for (cnt = 0; cnt < serialSize; cnt++)
            {
                temp <<= 8;
                temp |= 0xFF;
            }
            serialMax = temp;
        }

        private void SerialNumberedEPVForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Refuses every close while cancelButton is disabled, and any close not preceded by a
            // button handler setting closeingFlg.
            if (this.cancelButton.Enabled == false)
            {
                e.Cancel = true;
            }
            if (this.closeingFlg == false)
            {
                e.Cancel = true;
            }
        }



        /// <summary>
        /// Only the newly checked button writes algorithm; the event from the button being
        /// unchecked is ignored, so the field tracks the checked radio.
        /// </summary>
        private void incrementRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if(incrementRadioButton.Checked==true)
            {
                algorithm = Algo.ALGO_INCREMENT;
            }
        }

        private void decrementRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (decrementRadioButton.Checked == true)
            {
                algorithm = Algo.ALGO_DECREMENT;
            }
        }

        private void customRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (customRadioButton.Checked == true)
            {
                algorithm = Algo.ALGO_CUSTOM;
            }
        }

        /// <summary>
        /// シリアルアドレスエリア設定チェック
        /// </summary>
        /// <param name="serialAddress">アドレス</param>
        /// <param name="serialSize">データサイズ</param>
        public static bool CheckSerialEpvSetting(UInt32 serialAddress, UInt32 serialSize)
        {
            // Returns true when the serial bytes, serialAddress up to serialAddress + serialSize -
            // 1, lie inside an allowed area of the setting file from MainForm. checkFlg true means
            // out of range and isNoHex picks which error box is shown. Example: address 0x1000
            // with size 4 covers 0x1000 to 0x1003.
            bool isNoHex = false;
            bool checkFlg = false;

            if (SetupInfoFactroty.Instance.ManufactureType == ManufactureType.Necel)
            {

                if(SetupInfoFactroty.Instance.FlowType == FlowType.FlowF)
                {
                    // The cast relies on FlowF setting files being of this type; the program area
                    // is checked first.
                    SETFileNecelFlowF data = (SETFileNecelFlowF)MainForm.Instance.GetDefaultSetthingFileInfo();
                    if (data.PMEMSIZE > 0)
                    {
                        if ((data.SBADD > serialAddress) || (data.EBADD < (serialAddress + serialSize - 1)))
                        {
                            checkFlg = true;
                        }
                    }

                    if(data.HexFileDataSlotType != HexFileSaveSlotNo.None)
                    {
                        // The data area is consulted only after the program check failed; lying
                        // inside it clears the failure, so either area can hold the serial.
                        if ((checkFlg == true) && (data.DMEMSIZE > 0))
                        {
                            if (((data.DSBADD) > serialAddress) || ((data.DEBADD) < (serialAddress + serialSize - 1)))
                            {
                                checkFlg = true;
                            }
                            else
                            {
                                checkFlg = false;
                            }
                        }
                    }
                }
                else
                {
                    UInt32 memSize = 0;
                    UInt32 saddr = 0;
                    UInt32 eaddr = 0;
                    OperationAreaType memType = OperationAreaType.Chip;

                    if (SetupInfoFactroty.Instance.FlowType == FlowType.FlowE)
                    {
                        SETFileNecelNewFlow data = (SETFileNecelNewFlow)MainForm.Instance.GetDefaultSetthingFileInfo();
                        memType = data.MOD;
                        memSize = data.PMEMSIZE;
                        saddr = data.SBADD;
                        eaddr = data.EBADD;
                    }
                    else
                    {
                        SETFileNECEL data = (SETFileNECEL)MainForm.Instance.GetDefaultSetthingFileInfo();
                        memType = data.MOD;
                        memSize = data.MEMSIZE;
                        saddr = data.SBADD;
                        eaddr = data.EBADD;
                    }
                    // Whole-chip mode compares only the last byte with the memory size: memSize
                    // 0x8000 accepts an end of 0x8000 but rejects 0x8001.
                    if (memType == OperationAreaType.Chip)
                    {
                        if (memSize < ((serialAddress + serialSize - 1)))
                        {
                            checkFlg = true;
                        }
                    }
                    else if((saddr > (serialAddress)) || (eaddr < ((serialAddress + serialSize - 1))))
                    {
                        checkFlg = true;
                    }
                }
            }
            else if(SetupInfoFactroty.Instance.ManufactureType == ManufactureType.RenesasGenericBoot ||
                    SetupInfoFactroty.Instance.ManufactureType == ManufactureType.RenesasR32C ||
                    SetupInfoFactroty.Instance.ManufactureType == ManufactureType.RenesasR8C)
            {
                var pAreaType = HexFileSaveSlotNo.None;
                var dAreaType = HexFileSaveSlotNo.None;
                UInt64 psaddr = 0;
                UInt64 peaddr = 0;
                UInt64 pMemSize = 0;
                UInt64 dsaddr = 0;
                UInt64 deaddr = 0;
                UInt64 dMemSize = 0;
                // The three setting types expose the same fields; copying them into locals lets
                // one check below serve all three.
                if (SetupInfoFactroty.Instance.ManufactureType == ManufactureType.RenesasGenericBoot)
                {
                    SETFileGenericBoot data = (SETFileGenericBoot)MainForm.Instance.GetDefaultSetthingFileInfo();
                    pAreaType = data.ProgramArea;
                    dAreaType = data.DataArea;
                    psaddr = data.ProgramStartAddress;
                    peaddr = data.ProgramEndAddress;
                    pMemSize = data.ProgramMemorySize;
                    dsaddr = data.DataStartAddress;
                    deaddr = data.DataEndAddress;
                    dMemSize = data.DataMemorySize;
                }
                else if (SetupInfoFactroty.Instance.ManufactureType == ManufactureType.RenesasR32C)
                {
                    SETFileStandardSerialR32 data = (SETFileStandardSerialR32)MainForm.Instance.GetDefaultSetthingFileInfo();
                    pAreaType = data.ProgramArea;
                    dAreaType = data.DataArea;
                    psaddr = data.ProgramStartAddress;
                    peaddr = data.ProgramEndAddress;
                    pMemSize = data.ProgramMemorySize;
                    dsaddr = data.DataStartAddress;
                    deaddr = data.DataEndAddress;
                    dMemSize = data.DataMemorySize;
                }
                else
                {
                    SETFileStandardSerial data = (SETFileStandardSerial)MainForm.Instance.GetDefaultSetthingFileInfo();
                    pAreaType = data.ProgramArea;
                    dAreaType = data.DataArea;
                    psaddr = data.ProgramStartAddress;
                    peaddr = data.ProgramEndAddress;
                    pMemSize = data.ProgramMemorySize;
                    dsaddr = data.DataStartAddress;
                    deaddr = data.DataEndAddress;
                    dMemSize = data.DataMemorySize;
                }
                // With neither a program nor a data slot selected there is nowhere to write, so
                // the no-hex error is reported instead of the address error.
                if ((pAreaType != HexFileSaveSlotNo.None)|| (dAreaType != HexFileSaveSlotNo.None))
                {
                    if((pAreaType != HexFileSaveSlotNo.None)&&(pMemSize > 0))
                    {
                        // Casting to UInt64 before adding keeps the end address from wrapping:
                        // 0xFFFFFFFE + 4 - 1 gives 0x100000001 rather than 1.
                        if((psaddr <= serialAddress) && (peaddr >= ((UInt64)serialAddress + serialSize - 1)))
                        {
                            checkFlg = false;
                        }
                        else
                        {
                            checkFlg = true;
                        }
                    }
                    if((dAreaType != HexFileSaveSlotNo.None) && (dMemSize > 0))
                    {
                        // Without a usable program area the check starts as failed, so only the
                        // data range can pass it; when the program check already passed, this
                        // block leaves it passing.
                        if ((pAreaType == HexFileSaveSlotNo.None) || (pMemSize == 0))
                        {
                            checkFlg = true;
                        }
                        if((checkFlg == true) &&
                            (dsaddr <= serialAddress) && (deaddr >= ((UInt64)serialAddress + serialSize - 1)))
                        {
                            checkFlg = false;
                        }
                    }
                }
                else
                {
                    checkFlg = true;
                    isNoHex = true;
                }
            }
            else
            {
                // Manufacturers not handled above always get the no-hex error.
                checkFlg = true;
                isNoHex = true;
            }

            if (checkFlg == true)
            {
                if (isNoHex == false)
                {
                    //アドレス設定警告
                    MessageBox.Show(StickWriterMessageResources.MessageSerialEpvAddressError,
                    StickWriterMessageResources.MessageBoxTitleWarning,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show(StickWriterMessageResources.MessageNoHexSlotError,
                    StickWriterMessageResources.MessageBoxTitleWarning,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
            return true;
        }

        private bool settingInputCheck()
        {
            // The TryParse result is not checked; text that does not parse leaves serialSize 0.
            uint.TryParse(this.sizeComboBox.Text, out serialSize);
            GetSerialMax();
            // AllowHexSpecifier takes bare hex digits such as "1F00"; a "0x" prefix, spaces or an
            // empty box fail and show the address error.
            if (!uint.TryParse(this.addressTextBox.Text, System.Globalization.NumberStyles.AllowHexSpecifier, null, out serialAddress))
            {
                //アドレス設定警告
                MessageBox.Show(StickWriterMessageResources.MessageSerialEpvAddressError,
                StickWriterMessageResources.MessageBoxTitleWarning,
                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (!ulong.TryParse(this.dataTextBox.Text, System.Globalization.NumberStyles.AllowHexSpecifier, null, out serialNo))
            {
                //NO設定警告
                MessageBox.Show(StickWriterMessageResources.MessageSerialEpvNoError,
                StickWriterMessageResources.MessageBoxTitleWarning,
                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Each byte is two hex digits, so the text may have at most serialSize * 2 characters:
            // size 2 accepts "FFFF" but rejects "10000", and leading zeros count, so "00FF" fails
            // for size 1.
            if (dataTextBox.Text.Length > (serialSize * 2))
            {
                //NO設定警告
                MessageBox.Show(StickWriterMessageResources.MessageSerialEpvNoError,
                StickWriterMessageResources.MessageBoxTitleWarning,
                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // The range check runs last because it needs the parsed address and size.
            return SerialNumberedSettingForm.CheckSerialEpvSetting(serialAddress, serialSize);
        }

        public Algo IntToAlgorithm(int intAlgo)
        {
            try
            {
                // For a value such as 5 the cast keeps the number; OnLoad then shows it as custom.
                return (Algo)intAlgo;
            }
            catch
            {
                return Algo.ALGO_INCREMENT;
            }
        }
        public string AlgorithmString()
        {
            // algorithm must be 0 to 2, otherwise indexing AlgoString throws
            // IndexOutOfRangeException.
            return AlgoString[(uint)this.algorithm];
        }
        public string AlgorithmString(int algo)
        {
            return AlgoString[algo];
        }
        public int AlgorithmInt(int algo)
        {
            // Turns the step text into a signed step: index 0 gives 1, index 1 gives -1, index 2
            // gives 0.
            return int.Parse(AlgoString[algo]);
        }
        public int AlgorithmIndex()
        {
            return (int)this.algorithm;
        }
    }
}
