/*
 * Runs one target command as a worker-thread job while holding the DeviceManager lock. It sends
 * the command code with its option bytes and checks the unit's accept status. It then polls every
 * connected, unfinished socket for a progress record until all report the end flag. Records and
 * percentages go into TargetCommandResult, and the averaged progress is displayed after each
 * round. Any send, timeout or read failure sets threadResult and procResult and returns without
 * calling the callback.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using GarriNix.StickGangWriter.Messaging;

namespace GarriNix.StickGangWriter.StickWriterAccess
{
    /// <summary>
    /// Sends a target command (erase, blank check, program, verify, EPV, security, checksum,
    /// signature, serial EPV) to every connected socket at once, then polls each socket with the
    /// progress check until all of them report the end, storing each record in
    /// TargetCommandResult.
    /// </summary>
    public class TargetCommand : WorkThread
    {
        // 進捗確認の間隔(ms)
        private static readonly int PROGRESS_CHECK_INTERVAL = 100;

        private TargetCommandCode command;
        /// <summary>
        /// Bytes sent after the command code; the short constructor supplies an empty array, while
        /// an explicit null makes WorkMethod use the Send overload without options.
        /// </summary>
        private byte[] option;
        /// <summary>
        /// Sum of the address spans in the setting file; it is the 100 percent mark for each
        /// socket's DoneAddress.
        /// </summary>
        private uint countMax;

        public TargetCommand(string name, TargetCommandCode cmd, CallBack cb) :
            this(name, cmd, cb, new byte[] {})
        {

        }

        public TargetCommand(string name, TargetCommandCode cmd, CallBack cb, params byte[] opt)
        {
            commandName = name;
            command = cmd;
            callBackMethod = cb;
            option = opt;
            countMax = 0;

            commandCode = (byte)cmd;
            stFlg = true;
            // As in TargetReadCommand, the summed span of the setting file's address pairs is the
            // byte total that the progress percentage is measured against.
            uint[] memaddresses = MainForm.Instance.GetSetFileAddres();
            // Addresses are taken as start/end pairs, and a trailing odd element is ignored. For
            // example, {0x0000, 0x1000, 0x2000, 0x2800} gives 0x1000 + 0x800 = 6144. The uint
            // subtraction expects each end to be at or above its start.
            for (int i = 0; i + 1 < memaddresses.Length; i += 2)
            {
                countMax += memaddresses[i + 1] - memaddresses[i];
            }
        }

        public override void WorkMethod()
        {
            try
            {
                // Exit is called in the finally block, so the lock is released on every early
                // return.
                Device.DeviceManager.Instance.Enter();
                threadResult = StickwriterResult.NormalEnd;
                procResult = ProcessResult.NormalEnd;
                receiveData = new List<byte[]>();

                // The results of the previous command are cleared so that sockets that are not
                // connected count as normal ends.
                TargetCommandResult.ClearResult();
                TargetCommandResult.RequestCommand = command;
                TargetCommandResult.RunningCommand = command;

                TraceLog.Instance.Add(">>COMMAND: " + commandName);
                stopwatch.Reset();
                stopwatch.Start();

                if (!((option != null) ? Send(command, option) : Send(command)))
                {
                    threadResult = StickwriterResult.OtherError;
                    procResult = ProcessResult.USBWriteErr;
                    return;
                }

                byte receiveCommandCode;
                byte[] recBuf;
                try
                {
                    recBuf = Receive(out receiveCommandCode);
                }
                catch (TimeoutException)
                {
                    threadResult = StickwriterResult.OtherError;
                    procResult = ProcessResult.USBTimeoutErr;
                    return;
                }
                if (recBuf == null || recBuf.Length == 0)
                {
                    threadResult = StickwriterResult.OtherError;
                    procResult = ProcessResult.USBReadErr;
                    return;
                }
                // The first reply byte is the unit's accept status, as for TargetReadCommand.
                threadResult = Enum.IsDefined(typeof(StickwriterResult), recBuf[0]) ?
                    (StickwriterResult)recBuf[0] : StickwriterResult.OtherError;
                // A rejected command returns with procResult still NormalEnd and the callback not
                // invoked.
                if (threadResult != StickwriterResult.NormalEnd)
                {
                    return;
                }

                bool[] swConnect = StickwriterInfo.Instance.GetSWConnect();
                byte[][] lastRecord = new byte[StickwriterInfo.STICKWRITER_MAX_NUM][];
                for (int i = 0; i < StickwriterInfo.STICKWRITER_MAX_NUM; i++)
                {
                    // Unconnected sockets start as ended, so the loop waits only on connected
                    // ones; with none connected it never runs.
                    TargetCommandResult.SetEndStatus(i, !swConnect[i]);
                }

                // Each round asks every socket that has not ended yet for its progress record
                // (progress check with the 1-based socket number) until all report the end flag.
                while (Array.IndexOf(TargetCommandResult.EndStatus, false) >= 0)
                {
                    for (int i = 0; i < StickwriterInfo.STICKWRITER_MAX_NUM; i++)
                    {
                        if (TargetCommandResult.GetEndStatus(i))
                        {
                            continue;
                        }
                        // Socket numbers on the wire are 1-based, so array index 0 is socket 1.
                        if (!SendProgressCheck((byte)(i + 1)))
                        {
                            threadResult = StickwriterResult.OtherError;
                            procResult = ProcessResult.USBWriteErr;
                            return;
                        }
                        try
                        {
                            recBuf = Receive(out receiveCommandCode);
                        }
                        catch (TimeoutException)
                        {
                            threadResult = StickwriterResult.OtherError;
                            procResult = ProcessResult.USBTimeoutErr;
                            return;
                        }
                        if (recBuf == null)
                        {
                            threadResult = StickwriterResult.OtherError;
                            procResult = ProcessResult.USBReadErr;
                            return;
                        }

                        // EndFlag and DoneAddress are read right after this call, so they are
                        // taken as describing this socket's record.
                        TargetCommandResult.ResultDataSet(i, recBuf);
                        // Only the newest record per socket is kept; these are what the callback
                        // receives.
                        lastRecord[i] = recBuf;
                        if (TargetCommandResult.EndFlag)
                        {
                            TargetCommandResult.SetEndStatus(i, true);
                            TargetCommandResult.SwPercentSet(i, 100);
                        }
                        else if (countMax > 0)
                        {
                            // Progress is capped at 99 until the end flag arrives, so 100 always
                            // means finished. For example, DoneAddress 3072 with countMax 6144
                            // gives 307200 / 6144 = 50. The ulong math keeps DoneAddress * 100
                            // from overflowing, and with countMax 0 the previous percentage stays.
                            TargetCommandResult.SwPercentSet(i, (uint)Math.Min(99UL, (ulong)TargetCommandResult.DoneAddress * 100 / countMax));
                        }
                    }

                    // The overall figure is the truncated average over connected sockets. For
                    // example, 100 and 50 give 75. With no connected socket it shows 100, and the
                    // cloned array gives the display its own snapshot.
                    uint percentage = 0;
                    uint connected = 0;
                    for (int i = 0; i < StickwriterInfo.STICKWRITER_MAX_NUM; i++)
                    {
                        if (swConnect[i])
                        {
                            percentage += TargetCommandResult.SwPercentGet(i);
                            connected++;
                        }
                    }
                    DisplayProgress(commandName + " " + StickWriterMessageResources.ProgressCommandRunning,
                        (connected > 0) ? percentage / connected : 100, (uint[])TargetCommandResult.SwPercent.Clone());

                    // The wait is skipped after the final round so that completion is not delayed.
                    if (Array.IndexOf(TargetCommandResult.EndStatus, false) >= 0)
                    {
                        Thread.Sleep(PROGRESS_CHECK_INTERVAL);
                    }
                }

                // Records are collected in socket order, and sockets never polled are skipped.
                for (int i = 0; i < StickwriterInfo.STICKWRITER_MAX_NUM; i++)
                {
                    if (lastRecord[i] != null)
                    {
                        receiveData.Add(lastRecord[i]);
                    }
                }
                TargetCommandResult.SetStickWriterResult();
                stopwatch.Stop();
                TraceLog.Instance.Add(commandName + " Command: " + stopwatch.ElapsedMilliseconds.ToString() + " msec");

                // The callback runs only on the path where every connected socket has finished.
                callBackMethod.Invoke(ThreadResult, receiveData);
                DisplayProgressReset();
            }
            finally
            {
                // Stopping again here covers the early returns; the timing was already logged only
                // on full completion.
                stopwatch.Stop();
                Device.DeviceManager.Instance.Exit();
            }
        }
    }
}
