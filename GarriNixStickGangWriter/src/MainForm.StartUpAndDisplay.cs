/*
 * Starts the programmer unit after the main window is shown by reading startup data on a
 * BackgroundWorker. On completion it closes the form, offers the firmware version-up, or enables
 * the commands. Other classes push progress, serial numbers, the setting file, hex file details
 * and the title through public handlers whose sender carries the data. Each handler moves itself
 * onto the UI thread with Invoke before touching controls. ButtonEnable decides which commands may
 * run from the SETFile of defaultSetupInformation. The hex file handlers build 512-byte blocks for
 * download, save uploaded blocks, and erase a slot chosen by the sender.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using GarriNix.StickGangWriter.HexFileManagement;
using GarriNix.StickGangWriter.HexFileManagement.HexFileConverter;
using GarriNix.StickGangWriter.Messaging;
using GarriNix.StickGangWriter.Setup;
using GarriNix.StickGangWriter.StickWriterAccess;
using GarriNix.StickGangWriter.StickWriterAccess.GangController;
using GarriNix.StickGangWriter.VerUp.Message;

namespace GarriNix.StickGangWriter
{
	/// <summary>
	/// MainForm: 起動、状態、他クラスから呼ばれる表示更新
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form
	{
		#region コントロール名（リソースキー、ヒントの切替ラベル）

		private const string NLicense = "LicenseMenuItem";
		private const string NPrmDownLoad = "PrmFileDownloadMenuItem";
		private const string NHexChecksum = "HexChecksumMenuItem";
		private const string NHexFileDownload = "HexFileDownloadMenuItem";
		private const string NHexFileUpload = "HexFileUploadMenuItem";
		private const string NHexFileDelete = "HexFileDeleteMenuItem";
		private const string NSetFileDownload = "SetFileDownloadMenuItem";
		private const string NSetFileUpload = "SetFileUploadMenuItem";
		private const string NSetFileDelete = "SetFileDeleteMenuItem";
		private const string NExitMenu = "ExitMenuItem";
		private const string NLog = "LogMenuItem";
		private const string NOption = "OptionMenuItem";
		private const string NFirmwareUpdate = "FirmwareUpdateMenuItem";
		private const string NBlankCheck = "BlankCheckMenuItem";
		private const string NErase = "EraseMenuItem";
		private const string NProgram = "ProgramMenuItem";
		private const string NVerify = "VerifyMenuItem";
		private const string NEpv = "EpvMenuItem";
		private const string NSerialEpv = "SerialEpvMenuItem";
		private const string NRead = "ReadMenuItem";
		private const string NSecurity = "SecurityMenuItem";
		private const string NDeviceChecksum = "DeviceChecksumMenuItem";
		private const string NSignature = "SignatureMenuItem";
		private const string NSetup = "SetupMenuItem";
		private const string NAbout = "AboutMenuItem";
		private const string MSecureMode = "secureModeMenuItem";
		private const string NSetUpButton = "SetUpButton";
		private const string NBlankCheckButton = "BlankCheckButton";
		private const string NEraseButton = "EraseButton";
		private const string NProgramButton = "ProgramButton";
		private const string NVerifyButton = "VerifyButton";
		private const string NEpvButton = "EpvButton";
		private const string NSecurityButton = "SecurityButton";
		private const string NChecksumButton = "ChecksumButton";

		#endregion

		#region フィールド

		private static MainForm instance;

		/// <summary>デフォルト設定ファイルの情報（未設定時 null）</summary>
		private SetupInfo defaultSetupInformation;

		/// <summary>連番EPVの設定</summary>
		private OptionObject m_option = new OptionObject();

		/// <summary>表示中の連番EPV画面（スタートボタンの通知先）</summary>
		private SerialNumberedEPVForm serialEPVInstance;

		/// <summary>上書き登録したパラメータファイルでセットアップをやり直すか</summary>
		private bool g_SetupUpdateFlg;

		/// <summary>上書き登録したパラメータファイルのNo</summary>
		private uint addtion_pno;

		/// <summary>ソケット毎の表示（1～8）</summary>
		private Label[] swSerialNoLow;
		/// <summary>
		/// The four socket arrays are filled in the constructor in SW1 to SW8 order. Index i always
		/// means socket i + 1, and the loops below index them up to STICKWRITER_MAX_NUM, so that
		/// constant must not exceed their length of 8.
		/// </summary>
		private Label[] swSerialNoHi;
		private Label[] swStatus;
		private PictureBox[] swPicture;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// InitializeComponent must run first, because the arrays below are built from
		/// designer-created controls and would otherwise hold nulls.
		/// </summary>
		public MainForm()
		{
			InitializeComponent();
			swSerialNoLow = new Label[] { SW1_SNoLow_label, SW2_SNoLow_label, SW3_SNoLow_label, SW4_SNoLow_label,
				SW5_SNoLow_label, SW6_SNoLow_label, SW7_SNoLow_label, SW8_SNoLow_label };
			swSerialNoHi = new Label[] { SW1_SNoHi_label, SW2_SNoHi_label, SW3_SNoHi_label, SW4_SNoHi_label,
				SW5_SNoHi_label, SW6_SNoHi_label, SW7_SNoHi_label, SW8_SNoHi_label };
			swStatus = new Label[] { SW1_Sts_label, SW2_Sts_label, SW3_Sts_label, SW4_Sts_label,
				SW5_Sts_label, SW6_Sts_label, SW7_Sts_label, SW8_Sts_label };
			swPicture = new PictureBox[] { pictureBox_SW1, pictureBox_SW2, pictureBox_SW3, pictureBox_SW4,
				pictureBox_SW5, pictureBox_SW6, pictureBox_SW7, pictureBox_SW8 };
			// The unit is opened once the form exists: StickwriterAccess and TraceLog call back into
			// MainForm.Instance.
			this.Shown += new EventHandler(this.MainForm_Shown);
			// HexFileManager updates arrive through this subscription; the handler marshals itself
			// onto the UI thread, so the event may be raised from any thread.
			HexFileManager.Instance.HexFileInformationChanged += new HexFileInformationChangedEventHandler(this.HexFileInformationChangedHandler);
		}

		/// <summary>
		/// The form is created on first access, and the same instance is returned after that.
		/// </summary>
		public static MainForm Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new MainForm();
				}
				return instance;
			}
		}

		private void MainForm_Shown(object sender, EventArgs e)
		{
			StickwriterStartup();
		}

		#endregion

		#region 起動処理

		/// <summary>
		/// 起動データ（ファームバージョン、デフォルト設定ファイル、HEXファイル情報）をワーカーで読む
		/// </summary>
		internal void StickwriterStartup()
		{
			// Disabling first keeps every command unusable while startup data is read and resets
			// the progress bar to 0. Only the success path of StartCommandCompleted enables the
			// controls again.
			ButtonEnable(false);
			try
			{
				// GetStartUpData runs on a pool thread. RunWorkerAsync is called from the UI
				// thread, so StartCommandCompleted is raised back on the UI thread and may touch
				// controls directly.
				BackgroundWorker workMethod = new BackgroundWorker();
				workMethod.DoWork +=
					new DoWorkEventHandler(StickwriterAccess.Instance.GetStartUpData);
				workMethod.RunWorkerCompleted +=
					new RunWorkerCompletedEventHandler(StartCommandCompleted);
				workMethod.RunWorkerAsync();
			}
			catch (InvalidOperationException)
			{
				// No unit was found.
				MessageBox.Show(StickWriterVerUpResource.StickwriterNotFound,
					StickWriterVerUpResource.MessageBoxTitleError,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.Close();
			}
			catch (ApplicationException)
			{
				// An unit not yet updated: the version-up dialog has run.
				this.Close();
			}
		}

		/// <summary>
		/// 起動データ読込みの完了処理部
		/// </summary>
		private void StartCommandCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// GetStartUpData leaves no result when it has already ended the application.
			if (e.Result == null)
			{
				// Returning here leaves the form as it is, with the buttons still disabled from
				// startup.
				return;
			}
			// Any result other than NormalEnd shows the initialisation failure and closes the
			// form.
			if ((StickwriterResult)e.Result != StickwriterResult.NormalEnd)
			{
				MessageBox.Show(StickWriterVerUpResource.StickwriterInitializeFailure,
					StickWriterVerUpResource.MessageBoxTitleError,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.Close();
				return;
			}
			// Old firmware: GetStartUpData has closed the unit for the version-up dialog.
			if (StickwriterInfo.Instance.checkOldGANGFirmVersion() || StickwriterInfo.Instance.checkOldSWFirmVersion())
			{
				// When either the GANG or the socket firmware is old, the user chooses whether to
				// update. Both choices end in Close, so the main screen never runs on old
				// firmware.
				if (MessageBox.Show(StickWriterMessageResources.MessageStickWriterVerUp,
						StickWriterMessageResources.MessageBoxTitleConfirmation,
						MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
				{
					// GangVerUp is true when the GANG firmware itself is old, and false when only
					// socket firmware is.
					VerUpForm.Instance.GangVerUp = StickwriterInfo.Instance.checkOldGANGFirmVersion();
					VerUpForm.Instance.ShowDialog();
				}
				this.Close();
				return;
			}
			// On the normal path the socket pictures come first, then the controls are enabled,
			// and only then does StartButtonChecker start.
			SWPictureImageChange();
			ButtonEnable(true);
			StartButtonChecker.Start();
			// EpvButton.Enabled has just been set by ButtonEnable(true), so this passes whether
			// the current setting file allows EPV.
			procEndPostproc(EpvButton.Enabled);
			// No default setting file (GetStartUpData passed null): setup's selection for that case.
			if (this.defaultSetupInformation == null)
			{
				// Opens setup by calling the click handler directly, with this form as sender.
				SetUpButtonClick(this, EventArgs.Empty);
			}
		}

		#endregion

		#region 表示更新

		/// <summary>
		/// ボタン、メニューの使用可否を切り替える（false でプログレスバーは 0 に戻る）。
		/// コマンドはデフォルト設定ファイルのデバイスが対応するものだけ使用可にする。
		/// </summary>
		internal void ButtonEnable(bool enable)
		{
			// May be called from worker threads; Invoke runs the same method on the UI thread with
			// the same argument and waits for it.
			if (this.InvokeRequired)
			{
				this.Invoke(new Action<bool>(ButtonEnable), enable);
				return;
			}
			// With enable false, or with no default setting file, setFile is null and every device
			// command below is off. With true and a setting file, each command follows the
			// device's own flag.
			SETFile setFile = (enable && this.defaultSetupInformation != null) ? this.defaultSetupInformation.SETFile : null;
			bool setup = setFile != null;

			this.FileMenuItem.Enabled = enable;
			this.ProgrammerMenuItem.Enabled = enable;
			this.DeviceMenuItem.Enabled = enable;
			// Menus, setup and the hex download buttons depend only on enable, not on the setting
			// file.
			this.SetupMenuItem.Enabled = this.SetUpButton.Enabled = enable;
			this.DownloadButton1.Enabled = this.DownloadButton2.Enabled = enable;
			this.HexChecksumMenuItem.Enabled = setup;
			this.secureModeMenuItem.Enabled = setup;
			// The && short-circuit means setFile's methods are called only when setFile is not
			// null.
			this.BlankCheckMenuItem.Enabled = this.BlankCheckButton.Enabled = setup && setFile.IsBlankDevice();
			this.EraseMenuItem.Enabled = this.EraseButton.Enabled = setup;
			this.ProgramMenuItem.Enabled = this.ProgramButton.Enabled = setup && setFile.IsProgramDevice();
			this.VerifyMenuItem.Enabled = this.VerifyButton.Enabled = setup && setFile.IsVerifiableDevice();
			// Program, EPV and serial EPV all follow IsProgramDevice, so they are always enabled
			// together.
			this.EpvMenuItem.Enabled = this.EpvButton.Enabled = setup && setFile.IsProgramDevice();
			this.SerialEpvMenuItem.Enabled = setup && setFile.IsProgramDevice();
			this.ReadMenuItem.Enabled = setup && setFile.IsReadableDevice();
			this.SecurityMenuItem.Enabled = this.SecurityButton.Enabled = setup && setFile.IsSecurableDevice();
			this.DeviceChecksumMenuItem.Enabled = this.ChecksumButton.Enabled = setup && setFile.IsCheckSumDevice();
			this.SignatureMenuItem.Enabled = setup && setFile.IsSignatureDevice();
			// Only disabling resets the bar, so after an operation re-enables the controls the bar
			// keeps its last value, for example 100.
			if (!enable)
			{
				ProgressBarChange(0);
			}
		}

		/// <summary>
		/// 進捗メッセージの表示
		/// </summary>
		internal void ProgressMessageChange(string text)
		{
			// Control.Invoke is synchronous, so the calling worker waits until the text is shown.
			if (this.progressJobNameTextBox.InvokeRequired)
			{
				this.progressJobNameTextBox.Invoke(new Action<string>(ProgressMessageChange), text);
				return;
			}
			this.progressJobNameTextBox.Text = text;
		}

		/// <summary>
		/// プログレスバーの表示（0～100）
		/// </summary>
		internal void ProgressBarChange(int value)
		{
			if (this.progressBar.InvokeRequired)
			{
				this.progressBar.Invoke(new Action<int>(ProgressBarChange), value);
				return;
			}
			// ProgressBar.Value throws ArgumentOutOfRangeException outside the bar's Minimum to
			// Maximum, so callers must stay within 0 to 100.
			this.progressBar.Value = value;
		}

		/// <summary>
		/// ソケット毎の進捗とチェックサム（シリアルNo）の表示をクリアする
		/// </summary>
		private void StickWriterProgressCheckSumClear()
		{
			for (int i = 0; i < StickwriterInfo.STICKWRITER_MAX_NUM; i++)
			{
				swStatus[i].Text = string.Empty;
				swSerialNoHi[i].Text = string.Empty;
				swSerialNoLow[i].Text = string.Empty;
			}
		}

		/// <summary>
		/// ソケットの絵を接続状態に合わせる（未接続は絵なし）
		/// </summary>
		private void SWPictureImageChange()
		{
			// GetSWConnect is indexed like swPicture. A null image clears the picture of an
			// unconnected socket.
			bool[] swConnect = StickwriterInfo.Instance.GetSWConnect();
			for (int i = 0; i < StickwriterInfo.STICKWRITER_MAX_NUM; i++)
			{
				swPicture[i].Image = swConnect[i] ? Properties.Resources.SW_SetDevice : null;
			}
		}

		/// <summary>
		/// 通信ログを取るか（トレースのチェック）
		/// </summary>
		internal bool IsTraceEnable
		{
			get { return this.traceCheckBox.Checked; }
		}

		/// <summary>
		/// 通信ログの表示を TraceLog の内容に合わせる
		/// </summary>
		internal void TraceTextBoxResetBinding(bool metadataChanged)
		{
			if (this.traceTextBox.InvokeRequired)
			{
				this.traceTextBox.Invoke(new Action<bool>(TraceTextBoxResetBinding), metadataChanged);
				return;
			}
			// The whole box is replaced with TraceLog's lines on each call. The caret is then
			// moved after the last character and scrolled into view, so the newest line is
			// visible.
			this.traceTextBox.Lines = TraceLog.Instance.Log;
			this.traceTextBox.SelectionStart = this.traceTextBox.TextLength;
			this.traceTextBox.ScrollToCaret();
		}

		#endregion

		#region 他クラスからのイベントハンドラ

		/// <summary>sender: 表示する文字列</summary>
		public void ProgressMessageChangeHandler(object sender, EventArgs e)
		{
			// The sender carries the payload rather than the source object; a non-string sender
			// throws InvalidCastException.
			ProgressMessageChange((string)sender);
		}

		/// <summary>sender: 進捗（int, 0～100）</summary>
		public void ProgressBarChangedHandler(object sender, EventArgs e)
		{
			// Unboxing requires a boxed int exactly; a boxed uint or long would throw
			// InvalidCastException.
			ProgressBarChange((int)sender);
		}

		/// <summary>sender: ソケット毎の進捗（uint[8], %）</summary>
		public void StickWriterProgressChangedHandler(object sender, EventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new StickWriterProgressChanged(StickWriterProgressChangedHandler), sender, e);
				return;
			}
			// progress needs at least STICKWRITER_MAX_NUM entries. For example, progress[2] = 45
			// with SW3 connected shows "45%", while an unconnected socket shows nothing whatever
			// its value.
			uint[] progress = (uint[])sender;
			bool[] swConnect = StickwriterInfo.Instance.GetSWConnect();
			for (int i = 0; i < StickwriterInfo.STICKWRITER_MAX_NUM; i++)
			{
				swStatus[i].Text = swConnect[i] ? progress[i].ToString(CultureInfo.InvariantCulture) + "%" : string.Empty;
			}
		}

		/// <summary>sender: ソケット毎のシリアルNo（string[8, 2]、[i, 0] 前半、[i, 1] 後半）</summary>
		public void StickWriterSerialNoChangedHandler(object sender, EventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new StickWriterSerialNoChanged(StickWriterSerialNoChangedHandler), sender, e);
				return;
			}
			// Entry [i, 0] goes to the Hi label and [i, 1] to the Low label of socket i + 1; the
			// array needs at least STICKWRITER_MAX_NUM rows.
			string[,] serialNo = (string[,])sender;
			for (int i = 0; i < StickwriterInfo.STICKWRITER_MAX_NUM; i++)
			{
				swSerialNoHi[i].Text = serialNo[i, 0];
				swSerialNoLow[i].Text = serialNo[i, 1];
			}
		}

		/// <summary>
		/// sender: 新しいデフォルト設定ファイルの SetupInfo（未設定なら null）
		/// </summary>
		public void DefaultSettingFileInformationChangedHandler(object sender, EventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new DefaultSettingFileInformationChanged(DefaultSettingFileInformationChangedHandler), sender, e);
				return;
			}
			// A null sender is accepted and means no default setting file; any other type throws
			// InvalidCastException.
			this.defaultSetupInformation = (SetupInfo)sender;
			if (this.defaultSetupInformation == null)
			{
				// Only TextBoxes directly inside the group box are cleared; labels and controls
				// nested deeper are left as they are.
				foreach (Control control in this.SetUpInfoGroupBox.Controls)
				{
					if (control is TextBox)
					{
						control.Text = string.Empty;
					}
				}
				// This handler never calls ButtonEnable, so command availability follows the new
				// value only on the next ButtonEnable call.
				return;
			}
			SETFile setFile = this.defaultSetupInformation.SETFile;
			this.SettingFileNameTextBox.Text = setFile.SfName;
			// DefaultSetFileNo is zero-based and shown one-based, so 0 is displayed as "1".
			this.SettingFileNoTextBox.Text = (StickwriterInfo.Instance.DefaultSetFileNo + 1).ToString(CultureInfo.InvariantCulture);
			this.ParameterFileNameTextBox.Text = setFile.PfName;
			// The device name is looked up in the PRM file using the setting file's SigNo.
			this.TargetDeviceTextBox.Text = this.defaultSetupInformation.PRMFile.GetDeviceName(setFile.SigNo);
			this.SupplyOscillatorTextBox.Text = setFile.GetSupplyOscillatorString();
			this.CommunicationTextBox.Text = setFile.GetModeString();
			this.CommunicationSpeedTextBox.Text = setFile.GetCommunicationSpeed();
			this.OperationModeTextBox.Text = setFile.GetOperationModeString();
			this.useHexFileSlotProgramFlashTextBox.Text = setFile.GetProgramFlashUseHexFileSlotString();
			this.useHexFileSlotDataFlashTextBox.Text = setFile.GetDataFlashUseHexFileSlotString();
			this.useHexFileSlotUserFlashTextBox.Text = setFile.GetUserFlashUseHexFileSlotString();
		}

		/// <summary>
		/// sender: HEXファイル情報（HexFileInfo[]、添字は HexFileSaveSlotNo）
		/// </summary>
		public void HexFileInformationChangedHandler(object sender, EventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new HexFileInformationChangedEventHandler(HexFileInformationChangedHandler), sender, e);
				return;
			}
			// Only slots 0 and 1 are shown, so the array needs at least two entries; any further
			// entries are ignored.
			HexFileInfo[] hexInfo = (HexFileInfo[])sender;
			// Rows are slots and columns are name, time stamp and CRC.
			TextBox[,] boxes = {
				{ this.HexFileNameTextBox1, this.HexFileDateTextBox1, this.HexFileCrcTextBox1 },
				{ this.HexFileNameTextBox2, this.HexFileDateTextBox2, this.HexFileCrcTextBox2 } };
			for (int slot = 0; slot < boxes.GetLength(0); slot++)
			{
				// A slot whose FileEnable is false has all three boxes cleared.
				bool exist = hexInfo[slot].FileEnable;
				boxes[slot, 0].Text = exist ? hexInfo[slot].Name : string.Empty;
				boxes[slot, 1].Text = exist ? hexInfo[slot].TimeStamp.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture) : string.Empty;
				// "X8" gives eight uppercase hex digits, for example 0x1A2B becomes "00001A2B".
				boxes[slot, 2].Text = exist ? hexInfo[slot].Crc.ToString("X8", CultureInfo.InvariantCulture) : string.Empty;
			}
		}

		/// <summary>
		/// 本体のスタートボタン押下（監視スレッドから）: 連番EPV画面表示中はその画面の、そうでなければEPV
		/// </summary>
		public void EpvStartBtnChangedHandler()
		{
			// The serial EPV check runs on the calling thread before any Invoke. While that form
			// is set, presses go only to it and the EPV button is never clicked.
			if (this.serialEPVInstance != null)
			{
				this.serialEPVInstance.serialEpvStartBtnChangedHandler();
				return;
			}
			// Runs the same method on the UI thread through the parameterless EpvStartBtnChanged
			// delegate.
			if (this.InvokeRequired)
			{
				this.Invoke(new EpvStartBtnChanged(EpvStartBtnChangedHandler));
				return;
			}
			// PerformClick does nothing while the button is disabled.
			this.EpvButton.PerformClick();
		}

		/// <summary>sender: フォームのタイトル</summary>
		public void FormTextChangedHandler(object sender, EventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new FormTextChange(FormTextChangedHandler), sender, e);
				return;
			}
			// The sender is the new title string; any other type throws InvalidCastException.
			this.Text = (string)sender;
		}

		#endregion

		#region HEXファイル処理

		/// <summary>
		/// メニューまたはボタンからスロットを決める
		/// </summary>
		private HexFileSaveSlotNo hexFileSlotOf(object sender)
		{
			// Matching is by reference, so any sender other than these four slot-2 controls,
			// including unknown ones, selects Slot1.
			if (sender == this.HexFileDownload2 || sender == this.DownloadButton2
				|| sender == this.HexFileUpload2 || sender == this.HexFileErase2)
			{
				return HexFileSaveSlotNo.Slot2;
			}
			return HexFileSaveSlotNo.Slot1;
		}

		/// <summary>
		/// HEXファイルダウンロード: ファイル名のブロック、日時(yyyyMMddHHmmss)とチェックサム(LE32, 14～)の
		/// ブロック、変換したイメージの512バイトブロックを送る
		/// </summary>
		private void HexFileDownloadClick(object sender, EventArgs e)
		{
			DisplayClear();
			StartButtonChecker.StartButtonStatus = false;

			HexFileSaveSlotNo slotNo = hexFileSlotOf(sender);
			openFileDialog.FileName = "";
			openFileDialog.Title = StickWriterMessageResources.MHexFileDownload;
			openFileDialog.Filter = "";
			// On cancel the controls were never disabled; procEndPostproc only restores the
			// end-of-operation state.
			if (DialogResult.OK != openFileDialog.ShowDialog())
			{
				procEndPostproc(EpvButton.Enabled);
				return;
			}

			byte[] image;
			try
			{
				// Only FileConvertException is turned into a message here; any other exception
				// leaves this handler.
				image = new HexFileConvert().ConvertHexFileToBinaryData(openFileDialog.FileName);
			}
			catch (FileConvertException ex)
			{
				MessageBox.Show(ex.Message, StickWriterMessageResources.MessageBoxTitleError,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				procEndPostproc(EpvButton.Enabled);
				return;
			}

			// The checksum is the plain sum of all image bytes in a uint, for example bytes 0xFF,
			// 0x01 and 0x10 give 0x110.
			uint checksum = 0;
			foreach (byte b in image)
			{
				checksum += b;
			}
			List<byte[]> sendData = new List<byte[]>();
			// The block is zero-filled and at most 511 name bytes are copied, so its last byte
			// always stays 0. Encoding.ASCII replaces non-ASCII characters with '?'.
			byte[] nameBlock = new byte[512];
			byte[] name = Encoding.ASCII.GetBytes(Path.GetFileName(openFileDialog.FileName));
			Array.Copy(name, nameBlock, Math.Min(name.Length, nameBlock.Length - 1));
			sendData.Add(nameBlock);
			byte[] infoBlock = new byte[512];
			// The 14 time stamp characters go to bytes 0 to 13 and the checksum to bytes 14 to 17.
			// BitConverter uses the machine's byte order.
			Encoding.ASCII.GetBytes(File.GetLastWriteTime(openFileDialog.FileName).ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture), 0, 14, infoBlock, 0);
			BitConverter.GetBytes(checksum).CopyTo(infoBlock, 14);
			sendData.Add(infoBlock);
			// The image is split into 512-byte blocks and the last one is zero-padded. For
			// example, 1300 bytes give blocks at 0, 512 and 1024; the last holds 276 bytes plus
			// 236 zeros, for 5 blocks in all. An empty image sends only the two header blocks.
			for (int offset = 0; offset < image.Length; offset += 512)
			{
				byte[] dt = new byte[512];
				Array.Copy(image, offset, dt, 0, Math.Min(512, image.Length - offset));
				sendData.Add(dt);
			}

			// StickwriterAccess re-reads the hex file information and enables the buttons again.
			ButtonEnable(false);
			StickwriterAccess.Instance.HexFileDownload(slotNo, sendData);
		}

		/// <summary>
		/// HEXファイルアップロード: スロットのイメージをファイルに保存する
		/// </summary>
		private void HexFileUploadClick(object sender, EventArgs e)
		{
			DisplayClear();
			StartButtonChecker.StartButtonStatus = false;

			HexFileSaveSlotNo slotNo = hexFileSlotOf(sender);
			saveFileDialog.FileName = "";
			saveFileDialog.Title = StickWriterMessageResources.MHexFileUpload;
			saveFileDialog.Filter = "";
			// CheckDialogInputFileName runs only after the dialog returned OK.
			if (DialogResult.OK == saveFileDialog.ShowDialog() && CheckDialogInputFileName())
			{
				// StickwriterAccess enables the buttons again when the upload ends.
				ButtonEnable(false);
				// The slot is passed here as an int, while download and erase pass the enum.
				StickwriterAccess.Instance.HexFileUpload((int)slotNo, new CallBack(HexFileUploadCallBack));
			}
			else
			{
				procEndPostproc(EpvButton.Enabled);
			}
		}

		/// <summary>
		/// アップロードしたブロック（ファイル名、状態、イメージ…）のイメージ部を保存する（ワーカースレッド）
		/// </summary>
		private void HexFileUploadCallBack(StickwriterResult result, List<byte[]> receiveData)
		{
			// The first two blocks are the name and state blocks; all later blocks are written
			// whole, padding included. For example, 5 blocks give a 1536-byte file. On failure, or
			// with two blocks or fewer, no file is written.
			if (result == StickwriterResult.NormalEnd && receiveData != null && receiveData.Count > 2)
			{
				File.WriteAllBytes(this.saveFileDialog.FileName, receiveData.Skip(2).SelectMany(block => block).ToArray());
			}
		}

		/// <summary>
		/// HEXファイル削除
		/// </summary>
		private void HexFileEraseClick(object sender, EventArgs e)
		{
			DisplayClear();
			StartButtonChecker.StartButtonStatus = false;

			ButtonEnable(false);
			// Erase and the information re-read run one after another on the UI thread, and the
			// controls come back only after both have returned.
			StickwriterAccess.Instance.EraseHexFile(hexFileSlotOf(sender));
			StickwriterAccess.Instance.GetHexFileInformation(false);
			ButtonEnable(true);
			procEndPostproc(EpvButton.Enabled);
		}

		#endregion
	}
}
