/*
 * Asks for a secure-mode password and closes with a DialogResult. It is OK when
 * MainForm.Instance.CheckSecureByte accepts the entered bytes, Ignore after a confirmed forced
 * unlock, and Cancel from the cancel button. A shared instance comes from Instance, and each show
 * or hide clears the text.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GarriNix.StickGangWriter.Messaging;
namespace GarriNix.StickGangWriter.StickWriterAccess {
    public partial class SecureModeUnlockForm : Form {
        /// <summary>
        /// A 32-byte buffer reused by every OK attempt, holding the password as ASCII bytes
        /// followed by zeros.
        /// </summary>
        byte[] secureByte = new byte[32];
        private event FormTextChange mainformTextChangeEvent;
        private void Initialize() {
            this.mainformTextChangeEvent += new FormTextChange(MainForm.Instance.FormTextChangedHandler);
        }
        private static SecureModeUnlockForm instance;
        /// <summary>
        /// Get SecureModeUnlock Form Instance
        /// </summary>
        public static SecureModeUnlockForm Instance {
            get {
                // Created on first access. Only this path calls Initialize, so forms made with the
                // public constructor have no MainForm subscription.
                if (instance == null) {
                    instance = new SecureModeUnlockForm();
                    instance.Initialize();
                }
                return instance;
            }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public SecureModeUnlockForm() {
            InitializeComponent();
            this.secureModeTextBox.Text = "";
            this.btnOk.Enabled = false;
        }
        private void buttonSecureFlagDelete_Click(object sender, EventArgs e) {
            DialogResult result = MessageBox.Show(StickWriterMessageResources.MessageSecureModeForceUnlock, StickWriterMessageResources.MessageBoxTitleSecureModeErase, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (result == DialogResult.OK) {
                // Setting DialogResult on a modal form closes it; Ignore tells the caller that a
                // forced unlock was confirmed.
                this.DialogResult = DialogResult.Ignore;
            }
        }
        private void btnOk_Click(object sender, EventArgs e) {
            // Rejects any character outside space through 0x7F, so ASCII encoding never has to
            // substitute characters.
            Regex rg = new Regex("[^\x20-\x7f]");
            Match m = rg.Match(this.secureModeTextBox.Text);
            if (m.Success) {
                MessageBox.Show(StickWriterMessageResources.MessageSecureModePasswordUnmatch, StickWriterMessageResources.MessageBoxTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            String moji = this.secureModeTextBox.Text;
            // Zeroing first keeps bytes from a longer earlier attempt out of the buffer.
            for (int i = 0; i < secureByte.Length; i++) {
                secureByte[i] = 0x00;
            }
            // The text must fit in 32 bytes; Encoding.GetBytes throws ArgumentException when the
            // destination is too short.
            System.Text.Encoding.ASCII.GetBytes(moji, 0, moji.Length, secureByte, 0);
            if (MainForm.Instance.CheckSecureByte(secureByte)) {
                this.DialogResult = DialogResult.OK;
            }
            else {
                MessageBox.Show(StickWriterMessageResources.MessageSecureModePasswordUnmatch, StickWriterMessageResources.MessageBoxTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void btnCancel_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.Cancel;
        }
        private void secureModeTextBox_TextChanged(object sender, EventArgs e) {
            if (this.secureModeTextBox.Text.Length == 0) {
                this.btnOk.Enabled = false;
            }
            else {
                this.btnOk.Enabled = true;
            }
        }
        private void SecureModeUnlockForm_VisibleChanged(object sender, EventArgs e) {
            this.secureModeTextBox.Text = string.Empty;
            // Each time the form appears, OK is disabled and focus goes to the empty text box.
            if (Visible) {
                this.btnOk.Enabled = false;
                this.ActiveControl = secureModeTextBox;
            }
        }
    }
}
