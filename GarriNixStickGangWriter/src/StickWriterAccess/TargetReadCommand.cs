/*
 * Runs one read command. It sends the command with its option bytes, treats the first byte of the
 * first reply as the device's status, and then collects each following frame into receiveData
 * until a DataEnd frame arrives. The expected total, countMax, comes from the address ranges the
 * main form supplies and drives both the progress display and the trace log. The closing frame is
 * decoded through TargetCommandResult.ReadResultDataSet before the callback receives the gathered
 * frames.
 */
using System;
using System.Collections.Generic;
using GarriNix.StickGangWriter.Messaging;

namespace GarriNix.StickGangWriter.StickWriterAccess
{
    /// <summary>
    /// Sends a target read command, then collects data packets until the packet with the DataEnd
    /// command code carries the result, updating progress as bytes arrive.
    /// </summary>
    public class TargetReadCommand : WorkThread
    {
        private TargetCommandCode command;
        private byte[] option;
        /// <summary>
        /// The total number of bytes expected, summed from the address ranges; it is used only as
        /// the denominator of the progress percentage.
        /// </summary>
        private uint countMax;

        private TargetReadCommand()
        {
            ;
        }
        public TargetReadCommand(string name, TargetCommandCode cmd, CallBack cb) :
            this(name, cmd, cb, new byte[] {})
        {

        }

        /// <summary>
        /// memaddresses is read as start/end pairs, so it must have an even length, and each pair
        /// adds end minus start. For example, {0x0000, 0x1000, 0x2000, 0x2800} gives 0x1000 + 0x800
        /// = 6144. In uint arithmetic, an end below its start wraps to a very large count.
        /// </summary>
        public TargetReadCommand(string name, TargetCommandCode cmd, CallBack cb, params byte[] opt)
        {
            commandName = name;
            command = cmd;
            callBackMethod = cb;
            option = opt;
            countMax = 0;

            commandCode = (byte)cmd;
            stFlg = true;
            uint[] memaddresses = MainForm.Instance.GetSetFileAddres();
            for (int i = 0; i < memaddresses.Length; i += 2)
            {
                countMax += memaddresses[i + 1] - memaddresses[i];
            }

        }

        public override void WorkMethod()
        {
            threadResult = StickwriterResult.NormalEnd;
            procResult = ProcessResult.NormalEnd;
            uint recvProgress = 0;
            byte receiveCommandCode;
            byte[] recBuf;
            int oldProgress = 0;

            TraceLog.Instance.Add(">>COMMAND: " + commandName);
            stopwatch.Reset();
            stopwatch.Start();

            // An empty option array still takes this branch; only a null option sends the bare
            // command.
            if (option != null)
            {
                // A failed send records the error but does not return. The receive below still
                // runs, and if a status byte arrives it replaces threadResult while procResult
                // keeps USBWriteErr.
                if(WorkThread.Send(command, option) == false)
                {
                    threadResult = StickwriterResult.OtherError;
                    procResult = ProcessResult.USBWriteErr;
                }
            }
            else
            {
                if (WorkThread.Send(command) == false)
                {
                    threadResult = StickwriterResult.OtherError;
                    procResult = ProcessResult.USBWriteErr;
                }
            }

            try
            {
                // The first reply carries the status of the command itself, and data frames are
                // read only when that status is NormalEnd.
                recBuf = Receive(out receiveCommandCode);
                if (recBuf == null)
                {
                    threadResult = StickwriterResult.OtherError;
                    procResult = ProcessResult.USBReadErr;
                    return;
                }

            }
            catch (TimeoutException)
            {
                threadResult = StickwriterResult.OtherError;
                procResult = ProcessResult.USBTimeoutErr;
                return;
            }
            // A status byte that is not a defined StickwriterResult value is reported as
            // OtherError instead of being cast.
            if (Enum.IsDefined(typeof(StickwriterResult), recBuf[0]) == true)
            {
                threadResult = (StickwriterResult)recBuf[0];
            }
            else
            {
                threadResult = StickwriterResult.OtherError;
            }
            if (threadResult != StickwriterResult.NormalEnd)
            {
                stopwatch.Stop();
                return;
            }
            // A fresh list is created on each run, so the callback never sees frames from an
            // earlier read.
            receiveData = new List<byte[]>();

            while (true)
            {
                try
                {
                    // A null frame here is reported as TargetError, unlike the first receive,
                    // which reports OtherError.
                    recBuf = Receive(out receiveCommandCode);
                    if (recBuf == null)
                    {
                        threadResult = StickwriterResult.TargetError;
                        procResult = ProcessResult.USBReadErr;
                        return;
                    }

                }
                catch (TimeoutException)
                {
                    threadResult = StickwriterResult.OtherError;
                    procResult = ProcessResult.USBTimeoutErr;
                    return;
                }

                // A frame with the DataEnd command code (0x0F) is the closing result frame.
                // option[0] is treated as a 1-based channel number, so it must be 1 to 8 and the
                // option array must not be empty.
                if (receiveCommandCode == (byte)StickwriterCommandCode.DataEnd)
                {
                    TargetCommandResult.ReadResultDataSet(option[0] - 1, recBuf);
                    threadResult = StickwriterResult.NormalEnd;
                    break;
                }
                else
                {
                    receiveData.Add(recBuf);
                    // recvProgress counts only the bytes of data frames, because the DataEnd frame
                    // leaves the loop before reaching here.
                    recvProgress += (uint)recBuf.Length;
                    string commandMessageType = Enum.GetName(typeof(TargetCommandCode), TargetCommandCode.Read);
                    DisplayProgress(
                        commandMessageType +
                        ' ' +
                        StickWriterMessageResources.ProgressCommandRunning,
                        recvProgress,
                        countMax);

                    // Whole percent of countMax, truncated, so 3072 of 6144 bytes gives 50. A
                    // value above 100, which happens when more bytes arrive than the address
                    // ranges predicted, is shown as 0.
                    int newProgress = (int)((double)recvProgress / (double)countMax * 100.0);

                    if (newProgress > 100)
                    {
                        newProgress = 0;
                    }
                    // Logs only when the whole percent changes, so a large read writes about one
                    // trace line per percent rather than one per frame.
                    if (newProgress != oldProgress)
                    {
                        oldProgress = newProgress;
                        TraceLog.Instance.Add("Read Command: " +
                            newProgress.ToString("000") + "% " +
                            stopwatch.ElapsedMilliseconds.ToString() + " msec");
                    }
                }
            }
            // The callback and progress reset are only reached through the DataEnd break;
            // every error path returns before them.
            callBackMethod.Invoke(ThreadResult, receiveData);
            DisplayProgressReset();
        }
    }
}
