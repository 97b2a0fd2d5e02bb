namespace GarriNix.StickGangWriter.HexFileManagement
{
	partial class HexFileChecksumForm
	{
		private System.ComponentModel.IContainer components = null;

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
			this.programChecksumLabel = new System.Windows.Forms.Label();
			this.dataChecksumLabel = new System.Windows.Forms.Label();
			this.userBootChecksumLabel = new System.Windows.Forms.Label();
			this.fp4Crc1MbyteLabel = new System.Windows.Forms.Label();
			this.fp4Crc1MbyteTextBox = new System.Windows.Forms.TextBox();
			this.fp4Crc2MbyteLabel = new System.Windows.Forms.Label();
			this.fp4Crc2MbyteTextBox = new System.Windows.Forms.TextBox();
			this.okButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// programChecksumLabel
			// 
			this.programChecksumLabel.Font = new System.Drawing.Font("Courier New", 9F);
			this.programChecksumLabel.Location = new System.Drawing.Point(12, 12);
			this.programChecksumLabel.Name = "programChecksumLabel";
			this.programChecksumLabel.Size = new System.Drawing.Size(300, 20);
			// 
			// dataChecksumLabel
			// 
			this.dataChecksumLabel.Font = new System.Drawing.Font("Courier New", 9F);
			this.dataChecksumLabel.Location = new System.Drawing.Point(12, 36);
			this.dataChecksumLabel.Name = "dataChecksumLabel";
			this.dataChecksumLabel.Size = new System.Drawing.Size(300, 20);
			// 
			// userBootChecksumLabel
			// 
			this.userBootChecksumLabel.Font = new System.Drawing.Font("Courier New", 9F);
			this.userBootChecksumLabel.Location = new System.Drawing.Point(12, 60);
			this.userBootChecksumLabel.Name = "userBootChecksumLabel";
			this.userBootChecksumLabel.Size = new System.Drawing.Size(300, 20);
			// 
			// fp4Crc1MbyteLabel
			// 
			this.fp4Crc1MbyteLabel.Location = new System.Drawing.Point(12, 92);
			this.fp4Crc1MbyteLabel.Name = "fp4Crc1MbyteLabel";
			this.fp4Crc1MbyteLabel.Size = new System.Drawing.Size(140, 20);
			this.fp4Crc1MbyteLabel.Text = "FP4 CRC (1 Mbyte)";
			// 
			// fp4Crc1MbyteTextBox
			// 
			this.fp4Crc1MbyteTextBox.Location = new System.Drawing.Point(160, 89);
			this.fp4Crc1MbyteTextBox.Name = "fp4Crc1MbyteTextBox";
			this.fp4Crc1MbyteTextBox.ReadOnly = true;
			this.fp4Crc1MbyteTextBox.Size = new System.Drawing.Size(152, 20);
			// 
			// fp4Crc2MbyteLabel
			// 
			this.fp4Crc2MbyteLabel.Location = new System.Drawing.Point(12, 120);
			this.fp4Crc2MbyteLabel.Name = "fp4Crc2MbyteLabel";
			this.fp4Crc2MbyteLabel.Size = new System.Drawing.Size(140, 20);
			this.fp4Crc2MbyteLabel.Text = "FP4 CRC (2 Mbyte)";
			// 
			// fp4Crc2MbyteTextBox
			// 
			this.fp4Crc2MbyteTextBox.Location = new System.Drawing.Point(160, 117);
			this.fp4Crc2MbyteTextBox.Name = "fp4Crc2MbyteTextBox";
			this.fp4Crc2MbyteTextBox.ReadOnly = true;
			this.fp4Crc2MbyteTextBox.Size = new System.Drawing.Size(152, 20);
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(237, 152);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 25);
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			// 
			// HexFileChecksumForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(324, 189);
			this.Controls.Add(this.programChecksumLabel);
			this.Controls.Add(this.dataChecksumLabel);
			this.Controls.Add(this.userBootChecksumLabel);
			this.Controls.Add(this.fp4Crc1MbyteLabel);
			this.Controls.Add(this.fp4Crc1MbyteTextBox);
			this.Controls.Add(this.fp4Crc2MbyteLabel);
			this.Controls.Add(this.fp4Crc2MbyteTextBox);
			this.Controls.Add(this.okButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "HexFileChecksumForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Hex File Checksum";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label programChecksumLabel;
		private System.Windows.Forms.Label dataChecksumLabel;
		private System.Windows.Forms.Label userBootChecksumLabel;
		private System.Windows.Forms.Label fp4Crc1MbyteLabel;
		private System.Windows.Forms.TextBox fp4Crc1MbyteTextBox;
		private System.Windows.Forms.Label fp4Crc2MbyteLabel;
		private System.Windows.Forms.TextBox fp4Crc2MbyteTextBox;
		private System.Windows.Forms.Button okButton;
	}
}
