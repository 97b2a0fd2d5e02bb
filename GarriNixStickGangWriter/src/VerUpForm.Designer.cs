namespace GarriNix.StickGangWriter
{
    partial class VerUpForm
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button btn_Exit;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox_state;
        private System.Windows.Forms.Label label_fw;
        private System.Windows.Forms.Label lbl_GangFw;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbl_SwFW1;
        private System.Windows.Forms.Label lbl_SwFW2;
        private System.Windows.Forms.Label lbl_SwFW3;
        private System.Windows.Forms.Label lbl_SwFW4;
        private System.Windows.Forms.Label lbl_SwFW5;
        private System.Windows.Forms.Label lbl_SwFW6;
        private System.Windows.Forms.Label lbl_SwFW7;
        private System.Windows.Forms.Label lbl_SwFW8;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VerUpForm));
            this.btn_Exit = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_state = new System.Windows.Forms.TextBox();
            this.label_fw = new System.Windows.Forms.Label();
            this.lbl_GangFw = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbl_SwFW1 = new System.Windows.Forms.Label();
            this.lbl_SwFW2 = new System.Windows.Forms.Label();
            this.lbl_SwFW3 = new System.Windows.Forms.Label();
            this.lbl_SwFW4 = new System.Windows.Forms.Label();
            this.lbl_SwFW5 = new System.Windows.Forms.Label();
            this.lbl_SwFW6 = new System.Windows.Forms.Label();
            this.lbl_SwFW7 = new System.Windows.Forms.Label();
            this.lbl_SwFW8 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btn_Exit
            // 
            this.btn_Exit.AccessibleDescription = null;
            this.btn_Exit.AccessibleName = null;
            resources.ApplyResources(this.btn_Exit, "btn_Exit");
            this.btn_Exit.BackgroundImage = null;
            this.btn_Exit.Name = "btn_Exit";
            this.btn_Exit.UseVisualStyleBackColor = true;
            this.btn_Exit.Click += new System.EventHandler(this.btn_Exit_Click);
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textBox_state
            // 
            this.textBox_state.AccessibleDescription = null;
            this.textBox_state.AccessibleName = null;
            resources.ApplyResources(this.textBox_state, "textBox_state");
            this.textBox_state.BackColor = System.Drawing.SystemColors.Window;
            this.textBox_state.BackgroundImage = null;
            this.textBox_state.Name = "textBox_state";
            this.textBox_state.ReadOnly = true;
            this.textBox_state.TabStop = false;
            // 
            // label_fw
            // 
            this.label_fw.AccessibleDescription = null;
            this.label_fw.AccessibleName = null;
            resources.ApplyResources(this.label_fw, "label_fw");
            this.label_fw.Name = "label_fw";
            // 
            // lbl_GangFw
            // 
            this.lbl_GangFw.AccessibleDescription = null;
            this.lbl_GangFw.AccessibleName = null;
            resources.ApplyResources(this.lbl_GangFw, "lbl_GangFw");
            this.lbl_GangFw.BackColor = System.Drawing.SystemColors.Window;
            this.lbl_GangFw.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbl_GangFw.Name = "lbl_GangFw";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lbl_SwFW1
            // 
            this.lbl_SwFW1.AccessibleDescription = null;
            this.lbl_SwFW1.AccessibleName = null;
            resources.ApplyResources(this.lbl_SwFW1, "lbl_SwFW1");
            this.lbl_SwFW1.BackColor = System.Drawing.SystemColors.Window;
            this.lbl_SwFW1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbl_SwFW1.Name = "lbl_SwFW1";
            // 
            // lbl_SwFW2
            // 
            this.lbl_SwFW2.AccessibleDescription = null;
            this.lbl_SwFW2.AccessibleName = null;
            resources.ApplyResources(this.lbl_SwFW2, "lbl_SwFW2");
            this.lbl_SwFW2.BackColor = System.Drawing.SystemColors.Window;
            this.lbl_SwFW2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbl_SwFW2.Name = "lbl_SwFW2";
            // 
            // lbl_SwFW3
            // 
            this.lbl_SwFW3.AccessibleDescription = null;
            this.lbl_SwFW3.AccessibleName = null;
            resources.ApplyResources(this.lbl_SwFW3, "lbl_SwFW3");
            this.lbl_SwFW3.BackColor = System.Drawing.SystemColors.Window;
            this.lbl_SwFW3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbl_SwFW3.Name = "lbl_SwFW3";
            // 
            // lbl_SwFW4
            // 
            this.lbl_SwFW4.AccessibleDescription = null;
            this.lbl_SwFW4.AccessibleName = null;
            resources.ApplyResources(this.lbl_SwFW4, "lbl_SwFW4");
            this.lbl_SwFW4.BackColor = System.Drawing.SystemColors.Window;
            this.lbl_SwFW4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbl_SwFW4.Name = "lbl_SwFW4";
            // 
            // lbl_SwFW5
            // 
            this.lbl_SwFW5.AccessibleDescription = null;
            this.lbl_SwFW5.AccessibleName = null;
            resources.ApplyResources(this.lbl_SwFW5, "lbl_SwFW5");
            this.lbl_SwFW5.BackColor = System.Drawing.SystemColors.Window;
            this.lbl_SwFW5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbl_SwFW5.Name = "lbl_SwFW5";
            // 
            // lbl_SwFW6
            // 
            this.lbl_SwFW6.AccessibleDescription = null;
            this.lbl_SwFW6.AccessibleName = null;
            resources.ApplyResources(this.lbl_SwFW6, "lbl_SwFW6");
            this.lbl_SwFW6.BackColor = System.Drawing.SystemColors.Window;
            this.lbl_SwFW6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbl_SwFW6.Name = "lbl_SwFW6";
            // 
            // lbl_SwFW7
            // 
            this.lbl_SwFW7.AccessibleDescription = null;
            this.lbl_SwFW7.AccessibleName = null;
            resources.ApplyResources(this.lbl_SwFW7, "lbl_SwFW7");
            this.lbl_SwFW7.BackColor = System.Drawing.SystemColors.Window;
            this.lbl_SwFW7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbl_SwFW7.Name = "lbl_SwFW7";
            // 
            // lbl_SwFW8
            // 
            this.lbl_SwFW8.AccessibleDescription = null;
            this.lbl_SwFW8.AccessibleName = null;
            resources.ApplyResources(this.lbl_SwFW8, "lbl_SwFW8");
            this.lbl_SwFW8.BackColor = System.Drawing.SystemColors.Window;
            this.lbl_SwFW8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbl_SwFW8.Name = "lbl_SwFW8";
            // 
            // VerUpForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.ControlBox = false;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lbl_SwFW8);
            this.Controls.Add(this.lbl_SwFW7);
            this.Controls.Add(this.lbl_SwFW4);
            this.Controls.Add(this.lbl_SwFW6);
            this.Controls.Add(this.lbl_SwFW3);
            this.Controls.Add(this.lbl_SwFW5);
            this.Controls.Add(this.lbl_SwFW2);
            this.Controls.Add(this.lbl_SwFW1);
            this.Controls.Add(this.lbl_GangFw);
            this.Controls.Add(this.label_fw);
            this.Controls.Add(this.textBox_state);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btn_Exit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VerUpForm";
            this.Shown += new System.EventHandler(this.SW_VerUpForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
