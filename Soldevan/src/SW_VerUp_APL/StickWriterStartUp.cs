/*
 * Runs the Stickwriter start-up data read on a BackgroundWorker and acts on the form once it
 * finishes. The constructor wires the two private events to handlers on SW_VerUpForm.Instance, so
 * that form must exist before this class is built. The three entry points start the same
 * GetStartUpData work and differ in error text and completion handling. A first start closes the
 * form on failure, and a restart only reports the failure. A next start also closes the form on
 * failure, and on success it sets the buttons to START_STS and shows an information message.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Soldevan.SW_VerUp_APL
{
    #region StickWriterStartup

    internal class StickWriterStartUp
    {
        public StickWriterStartUp()
        {
            // These subscriptions keep both events non-null, which the completion handlers rely on
            // when they raise them without a check.
            BtnEnableChangeEvent += new BtnEnableChanged(SW_VerUpForm.Instance.BtnEnableChangeHandler);
            SWInfoChangeEvent += new SWInfoChanged(SW_VerUpForm.Instance.SWInfoChangeHandler);
        }

        internal void StickwriterStartup()
        {
            BackgroundWorker workMethod;

            try
            {
                // Each call builds its own worker, so the completion handler attached below is the
                // only one that receives this run's result.
                workMethod = new BackgroundWorker();
                //DoWorkイベントハンドラ
                workMethod.DoWork +=
                    new DoWorkEventHandler(
                        StickWriterAccess.StickwriterAccess.Instance.GetStartUpData);
                //処理完了イベントハンドラ
                workMethod.RunWorkerCompleted +=
                    new RunWorkerCompletedEventHandler(StartCommandCompleted);
                // Returns at once; the outcome arrives later through StartCommandCompleted.
                workMethod.RunWorkerAsync();
            }
            catch (InvalidOperationException e)
            {
                // Only InvalidOperationException is caught here; it is reported as the Stickwriter
                // not being found, and the form is closed.
                MessageBox.Show(
                    Messaging.StickWriterVerUpResource.StickwriterNotFound,
                    Messaging.StickWriterVerUpResource.MessageBoxTitleError,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                SW_VerUpForm.Instance.Close();
            }
        }

        /// <summary>
        /// A null Result, for example when the work method set no result, is ignored
        /// silently, and no message or refresh follows.
        /// </summary>
        private void StartCommandCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            StickWriterAccess.StickwriterResult result;

            // Error must be tested first: RunWorkerCompletedEventArgs.Result throws when the work
            // raised an exception, and || skips that read once Error is set.
            if (e.Error != null || e.Result != null)
            {
                // A read that threw fails like one that answered with an error.
                result = (e.Error != null) ? StickWriterAccess.StickwriterResult.OtherError : (StickWriterAccess.StickwriterResult)e.Result;

                // Any status other than NormalEnd, including OtherError from an exception, shows
                // the initialize-failure message and closes the form.
                if (result != StickWriterAccess.StickwriterResult.NormalEnd)
                {
                    MessageBox.Show(
                        Messaging.StickWriterVerUpResource.StickwriterInitializeFailure,
                        Messaging.StickWriterVerUpResource.MessageBoxTitleError,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);

                    SW_VerUpForm.Instance.Close();
                }
                else
                {
                    // On success only SWInfoChangeEvent is raised; the button state is left
                    // untouched.
                    SWInfoChangeEvent();
                }
            }
        }

        internal void StickwriterReStartup()
        {
            BackgroundWorker workMethod;

            try
            {
                workMethod = new BackgroundWorker();
                //DoWorkイベントハンドラ
                workMethod.DoWork +=
                    new DoWorkEventHandler(
                        StickWriterAccess.StickwriterAccess.Instance.GetStartUpData);
                //処理完了イベントハンドラ
                workMethod.RunWorkerCompleted +=
                    new RunWorkerCompletedEventHandler(ReStartCommandCompleted);
                // Same start-up work as StickwriterStartup; only the error text and the completion
                // handler differ.
                workMethod.RunWorkerAsync();
            }
            catch (InvalidOperationException e)
            {
                MessageBox.Show(
                    Messaging.StickWriterVerUpResource.StickWriterReStartUpError,
                    Messaging.StickWriterVerUpResource.MessageBoxTitleError,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                // A restart that throws while starting still closes the form, although a failed
                // restart result below leaves it open.
                SW_VerUpForm.Instance.Close();
            }
        }

        private void ReStartCommandCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            StickWriterAccess.StickwriterResult result;

            if (e.Error != null || e.Result != null)
            {
                // A read that threw fails like one that answered with an error.
                result = (e.Error != null) ? StickWriterAccess.StickwriterResult.OtherError : (StickWriterAccess.StickwriterResult)e.Result;

                // Unlike the first start, a failed restart shows the message but keeps the form
                // open.
                if (result != StickWriterAccess.StickwriterResult.NormalEnd)
                {
                    MessageBox.Show(
                        Messaging.StickWriterVerUpResource.StickwriterInitializeFailure,
                        Messaging.StickWriterVerUpResource.MessageBoxTitleError,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                else
                {
                    SWInfoChangeEvent();
                }
            }
        }

        #region 通信処理完了通知
        /// <summary>
        /// Same work a third time; on success this variant also passes START_STS to the button
        /// handler and informs the user.
        /// </summary>
        internal void StickwriterNextStartup()
        {
            BackgroundWorker workMethod;

            try
            {
                workMethod = new BackgroundWorker();
                //DoWorkイベントハンドラ
                workMethod.DoWork +=
                    new DoWorkEventHandler(
                        StickWriterAccess.StickwriterAccess.Instance.GetStartUpData);
                //処理完了イベントハンドラ
                workMethod.RunWorkerCompleted +=
                    new RunWorkerCompletedEventHandler(NextStartCommandCompleted);
                workMethod.RunWorkerAsync();
            }
            catch (InvalidOperationException e)
            {
                MessageBox.Show(
                    Messaging.StickWriterVerUpResource.StickWriterStartUpError,
                    Messaging.StickWriterVerUpResource.MessageBoxTitleError,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                SW_VerUpForm.Instance.Close();
            }
        }

        private void NextStartCommandCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            StickWriterAccess.StickwriterResult result;

            if (e.Error != null || e.Result != null)
            {
                // A read that threw fails like one that answered with an error.
                result = (e.Error != null) ? StickWriterAccess.StickwriterResult.OtherError : (StickWriterAccess.StickwriterResult)e.Result;

                if (result !=
                    StickWriterAccess.StickwriterResult.NormalEnd)
                {
                    MessageBox.Show(
                        Messaging.StickWriterVerUpResource.StickwriterInitializeFailure,
                        Messaging.StickWriterVerUpResource.MessageBoxTitleError,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);

                    // Failure closes the form here, as in the first start.
                    SW_VerUpForm.Instance.Close();
                }
                else
                {
                    // Order on success: info refresh, then buttons set to START_STS, then the
                    // modal information box, which blocks until it is dismissed.
                    SWInfoChangeEvent();

                    BtnEnableChangeEvent(SW_VerUpForm.btnStatus.START_STS, EventArgs.Empty);

                    MessageBox.Show(
                        Messaging.StickWriterVerUpResource.ProcRestartInfomation,
                        Messaging.StickWriterVerUpResource.MessageBoxTitleInfo,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>ボタン状態変更通知イベントハンドラ</summary>
        private event BtnEnableChanged BtnEnableChangeEvent;

        /// <summary>SticWriter情報変更通知イベントハンドラ</summary>
        private event SWInfoChanged SWInfoChangeEvent;
        #endregion
    }
    #endregion StickWriterStartup
}
