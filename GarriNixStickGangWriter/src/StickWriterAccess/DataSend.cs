/*
 * Runs a four-stage upload to the device on a worker thread. It sends a command with optional
 * option bytes and checks the one-byte status reply. It then sends each chunk of sendData under a
 * data code picked from the command, waiting for a status reply to each. Finally it sends DataEnd
 * and reads the overall status. The DeviceManager lock is held for the whole exchange and released
 * in finally. Outcomes reach the caller through callBackMethod with threadResult, while procResult
 * records which kind of transport failure happened.
 */
using System;
using System.Collections.Generic;
using GarriNix.StickGangWriter.Messaging;

namespace GarriNix.StickGangWriter.StickWriterAccess
{
    /// <summary>
    /// This class executes 1.Send command 2.Response 3.Data sending 4.Response.
    /// </summary>
    public class DataSend : WorkThread
    {
        #region Field
        private StickwriterCommandCode command;
        private byte[] option;
        /// <summary>
        /// Code attached to every data chunk. WorkMethod chooses it from command before anything is
        /// written to the device.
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
        public DataSend(string name, StickwriterCommandCode sc, CallBack c, List<byte[]> data, params byte[] opt)
        {
            this.commandName = name;
            this.command = sc;
            // The chunk list is kept as given and walked twice in WorkMethod, so it must not be
            // null when the command reply is NormalEnd, or the foreach throws.
            this.sendData = data;
            this.callBackMethod = c;
            this.option = opt;
            this.commandCode = (byte)sc;
            this.stFlg = false;

        }

        /// <summary>
        /// Constructor for compatibility. Use others.
        /// </summary>
        /// <param name="name">Command name</param>
        /// <param name="sc">Command code of sending</param>
        /// <param name="c">Callback method</param>
        /// <param name="data">Data to be send</param>
        /// <remarks></remarks>
        public DataSend(string name, StickwriterCommandCode sc, CallBack c, List<byte[]> data)
            : this(name, sc, c, data, null) { }
        #endregion //Constructor

        #region Method

        /// <summary>
        /// Sends command to send data, and respond is receiving.
        /// </summary>
        public override void WorkMethod()
        {
            // The try/finally pairs Enter with Exit so the device lock is released on every return
            // path, including the many early returns below.
            try
            {
                Device.DeviceManager.Instance.Enter();
                // Both results start at NormalEnd. Each failure branch overwrites them, and the
                // later stages run only while threadResult is still NormalEnd.
                base.threadResult = StickwriterResult.NormalEnd;
                base.procResult = ProcessResult.NormalEnd;

                //Set datacode.
                //Ensure that the firmware version up code be called after the command code
                //vecause the data code is not default.
                if (this.command == StickwriterCommandCode.SetSettingFileData)
                {
                    // Each accepted command maps to one data code; for example,
                    // SetParameterFileData sends its chunks as ParameterFileData.
                    this.dataCode = StickwriterCommandCode.SettingFileData;
                }
                else if (this.command == StickwriterCommandCode.SetParameterFileData)
                {
                    this.dataCode = StickwriterCommandCode.ParameterFileData;
                }
                else if (this.command == StickwriterCommandCode.GangFirmwareVersionUp ||
                    this.command == StickwriterCommandCode.SWFirmwareVersionUp)
                {
                    this.dataCode = StickwriterCommandCode.FirmwareData;
                }
                else
                {
                    // Any other command is refused before anything reaches the device. The
                    // callback gets CommandUnknownError with no data, while threadResult itself
                    // stays NormalEnd.
                    this.callBackMethod(StickwriterResult.CommandUnknownError, null);
                    return;
                }



                //Command sending
                if (this.option != null)
                {
                    // With option bytes, they follow the command code in the same send; without
                    // them, only the code goes out.
                    if (!Send(this.command, this.option))
                    {
                        this.threadResult = StickwriterResult.OtherError;
                        this.procResult = ProcessResult.USBWriteErr;
                        // After a write failure the callback fires here and control falls through;
                        // the NormalEnd test below then skips every remaining stage.
                        this.callBackMethod(this.threadResult, null);
                    }
                }
                else
                {
                    if (!Send(this.command))
                    {
                        this.threadResult = StickwriterResult.OtherError;
                        this.procResult = ProcessResult.USBWriteErr;
                        this.callBackMethod(this.threadResult, null);
                    }
                }

                //Command sending response.
                if (this.threadResult == StickwriterResult.NormalEnd)
                {
                    byte receiveCommandCode;
                    byte[] receiveByteData;

                    try
                    {
                        // This first reply answers the command itself. A null return is treated as
                        // a read error and a TimeoutException as a timeout; both report without
                        // data.
                        receiveByteData = Receive(out receiveCommandCode);

                        //Formerly there was a time out exception.
                        //Now there is only 5 sec until retry.
                        if (receiveByteData == null)
                        {
                            this.threadResult = StickwriterResult.OtherError;
                            this.procResult = ProcessResult.USBReadErr;
                            // Reports the read error and returns when the first reply is missing.
                            this.callBackMethod(this.threadResult, null);
                            return;
                        }
                    }
                    catch (TimeoutException)
                    {
                        this.threadResult = StickwriterResult.OtherError;
                        this.procResult = ProcessResult.USBTimeoutErr;
                        this.callBackMethod(this.threadResult, null);
                        return;
                    }


                    // Byte 0 is the status. If it is non-zero and matches a defined
                    // StickwriterResult it is passed on unchanged; any byte outside the enum
                    // becomes OtherError.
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

                        // receiveData is handed over as the base class holds it; nothing in this
                        // class adds to it.
                        this.callBackMethod(this.threadResult, this.receiveData);
                        this.DisplayProgressReset();

                        return;
                    }
                    else
                    {
                        //Success

                        UInt32 sentSize = 0;

                        // The total is summed before sending so each progress update uses a fixed
                        // denominator. For example, chunks of 512, 512 and 100 bytes give 1124,
                        // and progress reads 512, 1024, then 1124.
                        uint totalSize = 0;

                        foreach (byte[] data in sendData)
                        {
                            totalSize += (uint)data.Length;
                        }

                        foreach (byte[] data in sendData)
                        {
                            // Each chunk goes out under dataCode and must be acknowledged before
                            // the next is sent, keeping host and device in step chunk by chunk.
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
                                try
                                {
                                    receiveByteData = Receive(out receiveCommandCode);
                                    if (receiveByteData == null)
                                    { 
                                        this.threadResult = StickwriterResult.OtherError;
                                        this.procResult = ProcessResult.USBReadErr;
                                        this.callBackMethod(StickwriterResult.OtherError, this.receiveData);
                                        this.DisplayProgressReset();
                                        return;
                                    }

                                    //Firmware version up
                                    if (receiveByteData[0] != (byte)StickwriterResult.NormalEnd)
                                    {
                                        // Any non-zero status for a chunk is reported as
                                        // FirmwareVersionUpError, whatever data code was in use,
                                        // and the remaining chunks are not sent.
                                        this.threadResult = StickwriterResult.FirmwareVersionUpError;
                                        this.procResult = ProcessResult.OtherErr;
                                        this.callBackMethod(this.threadResult, this.receiveData);
                                        this.DisplayProgressReset();
                                        return;
                                    }
                                }
                                catch (TimeoutException)
                                {
                                    //Timeout
                                    this.threadResult = StickwriterResult.OtherError;
                                    this.procResult = ProcessResult.USBTimeoutErr;
                                    this.callBackMethod(StickwriterResult.OtherError, this.receiveData);
                                    this.DisplayProgressReset();
                                    return;
                                }

                                // sentSize grows only after the chunk's acknowledgement, so
                                // progress never counts bytes the device has not accepted.
                                sentSize += (uint)data.Length;
                                this.DisplayProgress(commandName + " " + StickWriterMessageResources.ProgressCommandRunning,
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
                                // The reply to DataEnd carries the device's verdict for the whole
                                // upload, not just for the last chunk.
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
                                this.callBackMethod(this.threadResult, null);
                                this.DisplayProgressReset();
                                return;
                            }

                            //Success
                            if (Enum.IsDefined(typeof(StickwriterResult), receiveByteData[0]))
                            {
                                // The final status byte becomes threadResult directly, so
                                // NormalEnd here means the whole sequence succeeded; an undefined
                                // byte becomes OtherError.
                                this.threadResult = (StickwriterResult)receiveByteData[0];
                            }
                            else
                            {
                                this.threadResult = StickwriterResult.OtherError;
                            }

                            // The callback fires before the completion message and reset, so the
                            // handler runs while the bar still shows the last sent count.
                            this.callBackMethod(this.threadResult, this.receiveData);
                            this.DisplayProgress(commandName + " " + StickWriterMessageResources.ProgressCommandCompletion,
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
