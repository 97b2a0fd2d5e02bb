/*
 * Runs the firmware-update screen. When the form is first shown, it disables the Exit button,
 * opens the FTDI link, starts communication with the GANG writer, refreshes the version labels and
 * reads the product and vendor IDs. It then hands the update sequence to a BackgroundWorker. The
 * worker runs the firmware writes, ID change, restarts and management-info conversion in order,
 * stops at the first step that does not return NormalEnd, and leaves that result in e.Result.
 * Worker code reaches controls only through helpers that marshal onto the UI thread with Invoke.
 * While the worker runs, _start_flg makes Exit ask for confirmation.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using GarriNix.StickGangWriter.VerUp.Message;
using GarriNix.StickGangWriter.StickWriterAccess;
using GarriNix.StickGangWriter.StickWriterAccess.GangController;
using System.Threading;
#endregion

namespace GarriNix.StickGangWriter
{
	/// <summary>
    /// Stick GANG Writer ファームウェア・アップデート画面クラス
	/// </summary>
	public partial class VerUpForm : System.Windows.Forms.Form
	{
		#region Fields
        /// <summary>
        /// Filled by Instance on first access. Nothing in this class clears it, so every later
        /// access returns that same form object.
        /// </summary>
        private static VerUpForm instance;
		/// <summary>
		/// Set in VerUpForm's VerUp_Start before the worker starts; cleared by the completion
		/// handler or by the start-failure catch.
		/// </summary>
		private bool _start_flg;                /// ファームウェア更新ボタン押下フラグ
        /// <summary>
        /// Assigned through GangVerUp. It chooses the open path in the Shown handler and decides
        /// whether the worker runs the GANG firmware write and ID change.
        /// </summary>
        private bool _gang_VerUp;
        /// <summary>
        /// Within this class it is only read and written through SWVerUp; no update step consults
        /// it.
        /// </summary>
        private bool _sw_VerUp;
        /// <summary>
        /// Starts true, and the Shown handler overwrites it with the IDNewOld result before the
        /// worker starts. The worker calls IDChange only while it is true.
        /// </summary>
        private bool _gang_IDFlg;
        /// <summary>
        /// Index i holds the label for writer slot i. Its eight entries must cover
        /// StickwriterInfo.STICKWRITER_MAX_NUM, or the loop in SWInfoChange throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private List<Label> _swVerList;
		#endregion

		#region Properties
        /// <summary>
        /// Must be set before the form is shown, because the Shown handler reads it immediately to
        /// choose the open path.
        /// </summary>
        public bool GangVerUp
        {
            get { return _gang_VerUp; }
            set { _gang_VerUp = value; }
        }

        public bool SWVerUp
        {
            get { return _sw_VerUp; }
            set { _sw_VerUp = value; }
        }
		#endregion

		#region Constructors

        /// <summary>
        /// InitializeComponent must run first so that the label fields exist before they are added
        /// to the list.
        /// </summary>
        public VerUpForm()
		{
			InitializeComponent();
			_start_flg = false;
            _gang_IDFlg = true;
            _swVerList = new List<Label>();
            // The order of these Add calls defines the slot mapping: lbl_SwFW1 is slot 0 and
            // lbl_SwFW8 is slot 7.
            _swVerList.Add(lbl_SwFW1);
            _swVerList.Add(lbl_SwFW2);
            _swVerList.Add(lbl_SwFW3);
            _swVerList.Add(lbl_SwFW4);
            _swVerList.Add(lbl_SwFW5);
            _swVerList.Add(lbl_SwFW6);
            _swVerList.Add(lbl_SwFW7);
            _swVerList.Add(lbl_SwFW8);
		}

        /// <summary>
        /// Returns the same form on every call after the first.
        /// </summary>
        public static VerUpForm Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new VerUpForm();
                }
                return instance;
            }
        }
		#endregion

		#region Events
		/// <summary>
		/// 「終了」ボタンを押下した時の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btn_Exit_Click(object sender, System.EventArgs e)
		{
			// 実行処理中の場合
            if (_start_flg == true)
			{
				// 終了確認
				if (MessageBox.Show(StickWriterVerUpResource.ConfirmProcExit,
                                    StickWriterVerUpResource.MessageBoxTitleConfirm,
									MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				{
					// Answering No leaves the form open and the worker running.
					return;
				}
			}
			// Also reached from the completion handler after a successful update; _start_flg is
			// already false by then, so no question is asked.
			this.Close();
		}
		#endregion

        /// <summary>
        /// Fires once, when the form is first displayed. Each failure branch shows its error and
        /// closes the form, so the update only starts after open, start-up and ID read have all
        /// succeeded.
        /// </summary>
        private void SW_VerUpForm_Shown(object sender, EventArgs e)
        {
            //ボタン使用不可処理
            BtnEnableChange(false);

            //Stick GANG Writer 通信開始処理
            if (_gang_VerUp == true)
            {
                // ftdiドライバ依存でオープン
                if ((StickwriterAccess.Instance.FtdiOldOpen() == false) && 
                    (StickwriterAccess.Instance.FtdiOpen() == false))
                {
                    MessageBox.Show("Stick GANG Writerと通信が出来ません(GANG更新)");
                    MessageBox.Show(StickWriterVerUpResource.StickWriterReStartUpError,
                                    StickWriterVerUpResource.MessageBoxTitleError,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Returning after Close stops the remaining start-up steps from running
                    // without an open FTDI link.
                    this.Close();
                    return;
                }
            }
            else
            {
                // ftdiドライバ依存でオープン
                if (StickwriterAccess.Instance.FtdiOpen() == false)
                {
                    MessageBox.Show("Stick GANG Writerと通信が出来ません(SW更新)");
                    MessageBox.Show(StickWriterVerUpResource.StickWriterReStartUpError,
                                    StickWriterVerUpResource.MessageBoxTitleError,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Close();
                    return;
                }
            }
            //通信開始
            if (StickwriterAccess.Instance.StartUpGangVerUp() != StickwriterResult.NormalEnd)
            {
                MessageBox.Show("Stick GANG Writerとの通信開始が出来ませんでした");
                MessageBox.Show(StickWriterVerUpResource.StickWriterStartUpError,
                                StickWriterVerUpResource.MessageBoxTitleError,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
                return;
            }
            //通信開始後時間を空ける
            Thread.Sleep(1000);

            StartButtonChecker.StartButtonStatus = false;

            //sw情報の更新
            SWInfoChange();


            // The zeros only satisfy the definite-assignment rule for ref arguments; IDRead
            // supplies the real values.
            ushort pid = 0;
            ushort vid = 0;

            StickWriterIDChange idChange = new StickWriterIDChange();

            //ID取得 
            if (idChange.IDRead(ref pid, ref vid) == false) 
            {
                MessageBox.Show(StickWriterVerUpResource.StickWriterEepromReadError, StickWriterVerUpResource.MessageBoxTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Releases the FTDI handle opened above before the form closes.
                StickwriterAccess.Instance.ftdiClose();
                this.Close();
                return;
            }

            //Product IDが0xFFFFならトグルSWではないので飛ばす
            _gang_IDFlg = idChange.IDNewOld(pid, vid);

            //更新処理実行
            VerUp_Start();
        }


		/// <summary>
		/// ファームウェア更新処理
		/// </summary>
		private void VerUp_Start()
		{
			// ボタン制御
			BtnEnableChange(false);
            // Set before the worker is created, so that an Exit click during the update asks for
            // confirmation.
            _start_flg = true;

            // 画面メッセージクリア処理
            textBox_state.Clear();

            // マウスカーソルを砂時計にする
            this.Cursor = Cursors.WaitCursor;


            //非同期処理による更新処理を開始する
            try
            {
                //ワーカー
                BackgroundWorker worker = new BackgroundWorker();

                //ワーカーに更新処理メソッドをセットする
                worker.DoWork += new DoWorkEventHandler(StickGangWriterVerUpProc);

                //ワーカーに完了時のメソッドをセットする
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(StickGangWriterVerUpProcCompleted);

                //処理を開始する
                worker.RunWorkerAsync();

            }
            catch
            {
                // 失敗終了メッセージ出力
                VerUpProgressMessageChange(StickWriterVerUpResource.ProgressProcCancel);

                // マウスカーソルを戻す
                this.Cursor = Cursors.Default;

                // This catch covers only failures to create or start the worker. Exceptions thrown
                // inside the worker are caught in StickGangWriterVerUpProc and become OtherError.
                BtnEnableChange(true);
                _start_flg = false;

            }

        }


        /// <summary>
        /// テキストボックスに文字加工処理
        /// </summary>
        /// <param name="value">書き込む文字</param>
        private void textWrite(string value)
        {
            //invokeRequiredがtrueの場合
            if (this.textBox_state.InvokeRequired == true)
            {
                // Invoke runs this same method on the UI thread, where InvokeRequired is false and
                // the else branch appends. The calling thread blocks until that finishes.
                this.textBox_state.Invoke(new textWriteDelegate(textWrite), new object[] { value });
            }
            else
            {
                // Adds no line break, unlike VerUpProgressMessageChange, which ends each message
                // with CRLF.
                this.textBox_state.Text += value;
            }
        }

        /// <summary>
        ///  デリゲート型宣言
        /// </summary>
        /// <param name="value">書き込む文字列</param>
        private delegate void textWriteDelegate(string value);

        #region ファームウェア更新スレッド処理

        /// <summary>
        /// ファームウェア更新処理スレッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void StickGangWriterVerUpProc(object sender, DoWorkEventArgs e)
        {
            // Runs on a BackgroundWorker thread, so every screen update below goes through the
            // Invoke-based helpers.
            StickWriterFWWrite fwWrite = new StickWriterFWWrite();
            StickWriterConvert swConvert = new StickWriterConvert();

            StickwriterResult result = 0;

            StickWriterIDChange idChange = new StickWriterIDChange();

            //更新処理
            try
            {
                // 更新開始進捗状況出力
                VerUpProgressMessageChange(StickWriterVerUpResource.ProgressProcStart);

                //GangFw更新する場合
                if (_gang_VerUp == true)
                {
                    //GANG ファームウェア更新
                    result = fwWrite.gangFirmwareUpdate();
                    // Every failing step stores its own result in e.Result and returns. The
                    // completion handler reports anything other than NormalEnd as cancelled.
                    if (result != StickwriterResult.NormalEnd)
                    {
                        e.Result = result;
                        return;
                    }

                    //Gang通信再構築 3.5秒待つ
                    Thread.Sleep(3500);

                    //ID更新
                    if (_gang_IDFlg == true)
                    {
                        if (idChange.IDChange() == false)
                        {
                            // IDChange reports only true or false, so its failure is mapped to
                            // OtherError.
                            e.Result = StickwriterResult.OtherError;
                            return;
                        }
                    }
                }

                //通信開始
                result = StickwriterAccess.Instance.StartUpGangVerUp();
                // This start-up runs whether or not the GANG step ran, so the SW-only path also
                // begins with a fresh connection.
                if (result != StickwriterResult.NormalEnd)
                {
                    e.Result = result;
                    return;
                }

                //通信開始後時間を空ける
                SWInfoChange();
                // The labels are refreshed before the one-second wait, while the new connection
                // settles.
                Thread.Sleep(1000);

                //すべてのSW更新を行うモードならば
                if (StickwriterInfo.Instance.checkOldSWFirmVersion() == true)
                {
                    //SW (トグルタイプ) ファームウェア更新
                    result = fwWrite.FirmwareUpdate(fwWrite.DEF_CONVERT_FILE);
                    // Only the old-version path reaches this point. It writes DEF_CONVERT_FILE
                    // first, reconnects, converts the management info, then writes
                    // DEF_NEW_FIRM_FILE and reconnects again.
                    if (result != StickwriterResult.NormalEnd)
                    {
                        e.Result = result;
                        return;
                    }

                    //通信再構築 3.5秒待つ
                    Thread.Sleep(3500);

                    //通信開始
                    result = StickwriterAccess.Instance.StartUpGangVerUp();
                    if (result != StickwriterResult.NormalEnd)
                    {
                        e.Result = result;
                        return;
                    }

                    //通信開始後時間を空ける
                    SWInfoChange();

                    //管理情報変更
                    result = swConvert.MngInfoConvert();
                    // Runs after the writer has restarted on the first firmware; a failure here
                    // ends the sequence before the second write.
                    if (result != StickwriterResult.NormalEnd)
                    {
                        e.Result = result;
                        return;
                    }

                    //SW (ダブルストローク) ファームウェア更新
                    result = fwWrite.FirmwareUpdate(fwWrite.DEF_NEW_FIRM_FILE);
                    if (result != StickwriterResult.NormalEnd)
                    {
                        e.Result = result;
                        return;
                    }

                    //通信再構築 3.5秒待つ
                    Thread.Sleep(3500);

                    //通信開始
                    //通信開始処理
                    result = StickwriterAccess.Instance.StartUpGangVerUp();
                    if (result != StickwriterResult.NormalEnd)
                    {
                        e.Result = result;
                        return;
                    }

                    //通信開始後時間を空ける
                    SWInfoChange();
                }

                // Reached only when every executed step returned NormalEnd. If
                // checkOldSWFirmVersion is false, the SW writes are skipped and this still counts
                // as success.
                e.Result = StickwriterResult.NormalEnd;
            }
            catch
            {
                // Any exception, including one raised inside Invoke, becomes OtherError. Together
                // with the returns above, this means every path sets e.Result.
                e.Result = StickwriterResult.OtherError;
            }
        }


        /// <summary>
        /// スレッド完了時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StickGangWriterVerUpProcCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The unboxing cast relies on StickGangWriterVerUpProc always assigning a
            // StickwriterResult to e.Result.
            StickwriterResult result = (StickwriterResult)e.Result;
            //成功時の場合の処理
            if (result == StickwriterResult.NormalEnd)
            {
                //成功終了メッセージ出力
                VerUpProgressMessageChange(StickWriterVerUpResource.ProgressProcSuccess);
            }
            //設定書き込み失敗時、または問い合わせメッセージで失敗した場合
            else
            {
                //失敗終了メッセージ出力
                VerUpProgressMessageChange(StickWriterVerUpResource.ProgressProcCancel);
            }
            //カーソルをもどす
            this.Cursor = Cursors.Default;
            // Cleared before the dialogs so that btn_Exit_Click below closes the form without
            // asking for confirmation.
            _start_flg = false;

            //今回はGANG専用アプリのためftdiのバージョン取得は必要ない。
            if (StickwriterAccess.Instance.ftdiClose() == true)
            {
                // Only success with a closed FTDI handle leads to the dialog and exit. Every other
                // outcome re-enables Exit and leaves the form open.
                if (result == StickwriterResult.NormalEnd)
                {
                    // The dialog is shown at least once and shown again each time checkFtdi()
                    // returns FT_OK. The only way out of this loop is any other status.
                    do
                    {
                        MessageBox.Show(StickWriterVerUpResource.ProcEndSuccessInfomation,
                                StickWriterVerUpResource.MessageBoxTitleInfo,
                                MessageBoxButtons.OK, MessageBoxIcon.Information);

                        //待機ループ
                    } while (StickwriterAccess.Instance.checkFtdi() == Ftdi.FTStatus.FT_OK);

                    // Forwards the completion arguments as plain EventArgs; with _start_flg false,
                    // this simply closes the form.
                    btn_Exit_Click(sender, e);
                }
                else
                {
                    //ボタン制御
                    BtnEnableChange(true);
                }
            }
            else
            {
                //ボタン制御
                BtnEnableChange(true);
            }
        }
        #endregion


        #region ファームウェア更新進捗状況メッセージ表示スレッド処理

        /// <summary>
        /// Event-signature wrapper: the message travels in sender. A non-string sender throws
        /// InvalidCastException, while a null sender is ignored.
        /// </summary>
        public void VerUpProgressMessageChangeHandler(object sender, System.EventArgs e)
        {
            VerUpProgressMessageChange((string)sender);
        }

        /// <summary>
        /// ファームウェア更新進捗状況メッセージ表示更新処理
        /// </summary>
        /// <param name="text">更新進捗状況文言</param>
        public void VerUpProgressMessageChange(string text)
        {
            // 引数が空ならそのまま終了
            if (text == null)
            {
                // ResourceManager.GetString returns null for a missing key, so a missing message
                // is silently dropped here.
                return;
            }

            // 呼び出し元がコントロールを作ったスレッド以外からの呼び出しは、
            // 中でInvokeでスレッドを切り替える
            if (textBox_state.InvokeRequired == true)
            {
                // Invoke is synchronous, so the worker waits until each line is appended and lines
                // appear in the order they were sent.
                textBox_state.Invoke(new Action<string>(VerUpProgressMessageChange), text);
                return;
            }
            else
            {
                // Each message gets its own line, for example "text" becomes "text\r\n".
                this.textBox_state.AppendText(text + "\r\n");

            }
        }

        #endregion

        #region ボタン使用不可処理発行処理

        public void VerUpBtnEnableChangeHandler(object sender, System.EventArgs e)
        {
            // Unboxing a null sender throws NullReferenceException; a non-bool sender throws
            // InvalidCastException.
            BtnEnableChange((bool)sender);
        }

        /// <summary>
        /// ボタン使用可否切替処理
        /// </summary>
        public void BtnEnableChange(bool btn_sts)
        {
            // 呼び出し元がコントロールを作ったスレッド以外からの呼び出しは、
            // 中でInvokeでスレッドを切り替える
            if (btn_Exit.InvokeRequired == true)
            {
                // Checks btn_Exit but invokes on the form; both were created on the same UI
                // thread.
                this.Invoke(new Action<bool>(BtnEnableChange), btn_sts);
                return;
            }
            else
            {
                // Only the Exit button is toggled; no other control is changed here.
                btn_Exit.Enabled = btn_sts;
            }
        }

        #endregion

        public void SWInfoChangeHandler()
        {
            // Parameterless entry point that simply delegates to SWInfoChange.
            SWInfoChange();
        }

        public void SWInfoChange()
        {
            if (lbl_GangFw.InvokeRequired == true)
            {
                // Synchronous Invoke: the worker continues only after the labels are refreshed on
                // the UI thread.
                this.Invoke(new SWInfoChanged(SWInfoChange));
                return;
            }

            // Holds one connected flag per slot and must have at least STICKWRITER_MAX_NUM
            // entries.
            bool [] SwConnectList = StickwriterInfo.Instance.GetSWConnect();

            //Gangファームウェアバージョン情報
            lbl_GangFw.Text = StickwriterInfo.Instance.GangFwVersion + 
                              " (Build" + StickwriterInfo.Instance.GangFwBuildVersion.ToString("00000") + ")";

            //SWファームウェアバージョン情報
            for(int i = 0 ; i < StickwriterInfo.STICKWRITER_MAX_NUM ; i ++)
            {
                if (SwConnectList[i] == true)
                {
                    // The "00000" format pads build numbers to five digits: build 42 prints as
                    // "(Build00042)", and longer numbers print in full.
                    _swVerList[i].Text =    StickwriterInfo.Instance.SwFwVer[i] + 
                                            " (Build" + StickwriterInfo.Instance.SwFwBuildVer[i].ToString("00000") + ")";
                }
                else
                {
                    // Blanking unconnected slots keeps text from an earlier refresh from lingering
                    // on screen.
                    _swVerList[i].Text = "";
                }
            }

        }

    }
}
