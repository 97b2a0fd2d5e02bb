/*
 * Runs the device's convert command and reports progress through the form's message handler. Start
 * and end messages surround the call. On failure, the result is added in brackets to the error
 * message, and only a ControlTableBroken result also shows a modal error dialog.
 */
using System;
using System.Windows.Forms;
using Soldevan.SW_VerUp_APL.Messaging;
using Soldevan.SW_VerUp_APL.StickWriterAccess;

namespace Soldevan.SW_VerUp_APL
{
    /// <summary>
    /// Construction subscribes to SW_VerUpForm.Instance, so that form instance has to exist before
    /// this class is created.
    /// </summary>
    class StickWriterConvert
    {

        /// <summary>
        /// メッセージ通知用デリゲート
        /// </summary>
        private event ProgressMessageChanged messageChangeEvent;

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public StickWriterConvert()
        {
            //UI通知用
            messageChangeEvent +=  new ProgressMessageChanged(SW_VerUpForm.Instance.ProgressMessageChangeHandler);

        }


        /// <summary>
        /// Convert機能を実装
        /// </summary>
        /// <returns>成功：NormalEnd</returns>
        public StickwriterResult MngInfoConvert()
        {
            this.messageChangeEvent(StickWriterVerUpResource.MsgInfoConvertStart, EventArgs.Empty);
            StickwriterResult convertResult = StickwriterAccess.Instance.SendConvertCommand();
            if (StickwriterResult.NormalEnd != convertResult)
            {
                this.messageChangeEvent(StickWriterVerUpResource.MsgInfoConvertError + "[" + convertResult + "]", EventArgs.Empty);
                if (StickwriterResult.ControlTableBroken == convertResult)
                {
                    //制御テーブル異常のメッセージ
                    MessageBox.Show(StickWriterVerUpResource.ControlTableBroken
                        , StickWriterVerUpResource.MessageBoxTitleError
                        , MessageBoxButtons.OK
                        , MessageBoxIcon.Error);
                }
            }
            else
            {
                this.messageChangeEvent(StickWriterVerUpResource.MsgInfoConvertEnd, EventArgs.Empty);
            }

            // The raw result is returned unchanged, so callers see the exact failure code and not
            // just success or failure.
            return convertResult;
        }



    }
}
