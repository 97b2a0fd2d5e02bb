namespace GarriNix.StickGangWriter.Setup {
    partial class SerialNumberedEPVForm {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SerialNumberedEPVForm));
            this.EpvButton = new System.Windows.Forms.Button();
            this.richTextBoxMissingNo = new System.Windows.Forms.RichTextBox();
            this.richTextBoxAddress = new System.Windows.Forms.RichTextBox();
            this.richTextBoxSize = new System.Windows.Forms.RichTextBox();
            this.richTextBoxData = new System.Windows.Forms.RichTextBox();
            this.richTextBoxAlgo = new System.Windows.Forms.RichTextBox();
            this.SettingButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // EpvButton
            // 
            resources.ApplyResources(this.EpvButton, "EpvButton");
            this.EpvButton.Name = "EpvButton";
            this.EpvButton.UseVisualStyleBackColor = true;
            this.EpvButton.Click += new System.EventHandler(this.epvButtonClick);
            // 
            // richTextBoxMissingNo
            // 
            this.richTextBoxMissingNo.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.richTextBoxMissingNo, "richTextBoxMissingNo");
            this.richTextBoxMissingNo.Name = "richTextBoxMissingNo";
            this.richTextBoxMissingNo.ReadOnly = true;
            // 
            // richTextBoxAddress
            // 
            resources.ApplyResources(this.richTextBoxAddress, "richTextBoxAddress");
            this.richTextBoxAddress.Name = "richTextBoxAddress";
            this.richTextBoxAddress.ReadOnly = true;
            // 
            // richTextBoxSize
            // 
            resources.ApplyResources(this.richTextBoxSize, "richTextBoxSize");
            this.richTextBoxSize.Name = "richTextBoxSize";
            this.richTextBoxSize.ReadOnly = true;
            // 
            // richTextBoxData
            // 
            resources.ApplyResources(this.richTextBoxData, "richTextBoxData");
            this.richTextBoxData.Name = "richTextBoxData";
            this.richTextBoxData.ReadOnly = true;
            // 
            // richTextBoxAlgo
            // 
            resources.ApplyResources(this.richTextBoxAlgo, "richTextBoxAlgo");
            this.richTextBoxAlgo.Name = "richTextBoxAlgo";
            this.richTextBoxAlgo.ReadOnly = true;
            // 
            // SettingButton
            // 
            resources.ApplyResources(this.SettingButton, "SettingButton");
            this.SettingButton.Name = "SettingButton";
            this.SettingButton.UseVisualStyleBackColor = true;
            this.SettingButton.Click += new System.EventHandler(this.SettingButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButtonClick);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // SerialNumberedEPVForm
            // 
            this.AcceptButton = this.EpvButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.richTextBoxAlgo);
            this.Controls.Add(this.richTextBoxMissingNo);
            this.Controls.Add(this.richTextBoxAddress);
            this.Controls.Add(this.richTextBoxSize);
            this.Controls.Add(this.richTextBoxData);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.SettingButton);
            this.Controls.Add(this.EpvButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SerialNumberedEPVForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SerialNumberedEPVForm_FormClosing);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button EpvButton;
        private System.Windows.Forms.Button SettingButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.RichTextBox richTextBoxMissingNo;
        private System.Windows.Forms.RichTextBox richTextBoxAddress;
        private System.Windows.Forms.RichTextBox richTextBoxSize;
        private System.Windows.Forms.RichTextBox richTextBoxData;
        private System.Windows.Forms.RichTextBox richTextBoxAlgo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
    }
}
