/*
 * Runs one command exchange on a worker thread. WorkMethod sends the command, adding the option
 * bytes when present, reads one response, and reports the result and the response list to the
 * callback given at construction. A send failure skips the receive, and the callback runs in every
 * case.
 */
using System.Collections.Generic;

namespace Soldevan.SW_VerUp_APL.StickWriterAccess
{
    /*各スレッドにて使用されるコマンドレスポンス用スレッド*/
    /// <summary>
    /// コマンドレスポンス通信をスレッドにて行うクラス。生成時にWork内容を指定する
    /// </summary>
    public class CommandResponse : WorkThread
    {
        StickwriterCommandCode command;
        byte[] option;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="name">スレッドの名前（デバッグ用）</param>
        /// <param name="sc">コマンドの指定</param>
        /// <param name="c">コールバックメソッドの指定</param>
        public CommandResponse(string name, StickwriterCommandCode sc, CallBack c)
            : this(name, sc, c, null)
        {

        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="name">スレッドの名前（デバッグ用）</param>
        /// <param name="sc">コマンドの指定</param>
        /// <param name="c">コールバックメソッドの指定</param>
        /// <param name="opt">送信するUSBフレーム時にオプションがある場合、バイト配列で指定。ない場合はnull指定</param>
        public CommandResponse(string name, StickwriterCommandCode sc, CallBack c, params byte[] opt)
        {
            receiveData = new List<byte[]>();
            this.commandName = name;
            this.command = sc;
            // The three-argument constructor passes null here, which selects the send without
            // options. Calling this constructor with no extra bytes gives an empty array instead,
            // and that takes the option path.
            this.option = opt;
            this.callBackMethod = c;
        }

        /// <summary>
        /// コマンドを送信し、応答を受信して結果を通知する
        /// </summary>
        public override void WorkMethod()
        {
            threadResult = StickwriterResult.NormalEnd;

            // コマンドを発行して、応答受信処理をする
            if (option != null)
            {
                if (!Send(command, option))
                {
                    threadResult = StickwriterResult.OtherError;
                }
            }
            else if (!Send(command))
            {
                threadResult = StickwriterResult.OtherError;
            }

            // 送信エラーの場合は、スレッド終了
            if (threadResult == StickwriterResult.NormalEnd)
            {
                // 応答受信
                byte rstatus;

                // The status byte returned through rstatus is not examined here; only a null
                // response counts as a failure.
                byte[] resData = Receive(out rstatus);

                if (resData == null)
                {
                    // The callback then receives null rather than an empty list, so handlers have
                    // to check for it.
                    receiveData = null;
                    threadResult = StickwriterResult.OtherError;
                }
                else
                {
                    receiveData.Add(resData);
                    threadResult = StickwriterResult.NormalEnd;
                }
            }

            // 結果通知
            callBackMethod(ThreadResult, receiveData);
            
            System.Threading.Thread.Sleep(10);
        }

    }
}
