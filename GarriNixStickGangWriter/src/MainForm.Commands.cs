/*
 * Runs the main form's menu and button commands for the stick writers: firmware update, the target
 * commands (blank check, erase, program, verify, EPV, security, checksum, signature), device read
 * and setting-file setup. Most handlers clear the display, reset
 * StartButtonChecker.StartButtonStatus, disable the buttons and start a BackgroundWorker whose
 * DoWork is a method of StickwriterAccess.Instance, passing the job data as the worker argument.
 * The matching completion handler runs on the UI thread, casts e.Result to
 * StickWriterAccessResult, reports per-writer outcomes read from the shared TargetCommandResult,
 * and restores the controls through ButtonEnable(true) and procEndPostproc. Cancelled dialogs and
 * bad input restore controls the same way, and an access error whose ExitFlg is set ends the
 * application.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Security.AccessControl;
using System.Windows.Forms;

using Soldevan.StickWriter.IO;
using GarriNix.StickGangWriter.Messaging;
using GarriNix.StickGangWriter.LogHistory;
using GarriNix.StickGangWriter.Setup;
using GarriNix.StickGangWriter.Setup.enumType;
using GarriNix.StickGangWriter.StickWriterAccess;
using GarriNix.StickGangWriter.StickWriterAccess.GangController;
using GarriNix.StickGangWriter.SettingFileSelect;


namespace GarriNix.StickGangWriter
{
	/// <summary>
	/// MainForm クラスです。
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form
	{
		#region メニューアイテムクリック処理部

		#region ファームウェア書換え処理部

		/// <summary>
		/// Firmware Updateのイベント処理部
		/// </summary>
		private void FirmwareUpdateMenuItemClick(Object sender, EventArgs e)
		{
			DisplayClear();
			StartButtonChecker.StartButtonStatus = false;

			// The job name box is emptied before the dialog, so a cancelled update still leaves it
			// blank.
			progressJobNameTextBox.Text = "";

			openFileDialog.FileName = "";
			openFileDialog.Title = StickWriterMessageResources.DialogTitleFirmwareUpdate;
			openFileDialog.Filter = StickWriterMessageResources.FilterStickWriterFirmware2;

			
			// On cancel no worker is started and the buttons were never disabled, so only
			// procEndPostproc runs.
			if ( DialogResult.OK == openFileDialog.ShowDialog())
			{
				// A null list means getSwFirmwareDataList has already shown its own error dialog,
				// so only the end-of-process cleanup is needed here.
				List<byte[]> SWFirmware = getSwFirmwareDataList(openFileDialog.FileName);
				if (SWFirmware == null) {
					procEndPostproc(EpvButton.Enabled);
					return;
				} else {
					ButtonEnable(false);
					ProgressMessageChange(StickWriterMessageResources.ProgressFirmwareUpdate + " " +
								StickWriterMessageResources.ProgressCommandRunning);
					// FirmWareVersionUp receives the 512-byte rows through
					// DoWorkEventArgs.Argument, and FirmwareUpdateCompleted reads the
					// StickWriterAccessResult it stores in e.Result.
					BackgroundWorker updater = new BackgroundWorker();
					updater.DoWork +=
						new DoWorkEventHandler(StickwriterAccess.Instance.FirmWareVersionUp);
					updater.RunWorkerCompleted +=
						new RunWorkerCompletedEventHandler(FirmwareUpdateCompleted);
					updater.RunWorkerAsync(SWFirmware);
				}


			}
			else {
				procEndPostproc(EpvButton.Enabled);
			}
		}


		/// <summary>
		/// Reads the file as a HexFile, takes the first data part whose bytes at offsets 0x70 to
		/// 0x79 equal the device's ten-byte signature, and cuts that part into 512-byte rows. It
		/// returns null after showing an error dialog when the file is missing, analysis fails, no
		/// part matches or any exception is thrown.
		/// </summary>
		private List<byte[]> getSwFirmwareDataList(string fileName) {
			List<byte[]> SWFirmwareList = new List<byte[]>();

			// The JG3 device uses the first table and every other device uses the second; both are
			// ten bytes long, which sets the compared window.
			byte[ ] SWFirmName =
				StickwriterInfo.Instance.Device == GarriNix.StickGangWriter.Devices.JG3 ?
				new byte[ ] {0x53, 0x74, 0x69, 0x63, 0x6b, 0x2d, 0x4a, 0x47, 0x33, 0xda} :
				new byte[ ] {0x54, 0x45, 0x53, 0x53, 0x45, 0x52, 0x41, 0xbf, 0x53, 0xda};

			// Any exception from file access, analysis or copying ends in the catch and is
			// reported as a firmware update error.
			try {
				if (File.Exists(fileName) == false) {
					MessageBox.Show(StickWriterMessageResources.MessageFirmwareFileNotFound,
						StickWriterMessageResources.MessageBoxTitleWarning,
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return null;
				}
				HexFile obj;
				obj = new HexFile(fileName);
				if (obj.Analyze() == AnalyzeResults.Ok) {
					foreach (HexData parts in obj.HexData) {
						// The length test comes first: a part shorter than 0x70 + 10 = 122 bytes
						// is skipped, so the indexed reads after it stay in range.
						if ((parts.Data.Length >= SWFirmName.Length + 0x70) &&
							(parts.Data[0x70] == SWFirmName[0]) &&
							(parts.Data[0x71] == SWFirmName[1]) &&
							(parts.Data[0x72] == SWFirmName[2]) &&
							(parts.Data[0x73] == SWFirmName[3]) &&
							(parts.Data[0x74] == SWFirmName[4]) &&
							(parts.Data[0x75] == SWFirmName[5]) &&
							(parts.Data[0x76] == SWFirmName[6]) &&
							(parts.Data[0x77] == SWFirmName[7]) &&
							(parts.Data[0x78] == SWFirmName[8]) &&
							(parts.Data[0x79] == SWFirmName[9])) {
							// The list is rebuilt for the matching part, and the break below means
							// only the first matching part is used.
							SWFirmwareList = new List<byte[]>();
							for (int tmpLength = 0; tmpLength < parts.Data.Length; tmpLength += 512) {
								byte[] parsedDataRow = new byte[512];
								// Only a final, short row is prefilled with 0xff, so the bytes
								// past the data remain 0xff after the copy. Example: 1200 bytes
								// gives rows at 0, 512 and 1024; the last row copies 176 bytes and
								// keeps 336 bytes of 0xff.
								if (parts.Data.Length - tmpLength < 512) {
									for (int adjustLength = 0; adjustLength < 512; adjustLength++) {
										parsedDataRow[adjustLength] = 0xff;
									}
								}
								// Copies the smaller of the remaining length and 512.
								Array.Copy(parts.Data, tmpLength, parsedDataRow, 0,
									parts.Data.Length - tmpLength < 512 ?
									parts.Data.Length - tmpLength : 512);
								SWFirmwareList.Add(parsedDataRow);
							}
							break;
						}
					}
					// The list can be empty only when no part matched, because a matching part has
					// at least 122 bytes and so yields at least one row.
					if (SWFirmwareList.Count == 0) {
						MessageBox.Show(StickWriterMessageResources.FirmUpdateFileCheckError2,
							StickWriterMessageResources.MessageBoxTitleWarning,
							MessageBoxButtons.OK, MessageBoxIcon.Error);
						return null;
					}
				} else {
					MessageBox.Show(StickWriterMessageResources.HexFileAnalysisFailureError,
						StickWriterMessageResources.MessageBoxTitleWarning,
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return null;
				}
			} catch {
				MessageBox.Show(StickWriterMessageResources.FirmWareUpdateError,
					StickWriterMessageResources.MessageBoxTitleWarning,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return null;
			}

			return SWFirmwareList;
		}


		/// <summary>
		/// Firmware Updateの完了処理部
		/// </summary>
		private void FirmwareUpdateCompleted(Object sender,
							RunWorkerCompletedEventArgs e)
		{
			// The cast expects FirmWareVersionUp to have stored a StickWriterAccessResult as the
			// worker result.
			StickWriterAccessResult result = (StickWriterAccessResult)e.Result;

			if(result.AccessStickWriterResult != StickwriterResult.NormalEnd)
			{
				// StickWriterAccessErrProc shows the dialog for this result and sets ExitFlg when
				// the application has to end; in that case nothing further runs.
				StickWriterAccessErrProc accessErr
						= new StickWriterAccessErrProc(result);
				accessErr.resultDialogMsgDisp();

				if( accessErr.ExitFlg == true)
				{
					Application.Exit();
					return;
				}
			}

			// Tested again because a non-fatal access error falls through to this point and must
			// be reported as a failure.
			if(result.AccessStickWriterResult == StickwriterResult.NormalEnd)
			{
				ProgressMessageChange(StickWriterMessageResources.ProgressFirmwareUpdate + " Completion");
				MessageBox.Show(StickWriterMessageResources.FirmwareUpdateComplete,
					StickWriterMessageResources.MessageBoxTitleFirmwareUpdateComplete,
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else
			{
				ProgressMessageChange(StickWriterMessageResources.ProgressFirmwareUpdate + " Failure");
				MessageBox.Show(StickWriterMessageResources.FirmWareUpdateError,
								StickWriterMessageResources.MessageBoxTitleError,
								MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			// Runs after both success and non-fatal failure; this handler does not call
			// ButtonEnable(true) or procEndPostproc itself.
			StickwriterStartup();

		}

		#endregion
		
		#region コマンド処理部

		/// <summary>
		/// ブランクチェック
		/// </summary>
		private void blankCheckButtonClick(Object sender, EventArgs e)
		{
			DisplayClear();
			StartButtonChecker.StartButtonStatus = false;

			// targetCommandExecute disables the buttons and starts the worker; the outcome is
			// handled in targetCommandCompleted.
			targetCommandExecute(TargetCommandCode.BlankCheck);

		}

		/// <summary>
		/// デバイス消去
		/// </summary>
		private void eraseButtonClick(Object sender, EventArgs e)
		{
			DisplayClear();
			StartButtonChecker.StartButtonStatus = false;

			// Same path as blank check; only the command code differs.
			targetCommandExecute(TargetCommandCode.Erase);

		}

		/// <summary>
		/// プログラム書き込み
		/// </summary>
		private void programButtonClick(Object sender, EventArgs e)
		{
			DisplayClear();
			StartButtonChecker.StartButtonStatus = false;

			targetCommandExecute(TargetCommandCode.Program);

		}

		/// <summary>
		/// ベリファイ
		/// </summary>
		private void verifyButtonClick(Object sender, EventArgs e)
		{
			DisplayClear();
			StartButtonChecker.StartButtonStatus = false;

			targetCommandExecute(TargetCommandCode.Verify);

		}

		/// <summary>
		/// 書き込み BP_E
		/// </summary>
		private void epvButtonClick(Object sender, EventArgs e)
		{
			DisplayClear();
			StartButtonChecker.StartButtonStatus = false;

			targetCommandExecute(TargetCommandCode.Epv);

		}

		/// <summary>
		/// 書き込み nBP_E
		/// </summary>
		private void SerialEpvMenuItemClick(Object sender, EventArgs e)
		{

			DisplayClear();
			// Unlike the other command handlers, this one leaves the start-button status as it is
			// and starts no worker; the dialog edits m_option.
			serialEPVInstance = new SerialNumberedEPVForm();

			try {
				serialEPVInstance.OptionData = m_option;
				// m_option is replaced only on OK, so cancelling keeps the previous options.
				if (serialEPVInstance.ShowDialog() == DialogResult.OK) {
					m_option = serialEPVInstance.OptionData;
				}
				serialEPVInstance = null;
			} catch {
				// 例外発生時、アプリケーション終了へ
				Application.Exit();
			}


		}


		#endregion

		#region リードボタンイベント処理

		/// <summary>
		/// リードボタン
		/// </summary>
		private void ReadMenuItemClick(Object sender, EventArgs e)
		{
			DisplayClear();
			StartButtonChecker.StartButtonStatus = false;

			// The checkbox states chosen in this form pick which sockets are read.
			ReadSocketSelectForm rssForm = new GarriNix.StickGangWriter.StickWriterAccess.ReadSocketSelectForm();
			// Only Cancel aborts; the buttons are re-enabled and procEndPostproc restores the
			// rest.
			if (rssForm.ShowDialog() == DialogResult.Cancel) {
				ButtonEnable(true);
				procEndPostproc(EpvButton.Enabled);
				return;
			}

			saveFileDialog.FileName = "";
			// With DefaultExt "s", a name typed without an extension is saved with ".s".
			saveFileDialog.DefaultExt="s";
			saveFileDialog.Title = StickWriterMessageResources.DialogTitleDeviceRead;
			saveFileDialog.Filter = StickWriterMessageResources.FilterSRecord2;


			if ( DialogResult.OK == saveFileDialog.ShowDialog())
			{
				// If the name check fails, the buttons were never disabled; only the start button
				// is given back.
				if(CheckDialogInputFileName())
				{
					ButtonEnable(false);

					// The trace log is cleared so the per-writer lines written for this read start
					// fresh.
					TraceLog.Instance.Clear();
					ProgressMessageChange(Enum.GetName(typeof(TargetCommandCode),
							TargetCommandCode.Read));

					// ReadSelectInfo carries the socket selection and the target file path to
					// DeveiceRead as the worker argument.
					ReadSelectInfo readInfo = new ReadSelectInfo();
					readInfo.SetSelectedItem(rssForm.getCheckBoxSts(), saveFileDialog.FileName);

					BackgroundWorker target = new BackgroundWorker();
					target.DoWork +=
						new DoWorkEventHandler(
								StickwriterAccess.Instance.DeveiceRead
							);
					target.RunWorkerCompleted +=
						new RunWorkerCompletedEventHandler(targetReadCompleted);

					target.RunWorkerAsync(readInfo);

				}
				else {
					procEndPostproc(EpvButton.Enabled);
				}
			}
			else {
				// A cancelled save dialog re-enables the buttons that were left as they were.
				ButtonEnable(true);
				procEndPostproc(EpvButton.Enabled);
			}

		}


		/// <summary>
		/// ターゲットリードの完了処理部
		/// </summary>
		private void targetReadCompleted(Object sender,
							RunWorkerCompletedEventArgs e)
		{
			// str is the enum name "Read", used in both the progress text and the trace lines.
			string str = Enum.GetName(typeof(TargetCommandCode),
							TargetCommandCode.Read);

			StickWriterAccessResult result = (StickWriterAccessResult)e.Result;

			// Two levels are checked: the access result in e.Result first, then the read result
			// held in the shared TargetCommandResult.
			if(result.AccessStickWriterResult == StickwriterResult.NormalEnd)
			{
				if(TargetCommandResult.CmdResult == StickwriterResult.NormalEnd)
				{ 
					ProgressMessageChange(str + " Completion");
					TraceLog.Instance.Add(">>" + str + " Completion");
				}
				else {
					ProgressMessageChange(str + " Failure");
					TraceLog.Instance.Add(">>" + str + " Failure");

					string ErrorMessage = "";
					// Both arrays are indexed by writer slot; slot i is shown as SW(i+1) in the
					// dialog and the log.
					bool[] swConnect = StickwriterInfo.Instance.GetSWConnect();
					ushort[] commandError = TargetCommandResult.RowErrorCode;
					
					// All eight writer slots are checked. A slot is reported only if it is
					// connected and its code is neither Ack (0x06) nor 0x00; Ack on a connected
					// slot is logged as a normal end.
					for (int i = 0; i < StickwriterInfo.STICKWRITER_MAX_NUM; i++) {
						if ((swConnect[i] == true) && (commandError[i] != (ushort)TargetErrorCode.Ack) && (commandError[i] != (ushort)0x00)) {
							ErrorMessage += "SW" + (i + 1).ToString() + ":" + LogMessageTable.Instance.GetMessageString(
								commandError[i]) + "\n";
							TraceLog.Instance.Add(">SW" + (i + 1).ToString() + ":" + LogMessageTable.Instance.GetMessageString(
								commandError[i]));
						}

						// The `!= 0x00` test here is always true once the code equals Ack, so
						// only the Ack check has any effect.
						if ((swConnect[i] == true) && (commandError[i] == (ushort)TargetErrorCode.Ack) && (commandError[i] != (ushort)0x00)) {
							TraceLog.Instance.Add(">SW" + (i + 1).ToString() + ":" + "正常終了");
						}

					}
					// ErrorMessage holds one line for each connected slot that reported an error
					// code.
					MessageBox.Show(ErrorMessage, StickWriterMessageResources.MessageBoxTitleError,
									MessageBoxButtons.OK, MessageBoxIcon.Error);

				}

			}
			else {
				ProgressMessageChange(str + " Failure");
				TraceLog.Instance.Add(">>" + str + " Failure");

				// ExitFlg is not consulted here, so the form stays open and the controls are
				// restored below.
				StickWriterAccessErrProc accessErr
						= new StickWriterAccessErrProc(result);
				accessErr.resultDialogMsgDisp();

			}

			// All read outcomes end here: the bar is reset and the buttons are re-enabled.
			ProgressBarChange(0);

			ButtonEnable(true);
			procEndPostproc(EpvButton.Enabled);

		}

		#endregion

		#region セキュリティ・チェックサム・シグネチャー

		/// <summary>
		/// セキュリティ！
		/// </summary>
		private void securityButtonClick(Object sender, EventArgs e)
		{
			DisplayClear();
			StartButtonChecker.StartButtonStatus = false;

			targetCommandExecute(TargetCommandCode.Security);

		}

		/// <summary>
		/// チェックサム！
		/// </summary>
		private void checksumButtonClick(Object sender, EventArgs e)
		{
			DisplayClear();
			StartButtonChecker.StartButtonStatus = false;

			targetCommandExecute(TargetCommandCode.Checksum);

		}

		/// <summary>
		/// シグネチャー！
		/// </summary>
		private void signatureMenuItemClick(Object sender, EventArgs e)
		{
			DisplayClear();
			StartButtonChecker.StartButtonStatus = false;

			targetCommandExecute(TargetCommandCode.Signature);
		}



		#endregion

		#region セットアップ処理

		/// <summary>
		/// 設定⇒セットアップボタンのクリックイベント処理部
		/// </summary>
		private void SetUpButtonClick(Object sender, EventArgs e)
		{
			DisplayClear();
			StartButtonChecker.StartButtonStatus = false;

			//#########################################################
			//連番EPVリードURT対応

			SelectFileInformation selectFile;
			// A number from 0 to SETTINGFILE_NO_MAX - 1 selects that setting file directly; any
			// other value falls through to the registered-parameter check.
			int defaultSetFileNo = StickwriterInfo.Instance.DefaultSetFileNo;

			if (defaultSetFileNo >= 0 &&
				defaultSetFileNo < StickwriterInfo.SETTINGFILE_NO_MAX) {
				selectFile = new SelectFileInformation();
				selectFile.SetSelectedItem(defaultSetFileNo, "", "");
				// While g_SetupUpdateFlg is false, the setup form is built from
				// defaultSetupInformation and shown at once without a worker; when it is true,
				// execution falls through to the background fetch with selectFile.
				if (!g_SetupUpdateFlg) {
					SetupForm defaultForm = new SetupForm(defaultSetupInformation.PRMFile.GetByteArray(),
						defaultSetupInformation.SETFile.ToByteArray());
					defaultForm.SelectFileInfomation = selectFile;
					ShowSetupForm(defaultForm);
					return;
				}
			} else if (StickwriterInfo.Instance.RegisteredParameterFileNo <= 0) {
				// With no registered parameter file (count <= 0) setup stops after a warning; the
				// buttons were never disabled, so nothing needs restoring.
				MessageBox.Show(StickWriterMessageResources.MessagePrmAddPromote,
					StickWriterMessageResources.MessageBoxTitleWarning,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			} else {
				selectFile = new SelectFileInformation();
				SettingFileSelectionForm form = new SettingFileSelectionForm(SelectType.Select, selectFile);
				// Any result but OK abandons setup with the controls untouched.
				if (form.ShowDialog() != DialogResult.OK) {
					return;
				}
			}
			//#########################################################


			//
			// 設定ファイルデータ取得処理
			//
			ButtonEnable(false);

			// GetSettingFileDataAndUseParameterFileData receives selectFile as its argument, and
			// SetUpButtonClickComplete reads a SelectFileInformation back from
			// result.ReturnObject.
			BackgroundWorker picProgramInfo = new BackgroundWorker();
			picProgramInfo.DoWork +=
				new DoWorkEventHandler(StickwriterAccess.Instance.GetSettingFileDataAndUseParameterFileData);
			picProgramInfo.RunWorkerCompleted +=
			    new RunWorkerCompletedEventHandler(SetUpButtonClickComplete);
			picProgramInfo.RunWorkerAsync(selectFile);
		}


		/// <summary>
		/// Runs on the UI thread after the setting data fetch. A failed access ends the
		/// application. Otherwise it builds a SetupForm from the shared SetAndPrmData, using the
		/// parameter file plus the chosen file name when no setting file was loaded, or both files
		/// when one was, and passes it to ShowSetupForm.
		/// </summary>
		internal void SetUpButtonClickComplete(Object sender,
					RunWorkerCompletedEventArgs e)
		{
			SelectFileInformation selectFile = null;

			StickWriterAccessResult result = (StickWriterAccessResult)e.Result;

			if (result.AccessStickWriterResult != StickwriterResult.NormalEnd) {
				procEndPostproc(EpvButton.Enabled);

				Application.Exit();
				return;
			}

			selectFile = (SelectFileInformation)result.ReturnObject;

			//
			// セットアップフォームの表示
			// 
			SetupForm setupForm;
			if (SetAndPrmData.SettingFile == null) {
				setupForm = new SetupForm(SetAndPrmData.ParameterFile, selectFile.SettingFileName);
			} else {
				// If the constructor throws on the loaded setting file, the error is reported and
				// the controls are restored without showing the form.
				try {
				setupForm = new SetupForm(SetAndPrmData.ParameterFile, SetAndPrmData.SettingFile);
				} catch {
					MessageBox.Show(StickWriterMessageResources.MessageSelectSettingFileError,
						StickWriterMessageResources.MessageBoxTitleSetupError,
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					ButtonEnable(true);
					procEndPostproc(EpvButton.Enabled);
					
					return;
				}
			}
			setupForm.SelectFileInfomation = selectFile;
			ShowSetupForm(setupForm);

		}


		/// <summary>
		/// On OK the edited SetDataByteArray is downloaded through SetSettingFileData, with
		/// SetFileDownloadCompleted as the completion handler; any other dialog result re-enables
		/// the controls.
		/// </summary>
		internal void ShowSetupForm(SetupForm setupForm) {
			if (setupForm.ShowDialog() == DialogResult.OK) {
				//#########################################################
				//連番EPVリードURT対応
				ButtonEnable(false);

				//
				// 設定ファイルダウンロード処理
				//
						
				SettingFileDownloadData setupInfo = new SettingFileDownloadData();
				// The stored number is one-based. Example: SettingNo 2 gives No 3; SettingNo 0xff
				// falls back to the selected file, so SelectFileInfomation.No 4 gives No 5.
				if (setupForm.SettingNo == 0xff) {
					setupInfo.No = setupForm.SelectFileInfomation.No + 1;
				} else {
					setupInfo.No = setupForm.SettingNo + 1;
				}
				setupInfo.Data = setupForm.SetDataByteArray;

				BackgroundWorker picProgramInfo = new BackgroundWorker();
				picProgramInfo.DoWork +=
					new DoWorkEventHandler(StickwriterAccess.Instance.SetSettingFileData);
				picProgramInfo.RunWorkerCompleted +=
				    new RunWorkerCompletedEventHandler(SetFileDownloadCompleted);

				picProgramInfo.RunWorkerAsync(setupInfo);
				//
				//#########################################################
			} else {
				ButtonEnable(true);
				procEndPostproc(EpvButton.Enabled);
			}
		}


		#endregion

		#region バージョン情報処理部

		/// <summary>
		/// Aboutのイベント処理部
		/// </summary>
		private void AboutMenuItemClick(object sender, EventArgs e)
		{
			// Initialize runs before every ShowDialog on the shared AboutForm instance.
			AboutForm.Instance.Initialize();
			AboutForm.Instance.ShowDialog();
		}

		#endregion
		#endregion

		#region フォーム共通メソッド

		/// <summary>
		/// ターゲットコマンド実行処理
		/// </summary>
		private void targetCommandExecute(TargetCommandCode command) 
		{
			//ボタンを押せないようにする(Progressは0クリアされる)
			ButtonEnable(false);

			// ProgressTextBox
			string commandString = Enum.GetName(typeof(TargetCommandCode), command);
			// Only Checksum is shown with a resource text; every other command shows its enum
			// name.
			if (commandString == "Checksum") {
				commandString = StickWriterMessageResources.ProgressDeviseCheckSum;
			}
			ProgressMessageChange(commandString);
			
			// The command code is the worker argument; TargetCommandExecute fills
			// TargetCommandResult, which targetCommandCompleted reads.
			BackgroundWorker target = new BackgroundWorker();
			target.DoWork += 
				new DoWorkEventHandler(
						StickwriterAccess.Instance.TargetCommandExecute
					);
			target.RunWorkerCompleted +=
				new RunWorkerCompletedEventHandler(targetCommandCompleted);
			target.RunWorkerAsync(command);
		}

		/// <summary>
		/// ターゲットコマンド完了処理
		/// </summary>
		private void targetCommandCompleted(Object sender,
							RunWorkerCompletedEventArgs e)
		{
			// The name comes from RunningCommand, which is checked separately from RequestCommand
			// below.
			string runningCommandName
				= Enum.GetName(typeof(TargetCommandCode), TargetCommandResult.RunningCommand);

			StickWriterAccessResult result = (StickWriterAccessResult)e.Result;

			// On an access error the dialog is shown, the application exits if ExitFlg is set, and
			// otherwise the controls are restored and per-writer reporting is skipped.
			if (result.AccessStickWriterResult != StickwriterResult.NormalEnd)
			{
				StickWriterAccessErrProc accessErr
						= new StickWriterAccessErrProc(result);

				accessErr.resultDialogMsgDisp();

				if(accessErr.ExitFlg == true)
				{
					Application.Exit();
					return;
				}

				ProgressBarChange(0);

				ProgressMessageChange(StickWriterMessageResources.ProgressErrorFromTarget);

				ButtonEnable(true);

				procEndPostproc(EpvButton.Enabled);
				return;
			}

			// Checksums go into the serial-number boxes only when Checksum was both requested and
			// run, and only for slots whose status is true. For Necel the program checksum goes in
			// the low box and, under FlowF, the data/user checksum in the high box; other makers
			// show program flash in the high box and data flash in the low box.
			if (TargetCommandResult.RunningCommand == TargetCommandCode.Checksum 
				&& TargetCommandResult.RequestCommand == TargetCommandCode.Checksum) {
				for (int i = 0; i < StickwriterInfo.STICKWRITER_MAX_NUM; i++) {
					if (TargetCommandResult.GetSwResultStatus(i) == true) {
						if (GetManufacture() == ManufactureType.Necel) {
							swSerialNoLow[i].Text = TargetCommandResult.GetReneChekuSumPro(i);
							if (GetFlowType() == FlowType.FlowF) {
								swSerialNoHi[i].Text = TargetCommandResult.GetReneChekuSumDataUser(i);
							} else {
								swSerialNoHi[i].Text = string.Empty;
							}
						} else {
							swSerialNoHi[i].Text = TargetCommandResult.GetProgramFlashCheckSum(i);
							swSerialNoLow[i].Text = TargetCommandResult.GetDataFlashCheckSumText(i);
						}
					}
				}
			}

			if(TargetCommandResult.CmdResult==StickwriterResult.NormalEnd)
			{
				ProgressMessageChange(runningCommandName + " Completion");
			}
			else
			{
				ProgressMessageChange(StickWriterMessageResources.ProgressErrorFromTarget);

				string ErrorMessage ="";
				
				bool[] swConnect = StickwriterInfo.Instance.GetSWConnect();
				ushort[] commandError = TargetCommandResult.RowErrorCode;
				
				// A slot counts as failed by GetSwResultStatus, not by its raw code; the raw code
				// only picks the message text.
				for (int i = 0; i < StickwriterInfo.STICKWRITER_MAX_NUM; i++) {
					if ((swConnect[i] == true) && (TargetCommandResult.GetSwResultStatus(i) == false)) {
						ErrorMessage += "SW" + (i + 1).ToString() + ":" + LogMessageTable.Instance.GetMessageString(
							commandError[i]) + "\n";
						TraceLog.Instance.Add(">SW" + (i + 1).ToString() + ":" + LogMessageTable.Instance.GetMessageString(
							commandError[i]));
					}

					if ((swConnect[i] == true) && (TargetCommandResult.GetSwResultStatus(i) == true)) {
						if (TargetCommandCode.Signature == TargetCommandResult.RunningCommand) {
							TraceLog.Instance.Add(">SW" + (i + 1).ToString() + ":" + "Signature : OK");
						} else {
							TraceLog.Instance.Add(">SW" + (i + 1).ToString() + ":" + StickWriterMessageResources.TraceNormality);

						}
					}

					//<チェックサムリトライ対応>
					if ((TargetCommandCode.Checksum == TargetCommandResult.RunningCommand) &&
						(TargetCommandCode.Checksum == TargetCommandResult.RequestCommand) &&
						TargetCommandResult.GetSwResultStatus(i) == true) {
							// This writes the same values as the block above for successful slots,
							// so they are set again on this failure path.
							if (GetManufacture() == ManufactureType.Necel) {
								swSerialNoLow[i].Text = TargetCommandResult.GetReneChekuSumPro(i);
								if (GetFlowType() == FlowType.FlowF) {
									swSerialNoHi[i].Text = TargetCommandResult.GetReneChekuSumDataUser(i);
								} else {
									swSerialNoHi[i].Text = string.Empty;
								}
							} else {
								swSerialNoHi[i].Text = TargetCommandResult.GetProgramFlashCheckSum(i);
								swSerialNoLow[i].Text = TargetCommandResult.GetDataFlashCheckSumText(i);
							}
						}
				}
				// ErrorMessage holds one line for each connected slot whose status is false.
				MessageBox.Show(ErrorMessage, StickWriterMessageResources.MessageBoxTitleError,
								MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			// Reached after both a normal end and a per-writer failure; only the bar is reset.
			ProgressBarChange(0);

			//Progressはそのまま表示
			ButtonEnable(true);
			procEndPostproc(EpvButton.Enabled);

		}

		private void traceCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// Unchecking trace discards the collected entries; checking it clears nothing.
			if (traceCheckBox.Checked == false) {
				TraceLog.Instance.Clear();
			}
		}

		#endregion
	}
}
