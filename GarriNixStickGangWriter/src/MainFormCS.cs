/*
 * Shows hover hints in the main form's hint label for menu items and toolbar buttons, and switches
 * secure mode on or off through a dialog and a background download of the default setting file.
 * The enter and leave handlers work as a pair: enter writes the message chosen by the control's
 * Name, and leave clears it only if that same message is still shown. Secure-mode changes first
 * update the in-memory SETFile of defaultSetupInformation, then serialize it and send it on a
 * BackgroundWorker, with the start button and form buttons disabled beforehand. The remaining
 * members check that a chosen save path can be written, expose values read from that SETFile, and
 * dispose the designer components.
 */
using System;
using System.Resources;
using System.Reflection;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime;
using GarriNix.StickGangWriter.StickWriterAccess;
using GarriNix.StickGangWriter.Setup;
using GarriNix.StickGangWriter.SettingFileSelect;
using GarriNix.StickGangWriter.Messaging;


namespace GarriNix.StickGangWriter
{
	/// <summary>
	/// メインフォーム
	/// </summary>
	public partial class MainForm : Form
	{
        // HINT関係コールバック
        private void ControlMouseEnter(object sender, EventArgs e)
        {
            // Menu items and toolbar buttons are told apart by type, because each kind has its own
            // set of name constants; a sender of any other type leaves the hint unchanged.
            if (sender is ToolStripMenuItem)
            {
                ToolStripMenuItem menu = sender as ToolStripMenuItem;
                // The menu item's Name selects the message. NEpv and NSerialEpv both show
                // MEpvButton, and a name with no case leaves the current hint as it is.
                switch (menu.Name)
                {
                    case NLicense:
                        this.HintLabel.Text = StickWriterMessageResources.MLicense;
                        break;
                    case NPrmDownLoad:
                        this.HintLabel.Text = StickWriterMessageResources.MPrmDownLoad;
                        break;
                    case NHexChecksum:
                        this.HintLabel.Text = StickWriterMessageResources.MHexChecksum;
                        break;
                    case NHexFileDownload:
                        this.HintLabel.Text = StickWriterMessageResources.MHexFileDownload;
                        break;
                    case NHexFileUpload:
                        this.HintLabel.Text = StickWriterMessageResources.MHexFileUpload;
                        break;
                    case NHexFileDelete:
                        this.HintLabel.Text = StickWriterMessageResources.MHexFileDelete;
                        break;
                    case NSetFileDownload:
                        this.HintLabel.Text = StickWriterMessageResources.MSetFileDownload;
                        break;
                    case NSetFileUpload:
                        this.HintLabel.Text = StickWriterMessageResources.MSetFileUpload;
                        break;
                    case NSetFileDelete:
                        this.HintLabel.Text = StickWriterMessageResources.MSetFileDelete;
                        break;
                    case NExitMenu:
                        this.HintLabel.Text = StickWriterMessageResources.MExitMenu;
                        break;
                    case NLog:
                        this.HintLabel.Text = StickWriterMessageResources.MLog;
                        break;
                    case NOption:
                        this.HintLabel.Text = StickWriterMessageResources.MOption;
                        break;
                    case NFirmwareUpdate:
                        this.HintLabel.Text = StickWriterMessageResources.MFirmwareUpdate;
                        break;
                    case NBlankCheck:
                        this.HintLabel.Text = StickWriterMessageResources.MBlankCheckButton;
                        break;
                    case NErase:
                        this.HintLabel.Text = StickWriterMessageResources.MEraseButton;
                        break;
                    case NProgram:
                        this.HintLabel.Text = StickWriterMessageResources.MProgramButton;
                        break;
                    case NVerify:
                        this.HintLabel.Text = StickWriterMessageResources.MVerifyButton;
                        break;
                    case NEpv:
                        this.HintLabel.Text = StickWriterMessageResources.MEpvButton;
                        break;
                    case NSerialEpv:
                        this.HintLabel.Text = StickWriterMessageResources.MEpvButton;
                        break;
                    case NRead:
                        this.HintLabel.Text = StickWriterMessageResources.MRead;
                        break;
                    case NSecurity:
                        this.HintLabel.Text = StickWriterMessageResources.MSecurityButton;
                        break;
                    case NDeviceChecksum:
                        this.HintLabel.Text = StickWriterMessageResources.MChecksumButton;
                        break;
                    case NSignature:
                        this.HintLabel.Text = StickWriterMessageResources.MSignature;
                        break;
                    case NSetup:
                        this.HintLabel.Text = StickWriterMessageResources.MSetUpButton;
                        break;
                    case NAbout:
                        this.HintLabel.Text = StickWriterMessageResources.MAbout;
                        break;
                    case MSecureMode:
                        this.HintLabel.Text = StickWriterMessageResources.MSecureMode;
                        break;
                    default:
                        break;
                }
            }
            else if (sender is ToolStripButton)
            {
                ToolStripButton button = sender as ToolStripButton;
                // Toolbar buttons reuse the same messages as their menu counterparts, so a button
                // and its menu item show identical hints.
                switch (button.Name)
                {
                    case NSetUpButton:
                        this.HintLabel.Text = StickWriterMessageResources.MSetUpButton;
                        break;
                    case NBlankCheckButton:
                        this.HintLabel.Text = StickWriterMessageResources.MBlankCheckButton;
                        break;
                    case NEraseButton:
                        this.HintLabel.Text = StickWriterMessageResources.MEraseButton;
                        break;
                    case NProgramButton:
                        this.HintLabel.Text = StickWriterMessageResources.MProgramButton;
                        break;
                    case NVerifyButton:
                        this.HintLabel.Text = StickWriterMessageResources.MVerifyButton;
                        break;
                    case NEpvButton:
                        this.HintLabel.Text = StickWriterMessageResources.MEpvButton;
                        break;
                    case NSecurityButton:
                        this.HintLabel.Text = StickWriterMessageResources.MSecurityButton;
                        break;
                    case NChecksumButton:
                        this.HintLabel.Text = StickWriterMessageResources.MChecksumButton;
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Clears the hint on leave, but only when the label still holds the message that belongs
        /// to this control.
        /// </summary>
        private void ControlMouseLeave(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                ToolStripMenuItem menu = sender as ToolStripMenuItem;
                switch (menu.Name)
                {
                    case NLicense:
                        // The comparison keeps a newer hint intact: if the pointer has already
                        // entered another item that wrote MPrmDownLoad, leaving the license item
                        // finds a different text and keeps it rather than blanking it.
                        this.HintLabel.Text = (this.HintLabel.Text == StickWriterMessageResources.MLicense) ? "" : this.HintLabel.Text;
                        break;
                    case NPrmDownLoad:
                        this.HintLabel.Text = (this.HintLabel.Text == StickWriterMessageResources.MPrmDownLoad) ? "" : this.HintLabel.Text;
                        break; 
                    case NHexChecksum:
                        this.HintLabel.Text = (this.HintLabel.Text == StickWriterMessageResources.MHexChecksum) ? "" : this.HintLabel.Text;
                        break;
                    case NHexFileDownload:
                        this.HintLabel.Text = (this.HintLabel.Text == StickWriterMessageResources.MHexFileDownload) ? "" : this.HintLabel.Text;
                        break;
                    case NHexFileUpload:
                        this.HintLabel.Text = (this.HintLabel.Text == StickWriterMessageResources.MHexFileUpload) ? "" : this.HintLabel.Text;
                        break;
                    case NHexFileDelete:
                        this.HintLabel.Text = (this.HintLabel.Text == StickWriterMessageResources.MHexFileDelete) ? "" : this.HintLabel.Text;
                        break;
                    case NSetFileDownload:
                        this.HintLabel.Text = (this.HintLabel.Text == StickWriterMessageResources.MSetFileDownload) ? "" : this.HintLabel.Text;
                        break;
                    case NSetFileUpload:
                        this.HintLabel.Text = (this.HintLabel.Text == StickWriterMessageResources.MSetFileUpload) ? "" : this.HintLabel.Text;
                        break;
                    case NSetFileDelete:
                        this.HintLabel.Text = (this.HintLabel.Text == StickWriterMessageResources.MSetFileDelete) ? "" : this.HintLabel.Text;
                        break;
                    case NExitMenu:
                        this.HintLabel.Text = (this.HintLabel.Text == StickWriterMessageResources.MExitMenu) ? "" : this.HintLabel.Text;
                        break;
                    case NLog:
                        this.HintLabel.Text = (this.HintLabel.Text == StickWriterMessageResources.MLog) ? "" : this.HintLabel.Text;
                        break;
                    case NOption:
                        this.HintLabel.Text = (this.HintLabel.Text == StickWriterMessageResources.MOption) ? "" : this.HintLabel.Text;
                        break;
                    case NFirmwareUpdate:
                        this.HintLabel.Text = (this.HintLabel.Text == StickWriterMessageResources.MFirmwareUpdate) ? "" : this.HintLabel.Text;
                        break;
                    case NBlankCheck:
                        this.HintLabel.Text = (this.HintLabel.Text == StickWriterMessageResources.MBlankCheckButton) ? "" : this.HintLabel.Text;
                        break;
                    case NErase:
                        this.HintLabel.Text = (this.HintLabel.Text == StickWriterMessageResources.MEraseButton) ? "" : this.HintLabel.Text;
                        break;
                    case NProgram:
                        this.HintLabel.Text = (this.HintLabel.Text == StickWriterMessageResources.MProgramButton) ? "" : this.HintLabel.Text;
                        break;
                    case NVerify:
                        this.HintLabel.Text = (this.HintLabel.Text == StickWriterMessageResources.MVerifyButton) ? "" : this.HintLabel.Text;
                        break;
                    case NEpv:
                        this.HintLabel.Text = (this.HintLabel.Text == StickWriterMessageResources.MEpvButton) ? "" : this.HintLabel.Text;
                        break;
                    case NSerialEpv:
                        // Because NSerialEpv and NEpv share MEpvButton, leaving either one clears
                        // a hint that the other may have set.
                        this.HintLabel.Text = (this.HintLabel.Text == StickWriterMessageResources.MEpvButton) ? "" : this.HintLabel.Text;
                        break;
                    case NRead:
                        this.HintLabel.Text = (this.HintLabel.Text == StickWriterMessageResources.MRead) ? "" : this.HintLabel.Text;
                        break;
                    case NSecurity:
                        this.HintLabel.Text = (this.HintLabel.Text == StickWriterMessageResources.MSecurityButton) ? "" : this.HintLabel.Text;
                        break;
                    case NDeviceChecksum:
                        this.HintLabel.Text = (this.HintLabel.Text == StickWriterMessageResources.MChecksumButton) ? "" : this.HintLabel.Text;
                        break;
                    case NSignature:
                        this.HintLabel.Text = (this.HintLabel.Text == StickWriterMessageResources.MSignature) ? "" : this.HintLabel.Text;
                        break;
                    case NSetup:
                        this.HintLabel.Text = (this.HintLabel.Text == StickWriterMessageResources.MSetUpButton) ? "" : this.HintLabel.Text;
                        break;
                    case NAbout:
                        this.HintLabel.Text = (this.HintLabel.Text == StickWriterMessageResources.MAbout) ? "" : this.HintLabel.Text;
                        break;
                    case MSecureMode:
                        this.HintLabel.Text = (this.HintLabel.Text == StickWriterMessageResources.MSecureMode) ? "" : this.HintLabel.Text;
                        break;
                    default:
                        break;
                }
            }
            else if (sender is ToolStripButton)
            {
                ToolStripButton button = sender as ToolStripButton;
                switch (button.Name)
                {
                    case NSetUpButton:
                        this.HintLabel.Text = (this.HintLabel.Text == StickWriterMessageResources.MSetUpButton) ? "" : this.HintLabel.Text;
                        break;
                    case NBlankCheckButton:
                        this.HintLabel.Text = (this.HintLabel.Text == StickWriterMessageResources.MBlankCheckButton) ? "" : this.HintLabel.Text;
                        break;
                    case NEraseButton:
                        this.HintLabel.Text = (this.HintLabel.Text == StickWriterMessageResources.MEraseButton) ? "" : this.HintLabel.Text;
                        break;
                    case NProgramButton:
                        this.HintLabel.Text = (this.HintLabel.Text == StickWriterMessageResources.MProgramButton) ? "" : this.HintLabel.Text;
                        break;
                    case NVerifyButton:
                        this.HintLabel.Text = (this.HintLabel.Text == StickWriterMessageResources.MVerifyButton) ? "" : this.HintLabel.Text;
                        break;
                    case NEpvButton:
                        this.HintLabel.Text = (this.HintLabel.Text == StickWriterMessageResources.MEpvButton) ? "" : this.HintLabel.Text;
                        break;
                    case NSecurityButton:
                        this.HintLabel.Text = (this.HintLabel.Text == StickWriterMessageResources.MSecurityButton) ? "" : this.HintLabel.Text;
                        break;
                    case NChecksumButton:
                        this.HintLabel.Text = (this.HintLabel.Text == StickWriterMessageResources.MChecksumButton) ? "" : this.HintLabel.Text;
                        break;
                    default:
                        break;
                }
            }
        }
        private void secureModeMenuItem_Click(object sender, EventArgs e)
        {
            // Nothing can be changed before the default setup information is loaded, so the click
            // is ignored until then.
            if (defaultSetupInformation == null)
            {
                return;
            }

            // The current scMode flag picks the dialog: the lock dialog when secure mode is off,
            // the unlock dialog when it is on.
            if (!this.defaultSetupInformation.SETFile.scMode)
            {
                SecureModeForm.Instance.StartPosition = FormStartPosition.Manual;               
                // Centres the dialog horizontally over the main form and places it one dialog
                // height below the form's top edge; with the form at X=100 and width 800 and a
                // dialog 300 wide, X = 100 + 400 - 150 = 350.
                SecureModeForm.Instance.Location = new Point(this.Location.X + this.Size.Width / 2 - SecureModeForm.Instance.Size.Width / 2, this.Location.Y + SecureModeForm.Instance.Size.Height);    

                DialogResult dr = SecureModeForm.Instance.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    // SETファイル内にセキュリティコードをセットして転送
                    defaultSetupInformation.SETFile.scMode = true;
                    // The flag and the secure bytes must be stored before ToByteArray below,
                    // because the serialized data is taken from the SETFile at that point.
                    this.defaultSetupInformation.SETFile.SetScByte(SecureModeForm.Instance.GetSecureByte());
                    
                    // 処理中はスタートボタンを押させない。
                    StickWriterAccess.GangController.StartButtonChecker.StartButtonStatus = false;

                    // Buttons are disabled before the worker starts; re-enabling them is left to
                    // SetFileDownloadCompleted.
                    this.ButtonEnable(false);
                    SettingFileDownloadData Settingfile = new SettingFileDownloadData();
                    // The file number sent to the device is DefaultSetFileNo plus one; keep that
                    // offset consistent with the erase call in the Ignore branch.
                    Settingfile.No = (int)StickwriterInfo.Instance.DefaultSetFileNo + 1;
                    Settingfile.Data = this.defaultSetupInformation.SETFile.ToByteArray();
                    System.ComponentModel.BackgroundWorker bw = new System.ComponentModel.BackgroundWorker();
                    bw.DoWork             += new System.ComponentModel.DoWorkEventHandler(StickwriterAccess.Instance.SetSettingFileData);
                    bw.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.SetFileDownloadCompleted);
                    // SetSettingFileData receives Settingfile as its argument and runs off the UI
                    // thread, and SetFileDownloadCompleted runs once it finishes.
                    bw.RunWorkerAsync(Settingfile);
                }

            }
            else
            {
                SecureModeUnlockForm.Instance.StartPosition = FormStartPosition.Manual;
                // Uses the same placement rule as the lock dialog, based on the unlock dialog's
                // own size.
                SecureModeUnlockForm.Instance.Location = new Point(this.Location.X + this.Size.Width / 2 - SecureModeUnlockForm.Instance.Size.Width / 2, this.Location.Y + SecureModeUnlockForm.Instance.Size.Height);    
                DialogResult dr = SecureModeUnlockForm.Instance.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    // 処理中はスタートボタンを押させない。
                    StickWriterAccess.GangController.StartButtonChecker.StartButtonStatus = false;

                    // SETファイル内のセキュリティコードをクリアして転送
                    byte[] cancelData = new byte[32];
                    for (int i = 0; i < cancelData.Length; i++)
                    {
                        cancelData[i] = 0;
                    }
                    // Clearing reverses the lock path: scMode goes false and the stored secure
                    // bytes are replaced with a 32-element zero-filled array before serializing.
                    defaultSetupInformation.SETFile.scMode = false;
                    this.defaultSetupInformation.SETFile.SetScByte(cancelData);

                    // From here on the steps match the lock path: buttons are disabled and the
                    // updated file is sent in the background.
                    this.ButtonEnable(false);
                    SettingFileDownloadData Settingfile = new SettingFileDownloadData();
                    Settingfile.No = (int)StickwriterInfo.Instance.DefaultSetFileNo + 1;
                    Settingfile.Data = this.defaultSetupInformation.SETFile.ToByteArray();
                    System.ComponentModel.BackgroundWorker bw = new System.ComponentModel.BackgroundWorker();
                    bw.DoWork += new System.ComponentModel.DoWorkEventHandler(StickwriterAccess.Instance.SetSettingFileData);
                    bw.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.SetFileDownloadCompleted);
                    bw.RunWorkerAsync(Settingfile);
                }
                else if (dr == DialogResult.Ignore)
                {
                    // 処理中はスタートボタンを押させない。
                    StickWriterAccess.GangController.StartButtonChecker.StartButtonStatus = false;

                    // セキュアモードのデフォルト設定ファイルを初期化する
                    StickwriterAccess.Instance.EraseSettingFile((int)StickwriterInfo.Instance.DefaultSetFileNo + 1);

                    // The grid row is addressed by DefaultSetFileNo without the +1 used for the
                    // device; both name and detail columns are set to empty strings.
                    SettingFileManager.Instance.UpdateRowData((int)StickwriterInfo.Instance.DefaultSetFileNo, "", "");                      // 行データ更新

                    // StickWriterの初期化
                    this.StickwriterStartup();
                }
            }

        }

        private void progressJobNameTextBox_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Returns an empty array rather than null when no setup or SETFile is loaded, so callers
        /// can loop over the result without checking.
        /// </summary>
        internal uint[] GetSetFileAddres()
        {
            if (this.defaultSetupInformation == null)
            {
                return new uint[0];
            }
            if (this.defaultSetupInformation.SETFile == null)
            {
                return new uint[0];
            }
            return defaultSetupInformation.SETFile.GetAddressList();
        }

        /// <summary>
        /// Precondition: defaultSetupInformation and its SETFile must be loaded; unlike
        /// GetSetFileAddres this has no guard and the comparison is left to SETFile.CheckScByte.
        /// </summary>
        internal bool CheckSecureByte(byte[]secureByte)
        {
            return this.defaultSetupInformation.SETFile.CheckScByte(secureByte);
        }

        /// <summary>
        /// ダイアログ画面で入力されたファイル名について 保存処理実行可能性をチェックする
        /// </summary>
        /// <returns>保存できるか否か</returns>
        internal bool CheckDialogInputFileName()
        {
            // Writability is tested by actually creating the file, so any I/O exception (bad path,
            // no permission, read-only folder) is caught below and turns into a false result.
            try
            {
                string filepath = this.saveFileDialog.FileName;
                byte[] BUF = { (byte)'T', (byte)'E', (byte)'S', (byte)'T' };
                // Only a path that does not yet exist is probed: four bytes are written and the
                // file is deleted at once. An existing file is accepted without any write test.
                if (!File.Exists(filepath))
                {
                    File.WriteAllBytes(filepath, BUF);
                    File.Delete(filepath);
                }
                return true;
            }
            catch (Exception ex)
            {
                // The exception text is shown to the user in an error box before returning false,
                // so callers need not report the failure themselves.
                MessageBox.Show(ex.Message, StickWriterMessageResources.MessageBoxTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Same probe as the overload above, but on the path of the dialog passed in rather than
        /// the form's saveFileDialog field.
        /// </summary>
        internal bool CheckDialogInputFileName(SaveFileDialog sfd)
        {
            try
            {
                string filepath = sfd.FileName;
                byte[] BUF = { (byte)'T', (byte)'E', (byte)'S', (byte)'T' };
                if (!File.Exists(filepath))
                {
                    File.WriteAllBytes(filepath, BUF);
                    File.Delete(filepath);
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, StickWriterMessageResources.MessageBoxTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

		/// <summary>
		/// Reads the manufacturer from the high byte of SettingFileVersion; a value that the enum
		/// does not define falls back to Necel.
		/// </summary>
		internal GarriNix.StickGangWriter.Setup.enumType.ManufactureType GetManufacture()
		{
            // Shifting right by 8 and casting to byte keeps bits 8 to 15, so a version of 0x0312
            // gives 0x03.
            byte manuByte = (byte)(this.defaultSetupInformation.SETFile.SettingFileVersion >> 8);
			// Enum.IsDefined is given a byte here, which works only while the enum's underlying
			// type is byte; another underlying type makes it throw ArgumentException.
			if ( System.Enum.IsDefined(typeof(Setup.enumType.ManufactureType), manuByte)  == true)
			{
				return (Setup.enumType.ManufactureType)manuByte;
			}
			else
			{
                return Setup.enumType.ManufactureType.Necel;
			}
        }
        /// <summary>
        /// Like the size and address getters below, this reads SETFile directly and needs the
        /// default setup information to be loaded first.
        /// </summary>
        internal FlowType GetFlowType()
        {
            return this.defaultSetupInformation.SETFile.GetFlowType();
        }

        /// <summary>
		/// プログラムメモリサイズ取得
		/// </summary>
		/// <returns>プログラムメモリサイズ（Word）を返却</returns>
		internal UInt32 GetProgramMemSize()
        {
            // The size is taken directly from SETFile.GetPMemSize; there is no null guard here.
            return this.defaultSetupInformation.SETFile.GetPMemSize();
        }
        /// <summary>
        /// プログラムメモリアドレスリスト取得
        /// </summary>
        /// <returns>プログラムメモリのアドレスリスト</returns>
        internal UInt32[] GetAddressList()
        {
            // Unlike GetSetFileAddres, this has no null guard and fails when no setup information
            // is loaded.
            return this.defaultSetupInformation.SETFile.GetAddressList();
        }

        /// <summary>
        /// データメモリサイズ取得
        /// </summary>
        /// <returns>データメモリサイズ（Word）を返却</returns>
        internal UInt32 GetDataMemSize()
        {
            return this.defaultSetupInformation.SETFile.GetDMemSize();
        }
        /// <summary>
        /// ユーザーブートメモリサイズ取得
        /// </summary>
        /// <returns>ユーザーブートメモリサイズ（Word）を返却</returns>
        internal UInt32 GetBootMemSize()
        {
            return this.defaultSetupInformation.SETFile.GetUMemSize();
        }
        /// <summary>
        /// Returns the same SETFile instance the form keeps, so changes made by a caller also
        /// change the data that the secure-mode path later serializes.
        /// </summary>
        internal SETFile GetDefaultSetthingFileInfo()
        {
            return this.defaultSetupInformation.SETFile;
        }
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TextBoxBase.Copy puts only the currently selected trace text on the clipboard; with
            // nothing selected there is nothing to copy.
            traceTextBox.Copy();
        }
        /// <summary>
        /// Disposes the designer's component container only on an explicit Dispose call, then lets
        /// the base Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();

            base.Dispose(disposing);
        }
    }
}
