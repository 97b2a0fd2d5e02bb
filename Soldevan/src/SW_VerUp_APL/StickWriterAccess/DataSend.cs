/*
 * Uploads a list of data chunks to the device. It sends a command and waits for one reply, then
 * sends each chunk as a data frame and requires a normal-end reply to each. Finally it sends
 * DataEnd and waits for that reply too. Only FirmwareVersionUp is accepted, and it maps to
 * FirmwareData frames. Each outcome is reported once through the callback and mirrored in
 * threadResult.
 */
using System.Collections.Generic;

namespace Soldevan.SW_VerUp_APL.StickWriterAccess
{
    /// <summary>
    /// StickWriterからデータを送受信するクラス
    /// </summary>
    public class DataSend : WorkThread
    {
        /// <summary>コマンドコード</summary>
        private StickwriterCommandCode command;
        /// <summary>付加情報</summary>
        private byte[] option;
        /// <summary>
        /// 送信用データコード
        /// </summary>
        private StickwriterCommandCode dataCode;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="name">通信内容の名前</param>
        /// <param name="sc">コマンド</param>
        /// <param name="c">通信終了時に呼ばれるメソッド</param>
        /// <param name="data">送信データ</param>
        /// <param name="opt">付加情報</param>
        public DataSend(string name, StickwriterCommandCode sc, CallBack c, List<byte[]> data, params byte[] opt)
        {
            this.commandName = name;
            this.command = sc;
            // Sent in list order, one frame per element.
            this.sendData = data;
            this.callBackMethod = c;
            // A null option, as passed by the four-argument constructor, makes the command go out
            // without a payload.
            this.option = opt;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="name">通信内容の名前</param>
        /// <param name="sc">コマンド</param>
        /// <param name="c">通信終了時に呼ばれるメソッド</param>
        /// <param name="data">送信データ</param>
        public DataSend(string name, StickwriterCommandCode sc, CallBack c, List<byte[]> data)
            : this(name, sc, c, data, null)
        { }

        /// <summary>
        /// 通信を行うメソッド
        /// </summary>
        public override void WorkMethod()
        {
            this.threadResult = StickwriterResult.NormalEnd;
            try
            {
                // Picks the frame code for the command. Any other command reports
                // CommandUnknownError before anything is sent.
                switch (this.command)
                {
                    case StickwriterCommandCode.FirmwareVersionUp:
                        this.dataCode = StickwriterCommandCode.FirmwareData;
                        break;
                    default:
                        this.threadResult = StickwriterResult.CommandUnknownError;
                        this.callBackMethod(StickwriterResult.CommandUnknownError, null);
                        break;
                }
                if (this.threadResult != StickwriterResult.NormalEnd)
                {
                    // The callback has already run in the default case, so there is nothing more
                    // to report.
                    return;
                }

                if (this.option != null)
                {
                    if (!WorkThread.Send(this.command, this.option))
                    {
                        this.threadResult = StickwriterResult.OtherError;
                    }
                }
                else
                {
                    if (!WorkThread.Send(this.command))
                    {
                        this.threadResult = StickwriterResult.OtherError;
                    }
                }

                if (this.threadResult == StickwriterResult.NormalEnd)
                {
                    byte receiveCode = 0x00;
                    // The reply to the command itself is only checked for arrival.
                    byte[] rvData = Receive(out receiveCode);
                    if (rvData == null)
                    {
                        this.threadResult = StickwriterResult.OtherError;
                        this.callBackMethod(StickwriterResult.OtherError, this.receiveData);
                        return;
                    }
                    foreach (var hexPart in this.sendData)
                    {
                        if (!WorkThread.Send(this.dataCode, hexPart))
                        {
                            this.threadResult = StickwriterResult.OtherError;
                            this.callBackMethod(StickwriterResult.OtherError, this.receiveData);
                            return;
                        }

                        rvData = Receive(out receiveCode);
                        if (rvData == null)
                        {
                            this.threadResult = StickwriterResult.OtherError;
                            this.callBackMethod(this.threadResult, this.receiveData);
                            return;
                        }
                        // A reply whose first byte is not 0x01 stops the upload at this chunk with
                        // FirmwareVersionUpError; the remaining chunks are not sent.
                        if (rvData[0] != (byte)StickwriterResult.NormalEnd)
                        {
                            this.threadResult = StickwriterResult.FirmwareVersionUpError;
                            this.callBackMethod(this.threadResult, this.receiveData);
                            return;
                        }
                    }

                    //送信完了通知
                    if (!WorkThread.Send(StickwriterCommandCode.DataEnd))//DataEndコマンド
                    {
                        this.threadResult = StickwriterResult.OtherError;
                        this.callBackMethod(StickwriterResult.OtherError, this.receiveData);
                        return;
                    }
                    // The reply to DataEnd is only checked for arrival.
                    rvData = Receive(out receiveCode);
                    if (rvData == null)
                    {
                        this.threadResult = StickwriterResult.OtherError;
                        this.callBackMethod(StickwriterResult.OtherError, this.receiveData);
                        return;
                    }
                    // Success path; threadResult is still NormalEnd here.
                    this.callBackMethod(this.threadResult, this.receiveData);
                }
                else
                {
                    // The initial command could not be sent, so the callback receives null.
                    this.callBackMethod(this.threadResult, null);
                }
            }
            finally
            {
            }
        }
    }
}
