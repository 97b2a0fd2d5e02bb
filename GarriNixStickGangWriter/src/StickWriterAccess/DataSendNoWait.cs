/*
 * Uploads a list of chunks as HexData after a command. It sends the command with its option bytes
 * and checks the status reply. It then writes every chunk back to back without reading any
 * per-chunk reply, sends DataEnd, and takes the device's last status byte as the result. The
 * DeviceManager lock brackets the exchange, and progress goes to the main form's handler that the
 * constructor subscribes. Failures are reported through callBackMethod with threadResult, and
 * procResult names the transport error.
 */
using System;
using System.Collections.Generic;
using GarriNix.StickGangWriter.Messaging;

namespace GarriNix.StickGangWriter.StickWriterAccess
{
    /// <summary>
    /// This class executes 1.Send command 2.Response 3.Data sending 4.Response.
    /// </summary>
    public class DataSendNoWait : WorkThread
    {
        #region Field
        private StickwriterCommandCode command;
        private byte[] option;
        /// <summary>
        /// This is always HexData; it is assigned at the start of WorkMethod rather than chosen per
        /// command.
        /// </summary>
        private StickwriterCommandCode dataCode;
        #endregion //Field

        #region Constructor

        /// <summary>
        /// Constructor for use this class.
        /// </summary>
        /// <param name="name">Command name</param>
        /// <param name="sc">Command code of sending</param>
        /// <param name="c">Callback method</param>
        /// <param name="data">Data to be send</param>
        /// <param name="opt">The data after code</param>
        /// <remarks>Processing end in 1 command sending,1 respose,multi data sending and 1 complete notification.
        /// The command has detailed processing like data transmission is excepted to use this constructor.</remarks>
        public DataSendNoWait(string name, StickwriterCommandCode sc, CallBack c, List<byte[]> data, params byte[] opt)
        {
            // Each instance adds one subscription so that DisplayProgress calls reach the main
            // form. MainForm.Instance must exist when this object is constructed.
            progressBarEvent += new ProgressBarChanged(MainForm.Instance.ProgressBarChangedHandler);

            this.commandName = name;
            this.command = sc;
            this.sendData = data;
            this.callBackMethod = c;
            this.option = opt;
            this.commandCode = (byte)sc;
            this.stFlg = false;
        }
        #endregion //Constructor

        #region Method

        /// <summary>
        /// Sends command to send data, and respond is receiving.
        /// </summary>
        public override void WorkMethod()
        {
            try
            {
                // The lock is held until the finally block, covering the early returns below.
                Device.DeviceManager.Instance.Enter();
                base.threadResult = StickwriterResult.NormalEnd;
                base.procResult = ProcessResult.NormalEnd;


                //Data to send
                this.dataCode = StickwriterCommandCode.HexData;

                //Command sending
                if (!Send(this.command, this.option))
                {
                    // After a write failure the callback fires and control falls through; the
                    // NormalEnd check below skips everything else.
                    this.threadResult = StickwriterResult.OtherError;
                    this.procResult = ProcessResult.USBWriteErr;
                    this.callBackMethod(this.threadResult, this.receiveData);
                }

                //Receiving command
                if (this.threadResult == StickwriterResult.NormalEnd)
                {
                    byte receiveCommandCode;
                    byte[] receiveByteData;

                    try
                    {
                        // This reply answers the command itself. A null return counts as a read
                        // error and a TimeoutException as a timeout.
                        receiveByteData = Receive(out receiveCommandCode);

                        //Formerly there was a time out exception.
                        //Now there is only 5 sec until retry.
                        if (receiveByteData == null)
                        {
                            this.threadResult = StickwriterResult.OtherError;
                            this.procResult = ProcessResult.USBReadErr;
                            this.callBackMethod(this.threadResult, this.receiveData);
                            return;
                        }
                    }
                    catch (TimeoutException)
                    {
                        this.threadResult = StickwriterResult.OtherError;
                        this.procResult = ProcessResult.USBTimeoutErr;
                        this.callBackMethod(this.threadResult, this.receiveData);
                        return;
                    }


                    // If byte 0 is non-zero, a defined StickwriterResult is passed on unchanged,
                    // an undefined value becomes OtherError, and no data is sent.
                    if (receiveByteData[0] != (byte)StickwriterResult.NormalEnd)
                    {
                        if (Enum.IsDefined(typeof(StickwriterResult), receiveByteData[0]))
                        {
                            this.threadResult = (StickwriterResult)receiveByteData[0];
                        }
                        else
                        {
                            this.threadResult = StickwriterResult.OtherError;
                        }

                        this.callBackMethod(this.threadResult, this.receiveData);
                        this.DisplayProgressReset();

                        return;
                    }
                    else
                    {
                        //Success

                        uint sentSize = 0;

                        uint totalSize = 0;

                        // The total length of all chunks is the fixed denominator for progress;
                        // for example, two 256-byte chunks give 512.
                        foreach (byte[] data in sendData)
                        {
                            totalSize += (uint)data.Length;
                        }


                        //Sending
                        foreach (byte[] data in sendData)
                        {
                            // Chunks go out one after another with no reply read between them, so
                            // only a failed write stops the loop early.
                            if (!Send(this.dataCode, data))
                            {
                                //Sending error
                                this.threadResult = StickwriterResult.OtherError;
                                this.procResult = ProcessResult.USBWriteErr;
                                this.callBackMethod(this.threadResult, null);

                                this.DisplayProgressReset();
                                return;
                            }
                            else
                            {
                                // Progress here counts bytes written, not bytes confirmed by the
                                // device.
                                sentSize += (uint)data.Length;
                                this.DisplayProgress(commandName + " " +
                                    StickWriterMessageResources.ProgressCommandRunning,
                                    sentSize, totalSize);
                            }
                        }

                        //Send send complete
                        if (!Send(StickwriterCommandCode.DataEnd))
                        {
                            this.threadResult = StickwriterResult.OtherError;
                            this.procResult = ProcessResult.USBWriteErr;
                            this.callBackMethod(this.threadResult, null);
                            this.DisplayProgressReset();
                            return;
                        }
                        else
                        {
                            try
                            {
                                // The single reply to DataEnd is the only point where the device
                                // reports on the chunks it received.
                                receiveByteData = Receive(out receiveCommandCode);

                                //Formerly there was a time out exception.
                                //Now there is only 5 sec until retry.
                                if (receiveByteData == null)
                                {
                                    this.threadResult = StickwriterResult.OtherError;
                                    this.procResult = ProcessResult.USBReadErr;
                                    this.callBackMethod(this.threadResult, null);
                                    this.DisplayProgressReset();
                                    return;
                                }
                            }
                            catch (TimeoutException)
                            {
                                this.threadResult = StickwriterResult.OtherError;
                                this.procResult = ProcessResult.USBTimeoutErr;
                                this.callBackMethod(this.threadResult, this.receiveData);
                                return;
                            }

                            //Success
                            if (Enum.IsDefined(typeof(StickwriterResult), receiveByteData[0]))
                            {
                                // The final status byte becomes threadResult, so NormalEnd here is
                                // the device's confirmation of the whole upload.
                                this.threadResult = (StickwriterResult)receiveByteData[0];
                            }
                            else
                            {
                                this.threadResult = StickwriterResult.OtherError;
                            }

                            // The callback fires before the completion message and progress reset.
                            this.callBackMethod(this.threadResult, this.receiveData);

                            this.DisplayProgress(commandName + " " +
                                StickWriterMessageResources.ProgressCommandCompletion,
                                sentSize, totalSize);

                            this.DisplayProgressReset();
                        }
                    }
                }
            }
            finally
            {
                Device.DeviceManager.Instance.Exit();
            }
        }

        #endregion //Method
    }
}
