/*
 * Starts the Windows Forms message loop on the single MainForm instance, but first shows a notice
 * and exits when another process with the same name is already running.
 */
using System;

namespace GarriNix.StickGangWriter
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
            // The list includes this process itself, so only a count above one means another copy;
            // a copy running under a different executable name is not counted.
            var processes = System.Diagnostics.Process.GetProcessesByName(currentProcess.ProcessName);
            //同名のプロセスが2つ以上あったら
            if (processes.Length > 1)
            {
                //多重起動を通知するメッセージボックスを表示する。
                System.Windows.Forms.MessageBox.Show(currentProcess.ProcessName + " has already started.");
                return;
            }
            // These two calls come before Run so that the first window is created with visual
            // styles and GDI+ text rendering off.
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            System.Windows.Forms.Application.Run(MainForm.Instance);
        }
    }
}
