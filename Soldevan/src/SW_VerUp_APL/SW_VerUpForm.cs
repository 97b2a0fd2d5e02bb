/*
 * Drives the firmware version-up window. The Shown handler runs the start-up read. The start
 * button asks for confirmation and then hands the whole sequence to a BackgroundWorker, and the
 * completion handler reports the outcome and starts the next start-up read. The worker reads the
 * IDs, writes the version-up firmware, restarts, converts the management information, writes the
 * new firmware, restarts again and, for a unit still on its old IDs, changes the IDs, stopping at
 * the first step that does not return NormalEnd. _start_flg is set while the worker runs, so
 * closing asks first. Progress text, button state and unit information can be updated from any
 * thread, because each updater moves itself onto the UI thread.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Soldevan.SW_VerUp_APL.Messaging;
using Soldevan.SW_VerUp_APL.StickWriterAccess;

namespace Soldevan.SW_VerUp_APL
{
    /// <summary>
    /// Stick Writer ファームウェア・バージョンアップ画面クラス
    /// </summary>
    public partial class SW_VerUpForm : Form
    {
        /// <summary>
        /// ボタンの状態
        /// </summary>
        public enum btnStatus
        {
            /// <summary>開始前：開始・終了とも使用可</summary>
            START_STS,
            /// <summary>処理中：終了のみ使用可</summary>
            PROC_STS,
            /// <summary>処理完了：終了のみ使用可</summary>
            END_STS,
        }

        #region Fields
        /// <summary>
        /// Backing field for Instance; it stays null until the property is first read.
        /// </summary>
        private static SW_VerUpForm instance;
        /// <summary>バージョンアップ処理中フラグ</summary>
        private bool _start_flg;
        /// <summary>スタートアップ処理</summary>
        private StickWriterStartUp _startUp;
        #endregion

        #region Constructors
        public SW_VerUpForm()
        {
            InitializeComponent();
            _start_flg = false;
        }

        /// <summary>
        /// The form is created on first access, and the same instance is returned after that.
        /// </summary>
        public static SW_VerUpForm Instance
        {
            get
            {
                // The form is created on the first read and every later read returns that same
                // object; a form built with the public constructor is a separate object and is
                // never the one returned here.
                if (instance == null)
                {
                    instance = new SW_VerUpForm();
                }
                return instance;
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// 画面表示時：StickWriterを開き、スタートアップ情報を読み出す
        /// </summary>
        private void SW_VerUpForm_Shown(object sender, EventArgs e)
        {
            // StickWriterStartUp binds its events to Instance, so it is made once the form exists.
            _startUp = new StickWriterStartUp();
            // Runs once per showing of the form; the worker's StartUpAgain repeats this read after
            // each firmware write.
            _startUp.StickwriterStartup();
        }

        /// <summary>
        /// 「バージョンアップ」ボタンを押下した時の処理
        /// </summary>
        private void btn_Start_Click(object sender, EventArgs e)
        {
            // Answering No leaves the buttons and _start_flg untouched, so nothing starts.
            if (MessageBox.Show(StickWriterVerUpResource.ConfirmVersionUpProc,
                                StickWriterVerUpResource.MessageBoxTitleConfirm,
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            VerUp_Start();
        }

        /// <summary>
        /// 「終了」ボタンを押下した時の処理
        /// </summary>
        private void btn_Exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 実行処理中に閉じる場合は確認する
        /// </summary>
        private void SW_VerUpForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The question is asked only while the worker runs, so with _start_flg false the
            // window closes without asking; answering No sets Cancel and the run keeps its window.
            if (_start_flg == true &&
                MessageBox.Show(StickWriterVerUpResource.ConfirmExit,
                                StickWriterVerUpResource.MessageBoxTitleConfirm,
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                e.Cancel = true;
            }
        }
        #endregion

        #region バージョンアップ処理
        /// <summary>
        /// バージョンアップ処理を開始する
        /// </summary>
        private void VerUp_Start()
        {
            // Start is disabled before the worker is created, so a second click cannot launch a
            // second run while this one is going.
            BtnEnableChange(btnStatus.PROC_STS);
            // From here until the completion handler clears the flag, FormClosing asks before
            // closing.
            _start_flg = true;
            textBox_state.Clear();
            this.Cursor = Cursors.WaitCursor;

            // DoWork runs on a pool thread, while RunWorkerCompleted is raised back on the thread
            // that called RunWorkerAsync, here the UI thread, so the completion handler can touch
            // controls directly.
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(StickWriterVerUpProc);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(StickWriterVerUpProcCompleted);
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// バージョンアップ処理スレッド：ID読出し→更新用ファーム→管理情報変換→新ファーム→ID変更
        /// </summary>
        public void StickWriterVerUpProc(object sender, DoWorkEventArgs e)
        {
            StickWriterFWWrite fwWrite = new StickWriterFWWrite();
            StickWriterConvert swConvert = new StickWriterConvert();
            StickWriterIDChange idChange = new StickWriterIDChange();
            StickwriterResult result;
            // pid and vid keep the IDs read before any write, so the final IDNewOld check judges
            // the unit's original IDs.
            ushort pid = 0;
            ushort vid = 0;

            try
            {
                ProgressMessageChange(StickWriterVerUpResource.ProgressProcStart);

                //ID取得
                if (idChange.IDRead(ref pid, ref vid) == false)
                {
                    // Without the IDs nothing is written; the run ends with OtherError before any
                    // firmware is sent.
                    ProgressMessageChange(StickWriterVerUpResource.StickWriterEepromInfoError);
                    e.Result = StickwriterResult.OtherError;
                    return;
                }

                //バージョンアップ用ファームウェア更新
                result = fwWrite.FirmwareUpdate(fwWrite.DEF_CONVERT_FILE);
                // Each later step runs only if every step before it returned NormalEnd, so the
                // first failing result is carried unchanged to e.Result and the rest are skipped;
                // for example, a failed conversion leaves the new firmware unwritten and reports
                // the conversion's result.
                if (result == StickwriterResult.NormalEnd)
                {
                    //再起動後のスタートアップ
                    result = StartUpAgain();
                }
                if (result == StickwriterResult.NormalEnd)
                {
                    //管理情報変換
                    result = swConvert.MngInfoConvert();
                }
                if (result == StickwriterResult.NormalEnd)
                {
                    //新ファームウェア更新
                    result = fwWrite.FirmwareUpdate(fwWrite.DEF_NEW_FIRM_FILE);
                }
                if (result == StickwriterResult.NormalEnd)
                {
                    // A second start-up read follows the new firmware and refreshes the labels
                    // with its data.
                    result = StartUpAgain();
                }
                //旧IDのままならID変更
                if (result == StickwriterResult.NormalEnd && idChange.IDNewOld(pid, vid) == true
                    && idChange.IDChange() == false)
                {
                    // IDChange runs only when every step succeeded and IDNewOld reports the
                    // original IDs as old; for a unit already on new IDs the short-circuit skips
                    // it and the result stays NormalEnd.
                    result = StickwriterResult.OtherError;
                }
                e.Result = result;
            }
            catch
            {
                // Any exception becomes OtherError, so the worker never completes with Error set
                // and the completion handler's read of e.Result does not throw.
                e.Result = StickwriterResult.OtherError;
            }
        }

        /// <summary>
        /// ファームウェア更新後のStickWriterへスタートアップを送り、情報を更新する
        /// </summary>
        private StickwriterResult StartUpAgain()
        {
            // GetStartUpData is called directly on the worker thread with fresh args; it reports
            // through args.Result, which is still null if it set nothing.
            DoWorkEventArgs args = new DoWorkEventArgs(null);
            StickwriterAccess.Instance.GetStartUpData(this, args);
            if (args.Result == null)
            {
                return StickwriterResult.OtherError;
            }
            // The labels are refreshed for any non-null result; SWInfoChange moves to the UI
            // thread with Invoke and blocks the worker until it is done.
            SWInfoChange();
            return (StickwriterResult)args.Result;
        }

        /// <summary>
        /// スレッド完了時の処理
        /// </summary>
        private void StickWriterVerUpProcCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The cast holds because every path in StickWriterVerUpProc, including the catch, sets
            // e.Result to a StickwriterResult.
            StickwriterResult result = (StickwriterResult)e.Result;

            // Cursor and flag are reset before any message box, so closing from here on no longer
            // asks.
            this.Cursor = Cursors.Default;
            _start_flg = false;
            if (result == StickwriterResult.NormalEnd)
            {
                ProgressMessageChange(StickWriterVerUpResource.ProgressProcSuccess);
                // END_STS keeps Start disabled after a success; only Exit remains usable.
                BtnEnableChange(btnStatus.END_STS);
                MessageBox.Show(StickWriterVerUpResource.ProcEndSuccessInfomation,
                                StickWriterVerUpResource.MessageBoxTitleInfo,
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Runs only after the user dismisses the information box, because MessageBox.Show
                // blocks until then.
                _startUp.StickwriterReStartup();
            }
            else
            {
                // The start-up is read again; on success it re-enables the buttons for a retry.
                ProgressMessageChange(StickWriterVerUpResource.ProgressProcCancel);
                _startUp.StickwriterNextStartup();
            }
        }
        #endregion

        #region 進捗状況メッセージ表示
        public void ProgressMessageChangeHandler(object sender, EventArgs e)
        {
            // sender carries the message text.
            ProgressMessageChange((string)sender);
        }

        /// <summary>
        /// 進捗状況メッセージ表示更新処理
        /// </summary>
        public void ProgressMessageChange(string text)
        {
            // A null text is dropped, so a null sender passed through ProgressMessageChangeHandler
            // appends nothing.
            if (text == null)
            {
                return;
            }
            // Calls from the worker go through Invoke, which waits for the UI thread to append, so
            // messages keep the order they were sent in.
            if (textBox_state.InvokeRequired == true)
            {
                textBox_state.Invoke(new Action<string>(ProgressMessageChange), text);
                return;
            }
            // CRLF ends each message, so every call starts a new line in the multiline box.
            this.textBox_state.AppendText(text + "\r\n");
        }
        #endregion

        #region ボタン使用可否切替
        /// <summary>
        /// The sender is unboxed: a null sender throws NullReferenceException and any other type
        /// throws InvalidCastException.
        /// </summary>
        public void BtnEnableChangeHandler(object sender, EventArgs e)
        {
            // sender must be a btnStatus.
            BtnEnableChange((btnStatus)sender);
        }

        /// <summary>
        /// ボタン使用可否切替処理
        /// </summary>
        public void BtnEnableChange(btnStatus status)
        {
            // Checks btn_Start but invokes on the form; both belong to the UI thread, so either
            // gives the same answer.
            if (btn_Start.InvokeRequired == true)
            {
                this.Invoke(new Action<btnStatus>(BtnEnableChange), status);
                return;
            }
            // Start is enabled only in START_STS, so PROC_STS and END_STS leave only Exit usable,
            // and Exit is never disabled.
            btn_Start.Enabled = (status == btnStatus.START_STS);
            btn_Exit.Enabled = true;
        }
        #endregion

        #region StickWriter情報表示
        public void SWInfoChangeHandler()
        {
            SWInfoChange();
        }

        /// <summary>
        /// StickwriterInfoの内容を表示する
        /// </summary>
        public void SWInfoChange()
        {
            if (lbl_SwFw.InvokeRequired == true)
            {
                // SWInfoChanged is used as the delegate for this parameterless method when it is
                // called off the UI thread.
                this.Invoke(new SWInfoChanged(SWInfoChange));
                return;
            }
            // Reads the shared StickwriterInfo at the moment of the call, so the labels show
            // whatever the last start-up read stored.
            StickwriterInfo info = StickwriterInfo.Instance;
            // BuildVer is zero-padded to at least five digits, so FirmVersion 4.01 with BuildVer 1
            // shows 4.01 (Build00001).
            lbl_SwFw.Text = info.FirmVersion + " (Build" + info.BuildVer.ToString("00000") + ")";
            lbl_SerialNo.Text = info.SerialNo;
            // Shows the OK count, a slash, then the NG count, for example 12 / 3.
            lbl_Count.Text = info.OKCount + " / " + info.NGCount;
            lbl_File.Text = info.DefaultSetFileNo + " / " + info.RegisteredParameterFileNo + "  (License " + info.License + ")";
        }
        #endregion
    }
}
