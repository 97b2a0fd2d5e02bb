/*
 * Shows the serial settings held in an OptionObject (byte size, target address, start value and
 * step algorithm) and runs the SerialEpv target command. A click on EPV, or an external start
 * through serialEpvStartBtnChangedHandler, starts a BackgroundWorker. Its targetCommandExecute
 * packs the address, the size and eight values from getNextSerialNo into one packet.
 * targetCommandCompleted reports each socket's outcome to the main form, lists failed values,
 * advances the start value and writes the settings back. Gang start-button checking is paused
 * around dialogs and runs, and the form refuses to close while a run is active.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using GarriNix.StickGangWriter;
using GarriNix.StickGangWriter.StickWriterAccess;
using GangController = GarriNix.StickGangWriter.StickWriterAccess.GangController;
using GarriNix.StickGangWriter.Messaging;
using GarriNix.StickGangWriter.SettingFileSelect;
using GarriNix.StickGangWriter.LogHistory;

namespace GarriNix.StickGangWriter.Setup {
    public partial class SerialNumberedEPVForm : Form {

        #region 定数定義

        /// <summary>
        /// GetSerialMax ORs this in once per byte of serial size, so every byte of the maximum is
        /// all ones.
        /// </summary>
        private const byte SerialMaxDataBase = 0xff;                        // ｼﾘｱﾙNO最大値の1byte値

        #endregion

        //Event
        private event ProgressBarChanged progressBarEvent;                  // P/G/EPV進捗状況処理中表示ﾌﾟﾛｸﾞﾚｽﾊﾞｰ
        /// <summary>
        /// All three events are wired to MainForm handlers in the constructor and raised without a
        /// null check, so those subscriptions must stay in place.
        /// </summary>
        private event ProgressMessageChanged messageChangeEvent;            // P/G/EPV進捗状況処理中表示ﾒｯｾｰｼﾞ
        /// <summary>
        /// Raised with an 8 by 2 string array: for each socket, the left and right text of the
        /// serial shown on the main form.
        /// </summary>
        protected event StickWriterSerialNoChanged swSerialNoChangeEvent;   // SerialNoチェンジイベント

        //Value
        private ulong serialNo;         // Serial No. (8byte)
        /// <summary>
        /// Shown as eight hex digits with a space after the fourth, and sent as the first four
        /// bytes of the command packet.
        /// </summary>
        private uint serialAddress;     // Serial Address
        /// <summary>
        /// Serial width in bytes. It sets the padding to twice as many hex digits, the packet's
        /// size byte and, through GetSerialMax, the wrap-around limit.
        /// </summary>
        private uint serialSize;        // Serial Size
        /// <summary>
        /// An index as returned by SerialNumberedSettingForm.AlgorithmIndex. AlgorithmInt turns it
        /// into the signed step that getNextSerialNo applies per socket.
        /// </summary>
        private int algorithm;          // Serialアルゴリズム

        // OptionObject
        private OptionObject m_option;

        #region プロパティ
        /// <summary>
        /// serialNo
        /// </summary>
        public ulong SerialNo { get { return this.serialNo; } }

        /// <summary>
        /// serialAddress
        /// </summary>
        public uint SerialAddress { get { return this.serialAddress; } }

        /// <summary>
        /// serialSize
        /// </summary>
        public uint SerialSize { get { return this.serialSize; } }

        /// <summary>
        /// algorithm
        /// </summary>
        public int Algorithm { get { return this.algorithm; } }

        /// <summary>
        /// OptionData
        /// </summary>
        public OptionObject OptionData {
            get {
                return this.m_option;
            }
            set {
                // Assigning the same object again skips the reload, so values changed in place on
                // it are not redisplayed.
                if (this.m_option != value) {
                    this.m_option = value;

                    // 表示内容を設定情報から取得の上変更する
                    this.setOption();
                    // setOption must run first, because changeOption draws from the fields it
                    // fills, not from m_option.
                    this.changeOption();
                }
            }
        }
        #endregion
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SerialNumberedEPVForm() {
            InitializeComponent();

            // MainForm.Instance must already exist when this form is constructed, since its
            // handlers are taken here.
            this.progressBarEvent += new ProgressBarChanged(MainForm.Instance.ProgressBarChangedHandler);
            this.messageChangeEvent += new ProgressMessageChanged(MainForm.Instance.ProgressMessageChangeHandler);
            this.swSerialNoChangeEvent += new StickWriterSerialNoChanged(MainForm.Instance.StickWriterSerialNoChangedHandler);
        }

        /// <summary>
        /// フォームロードイベント
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e) {

            this.EpvButton.Enabled = true;

            base.OnLoad(e);
        }

        //=====================================
        //Private Method

        /// <summary>
        /// Button Check
        /// </summary>
        private void serialEpvStartBtnChange() {

            // A call from another thread is marshalled onto the UI thread and re-enters this
            // method there, so PerformClick runs on the thread that owns the button.
            if(this.InvokeRequired) {
                this.Invoke(new serialEpvStartBtnChanged(serialEpvStartBtnChange));
                return;
            }
            // Going through PerformClick makes an external start follow the same path as a user
            // click on EPV.
            this.EpvButton.PerformClick();
        }

        //=====================================
        //EventHandler

        /// <summary>
        /// StickWriter Start Button Event
        /// </summary>
        public void serialEpvStartBtnChangedHandler() {
            this.serialEpvStartBtnChange();
        }

        /// <summary>
        /// setOption
        /// </summary>
        private void setOption() {
            // 設定情報を取得する
            this.serialSize = this.m_option.Gang_SerialSize;
            this.serialAddress = this.m_option.Gang_SerialAddress;
            this.serialNo = this.m_option.Gang_SerialNo;
            this.algorithm = this.m_option.Gang_SerialAlgorithm;
        }

        /// <summary>
        /// ChangeOption
        /// </summary>
        private void changeOption() {
  
            //再描画
            this.richTextBoxSize.Text = this.SerialSize.ToString();

            string address = this.serialAddress.ToString("X8");
            // Example: address 0x00012345 formats as "00012345" and is shown as "0001 2345 (h)".
            this.richTextBoxAddress.Text = address.Insert(4, " ") + " (h)";

            // Padded to two hex digits per byte, so size 3 with value 0x1A gives "00001A".
            string moji = this.serialNo.ToString("X").PadLeft((int)this.serialSize * 2, '0');

            // From four bytes on, a space goes after every four hex digits. Each insert shifts
            // later positions by one, hence the +i. Size 4 gets one insert at 4 ("0000 ABCD");
            // size 8 gets inserts at 4, 9 and 14, giving four groups.
            if (this.serialSize >= 4) {
                for (int i = 0; i < (this.serialSize / 2 - 1); i++) {
                    moji = moji.Insert(4 * (i + 1) + i, " ");
                }
            }
            this.richTextBoxData.Text = moji + " (h)";

            // A settings form is created here only to turn the algorithm index into its display
            // text.
            SerialNumberedSettingForm form = new SerialNumberedSettingForm();
            this.richTextBoxAlgo.Text = form.AlgorithmString(this.algorithm);
        }
        /// <summary>
        /// EPVボタン
        /// </summary>
        private void epvButtonClick(object sender, EventArgs e) {

            // Nothing happens unless the address and size pass the settings form's check.
            if (SerialNumberedSettingForm.CheckSerialEpvSetting(this.serialAddress, this.serialSize)) {

                // xLiteのギャングスイッチボタンチェック処理を停止
                GangController.StartButtonChecker.StartButtonStatus = false;

                // Disabling the cancel button also makes SerialNumberedEPVForm_FormClosing refuse
                // to close the form until targetCommandCompleted enables it again.
                this.Cursor = Cursors.WaitCursor;
                this.EpvButton.Enabled = false;
                this.SettingButton.Enabled = false;
                this.cancelButton.Enabled = false;

                // The command runs off the UI thread. targetCommandCompleted restores the cursor,
                // the buttons and start-button checking on both its failure and success paths.
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(this.targetCommandExecute);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.targetCommandCompleted);
                worker.RunWorkerAsync(TargetCommandCode.SerialEpv);
            }
        }


        /// <summary>
        /// 設定ボタン
        /// </summary>
        private void SettingButton_Click(object sender, EventArgs e) {

            // xLiteのギャングスイッチボタンチェック処理を停止
            GangController.StartButtonChecker.StartButtonStatus = false;

            // The dialog starts from the current values; gang start-button checking stays paused
            // while it is open.
            SerialNumberedSettingForm form = new SerialNumberedSettingForm(serialNo, serialAddress, serialSize, algorithm);
            
            // On OK the fields and boxes are refreshed with the same formatting as changeOption.
            // m_option itself is only written at the end of a successful run in
            // targetCommandCompleted.
            if (form.ShowDialog() == DialogResult.OK) {
                this.serialSize = form.SerialSize;
                this.richTextBoxSize.Text = this.serialSize.ToString();

                this.serialAddress = form.SerialAddress;
                string address = this.serialAddress.ToString("X8");
                this.richTextBoxAddress.Text = address.Insert(4, " ") + " (h)";

                this.serialNo = form.SerialNo;
                string moji = this.serialNo.ToString("X").PadLeft((int)this.serialSize * 2, '0');

                if (this.serialSize >= 4) {
                    for (int i = 0; i < (this.serialSize / 2 - 1); i++) {
                        moji = moji.Insert(4 * (i + 1) + i, " ");
                    }
                }
                this.richTextBoxData.Text = moji + " (h)";

                this.algorithm = form.AlgorithmIndex();
                this.richTextBoxAlgo.Text = form.AlgorithmString();
            }

            // xLiteのギャングスイッチボタンチェック処理を開始
            GangController.StartButtonChecker.StartButtonStatus = true;

        }

        /// <summary>
        /// キャンセルボタン
        /// </summary>
        private void cancelButtonClick(object sender, EventArgs e) {

            // FormClosing lets this through, because cancel is clickable only when no run is
            // active.
            this.Close();
        }

        /// <summary>
        /// execute target command
        /// </summary>        
        private void targetCommandExecute(object sender, DoWorkEventArgs e) {

            // Packet layout: a 4-byte address at 0, the size byte at 4, then eight 8-byte values
            // from 5. The last value ends at byte 5 + 8*8 - 1 = 68, giving 69 bytes.
            const int DATASIZE = 69;                                                    // データ部のバイト数

            const int ADDRESS_POS = 0;                                                  // ｱﾄﾞﾚｽの位置
            const int BYTESIZE_POS = 4;                                                 // ﾊﾞｲﾄｻｲｽﾞの位置
            const int COUNT_POS = 5;                                                    // ｶｳﾝﾄの位置
            const int ENTRY_SIZE = 8;                                                   // 各ｱﾄﾞﾚｽ毎のｻｲｽﾞ

            ulong serialNoEach = 0;   // 各ｱﾄﾞﾚｽ毎のログ更新値

            // Copy
            ulong nextSerial = this.serialNo;
            // 最大値 [0xFFFFFFFFFFFFFFFF]
            //    ※[0xFFFFFFFFFFFFFFFF] を指定しているとﾀｰｹﾞｯﾄ側の処理で0xffが飛んでいると思われ・・処理が動き出さない
            ulong serialMax = this.GetSerialMax(this.SerialSize);

            SerialNumberedSettingForm form = new SerialNumberedSettingForm();
            // algo is the signed step derived from the stored index, not the index itself.
            int algo = form.AlgorithmInt(this.algorithm);

            // One row per socket, each with a left and a right text column.
            string[,] dispData = new string[8, 2];
            for (int i = 0; i < 8; i++) {
                dispData[i, 0] = string.Empty;
                dispData[i, 1] = string.Empty;
            }
            // Raised from the worker thread to blank the main form's serial display before the
            // command runs.
            this.swSerialNoChangeEvent.Invoke(dispData, new EventArgs());                // Serial表示クリア

            byte[] sendData = new byte[DATASIZE];    // 送信ﾃﾞｰﾀ
            // 書込みｱﾄﾞﾚｽset
            BitConverter.GetBytes(this.serialAddress).CopyTo(sendData, ADDRESS_POS);   
            // ﾊﾞｲﾄｻｲｽﾞ
            sendData[BYTESIZE_POS] = (byte)this.SerialSize;
            // 各ｱﾄﾞﾚｽ毎の値ｾｯﾄ
            for (int i = 0; i < 8; i++) {
                // Entry i is the start value advanced by i steps, so entry 0 is the start value
                // itself.
                serialNoEach = this.getNextSerialNo(serialMax, nextSerial, i, algo);
                // BitConverter writes the full eight bytes of the ulong in the machine's byte
                // order, even when the serial size is smaller.
                BitConverter.GetBytes(serialNoEach).CopyTo(sendData, COUNT_POS + ENTRY_SIZE * i);
            }

            // The command's result object becomes e.Result for targetCommandCompleted.
            e.Result = StickwriterAccess.Instance.TargetCommandExecute(TargetCommandCode.SerialEpv, sendData);
        }

        /// <summary>
        /// Raised after the worker ends, on the thread that started it from the EPV click, so
        /// controls can be touched directly.
        /// </summary>
        private void targetCommandCompleted(object sender, RunWorkerCompletedEventArgs e) {

            // A worker that threw has no result; it fails like a refused command.
            StickWriterAccessResult result = (e.Error == null) ? (StickWriterAccessResult)e.Result : null;

            this.Cursor = Cursors.Default;
            
            // The || short-circuits, so result, which is null when the worker threw, is read only
            // when there was no error.
            if (e.Error != null || result.AccessStickWriterResult != StickwriterResult.NormalEnd) {

                // An exception shows its own message; a refused command is handed to
                // StickWriterAccessErrProc for its dialog.
                if (e.Error != null) {
                    MessageBox.Show(e.Error.Message, StickWriterMessageResources.MessageBoxTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                } else {
                    StickWriterAccessErrProc Err = new StickWriterAccessErrProc(result);
                    Err.resultDialogMsgDisp();
                }

                // On this path the start value is not advanced and nothing is written back; only
                // the progress bar, the message, start-button checking and the buttons are reset.
                this.progressBarEvent.Invoke(0, new EventArgs());
                // Concatenating the enum gives its member name, for example "SerialEpv Failure".
                this.messageChangeEvent.Invoke(TargetCommandCode.SerialEpv + " Failure", new EventArgs());

                // xLiteのギャングスイッチボタンチェック処理を開始
                GangController.StartButtonChecker.StartButtonStatus = true;

                this.EpvButton.Enabled = true;
                this.SettingButton.Enabled = true;
                this.cancelButton.Enabled = true;

                return;
            }

            // Copy
            ulong nextSerial = this.serialNo;
            uint serialSize = this.serialSize;
            // Name of the command recorded in TargetCommandResult.RunningCommand, used for the
            // completion message.
            String cmdStr = Enum.GetName(typeof(GarriNix.StickGangWriter.StickWriterAccess.TargetCommandCode),
                                           TargetCommandResult.RunningCommand);

            // 各ｿｹｯﾄの接続状態読込み
            bool[] swConnect = StickwriterInfo.Instance.GetSWConnect();
            // Serial最大値
            ulong serialMax = this.GetSerialMax(serialSize);
            // StickWriterの最大ソケット接続数
            int maxSocketNum = StickwriterInfo.Instance.GetSWConnectMaxSlotNo();
            
            #region 個別結果処理部
            ulong serialNoEach = 0;                       // 取得した各ｱﾄﾞﾚｽ毎のﾛｸﾞNo
            // Per-socket error codes, indexed by socket like GetSwResultStatus.
            ushort[] errorCode = TargetCommandResult.RowErrorCode;  // ｴﾗｰｺｰﾄﾞ

            string[,] dispData = new string[8, 2];

            //各ｿｹｯﾄ分処理
            SerialNumberedSettingForm form = new SerialNumberedSettingForm();
            int algo = form.AlgorithmInt(this.algorithm);               // shootされるアルゴリズム
            string errorMessages = String.Empty;                        // 各ｱﾄﾞﾚｽ毎の結果出力ﾒｯｾｰｼﾞ
            // Connected sockets either show their value or join the error list; unconnected ones
            // get blanks.
            for (int i = 0; i < maxSocketNum; i++) {
                if (swConnect[i]) {     // 接続してるとき
                   
                    // 各ｱﾄﾞﾚｽ毎のｼﾘｱﾙNoを計算
                    serialNoEach = getNextSerialNo(serialMax, nextSerial, i, algo);
                    // 結果処理
                    if (TargetCommandResult.GetSwResultStatus(i)) {  // 正常終了のとき
                                
                        String moji = String.Empty;
                                        
                        // Up to four bytes fit in the right column alone. Wider serials are split
                        // in half: size 8 gives 16 hex digits, 8 on the left and 8 on the right;
                        // size 6 gives two halves of 6.
                        if (serialSize <= 4) {
                            // 左表示
                            dispData[i, 0] = String.Empty;
                            // 右表示
                            dispData[i, 1] = serialNoEach.ToString("X").PadLeft((int)serialSize * 2, '0');
                        }
                        else {
                            moji = serialNoEach.ToString("X").PadLeft((int)serialSize * 2, '0');
                            // 左表示(前半)
                            dispData[i, 0] = moji.Substring(0, (int)serialSize);
                            // 右表示(後半)
                            dispData[i, 1] = moji.Substring((int)serialSize, (int)serialSize);
                        }
                        
                        TraceLog.Instance.Add(">SW"+ (i+1).ToString() +":正常終了");
                        
                    }
                    else {                                           // 正常終了でないとき
                                
                        dispData[i, 0] = String.Empty;
                        dispData[i, 1] = String.Empty;
                        
                        // 取れなかったﾛｸﾞNoの表示
                        if (!String.IsNullOrEmpty(this.richTextBoxMissingNo.Text)) {
                            // Failed values collect one per line across runs, since this form's
                            // code never clears the box.
                            this.richTextBoxMissingNo.AppendText(Environment.NewLine + serialNoEach.ToString("X").PadLeft((int)serialSize * 2, '0') + " (h)");
                        } 
                        else {
                            this.richTextBoxMissingNo.Text = serialNoEach.ToString("X").PadLeft((int)serialSize * 2, '0') + " (h)";
                        }
                        // Moving the caret to the end and scrolling keeps the newest failed value
                        // in view.
                        this.richTextBoxMissingNo.SelectionStart = this.richTextBoxMissingNo.Text.Length;
                        this.richTextBoxMissingNo.ScrollToCaret();

                        // ｴﾗｰ絡みメッセージ表示
                        errorMessages += String.Format("SW{0}:" + LogMessageTable.Instance.GetMessageString(errorCode[i]) + Environment.NewLine, i + 1);
                        
                        // The same per-socket message goes to the trace log. The collected list is
                        // shown in a single dialog after the loop.
                        TraceLog.Instance.Add(">SW" + (i+1).ToString() + ":" + LogMessageTable.Instance.GetMessageString(errorCode[i]));
                        
                    }
                        
                }
                else {      // 未接続のときは空白ｾｯﾄ
                    dispData[i, 0] = String.Empty;
                    dispData[i, 1] = String.Empty;
                }
            }

            // The whole per-socket display is sent to the main form in one event.
            this.swSerialNoChangeEvent.Invoke(dispData, new EventArgs());                // Serial表示処理

            if (!String.IsNullOrEmpty(errorMessages)) {
                MessageBox.Show(errorMessages, StickWriterMessageResources.MessageBoxTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            #endregion

            // 今回指示したｿｹｯﾄ数ﾌﾞﾝ足した値をｾｯﾄ
            nextSerial = getNextSerialNo(serialMax, nextSerial, maxSocketNum, algo);
            // The start value moves on by maxSocketNum steps even when some sockets failed. A
            // failed socket's value is therefore skipped and kept only in the missing list.
            // Example: start 0x10, step 1 and 8 sockets give a next start of 0x18.
            this.serialNo = nextSerial;

            // Serial毎の領域を考慮したﾌｫｰﾏｯﾄ表示
            string dataStr = nextSerial.ToString("X").PadLeft((int)serialSize * 2, '0');

            // Same four-digit grouping as in changeOption.
            if (serialSize >= 4) {
                for (int i = 0; i < (serialSize / 2 - 1); i++) {
                    dataStr = dataStr.Insert(4 * (i + 1) + i, " ");
                }
            }
            this.richTextBoxData.Text = dataStr + " (h)";

            // The overall command status chooses between the completion message and the
            // target-error message.
            if (TargetCommandResult.CmdResult == StickwriterResult.NormalEnd) {
                this.messageChangeEvent.Invoke(cmdStr + " Completion", new EventArgs());
            }
            else {
                this.messageChangeEvent.Invoke(StickWriterMessageResources.ProgressErrorFromTarget, new EventArgs());
            }

            // OptionObject保持
            this.m_option.Gang_SerialSize = this.serialSize;
            // Written back only here, so the next OptionData load resumes from the advanced start
            // value.
            this.m_option.Gang_SerialAddress = this.serialAddress;
            this.m_option.Gang_SerialNo = this.serialNo;
            this.m_option.Gang_SerialAlgorithm = this.algorithm;

            // xLiteのギャングスイッチボタンチェック処理を開始
            GangController.StartButtonChecker.StartButtonStatus = true;

            // The buttons are enabled last; once cancel is enabled, the form can close again.
            this.progressBarEvent.Invoke(0, new EventArgs());
            this.EpvButton.Enabled = true;
            this.SettingButton.Enabled = true;
            this.cancelButton.Enabled = true;
        }

        /// <summary>
        /// キャンセル出来ない。
        /// </summary>
        private void SerialNumberedEPVForm_FormClosing(object sender, FormClosingEventArgs e) {

            // EPV処理が終えるまでは画面終了を許さない
            if (!this.cancelButton.Enabled ) {
                // Cancel stays disabled from the EPV click until targetCommandCompleted finishes.
                // Any close in that span, including a Close call from code, is refused.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// NOに応じて結果取得
        /// </summary>       
        /// <param name="serialMax">ｼﾘｱﾙ上限値</param>
        /// <param name="startSerialNo">ｼﾘｱﾙの値</param>
        /// <param name="count">ｿｹｯﾄ番号</param>
        /// <param name="algo">自動加算値</param>
        private ulong getNextSerialNo(ulong serialMax, ulong startSerialNo, int count, int algo) {

            // Returns startSerialNo moved by count*algo, wrapping within 0..serialMax.
            ulong nextSerial = 0;

            if (algo > 0) {
                // Compares the headroom below serialMax with the step before adding, so the
                // wrapped value is computed without passing serialMax. Example: max 0xFF, start
                // 250, count 3 and algo 2 give a step of 6, which exceeds the headroom of 5, so
                // the result is 6-5-1 = 0, the value after 255.
                if (serialMax - startSerialNo < (ulong)(count * algo)) {
                    nextSerial = (ulong)(count * algo) - (serialMax - startSerialNo) - 1;
                }
                else {
                    nextSerial = startSerialNo + (ulong)(count * algo);
                }
            }
            else if (algo < 0) {

                if (startSerialNo < (ulong)Math.Abs(count * algo)) {
                    // Example: max 0xFF, start 2, count 3 and algo -1 give a step of 3, which
                    // exceeds 2, so the result is 255-(3-2-1) = 255, one below 0 after wrapping.
                    nextSerial = serialMax - ((ulong)Math.Abs(count * algo) - startSerialNo - 1);
                }
                else {
                    // count*algo is negative here. Cast to ulong in an unchecked context it wraps,
                    // so the addition subtracts its magnitude.
                    nextSerial = startSerialNo + (ulong)(count * algo);
                }
            }
            return nextSerial;
        }

        /// <summary>
        /// Serial最大値取得
        /// </summary>       
        /// <param name="sSize">最大Byte数</param>
        public ulong GetSerialMax(uint sSize) {

            int n = 0;
            ulong max = 0;
            // Builds sSize bytes of 0xFF: size 2 gives 0xFFFF, size 8 gives 0xFFFFFFFFFFFFFFFF,
            // and size 0 gives 0.
            for (n = 0; n < sSize; n++) {
                max <<= 8;
                max |= SerialMaxDataBase;
            }
            return max;
        }
    }
}
