namespace GarriNix.StickGangWriter.StickWriterAccess
{
    /// <summary>
    /// This class executes Command code sending.
    /// </summary>
    /// <remarks>In this class, received command code is nothing.</remarks>
    public class CommandSend : WorkThread
    {
        #region Field
        /// <summary>
        /// Sends a single command and reads no response; the callback always gets null data.
        /// </summary>
        private StickwriterCommandCode command;
        private byte[] option;
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor for use this class.
        /// </summary>
        /// <param name="name">Command name</param>
        /// <param name="sc">Command code of sending</param>
        /// <param name="c">Callback method</param>
        /// <param name="opt">Data added to command</param>
        /// <remarks>Processing end sending 1 command.
        /// The command which has detailed processing like data transmission is excepted to use this constructor.</remarks>
        public CommandSend(string name, StickwriterCommandCode sc, CallBack c, params byte[] opt)
        {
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
        /// Sends command code without receiving.
        /// </summary>
        public override void WorkMethod()
        {
            try
            {
                Device.DeviceManager.Instance.Enter();
                base.threadResult = StickwriterResult.NormalEnd;
                base.procResult = ProcessResult.NormalEnd;


                if (this.option != null)
                {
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

                // threadResult shows only whether the USB write worked, not whether the device
                // accepted the command.
                this.callBackMethod(this.threadResult, null);
            }
            finally
            {
                Device.DeviceManager.Instance.Exit();
            }
        }
        #endregion //Method
    }
}
