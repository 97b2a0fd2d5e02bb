/*
 * Shows one setting entry for the stick writer in a PropertyGrid and lets the user edit, validate
 * and save it. The settings object comes from SetupInfoFactroty, and its PropertyHolder becomes
 * the grid's SelectedObject. The OK button runs a chain of checks: file name, device signature,
 * clocks, reset vector and wait times. Only when every check passes is the holder serialized into
 * SetDataByteArray. The Select button opens a file selection dialog, loads the chosen files on a
 * BackgroundWorker, and rebuilds setupInfo on completion. Closing the form without OK on a new
 * entry erases that slot on the writer and clears its table row.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using GarriNix.StickGangWriter.Messaging;
using GarriNix.StickGangWriter.StickWriterAccess;
using GarriNix.StickGangWriter.SettingFileSelect;
using GarriNix.StickGangWriter.Setup.Renesas;
using GarriNix.StickGangWriter.Setup.enumType;

namespace GarriNix.StickGangWriter.Setup
{
    public class SetupForm : System.Windows.Forms.Form
    {
        #region "Private Members"
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel topPanel;
        private System.Windows.Forms.Button selectButton;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.PropertyGrid setupPropertyGrid;

        /// <summary>
        /// Five single-bit masks in ascending order: bit 0 (0x01) through bit 4 (0x10).
        /// </summary>
        public static readonly Byte[] CommandOptionsBit = {0x01,0x02,0x04,0x08,0x10};
        /// <summary>
        /// Result codes. OnTargetCheck returns CHECK_OK, NG1 or NG2, and OnWaitTImeCheck returns
        /// CHECK_OK, NG3 or NG4. okButton_Click maps each NG code to its own error message.
        /// </summary>
        public static readonly int CHECK_OK = 0;
        public static readonly int CHECK_NG1 = 1;
        public static readonly int CHECK_NG2 = 2;
        public static readonly int CHECK_NG3 = 3;
        public static readonly int CHECK_NG4 = 4;
        /// <summary>
        /// The limit counts Shift_JIS bytes, not characters. For example, 16 double-byte characters
        /// already reach 32 bytes, and a 17th would be rejected.
        /// </summary>
        public static readonly int SET_FILENAME_MAXLEN = 32;

        /// <summary>
        /// 織り込んだSET&PRM情報
        /// </summary>
        private SetupInfo setupInfo;

        /// <summary>
        /// 設定完了(若しくは何もしない)後の
        /// </summary>
        byte[] settDataByteArray;

        /// <summary>
        /// This stays null until okButton_Click passes every check and fills it from
        /// PropertyHolder.ToByteArray. Callers should read it only after the dialog returns OK.
        /// </summary>
        public byte[] SetDataByteArray
        {
            get
            {
                return settDataByteArray;
            }
        }

        /// <summary>
        /// Starts at 255. selectFileInfoComplete overwrites it with the No of the newly selected
        /// file.
        /// </summary>
        int settingNo = 255;

        public int SettingNo
        {
            get { return settingNo; }
            set { settingNo = value; }
        }
        #endregion
        #region "Private Field"
        /// <summary>
        /// No constructor assigns this. It must be set through SelectFileInfomation before the
        /// Select button is used or the form closes, because both paths read NewFlg and No from it.
        /// </summary>
        private SelectFileInformation selectFileInformation;

        public SelectFileInformation SelectFileInfomation
        {
            get 
            { 
                return this.selectFileInformation; 
            }
            set 
            { 
                this.selectFileInformation = value; ;
            }
        }
        #endregion

        #region "Constructor"
        /// <summary>
        /// 新規Set生成生成(Parameterファイルのバイナリ情報利用)
        /// </summary>
        /// <param name="ParameterFileData"></param>
        /// <param name="SettingFileData"></param>
        public SetupForm(
            byte[] parameterFileData,
            byte[] settingFileData
            )
        {
            // InitializeComponent must come first so that setupPropertyGrid exists when initialize
            // binds the holder. initializeEventset runs last because it reads the setupInfo built
            // by the factory call.
            InitializeComponent();

            //SetupInfo生成
            setupInfo = SetupInfoFactroty.Instance.CreateInstance(parameterFileData, settingFileData);
            
            initialize(
                setupInfo.PropertyHolder
            );

            initializeEventset();
        }

        /// <summary>
        /// Shows the erase warning only when ChipEraseDisabled now reads Enable, and only for NECEL
        /// and FlowE holders. Any other holder type does nothing here.
        /// </summary>
        private void prop_OnChipEraseDisabledChanged(object sender, EventArgs e)
        {
            if (setupInfo.PropertyHolder is PropertyHolderNECEL)
            {
                PropertyHolderNECEL prop = (PropertyHolderNECEL)setupInfo.PropertyHolder;

                if (prop.ChipEraseDisabled == EnableStateMode.Enable)
                {
                    MessageBox.Show(StickWriterMessageResources.MessageChipEraseWarning, StickWriterMessageResources.MessageBoxTitleAttension, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

            }
            else if (setupInfo.PropertyHolder is PropertyHolderNecelFlowE)
            {
                PropertyHolderNecelFlowE prop = (PropertyHolderNecelFlowE)setupInfo.PropertyHolder;

                if (prop.ChipEraseDisabled == EnableStateMode.Enable)
                {
                    MessageBox.Show(StickWriterMessageResources.MessageChipEraseWarning, StickWriterMessageResources.MessageBoxTitleAttension, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Applies only to FlowF holders. It reacts to BlockEraseDisabled becoming Enable but shows
        /// the same chip-erase warning text as the other handlers.
        /// </summary>
        private void prop_OnBlockEraseDisabledChanged(object sender, EventArgs e)
        {
            if (setupInfo.PropertyHolder is PropertyHolderNecelFlowF)
            {
                PropertyHolderNecelFlowF prop = (PropertyHolderNecelFlowF)setupInfo.PropertyHolder;

                if (prop.BlockEraseDisabled == EnableStateMode.Enable)
                {
                    MessageBox.Show(StickWriterMessageResources.MessageChipEraseWarning, StickWriterMessageResources.MessageBoxTitleAttension, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// The three type tests are separate ifs rather than an else-if chain. Each holder type is
        /// checked on its own, and the warning appears when its
        /// BootBlockClusterReprogrammingDisabled reads Enable.
        /// </summary>
        private void prop_OnBootBlockClusterReprogrammingDisabledChanged(object sender, EventArgs e)
        {
            if (setupInfo.PropertyHolder is PropertyHolderNECEL)
            {
                PropertyHolderNECEL prop = (PropertyHolderNECEL)setupInfo.PropertyHolder;

                if (prop.BootBlockClusterReprogrammingDisabled == EnableStateMode.Enable)
                {
                    MessageBox.Show(StickWriterMessageResources.MessageChipEraseWarning,StickWriterMessageResources.MessageBoxTitleAttension, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            if (setupInfo.PropertyHolder is PropertyHolderNecelFlowE)
            {
                PropertyHolderNecelFlowE prop = (PropertyHolderNecelFlowE)setupInfo.PropertyHolder;

                if (prop.BootBlockClusterReprogrammingDisabled == EnableStateMode.Enable)
                {
                    MessageBox.Show(StickWriterMessageResources.MessageChipEraseWarning, StickWriterMessageResources.MessageBoxTitleAttension, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            if (setupInfo.PropertyHolder is PropertyHolderNecelFlowF)
            {
                PropertyHolderNecelFlowF prop = (PropertyHolderNecelFlowF)setupInfo.PropertyHolder;

                if (prop.BootBlockClusterReprogrammingDisabled == EnableStateMode.Enable)
                {
                    MessageBox.Show(StickWriterMessageResources.MessageChipEraseWarning, StickWriterMessageResources.MessageBoxTitleAttension, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

        }

        /// <summary>
        /// 既存のSetFile生成
        /// </summary>
        /// <param name="prameterFileNameList"></param>
        public SetupForm(List<string> prameterFileNameList)
        {
            // Same construction order as the byte-array constructor, but setupInfo is built from a
            // list of parameter file names.
            InitializeComponent();
            //SetupInfo生成
            setupInfo = SetupInfoFactroty.Instance.CreateInstance(prameterFileNameList);

            initialize(
                setupInfo.PropertyHolder
            );

            initializeEventset();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="ParameterFileData"></param>
        /// <param name="SettingFileName"></param>
        public SetupForm(
            byte[] parameterFileData,
            string settingFileName
            )
        {
            // Same construction order as the other constructors. Parameter data comes as bytes and
            // the setting file is given by name.
            InitializeComponent();

            //SetupInfo生成
            setupInfo = SetupInfoFactroty.Instance.CreateInstance(parameterFileData, settingFileName);
            
            initialize(
                setupInfo.PropertyHolder
             );

            initializeEventset();
        }          
        #endregion
        #region "Init"
        /// <summary>
        /// 
        /// </summary>
        /// <param name="targetPropertyHolder"></param>
        private void initialize(PropertyHolder targetPropertyHolder)
        {
            // A null holder is rejected before the grid or any event is touched.
            if (targetPropertyHolder == null)
            {
                throw new ArgumentNullException("targetPropertyHolder");
            }

            // This must come before getGridItem, because that search starts from the grid's
            // SelectedGridItem, which only exists once an object is selected.
            this.setupPropertyGrid.SelectedObject = targetPropertyHolder;

            // Returns null when the holder has no such property or the search fails, so expansion
            // is simply skipped.
            GridItem givItem = this.getGridItem("SupplyOscllatorProperty");
            if (givItem != null)
            {
                givItem.Expanded = true;
            }

            // 強制通知先のデリゲートを登録
            targetPropertyHolder.ForcePropertyValueChanged += new EventHandler<EventArgs>(targetPropertyHolder_ForcePropertyValueChanged);
        }

        /// <summary>
        /// Each subscription is made only when the holder's matching is...Changed query returns
        /// false. Which handlers are hooked depends on the holder type: FlowF hooks block erase
        /// instead of chip erase.
        /// </summary>
        private void initializeEventset()
        {
            if (setupInfo.PropertyHolder is PropertyHolderNECEL)
            {
                PropertyHolderNECEL prop = (PropertyHolderNECEL)setupInfo.PropertyHolder;
                if (!prop.isOnBootBlockClusterReprogrammingDisabledChanged())
                {
                    prop.OnBootBlockClusterReprogrammingDisabledChanged += new EventHandler(this.prop_OnBootBlockClusterReprogrammingDisabledChanged);
                }
                if (!prop.isOnChipEraseDisabledChanged())
                {
                    prop.OnChipEraseDisabledChanged += new EventHandler(this.prop_OnChipEraseDisabledChanged);
                }
            }
            else if (setupInfo.PropertyHolder is PropertyHolderNecelFlowE)
            {
                PropertyHolderNecelFlowE prop = (PropertyHolderNecelFlowE)setupInfo.PropertyHolder;
                if (!prop.isOnBootBlockClusterReprogrammingDisabledChanged())
                {
                    prop.OnBootBlockClusterReprogrammingDisabledChanged += new EventHandler(this.prop_OnBootBlockClusterReprogrammingDisabledChanged);
                }
                if (!prop.isOnChipEraseDisabledChanged())
                {
                    prop.OnChipEraseDisabledChanged += new EventHandler(this.prop_OnChipEraseDisabledChanged);
                }
            }
            else if (setupInfo.PropertyHolder is PropertyHolderNecelFlowF)
            {
                PropertyHolderNecelFlowF prop = (PropertyHolderNecelFlowF)setupInfo.PropertyHolder;
                if (!prop.isOnBootBlockClusterReprogrammingDisabledChanged())
                {
                    prop.OnBootBlockClusterReprogrammingDisabledChanged += new EventHandler(this.prop_OnBootBlockClusterReprogrammingDisabledChanged);
                }
                if (!prop.isOnBlockEraseDisabledChanged())
                {
                    prop.OnBlockEraseDisabledChanged += new EventHandler(this.prop_OnBlockEraseDisabledChanged);
                }
            }
        }

        #endregion

        #region "Other event"
        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void targetPropertyHolder_ForcePropertyValueChanged(object sender, EventArgs e)
        {
            // Refresh makes the grid re-read every value from SelectedObject, so values the holder
            // changed on its own become visible.
            this.setupPropertyGrid.Refresh();
        }

        #endregion

        #region "Button Event"
        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void selectButtonClick(object sender, EventArgs e)
        {

            // For a new entry, columns 1 and 2 of its table row are blanked before the selection
            // dialog opens. They are restored below if that dialog is not confirmed.
            if (this.SelectFileInfomation.NewFlg == true)
            {

                SettingFileManager.Instance.SettingFileDataTable.Rows[this.SelectFileInfomation.No][1] = "";
                SettingFileManager.Instance.SettingFileDataTable.Rows[this.SelectFileInfomation.No][2] = "";

            }

            // The dialog receives the current selection so it can show it.
            SettingFileSelectionForm SetFileSlct = new SettingFileSelectionForm(SelectType.Select, this.SelectFileInfomation);


            if (SetFileSlct.ShowDialog() == DialogResult.OK)
            {

                // Buttons and grid are disabled while loading, so no second load or OK can start
                // before selectFileInfoComplete re-enables them.
                this.changeFormBtn(false);
                this.setupPropertyGrid.Enabled = false;
                // The static file slots are cleared first. selectFileInfoComplete tells a loaded
                // setting file from a missing one by whether SettingFile is still null.
                SetAndPrmData.ParameterFile = null;
                SetAndPrmData.SettingFile = null;
                // DoWork runs the StickwriterAccess loader on a worker thread with
                // SelectFileInfomation as its argument. RunWorkerCompleted then calls
                // selectFileInfoComplete, which touches controls and so relies on being raised on
                // the UI thread.
                BackgroundWorker bWorker = new BackgroundWorker();
                bWorker.DoWork += new DoWorkEventHandler(StickwriterAccess.Instance.GetSettingFileDataAndUseParameterFileData);
                bWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(selectFileInfoComplete);
                bWorker.RunWorkerAsync(this.SelectFileInfomation);


            }
            else 
            {

                // The selection was not confirmed, so the file names held in SelectFileInfomation
                // are written back into columns 1 and 2.
                if (this.SelectFileInfomation.NewFlg == true)
                {
                    SettingFileManager.Instance.SettingFileDataTable.Rows[this.SelectFileInfomation.No][1] = this.SelectFileInfomation.SettingFileName;
                    SettingFileManager.Instance.SettingFileDataTable.Rows[this.SelectFileInfomation.No][2] = this.SelectFileInfomation.ParameterFileName;
                }

            }

           
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void selectFileInfoComplete(object sender, RunWorkerCompletedEventArgs e)
        {

            // Any result other than NormalEnd ends the whole application, not just this dialog.
            StickWriterAccessResult StickWriterAccessResult = (StickWriterAccessResult)e.Result;

            if (StickWriterAccessResult.AccessStickWriterResult != StickwriterResult.NormalEnd)
            {
                System.Windows.Forms.Application.Exit();
                return;
            }
            // selInfo is only used when no setting file data was loaded, to supply the name for a
            // fresh setup.
            SelectFileInformation selInfo = (SelectFileInformation)StickWriterAccessResult.ReturnObject;


            // Loaded setting data is accepted only when CheckSecure returns false. A true result
            // shows the secure-mode error and cancels the dialog.
            if (SetAndPrmData.SettingFile != null)
            {
                try
                {
                    if (SetupInfoFactroty.CheckSecure(SetAndPrmData.ParameterFile, SetAndPrmData.SettingFile) == false)
                    {
                        //SetupInfo生成
                        this.setupInfo = SetupInfoFactroty.Instance.CreateInstance(SetAndPrmData.ParameterFile, SetAndPrmData.SettingFile);
                    }else{
                        MessageBox.Show(StickWriterMessageResources.SettingFileSecureMode, "SettinigFile select Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Cancelling sets DialogResult, which closes the modal form and runs
                        // SetupForm_FormClosing.
                        this.cancelButton_Click(sender, e);
                        return;
                    }


                }
                catch
                {
                    // Any exception while checking or building from the loaded files cancels the
                    // dialog with the selection error.
                    MessageBox.Show(StickWriterMessageResources.MessageSelectSettingFileError, StickWriterMessageResources.MessageBoxTitleSetupError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.cancelButton_Click(sender, e);
                    return;
                }
               
            }
            else
            {
                try
                {
                    // Without setting file data, a new setup is built from the parameter data and
                    // the selected entry's setting file name.
                    this.setupInfo = SetupInfoFactroty.Instance.CreateInstance(SetAndPrmData.ParameterFile, selInfo.SettingFileName);
                }
                catch
                {
                    // On failure the dialog is cancelled, as for an unreadable setting file.
                    MessageBox.Show(StickWriterMessageResources.MessageMakeSettingFileError,StickWriterMessageResources.MessageBoxTitleSetupError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.cancelButton_Click(sender, e);
                    return;
                }
            }
            

            // A selection form is constructed without being shown. Only its SelectedFile is read,
            // and it becomes this form's selection.
            SettingFileSelectionForm SetFileSlct = new SettingFileSelectionForm(SelectType.Select, this.SelectFileInfomation);

            this.selectFileInformation = SetFileSlct.SelectedFile;

            // settingNo follows the new selection's No.
            this.settingNo = this.selectFileInformation.No;               

            
            // Rebinds the grid to the rebuilt holder and hooks its events. Then the grid and
            // buttons that selectButtonClick disabled are turned back on.
            this.initialize(
                this.setupInfo.PropertyHolder
            );

            this.initializeEventset();
            
            this.setupPropertyGrid.Enabled = true;

            this.changeFormBtn(true);
          
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void newSettingFileAddComplete(object sender, RunWorkerCompletedEventArgs e)
        {
            // Only the grid is re-enabled here. The buttons keep whatever state they were last
            // given by changeFormBtn.
            this.setupPropertyGrid.Enabled = true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void okButton_Click(object sender, EventArgs e)
        {

            // Checks run in a fixed order and the first failure returns. The dialog then stays
            // open and settDataByteArray keeps its previous value.
            if (!checkSettingFileName())
            {
                return;
            }

            int chkResult;

            // A signature number of 255 is rejected with the same no-device message as an unusable
            // device.
            byte nowSigNo = setupInfo.PropertyHolder.GetNowSigNo();
                    
             if(nowSigNo == 255){              
                         
                MessageBox.Show(
                    StickWriterMessageResources.MessageNoDeviceError,
                    StickWriterMessageResources.MessageBoxTitleSetupError,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
                return;
            }

            // ManufactureType 0 picks the PRM file class by FlowType (FlowE, FlowF or the default
            // NECEL). Every other manufacture type is handled as a Renesas PRM file.
            if ((byte)SetupInfoFactroty.Instance.ManufactureType == 0)
            {
                if (SetupInfoFactroty.Instance.FlowType == FlowType.FlowE)
                {
                    PRMFileNecelFlowE prmFileNecelFlowE = (PRMFileNecelFlowE)this.setupInfo.PRMFile;
                    if (!prmFileNecelFlowE.IsCheckDeviceCanUse(nowSigNo))
                    {

                        MessageBox.Show(
                            StickWriterMessageResources.MessageNoDeviceError,
                            StickWriterMessageResources.MessageBoxTitleSetupError,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error
                        );

                        return;
                    }
                }
                else if (SetupInfoFactroty.Instance.FlowType == FlowType.FlowF)
                {
                    PRMFileNecelFlowF prmFileNecelFlowF = (PRMFileNecelFlowF)this.setupInfo.PRMFile;
                    if (!prmFileNecelFlowF.IsCheckDeviceCanUse(nowSigNo))
                    {

                        MessageBox.Show(
                            StickWriterMessageResources.MessageNoDeviceError,
                            StickWriterMessageResources.MessageBoxTitleSetupError,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error
                        );

                        return;
                    }
                }
                else
                {
                    PRMFileNECEL prmFileNecel = (PRMFileNECEL)this.setupInfo.PRMFile;
                    if (!prmFileNecel.IsCheckDeviceCanUse(nowSigNo))
                    {

                        MessageBox.Show(
                            StickWriterMessageResources.MessageNoDeviceError, 
                            StickWriterMessageResources.MessageBoxTitleSetupError, 
                            MessageBoxButtons.OK, 
                            MessageBoxIcon.Error
                        );

                        return;
                    }
                }
            }
            else
            {
                PRMFileRenesas prmFileRenesas = (PRMFileRenesas)this.setupInfo.PRMFile;
                if (!prmFileRenesas.IsCheckDeviceCanUse(nowSigNo))
                {

                    MessageBox.Show(
                        StickWriterMessageResources.MessageNoDeviceError,
                        StickWriterMessageResources.MessageBoxTitleSetupError,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error
                    );

                    return;
                }
            }

            // Clock and reset-vector checks apply only to manufacture type 0 with a flow other
            // than FlowF. This matches OnTargetCheck, which handles only NECEL and FlowE holders.
            if ((byte)SetupInfoFactroty.Instance.ManufactureType == 0 && SetupInfoFactroty.Instance.FlowType != FlowType.FlowF )
            {
                chkResult = this.OnTargetCheck();
                if (chkResult == SetupForm.CHECK_NG1)
                {
                    MessageBox.Show(
                        StickWriterMessageResources.MessageOnTargetSupplyClkError,
                        StickWriterMessageResources.MessageBoxTitleSetupError,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error
                    );
                    return;
                }
                else if (chkResult == SetupForm.CHECK_NG2)
                {
                    MessageBox.Show(
                        StickWriterMessageResources.MessageSupplyClkError,
                        StickWriterMessageResources.MessageBoxTitleSetupError,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error
                     );
                    return;
                }

                if (this.checkResetVector() == false)
                {
                    MessageBox.Show(
                        StickWriterMessageResources.MessageRestVector,
                        StickWriterMessageResources.MessageBoxTitleWarning,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error
                    );
                    return;
                }
            }
            else if (SetupInfoFactroty.Instance.ManufactureType == ManufactureType.RenesasGenericBoot)
            {
                    // For generic boot, the holder validates its own input and supplies the
                    // message text that is shown.
                    PropertyHolderGenericBoot prop = (PropertyHolderGenericBoot)this.setupInfo.PropertyHolder;
                    string StrMsg;
                    if (!prop.checkPropertyGBInput(out StrMsg))
                    {
                        MessageBox.Show(StrMsg,
                            StickWriterMessageResources.MessageBoxTitleSetupError,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error
                        );

                        return;
                    }
            }

            // Wait-time checks run for every manufacture type once the type-specific checks have
            // passed.
            chkResult = this.OnWaitTImeCheck();
            if (chkResult == SetupForm.CHECK_NG3)
            {
                MessageBox.Show(
                    StickWriterMessageResources.MessageResetTimeError,
                    StickWriterMessageResources.MessageBoxTitleSetupError,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
                return;
            }
            else if (chkResult == SetupForm.CHECK_NG4)
            {
                MessageBox.Show(
                    StickWriterMessageResources.MessageExtensionWaitTimeError,
                    StickWriterMessageResources.MessageBoxTitleSetupError,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
                return;
            }

            // Serialization happens only after every check passed. SetupForm_FormClosing then sees
            // DialogResult OK and leaves the slot alone.
            settDataByteArray = setupInfo.PropertyHolder.ToByteArray();
          
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        private bool checkResetVector()
        {
            // Only NECEL holders whose setting file TypeSe is TYPE_3 or TYPE_14 are checked. Every
            // other holder or type returns true.
            if (setupInfo.PropertyHolder is PropertyHolderNECEL)
            {
                PropertyHolderNECEL propNECEL = (PropertyHolderNECEL)setupInfo.PropertyHolder;

                if (propNECEL.settingFile.TypeSe == SeType.TYPE_3 ||
                    propNECEL.settingFile.TypeSe == SeType.TYPE_14)
                {
                        // memSize keeps the MEMSIZE of the last signature whose DEVNAME matches
                        // TargetDevice, with trailing NULs trimmed on both sides. If no name
                        // matches, memSize stays 0, and any reset vector above 0 fails.
                        uint memSize = 0x00000000;

                        foreach (Signature sg in propNECEL.parameterFile.SignatureSetting)
                        {
                            if (sg.DEVNAME.TrimEnd(new char[] { '\0' }) == propNECEL.TargetDevice.TrimEnd(new char[] { '\0' }))
                            {
                                memSize = sg.MEMSIZE;
                            }
                        }

                        uint setVect = 0x00000000;
                        // ResetVector is parsed as plain hex digits; AllowHexSpecifier does not
                        // accept a "0x" prefix. For example, "1000" is 4096: with MEMSIZE 0x800
                        // (2048) it fails, while a value equal to MEMSIZE passes. Empty or
                        // unparsable text also returns false.
                        if (uint.TryParse(propNECEL.ResetVector, System.Globalization.NumberStyles.AllowHexSpecifier, null, out setVect))
                        {
                            if (setVect > memSize)
                            {
                                return false;
                            }
                        }
                        else
                        {

                            return false;
                        }
                }
            }
            return true;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        private bool checkSettingFileName()
        {
            // Length is measured in Shift_JIS bytes, so double-byte characters count twice against
            // SET_FILENAME_MAXLEN.
            Encoding sjisEnc = Encoding.GetEncoding("Shift_JIS");
            int byteCount;
            string evalstr;

            // Every listed holder type is read the same way. The final else assumes any remaining
            // holder is FlowF and casts it to that type.
            if (setupInfo.PropertyHolder is PropertyHolderNECEL)
            {
                PropertyHolderNECEL prop = (PropertyHolderNECEL)setupInfo.PropertyHolder;
                byteCount = sjisEnc.GetByteCount(prop.SettingFileName);
                evalstr = prop.SettingFileName.Trim();

            }
            else if (setupInfo.PropertyHolder is PropertyHolderStandardSerial)
            {
                PropertyHolderStandardSerial prop = (PropertyHolderStandardSerial)setupInfo.PropertyHolder;
                byteCount = sjisEnc.GetByteCount(prop.SettingFileName);
                evalstr = prop.SettingFileName.Trim();

            }
            else if (setupInfo.PropertyHolder is PropertyHolderGenericBoot)
            {
                PropertyHolderGenericBoot prop = (PropertyHolderGenericBoot)setupInfo.PropertyHolder;
                byteCount = sjisEnc.GetByteCount(prop.SettingFileName);
                evalstr = prop.SettingFileName.Trim();

            }
            else if (setupInfo.PropertyHolder is PropertyHolderStandardSerialR32)
            {
                PropertyHolderStandardSerialR32 prop = (PropertyHolderStandardSerialR32)setupInfo.PropertyHolder;
                byteCount = sjisEnc.GetByteCount(prop.SettingFileName);
                evalstr = prop.SettingFileName.Trim();

            }
            else if (setupInfo.PropertyHolder is PropertyHolderNecelFlowE)
            {
                PropertyHolderNecelFlowE prop = (PropertyHolderNecelFlowE)setupInfo.PropertyHolder;
                byteCount = sjisEnc.GetByteCount(prop.SettingFileName);
                evalstr = prop.SettingFileName.Trim();

            }
            else
            {
                PropertyHolderNecelFlowF prop = (PropertyHolderNecelFlowF)setupInfo.PropertyHolder;
                byteCount = sjisEnc.GetByteCount(prop.SettingFileName);
                evalstr = prop.SettingFileName.Trim();
            }

            // Checks run in order: too long, then empty, then whitespace only. For example, "   "
            // is 3 bytes and passes the first two, but trims to "" and gets the space message.
            if (byteCount > SET_FILENAME_MAXLEN)
            {

                MessageBox.Show(StickWriterMessageResources.MessageSettingFileNameLength,
                    StickWriterMessageResources.MessageBoxTitleWarning,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                );

                return false;

            }

            if (byteCount == 0)
            {
                MessageBox.Show(StickWriterMessageResources.MessageSettingFileNameInput,
                    StickWriterMessageResources.MessageBoxTitleWarning,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                );
                return false;
            }

            if (evalstr.Length == 0)
            {
                MessageBox.Show(StickWriterMessageResources.MessageSettingFileNameSpace,
                    StickWriterMessageResources.MessageBoxTitleWarning,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                );
                return false;
            }

            return true;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        private int OnWaitTImeCheck()
        {
            // SelectedObject is the holder initialize bound, so this is the same object as
            // setupInfo.PropertyHolder. Reset time is checked first, so NG3 is reported even if
            // the wait time is also bad.
            PropertyHolder prop = (PropertyHolder)this.setupPropertyGrid.SelectedObject;
            if (!prop.checkCustomResetTime())
            {
                return SetupForm.CHECK_NG3;
            }

            if (!prop.checkCustomWaitTime())
            {
                return SetupForm.CHECK_NG4;
            }
            return SetupForm.CHECK_OK;
        }

        /// <summary>
        /// Supplye Timing Check
        /// </summary>
        /// <returns>OnTarget:CHECK_NG1 OffTarget:CHECK_NG2 CHECK_OK</returns>
        private int OnTargetCheck()
        {
            string multiRate;
            SupplyOscllator SupOsc;
            uint clkx1Max;
            uint clkx1Min;
            uint clkxMax;
            uint setClkx1;
            // The else branch casts to FlowE. okButton_Click only calls this method for NECEL and
            // FlowE setups.
            if (this.setupInfo.PropertyHolder is PropertyHolderNECEL)
            {
                PropertyHolderNECEL prop = ((PropertyHolderNECEL)this.setupPropertyGrid.SelectedObject);
                PRMFileNECEL prmFile = (PRMFileNECEL)prop.PRMFile;
                SupOsc = prop.SupplyOscllatorProperty;
                clkx1Max = prmFile.Clkx1Max;
                clkx1Min = prmFile.Clkx1Min;
                clkxMax = prmFile.ClkMax;
                setClkx1 = prop.settingFile.Clkx1;
            }
            else
            {
                PropertyHolderNecelFlowE prop = ((PropertyHolderNecelFlowE)this.setupPropertyGrid.SelectedObject);
                PRMFileNecelFlowE prmFile = (PRMFileNecelFlowE)prop.PRMFile;
                SupOsc = prop.SupplyOscllatorProperty;
                clkx1Max = prmFile.Clkx1Max;
                clkx1Min = prmFile.Clkx1Min;
                clkxMax = prmFile.ClkMax;
                setClkx1 = prop.settingFile.Clkx1;

            }
            multiRate = SupOsc.MultipleRate;
            // MultipleRate is parsed as a double and truncated toward zero, so "2.5" gives 2.
            uint multiRateInt = (uint)double.Parse(multiRate);

            uint hensoKclock = 0;
            // On-target clocks are parsed as decimal. A parse failure leaves hensoKclock at 0,
            // which passes the product test but fails the range test whenever Clkx1Min is above 0.
            if (SupOsc.OnTarget == OnTargetType.OnTarget)
            {

                if (uint.TryParse(SupOsc.SupplyClock, out uint hensokclockInt))
                {
                    hensoKclock = hensokclockInt;
                }
            }
            else
            {
                // Off target, an empty SupplyClock or one that ConvertTo rejects with
                // ArgumentException falls back to the setting file's Clkx1.
                if (SupOsc.SupplyClock == "")
                {
                    hensoKclock = setClkx1;

                }
                else
                {

                    try
                    {
                        hensoKclock = (uint)SupOsc.ConvertTo(SupOsc.SupplyClock);
                    }
                    catch (ArgumentException)
                    {
                        hensoKclock = setClkx1;
                    }
                    }
            }
            // On target, both the multiplied clock and the base clock's range are checked. For
            // example, clock 8 with rate 4 against ClkMax 20 gives 32 > 20, so the result is NG1.
            // In the default unchecked context, a product above uint.MaxValue wraps.
            if (SupOsc.OnTarget == OnTargetType.OnTarget)
            {
                if (clkxMax < multiRateInt * hensoKclock)
                {
                    return SetupForm.CHECK_NG1;
                }

                if( (clkx1Max < hensoKclock ) || (clkx1Min > hensoKclock) )
                {
                    return SetupForm.CHECK_NG1;
                }
            }
            else
            {
                // Off target, only the multiplied clock is limited, and a failure is reported as
                // NG2.
                if (clkxMax < multiRateInt * hensoKclock)
                {
                    return SetupForm.CHECK_NG2;
                }
            }
            return SetupForm.CHECK_OK;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            // The Esc key also ends up here, because the designer makes cancelButton the form's
            // CancelButton and gives it DialogResult.Cancel.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SetupForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // This covers every close that is not OK: Cancel, Esc, the title bar, and the failure
            // paths in selectFileInfoComplete. A new entry is erased at slot No + 1 (No 0 erases
            // slot 1), then its table row's columns 1 and 2 are blanked.
            if (this.DialogResult != DialogResult.OK)
            {
                if (this.selectFileInformation.NewFlg == true)
                {
                    StickwriterAccess.Instance.EraseSettingFile(this.selectFileInformation.No + 1);

                    new SettingFileSelectionForm(SelectType.Select, this.SelectFileInfomation);

                    SettingFileManager.Instance.SettingFileDataTable.Rows[this.SelectFileInfomation.No][1] = "";
                    SettingFileManager.Instance.SettingFileDataTable.Rows[this.SelectFileInfomation.No][2] = "";

                }
            }

        }
        #endregion
        #region "change form btn"

        /// <summary>
        /// Select, OK and Cancel are switched together, so no close or new selection can start
        /// while a background load is running.
        /// </summary>
        private void changeFormBtn(bool btnSts)
        {
            this.selectButton.Enabled = btnSts;
            this.okButton.Enabled = btnSts;
            this.cancelButton.Enabled = btnSts;
        }
        #endregion
        #region "Get GridItem"
        //--->V.2.4.1.0 
        /// <summary>
        ///表示切り替え要素を探索する
        /// </summary>
        /// <param name="proName"></param>
        /// <returns></returns>
        private GridItem getGridItem(string proName)
        {

            // Climbs from the selected item to the grid root, then searches the root's children
            // (categories), their items, and one further level of sub-items. It returns the first
            // Property item whose Label equals the descriptor's DisplayName. Deeper items are not
            // searched, and any exception makes the result null.
            GridItem giRtn = null;

            try
            {
                //--- 表示を切り替えたいPropertyのGridアイテム取得開始
                // PropertyGridから一番上のフォルダのGridアイテム取得
                GridItem giFolder = this.setupPropertyGrid.SelectedGridItem.Parent;
                // If Parent becomes null before a Root item is found, the exception is caught
                // below and null is returned.
                while (true)
                {
                    if (giFolder.GridItemType == GridItemType.Root)
                        //一番上のフォルダになったら抜ける
                        break;
                    giFolder = giFolder.Parent;
                }

                // A proName missing from Descriptors ends in an exception and so in a null result,
                // which initialize treats as nothing to expand.
                var pdcoll = this.setupInfo.PropertyHolder.Descriptors;
                string strDisplayName = pdcoll[proName].DisplayName;

                // 一番上の階層GridItem配列から目的のプロパティのGridItemを探す。
                var givColl = giFolder.GridItems;
                foreach (GridItem givRoot in givColl)
                {
                    var givFoldor = givRoot.GridItems;
                    foreach (GridItem giv in givFoldor)
                    {
                        if (giv.GridItemType == GridItemType.Property && giv.Label == strDisplayName)
                        {
                            return giv;
                        }
                        if (giv.GridItems.Count > 0)
                        {
                            // サブフォルダが存在していた時は探しに行く
                            var subFoldor = giv.GridItems;
                            foreach (GridItem si in subFoldor)
                            {
                                if (si.GridItemType == GridItemType.Property && si.Label == strDisplayName)
                                {
                                    return si;
                                }

                            }
                        }
                    }
                }
            }
            catch
            {
                giRtn = null;
            }
            return giRtn;
        }
        //<---V.2.4.1.0
        #endregion

        #region ***** SetupForm.Designer.cs *****

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so only base.Dispose does real work
            // here.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sizes, text and docking come from the form's resources. The Click and FormClosing
        /// handlers are wired here, and AcceptButton makes Enter run okButton_Click's checks.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GarriNix.StickGangWriter.Setup.SetupForm));
            this.topPanel = new System.Windows.Forms.Panel();
            this.selectButton = new System.Windows.Forms.Button();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.setupPropertyGrid = new System.Windows.Forms.PropertyGrid();
            this.topPanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.selectButton);
            resources.ApplyResources(this.topPanel, "topPanel");
            this.topPanel.Name = "topPanel";
            // 
            // selectButton
            // 
            resources.ApplyResources(this.selectButton, "selectButton");
            this.selectButton.Name = "selectButton";
            this.selectButton.UseVisualStyleBackColor = true;
            this.selectButton.Click += new System.EventHandler(this.selectButtonClick);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.cancelButton);
            this.bottomPanel.Controls.Add(this.okButton);
            resources.ApplyResources(this.bottomPanel, "bottomPanel");
            this.bottomPanel.Name = "bottomPanel";
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // setupPropertyGrid
            // 
            resources.ApplyResources(this.setupPropertyGrid, "setupPropertyGrid");
            this.setupPropertyGrid.BackColor = System.Drawing.SystemColors.Control;
            this.setupPropertyGrid.CategoryForeColor = System.Drawing.Color.Blue;
            this.setupPropertyGrid.CommandsBackColor = System.Drawing.SystemColors.Control;
            this.setupPropertyGrid.CommandsDisabledLinkColor = System.Drawing.SystemColors.Control;
            this.setupPropertyGrid.CommandsForeColor = System.Drawing.SystemColors.Control;
            this.setupPropertyGrid.CommandsLinkColor = System.Drawing.SystemColors.Control;
            this.setupPropertyGrid.LargeButtons = true;
            this.setupPropertyGrid.LineColor = System.Drawing.Color.DarkGray;
            this.setupPropertyGrid.Name = "setupPropertyGrid";
            this.setupPropertyGrid.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.setupPropertyGrid.ToolbarVisible = false;
            this.setupPropertyGrid.ViewBackColor = System.Drawing.Color.White;
            // 
            // SetupForm
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DarkGray;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.setupPropertyGrid);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.topPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetupForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SetupForm_FormClosing);
            this.topPanel.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
