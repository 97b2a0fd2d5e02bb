namespace GarriNix.StickGangWriter.StickWriterAccess
{
	partial class ReadSocketSelectForm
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReadSocketSelectForm));
			this.buttonReadSocketOK = new System.Windows.Forms.Button();
			this.buttonReadSocketCancel = new System.Windows.Forms.Button();
			this.checkBoxSoket1 = new System.Windows.Forms.CheckBox();
			this.checkBoxSoket2 = new System.Windows.Forms.CheckBox();
			this.checkBoxSoket3 = new System.Windows.Forms.CheckBox();
			this.checkBoxSoket4 = new System.Windows.Forms.CheckBox();
			this.checkBoxSoket5 = new System.Windows.Forms.CheckBox();
			this.checkBoxSoket6 = new System.Windows.Forms.CheckBox();
			this.checkBoxSoket7 = new System.Windows.Forms.CheckBox();
			this.checkBoxSoket8 = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// buttonReadSocketOK
			// 
			this.buttonReadSocketOK.DialogResult = System.Windows.Forms.DialogResult.None;
			resources.ApplyResources(this.buttonReadSocketOK, "buttonReadSocketOK");
			this.buttonReadSocketOK.Name = "buttonReadSocketOK";
			this.buttonReadSocketOK.UseVisualStyleBackColor = true;
			this.buttonReadSocketOK.Click += new System.EventHandler(this.buttonReadSocketOK_Click);
			// 
			// buttonReadSocketCancel
			// 
			this.buttonReadSocketCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.buttonReadSocketCancel, "buttonReadSocketCancel");
			this.buttonReadSocketCancel.Name = "buttonReadSocketCancel";
			this.buttonReadSocketCancel.UseVisualStyleBackColor = true;
			this.buttonReadSocketCancel.Click += new System.EventHandler(this.buttonReadSocketCancel_Click);
			// 
			// checkBoxSoket1
			// 
			resources.ApplyResources(this.checkBoxSoket1, "checkBoxSoket1");
			this.checkBoxSoket1.Name = "checkBoxSoket1";
			this.checkBoxSoket1.Tag = "1";
			this.checkBoxSoket1.UseVisualStyleBackColor = true;
			// 
			// checkBoxSoket2
			// 
			resources.ApplyResources(this.checkBoxSoket2, "checkBoxSoket2");
			this.checkBoxSoket2.Name = "checkBoxSoket2";
			this.checkBoxSoket2.Tag = "2";
			this.checkBoxSoket2.UseVisualStyleBackColor = true;
			// 
			// checkBoxSoket3
			// 
			resources.ApplyResources(this.checkBoxSoket3, "checkBoxSoket3");
			this.checkBoxSoket3.Name = "checkBoxSoket3";
			this.checkBoxSoket3.Tag = "3";
			this.checkBoxSoket3.UseVisualStyleBackColor = true;
			// 
			// checkBoxSoket4
			// 
			resources.ApplyResources(this.checkBoxSoket4, "checkBoxSoket4");
			this.checkBoxSoket4.Name = "checkBoxSoket4";
			this.checkBoxSoket4.Tag = "4";
			this.checkBoxSoket4.UseVisualStyleBackColor = true;
			// 
			// checkBoxSoket5
			// 
			resources.ApplyResources(this.checkBoxSoket5, "checkBoxSoket5");
			this.checkBoxSoket5.Name = "checkBoxSoket5";
			this.checkBoxSoket5.Tag = "5";
			this.checkBoxSoket5.UseVisualStyleBackColor = true;
			// 
			// checkBoxSoket6
			// 
			resources.ApplyResources(this.checkBoxSoket6, "checkBoxSoket6");
			this.checkBoxSoket6.Name = "checkBoxSoket6";
			this.checkBoxSoket6.Tag = "6";
			this.checkBoxSoket6.UseVisualStyleBackColor = true;
			// 
			// checkBoxSoket7
			// 
			resources.ApplyResources(this.checkBoxSoket7, "checkBoxSoket7");
			this.checkBoxSoket7.Name = "checkBoxSoket7";
			this.checkBoxSoket7.Tag = "7";
			this.checkBoxSoket7.UseVisualStyleBackColor = true;
			// 
			// checkBoxSoket8
			// 
			resources.ApplyResources(this.checkBoxSoket8, "checkBoxSoket8");
			this.checkBoxSoket8.Name = "checkBoxSoket8";
			this.checkBoxSoket8.Tag = "8";
			this.checkBoxSoket8.UseVisualStyleBackColor = true;
			// 
			// ReadSocketSelectForm
			// 
			this.AcceptButton = this.buttonReadSocketOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonReadSocketCancel;
			this.Controls.Add(this.checkBoxSoket4);
			this.Controls.Add(this.checkBoxSoket3);
			this.Controls.Add(this.checkBoxSoket2);
			this.Controls.Add(this.checkBoxSoket8);
			this.Controls.Add(this.checkBoxSoket7);
			this.Controls.Add(this.checkBoxSoket6);
			this.Controls.Add(this.checkBoxSoket5);
			this.Controls.Add(this.checkBoxSoket1);
			this.Controls.Add(this.buttonReadSocketCancel);
			this.Controls.Add(this.buttonReadSocketOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ReadSocketSelectForm";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ReadSocketSelectForm_FormClosing);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Button buttonReadSocketOK;
		private System.Windows.Forms.Button buttonReadSocketCancel;
		private System.Windows.Forms.CheckBox checkBoxSoket1;
		private System.Windows.Forms.CheckBox checkBoxSoket2;
		private System.Windows.Forms.CheckBox checkBoxSoket3;
		private System.Windows.Forms.CheckBox checkBoxSoket4;
		private System.Windows.Forms.CheckBox checkBoxSoket5;
		private System.Windows.Forms.CheckBox checkBoxSoket6;
		private System.Windows.Forms.CheckBox checkBoxSoket7;
		private System.Windows.Forms.CheckBox checkBoxSoket8;
	}
}
