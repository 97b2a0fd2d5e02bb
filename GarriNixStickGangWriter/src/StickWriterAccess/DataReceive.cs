using System;
using System.Windows.Forms;
using GarriNix.StickGangWriter.Messaging;

namespace GarriNix.StickGangWriter.StickWriterAccess
{
    /// <summary>
    /// This class executes 1.Send command code 2.Response of data receiving.
    /// </summary>
    public class DataReceive : WorkThread
    {
        #region Field
        /// <summary>
        /// Sends a command, checks the status in the first reply, then pulls data packets one at a
        /// time with ReceiveRequest until the device answers ReceiveCompletion.
        /// </summary>
        private StickwriterCommandCode command;
        private byte[] option;
        #endregion //Field

        #region Constructor

        /// <summary>
        /// Constructor for compatibility. Use others.
        /// </summary>
        /// <param name="name">Command name</param>
        /// <param name="sc">Command code of sending</param>
        /// <param name="c">Callback method</param>
        /// <remarks></remarks>
        public DataReceive(string name, StickwriterCommandCode sc, CallBack c)
            : this(name, sc, c, null) { }

        /// <summary>
        /// Constructor 2.
        /// </summary>
        /// <param name="name">Command name</param>
        /// <param name="sc">Command code of sending</param>
        /// <param name="update">Whether updates ProgressBar</param>
        /// <param name="c">Callback method</param>
        /// <remarks>Processing end in 1 command sending and multi data receiving.
        /// The command has detailed processing like data transmission is excepted to use this constructor.</remarks>
        public DataReceive(string name, StickwriterCommandCode sc, bool update, CallBack c)
        {
            this.receiveData = new System.Collections.Generic.List<byte[]>();
            this.commandName = name;
            this.command = sc;
            this.callBackMethod = c;
            // Only two of the constructors set updateProgressFlg; the others leave it at its
            // default.
            this.updateProgressFlg = update;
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
        /// <remarks>Processing end in 1 command sending and multi data receiving.
        /// The command has detailed processing like data transmission is excepted to use this constructor.</remarks>
        public DataReceive(string name, StickwriterCommandCode sc, CallBack c, params byte[] opt)
        {
            this.receiveData = new System.Collections.Generic.List<byte[]>();
            this.commandName = name;
            this.command = sc;
            this.option = opt;
            this.callBackMethod = c;
            this.commandCode = (byte)sc;
            this.stFlg = false;
        }

        /// <summary>
        /// Constructor for compatibility. Use others.
        /// </summary>
        /// <param name="name">Command name</param>
        /// <param name="sc">Command code of sending</param>
        /// <param name="c">Callback method</param>
        /// <param name="update">Whether updates ProgressBar</param>
        /// <param name="opt">The data after code</param>
        /// <remarks></remarks>
        public DataReceive(string name, StickwriterCommandCode sc, CallBack c, bool update, params byte[] opt)
        {
            this.receiveData = new System.Collections.Generic.List<byte[]>();
            this.commandName = name;
            this.command = sc;
            this.option = opt;
            this.callBackMethod = c;
            this.updateProgressFlg = update;
            this.commandCode = (byte)sc;
            this.stFlg = false;
        }

        /// <summary>
        /// Constructor for compatibility. Use others.
        /// </summary>
        /// <param name="name">Command name</param>
        /// <param name="sc">Command code of sending</param>
        /// <param name="c">Callback method</param>
        /// <param name="update">Whether updates ProgressBar</param>
        /// <remarks></remarks>
        public DataReceive(string name, StickwriterCommandCode sc, CallBack c, bool update)
        {
            this.receiveData = new System.Collections.Generic.List<byte[]>();
            this.commandName = name;
            this.command = sc;
            this.callBackMethod = c;
            this.updateProgressFlg = update;
            this.commandCode = (byte)sc;
            this.stFlg = false;
        }
        #endregion //Constructor

        #region Method

        /// <summary>
        /// Sends command to receive data, and respond is receiving.
        /// </summary>
        public override void WorkMethod()
        {
            try
            {
                Device.DeviceManager.Instance.Enter();
                base.threadResult = StickwriterResult.NormalEnd;
                base.procResult = ProcessResult.NormalEnd;


                byte receiveCommandCode;
                byte[] receiveByteData;

                UInt32 receivedSize = 0;
                //Size of getting all descriptor. Update if Device descriptor sent.
                UInt32 totalSize = 3328;

                //Command sending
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

                //Receiving command
                if (this.threadResult == StickwriterResult.NormalEnd)
                {
                    try
                    {
                        receiveByteData = Receive(out receiveCommandCode);
                        if (receiveByteData == null)
                        {
                            this.threadResult = StickwriterResult.OtherError;
                            this.procResult = ProcessResult.USBReadErr;
                            // Returns before the callback when the first reply fails, so the
                            // caller gets no notification on this path.
                            return;
                        }
                    }
                    catch (TimeoutException)
                    {
                        this.threadResult = StickwriterResult.OtherError;
                        this.procResult = ProcessResult.USBTimeoutErr;
                        return;
                    }

                    // A first byte of 1 means OK; other values are mapped to StickwriterResult
                    // when defined there, and the method returns without calling back.
                    if (receiveByteData[0] != (byte)StickwriterResult.NormalEnd)
                    {
                        //Not good
                        if (Enum.IsDefined(typeof(StickwriterResult), receiveByteData[0]))
                        {
                            this.threadResult = (StickwriterResult)receiveByteData[0];
                        }
                        else
                        {
                            this.threadResult = StickwriterResult.OtherError;
                        }

                        return;
                    }
                    else
                    {
                        // With no parameter files, the device returns OK and 0x00 in byte 1; the
                        // method returns before the data loop and without calling back.
                        if (this.command == StickwriterCommandCode.GetParameterFileNameList &&
                            receiveByteData[1] == byte.MinValue)
                        {
                            //Exception for GetParameterFileNameList. 
                            //When no paramter data in directory, it responses "OK" and ByteData[1]=INFO_NOT_FOUND(0x00),
                            //When has paramter data in directory, it responses only "OK".
                            return;
                        }

                        // This branch runs only when byte 0 is NormalEnd, so the
                        // HexFileSecurityError check never matches here.
                        if (this.command == StickwriterCommandCode.GetHexFileData &&
                            receiveByteData[0] == (byte)StickwriterResult.HexFileSecurityError)
                        {
                            //Only for reading HEX files.
                            this.threadResult = StickwriterResult.HexFileSecurityError;
                            return;
                        }

                        // This branch also runs only when byte 0 is NormalEnd, so the
                        // SettingFileNotFound check never matches here.
                        if (this.command == StickwriterCommandCode.GetSettingFileData &&
                            receiveByteData[0] == (byte)StickwriterResult.SettingFileNotFound)
                        {
                            //Only for setting files
                            this.threadResult = StickwriterResult.SettingFileNotFound;
                            return;
                        }

                        //The size of data to get data.
                        if (this.command == StickwriterCommandCode.GetParameterFileData ||
                            this.command == StickwriterCommandCode.GetSettingFileData)
                        {
                            totalSize = 16384;
                        }
                        else if (this.command == StickwriterCommandCode.GetHexFileName)
                        {
                            totalSize = 531;
                        }
                        else if (this.command == StickwriterCommandCode.GetHexFileData)
                        {
                            totalSize = 65536;
                        }
                        
                        // Counts data packets received so the second packet of a hex transfer can
                        // be found.
                        Int32 receivedTimes = 0;
                        while (true)
                        {
                            //Receive data
                            if (!Send(StickwriterCommandCode.DataRequest))
                            {
                                this.threadResult = StickwriterResult.OtherError;
                                this.procResult = ProcessResult.USBWriteErr;
                                this.callBackMethod(StickwriterResult.OtherError, this.receiveData);
                                this.DisplayProgressReset();
                                break;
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
                                        break;
                                    }
                                }
                                catch (TimeoutException)
                                {
                                    //Timeout
                                    this.threadResult = StickwriterResult.OtherError;
                                    this.procResult = ProcessResult.USBTimeoutErr;
                                    this.callBackMethod(StickwriterResult.OtherError, this.receiveData);
                                    break;
                                }
                                
                                
                                // The completion packet ends the loop and is not added to
                                // receiveData.
                                if (receiveCommandCode == (byte)StickwriterCommandCode.DataEnd)
                                {
                                    //Receiving complete
                                    this.threadResult = StickwriterResult.NormalEnd;
                                    this.DisplayProgress(commandName + " " + StickWriterMessageResources.ProgressCommandCompletion,
                                        receivedSize, totalSize);

                                    this.callBackMethod(this.threadResult, this.receiveData);
                                    break;
                                }

                                //Successfully receiving
                                this.receiveData.Add(receiveByteData);
                                receivedSize += (uint)receiveByteData.Length;

                                receivedTimes++;

                                // In a hex transfer the second data packet carries a result byte
                                // and the hex size.
                                if (this.command == StickwriterCommandCode.GetHexFileData &&
                                    receivedTimes == 2)
                                {
                                    //GetHexFileData second receiving

                                    //Check the processing result
                                    if (receiveByteData[0] != 0x00)
                                    {
                                        //some error occurs
                                        this.threadResult = StickwriterResult.OtherError;
                                        this.callBackMethod(this.threadResult, this.receiveData);
                                        break;
                                    }
                                    else
                                    {

                                        //Get the hex data size
                                        byte[] hexSize = new byte[4];
                                        // Reads bytes 9 to 12 as a big-endian size and reverses
                                        // them for BitConverter on a little-endian machine; for
                                        // example 00 01 00 00 gives 65536.
                                        System.Array.Copy(receiveByteData, 9, hexSize, 0, hexSize.Length);
                                        System.Array.Reverse(hexSize);
                                        totalSize = BitConverter.ToUInt32(hexSize, 0);
                                    }
                                }

                                //Update progress bar.
                                DisplayProgress(commandName + " " +
                                    StickWriterMessageResources.ProgressCommandRunning,
                                    receivedSize, totalSize);
                            }
                        }

                        //Refresh the progress bar.
                        this.DisplayProgressReset();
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
