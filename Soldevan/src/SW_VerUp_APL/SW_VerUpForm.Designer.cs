namespace Soldevan.SW_VerUp_APL
{
    partial class SW_VerUpForm
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button btn_Start;
        private System.Windows.Forms.Button btn_Exit;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox_state;
        private System.Windows.Forms.Label label_fw;
        private System.Windows.Forms.Label lbl_SwFw;
        private System.Windows.Forms.Label label_serial;
        private System.Windows.Forms.Label lbl_SerialNo;
        private System.Windows.Forms.Label label_count;
        private System.Windows.Forms.Label lbl_Count;
        private System.Windows.Forms.Label label_file;
        private System.Windows.Forms.Label lbl_File;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SW_VerUpForm));
            this.btn_Start = new System.Windows.Forms.Button();
            this.btn_Exit = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_state = new System.Windows.Forms.TextBox();
            this.label_fw = new System.Windows.Forms.Label();
            this.lbl_SwFw = new System.Windows.Forms.Label();
            this.label_serial = new System.Windows.Forms.Label();
            this.lbl_SerialNo = new System.Windows.Forms.Label();
            this.label_count = new System.Windows.Forms.Label();
            this.lbl_Count = new System.Windows.Forms.Label();
            this.label_file = new System.Windows.Forms.Label();
            this.lbl_File = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btn_Start
            // 
            resources.ApplyResources(this.btn_Start, "btn_Start");
            this.btn_Start.Name = "btn_Start";
            this.btn_Start.UseVisualStyleBackColor = true;
            this.btn_Start.Click += new System.EventHandler(this.btn_Start_Click);
            // 
            // btn_Exit
            // 
            resources.ApplyResources(this.btn_Exit, "btn_Exit");
            this.btn_Exit.Name = "btn_Exit";
            this.btn_Exit.UseVisualStyleBackColor = true;
            this.btn_Exit.Click += new System.EventHandler(this.btn_Exit_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textBox_state
            // 
            resources.ApplyResources(this.textBox_state, "textBox_state");
            this.textBox_state.Name = "textBox_state";
            this.textBox_state.ReadOnly = true;
            this.textBox_state.Multiline = true;
            this.textBox_state.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // label_fw, label_serial, label_count, label_file
            // 
            resources.ApplyResources(this.label_fw, "label_fw");
            this.label_fw.Name = "label_fw";
            resources.ApplyResources(this.label_serial, "label_serial");
            this.label_serial.Name = "label_serial";
            resources.ApplyResources(this.label_count, "label_count");
            this.label_count.Name = "label_count";
            resources.ApplyResources(this.label_file, "label_file");
            this.label_file.Name = "label_file";
            // 
            // lbl_SwFw, lbl_SerialNo, lbl_Count, lbl_File
            // 
            resources.ApplyResources(this.lbl_SwFw, "lbl_SwFw");
            this.lbl_SwFw.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbl_SwFw.Name = "lbl_SwFw";
            resources.ApplyResources(this.lbl_SerialNo, "lbl_SerialNo");
            this.lbl_SerialNo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbl_SerialNo.Name = "lbl_SerialNo";
            resources.ApplyResources(this.lbl_Count, "lbl_Count");
            this.lbl_Count.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbl_Count.Name = "lbl_Count";
            resources.ApplyResources(this.lbl_File, "lbl_File");
            this.lbl_File.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbl_File.Name = "lbl_File";
            // 
            // SW_VerUpForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbl_File);
            this.Controls.Add(this.label_file);
            this.Controls.Add(this.lbl_Count);
            this.Controls.Add(this.label_count);
            this.Controls.Add(this.lbl_SerialNo);
            this.Controls.Add(this.label_serial);
            this.Controls.Add(this.lbl_SwFw);
            this.Controls.Add(this.label_fw);
            this.Controls.Add(this.textBox_state);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btn_Exit);
            this.Controls.Add(this.btn_Start);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "SW_VerUpForm";
            this.Shown += new System.EventHandler(this.SW_VerUpForm_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SW_VerUpForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
