using System;
using System.Collections.Generic;
using System.Text;

namespace Soldevan.SW_VerUp_APL.StickWriterAccess
{
	/// <summary>
	/// Summary description for StickwriterAccess.<br />
	/// StickwriterAccessの概要説明です。
	/// </summary>
	public class StickwriterAccess
	{
		#region Member

        /// <summary>
        /// Receive data list.<br />
        /// 受信データリスト
        /// </summary>
		private System.Collections.Generic.List<byte[]> receiveDataList;

        #endregion

        #region Property

        /// <summary>
        /// This class instance. (STATIC)<br />
        /// このクラスのインスタンス(STATIC)
        /// </summary>
        private static StickwriterAccess instance = null;

        /// <summary>
        /// This class instance. (PUBLIC)<br />
        /// このクラスのインスタンス(PUBLIC)
        /// </summary>
        public static StickwriterAccess Instance {
			// The singleton is created lazily without a lock, so it must be first reached from a
			// single thread. If Initialize throws, instance is already set and later calls return
			// an object with no receive list.
			get {
				if (instance == null) {
					instance = new StickwriterAccess ();
					instance.Initialize ();
				}

				return instance;
			}
		}

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.<br />
        /// コンストラクタ
        /// </summary>
        private StickwriterAccess ()
		{
		}
        #endregion

        #region Private Function

        /// <summary>
        /// Initialize Stickwriter Access.<br />
        /// StickwriterAccessの初期化を行います。
        /// </summary>
        private void Initialize ()
		{
			// The device is opened when the instance is first created. If the open fails, the
			// first Instance access throws.
			if (Soldevan.SW_VerUp_APL.StickWriterAccess.Ftdi.Open() != Ftdi.FTStatus.FT_OK)
			{
				throw new InvalidOperationException("StickwriterAccess");
			}

			receiveDataList = new List<byte[]> ();
		}

        #endregion

        #region Public Function

        /// <summary>
        /// Open stick writer.<br />
        /// Stickwriterを Open します。
        /// </summary>
        /// <returns>True for normal termination, false for error termination.<br />
        /// 正常終了はtrue、エラー終了はfalseです。</returns>
        public bool ftdiOpen ()
		{
			if (Soldevan.SW_VerUp_APL.StickWriterAccess.Ftdi.Open () != Ftdi.FTStatus.FT_OK) {
				return false;
			}

			receiveDataList = new List<byte[]> ();
			return true;
		}

        /// <summary>
        /// Close stick writer.<br />
        /// Stickwriterを Closeします。
        /// </summary>
        /// <returns>True for normal termination, false for error termination.<br />
        /// 正常終了はtrue、エラー終了はfalseです。</returns>
        public bool ftdiClose ()
		{
			if (Soldevan.SW_VerUp_APL.StickWriterAccess.Ftdi.Close () != Ftdi.FTStatus.FT_OK) {
				return false;
			}

			receiveDataList = new List<byte[]> ();
			return true;
		}

        /// <summary>
        /// Get response data. 処理が終わった際に処理が呼び出す関数<br />
        /// 処理が終わった際に呼び出される<br />このメソッドで受信データのリストを参照できます。
        /// </summary>
        /// <param name="result">Response will come at the end.<br />
        /// 処理が終わった際に返る応答</param>
        /// <param name="receiveData">Received data list.<br />
        /// 応答データ</param>
        public void CommandCallBack (StickwriterResult result, List<byte[]> receiveData)
		{
			if (receiveData == null) {
                receiveDataList.Clear ();
				return;
			}

			// The list passed in by the command is adopted by reference rather than copied.
			receiveDataList = receiveData;
		}

        /// <summary>
        /// Start up the Stick writer.<br />
        /// StickwirterがStartした際に呼び出されます。
        /// </summary>
        /// <param name="sender">Event source.<br />
        /// スレッド開始要求</param>
        /// <param name="e">Event argument.<br />
        /// スレッド開始要求</param>
        public void GetStartUpData (Object sender, System.ComponentModel.DoWorkEventArgs e)
		{
            // Only a timeout is handled here and ends the application. Other exceptions pass
            // through to the BackgroundWorker.
            try {
                e.Result = StartCommand();
            } catch (TimeoutException) {
                // ここに来たら周辺機器の接続状態が不正と判定とする
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StickwriterAccess));
                string title = resources.GetString("WarningTitle");
                string message = resources.GetString("TimeoutRetry");
                System.Windows.Forms.MessageBox.Show(message, 
                    title, System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
                System.Windows.Forms.Application.Exit();
            }
        }

        /// <summary>
        /// Sent initial workflow command.<br />
        /// 初期化命令送信
        /// </summary>
        /// <returns>Stickwriter's state.<br />
        /// Stickwriterの状態</returns>
        private StickwriterResult StartCommand ()
		{
			// The list is cleared first so that an empty list afterwards means no reply was
			// delivered. Element 1 is then taken as the information record.
			receiveDataList.Clear();
			DataReceive cmd = new DataReceive("Stickwriter Initialization", 
				StickwriterCommandCode.StartUp,
				CommandCallBack);
			cmd.WorkMethod ();

			if (cmd.ThreadResult != StickwriterResult.NormalEnd) {
				return  cmd.ThreadResult;
			}

			if (receiveDataList.Count != 0) {
				// 受信したデータから特定出力
				StickwriterInfo.Instance.SetFirmVersion (receiveDataList[1][0], receiveDataList[1][1]);
                // The record layout is as follows. Bytes 0–1 hold the firmware version and bytes
                // 2–20 the 19-character ASCII serial number. Byte 21 is the parameter file number
                // and byte 22 the license. Bytes 23–24 and 25–26 hold the OK and NG counters, read
                // with host byte order (little-endian on Windows), and byte 27 is the default set
                // file number. The record must therefore be at least 28 bytes long.
                StickwriterInfo.Instance.SerialNo = Encoding.ASCII.GetString(receiveDataList[1], 2, 19);
                StickwriterInfo.Instance.RegisteredParameterFileNo = receiveDataList[1][21];
				StickwriterInfo.Instance.License = receiveDataList[1][22];
				StickwriterInfo.Instance.OKCount = BitConverter.ToUInt16 (receiveDataList[1], 23);
				StickwriterInfo.Instance.NGCount = BitConverter.ToUInt16 (receiveDataList[1], 25);
				StickwriterInfo.Instance.DefaultSetFileNo = receiveDataList[1][27];
				// This sends a second command, which clears the receive list after the startup
				// record has been read.
				StickwriterInfo.Instance.BuildVer = GetStickwriterBuildNo ();
			} else {
                // If no data arrives, a placeholder serial of 19 zeros is stored and the method
                // still reports NormalEnd.
                StickwriterInfo.Instance.SerialNo = "0000000000000000000";
            }
			return StickwriterResult.NormalEnd;
		}

        /// <summary>
        /// Update the firmware of the Stick writer.<br />
        /// StickWriterのファームウェアを更新する
        /// </summary>
        /// <param name="firmwareData">Firmware data list.<br />
        /// ファームウェアファイルリスト</param>
        /// <returns>Update state.<br />
        /// 更新状態</returns>
        public StickwriterResult FirmWareVersionUp (List<byte[]> firmwareData)
		{
			DataSend cmd = new DataSend ("Firmware Update Command", 
				StickwriterCommandCode.FirmwareVersionUp, 
				CommandCallBack, firmwareData);
			cmd.WorkMethod ();
			// A fixed wait follows the update before the result is returned.
			System.Threading.Thread.Sleep (3500);

			return cmd.ThreadResult;
		}

        /// <summary>
        /// Notifies that the workflow has ended.<br />
        /// 作業が終了したことの通知
        /// </summary>
        /// <returns>Workflow result.<br />
        /// 作業結果</returns>
        public StickwriterResult SendConvertCommand ()
		{
			StickwriterResult result = 0;
			receiveDataList.Clear ();
			CommandResponse cmd = new CommandResponse ("Convert Management Info",
				StickwriterCommandCode.Convert,
				CommandCallBack);
			cmd.WorkMethod ();
			result = cmd.ThreadResult;

			if(result == StickwriterResult.NormalEnd) {
				// The first byte of the first response is a status code. Only 0x01 and 0x18 are
				// recognised; anything else becomes OtherError.
				byte status = receiveDataList[0][0];
				switch (status)
				{
					case (byte)StickwriterResult.NormalEnd: 
						result = StickwriterResult.NormalEnd;
						break;
					case (byte)StickwriterResult.ControlTableBroken: 
						result = StickwriterResult.ControlTableBroken;
						break;
					default:
						result = StickwriterResult.OtherError;
						break;
				}
			}

			return result;
		}

        /// <summary>
        /// Get Stickwriter's build number.<br />
        /// Stickwriterのビルド番号を取得
        /// </summary>
        /// <returns>Build number.<br />
        /// ビルド番号</returns>
        public UInt16 GetStickwriterBuildNo ()
		{
			UInt16 buildNoShift;

			receiveDataList.Clear ();
			CommandResponse cmd = new CommandResponse ("Initialization Completion",
				StickwriterCommandCode.GetFirmWareBuildNo,
				CommandCallBack);
			cmd.WorkMethod ();

			if(cmd.ThreadResult == StickwriterResult.NormalEnd)
			{
				try
				{
					byte[] buildNo = new byte[2];
					// The two response bytes are swapped before conversion, so the value is read
					// big-endian. For example, 0x01 followed by 0x02 gives 0x0102. A missing or
					// short response is caught and yields 0.
					buildNo[0] = receiveDataList[0][1];
					buildNo[1] = receiveDataList[0][0];
					buildNoShift = BitConverter.ToUInt16 (buildNo, 0);
				}
				catch
				{
					buildNoShift = 0;
				}
			}
			else
			{
				return 0;
			}
			return buildNoShift;
		}

        #endregion
	}
}
