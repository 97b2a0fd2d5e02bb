/*
 * Runs one receive exchange with the device. It sends a command, reads the first reply, then
 * repeatedly sends DataRequest and collects each reply into receiveData until a reply carries the
 * DataEnd code. Every exit path reports through the callback given to the constructor, and
 * threadResult holds the same result.
 */
using System.Collections.Generic;

namespace Soldevan.SW_VerUp_APL.StickWriterAccess
{
    /// <summary>
    /// StickWriterからデータを受信するクラス
    /// </summary>
    public class DataReceive : WorkThread
    {
        /// <summary>コマンドコード</summary>
        private StickwriterCommandCode command;
        /// <summary>付加情報</summary>
        private byte[] option;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="name">通信内容の名前</param>
        /// <param name="sc">コマンド</param>
        /// <param name="c">通信終了時に呼ばれるメソッド</param>
        public DataReceive(string name, StickwriterCommandCode sc, CallBack c)
            : this(name, sc, c, null)
        { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="name">通信内容の名前</param>
        /// <param name="sc">コマンド</param>
        /// <param name="c">通信終了時に呼ばれるメソッド</param>
        /// <param name="opt">付加情報</param>
        public DataReceive(string name, StickwriterCommandCode sc, CallBack c, params byte[] opt)
        {
            // Starts empty, so data collected before a failure still reaches the callback on most
            // failure paths.
            this.receiveData = new List<byte[]>();
            this.commandName = name;
            this.command = sc;
            this.option = opt;
            this.callBackMethod = c;
        }

        /// <summary>
        /// 通信を行うメソッド
        /// </summary>
        public override void WorkMethod()
        {
            this.threadResult = StickwriterResult.NormalEnd;
            byte receiveCode;
            byte[] rvData;
            int errorCount = 0;

            // A null option sends the bare command; the three-argument constructor passes null
            // explicitly.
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
                // The first reply is only checked for arrival; its content is not stored.
                rvData = Receive(out receiveCode);
                if (rvData == null)
                {
                    this.threadResult = StickwriterResult.OtherError;
                    this.callBackMethod(StickwriterResult.OtherError, this.receiveData);
                    return;
                }

                errorCount = 0;
                while (true)
                {
                    //データ要求
                    if (!WorkThread.Send(StickwriterCommandCode.DataRequest))
                    {
                        this.threadResult = StickwriterResult.OtherError;
                        this.callBackMethod(StickwriterResult.OtherError, this.receiveData);
                        return;
                    }

                    rvData = Receive(out receiveCode);
                    if (rvData == null)
                    {
                        this.threadResult = StickwriterResult.OtherError;
                        this.callBackMethod(StickwriterResult.OtherError, this.receiveData);
                        return;
                    }

                    //異常応答の回数を数える
                    if (receiveCode != (byte)StickwriterCommandCode.DataEnd && rvData[0] == 0xFF)
                    {
                        // errorCount is never reset, so abnormal replies are counted over the
                        // whole transfer. The check runs before the increment, so the twelfth
                        // abnormal reply ends the transfer with OtherError.
                        if (errorCount > 10)
                        {
                            this.threadResult = StickwriterResult.OtherError;
                            this.callBackMethod(StickwriterResult.OtherError, this.receiveData);
                            return;
                        }
                        errorCount++;
                        // Sends another DataRequest without storing the abnormal reply.
                        continue;
                    }

                    //受信完了
                    if (receiveCode == (byte)StickwriterCommandCode.DataEnd)
                    {
                        this.threadResult = StickwriterResult.NormalEnd;
                        this.callBackMethod(this.threadResult, this.receiveData);
                        return;
                    }

                    // Any reply that is neither abnormal nor DataEnd is appended in arrival order.
                    this.receiveData.Add(rvData);
                }
            }

            // Reached only when sending the initial command failed. Unlike the other failure
            // paths, the callback receives null here, not the list.
            this.threadResult = StickwriterResult.OtherError;
            this.callBackMethod(this.threadResult, null);
        }
    }
}
