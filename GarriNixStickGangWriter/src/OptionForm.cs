/*
 * Builds a fixed-size option dialog in code: a property grid above OK and Cancel buttons. Whatever
 * object is assigned to Option is shown in the grid and edited directly. The buttons close the
 * modal dialog with their DialogResult, and the caller then reads Option and decides what to keep.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using GarriNix.StickGangWriter.Setup;

namespace GarriNix.StickGangWriter
{
	/// <summary>
	/// オプション設定画面（連番EPVの設定）
	/// </summary>
	public class OptionForm : Form
	{
		private PropertyGrid propertyGrid;
		private Button okButton;
		private Button cancelButton;
		private OptionObject option;

		public OptionForm()
		{
			this.propertyGrid = new PropertyGrid();
			this.propertyGrid.Location = new Point(12, 12);
			this.propertyGrid.Size = new Size(360, 240);
			this.propertyGrid.ToolbarVisible = false;
			this.okButton = new Button();
			this.okButton.Text = "OK";
			// Giving each button a DialogResult lets a click close a modal dialog with that
			// result, so no click handlers are needed; AcceptButton and CancelButton also map
			// Enter and Esc to them.
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Location = new Point(216, 262);
			this.cancelButton = new Button();
			this.cancelButton.Text = "Cancel";
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new Point(297, 262);
			this.Controls.Add(this.propertyGrid);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new Size(384, 297);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Option";
		}

		/// <summary>
		/// 編集するオプション（写し。OKで閉じたときだけ呼び出し側が値を戻して保存する）
		/// </summary>
		public OptionObject Option
		{
			get
			{
				return this.option;
			}
			set
			{
				this.option = value;
				// The grid writes edits straight into the assigned object, so its properties
				// change while the dialog is open, whichever button closes it; assigning null
				// clears the grid.
				this.propertyGrid.SelectedObject = value;
			}
		}
	}
}
