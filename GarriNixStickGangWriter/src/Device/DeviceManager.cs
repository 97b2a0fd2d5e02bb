using System;
using System.Threading;
using GarriNix.StickGangWriter.StickWriterAccess;

namespace GarriNix.StickGangWriter.Device
{
    /// <summary>
    /// 本体との通信を直列化するクラスです。
    /// 画面からのコマンドとスタートボタン監視スレッドが同じ本体と通信するため、
    /// 1回の送受信の間は他のスレッドの通信を待たせます。
    /// </summary>
    public class DeviceManager
    {
        #region フィールド
        private static readonly DeviceManager instance = new DeviceManager();

        // 通信中のロックオブジェクト
        private readonly Object deviceLock = new Object();
        #endregion

        #region プロパティ
        /// <summary>
        /// 唯一のインスタンスを取得します。
        /// </summary>
        public static DeviceManager Instance
        {
            get { return instance; }
        }
        #endregion

        private DeviceManager()
        {
        }

        #region メソッド
        /// <summary>
        /// 本体との通信を開始します。他のスレッドが通信中なら終わるまで待ちます。
        /// The lock is re-entrant, so an exchange that runs another exchange on the same thread
        /// does not block itself. Every Enter must be paired with Exit.
        /// </summary>
        public void Enter()
        {
            Monitor.Enter(this.deviceLock);
        }

        /// <summary>
        /// 本体との通信を終了します。
        /// </summary>
        public void Exit()
        {
            Monitor.Exit(this.deviceLock);
        }

        /// <summary>
        /// スタートボタンマスクを設定します（0x01でマスク、0x00で解除）。
        /// </summary>
        /// <param name="maskSetOrRelease">マスク設定値</param>
        /// <param name="data">応答データ（状態バイトの後ろ）</param>
        /// <returns>本体が正常終了を返したときFT_OK</returns>
        public Ftdi.FTStatus StartButtonMask(byte maskSetOrRelease, ref byte[] data)
        {
            return this.exchange(StickwriterCommandCode.SetStartBtnMask, ref data, maskSetOrRelease);
        }

        /// <summary>
        /// スタートボタンの押下状態を取得します。data[0]が1なら押下されています。
        /// </summary>
        /// <param name="data">応答データ（状態バイトの後ろ）</param>
        /// <returns>本体が正常終了を返したときFT_OK</returns>
        public Ftdi.FTStatus GetStartButton(ref byte[] data)
        {
            return this.exchange(StickwriterCommandCode.GetStartBtnInfo, ref data);
        }

        /// <summary>
        /// Sends one command and reads its reply. Byte 0 of the reply is the unit's status; only
        /// NormalEnd gives FT_OK, and data then receives the bytes after the status.
        /// </summary>
        private Ftdi.FTStatus exchange(StickwriterCommandCode command, ref byte[] data, params byte[] option)
        {
            ButtonCommand saCmd = new ButtonCommand(command, option);
            this.Enter();
            try
            {
                saCmd.WorkMethod();
            }
            finally
            {
                this.Exit();
            }

            byte[] reply = saCmd.Reply;
            if (saCmd.ThreadResult != StickwriterResult.NormalEnd || reply == null || reply.Length == 0
                || reply[0] != (byte)StickwriterResult.NormalEnd)
            {
                return Ftdi.FTStatus.FT_IO_ERROR;
            }

            data = new byte[reply.Length - 1];
            Array.Copy(reply, 1, data, 0, data.Length);
            return Ftdi.FTStatus.FT_OK;
        }
        #endregion

        /// <summary>
        /// One command and its one reply, like CommandResponse but without its progress display:
        /// the start-button poller runs it on its own thread, and a progress update waiting for
        /// the UI thread while the UI thread waits in Enter would never end.
        /// </summary>
        private class ButtonCommand : WorkThread
        {
            private StickwriterCommandCode command;
            private byte[] option;

            public ButtonCommand(StickwriterCommandCode command, byte[] option)
            {
                this.command = command;
                this.option = option;
                this.commandCode = (byte)command;
            }

            /// <summary>
            /// 本体から受信した応答データ（受信できなければnull）
            /// </summary>
            public byte[] Reply { get; private set; }

            public override void WorkMethod()
            {
                this.threadResult = StickwriterResult.OtherError;
                if (!Send(this.command, this.option))
                {
                    this.procResult = ProcessResult.USBWriteErr;
                    return;
                }

                try
                {
                    byte receiveCommandCode;
                    this.Reply = Receive(out receiveCommandCode);
                }
                catch (TimeoutException)
                {
                    this.procResult = ProcessResult.USBTimeoutErr;
                    return;
                }

                if (this.Reply == null)
                {
                    this.procResult = ProcessResult.USBReadErr;
                    return;
                }
                this.threadResult = StickwriterResult.NormalEnd;
                this.procResult = ProcessResult.NormalEnd;
            }
        }
    }
}
