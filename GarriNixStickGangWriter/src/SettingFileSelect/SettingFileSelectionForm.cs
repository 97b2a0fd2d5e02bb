/*
 * Shows the eight setting-file slots as a modal list and lets the user act on one in the mode
 * given at construction: select (or create), erase, upload to a file, or download onto the device.
 * The grid is bound to the shared SettingFileManager table when Load fires, and OnLoad then
 * preselects either the caller's current slot or the device default. Double-click, the OK button
 * and Enter all pass a row index through the same mode dispatch to one check method. Each check
 * method writes its outcome into the caller's SelectFileInformation and sets DialogResult to OK,
 * which closes the form; a method that returns without setting it leaves the form open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using GarriNix.StickGangWriter.Messaging;
using GarriNix.StickGangWriter.Setup;

namespace GarriNix.StickGangWriter.SettingFileSelect
{
	public partial class SettingFileSelectionForm : Form
	{
		/// <summary>
		/// Operating mode fixed at construction; it decides which check method handles a chosen
		/// row.
		/// </summary>
		private SelectType type;
		/// <summary>
		/// Result object supplied by the caller: check methods fill it through SetSelectedItem, and
		/// on entry its No decides which row OnLoad preselects.
		/// </summary>
		private SelectFileInformation selectedFile;
		
		/// <summary>
		/// Returns the same object that was passed to the constructor, so the check methods and the
		/// caller share one result.
		/// </summary>
		public SelectFileInformation SelectedFile
		{
			get
			{
				return this.selectedFile;
			}
		}

		#region --- OnLoad ---
		/// <summary>
		/// OnLoad イベントを発生させます。
		/// </summary>
		/// <param name="e">EventArgs</param>
		/// <remarks>
		/// Loadイベントより OnLoad メソッドのほうが、
		/// 本体かられる設定前にメッセージボックスを出力して
		/// しまう現象が防げる
		/// </remarks>
		protected override void OnLoad(EventArgs e)
		{
			// base.OnLoad raises Load, whose handler binds the grid to its data; rows exist only
			// after this call, so the selection below must follow it.
			base.OnLoad(e);

			// Device default slot, used only when the caller's slot is missing or outside 0 to
			// MAX_RECORD_COUNT - 1.
			int defaultIndex = StickwriterInfo.Instance.DefaultSetFileNo;
			// 設定済みの設定ファイルの番号を取得する。
			if ((null != this.selectedFile) && (0 <= this.selectedFile.No) && (this.selectedFile.No < SettingFileManager.MAX_RECORD_COUNT))
			{
				// Moves the current cell to the caller's slot and selects that row; the range
				// check above keeps the index inside the eight bound rows.
				this.settingFileDataGridView.CurrentCell = settingFileDataGridView[SettingFileManager.COL_IDX_NO, this.SelectedFile.No];
				this.settingFileDataGridView.Rows[this.selectedFile.No].Selected = true;
			}
			else if ((0 <= defaultIndex) && (defaultIndex < SettingFileManager.MAX_RECORD_COUNT))
			{
				// 設定済みの設定ファイルがカレントでない場合、
				// 本体に登録されたデフォルトの設定ファイルをカレントにして選択状態とする。
				this.settingFileDataGridView.Rows[defaultIndex].Selected = true;
			}

		}
		#endregion
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		private SettingFileSelectionForm()
		{
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="type">動作モード(選択,消去,転送)</param>
		/// <param name="selectedFile">選択結果</param>
		public SettingFileSelectionForm(SelectType type, SelectFileInformation selectedFile)
		{
			// 指定値を格納する。
			this.type = type;
			this.selectedFile = selectedFile;
			
			// Creates the controls and wires the designer handlers, including Load, before
			// anything touches settingFileDataGridView.
			InitializeComponent();

			// パラメータファイル情報の更新
			if (ParameterFileManager.Instance.GetCount() > 0)
			{
				// The parameter-file list is a shared singleton, so it is emptied first; otherwise
				// each new dialog would append the device's parameter files again.
				ParameterFileManager.Instance.ClearList();
			}

			foreach (KeyValuePair<uint, string> prmFileNameItem in StickwriterInfo.Instance.PrmFileNameList)
			{
				// Each entry is added with its uint key cast to int as the file number.
				ParameterFileManager.Instance.AddParameterFile(prmFileNameItem.Value, (int)prmFileNameItem.Key);
			}
			
			//各列をクリックしたとき
			settingFileDataGridView.CellMouseDoubleClick +=
				new DataGridViewCellMouseEventHandler(settingFileDataGridViewCellMouseDoubleClick);
		}

		#region --- グリッド初期化(initialiseDataGrid) ---
		/// <summary>
		/// 設定ファイル一覧のグリッドを初期化する。
		/// </summary>
		private void initialiseDataGrid()
		{
			// Layout is suspended while the data source and column settings change, then resumed
			// with a full layout at the end.
			settingFileDataGridView.SuspendLayout();
			// Binds to the SettingFileManager singleton's table, so values written into cells here
			// go straight into that shared table.
			settingFileDataGridView.DataSource = SettingFileManager.Instance.SettingFileDataTable;

			// DataGridViewの再初期化
			settingFileDataGridView.RowHeadersVisible = false;
			// In Fill mode the two other columns keep the default FillWeight of 100, so the No
			// column gets 12 of 212 parts, about 6 percent of the width.
			settingFileDataGridView.Columns[SettingFileManager.COL_IDX_NO].FillWeight = 12;
			settingFileDataGridView.DataError +=
				new DataGridViewDataErrorEventHandler(settingFileDataGridView_DataError);

			foreach (DataGridViewColumn col in settingFileDataGridView.Columns)
			{
				// Sorting is turned off so the row index stays equal to the slot number; the mode
				// handlers use the row index directly as the slot.
				col.SortMode = DataGridViewColumnSortMode.NotSortable;
			}

			settingFileDataGridView.ResumeLayout(true);
		}

		#endregion

		#region --- DataError ---
		private void settingFileDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			throw new Exception("The method or operation is not implemented.");
		}
		#endregion

		#region --- ロードイベント(SettingFileSelectionForm_Load) ---

		/// <summary>
		/// SettingFileSelectionForm画面がロードされたときに発生するイベント。
		/// </summary>
		private void SettingFileSelectionForm_Load(object sender, EventArgs e)
		{
			// Runs inside base.OnLoad, so the grid is bound before OnLoad selects a row.
			initialiseDataGrid();
		}

		#endregion
		
		#region データ表示時にハイライト表示行の順番事項
		private void settingFileDataGridView_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
		{
			// Returns at once, leaving the row as the grid's default painting drew it.
			return;
		}
		#endregion
		
		#region setting_fileのセルの描画(未使用)

		/// <summary>
		/// setting_fileのセルの描画
		/// </summary>
		private void settingFileDataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			return;
		}
		#endregion

		#region setting_fileの選択行の設定
		private void settingFileDataGridViewCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// A RowIndex of -1 comes from the column header; it and any index past the eight slots
			// are ignored.
			if (e.RowIndex < 0 || e.RowIndex >= SettingFileManager.MAX_RECORD_COUNT)
			{
				return;
			}

			// 動作モードによって処理を切り替える。
			if (this.type == SelectType.Select)
			{
				// Select mode; the branches below hand the same row to the erase, upload and
				// download checks, and a type matching none of the four does nothing.
				this.selectCheck(e.RowIndex);
			}
			else if (this.type == SelectType.Erase)
			{
				this.eraseCheck(e.RowIndex);
			}
			else if (this.type == SelectType.Upload)
			{
				this.uploadCheck(e.RowIndex);
			}
			else if (this.type == SelectType.Download)
			{
				this.downloadCheck(e.RowIndex);
			}
		}
		#endregion

		#region --- 編集時イベント(SettingFileDataGridView_CellBeginEdit) ---
		/// <summary>
		/// setting_fileの編集時イベント
		/// </summary>
		private void settingFileDataGridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			string strData = settingFileDataGridView[SettingFileManager.COL_IDX_SET_FILE_NAME, e.RowIndex].Value.ToString();

			// 設定ファイル名項目が空かどうか
			if (string.IsNullOrEmpty(strData))
			{
				// 編集を拒否する
				e.Cancel = true;
			}
		}
		#endregion

		/// <summary>
		/// [Cancel]ボタン押下
		/// </summary>
		private void cancelButtonClick(object sender, EventArgs e)
		{
			// The designer also gives cancelButton DialogResult.Cancel and makes it the form's
			// CancelButton, so Esc reaches the same result.
			this.DialogResult = DialogResult.Cancel;
		}

		#region OKボタンのクリック
		private void okButton_Click(object sender, EventArgs e)
		{			
			// okButton has no DialogResult of its own, so the form closes only if a check method
			// sets one; with no selected row the click is ignored.
			if (settingFileDataGridView.SelectedRows.Count <= 0)
			{
				return;
			}

			// MultiSelect is off and selection is by whole row, so the first selected row is the
			// only one.
			int i = settingFileDataGridView.SelectedRows[0].Index;
			if (i < 0 || i >= SettingFileManager.MAX_RECORD_COUNT)
			{
				return;
			}

			// 動作モードによって処理を切り替える。
			if (this.type == SelectType.Select)
			{
				this.selectCheck(i);	
			}
			else if (this.type == SelectType.Erase)
			{
				this.eraseCheck(i);
			}
			else if (this.type == SelectType.Upload)
			{
				this.uploadCheck(i);
			}
			else if (this.type == SelectType.Download)
			{
				this.downloadCheck(i);
			}
		}
		#endregion

		#region 各動作モードのチェック処理
		/// <summary>
		/// モード：選択時のチェック処理
		/// </summary>
		/// <param name="no">選択行番号</param>
		private void selectCheck(int no)
		{
			// 設定ファイル名、パラメータファイル名が格納されている箇所を取得する。
			string settingFileName = settingFileDataGridView[SettingFileManager.COL_IDX_SET_FILE_NAME, no].Value.ToString();

			// Empty slot: offers to create a new setting file there instead of selecting it.
			if (string.IsNullOrEmpty(settingFileName))
			{
				// 未登録の場合は新規作成のダイアログを表示し、
				// 作成された場合は設定ファイル名、パラメータファイル名を格納する。
				CreateNewSettingFileForm newForm = new CreateNewSettingFileForm();

				// OKが押下されていない場合は、各オブジェクトの更新をしない。
				if (DialogResult.OK != newForm.ShowDialog())
				{
					// Cancelling the create dialog leaves the grid, the result object and
					// DialogResult untouched, so this form stays open.
					return;
				}

				// 各オブジェクトの更新	
				settingFileDataGridView.BeginEdit(false);
				// The new names go into the bound cells, which also updates the shared
				// SettingFileManager table.
				settingFileDataGridView[SettingFileManager.COL_IDX_SET_FILE_NAME, no].Value = newForm.SettingFileName;
				settingFileDataGridView[SettingFileManager.COL_IDX_PRM_FILE_NAME, no].Value = newForm.ParameterFileName;
				settingFileDataGridView.EndEdit();
				settingFileDataGridView.Refresh();

				// Records the slot and both new names; the extra true argument is passed only on
				// this creation path.
				this.selectedFile.SetSelectedItem(no, newForm.SettingFileName, newForm.ParameterFileName, true);
				this.DialogResult = DialogResult.OK;

			}
			else
			{
				// 登録済みの場合は、選択行番号の設定ファイル名を格納する。
				// 各オブジェクトの更新
				string prmFileName = settingFileDataGridView[SettingFileManager.COL_IDX_PRM_FILE_NAME, no].Value.ToString();
				// Registered slot: records its number with the names currently in the row.
				selectedFile.SetSelectedItem(no, settingFileName, prmFileName);
				this.DialogResult = DialogResult.OK;
			}
		}

		/// <summary>
		/// モード：消去時のチェック処理
		/// </summary>
		/// <param name="rowIndex">選択行番号</param>
		private void eraseCheck(int rowIndex)
		{
			// 設定ファイル名が格納されている箇所を取得する。
			string settingFileName = settingFileDataGridView[SettingFileManager.COL_IDX_SET_FILE_NAME, rowIndex].Value.ToString();

			// 対象の設定ファイル名が未登録の場合は、メッセージを出力して処理を抜けます。
			if (string.IsNullOrEmpty(settingFileName))
			{
				// The slot label is the one-based number padded to two digits, so row index 2
				// shows as [03]; after the message the method returns without setting
				// DialogResult.
				string msg =
					string.Format(
						CultureInfo.CurrentCulture,
						StickWriterMessageResources.MessageSettingFileEmpty,
						"[" + (rowIndex + 1).ToString("00") + "]"
					);
				
				MessageBox.Show(
					msg,
					StickWriterMessageResources.MessageBoxTitleSetFileErase,
					MessageBoxButtons.OK,
					MessageBoxIcon.Asterisk
				);
				return;
			}

			// 削除確認のメッセージをダイアログに表示して
			// OKが選ばれた場合は設定ファイル名、パラメータファイル名を空にする。
			string message =
				string.Format(
					CultureInfo.CurrentCulture,
					"[" + (rowIndex + 1).ToString("00") + "] " +
					StickWriterMessageResources.MessageSettingFileErase,
					settingFileName
				);
			
			// Only OK clears the row; Cancel leaves the grid as it was and the form open.
			if (DialogResult.OK == MessageBox.Show(
				message,
				StickWriterMessageResources.MessageBoxTitleSetFileErase,
				MessageBoxButtons.OKCancel,
				MessageBoxIcon.Question))
			{
				// 各オブジェクトの更新
				string prmFileName = settingFileDataGridView[SettingFileManager.COL_IDX_PRM_FILE_NAME, rowIndex].Value.ToString();
				
				// グリッド表示を消去する
				settingFileDataGridView.BeginEdit(false);
				// The slot is emptied in the shared table at once; both names were read before
				// clearing, so the result still names the erased files.
				settingFileDataGridView[SettingFileManager.COL_IDX_SET_FILE_NAME, rowIndex].Value = "";
				settingFileDataGridView[SettingFileManager.COL_IDX_PRM_FILE_NAME, rowIndex].Value = "";
				settingFileDataGridView.EndEdit();

				this.selectedFile.SetSelectedItem(rowIndex, settingFileName, prmFileName);
				this.DialogResult = DialogResult.OK;
			}
		}

		/// <summary>
		/// モード：転送時のチェック処理
		/// </summary>
		/// <param name="rowIndex">選択行番号</param>
		private void uploadCheck(int rowIndex)
		{
			// 設定ファイル名が格納されている箇所を取得する。
			string settingFileName = settingFileDataGridView[SettingFileManager.COL_IDX_SET_FILE_NAME, rowIndex].Value.ToString();

			// 対象の設定ファイル名が未登録の場合は、メッセージを出力して処理を抜けます。
			if (string.IsNullOrEmpty(settingFileName))
			{
				// Same empty-slot message as in erase, shown under the upload title.
				string msg =
					string.Format(
						CultureInfo.CurrentCulture,
						StickWriterMessageResources.MessageSettingFileEmpty,
						"[" + (rowIndex + 1).ToString("00") + "]"
					);

				MessageBox.Show(
					msg,
					StickWriterMessageResources.MessageBoxTitleSetFileUpload,
					MessageBoxButtons.OK,
					MessageBoxIcon.Asterisk
				);
				return;
			}
			// A name containing none of Path.GetInvalidFileNameChars is offered with a .set
			// extension; otherwise the dialog starts with the *.set pattern.
			if (true == this.fileNameValidCheck(settingFileName))
			{
				MainForm.Instance.saveFileDialog.FileName = settingFileName + ".set";
			}
            else
			{
				MainForm.Instance.saveFileDialog.FileName = "*.set";
	        }
		
			// Any exception while showing the shared save dialog ends with DialogResult.Cancel,
			// which closes this form.
			try
			{
				// OKが選択された場合は、対象行(項目名)と設定した設定ファイル名を格納する。
				if (DialogResult.OK == MainForm.Instance.saveFileDialog.ShowDialog())
				{
					// 各オブジェクトの更新
					string prmFileName = settingFileDataGridView[SettingFileManager.COL_IDX_PRM_FILE_NAME, rowIndex].Value.ToString();
					// Only the slot and names are recorded here; the path picked in the dialog
					// stays on MainForm.Instance.saveFileDialog.
					selectedFile.SetSelectedItem(rowIndex, settingFileName, prmFileName);
					this.DialogResult = DialogResult.OK;
				}
			}
			catch
			{
				this.DialogResult = DialogResult.Cancel;
			}
		}

		/// <summary>
		/// モード：読み出し時のチェック処理
		/// </summary>
		/// <param name="rowIndex">選択行番号</param>
		private void downloadCheck(int rowIndex)
		{
			// 設定ファイル名が格納されている箇所を取得する。
			string settingFileName = settingFileDataGridView[SettingFileManager.COL_IDX_SET_FILE_NAME, rowIndex].Value.ToString();

			// 選択された行の設定ファイル名が未登録の場合は、
			// 対象の番号(格納先)が出されているメッセージボックスにOKされた場合、
			// 対象項目名と設定した設定ファイル名を再格納する。
			if (string.IsNullOrEmpty(settingFileName))
			{
				// 各オブジェクトの更新
				string prmFileName = settingFileDataGridView[SettingFileManager.COL_IDX_PRM_FILE_NAME, rowIndex].Value.ToString();
				// For an empty slot the result is recorded before the prompt, with the row's empty
				// names; DialogResult becomes OK only if the user confirms.
				selectedFile.SetSelectedItem(rowIndex, settingFileName, prmFileName);

				string msg = 
					string.Format(
						CultureInfo.CurrentCulture,
						StickWriterMessageResources.MessageSettingOverWrite,
						"[" + (rowIndex + 1).ToString("00") + "]"
					);
				
				if (DialogResult.OK == MessageBox.Show(
					msg,
					StickWriterMessageResources.MessageBoxTitleSetFileRegist,
					MessageBoxButtons.OKCancel,
					MessageBoxIcon.Asterisk))
				{
					this.DialogResult = DialogResult.OK;    
				}
			}
			else
			{
				//本体へダウンロードを実行する場合のデフォルト設定完全性チェック				
				if (StickwriterInfo.Instance.DefaultSetFileNo == rowIndex)
				{
					// デフォルト設定上書き時エラーメッセージ出力して処理抜け
					MessageBox.Show(
						"[" + (rowIndex + 1).ToString("00") + "]" + StickWriterMessageResources.MessageSettingDefaultOverWriteError,
						StickWriterMessageResources.MessageBoxTitleSetFileRegist,
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning
					);
					// The slot holding the device's default setting file cannot be overwritten:
					// the warning is shown and the form stays open.
					return;
				}

				// Here the slot label is prefixed to the format and the existing file name fills
				// its placeholder, unlike the empty-slot branch, where the label itself is the
				// argument.
				string message =
					string.Format(
						CultureInfo.CurrentCulture,
						"[" + (rowIndex + 1).ToString("00") + "] " +
						StickWriterMessageResources.MessageSettingOverWrite,
						settingFileName
					);
				
				if (DialogResult.OK == MessageBox.Show(
					message,
					StickWriterMessageResources.MessageBoxTitleSetFileRegist,
					MessageBoxButtons.OKCancel,
					MessageBoxIcon.Asterisk))
				{
					// 各オブジェクトの更新
					string prmFileName = settingFileDataGridView[SettingFileManager.COL_IDX_PRM_FILE_NAME, rowIndex].Value.ToString();
					selectedFile.SetSelectedItem(rowIndex, settingFileName, prmFileName);
					this.DialogResult = DialogResult.OK;
				}
			}
		}

		#endregion

		#region 動作の描画
		/// <summary>
		/// Removing Focus from PaintParts stops the grid drawing a focus rectangle, leaving the
		/// full-row selection as the only marker.
		/// </summary>
		private void settingFileDataGridView_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
		{
			// フォーカス枠を描画しない
			e.PaintParts &= (~DataGridViewPaintParts.Focus);
		}
		#endregion
		
		#region --- KeyDownイベント ---
		private void settingFileDataGridView_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter goes through the OK button so it runs the same checks; marking it handled
			// keeps the grid from applying its own Enter handling.
			if (e.KeyCode == Keys.Return)
			{
				this.okButton.PerformClick();
				e.Handled = true;
			}
		}
		#endregion

		#region --- ファイル名の不正文字を置き換える ---
		
		/// <summary>
		/// ファイル名の不正文字をアンダースコアに置き換える
		/// </summary>
		/// <param name="fName">ファイル名</param>
		/// <returns>不正文字をアンダースコアに置き換えたファイル名</returns>
		private string fileNameValidCheckChg(string fName)
		{
		    string result = fName;
		    char[] chenkList = System.IO.Path.GetInvalidFileNameChars();

		    // ローカルファイルシステム上の不正文字チェック
		    foreach (char item in chenkList)
		    {
		    	// Each invalid character is replaced in turn; on Windows, for example, "A:B"
		    	// becomes "A_B".
		    	result = result.Replace(item, '_');
		    }
		    return result;
		}
		#endregion

		#region --- ファイル名に不正文字がないかどうかチェックする ---
		/// <summary>
		/// ファイル名に不正文字がないかどうかをチェックする
		/// </summary>
		/// <param name="fName">ファイル名</param>
		/// <returns>true=NG無し  false=NG有り</returns>
		private bool fileNameValidCheck(string fName)
		{
		    string result = fName;
		    char[] chenkList = System.IO.Path.GetInvalidFileNameChars();

		    // ローカルファイルシステム上の不正文字チェック
		    foreach (char item in chenkList)
		    {
		        // Stops at the first invalid character found; an empty name contains none and
		        // yields true.
		        if (result.IndexOf(item) > -1)
		        {
					return false;
		        }
		    }
		    return true;
		}
		#endregion
	}
}
