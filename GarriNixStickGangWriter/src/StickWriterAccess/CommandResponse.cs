using System;
using GarriNix.StickGangWriter.Messaging;

namespace GarriNix.StickGangWriter.StickWriterAccess
{
    /// <summary>
    /// This class executes 1.Send command 2.Command completion notice.
    /// </summary>
    /// <remarks>Only exist receiving command code, send without receiving command is not exist.</remarks>
    public class CommandResponse : WorkThread
    {
        #region Field
        /// <summary>
        /// Sends one command and reads exactly one response packet, which is passed unchanged to
        /// the callback.
        /// </summary>
        private StickwriterCommandCode command;
        private byte[] option;
        #endregion //Field

        #region Constructor

        /// <summary>
        /// Constructor for compatibility. Use other CommandResponse.
        /// </summary>
        /// <remarks></remarks>
        public CommandResponse(string name, StickwriterCommandCode sc, CallBack c)
            : this(name, sc, c, null) { }

        /// <summary>
        /// Constructor 2.
        /// </summary>
        /// <param name="name">Command name</param>
        /// <param name="sc">Command code of sending</param>
        /// <param name="update">Whether updates ProgressBar</param>
        /// <param name="c">Callback method</param>
        /// <remarks>Processing end in 1 command sending and 1 response receiving.
        /// The command which has detailed processing like data transmission is excepted to use this constructor.</remarks>
        public CommandResponse(string name, StickwriterCommandCode sc, bool update, CallBack c)
        {
            this.receiveData = new System.Collections.Generic.List<byte[]>();
            this.commandName = name;
            this.command = sc;
            this.callBackMethod = c;
            // The update argument is ignored, so progress updates are always off for this
            // constructor.
            this.updateProgressFlg = false;
            this.commandCode = (byte)sc;
            this.stFlg = false;
        }

        /// <summary>
        /// Constructor to use for this class.
        /// </summary>
        /// <param name="name">Command name</param>
        /// <param name="sc">Command code of sending</param>
        /// <param name="c">Callback method</param>
        /// <param name="opt">The data after code</param>
        /// <remarks>Processing end in 1 command sending and 1 response receiving.
        /// The command which has detailed processing like data transmission is excepted to use this constructor.</remarks>
        public CommandResponse(string name, StickwriterCommandCode sc, CallBack c, params byte[] opt)
        {
            this.receiveData = new System.Collections.Generic.List<byte[]>();
            this.commandName = name;
            this.command = sc;
            this.option = opt;
            this.callBackMethod = c;
            this.commandCode = (byte)sc;
            this.stFlg = false;
        }
        #endregion //Constructor

        #region Method

        /// <summary>
        /// Sends designated command and receives with only response.
        /// </summary>
        public override void WorkMethod()
        {
            try
            {
                // Holds the device for the whole exchange; Exit in the finally block releases it
                // on every path, including exceptions.
                Device.DeviceManager.Instance.Enter();
                base.threadResult = StickwriterResult.NormalEnd;
                base.procResult = ProcessResult.NormalEnd;


                if (this.option != null)
                {
                    // When a send fails, Receive is skipped, but the callback is still called,
                    // with null data.
                    if (!Send(this.command, this.option))
                    {
                        this.threadResult = StickwriterResult.OtherError;
                        this.procResult = ProcessResult.USBWriteErr;
                    }
                }
                else
                {
                    if (!Send(this.command))
                    {
                        this.threadResult = StickwriterResult.OtherError;
                        this.procResult = ProcessResult.USBWriteErr;
                    }
                }

                //To stop series of commands which ffrom GetAllFlg except SetStartBtnMask the ProgressBar displays
                //with the window, and a "ProgressBar Window Access Exception" occurs.So We'll stop calling this method.
                //Therefore a progress by the GetAllFlg won't displayed.
                if (this.command != StickwriterCommandCode.SetStartBtnMask &&
                    this.command != StickwriterCommandCode.GetStartBtnInfo)
                {
                    this.DisplayProgress(commandName + " " + StickWriterMessageResources.ProgressCommandRunning,
                        50, 100);
                }

                if (this.threadResult == StickwriterResult.NormalEnd)
                {
                    try
                    {
                        byte receiveCommandCode;
                        // Only one packet is read, and its status byte is not checked here; the
                        // caller reads it from the data.
                        byte[] receiveByteData = Receive(out receiveCommandCode);

                        if (receiveByteData == null)
                        {
                            this.receiveData = null;
                            this.threadResult = StickwriterResult.OtherError;
                            this.procResult = ProcessResult.USBReadErr;
                        }
                        else
                        {
                            this.receiveData.Add(receiveByteData);
                            this.threadResult = StickwriterResult.NormalEnd;
                        }
                        
                    }
                    catch (TimeoutException)
                    {
                        this.receiveData = null;
                        this.threadResult = StickwriterResult.OtherError;
                        this.procResult = ProcessResult.USBTimeoutErr;
                    }
                }
                else
                {
                    this.receiveData = null; //In case of error, nullify the received data.
                }

                // The callback runs on success and on failure; on failure receiveData is null.
                this.callBackMethod(this.ThreadResult, this.receiveData);

                //Refresh the receiving informations.
                //To stop series of commands which ffrom GetAllFlg except SetStartBtnMask the ProgressBar displays
                //with the window, and a "ProgressBar Window Access Exception" occurs.So We'll stop calling this method.
                //Therefore a progress by the GetAllFlg won't displayed.
                if (this.command != StickwriterCommandCode.SetStartBtnMask &&
                    this.command != StickwriterCommandCode.GetStartBtnInfo)
                {
                    this.DisplayProgress(commandName + " " + StickWriterMessageResources.ProgressCommandCompletion, 100, 100);
                }

                // Resets the progress bar even when the progress display above was skipped.
                this.DisplayProgressReset();
            }
            finally
            {
                Device.DeviceManager.Instance.Exit();
            }
        }
        #endregion //Method
    }
}
