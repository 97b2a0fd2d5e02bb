namespace GarriNix.StickGangWriter.StickWriterAccess
{
	partial class SecureModeForm
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SecureModeForm));
			this.secureModeTextBox = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.buttonSecureModeOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// secureModeTextBox
			// 
			resources.ApplyResources(this.secureModeTextBox, "secureModeTextBox");
			this.secureModeTextBox.Name = "secureModeTextBox";
			this.secureModeTextBox.UseSystemPasswordChar = true;
			this.secureModeTextBox.TextChanged += new System.EventHandler(this.secureModeTextBox_TextChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// buttonSecureModeOK
			// 
			resources.ApplyResources(this.buttonSecureModeOK, "buttonSecureModeOK");
			this.buttonSecureModeOK.Name = "buttonSecureModeOK";
			this.buttonSecureModeOK.UseVisualStyleBackColor = true;
			this.buttonSecureModeOK.Click += new System.EventHandler(this.buttonSecureModeOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// SecureModeForm
			// 
			this.AcceptButton = this.buttonSecureModeOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonSecureModeOK);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.secureModeTextBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SecureModeForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.VisibleChanged += new System.EventHandler(this.SecureModeForm_VisibleChanged);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.TextBox secureModeTextBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button buttonSecureModeOK;
		private System.Windows.Forms.Button buttonCancel;
	}
}
