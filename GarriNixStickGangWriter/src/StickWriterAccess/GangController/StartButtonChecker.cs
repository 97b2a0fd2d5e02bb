/*
 * Polls the gang writer's start button on a background thread and raises an event when it sees a
 * press, masking the button on the device so that one press is reported once. Start subscribes the
 * main form's handler and launches the thread; Stop unsubscribes it, signals the loop through
 * stopRequest and waits for the thread to end. StartButtonStatus is the state the loop and the
 * form share: setting it sends a mask-set or mask-release packet, and the flag changes only when
 * the device answers FT_OK. Each pass waits 50 ms, then 800 ms more, and re-reads the flag before
 * it queries the button, so a change made during the wait cancels that query.
 */
using System;
using System.Threading;
using System.Windows.Forms;

using GarriNix.StickGangWriter.Device;
using GarriNix.StickGangWriter.Messaging;

namespace GarriNix.StickGangWriter.StickWriterAccess.GangController
{
    /// <summary>
    /// ガン書き本体側からのスタートボタン押下通信を受信し、ガン書きフォームへ通知するクラスです。
    /// 本体には1秒に1回スタートボタンの押下状態を調査するパケットを送り、押下状態のパケットを受信したら
    /// ガン書きフォームへ通知し、ガン書きフォームからの実行指示によりスタートボタンをマスクする通信を行います。
    /// 
    /// </summary>
    public static class StartButtonChecker
    {
        #region フィールド
        /// <summary>
        /// Sent when StartButtonStatus is set to false, meaning a press is not allowed; the 0x00
        /// below releases the mask when the flag is set to true.
        /// </summary>
        private static readonly byte START_BUTTON_MASK_SET = 0x01;
        private static readonly byte START_BUTTON_MASK_RELEASE = 0x00;

        // スタートボタンマスクフラグ（trueでボタンマスク中）ロックオブジェクト
        private static readonly Object START_FLAG_LOCK_OBJECT = new Object();
        /// <summary>
        /// The setter holds this lock during the device call, so StartButtonStatus readers wait
        /// until the mask packet has completed.
        /// </summary>
        private static readonly Object START_BUTTON_STATUS_FLAG_LOCK_OBJECT = new Object();

        // 監視スレッドが稼働中か判別するフラグ。ガン書きフォームから監視スレッドを停止させる際にも使用する。
        private static bool isStart = false;

        // 監視スレッドを停止させるフラグ（trueで強制停止）
        private static bool stopRequest = false;
        // スタートボタンを押下ができるかを判定する為のフラグ
        private static bool startButtonStatus = true;

        // スタートボタン押下イベント
        private static EpvStartBtnChanged staetBtnChangedEvent;

        // 監視スレッド
        private static Thread gangCheckThread;

        #endregion

        #region プロパティ
        /// <summary>
        /// 監視スレッドが稼働中がどうか取得、設定します。
        /// </summary>
        public static bool IsStart
        {
            get
            {
                bool ret = false;

                lock (START_FLAG_LOCK_OBJECT)
                {
                    ret = isStart;
                }

                return ret;
            }
            private set
            {
                lock (START_FLAG_LOCK_OBJECT)
                {
                    isStart = value;
                }
            }
        }
        /// <summary>
        /// スタートボタンを押下ができるかを判定する為のフラグを取得、設定します。
        /// </summary>
        public static bool StartButtonStatus
        {
            get
            {
                bool ret = false;

                lock (START_BUTTON_STATUS_FLAG_LOCK_OBJECT)
                {
                    ret = startButtonStatus;
                }

                return ret;
            }
            set
            {
                try
                {
                    lock (START_BUTTON_STATUS_FLAG_LOCK_OBJECT)
                    {
                        Byte[] data = new Byte[0];
                        byte maskSetOrRelease = START_BUTTON_MASK_RELEASE;
                        if (!value)
                        {
                            maskSetOrRelease = START_BUTTON_MASK_SET;
                        }
                        // The flag changes only when the device accepts the mask command; on a
                        // non-OK status or any exception, which is swallowed below, the old value
                        // stays. Example: setting false sends 0x01, and on FT_OK startButtonStatus
                        // becomes false.
                        if (DeviceManager.Instance.StartButtonMask(maskSetOrRelease, ref data) == Ftdi.FTStatus.FT_OK)
                        {
                            startButtonStatus = value;
                        }
                    }
                }
                catch { }
            }
        }

        #endregion

        /// <summary>
        /// スタートボタン押下イベント。
        /// スタートボタンの押下状態を取得する為の定間隔毎の通信から、押下状態を受信し、 
        /// なおかつ前回の押下状態も持っており1秒後も押下状態だったらこのイベントが発生し、
        /// ガン書きフォームでスタートボタン押下イベント処理を実行し、
        /// ガン書きフォームからの実行指示によりスタートボタンをマスクする通信を行います。
        /// </summary>
        public static event EpvStartBtnChanged GangCheckerEpvStartButtonChanged
        {
            add
            {
                //スタートボタン押下時、ガン書きフォームにイベント発行許可
                EpvStartBtnChanged oldHandler;
                // Lock-free add: the new handler is combined with a snapshot, and CompareExchange
                // stores the result only if the field still holds that snapshot; otherwise the
                // loop retries with the newer value, so concurrent subscriptions are not lost.
                EpvStartBtnChanged assumedHandler = staetBtnChangedEvent;
                EpvStartBtnChanged handler;
                do
                {
                    oldHandler = assumedHandler;
                    handler = (EpvStartBtnChanged)Delegate.Combine(oldHandler, value);
                    assumedHandler = System.Threading.Interlocked.CompareExchange<EpvStartBtnChanged>(
                            ref staetBtnChangedEvent, handler, oldHandler);
                } while (assumedHandler != oldHandler);
            }
            remove
            {
                //スタートボタン押下時、ガン書きフォームにイベント発行禁止
                EpvStartBtnChanged oldHandler;
                // Uses the same retry loop as add, with Delegate.Remove; removing a handler that
                // is not subscribed leaves the list unchanged.
                EpvStartBtnChanged assumedHandler = staetBtnChangedEvent;
                EpvStartBtnChanged handler;
                do
                {
                    oldHandler = assumedHandler;
                    handler = (EpvStartBtnChanged)Delegate.Remove(oldHandler, value);
                    assumedHandler = System.Threading.Interlocked.CompareExchange<EpvStartBtnChanged>(
                            ref staetBtnChangedEvent, handler, oldHandler);
                } while (assumedHandler != oldHandler);
            }
        }

        /// <summary>
        /// スタートボタン押下監視スレッド開始メソッド。
        /// 監視スレッドは押下完了時及びボタンマスクを行った際及びフォームから強制的に監視を止めた時に監視スレッドが停止する
        /// 仕様になっております。
        /// </summary>
        public static void Start()
        {
            // 監視スレッドが稼働中でなかったら
            if (!IsStart)
            {
                //監視スレッドの稼働中フラグをON
                IsStart = true;

                //フォーム側にイベントからのメッセージを送れるように設定
                GangCheckerEpvStartButtonChanged += new EpvStartBtnChanged(MainForm.Instance.EpvStartBtnChangedHandler);

                // A background thread, so it does not keep the process alive when the application
                // exits.
                gangCheckThread = new Thread(startButtonChecker);
                gangCheckThread.Name = "GAGN StartButton Checker";
                gangCheckThread.IsBackground = true;
                gangCheckThread.Start();
            }
        }

        /// <summary>
        /// スタートボタン押下監視スレッド停止メソッド。
        /// </summary>
        public static void Stop()
        {
            // Does nothing unless Start ran; IsStart is cleared only after the thread has ended,
            // so a Start call made during the wait is ignored.
            if (IsStart)
            {
                // フォーム側がイベントからのメッセージを受け取れないように設定
                GangCheckerEpvStartButtonChanged -= new EpvStartBtnChanged(MainForm.Instance.EpvStartBtnChangedHandler);

                // The loop reads this flag only at its top, so Stop can wait about 850 ms plus one
                // device query before the thread exits.
                stopRequest = true;

                while (gangCheckThread != null && gangCheckThread.IsAlive)
                {
                    // Yields and pumps pending window messages while waiting, so the calling
                    // form's thread keeps processing its messages.
                    Thread.Sleep(0);           // 非アクティブにする 0を指定
                    Application.DoEvents();    // 保留 Windowsメッセージ解除
                }
                // Cleared so that a thread created by the next Start does not exit at once.
                stopRequest = false;

                // 監視スレッドの稼働中フラグをOFF
                IsStart = false;
            }
        }

        /// <summary>
        /// スタートボタン押下監視スレッドメソッド
        /// </summary>
        private static void startButtonChecker()
        {
            // Reused across queries; GetStartButton fills it by reference, and byte 0 equal to 1
            // counts as a press.
            byte[] starBtnSataus = null;

            // The loop keeps running after a press; while the flag is false it only sleeps in 50
            // ms steps until the flag becomes true again or Stop is requested.
            while (!stopRequest) // スレッドを処理中
            {
                Thread.Sleep(50);   // 50msec休止

                if (StartButtonStatus)      // スタートボタンを押下できるとき
                {
                    System.Threading.Thread.Sleep(800);     // 連続検出不可 800ms待機する
                    // Checked again after the 800 ms wait, so if the form masks the button during
                    // the wait, no query is sent.
                    if (StartButtonStatus)      // スタートボタンを押下できるとき
                    { 
                        if (DeviceManager.Instance.GetStartButton(ref starBtnSataus) == Ftdi.FTStatus.FT_OK) // 読み込めればOK
                        {
                            // Checked once more because the flag can change while the query runs.
                            // If the mask packet fails, the flag stays true and a later pass can
                            // report the same press again; the event handler runs on this
                            // background thread.
                            if (StartButtonStatus && starBtnSataus[0] == 1) // スタートボタンの押下可の時にスタートボタンが押された
                            {
                                StartButtonStatus = false;     // スタートボタンのマスクを有効にする
                                if (staetBtnChangedEvent != null)
                                {
                                    staetBtnChangedEvent.Invoke(); // イベント発生
                                }
                            }
                        }
                        else
                        {
                            // A failed button query shows the USB error message from this thread
                            // and then ends the application.
                            MessageBox.Show(StickWriterMessageResources.StickWriterUsbError,
                                            StickWriterMessageResources.MessageBoxTitleError,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Error);

                            Application.Exit();
                        }
                    }
                }
            }
        }
    }
}
