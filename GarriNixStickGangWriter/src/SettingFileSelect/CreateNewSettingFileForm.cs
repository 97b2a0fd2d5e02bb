/*
 * Dialog that collects a name for a new setting file and the parameter file it is based on. At
 * construction the combo box is filled from the file-name column of every row in the
 * ParameterFileManager table, and the first entry is preselected. OK stays disabled when the table
 * has no rows. Callers read SettingFileName and ParameterFileName after the dialog closes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GarriNix.StickGangWriter.Setup;

namespace GarriNix.StickGangWriter.SettingFileSelect
{
    /// <summary>
    /// Asks the name of a new setting file and the registered parameter file it is made from.
    /// </summary>
    public class CreateNewSettingFileForm : Form
    {
        private Label settingFileNameLabel;
        private TextBox settingFileNameTextBox;
        private Label parameterFileNameLabel;
        private ComboBox parameterFileNameComboBox;
        private Button okButton;
        private Button cancelButton;

        /// <summary>
        /// Name of the new setting file.
        /// </summary>
        public string SettingFileName
        {
            // Returned exactly as typed, with no trimming, so an empty string comes back when
            // nothing was entered.
            get { return this.settingFileNameTextBox.Text; }
        }

        /// <summary>
        /// Name of the chosen parameter file.
        /// </summary>
        public string ParameterFileName
        {
            // Null when nothing is selected, which here happens only when the table had no rows;
            // the cast holds because only strings are added to the list.
            get { return (string)this.parameterFileNameComboBox.SelectedItem; }
        }

        /// <summary>
        /// Constructor: lists the parameter files registered in ParameterFileManager.
        /// </summary>
        public CreateNewSettingFileForm()
        {
            InitializeComponent();

            // Entries keep table order, so index 0, preselected below, is the first row's file
            // name.
            foreach (DataRow row in ParameterFileManager.Instance.ParametarDataTable.Rows)
            {
                this.parameterFileNameComboBox.Items.Add(row[ParameterFileManager.COL_NAME_FILE_NAME].ToString());
            }
            if (this.parameterFileNameComboBox.Items.Count > 0)
            {
                this.parameterFileNameComboBox.SelectedIndex = 0;
            }
            // A new setting file needs a parameter file to be made from.
            this.okButton.Enabled = (this.parameterFileNameComboBox.SelectedItem != null);
        }

        /// <summary>
        /// Lays the controls out in code. The drop-down-list style allows only listed parameter
        /// files to be chosen, and the buttons' DialogResult values close the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.settingFileNameLabel = new Label();
            this.settingFileNameTextBox = new TextBox();
            this.parameterFileNameLabel = new Label();
            this.parameterFileNameComboBox = new ComboBox();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();

            this.settingFileNameLabel.AutoSize = true;
            this.settingFileNameLabel.Location = new Point(12, 15);
            this.settingFileNameLabel.Text = "Setting file name";

            this.settingFileNameTextBox.Location = new Point(130, 12);
            this.settingFileNameTextBox.Size = new Size(220, 19);

            this.parameterFileNameLabel.AutoSize = true;
            this.parameterFileNameLabel.Location = new Point(12, 45);
            this.parameterFileNameLabel.Text = "Parameter file";

            this.parameterFileNameComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.parameterFileNameComboBox.Location = new Point(130, 42);
            this.parameterFileNameComboBox.Size = new Size(220, 20);

            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(194, 80);
            this.okButton.Size = new Size(75, 23);
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;

            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(275, 80);
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;

            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(362, 115);
            this.Controls.Add(this.settingFileNameLabel);
            this.Controls.Add(this.settingFileNameTextBox);
            this.Controls.Add(this.parameterFileNameLabel);
            this.Controls.Add(this.parameterFileNameComboBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateNewSettingFileForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "New Setting File";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
