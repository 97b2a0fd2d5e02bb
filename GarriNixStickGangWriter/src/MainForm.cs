/*
 * Menu handlers of the main form that move parameter files, setting files, HEX checksums and gang
 * writer firmware between the PC and the stick writer. Most handlers follow one sequence:
 * DisplayClear, clear the start-button flag, run dialogs and file checks on the UI thread, disable
 * the buttons, then start a BackgroundWorker whose DoWork is a StickwriterAccess method and whose
 * completion handler reads the StickwriterResult. A completion handler that gets a result other
 * than NormalEnd ends the application. Any path that stops early or finishes calls
 * procEndPostproc, which turns the start-button flag back on only while EpvButton is enabled.
 * ParameterFileDownLoad and ParameterFileDownloadCompleted share g_SetupUpdateFlg and addtion_pno
 * so that overwriting the parameter file used by the current setup can re-run setup.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Xml.XPath;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Renesas = GarriNix.StickGangWriter.Setup.Renesas;
using System.Globalization;
using GarriNix.StickGangWriter.Setup;
using GarriNix.StickGangWriter.StickWriterAccess;
using GangController = GarriNix.StickGangWriter.StickWriterAccess.GangController;
using GarriNix.StickGangWriter.SettingFileSelect;
using GarriNix.StickGangWriter.Messaging;

namespace GarriNix.StickGangWriter
{
    public partial class MainForm : Form
	{
        /// <summary>
        /// Shows the checksums of the HEX data assigned to the program, data and user-boot flash
        /// areas of the default setup file, computed on a worker thread.
        /// </summary>
        private void HexChecksumMenuItem_Click(object sender, EventArgs e)
        {
            DisplayClear();
            // The start button stays blocked for the whole operation and is released only through
            // procEndPostproc.
            GangController.StartButtonChecker.StartButtonStatus = false;
            HexFileManagement.HexFileSaveSlotNo hexSlotNo01 = defaultSetupInformation.SETFile.GetProgramFlashUseHexFileSlotNo();
            HexFileManagement.HexFileSaveSlotNo hexSlotNo02 = defaultSetupInformation.SETFile.GetDataFlashUseHexFileSlotNo();
            HexFileManagement.HexFileSaveSlotNo hexSlotNo03 = defaultSetupInformation.SETFile.GetUserBootFlashUseHexFileSlotNo();

            // The first check fails when none of the three flash areas has a HEX slot assigned in
            // the setup file.
            if ((hexSlotNo01 == HexFileManagement.HexFileSaveSlotNo.None)
                && (hexSlotNo02 == HexFileManagement.HexFileSaveSlotNo.None)
                && (hexSlotNo03 == HexFileManagement.HexFileSaveSlotNo.None))
            {
                MessageBox.Show(Messaging.StickWriterMessageResources.NoHexData,
                    Messaging.StickWriterMessageResources.MessageBoxTitleError,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                procEndPostproc(EpvButton.Enabled);
                return;
            }
            // The second check fails when slots are assigned but every assigned slot is empty, so
            // the checksum runs only if at least one of the three has data.
            if (!HexFileManagement.HexFileManager.Instance.IsHexFileNotEmpty(hexSlotNo01)
                && !HexFileManagement.HexFileManager.Instance.IsHexFileNotEmpty(hexSlotNo02)
                && !HexFileManagement.HexFileManager.Instance.IsHexFileNotEmpty(hexSlotNo03))
            {
                MessageBox.Show(Messaging.StickWriterMessageResources.NoHexData,
                    Messaging.StickWriterMessageResources.MessageBoxTitleError,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                procEndPostproc(EpvButton.Enabled);
                return;
            }

            ButtonEnable(false);
            // The progress text has the numeric value of the program flash slot appended to it.
            ProgressMessageChange(Messaging.StickWriterMessageResources.ProgressHexFileChecksum + (byte)hexSlotNo01);

            // Only the program flash slot is handed to the worker, and it is replaced by None when
            // that slot holds no data, so the worker receives either a filled slot or None.
            HexFileManagement.HexFileSaveSlotNo no = hexSlotNo01;
            if (!HexFileManagement.HexFileManager.Instance.IsHexFileNotEmpty(hexSlotNo01))
            {
                no = HexFileManagement.HexFileSaveSlotNo.None;
            }

            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += StickwriterAccess.Instance.GetHexFileChecksum;
            worker.RunWorkerCompleted += hexFileChecksumCompleted;
            worker.RunWorkerAsync(no);
        }


        /// <summary>
        /// Runs on the UI thread after GetHexFileChecksum ends and shows the values in the shared
        /// HexFileChecksumForm dialog when a result object came back.
        /// </summary>
        private void hexFileChecksumCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A null result skips the dialog, but the buttons and the start-button flag are still
            // restored below.
            HexFileManagement.HexFileChecksumValue hexFileChecksumValue = (HexFileManagement.HexFileChecksumValue)e.Result;

            if (hexFileChecksumValue != null)
            {
                byte chipType = SetAndPrmData.ParameterFile[1];
                    // Each checksum is formatted with a fixed-width label so the three lines line
                    // up in the dialog; the two Fp4 CRC values are passed through unformatted.
                    HexFileManagement.HexFileChecksumForm.Instance.ProgramChecksum = "Program flash   : " + hexFileChecksumValue.ProgramChecksum.ToString();
                    HexFileManagement.HexFileChecksumForm.Instance.DataChecksum = "Data flash      : " + hexFileChecksumValue.DataChecksum.ToString();
                    HexFileManagement.HexFileChecksumForm.Instance.UserBootChecksum = "User boot flash : " + hexFileChecksumValue.UserBootChecksum.ToString();
                    HexFileManagement.HexFileChecksumForm.Instance.Fp4Crc1Mbyte = hexFileChecksumValue.Fp4Crc1m;
                    HexFileManagement.HexFileChecksumForm.Instance.Fp4Crc2Mbyte = hexFileChecksumValue.Fp4Crc2m;
                    HexFileManagement.HexFileChecksumForm.Instance.ShowDialog();
            }
            ButtonEnable(true);
            procEndPostproc(EpvButton.Enabled);
        }

        /// <summary>
        /// Lets the user pick a parameter file, asks for confirmation, and then passes the path to
        /// ParameterFileDownLoad for validation and transfer.
        /// </summary>
        void ParameterFileDownloadMenuItemClick(object sender, EventArgs e)
        {
            // Clears the overwrite flag and stored parameter number so a result left over from an
            // earlier download cannot trigger a setup re-run.
            this.g_SetupUpdateFlg = false;
            this.addtion_pno = 0;

	        DisplayClear();

            GangController.StartButtonChecker.StartButtonStatus = false;

            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = StickWriterMessageResources.FilterPrmFile;
            dialog.Title = StickWriterMessageResources.DialogTitlePrmFileDownload;

            if (dialog.ShowDialog() == DialogResult.OK) {
                // Cancelling this confirmation ends the operation before the file is opened.
                if (DialogResult.OK != MessageBox.Show(string.Format(CultureInfo.CurrentCulture,
                            StickWriterMessageResources.PrmFileRegist,
                            System.IO.Path.GetFileName(dialog.FileName)),
                            StickWriterMessageResources.MessageBoxTitlePrmRegist,
                            MessageBoxButtons.OKCancel,
                            MessageBoxIcon.Question))
                {
                    procEndPostproc(EpvButton.Enabled);
                    return;
                }
                ParameterFileDownLoad(dialog.FileName);
            }
            else {
                procEndPostproc(EpvButton.Enabled);
            }
        }


        /// <summary>
        /// Validates a parameter file, asks whether to overwrite or newly register it, splits it
        /// into 512-byte blocks and downloads them on a worker thread.
        /// </summary>
        void ParameterFileDownLoad(string filePath)
        {
            byte[] prmData = null;
            System.IO.FileInfo setPrmFile = null;
            UInt16 prmVer;

            //提供された設定パターンファイルの読み込みに成功したか
            try
            {
                // Only an IOException is caught here, so any other exception from opening or
                // reading the file propagates to the caller.
                setPrmFile = new System.IO.FileInfo(filePath);
                // The file must be exactly 16384 bytes; any other length is rejected with the same
                // message as a CRC failure.
                if (setPrmFile.Length != 16384)
                {
                     MessageBox.Show(StickWriterMessageResources.PrmFileCheckError1,
                        StickWriterMessageResources.MessageBoxTitleError,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    procEndPostproc(EpvButton.Enabled);
                    return;
                }
                // 1.8.1
                prmData = System.IO.File.ReadAllBytes(filePath);

                // Version Check
                if (prmData[0] > ParameterFileManager.CompliantPFVer)
                {
                    // Diaply Msg and Return
                    MessageBox.Show(StickWriterMessageResources.PrmFileCheckError3,
                        StickWriterMessageResources.MessageBoxTitleError,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    procEndPostproc(EpvButton.Enabled);
                    return;
                }
                // byte型をushort(2byte)扱い
                prmVer = prmData[0];    // Ver No 255 (Max)
                // The version byte is copied into a 16-bit value before being compared with
                // CompliantPFVer.
                if (prmVer > ParameterFileManager.CompliantPFVer)
                {
                    // Diaply Msg and Return
                    MessageBox.Show(StickWriterMessageResources.PrmFileCheckError2,
                        StickWriterMessageResources.MessageBoxTitleError,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    procEndPostproc(EpvButton.Enabled);
                    return;
                }

                // 1.7.10
                // CRCのチェック
                if (!ParameterFileManager.ParameterFileCrcCheck(prmData))
                {
                    MessageBox.Show(StickWriterMessageResources.PrmFileCheckError1,
                       StickWriterMessageResources.MessageBoxTitleError,
                       MessageBoxButtons.OK,
                       MessageBoxIcon.Error);
                    procEndPostproc(EpvButton.Enabled);
                    return;
                }
            }
            catch (IOException)
            {
                MessageBox.Show("IOException",
                    StickWriterMessageResources.MessageBoxTitleError,
                    MessageBoxButtons.OK);
                procEndPostproc(EpvButton.Enabled);
                return;
            }

            // Get.Parameter No.
            UInt32 paramNo = BitConverter.ToUInt32(prmData, 6);
            string titleMessage;
            // The writer information decides whether this parameter number is already registered,
            // which selects the overwrite prompt or the new-registration prompt.
            ParameterFileRegisterType prmFileRegisterType = StickwriterInfo.Instance.GetParameterFileRegisterType(paramNo);
            progressJobNameTextBox.Text = "";

            // On overwrite, the flag and the parameter number are stored so that
            // ParameterFileDownloadCompleted can compare them with the parameter number of the
            // default setup file.
            if (prmFileRegisterType == ParameterFileRegisterType.ExistOverWrite)
            {
                titleMessage = string.Format(CultureInfo.CurrentCulture,
                    StickWriterMessageResources.PrmFileOverwrite,
                    System.IO.Path.GetFileName(filePath));
                if (DialogResult.Cancel == MessageBox.Show(titleMessage,
                        StickWriterMessageResources.MessageBoxTitlePrmRegist,
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Question))
                {
                    procEndPostproc(EpvButton.Enabled);
                    return;
                }
                this.g_SetupUpdateFlg = true;
                this.addtion_pno = paramNo;
            }
            else
            {
                titleMessage = string.Format(CultureInfo.CurrentCulture,
                    StickWriterMessageResources.PrmFileNewRegistInquireLicenseLess,
                    System.IO.Path.GetFileName(filePath));

                if (DialogResult.Cancel == MessageBox.Show(titleMessage,
                        StickWriterMessageResources.MessageBoxTitlePrmRegist,
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Question))
                    {
                        procEndPostproc(EpvButton.Enabled);
                        return;
                }
            }
            // Because the length was checked to be 16384, the loop always produces 32 full blocks
            // of 512 bytes and Array.Copy never reads past the end.
            List<byte[]> sendData = new List<byte[]>();
            int offset = 0;
            byte[] dt;
            while (offset < prmData.Length)
            {
                dt = new byte[512];
                System.Array.Copy(prmData, offset, dt, 0, 512);
                sendData.Add(dt);
                offset += 512;
            }

            ButtonEnable(false);
            // The worker receives the parameter number together with the block list in a single
            // ParameterFileDownloadData argument.
            ParameterFileDownloadData downloadData = new ParameterFileDownloadData();
            downloadData.PNo = paramNo;
            downloadData.Data = sendData;

            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += StickwriterAccess.Instance.ParameterFileDownload;
            worker.RunWorkerCompleted += ParameterFileDownloadCompleted;
            worker.RunWorkerAsync(downloadData);
        }
        /// <summary>
        /// Handles the end of a parameter file download: it reloads the writer's parameter file
        /// list and, after an overwrite, may re-run setup.
        /// </summary>
        void ParameterFileDownloadCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if ((StickwriterResult)e.Result == StickwriterResult.NormalEnd)
            {
                // A failure while reloading the list is reported through StickWriterAccessErrProc
                // and then ends the application.
                StickWriterAccessResult res = StickwriterInfo.Instance.PrmFileNameListReload();
                if(res.AccessStickWriterResult != StickwriterResult.NormalEnd){
                        StickWriterAccessErrProc ErrProc = new StickWriterAccessErrProc(res);

                        ErrProc.resultDialogMsgDisp();

                        Application.Exit();
                        return;
                }
                // in case of 1.9.4 upgrading of cell assy setting file.
                if (this.g_SetupUpdateFlg == true) {
                    if (this.defaultSetupInformation != null) {
                        uint regist_pno = 0;
                        // The parameter number is taken from whichever setup file type is loaded;
                        // any type other than the three NEC variants is cast to the Renesas type.
                        if (this.defaultSetupInformation.SETFile is SETFileNECEL) {
                            SETFileNECEL setSetupData = (SETFileNECEL)this.defaultSetupInformation.SETFile;
                            regist_pno = setSetupData.PNo;
                        } else if (this.defaultSetupInformation.SETFile is SETFileNecelFlowE) {
                            SETFileNecelFlowE SetFlwEData = (SETFileNecelFlowE)this.defaultSetupInformation.SETFile;
                            regist_pno = SetFlwEData.PNo;
                        } else if (this.defaultSetupInformation.SETFile is SETFileNecelFlowF) {
                            SETFileNecelFlowF SetFlwFData = (SETFileNecelFlowF)this.defaultSetupInformation.SETFile;
                            regist_pno = SetFlwFData.PNo;
                        } else {
                            Setup.Renesas.SETFileRenesas SetRenData = (Setup.Renesas.SETFileRenesas)this.defaultSetupInformation.SETFile;
                            regist_pno = SetRenData.PNo;
                        }

                        // Setup is re-run only when the overwritten parameter number equals the
                        // one the current setup uses. For example, overwriting 5 while the setup
                        // uses 5 calls SetUpButtonClick and returns before ButtonEnable and
                        // procEndPostproc below, while overwriting 7 just clears the flag.
                        if (this.addtion_pno == regist_pno) {
                            this.addtion_pno = 0;
                            this.SetUpButtonClick(this, new EventArgs());
                            this.g_SetupUpdateFlg = false;
                            return;
                        }
                    }
                    this.g_SetupUpdateFlg = false;
                }
            }
            else
            {
                // A download result other than NormalEnd ends the application without restoring
                // the buttons.
                Application.Exit();
                return;
            }
            ButtonEnable(true);
            procEndPostproc(EpvButton.Enabled);
        }

        /// <summary>
        /// 制御設定ファイルダウンロードメニュー
        /// </summary>
        void SetFileDownloadMenuItemClick(object sender, EventArgs e)
        {
	        // The dialog has CheckFileExists turned off, so a name that does not exist can be
	        // entered and is handled by the check below.
	        DisplayClear();
            GangController.StartButtonChecker.StartButtonStatus = false;
            openFileDialog.Title = StickWriterMessageResources.MessageBoxTitleSetFileDownload;
            openFileDialog.Filter = StickWriterMessageResources.FilterSetFile;
            openFileDialog.FileName = "";
            openFileDialog.CheckFileExists = false;
            if (DialogResult.OK != openFileDialog.ShowDialog())
            {
                procEndPostproc(EpvButton.Enabled);
                return;
            }

            // ファイルが存在しない場合ファイル作成の問合せ
            if ((System.IO.Path.GetExtension(openFileDialog.FileName) != ".set")
             || (!System.IO.File.Exists(openFileDialog.FileName)))
            {
                if (MessageBox.Show(StickWriterMessageResources.MessageSettingFileConfirmation,
                        StickWriterMessageResources.MessageBoxTitleConfirmation,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    SetFileDownloadMenuItemClick(this, e);
                    return;
                }
                procEndPostproc(EpvButton.Enabled);
                return;
            }

            // The whole file is read with no length check, so the reads at offsets 0, 1 and 6 to 9
            // depend on the file being long enough.
            byte[] inputSetFile = System.IO.File.ReadAllBytes(openFileDialog.FileName);
            // The parameter number at offset 6 must already be registered on the writer before a
            // setting file that refers to it is accepted.
            UInt32 paramNo = BitConverter.ToUInt32(inputSetFile, 6);
            // 追加済NO
            if (!StickwriterInfo.Instance.IsPrmFileContain(paramNo))
            {
                // Check Parameter File
                MessageBox.Show(StickWriterMessageResources.MessageParameterFileNotContain,
                        StickWriterMessageResources.MessageBoxTitleError,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                procEndPostproc(EpvButton.Enabled);
                return;
            }
            // The first two bytes are the version that SETFile.IsConfirmVersion must accept.
            if (!SETFile.IsConfirmVersion(inputSetFile[0], inputSetFile[1]))
            {
                MessageBox.Show(StickWriterMessageResources.SetFileCheckError2,
                    StickWriterMessageResources.MessageBoxTitleError,
                    MessageBoxButtons.OK);
                procEndPostproc(EpvButton.Enabled);
                return;
            }
            // Version Check
            // 1.9.0
            UInt16 prmVer = inputSetFile[0];
            // The CRC is checked only for versions at or above CHG_SFVer; files with older
            // versions are accepted without a CRC check.
            if (prmVer >= SETFile.CHG_SFVer)        // 2.1以降
            {
                if (!SettingFileManager.CrcCheck(inputSetFile))
                {
                    MessageBox.Show(StickWriterMessageResources.SetFileCheckError1,
                    StickWriterMessageResources.MessageBoxTitleError,
                    MessageBoxButtons.OK);
                    procEndPostproc(EpvButton.Enabled);
                    return;
                }
            }
            // The selection form starts on the writer's default setting file number and writes the
            // user's choice back into selectedFileInfo.
            SelectFileInformation selectedFileInfo = new SelectFileInformation();
            selectedFileInfo.SetSelectedItem((int)StickwriterInfo.Instance.DefaultSetFileNo, "", "");
            SettingFileSelectionForm settingFileSelectForm = new SettingFileSelectionForm(SelectType.Download, selectedFileInfo);
            if (DialogResult.OK == settingFileSelectForm.ShowDialog())
            {
                ButtonEnable(false);
                SettingFileDownloadData dt = new SettingFileDownloadData();
                // The chosen slot index is offset by the UserSetting value of SetMemType to give
                // the memory number that the writer uses.
                dt.No = selectedFileInfo.No + (int)SetMemType.UserSetting;
                dt.Data = inputSetFile;

                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += StickwriterAccess.Instance.SetSettingFileData;
                worker.RunWorkerCompleted += SetFileDownloadCompleted;
                worker.RunWorkerAsync(dt);
            }
            else {
                procEndPostproc(EpvButton.Enabled);
            }
        }

        /// <summary>
        /// After a successful download it refreshes the setting file table and reloads HEX
        /// information from the writer before it re-enables the controls; any other result ends the
        /// application.
        /// </summary>
        void SetFileDownloadCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if ((StickwriterResult)e.Result == StickwriterResult.NormalEnd)
            {
                SettingFileManager.Instance.TableReflesh();
                StickwriterAccess.Instance.GetHexFileInformation(false);
                ButtonEnable(true);
                procEndPostproc(EpvButton.Enabled);
            }
            else
            {
                Application.Exit();
                return;
            }
        }
        /// <summary>
        /// Lets the user choose a setting file slot on the writer and a destination file, then
        /// reads the slot on a worker thread.
        /// </summary>
        void SetFileUploadMenuItemClick(object sender, EventArgs e)
        {
	        DisplayClear();

            GangController.StartButtonChecker.StartButtonStatus = false;

            // Only the title and filter of saveFileDialog are set here; CheckDialogInputFileName
            // decides whether the upload continues.
            saveFileDialog.Title = StickWriterMessageResources.MessageBoxTitleSetFileUpload;
            saveFileDialog.Filter = StickWriterMessageResources.FilterSetFile;
            SelectFileInformation selectedFileInfo = new SelectFileInformation();
            selectedFileInfo.SetSelectedItem((int)StickwriterInfo.Instance.DefaultSetFileNo, "", "");
            SettingFileSelectionForm settingFileSelectForm = new SettingFileSelectionForm(SelectType.Upload, selectedFileInfo);

            if (DialogResult.OK == settingFileSelectForm.ShowDialog())
            {
                if (CheckDialogInputFileName())
                {
                    ButtonEnable(false);

                    BackgroundWorker worker = new BackgroundWorker();
                    worker.DoWork += StickwriterAccess.Instance.GetSettingFileData;
                    worker.RunWorkerCompleted += SetFileUploadCompleted;
                    // The worker receives the slot number offset by the UserSetting value, the
                    // same mapping that the download uses.
                    worker.RunWorkerAsync(selectedFileInfo.No + (int)SetMemType.UserSetting);
                }
                else {
                    procEndPostproc(EpvButton.Enabled);
                }
            }
            else {
                procEndPostproc(EpvButton.Enabled);
            }
        }
        /// <summary>
        /// Updates the progress text on success; a result other than NormalEnd ends the
        /// application.
        /// </summary>
        void SetFileUploadCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
	            // Reading e.Result throws when the worker ended with an exception, so the catch
	            // block shows e.Error's message and then the controls are restored.
	            if ((StickwriterResult)e.Result == StickwriterResult.NormalEnd)
	            {
		            progressJobNameTextBox.Text = StickWriterMessageResources.ProgressSettingFileUpload + " " + 
                        StickWriterMessageResources.ProgressCommandCompletion;
				
	            }
                else
                {
                    Application.Exit();
                    return;
                }
            }
            catch
            {
                MessageBox.Show(e.Error.Message,
			            StickWriterMessageResources.MessageBoxTitleError,
			            MessageBoxButtons.OK,
			            MessageBoxIcon.Error);
            }
            ButtonEnable(true);
            procEndPostproc(EpvButton.Enabled);
        }
        /// <summary>
        /// Erases the chosen setting file slot and then runs the full writer start-up sequence
        /// again.
        /// </summary>
        void SetFileDeleteMenuItemClick(object sender, EventArgs e)
        {
	        DisplayClear();

            GangController.StartButtonChecker.StartButtonStatus = false;

            SelectFileInformation selectedFileInfo = new SelectFileInformation();
            selectedFileInfo.SetSelectedItem((int)StickwriterInfo.Instance.DefaultSetFileNo, "", "");
            SettingFileSelectionForm settingFileSelectForm = new SettingFileSelectionForm(SelectType.Erase, selectedFileInfo);

            if (DialogResult.OK == settingFileSelectForm.ShowDialog())
            {
                // The erase runs synchronously on the UI thread, unlike the other writer
                // operations in this form, and this branch does not call procEndPostproc.
                StickwriterAccess.Instance.EraseSettingFile(selectedFileInfo.No + (int)SetMemType.UserSetting);
                StickwriterStartup();
            }
            else {
                procEndPostproc(EpvButton.Enabled);
            }
        }

        /// <summary>
        /// 終了メニュー
        /// </summary>
        void ExitMenuItemClick(object sender, EventArgs e)
        {
	        // Clears the display and blocks the start button before closing the form.
	        DisplayClear();
            GangController.StartButtonChecker.StartButtonStatus = false;
            Close();
        }

        void LicenseCodeMenuItemClick(object sender, EventArgs e)
        {
        }

	    /// <summary>
	    /// Completion handler that restores the buttons and the start-button flag.
	    /// </summary>
	    private void LicenseCodeCommandCompleted(object sender, EventArgs e)
	    {
		    ButtonEnable(true);
        procEndPostproc(EpvButton.Enabled);
	    }

        /// <summary>
        /// Resets every progress display before a new operation: job text, trace log, hint label,
        /// progress checksum and the writer picture.
        /// </summary>
        private void DisplayClear()
        {
            progressJobNameTextBox.Text = "";
            TraceLog.Instance.Clear();
            HintLabel.Text = "";
            StickWriterProgressCheckSumClear();
            SWPictureImageChange();
        }

        /// <summary>
        /// Only ever sets the start-button flag to true; a false argument leaves the flag as it is,
        /// which keeps the start button blocked.
        /// </summary>
        void procEndPostproc(bool status)
        {
            if (status)
            {
                GangController.StartButtonChecker.StartButtonStatus = true;
            }
        }

        /// <summary>
        /// Public overload that reads EpvButton.Enabled itself, so code outside these handlers can
        /// release the start button in the same way.
        /// </summary>
        public void procEndPostproc()
        {
            if (EpvButton.Enabled)
            {
                GangController.StartButtonChecker.StartButtonStatus = true;
            }
        }
        void OptionMenuItemClick(object sender, EventArgs e)
		{
			// Unlike the other menu handlers, this one neither calls DisplayClear nor blocks the
			// start button.
			progressJobNameTextBox.Text = "";
			OptionForm optionForm = new OptionForm();
            // The dialog edits a copy; its changes are copied back to m_option only when it closes with OK.
            optionForm.Option = m_option.Copy();
			if(optionForm.ShowDialog() == DialogResult.OK)
			{
                m_option.CopyFrom(optionForm.Option);
				}
		}

        /// <summary>
        /// ギャングライターファームウェアアップデートメニュー
        /// </summary>
        void GangFirmwareUpdateMenuItem_Click(object sender, EventArgs e)
        {
            // Lets the user pick a gang writer firmware HEX file, checks it, and sends it in
            // 512-byte blocks on a worker thread.
            DisplayClear();
            GangController.StartButtonChecker.StartButtonStatus = false;

            progressJobNameTextBox.Text = "";
            openFileDialog.FileName = "";
            openFileDialog.Title = StickWriterMessageResources.DialogTitleGangFirmwareUpdate;
            openFileDialog.Filter = StickWriterMessageResources.FilterStickGangWriterFirmware;
            if (DialogResult.OK == openFileDialog.ShowDialog())
            {
                List<byte[]> gangFirmwareData = getGangFirmwareDataList(openFileDialog.FileName);
                // A null list means getGangFirmwareDataList has already shown its own error
                // message.
                if (gangFirmwareData == null)
                {
                    procEndPostproc(EpvButton.Enabled);
                    return;
                }
                ButtonEnable(false);
                ProgressMessageChange(StickWriterMessageResources.ProgressFirmwareUpdate + " " + StickWriterMessageResources.ProgressCommandRunning);

                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += StickwriterAccess.Instance.GangFirmWareVersionUp;
                worker.RunWorkerCompleted += FirmwareUpdateCompleted;
                worker.RunWorkerAsync(gangFirmwareData);
            }
            else
            {
                procEndPostproc(EpvButton.Enabled);
            }
        }

        /// <summary>
        /// Converts a firmware HEX file to binary, checks a fixed signature at offset 112, and
        /// returns the data as 512-byte blocks, or null after showing an error.
        /// </summary>
        private List<byte[]> getGangFirmwareDataList(string fileName)
        {
            // Signature bytes that the converted image must contain starting at offset 112.
            byte[] gangFirmUpdateStr = { 0x54, 0x45, 0x53, 0x53, 0x45, 0x52, 0x41, 0xbf, 0x47, 0xda };

            try
            {
                if (!System.IO.File.Exists(fileName))
                {
                    MessageBox.Show(StickWriterMessageResources.MessageFirmwareFileNotFound,
                        StickWriterMessageResources.MessageBoxTitleWarning,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return null;
                }

                HexFileManagement.HexFileConverter.HexFileConvert converter = new HexFileManagement.HexFileConverter.HexFileConvert();
                byte[] hexData = converter.ConvertHexFileToBinaryData(fileName);
                byte[] checkData = new byte[gangFirmUpdateStr.Length];

                // The image must reach at least the end of the signature (10 + 112 = 122 bytes) so
                // that the copy below stays in range.
                if (hexData.Length < (gangFirmUpdateStr.Length + 112))
                {
                    MessageBox.Show(StickWriterMessageResources.FirmUpdateFileCheckError,
                        StickWriterMessageResources.MessageBoxTitleWarning,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return null;
                }

                // The signature is compared byte by byte, and the first mismatch rejects the file.
                Array.Copy(hexData, 112, checkData, 0, checkData.Length);
                for (int i = 0; i < checkData.Length; i++)
                {
                    if (checkData[i] != gangFirmUpdateStr[i])
                    {
                        MessageBox.Show(StickWriterMessageResources.GangFirmUpdateFileCheckError,
                            StickWriterMessageResources.MessageBoxTitleWarning,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        return null;
                    }
                }

                List<byte[]> sendData = new List<byte[]>();
                // Every block is 512 bytes. For a 1300-byte image, blocks start at offsets 0, 512
                // and 1024, and the last block gets 276 data bytes followed by 236 bytes of 0xFF.
                for (int offset = 0; offset < hexData.Length; offset += 512)
                {
                    byte[] dt = new byte[512];
                    // A short final block is filled with 0xFF before the remaining bytes are
                    // copied over its start.
                    if ((hexData.Length - offset) < 512)
                    {
                        for (int cnt = 0; cnt < 512; cnt++)
                        {
                            dt[cnt] = 0xff;
                        }
                    }
                    Array.Copy(hexData, offset, dt, 0, (hexData.Length - offset) < 512 ? (hexData.Length - offset) : 512);
                    sendData.Add(dt);
                }

                return sendData;
            }
            catch
            {
                MessageBox.Show(StickWriterMessageResources.GangFirmWareUpdateError,
                    StickWriterMessageResources.MessageBoxTitleWarning,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                return null;
            }
        }

    }
}
