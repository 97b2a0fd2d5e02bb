namespace GarriNix.StickGangWriter.SettingFileSelect
{
	partial class SettingFileSelectionForm
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.DataGridView settingFileDataGridView;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button okButton;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingFileSelectionForm));
			System.Windows.Forms.DataGridViewCellStyle headerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			this.cancelButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.settingFileDataGridView = new System.Windows.Forms.DataGridView();
			((System.ComponentModel.ISupportInitialize)(this.settingFileDataGridView)).BeginInit();
			this.SuspendLayout();
			// 
			// cancelButton
			// 
			this.cancelButton.AccessibleDescription = null;
			this.cancelButton.AccessibleName = null;
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.BackgroundImage = null;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.cancelButtonClick);
			// 
			// okButton
			// 
			this.okButton.AccessibleDescription = null;
			this.okButton.AccessibleName = null;
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.BackgroundImage = null;
			this.okButton.Name = "okButton";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// settingFileDataGridView
			// 
			this.settingFileDataGridView.AccessibleDescription = null;
			this.settingFileDataGridView.AccessibleName = null;
			this.settingFileDataGridView.AllowUserToAddRows = false;
			this.settingFileDataGridView.AllowUserToDeleteRows = false;
			this.settingFileDataGridView.AllowUserToResizeRows = false;
			resources.ApplyResources(this.settingFileDataGridView, "settingFileDataGridView");
			this.settingFileDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.settingFileDataGridView.BackgroundImage = null;
			this.settingFileDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.settingFileDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
			headerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			headerCellStyle.BackColor = System.Drawing.SystemColors.Control;
			headerCellStyle.Font = new System.Drawing.Font("MS UI Gothic", 9F);
			headerCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
			headerCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			headerCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			headerCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.settingFileDataGridView.ColumnHeadersDefaultCellStyle = headerCellStyle;
			this.settingFileDataGridView.Font = null;
			this.settingFileDataGridView.MultiSelect = false;
			this.settingFileDataGridView.Name = "settingFileDataGridView";
			this.settingFileDataGridView.ReadOnly = true;
			this.settingFileDataGridView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Sunken;
			this.settingFileDataGridView.RowTemplate.Height = 20;
			this.settingFileDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.settingFileDataGridView.StandardTab = true;
			this.settingFileDataGridView.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.settingFileDataGridView_CellBeginEdit);
			this.settingFileDataGridView.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.settingFileDataGridView_RowPrePaint);
			this.settingFileDataGridView.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.settingFileDataGridView_RowPostPaint);
			this.settingFileDataGridView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.settingFileDataGridView_CellPainting);
			this.settingFileDataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.settingFileDataGridView_KeyDown);
			// 
			// SettingFileSelectionForm
			// 
			this.AcceptButton = this.okButton;
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.CancelButton = this.cancelButton;
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.settingFileDataGridView);
			this.Controls.Add(this.okButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SettingFileSelectionForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.SettingFileSelectionForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.settingFileDataGridView)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
