/*
 * Entry point that refuses to start a second copy of the application. Otherwise it runs the
 * Windows Forms message loop on the single shared main form.
 */
using System;

namespace Soldevan.SW_VerUp_APL
{
    internal static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            var currentProcess = System.Diagnostics.Process.GetCurrentProcess();
            // The result includes this process, so more than one entry means another process with
            // the same name is already running.
            var processes = System.Diagnostics.Process.GetProcessesByName(currentProcess.ProcessName);
            //同名のプロセスが2つ以上あったら
            if (processes.Length > 1)
            {
                //多重起動を通知するメッセージボックスを表示する。
                System.Windows.Forms.MessageBox.Show(currentProcess.ProcessName + " has already started.");
                return;
            }
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            // The message loop, and with it the application, ends when this form closes.
            System.Windows.Forms.Application.Run(SW_VerUpForm.Instance);
        }
    }
}
