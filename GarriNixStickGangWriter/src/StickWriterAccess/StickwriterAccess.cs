namespace GarriNix.StickGangWriter.StickWriterAccess
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using GarriNix.StickGangWriter.HexFileManagement;
    using GarriNix.StickGangWriter.HexFileManagement.HexFileConverter;
    using GarriNix.StickGangWriter.Messaging;
    using GarriNix.StickGangWriter.OrgException;
    using GarriNix.StickGangWriter.SettingFileSelect;
    using GarriNix.StickGangWriter.Setup;
    using GarriNix.StickGangWriter.Setup.enumType;

    /// <summary>
    /// This class processes StickwriterAccess.
    /// </summary>
    public class StickwriterAccess
    {
        /// <summary>
        /// Define the length file name.
        /// </summary>
        public static readonly int SET_FILENAME_MAXLEN = 32;

        /// <summary>
        /// Defines the second buffer offset location in the hex info buffer
        /// </summary>
        private const byte HEX_SLOT2_OFFSET = 8;

        /// <summary>
        /// Background worker delclaration
        /// </summary>
        private BackgroundWorker bgWorker = null;

        /// <summary>
        /// Communcation response list
        /// </summary>
        private List<byte[]> receiveDataList = null;

        /// <summary>
        /// StickwriterAccess instance
        /// </summary>
        private static StickwriterAccess instance = null;

        /// <summary>
        /// Define the flag to check whether start up command is sent or not.
        /// </summary>
        private bool startupCommandSend = false;

        /// <summary>
        /// DefaultSettingFileInformation Change Event.
        /// </summary>
        private event DefaultSettingFileInformationChanged defaultSettingFileChangeEvent;

        /// <summary>
        /// Progress message change Event.
        /// </summary>
        private event ProgressMessageChanged messageChangeEvent;

        #region instance
        /// <summary>
        /// Gets the StickwriterAccess instance
        /// </summary>
        public static StickwriterAccess Instance
        {
            // Lazy singleton: Initialize runs only on the first access that finds no instance, and
            // it opens the USB device.
            get
            {
                if (instance == null)
                {
                    instance = new StickwriterAccess();
                    instance.Initialize();
                }
                
                return instance;
            }
        }
        #endregion

        /// <summary>
        /// Prevents a default instance of the <see cref="StickwriterAccess"/> class from being created.
        /// </summary>
        private StickwriterAccess()
        {
            // Every command that needs startup data checks this flag; only StartCommand sets it,
            // and only after a full status reply has been parsed.
            this.startupCommandSend = false;
        }

        /// <summary>
        /// Initialize Procedure
        /// </summary>
        private void Initialize()
        {
            // Receive Data List
            this.receiveDataList = new List<byte[]>();

            // When the current device does not open, check whether an older-type device is
            // attached; both branches end startup by throwing, so no event handlers are attached
            // after a failure.
            if (Ftdi.Open() != Ftdi.FTStatus.FT_OK)
            {
                // NOT INITIALIZED YET
                if (Ftdi.OldCheck() == Ftdi.FTStatus.FT_OK)
                {
                    // OLD SERIAL FOUND. ASK TO UPDATE
                    if (MessageBox.Show(StickWriterMessageResources.MessageStickWriterVerUp, StickWriterMessageResources.MessageBoxTitleConfirmation, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        // Set GangVerUp before ShowDialog so the dialog starts in gang-update
                        // mode.
                        VerUpForm.Instance.GangVerUp = true;
                        VerUpForm.Instance.ShowDialog();
                    }

                    // END UPDATE
                    throw new ApplicationException("StickWriterEnd");
                }

                // ANY OTHER ERROR, INITIAL ERROR
                throw new InvalidOperationException("StickwriterAccess");
            }
            
            // EVENT HANDLERS
            this.defaultSettingFileChangeEvent += new DefaultSettingFileInformationChanged(MainForm.Instance.DefaultSettingFileInformationChangedHandler);
            // Both handlers belong to the MainForm singleton, so MainForm.Instance must be usable
            // before the first access to StickwriterAccess.Instance.
            this.messageChangeEvent += new ProgressMessageChanged(MainForm.Instance.ProgressMessageChangeHandler);
        }

        /// <summary>
        /// This method provides response processing
        /// </summary>
        /// <param name="result">communication result</param>
        /// <param name="receiveData">receiving data</param>
        public void CommandCallBack(StickwriterResult result, List<byte[]> receiveData)
        {
            // A null reply empties the current list in place and keeps the list object itself,
            // because other code holds and clears this same list.
            if (receiveData == null)
            {
                if (this.receiveDataList != null)
                {
                    // CLEAR EXISTING RECEIVE DATA
                    this.receiveDataList.Clear();
                }
                
                return;
            }

            // The list is replaced by reference, not copied: from here on receiveDataList is the
            // caller's list, and a later Clear() empties that list too.
            this.receiveDataList = receiveData;
        }

        /// <summary>
        /// This method business Processing Method for Background Work.
        /// </summary>
        /// <param name="sender">Defines the object raising the event.</param>
        /// <param name="e">Defines the empty arguments.</param>
        private void BackGroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            // The argument must be a WorkThread subclass such as DataReceive or DataSendNoWait;
            // any other type fails this cast.
            WorkThread workTread = (WorkThread)e.Argument;

            // The event is raised without a null check; it only works because Initialize attached
            // MainForm's handler.
            this.messageChangeEvent(workTread.CommandName + " " + StickWriterMessageResources.ProgressCommandRunning, EventArgs.Empty);
            // WorkMethod runs on the worker thread, and the command's results are read from saCmd
            // only after it returns.
            workTread.WorkMethod();
            
            // LOAD STICK ACCESS RESULT
            e.Result = new StickWriterAccessResult(
                workTread.ThreadResult, 
                workTread.ProcResult, 
                workTread.CommandCode, 
                workTread.STFlg);
            
            // CHECK WORKTHREAD RESULT
            if (workTread.ThreadResult == StickwriterResult.NormalEnd)
            {
                // NORMAL END
                this.messageChangeEvent(workTread.CommandName + " " + StickWriterMessageResources.ProgressCommandCompletion, EventArgs.Empty);
            }
            else
            {
                // ERROR
                this.messageChangeEvent(workTread.CommandName + " " + StickWriterMessageResources.ProgressCommandFailure, EventArgs.Empty);
            }
        }

        #region Communication process
        /// <summary>
        /// This method checks for an old FTDI device.
        /// </summary>
        public Ftdi.FTStatus checkFtdi()
        {
            return Ftdi.OldCheck();
        }

        /// <summary>
        /// This method closes the FTDI device.
        /// </summary>
        public bool ftdiClose()
        {
            if (Ftdi.Close() != Ftdi.FTStatus.FT_OK)
            {
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// This method opens the FTDI device.
        /// </summary>
        public bool FtdiOpen()
        {
            if (Ftdi.Open() != Ftdi.FTStatus.FT_OK)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// This method opens an old FTDI device.
        /// </summary>
        public bool FtdiOldOpen()
        {
            if (Ftdi.OldOpen() != Ftdi.FTStatus.FT_OK) 
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets the start up data.
        /// </summary>
        /// <param name="sender">Defines the object raising the event.</param>
        /// <param name="e">Defines the DoWorkEventArgs.</param>
        public void GetStartUpData(object sender, DoWorkEventArgs e)
        {
            try
            {
                // SET STICK COMMUNICATION TIMEOUT TO CONTACT STICKS FOR THE FIRST TIME
                Ftdi.SetTimeoutNum(0);
                
                string msg = StickWriterMessageResources.ProgressInitialization;
                
                // SEND OPERATING STATUS COMMAND
                StickWriterAccessResult result = this.StartCommand();
                StickWriterAccessErrProc saEr;
                if (StickwriterResult.NormalEnd != result.AccessStickWriterResult)
                {
                    // SET STICK ERRORPROCESSING INSTANCE
                    saEr = new StickWriterAccessErrProc(result, this.startupCommandSend);
                    
                    // RESULT PROCESSING
                    saEr.resultDialogMsgDisp();
                    // The startup error result goes back to the caller only after the user has
                    // seen the error dialog.
                    e.Result = result.AccessStickWriterResult;
                    return;
                }

                // When gang or stick firmware is old, the device is closed and NormalEnd is
                // reported, so the caller can go on to the update path without the remaining
                // startup reads.
                if (StickwriterInfo.Instance.checkOldGANGFirmVersion() || StickwriterInfo.Instance.checkOldSWFirmVersion())
                {
                    this.ftdiClose();
                    e.Result = StickwriterResult.NormalEnd;
                    return;
                }

                // SHARED PROGRAM REFERENCE COMMAND
                result = StickwriterInfo.Instance.PrmFileNameListLoad();
                StickWriterAccessErrProc saEr2;
                if (StickwriterResult.NormalEnd != result.AccessStickWriterResult)
                {
                    // READ ERROR
                    saEr2 = new StickWriterAccessErrProc(result);
                    saEr2.resultDialogMsgDisp();
                    e.Result = result.AccessStickWriterResult;
                    return;
                }

                // StartCommand stored the device's default number minus one, so adding one gives
                // back the device's 1-based setting file number again.
                result = this.GetSettingFileData(StickwriterInfo.Instance.DefaultSetFileNo + 1, true);
                if (result.AccessStickWriterResult == StickwriterResult.NormalEnd)
                {
                    // SUCCESS IN READING FILES
                    byte[] data = (byte[])result.ReturnObject;
                    // Only a setting file of exactly 16384 bytes is treated as valid. Any other
                    // size is erased and the default is cleared.
                    if (data.Length == 16384)
                    {
                        // APPLICABLE DATA SIZE
                        
                        // LOAD UNIQUE NUMBER
                        uint unitNo = BitConverter.ToUInt32(data, 6);
                        result = this.GetParameterFileData(unitNo, false);
                        if (result.AccessStickWriterResult != StickwriterResult.NormalEnd)
                        {
                            // ERROR READING PARAMETER FILE
                            saEr = new StickWriterAccessErrProc(result);
                            saEr.resultDialogMsgDisp();
                            e.Result = result.AccessStickWriterResult;
                            return;
                        }
                        
                        byte[] paramData = (byte[])result.ReturnObject;
                        Setup.SetupInfo setup = Setup.SetupInfoFactroty.Instance.CreateInstance(paramData, data);
                        // A non-null setup tells MainForm to show the loaded default. The other
                        // branches pass null, which starts the first-time selection dialog.
                        this.defaultSettingFileChangeEvent(setup, EventArgs.Empty);
                    }
                    else
                    {
                        // DEFAULT SETTING FILE FORMAT IS ERROR
                        if (StickwriterInfo.Instance.DefaultSetFileNo + 1 != 0xff)
                        {
                            this.EraseSettingFile(StickwriterInfo.Instance.DefaultSetFileNo + 1);
                        }

                        // START UP SEQUENCE1 DIALOG DISPLAY.
                        this.defaultSettingFileChangeEvent(null, EventArgs.Empty);

                        // ERRORED SETTING FILE IS ERASED
                        StickwriterInfo.Instance.DefaultSetFileNo = 0xff;
                    }
                }
                else
                {
                    // ERROR OCCURRED WHEN READING DATA
                    if (result.AccessStickWriterResult != StickwriterResult.SettingFileNotFound)
                    {
                        // DETERMINE ERROR CODE AND READ RETURN VALUE
                        saEr2 = new StickWriterAccessErrProc(result);
                        saEr2.resultDialogMsgDisp();
                        
                        // DELETE DATA OF ERROR AREA
                        this.EraseSettingFile(StickwriterInfo.Instance.DefaultSetFileNo + 1);
                        // The user is only allowed to go on past a read error when the error
                        // handler does not ask for an exit.
                        if (saEr2.ExitFlg)
                        {
                            e.Result = result.AccessStickWriterResult;
                            return;
                        }
                    }

                    // START UP SEQUENCE1 DIALOG DISPLAY.
                    this.defaultSettingFileChangeEvent(null, EventArgs.Empty);

                    // ERROR OCCURRED IN DEFAULT SETTING FILE
                    StickwriterInfo.Instance.DefaultSetFileNo = 0xff;
                }
                
                // READ HEXFILE LIST
                result = this.GetHexFileInformation(false);
                // The hex list result is kept separately so that an error the handler lets through
                // can be reported as NormalEnd.
                StickwriterResult resReturn = result.AccessStickWriterResult;
                if (result.AccessStickWriterResult != StickwriterResult.NormalEnd)
                {
                    StickWriterAccessErrProc saEr3 = new StickWriterAccessErrProc(result);
                    saEr3.resultDialogMsgDisp();
                    if (!saEr3.ExitFlg)
                    {
                        resReturn = StickwriterResult.NormalEnd;
                    }
                }
                
                // SET 60 SECOND TIMEOUT
                Ftdi.SetTimeoutNum(60000);
                e.Result = resReturn;
            }
            catch (TimeoutException)
            {
                // TIMEOUT ERROR
                MessageBox.Show(StickWriterMessageResources.MessageTargetTimeoutRetry, StickWriterMessageResources.MessageBoxTitleWarning, MessageBoxButtons.OK, MessageBoxIcon.Error);

                // CLOSE IF TIMEOUT ERROR
                Application.Exit();
            }
            catch (StickWriterGuiException)
            {
                // Cancel quits. OK erases the default setting file that could not be parsed and
                // then quits, so the next launch starts without it.
                if (MessageBox.Show(StickWriterMessageResources.MessageDefaultSettingFileError, StickWriterMessageResources.MessageBoxTitleError, MessageBoxButtons.OKCancel, MessageBoxIcon.Error) == DialogResult.Cancel)
                {
                    // APPLICATION EXIT
                    Application.Exit();
                }
                else
                {
                    // OCCURS WHEN ERROR IN READ DATA FORMAT OF DEFAULT SETTING FILE
                    
                    // DETETES ERROR SETTING AND USERS RESTART.
                    this.EraseSettingFile(StickwriterInfo.Instance.DefaultSetFileNo + 1);

                    MessageBox.Show(StickWriterMessageResources.MessageDefaultSettingfileDeletedAndRestart, StickWriterMessageResources.MessageBoxTitleError, MessageBoxButtons.OK, MessageBoxIcon.Information);

                    Application.Exit();
                }
            }
            catch (Exception)
            {
                // ALL OTHER ERRORS
                MessageBox.Show(StickWriterMessageResources.UnknownError, StickWriterMessageResources.MessageBoxTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
            }
        }

        /// <summary>
        /// This method start Up GangVerUp Process.
        /// </summary>
        public StickwriterResult StartUpGangVerUp()
        {
            try
            {
                string msg = StickWriterMessageResources.ProgressInitialization;
                
                // SEND START UP COMMAND
                StickWriterAccessResult result = this.StartCommand();
                if (StickwriterResult.NormalEnd != result.AccessStickWriterResult)
                {
                    // Passing startupCommandSend lets the error handler tell apart a failure on
                    // first contact from one after a good startup.
                    StickWriterAccessErrProc saEr = new StickWriterAccessErrProc(result, this.startupCommandSend);
                    saEr.resultDialogMsgDisp();
                }

                return result.AccessStickWriterResult;
            }
            catch (Exception)
            {
                MessageBox.Show(StickWriterMessageResources.UnknownError, StickWriterMessageResources.MessageBoxTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // This point is only reached after an unexpected exception; a command failure returns
            // its own result above.
            return StickwriterResult.OtherError;
        }

        /// <summary>
        /// Setting file processing
        /// </summary>
        /// <param name="sender">Defines the object raising the event.</param>
        /// <param name="e">Defines the DoWorkEventArgs.</param>
        public void SetSettingFileData(object sender, DoWorkEventArgs e)
        {
            // Only an exact SettingFileDownloadData is accepted; a subclass also fails this type
            // check.
            if (typeof(SettingFileDownloadData) != e.Argument.GetType())
            {
                // ARGUMENT ERROR
                e.Result = StickwriterResult.OtherError;
                return;
            }

            // SETTING FILE DATA
            SettingFileDownloadData sfData = (SettingFileDownloadData)e.Argument;
            
            // SET SETTING FILE
            StickWriterAccessResult result = this.SettingFileDownload(sfData);
            StickWriterAccessErrProc saEr;
            if (result.AccessStickWriterResult != StickwriterResult.NormalEnd)
            {
                saEr = new StickWriterAccessErrProc(result);
                saEr.resultDialogMsgDisp();
                // If the error handler does not ask for an exit, the download failure is reported
                // as NormalEnd so the caller keeps running.
                if (!saEr.ExitFlg)
                {
                    e.Result = StickwriterResult.NormalEnd;
                    return;
                }

                e.Result = result.AccessStickWriterResult;
                return;
            }

            // SEND OPERATIONAL START COMMAND
            result = this.StartCommand();
            StickWriterAccessErrProc saEr2;
            if (result.AccessStickWriterResult != StickwriterResult.NormalEnd)
            {
                saEr2 = new StickWriterAccessErrProc(result);
                saEr2.resultDialogMsgDisp();
                e.Result = result.AccessStickWriterResult;
                return;
            }

            // LOAD UNIQUE NUMBER
            uint unitNo = BitConverter.ToUInt32(sfData.Data, 6);
            result = this.GetParameterFileData(unitNo, false);
            StickWriterAccessErrProc saEr3;
            if (result.AccessStickWriterResult != StickwriterResult.NormalEnd)
            {
                saEr3 = new StickWriterAccessErrProc(result);
                saEr3.resultDialogMsgDisp();
                e.Result = result.AccessStickWriterResult;
                return;
            }
            
            byte[] returnObj = (byte[])result.ReturnObject;
            var setup = Setup.SetupInfoFactroty.Instance.CreateInstance(returnObj, sfData.Data);
            // MainForm is told about the new setup only after both the setting file and its
            // parameter file have loaded.
            this.defaultSettingFileChangeEvent(setup, EventArgs.Empty);
            e.Result = result.AccessStickWriterResult;
        }

        /// <summary>
        /// This method perform stickwriter start up command.
        /// </summary>
        /// <returns>start up operation status</returns>
        private StickWriterAccessResult StartCommand()
        {
            // CLEAR LIST
            this.receiveDataList.Clear();

            StickWriterAccessResult staResult = null;
            try
            {
                // Startup contact uses timeout 0. The finally block always puts back 60 000, even
                // when parsing the reply throws.
                Ftdi.SetTimeoutNum(0);
                DataReceive saCmd = new DataReceive(StickWriterMessageResources.ProgressInitialization, StickwriterCommandCode.StartUp, new CallBack(this.CommandCallBack));
                saCmd.WorkMethod();
                
                // SET RETURN VALUE
                staResult = new StickWriterAccessResult(saCmd.ThreadResult, saCmd.ProcResult, saCmd.CommandCode, saCmd.STFlg);
                if (staResult.AccessStickWriterResult != StickwriterResult.NormalEnd)
                {
                    // RESPONSE ERROR
                    return staResult;
                }

                // OPERATING STATUS SET SETTER
                StickwriterInfo.Instance.RotarySwNo = this.receiveDataList[1][1];
                
                // +1 VALUE IS FOR DELETION IN CASE THERE IS ERROR
                int dSetFileNo = this.receiveDataList[1][2] - 1;
                StickwriterInfo.Instance.DefaultSetFileNo = (byte)dSetFileNo;
                
                // FIRMWARE VERSION
                StickwriterInfo.Instance.SetGangFirmVersion(this.receiveDataList[1][4], this.receiveDataList[1][3]);
                // Eight stick firmware versions are stored as byte pairs at offsets 5 to 20. Stick
                // i uses bytes 5+2i and 6+2i, so stick 7 uses bytes 19 and 20.
                for (int i = 0; i < StickwriterInfo.STICKWRITER_MAX_NUM; i++)
                {
                    StickwriterInfo.Instance.SetSWFirmVersion(i, this.receiveDataList[1][5 + (i * 2)], this.receiveDataList[1][6 + (i * 2)]);
                }

                // BUILD VERSION
                StickwriterInfo.Instance.GangFwBuildVersion = BitConverter.ToUInt16(this.receiveDataList[1], 21);
                for (int i = 0; i < StickwriterInfo.STICKWRITER_MAX_NUM; i++)
                {
                    // Stick build versions start at offset 23 and are big-endian: the byte order
                    // is swapped before the little-endian ToUInt16. For example, bytes 01 02 give
                    // 0x0102.
                    byte[] buildData = new byte[] { this.receiveDataList[1][24 + (i * 2)], this.receiveDataList[1][23 + (i * 2)] };
                    StickwriterInfo.Instance.SetSWFirmBuildVersion(i, BitConverter.ToUInt16(buildData, 0));
                }
                
                // DEVICE LIST
                if (57 < this.receiveDataList[1].Length)
                {
                    for (int i = 0; i < StickwriterInfo.STICKWRITER_MAX_NUM; i++)
                    {
                        StickwriterInfo.Instance.Devices[i] = this.receiveDataList[1][57 + i];
                    }
                }

                // The flag is set only after every field above parsed without an exception.
                this.startupCommandSend = true;
            }
            finally
            {
                Ftdi.SetTimeoutNum(60000);
            }

            return staResult;
        }

        /// <summary>
        /// This method gets the settings file.
        /// </summary>
        /// <param name="settingFileNo">Specify the setting no</param>
        /// <param name="updateProgress">Update Progress</param>
        /// <returns>the setting file data</returns>
        private StickWriterAccessResult GetSettingFileData(int settingFileNo, bool updateProgress)
        {
            // The result is created before the checks so that every early return carries the
            // requested number.
            StickWriterAccessResult staResult = new StickWriterAccessResult((byte)settingFileNo, false);

            // Reading needs the startup status first; without it an empty array is returned with
            // StartupNoSendErr.
            if (!this.startupCommandSend)
            {
                // WHEN START COMMAND IS NOT EXECUTED
                staResult.AccessStickWriterResult = StickwriterResult.OtherError;
                staResult.AccessProcResult = ProcessResult.StartupNoSendErr;
                staResult.ReturnObject = new byte[0];
                return staResult;
            }

            // 0xff means no default setting file. It counts as success with an empty array, which
            // is why callers may see a length of 0 here.
            if (settingFileNo == 0xff)
            {
                // DEFAULT SETTING FILE NO IS FF, NO RETURN NEEDED
                staResult.AccessStickWriterResult = StickwriterResult.NormalEnd;
                staResult.AccessProcResult = ProcessResult.NormalEnd;
                staResult.ReturnObject = new byte[0];
                return staResult;
            }

            // Valid setting file numbers are 1 to 8. Anything else returns SetFileNoErr without
            // talking to the device.
            if (settingFileNo <= 0 || settingFileNo > StickwriterInfo.SETTINGFILE_NO_MAX)
            {
                staResult.AccessStickWriterResult = StickwriterResult.OtherError;
                staResult.AccessProcResult = ProcessResult.SetFileNoErr;
                staResult.ReturnObject = new byte[0];
                return staResult;
            }

            // CLEAR LIST
            this.receiveDataList.Clear();

            string msg = StickWriterMessageResources.ProgressSettingFileUpload;
            
            // READ SETTING FILE
            DataReceive saCmd = new DataReceive(msg, StickwriterCommandCode.GetSettingFileData, new CallBack(this.CommandCallBack), updateProgress, new byte[] { (byte)settingFileNo });
            saCmd.WorkMethod();
            
            // SET RETURN VALUE
            staResult.AccessStickWriterResult = saCmd.ThreadResult;
            staResult.AccessProcResult = saCmd.ProcResult;
            if (saCmd.ThreadResult != StickwriterResult.NormalEnd)
            {
                // RESPONSE ERROR
                staResult.ReturnObject = new byte[0];
            }
            else
            {
                // The blocks are joined twice, which gives two separate arrays: one is kept in
                // SetAndPrmData and one is handed to the caller.
                SetAndPrmData.SettingFile = StickwriterAccess.ByteArrayListToByteArray(this.receiveDataList);
                staResult.ReturnObject = StickwriterAccess.ByteArrayListToByteArray(this.receiveDataList);
            }

            return staResult;
        }

        /// <summary>
        /// This method gets the settings file.
        /// </summary>
        /// <param name="sender">Defines the object raising the event.</param>
        /// <param name="e">Defines the DoWorkEventArgs.</param>
        public void GetSettingFileData(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The target path is read from the save dialog, so the dialog must have been
                // closed with a file chosen before this worker starts.
                string filePath = MainForm.Instance.saveFileDialog.FileName;
                int settingFileNo = (int)e.Argument;
                StickWriterAccessResult result = this.GetSettingFileData(settingFileNo, true);
                if (result.AccessStickWriterResult == StickwriterResult.NormalEnd)
                {
                    byte[] data = (byte[])result.ReturnObject;
                    // WriteAllBytes creates the file or overwrites it with the raw setting file
                    // bytes.
                    File.WriteAllBytes(filePath, data);
                    
                    e.Result = StickwriterResult.NormalEnd;
                    this.messageChangeEvent(StickWriterMessageResources.ProgressSettingFileUpload + " " + StickWriterMessageResources.ProgressCommandCompletion, EventArgs.Empty);
                }
                else
                {
                    StickWriterAccessErrProc saEr = new StickWriterAccessErrProc(result);
                    saEr.resultDialogMsgDisp();
                    // An error the handler lets through is reported as NormalEnd, but the progress
                    // message still says it failed.
                    if (!saEr.ExitFlg)
                    {
                        e.Result = StickwriterResult.NormalEnd;
                    }
                    else
                    {
                        e.Result = result.AccessStickWriterResult;
                    }

                    this.messageChangeEvent(StickWriterMessageResources.ProgressSettingFileUpload + " " + StickWriterMessageResources.ProgressCommandFailure, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                e.Result = StickwriterResult.OtherError;
                // Only the message is passed on to the worker's completion; the original exception
                // type and stack trace are lost.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// This method update the firmware version.
        /// </summary>
        /// <param name="sender">Defines the object raising the event.</param>
        /// <param name="e">Defines the DoWorkEventArgs.</param>
        public void GangFirmWareVersionUp(object sender, DoWorkEventArgs e)
        {
            List<byte[]> requestData = (List<byte[]>)e.Argument;

            try
            {
                string msg = StickWriterMessageResources.ProgressFirmwareUpdate;
                
                // CONFIRM GANG 
                DataSend saCmd = new DataSend(msg, StickwriterCommandCode.GangFirmwareVersionUp, new CallBack(this.CommandCallBack), requestData);
                saCmd.WorkMethod();
                
                // SET RETURN VALUE
                StickWriterAccessResult staResult = new StickWriterAccessResult(saCmd.ThreadResult, saCmd.ProcResult, saCmd.CommandCode, saCmd.STFlg);
                
                // CHECK WORKTHREAD RESULT
                Thread.Sleep(3500);
                e.Result = staResult;
            }
            catch (TimeoutException timeoutEx)
            {
                // TIMEOUT OCCURS
                e.Result = new StickWriterAccessResult(StickwriterResult.OtherError, ProcessResult.USBTimeoutErr, (byte)StickwriterCommandCode.GangFirmwareVersionUp, false);
                return;
            }
            catch (Exception ex)
            {
                // FIRMWARE UPDATE COMMAND ERROR
                e.Result = new StickWriterAccessResult(StickwriterResult.OtherError, (ProcessResult)1, (byte)StickwriterCommandCode.GangFirmwareVersionUp, false);
                return;
            }
        }

        /// <summary>
        /// This method update the firmware version.
        /// </summary>
        /// <param name="firmwareData">firmware data</param>
        /// <returns> return of firmware write.</returns>
        public StickWriterAccessResult GangFirmWareVersionUp(List<byte[]> firmwareData)
        {
            string msg = "Gang Firmware Update Command";
            
            // UPDATE FIRMWARE
            DataSend saCmd = new DataSend(msg, StickwriterCommandCode.GangFirmwareVersionUp, new CallBack(this.CommandCallBack), firmwareData);
            saCmd.WorkMethod();
            // Same 3.5-second wait after the transfer as the worker version above.
            System.Threading.Thread.Sleep(3500);
            
            // SET RETURN VALUE
            return new StickWriterAccessResult(saCmd.ThreadResult, saCmd.ProcResult, saCmd.CommandCode, saCmd.STFlg);
        }

        /// <summary>
        /// This method update the firmware version.
        /// </summary>
        /// <param name="sender">Defines the object raising the event.</param>
        /// <param name="e">Defines the DoWorkEventArgs.</param>
        public void FirmWareVersionUp(object sender, DoWorkEventArgs e)
        {
            List<byte[]> requestData = (List<byte[]>)e.Argument;

            try
            {
                string msg = StickWriterMessageResources.ProgressFirmwareUpdate;

                // CONFIRM GANG
                DataSend saCmd = new DataSend(msg, StickwriterCommandCode.SWFirmwareVersionUp, new CallBack(this.CommandCallBack), requestData);
                saCmd.WorkMethod();
                
                // CHECK WORKTHREAD RESULT
                System.Threading.Thread.Sleep(3500);
                StickWriterAccessResult staResult = new StickWriterAccessResult(saCmd.ThreadResult, saCmd.ProcResult, saCmd.CommandCode, saCmd.STFlg);
                e.Result = staResult;
            }
            catch (TimeoutException timeoutEx)
            {
                // TIMEOUT OCCURS
                StickWriterAccessResult staResult = new StickWriterAccessResult(StickwriterResult.OtherError, ProcessResult.USBTimeoutErr, (byte)StickwriterCommandCode.SWFirmwareVersionUp, false);
                e.Result = staResult;
                return;
            }
            catch (Exception ex)
            {
                // FIRMWARE UPDATE COMMAND ERROR
                StickWriterAccessResult staResult = new StickWriterAccessResult(StickwriterResult.OtherError, (ProcessResult)0, (byte)StickwriterCommandCode.SWFirmwareVersionUp, false);
                e.Result = staResult;
                return;
            }
        }

        /// <summary>
        /// This method update the firmware version.
        /// </summary>
        /// <param name="firmwareData">firmware data</param>
        /// <returns>return of firmware write.</returns>
        public StickWriterAccessResult FirmWareVersionUp(List<byte[]> firmwareData)
        {
            string msg = "Firmware Update Command";
            
            // UPDATE FIRMWARE
            DataSend saCmd = new DataSend(msg, StickwriterCommandCode.SWFirmwareVersionUp, new CallBack(this.CommandCallBack), firmwareData);
            saCmd.WorkMethod();
            
            // CHECK WORKTHREAD RESULT
            System.Threading.Thread.Sleep(3500);
            return new StickWriterAccessResult(saCmd.ThreadResult, saCmd.ProcResult, saCmd.CommandCode, saCmd.STFlg);
        }

        /// <summary>
        /// This method download parameter file.
        /// </summary>
        /// <param name="sender">Defines the object raising the event.</param>
        /// <param name="e">Defines the DoWorkEventArgs.</param>
        public void ParameterFileDownload(object sender, DoWorkEventArgs e)
        {
            // A wrong argument type becomes null through "as" and is reported as OtherError
            // instead of throwing.
            ParameterFileDownloadData ppData = e.Argument as ParameterFileDownloadData;
            if (ppData == null)
            {
                e.Result = StickwriterResult.OtherError;
                return;
            }

            // CLEAR LIST
            this.receiveDataList.Clear();

            string msg = StickWriterMessageResources.ProgressParameterFileDownload;

            // READ PARAMETER FILE
            DataSend saCmd = new DataSend(msg, StickwriterCommandCode.SetParameterFileData, new CallBack(this.CommandCallBack), ppData.Data, BitConverter.GetBytes(ppData.PNo));
            saCmd.WorkMethod();
            
            // SET RETURN VALUE
            StickWriterAccessResult staResult = new StickWriterAccessResult(saCmd.ThreadResult, saCmd.ProcResult, saCmd.CommandCode, saCmd.STFlg);
            if (saCmd.ThreadResult == StickwriterResult.NormalEnd)
            {
                // SUCCESSFUL. 
                // SAVE START UP COMMAND NO, SEND START UP COMMAND
                byte dSetFileNo = StickwriterInfo.Instance.DefaultSetFileNo;
                staResult = this.StartCommand();
                StickWriterAccessErrProc saEr;
                if (StickwriterResult.NormalEnd != staResult.AccessStickWriterResult)
                {
                    // RESULT PROCESSING
                    saEr = new StickWriterAccessErrProc(staResult);
                    saEr.resultDialogMsgDisp();
                }

                // The saved value is restored whether the new startup command worked or not.
                StickwriterInfo.Instance.DefaultSetFileNo = dSetFileNo;
            }
            else
            {
                // RESULT PROCESSING
                StickWriterAccessErrProc saEr = new StickWriterAccessErrProc(staResult);
                saEr.resultDialogMsgDisp();
            }

            // SEND RETURN VALUE
            e.Result = staResult.AccessStickWriterResult;
        }

        /// <summary>
        /// This method gets the parameter file name list.
        /// </summary>
        /// <param name="updateProgress">Update Progress</param>
        /// <returns>return the parameter file name list</returns>
        public StickWriterAccessResult GetParameterFileNameList(bool updateProgress)
        {
            Dictionary<uint, string> prmInfo = new Dictionary<uint, string>();

            // A null list would mean Initialize never ran; in that case, or before startup, every
            // status is 0xff and the dictionary is left empty.
            if (!this.startupCommandSend || this.receiveDataList == null)
            {
                // WHEN START COMMAND HAS NOT EXECUTED
                return new StickWriterAccessResult(StickwriterResult.OtherError, ProcessResult.OtherErr, (byte)StickwriterCommandCode.GetParameterFileNameList, false);
            }

            this.receiveDataList.Clear();

            string msg = StickWriterMessageResources.ProgressParameterFileNameListUpLoad;
            
            // READ SETTING FILE
            DataReceive saCmd = new DataReceive(msg, StickwriterCommandCode.GetParameterFileNameList, new CallBack(this.CommandCallBack), updateProgress);
            saCmd.WorkMethod();
            
            // SET RETURN VALUE
            StickWriterAccessResult staResult = new StickWriterAccessResult(saCmd.ThreadResult, saCmd.ProcResult, saCmd.CommandCode, saCmd.STFlg);
            if (saCmd.ThreadResult == StickwriterResult.NormalEnd)
            {
                foreach (byte[] buf in this.receiveDataList)
                {
                    // Each reply block is one entry: a 4-byte little-endian id, then a
                    // zero-terminated ASCII name starting at offset 4.
                    uint idKey = BitConverter.ToUInt32(buf, 0);
                    int sIndex = Array.FindIndex<byte>(buf, 4, delegate(byte b) { return b == 0; });
                    string value = Encoding.ASCII.GetString(buf, 4, sIndex - 4);
                    // Dictionary.Add throws on a duplicate id, so every id in one reply must be
                    // unique.
                    prmInfo.Add(idKey, value);
                }
            }

            // On failure the caller still gets an empty dictionary, not null.
            staResult.ReturnObject = prmInfo;
            return staResult;
        }

        /// <summary>
        /// This method set the default setting file which to be perform at start-up.
        /// </summary>
        /// <param name="settingFileNo">Setting File No.</param>
        /// <returns>the command response</returns>
        public StickwriterResult SetDefaultSettingFileNo(int settingFileNo)
        {
            // CHECK CORRECT RANGE
            if (settingFileNo <= 0 || settingFileNo > StickwriterInfo.SETTINGFILE_NO_MAX)
            {
                // Setting file numbers are 1-based, from 1 to 8.
                throw new ArgumentOutOfRangeException();
            }

            // CLEAR LIST
            this.receiveDataList.Clear();

            string msg = StickWriterMessageResources.ProgressSetDefaultSettingFile;
            
            // START UP SETTING FILE SETTING
            CommandResponse saCmd = new CommandResponse(msg, StickwriterCommandCode.SetDefaultSettingFileNo, new CallBack(this.CommandCallBack), new byte[] { (byte)settingFileNo });
            saCmd.WorkMethod();
            return saCmd.ThreadResult;
        }

        /// <summary>
        /// This method delete setting files.
        /// </summary>
        /// <param name="settingFileNo">Setting File No.</param>
        /// <returns>the command response</returns>
        public StickWriterAccessResult EraseSettingFile(int settingFileNo)
        {
            // CHECK CORRECT RANGE
            if (settingFileNo <= 0 || settingFileNo > StickwriterInfo.SETTINGFILE_NO_MAX)
            {
                // The same 1-to-8 range applies here; a value outside it throws before anything is
                // sent.
                throw new ArgumentOutOfRangeException();
            }

            // CLEAR LIST
            this.receiveDataList.Clear();

            string msg = StickWriterMessageResources.ProgressSettingFileDelete;
            
            // START UP SETTING FILE DELETION
            CommandResponse saCmd = new CommandResponse(msg, StickwriterCommandCode.EraseSettingFile, new CallBack(this.CommandCallBack), new byte[] { (byte)settingFileNo });
            saCmd.WorkMethod();

            // RETURN RESULT
            return new StickWriterAccessResult(saCmd.ThreadResult, saCmd.ProcResult, saCmd.CommandCode, saCmd.STFlg);
        }

        /// <summary>
        /// This method gets the setting file name list.
        /// </summary>
        /// <param name="progressUpdate">Progress Update</param>
        /// <returns>the setting file name list</returns>
        public StickWriterAccessResult GetSettingFileNameList(bool progressUpdate)
        {
            if (!this.startupCommandSend)
            {
                // WHEN START COMMAND IS NOT EXECUTED
                return new StickWriterAccessResult(StickwriterResult.OtherError, ProcessResult.StartupNoSendErr, new List<KeyValuePair<string, string>>(), (byte)StickwriterCommandCode.GetSettingFileName, false);
            }

            this.receiveDataList.Clear();

            string msg = StickWriterMessageResources.ProgressReadSettingFileList;
            
            // READ SETTING FILE
            DataReceive saCmd = new DataReceive(msg, StickwriterCommandCode.GetSettingFileName, progressUpdate, new CallBack(this.CommandCallBack));
            saCmd.WorkMethod();
            
            // SET RETURN VALUE
            StickWriterAccessResult staResult = new StickWriterAccessResult(saCmd.ThreadResult, saCmd.ProcResult, saCmd.CommandCode, saCmd.STFlg);
            if (saCmd.ThreadResult == StickwriterResult.NormalEnd)
            {
                List<KeyValuePair<string, string>> ret = new List<KeyValuePair<string, string>>();

                // Each reply block describes one setting file slot, and the list keeps slot order.
                // An empty key means the slot holds no file.
                for (int i = 0; i < this.receiveDataList.Count; i++)
                {
                    // The setting name is Shift_JIS text that starts at byte 1 and runs to the
                    // first zero, up to 32 bytes. For example, a zero at byte 10 gives a 9-byte
                    // name.
                    int fnIndex = Array.FindIndex<byte>(this.receiveDataList[i], 1, delegate(byte b) { return b == 0; });
                    if (fnIndex > SET_FILENAME_MAXLEN + 1)
                    {
                        fnIndex = SET_FILENAME_MAXLEN + 1;
                    }

                    Encoding enc = Encoding.GetEncoding("Shift_JIS");
                    string settingName = enc.GetString(this.receiveDataList[i], 1, fnIndex - 1);
                    
                    // The unique-number text is ASCII that starts at byte 33 and runs to the first
                    // zero, also capped at 32 bytes (bytes 33 to 64).
                    fnIndex = Array.FindIndex<byte>(this.receiveDataList[i], 33, delegate(byte b) { return b == 0; });
                    if (fnIndex > SET_FILENAME_MAXLEN + 33)
                    {
                        fnIndex = SET_FILENAME_MAXLEN + 33;
                    }

                    string uniqueNoName = Encoding.ASCII.GetString(this.receiveDataList[i], 33, fnIndex - 33);

                    ret.Add(new KeyValuePair<string, string>(settingName, uniqueNoName));
                }

                staResult.ReturnObject = ret;
            }
            else
            {
                staResult.ReturnObject = new List<KeyValuePair<string, string>>();
            }

            return staResult;
        }

        /// <summary>
        /// This method read the Default setting file which is performed when you start up.
        /// </summary>
        /// <returns>Settings File No</returns>
        public int GetDefaultSettingFileNo()
        {
            // Before startup this returns 0, which is outside the valid range of 1 to 8, so 0
            // means "unknown".
            if (!this.startupCommandSend)
            {
                // WHEN START COMMAND HAS NOT BEEN PERFORMED
                return 0;
            }

            // CLEAR LIST
            this.receiveDataList.Clear();

            string msg = StickWriterMessageResources.ProgressReadDefaultSettingFile;

            int settingFileNo;

            // START UP SETTING FILE READ
            CommandResponse saCmd = new CommandResponse(msg, StickwriterCommandCode.GetDefaultSettingFileNo, new CallBack(this.CommandCallBack));
            saCmd.WorkMethod();
            if (saCmd.ThreadResult == StickwriterResult.NormalEnd)
            {
                // IF READ IS SUCCESSFUL
                settingFileNo = this.receiveDataList[0][0];
            }
            else
            {
                settingFileNo = 0;
            }

            return settingFileNo;
        }

        /// <summary>
        /// This method perform the setting file download.
        /// </summary>
        /// <param name="sfData">Setting File Download Data</param>
        /// <returns>the download status</returns>
        private StickWriterAccessResult SettingFileDownload(SettingFileDownloadData sfData)
        {
            // PERFORM THE DOWNLOAD COMMNAD
            StickWriterAccessResult staResult = new StickWriterAccessResult((byte)StickwriterCommandCode.SetSettingFileData, false);
            // Without startup data the download is refused with StartupNoSendErr.
            if (!this.startupCommandSend)
            {
                // WHEN START COMMAND HAS NOT BEEN PERFORMED
                staResult.AccessStickWriterResult = StickwriterResult.OtherError;
                staResult.AccessProcResult = ProcessResult.StartupNoSendErr;
                return staResult;
            }

            string msg = StickWriterMessageResources.ProgressSettingFileDownload;
            
            // WRITE SETTING FILE DATA
            DataSend saCmd = new DataSend(msg, StickwriterCommandCode.SetSettingFileData, new CallBack(this.CommandCallBack), StickwriterAccess.ByteArrayToByteArrayList(sfData.Data), new byte[] { (byte)sfData.No });
            saCmd.WorkMethod();
            
            // PROCESS RETURN VALUE
            staResult.AccessStickWriterResult = saCmd.ThreadResult;
            staResult.AccessProcResult = saCmd.ProcResult;
            return staResult;
        }

        /// <summary>
        /// This method gets the HexFile info
        /// </summary>
        /// <param name="updateProgress">Update Progress</param>
        /// <returns>the HexFile info</returns>
        public StickWriterAccessResult GetHexFileInformation(bool updateProgress)
        {
            // SAVE REFERENCE
            HexFileManager hexDb = HexFileManager.Instance;
            if (!this.startupCommandSend)
            {
                // WHEN START COMMAND HAS NOT BEEN PERFORMED
                return new StickWriterAccessResult(StickwriterResult.StartUpCommandNotExecute, ProcessResult.StartupNoSendErr, (byte)StickwriterCommandCode.GetHexFileName, false);
            }

            bool isError = false;
            var ret = new StickWriterAccessResult((byte)StickwriterCommandCode.GetHexFileName, false);

            // READ LIST FOR ONLY THE NUMBER OF SLOTS
            for (byte slot = 0; slot < 2; slot++)
            {
                // CLEAR LIST
                if (this.receiveDataList == null)
                {
                    // WHEN LIST DATA RECEIVE INFORMATION IS NEVER READ
                    return new StickWriterAccessResult(StickwriterResult.OtherError, ProcessResult.OtherErr, (byte)StickwriterCommandCode.GetHexFileName, false);
                }

                this.receiveDataList.Clear();
                
                // WHEN GetHexFileInformation IS ALREADY EXECUTED, 
                // WRITE DATA IN RECEIVE DATA LIST (HAS INITIALIZE PROCEDURE)
                DataReceive saCmd = new DataReceive(
                    StickWriterMessageResources.ProgressHexFileInfomationUpload, 
                    StickwriterCommandCode.GetHexFileName, 
                    new CallBack(this.CommandCallBack), 
                    updateProgress, 
                    new byte[] { StickwriterInfo.Instance.GetSlotNumber((HexFileSaveSlotNo)slot) });
                
                // WORK METHOD
                saCmd.WorkMethod();
                
                // CHECK RESULT VALUE IS ERROR
                if (saCmd.ThreadResult != StickwriterResult.NormalEnd && !isError)
                {
                    isError = true;
                    
                    // ERROR RETURN RESULT
                    ret.AccessStickWriterResult = saCmd.ThreadResult;
                    ret.AccessProcResult = saCmd.ProcResult;
                    
                    // OTHER ERRROR RETURN VALUE
                    if (saCmd.ThreadResult == StickwriterResult.OtherError)
                    {
                       // ERROR RESULT
                        if (saCmd.ProcResult == ProcessResult.USBReadErr || 
                            saCmd.ProcResult == ProcessResult.USBWriteErr || 
                            saCmd.ProcResult == ProcessResult.USBTimeoutErr)
                        {
                            return ret;
                        }
                    }
                }

                // ERROR INSIDE, LIST CREATION ERROR VALUE, 
                // SECOND&SUBSEQUENT CREATION, SINCE OVERWRITE HAS BEEN CREATED
                try
                {
                    // Block 0 is the file name, ASCII up to the first zero. Block 1 starts with a
                    // 14-character ASCII time stamp such as 20240131235959, followed by a
                    // little-endian 32-bit checksum at offset 14.
                    int rIndex = Array.FindIndex<byte>(this.receiveDataList[0], (byte b) => { return b == 0; });
                    string fileName = Encoding.ASCII.GetString(this.receiveDataList[0], 0, rIndex);
                    DateTime timeStamp = DateTime.ParseExact(
                        Encoding.ASCII.GetString(this.receiveDataList[1], 0, 14), 
                        "yyyyMMddHHmmss", 
                        DateTimeFormatInfo.InvariantInfo, 
                        DateTimeStyles.None);
                    uint checksum = BitConverter.ToUInt32(this.receiveDataList[1], 14);
                    // This also runs after a failed read of the slot, using whatever the list
                    // holds. Any parse failure below stores an empty name, the current time and
                    // checksum 0 instead.
                    hexDb.SetHexInfo((HexFileSaveSlotNo)slot, fileName, timeStamp, checksum);
                }
                catch
                {
                    // SETS ERROR STATE
                    hexDb.SetHexInfo((HexFileSaveSlotNo)slot, string.Empty, DateTime.Now, 0);
                }
            }

            return ret;
        }

        /// <summary>
        /// Download the hexfile data.
        /// </summary>
        /// <param name="slotNo">Hex Slot No.</param>
        /// <param name="hexFileDownloadData">hex file data</param>
        public void HexFileDownload(HexFileSaveSlotNo slotNo, List<byte[]> hexFileDownloadData)
        {
            if (!this.startupCommandSend)
            {
                // WHEN START COMMAND HAS NOT BEEN PERFORMED
                return;
            }

            string msg = StickWriterMessageResources.ProgressHexFileDownload;

            // A new worker is made for every download. Its completion handler runs on the thread
            // that started it, and it touches MainForm.
            this.bgWorker = new BackgroundWorker();
            DataSendNoWait saCmd = new DataSendNoWait(msg, StickwriterCommandCode.SetHexFileData, new CallBack(this.CommandCallBack), hexFileDownloadData, new byte[] { StickwriterInfo.Instance.GetSlotNumber(slotNo) });
            this.bgWorker.DoWork += new DoWorkEventHandler(this.BackGroundWorkerDoWork);
            this.bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.HexFileDownloadCompleted);
            
            // PROCESS EXECUTION
            this.bgWorker.RunWorkerAsync(saCmd);
        }

        /// <summary>
        /// This method execute the hex file download completed.
        /// </summary>
        /// <param name="sender">Defines the object raising the event.</param>
        /// <param name="e">Defines the RunWorkerCompleted.</param>
        private void HexFileDownloadCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // DoWork always sets a StickWriterAccessResult, so this cast holds when the worker
            // ends normally.
            StickWriterAccessResult ret = (StickWriterAccessResult)e.Result;
            StickWriterAccessErrProc saEr;
            if (ret.AccessStickWriterResult != StickwriterResult.NormalEnd)
            {
                // FAILURE
                saEr = new StickWriterAccessErrProc(ret);
                saEr.resultDialogMsgDisp();
                if (saEr.ExitFlg)
                {
                    Application.Exit();
                    return;
                }
            }

            // REFRESH HEX INFO
            StickWriterAccessResult resInfo = this.GetHexFileInformation(false);
            if (resInfo.AccessStickWriterResult != StickwriterResult.NormalEnd)
            {
                // FAILURE
                StickWriterAccessErrProc saErInfo = new StickWriterAccessErrProc(resInfo);
                saErInfo.resultDialogMsgDisp();
                if (saErInfo.ExitFlg)
                {
                    Application.Exit();
                    return;
                }
            }

            // RESTORE BUTTON
            MainForm.Instance.ButtonEnable(true);

            // SETTING COMPLETION PROCESSING
            MainForm.Instance.procEndPostproc();
        }

        /// <summary>
        /// This method perform the hex file upload.
        /// </summary>
        /// <param name="no">File No</param>
        /// <param name="callBack">Callback to notify when complete</param>
        public void HexFileUpload(int no, CallBack callBack)
        {
            if (!this.startupCommandSend)
            {
                // WHEN START COMMAND HAS NOT BEEN PERFORMED
                return;
            }

            // CLEAR LIST
            this.receiveDataList.Clear();

            string msg = StickWriterMessageResources.ProgressHexFileUpload;

            // READ SETTING FILE
            this.bgWorker = new BackgroundWorker();
            // The caller's callback gets the uploaded blocks, not this class's CommandCallBack.
            DataReceive saCmd = new DataReceive(msg, StickwriterCommandCode.GetHexFileData, callBack, new byte[] { StickwriterInfo.Instance.GetSlotNumber((HexFileSaveSlotNo)(byte)no) });
            this.bgWorker.DoWork += new DoWorkEventHandler(this.BackGroundWorkerDoWork);
            this.bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.HexFileUploadCompleted);
            
            // PROCESS EXECUTION
            this.bgWorker.RunWorkerAsync(saCmd);
        }

        /// <summary>
        /// This method execute the hex file upload completed.
        /// </summary>
        /// <param name="sender">Defines the object raising the event.</param>
        /// <param name="e">Defines the RunWorkerCompleted.</param>
        private void HexFileUploadCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            StickWriterAccessResult ret = (StickWriterAccessResult)e.Result;
            if (ret.AccessStickWriterResult != StickwriterResult.NormalEnd)
            {
                // FAILURE
                StickWriterAccessErrProc saEr = new StickWriterAccessErrProc(ret);
                saEr.resultDialogMsgDisp();
                if (saEr.ExitFlg)
                {
                    Application.Exit();
                    return;
                }
            }

            // RESTORE BUTTON
            MainForm.Instance.ButtonEnable(true);

            // SETTING COMPLETION PROCESSING
            MainForm.Instance.procEndPostproc();
        }

        /// <summary>
        /// This method Erase the hex file.
        /// </summary>
        /// <param name="slotNo">Hex Slot No.</param>
        public void EraseHexFile(HexFileSaveSlotNo slotNo)
        {
            if (!this.startupCommandSend)
            {
                // WHEN START COMMAND HAS NOT BEEN PERFORMED
                return;
            }

            // CLEAR LIST
            this.receiveDataList.Clear();

            string msg = StickWriterMessageResources.ProgressEraseHexFile;
            
            // START UP HEXFILE ERASURE
            CommandResponse saCmd = new CommandResponse(msg, StickwriterCommandCode.EraseHexFile, new CallBack(this.CommandCallBack), new byte[] { StickwriterInfo.Instance.GetSlotNumber(slotNo) });
            saCmd.WorkMethod();
        }

        /// <summary>
        /// This method gets the HexFile CheckSum
        /// </summary>
        /// <param name="sender">Defines the object raising the event.</param>
        /// <param name="e">Defines the DoWorkEventArgs.</param>
        public void GetHexFileChecksum(object sender, DoWorkEventArgs e)
        {
            if (!this.startupCommandSend)
            {
                // WHEN START COMMAND HAS NOT BEEN PERFORMED
                return;
            }
            
            // HEXFILE MEMORY INFO
            HexFileSaveSlotNo slotNo = (HexFileSaveSlotNo)e.Argument;

            // CLEAR LIST
            this.receiveDataList.Clear();

            uint progSum = 0;
            uint dataSum = 0;
            uint userSum = 0;

            // UPLOAD EXECUTION RUNNING CHECK SUM VALUE
            CommandResponse saCmd = new CommandResponse(
                StickWriterMessageResources.ProgressHexCheckSumCommand, 
                StickwriterCommandCode.CalcHexFileChecksum, 
                new CallBack(this.CommandCallBack), 
                new byte[] { (byte)(StickwriterInfo.Instance.DefaultSetFileNo + 1) });
            saCmd.WorkMethod();
            
            // SET RETURN VALUE
            StickWriterAccessResult staResult = new StickWriterAccessResult(saCmd.ThreadResult, saCmd.ProcResult, saCmd.CommandCode, saCmd.STFlg);
            if (saCmd.ThreadResult == StickwriterResult.NormalEnd)
            {
                // CONVERT BINARY DECIMAL
                try
                {
                    // Only the first 12 bytes of the reply are used, three 4-byte fields. A
                    // shorter reply throws in Array.Copy and the catch sets all sums to 0.
                    byte[] retData = new byte[12];
                    Array.Copy(this.receiveDataList[0], 0, retData, 0, retData.Length);
                    
                    // CONVERT BINARY DECIMAL
                    var manufacture = MainForm.Instance.GetManufacture();
                    if (manufacture == ManufactureType.Necel)
                    {
                        var flowType = MainForm.Instance.GetFlowType();
                        if (flowType == FlowType.FlowE)
                        {
                            // Renesas FlowE: the program sum is bytes 0 to 3, big-endian. For
                            // example, 12 34 56 78 gives 0x12345678. The data and user boot sums
                            // are not used.
                            Array.Reverse(retData, 0, 4);
                            progSum = BitConverter.ToUInt32(retData, 0);
                            dataSum = 0;
                            userSum = 0;
                        }
                        else if (flowType == FlowType.FlowF)
                        {
                            // Renesas FlowF: the program sum is bytes 2 and 3, big-endian. The
                            // data sum at offset 6 is read without a swap, so it is little-endian.
                            Array.Reverse(retData, 2, 2);
                            progSum = BitConverter.ToUInt16(retData, 2);
                            if (0 < MainForm.Instance.GetDataMemSize())
                            {
                                dataSum = BitConverter.ToUInt16(retData, 6);
                            }
                            else
                            {
                                dataSum = 0;
                            }

                            userSum = 0;
                        }
                        else
                        {
                            // Other Renesas flows only report a 16-bit big-endian program sum at
                            // bytes 2 and 3.
                            Array.Reverse(retData, 2, 2);
                            progSum = BitConverter.ToUInt16(retData, 2);
                            dataSum = 0;
                            userSum = 0;
                        }
                    }
                    else if (manufacture == ManufactureType.RenesasR8C || manufacture == ManufactureType.RenesasR32C)
                    {
                        // IF PROGRAM MEMORY CAPACITY EXCEEDS 0, ONLY THESE IDs ARE ALLOWED TO EXCEED 0
                        if (0 < MainForm.Instance.GetProgramMemSize())
                        {
                            progSum = BitConverter.ToUInt16(retData, 2);
                        }
                        else
                        {
                            progSum = 0;
                        }

                        if (0 < MainForm.Instance.GetDataMemSize())
                        {
                            dataSum = BitConverter.ToUInt16(retData, 6);
                        }
                        else
                        {
                            dataSum = 0;
                        }

                        if (0 < MainForm.Instance.GetBootMemSize())
                        {
                            userSum = BitConverter.ToUInt16(retData, 10);
                        }
                        else
                        {
                            userSum = 0;
                        }
                    }
                    else if (manufacture == ManufactureType.RenesasGenericBoot)
                    {
                        // RESPONSE DATA ARRANGEMENT IS forward=>backward
                        if (0 < MainForm.Instance.GetProgramMemSize())
                        {
                            progSum = BitConverter.ToUInt32(retData, 0);
                        }
                        else
                        {
                            progSum = 0;
                        }

                        if (0 < MainForm.Instance.GetDataMemSize())
                        {
                            dataSum = BitConverter.ToUInt32(retData, 4);
                        }
                        else
                        {
                            dataSum = 0;
                        }

                        if (0 < MainForm.Instance.GetBootMemSize())
                        {
                            userSum = BitConverter.ToUInt32(retData, 8);
                        }
                        else
                        {
                            userSum = 0;
                        }
                    }
                    else
                    {
                        progSum = 0;
                        dataSum = 0;
                        userSum = 0;
                    }
                }
                catch
                {
                    progSum = 0;
                    dataSum = 0;
                    userSum = 0;
                }
            }
            else
            {
                // RESULT PROCESSING
                StickWriterAccessErrProc saEr = new StickWriterAccessErrProc(staResult);
                saEr.resultDialogMsgDisp();
                // An exit request ends the application with no result set. Otherwise the target
                // sums fall back to 0 and the file checksums are still computed.
                if (saEr.ExitFlg)
                {
                    Application.Exit();
                    return;
                }

                progSum = 0;
                dataSum = 0;
                userSum = 0;
            }

            HexFileChecksumValue csv;
            if (slotNo != HexFileSaveSlotNo.None)
            {
                byte[] hexBytes = this.hexFileUpload(slotNo);
                // An empty upload means the read failed and was already reported; a null result
                // tells the caller there is no checksum.
                if (hexBytes.Length <= 0)
                {
                    e.Result = null;
                    return;
                }

                // HEXFILE CHECK SUM
                csv = HexFileManager.Instance.FP4CheckSum(hexBytes);
            }
            else
            {
                // NULL VALUE AT THE TIME OF FLASH MEMORY CAPACITY ='GENERIC ERASING'
                csv = new HexFileChecksumValue(0, "00000000", "00000000");
            }

            // PROCESS TARGET CHIP RESPONSE
            if (MainForm.Instance.GetManufacture() == ManufactureType.Necel)
            {
                if (MainForm.Instance.GetFlowType() == FlowType.FlowE)
                {
                    // 32bit 8disit
                    csv.ProgramChecksum = progSum.ToString("X8");
                    csv.DataChecksum = dataSum.ToString("X8");
                    csv.UserBootChecksum = userSum.ToString("X8");
                }
                else
                {
                    // 16bit 4disit
                    csv.ProgramChecksum = progSum.ToString("X4");
                    csv.DataChecksum = dataSum.ToString("X4");
                    csv.UserBootChecksum = userSum.ToString("X4");
                }
            }
            else if (MainForm.Instance.GetManufacture() == ManufactureType.RenesasR8C || MainForm.Instance.GetManufacture() == ManufactureType.RenesasR32C)
            {
                csv.ProgramChecksum = progSum.ToString("X4");
                csv.DataChecksum = dataSum.ToString("X4");
                csv.UserBootChecksum = userSum.ToString("X4");
            }
            else
            {
                csv.ProgramChecksum = progSum.ToString("X8");
                csv.DataChecksum = dataSum.ToString("X8");
                csv.UserBootChecksum = userSum.ToString("X8");
            }

            // SET RETURN VALUE
            e.Result = csv;
        }

        /// <summary>
        /// This method perform the file upload.
        /// </summary>
        /// <param name="slotNo">HexFile slot no.</param>
        /// <returns>the hex file data</returns>
        private byte[] hexFileUpload(HexFileSaveSlotNo slotNo)
        {
            // CLEAR LIST
            this.receiveDataList.Clear();
            
            if (!this.startupCommandSend)
            {
                // WHEN START COMMAND HAS NOT BEEN PERFORMED
                return new byte[0];
            }

            string msg = StickWriterMessageResources.ProgressHexFileUpload;
            
            // READ SETTING FILE
            DataReceive saCmd = new DataReceive(msg, StickwriterCommandCode.GetHexFileData, new CallBack(this.CommandCallBack), new byte[] { StickwriterInfo.Instance.GetSlotNumber(slotNo) });
            saCmd.WorkMethod();
            
            // SET RETURN VALUE
            StickWriterAccessResult staResult = new StickWriterAccessResult(saCmd.ThreadResult, saCmd.ProcResult, saCmd.CommandCode, saCmd.STFlg);
            StickWriterAccessErrProc saEr;
            if (staResult.AccessStickWriterResult != StickwriterResult.NormalEnd)
            {
                // ERROR
                saEr = new StickWriterAccessErrProc(staResult);
                saEr.resultDialogMsgDisp();
                if (saEr.ExitFlg)
                {
                    Application.Exit();
                    return new byte[0];
                }

                // FAILURE
                this.messageChangeEvent(StickWriterMessageResources.ProgressHexFileUpload + " " + StickWriterMessageResources.ProgressCommandFailure, EventArgs.Empty);
                return new byte[0];
            }

            // DELETE FIRST&SECOND DATA
            this.receiveDataList.RemoveAt(0);
            this.receiveDataList.RemoveAt(0);
            byte[] ret = StickwriterAccess.ByteArrayListToByteArray(this.receiveDataList);
            // The copy has the same length as the joined array, so the caller gets the full image
            // in a new array.
            byte[] dataToTrim = new byte[ret.Length];
            Array.Copy(ret, 0, dataToTrim, 0, dataToTrim.Length);
            return dataToTrim;
        }
        #endregion

        #region jump Command
        /// <summary>
        /// This method clear the stand alone log OK NG Count.
        /// </summary>
        /// <param name="progressUpdate">Progress Update</param>
        public void ClearStandAloneOkNgCount(bool progressUpdate)
        {
            if (!this.startupCommandSend)
            {
                // WHEN START COMMAND HAS NOT BEEN PERFORMED
                return;
            }

            // CLEAR LIST
            this.receiveDataList.Clear();

            string msg = StickWriterMessageResources.ProgressLogOkNgCountClear;
            
            // EXECUTE CLEAR
            CommandResponse saCmd = new CommandResponse(msg, StickwriterCommandCode.ClearOkNgCount, progressUpdate, new CallBack(this.CommandCallBack));
            saCmd.WorkMethod();
        }

        /// <summary>
        /// This method gets the stand alone read log data.
        /// </summary>
        /// <param name="sender">Defines the object raising the event.</param>
        /// <param name="e">Defines the DoWorkEventArgs.</param>
        public void GetNgLog(object sender, DoWorkEventArgs e)
        {
            if (!this.startupCommandSend)
            {
                // WHEN START COMMAND HAS NOT BEEN PERFORMED
                return;
            }

            // CLEAR LIST
            this.receiveDataList.Clear();

            string msg = StickWriterMessageResources.ProgressLogDataInfomationUpload;
            
            // READ LOGDATA COUNT.
            CommandResponse saCmd = new CommandResponse(msg, StickwriterCommandCode.GetNgList, new CallBack(this.CommandCallBack));
            saCmd.WorkMethod();
            
            // PROCESS RETURN VALUE
            StickWriterAccessResult staResult = new StickWriterAccessResult(saCmd.ThreadResult, saCmd.ProcResult, saCmd.CommandCode, saCmd.STFlg);
            List<ushort> retLogData = new List<ushort>();
            if (saCmd.ThreadResult == StickwriterResult.NormalEnd)
            {
                byte[] wData = new byte[2];

                // CONVERT 2 UNSIGNED INTEGERS OF CHAR DATA
                for (int i = 0; i < this.receiveDataList[0].Length; i += 2)
                {
                    wData[0] = this.receiveDataList[0][i + 1];
                    wData[1] = this.receiveDataList[0][i];

                    ushort ret = BitConverter.ToUInt16(wData, 0);
                    retLogData.Add(ret);
                }
            }

            // On failure the caller still gets an empty list in ReturnObject.
            staResult.ReturnObject = retLogData;
            e.Result = staResult;
        }

        /// <summary>
        /// This method gets the system information.
        /// </summary>
        /// <returns>the system information</returns>
        public byte[] GetSystemInformation()
        {
            if (!this.startupCommandSend)
            {
                // WHEN START COMMAND HAS NOT BEEN PERFORMED
                return new byte[0];
            }

            // CLEAR LIST
            this.receiveDataList.Clear();

            string msg = StickWriterMessageResources.ProgressSystemInfomationRead;

            // READ LOGDATA COUNT.
            CommandResponse saCmd = new CommandResponse(msg, StickwriterCommandCode.GetSystemInformation, new CallBack(this.CommandCallBack));
            saCmd.WorkMethod();
            if (saCmd.ThreadResult == StickwriterResult.NormalEnd)
            {
                // The first reply block is returned as is; the caller gets the same array the list
                // holds.
                return this.receiveDataList[0];
            }

            return new byte[0];
        }

        /// <summary>
        /// This method sets the system information.
        /// </summary>
        /// <param name="sender">Defines the object raising the event.</param>
        /// <param name="e">Defines the DoWorkEventArgs.</param>
        public void SetSystemInformation(object sender, DoWorkEventArgs e)
        {
            if (!this.startupCommandSend)
            {
                // WHEN START COMMAND HAS NOT BEEN PERFORMED
                e.Result = new StickWriterAccessResult(StickwriterResult.StartUpCommandNotExecute, ProcessResult.StartupNoSendErr, (byte)StickwriterCommandCode.SetSystemInformation, false);
                return;
            }

            // Only a byte array is accepted as the system information to write; anything else
            // throws.
            if (typeof(byte[]) != e.Argument.GetType())
            {
                // ARGUMENT ERROR
                throw new ArgumentException("Argument Error");
            }

            byte[] reqData = (byte[])e.Argument;

            // CLEAR LIST
            this.receiveDataList.Clear();

            string msg = StickWriterMessageResources.ProgressSystemInfomationWrite;
            
            // EXECUTE WORK
            CommandResponse saCmd = new CommandResponse(msg, StickwriterCommandCode.SetSystemInformation, new CallBack(this.CommandCallBack), reqData);
            saCmd.WorkMethod();
            e.Result = new StickWriterAccessResult(saCmd.ThreadResult, saCmd.ProcResult, saCmd.CommandCode, saCmd.STFlg);
        }
        
        /// <summary>
        /// This method read hex file from flash.
        /// </summary>
        /// <param name="sender">Defines the object raising the event.</param>
        /// <param name="e">Defines the DoWorkEventArgs.</param>
        public void DeveiceRead(object sender, DoWorkEventArgs e)
        {
            if (!this.startupCommandSend)
            {
                // WHEN START COMMAND HAS NOT BEEN PERFORMED
                return;
            }

            ReadSelectInfo rsInfo = (ReadSelectInfo)e.Argument;
            try
            {
                StickwriterResult res = StickwriterResult.NormalEnd;
                ProcessResult procRes = ProcessResult.NormalEnd;
                // Results from earlier target commands are cleared so that CmdResult only reflects
                // this read.
                TargetCommandResult.ClearResult();
                // Sockets are read one at a time, in list order, and only the checked ones. The
                // first failure stops the loop, so the files already written stay on disk.
                foreach (KeyValuePair<int, bool> sokt in rsInfo.SocktChkList)
                {
                    if (!sokt.Value)
                    {
                        // SOCKET UNSELECTED
                        continue;
                    }

                    // CLEAR LIST
                    this.receiveDataList.Clear();

                    // READ FLASH
                    TargetReadCommand saCmd = new TargetReadCommand(StickWriterMessageResources.ProgressReadCommand, TargetCommandCode.Read, new CallBack(this.CommandCallBack), new byte[] { (byte)sokt.Key });
                    saCmd.WorkMethod();
                    // Both the USB exchange and the target's own command result must be normal for
                    // the socket to count as read.
                    if (saCmd.ThreadResult != StickwriterResult.NormalEnd ||
                        TargetCommandResult.CmdResult != StickwriterResult.NormalEnd)
                    {
                        e.Result = new StickWriterAccessResult(saCmd.ThreadResult, saCmd.ProcResult, (byte)TargetCommandCode.Read, true);
                        return;
                    }

                    // CREATE FILE NAME SOCKNo"_"REGISTERED NAME. .MOT
                    string fName = string.Format("{0}{1}", Path.GetFileNameWithoutExtension(rsInfo.ReadFileName), sokt.Key);
                    string pName = Path.Combine(Path.GetDirectoryName(rsInfo.ReadFileName), string.Format("{0}{1}", fName, Path.GetExtension(rsInfo.ReadFileName)));

                    // WRITE READ FLASH DATA TO FILE
                    using (StreamWriter sw = new StreamWriter(pName))
                    {
                        string retMotString = string.Empty;
                        uint[] fileAddress = MainForm.Instance.GetSetFileAddres();
                        // Without setting file addresses, nothing is encoded and the file gets
                        // only an empty line.
                        if (fileAddress != null)
                        {
                            // All reply blocks are joined into one binary image and written as
                            // 32-bit-address S-records.
                            SrecordEncoder.Instance.ConvertBinaryDataToSMotorolaRecord(
                                fileAddress,
                                StickwriterAccess.ByteArrayListToByteArray(this.receiveDataList),
                                MotorolaHexFormatTypes.S_MOTOROLA_FORMAT_32,
                                ref retMotString);
                        }

                        sw.WriteLine(retMotString);
                    }
                }

                // Turns the collected per-socket target results into the overall writer result
                // after every selected socket was read.
                TargetCommandResult.SetStickWriterResult();
                e.Result = new StickWriterAccessResult(res, procRes, (byte)TargetCommandCode.Read, true);
            }
            catch (TimeoutException timeoutEx)
            {
                // TIMEOUT OCCURS
                e.Result = new StickWriterAccessResult(StickwriterResult.OtherError, ProcessResult.USBTimeoutErr, (byte)TargetCommandCode.Read, true);
                return;
            }
            catch (Exception ex)
            {
                // READ HEX ERROR
                e.Result = new StickWriterAccessResult(StickwriterResult.OtherError, ProcessResult.OtherErr, (byte)TargetCommandCode.Read, true);
                return;
            }
        }

        /// <summary>
        /// This method gets the setting file data and use parameter file data.
        /// </summary>
        /// <param name="sender">Defines the object raising the event.</param>
        /// <param name="e">Defines the DoWorkEventArgs.</param>
        public void GetSettingFileDataAndUseParameterFileData(object sender, DoWorkEventArgs e)
        {
            if (!this.startupCommandSend)
            {
                // WHEN START COMMAND HAS NOT BEEN PERFORMED
                e.Result = new StickWriterAccessResult(StickwriterResult.StartUpCommandNotExecute, ProcessResult.StartupNoSendErr, (byte)0, false);
                return;
            }

            if (typeof(SelectFileInformation) != e.Argument.GetType())
            {
                // ARGUMENT ERROR
                throw new ArgumentException("Argument Error");
            }

            uint unitNo = 0;

            // LOAD SETTING FILE, PARAMETER FILE
            SelectFileInformation sfInfo = (SelectFileInformation)e.Argument;

            // INDEX OF THE SELECTED SETTING FILE. SINGLE SELECTION ONLY ALLOWED
            int selectSFIndex = sfInfo.No;
            // sfInfo.No is the 0-based row from 0 to 7. The setting file number sent to the device
            // is this value plus one.
            if (selectSFIndex < 0 || selectSFIndex >= StickwriterInfo.SETTINGFILE_NO_MAX)
            {
                // UNEXPECTED INDEX VALUE
                throw new ArgumentOutOfRangeException("settingfile rowIndex");
            }

            // SETTING FILE IS ALREADY KNOWN. IF FILE NAME OVERLAP THEN THERE IS NO NEED TO READ SETTING FILE
            StickWriterAccessResult res = this.GetSettingFileNameList(true);
            StickWriterAccessErrProc saEr;
            if (res.AccessStickWriterResult != StickwriterResult.NormalEnd)
            {
                // FAILURE
                saEr = new StickWriterAccessErrProc(res);
                saEr.resultDialogMsgDisp();
                if (saEr.ExitFlg)
                {
                    e.Result = res;
                    return;
                }
            }

            // SET FILE ALREADY READ
            List<KeyValuePair<string, string>> sfNameInfoAlredyRead = (List<KeyValuePair<string, string>>)res.ReturnObject;
            // The selection is only looked up when the list has more than one entry. Otherwise
            // unitNo stays 0 and both files are cleared below.
            if (1 < sfNameInfoAlredyRead.Count)
            {
                // SETTING FILE NECESSITY
                if (sfNameInfoAlredyRead[selectSFIndex].Key == string.Empty)
                {
                    // ERASE SETTING FILE
                    SetAndPrmData.SettingFile = null;

                    // SELECTED SETTING FILE NONE SETTING, SEARCH PARAMETER FILE BY FILE NAME
                    ReadOnlyCollection<KeyValuePair<uint, string>> pInfoAlreadyRead = StickwriterInfo.Instance.PrmFileNameList;
                    foreach (KeyValuePair<uint, string> kvp in pInfoAlreadyRead)
                    {
                        if (kvp.Value == sfInfo.ParameterFileName)
                        {
                            unitNo = kvp.Key;
                            break;
                        }
                    }
                }
                else
                {
                    // LOAD THE SELECTED SETTING FILE
                    res = this.GetSettingFileData(selectSFIndex + 1, true);
                    if (res.AccessStickWriterResult != StickwriterResult.NormalEnd)
                    {
                        // READ SETTING FILE FAILED
                        StickWriterAccessErrProc saErTemp = new StickWriterAccessErrProc(res);
                        saErTemp.resultDialogMsgDisp();

                        // OCCURRENCE OF LOADING ERROR DELETE ERROR SETTING FILE
                        if (!saErTemp.ExitFlg)
                        {
                            this.EraseSettingFile(selectSFIndex + 1);
                        }
                        else
                        {
                            e.Result = res;
                            return;
                        }
                    }
                    else
                    {
                        // READ SETTING FILE
                        SetAndPrmData.SettingFile = (byte[])res.ReturnObject;
                        // As at startup, a unit number is only taken from a setting file of
                        // exactly 16384 bytes; any other size leaves unitNo at 0.
                        if (SetAndPrmData.SettingFile.Length == 16384)
                        {
                            // UNIT NO
                            unitNo = BitConverter.ToUInt32(SetAndPrmData.SettingFile, 6);
                        }
                    }
                }
            }

            // IF SETTING SELECTED IN GUI AND UNIT NO NOT ACQUIRABLE FROM SELECTED SETTING, ERASE SETTING
            if (unitNo != 0)
            {
                // SELECTED OTHER THAN NONE SETTING
                // LOAD PARAMETER FILE
                res = this.GetParameterFileData(unitNo, true);
                if (res.AccessStickWriterResult != StickwriterResult.NormalEnd)
                {
                    // READ PARAMETER FILE FAILED
                    StickWriterAccessErrProc saErTemp = new StickWriterAccessErrProc(res);
                    saErTemp.resultDialogMsgDisp();
                }

                // SET PARAMETER FILE
                SetAndPrmData.ParameterFile = (byte[])res.ReturnObject;
                if (SetAndPrmData.ParameterFile == null)
                {
                    SetAndPrmData.SettingFile = null;
                }

                e.Result = new StickWriterAccessResult(res.AccessStickWriterResult, res.AccessProcResult, sfInfo, res.Command, res.STFlg);
            }
            else
            {
                // ERASE SETTING FILE
                SetAndPrmData.ParameterFile = null;

                // NO SETTING SELECTED
                SetAndPrmData.SettingFile = null;
                // For the "no selection" case the result reports NormalEnd for both results and
                // carries the selection back to the caller.
                e.Result = new StickWriterAccessResult(StickwriterResult.NormalEnd, ProcessResult.NormalEnd, sfInfo, res.Command, res.STFlg);
            }
        }

        /// <summary>
        /// This method gets the parameter file data.
        /// </summary>
        /// <param name="parameterNo">pamarameter file no</param>
        /// <param name="updateProgress">Update Progress</param>
        /// <returns>return the PrameterFile</returns>
        public StickWriterAccessResult GetParameterFileData(uint parameterNo, bool updateProgress)
        {
            string msg = StickWriterMessageResources.ProgressParameterFileUpload;
            
            // READ PARAMETER FILE
            DataReceive saCmd = new DataReceive(msg, StickwriterCommandCode.GetParameterFileData, new CallBack(this.CommandCallBack), updateProgress, BitConverter.GetBytes(parameterNo));
            saCmd.WorkMethod();
            
            // PROCESS RETURN VALUE
            StickWriterAccessResult ret = new StickWriterAccessResult(saCmd.ThreadResult, saCmd.ProcResult, (byte)StickwriterCommandCode.GetParameterFileData, false);
            if (saCmd.ThreadResult != StickwriterResult.NormalEnd)
            {
                // RESPONSE ERROR
                ret.ReturnObject = null;
                // A failed read also clears the cached parameter file, so SetAndPrmData never
                // keeps a file from an earlier unit.
                SetAndPrmData.ParameterFile = null;
            }
            else
            {
                // RESPONSE OK
                byte[] retData = StickwriterAccess.ByteArrayListToByteArray(this.receiveDataList);
                ret.ReturnObject = retData;
                SetAndPrmData.ParameterFile = retData;
            }

            return ret;
        }
        #endregion

        #region Convert Command
        /// <summary>
        /// This method send convert command.
        /// </summary>
        /// <returns>convert command status</returns>
        public StickwriterResult SendConvertCommand()
        {
            StickwriterResult ret = 0;

            // CLEAR LIST
            this.receiveDataList.Clear();

            string msg = "Convert Management Info";
            
            // EXECUTE WORK
            CommandResponse saCmd = new CommandResponse(msg, StickwriterCommandCode.Convert, new CallBack(this.CommandCallBack));
            saCmd.WorkMethod();

            ret = saCmd.ThreadResult;
            if (ret == StickwriterResult.NormalEnd)
            {
                // NO ERROR
                byte resTarget = this.receiveDataList[0][0];
                if (resTarget == (byte)StickwriterResult.NormalEnd)
                {
                    // NORMAL END
                    ret = StickwriterResult.NormalEnd;
                }
                else if (resTarget == (byte)StickwriterResult.ControlTableBroken)
                {
                    // CONTROL ID TABLE ERROR
                    ret = StickwriterResult.ControlTableBroken;
                }
                else
                {
                    // ERROR, NO CONFIRMATION
                    ret = StickwriterResult.OtherError;
                }
            }

            return ret;
        }
        #endregion

        #region Component method

        /// <summary>
        /// This method concatenates byte arrays and creates one byte array.
        /// </summary>
        /// <param name="sourceDataList">original byte array list</param>
        /// <returns>the concatenated byte array</returns>
        private static byte[] ByteArrayListToByteArray(List<byte[]> sourceDataList)
        {
            // CALCULATION OF ALL ARRAY DATA LENGTH
            int length = 0;
            // First pass: add up the block lengths so the result is allocated once. An empty list
            // gives an empty array.
            sourceDataList.ForEach(delegate(byte[] array) { length += array.Length; });

            // CONVERTS BYTE ARRAY 1
            byte[] sourceData = new byte[length];
            int offset = 0;
            foreach (byte[] array in sourceDataList)
            {
                // Blocks are copied end to end in list order.
                array.CopyTo(sourceData, offset);
                offset += array.Length;
            }

            return sourceData;
        }

        /// <summary>
        /// Method of converting byte array to byte array to be received by speed
        /// </summary>
        /// <param name="sourceData">byte arrays before a conversion</param>
        /// <returns>the byte array to be received by speed</returns>
        private static List<byte[]> ByteArrayToByteArrayList(byte[] sourceData)
        {
            var retData = new List<byte[]>();

            // 512 DELIMITER
            for (int i = 0; i < sourceData.Length; i += 512)
            {
                byte[] splittedData = new byte[512];
                Array.Copy(sourceData, i, splittedData, 0, 512);
                retData.Add(splittedData);
            }

            return retData;
        }
        #endregion

        #region Target command
        /// <summary>
        /// End command sent to stick writer before application start transmission.
        /// There is no response for this command
        /// </summary>
        public void SendEndCommand()
        {
            // This can run before Initialize has created the list, so null is checked here.
            if (this.receiveDataList != null)
            {
                this.receiveDataList.Clear();
            }

            // WORK EXECUTION
            CommandSend saCmd = new CommandSend(StickWriterMessageResources.ProgressQuitCommand, StickwriterCommandCode.EndCommand, new CallBack(this.CommandCallBack), new byte[0]);
            saCmd.WorkMethod();
        }

        /// <summary>
        /// This method target command execute.
        /// </summary>
        /// <param name="sender">Defines the object raising the event.</param>
        /// <param name="e">Defines the DoWorkEventArgs.</param>
        public void TargetCommandExecute(object sender, DoWorkEventArgs e)
        {
            TargetCommandCode cmd = (TargetCommandCode)e.Argument;
            
            
            // TEMP HACK TO SHARE CODE BASE WITH eV line. 
            // EV flash target work style requires use of the Ftdi.retry flag
            // to retry serial read. This value is locked until 
            // release of the ftdi communication call. It should only be used
            // when the writer is Expecting data feeback from toolchain.
            try
            {
                // Every target command except Read turns on the read retry. The finally block
                // always turns it off, even after an exception.
                if( cmd != TargetCommandCode.Read )
                    Ftdi.Retry = true;
                TargetCommand saCmd = new TargetCommand(Enum.GetName(typeof(TargetCommandCode), cmd), cmd, new CallBack(this.CommandCallBack));
                saCmd.WorkMethod();
                // A timeout gives USBTimeoutErr; an IO error or any other exception gives OtherErr.
                e.Result = new StickWriterAccessResult(saCmd.ThreadResult, saCmd.ProcResult, saCmd.CommandCode, saCmd.STFlg);
            }
            catch (TimeoutException timeoutEx)
            {
                // TIMEOUT OCCURS
                e.Result = new StickWriterAccessResult(StickwriterResult.OtherError, ProcessResult.USBTimeoutErr, (byte)cmd, true);
                return;
            }
            catch (IOException ioEx)
            {
                // IO ERROR OCCURS
                e.Result = new StickWriterAccessResult(StickwriterResult.OtherError, ProcessResult.OtherErr, (byte)cmd, true);
                return;
            }
            catch(Exception e2)
            {
                // OTHER ERROR OCCURS
                e.Result = new StickWriterAccessResult(StickwriterResult.OtherError, ProcessResult.OtherErr, (byte)cmd, true);
                return;
            }
            finally
            {
                Ftdi.Retry = false;
            }
        }

        /// <summary>
        /// This method target command execute.
        /// </summary>
        /// <param name="cmd">target command no</param>
        /// <param name="option">target command option value</param>
        /// <returns>result of target command execution</returns>
        public StickWriterAccessResult TargetCommandExecute(TargetCommandCode cmd, params byte[] option)
        {
            StickWriterAccessResult ret = null;

            // TEMP HACK TO SHARE CODE BASE WITH eV line. 
            // EV flash target work style requires use of the Ftdi.retry flag
            // to retry serial read. This value is locked until 
            // release of the ftdi communication call. It should only be used
            // when the writer is Expecting data feeback from toolchain.
            try
            {
                // Same retry rule as the worker version: on for everything but Read, and always
                // reset in finally.
                if (cmd != TargetCommandCode.Read)
                    Ftdi.Retry = true;

                // WORK EXECUTION
                TargetCommand saCmd = new TargetCommand(Enum.GetName(typeof(TargetCommandCode), cmd), cmd, new CallBack(this.CommandCallBack), option);
                saCmd.WorkMethod();

                // PROCESS RETURN VALUE
                ret = new StickWriterAccessResult(saCmd.ThreadResult, saCmd.ProcResult, saCmd.CommandCode, saCmd.STFlg);
            }
            catch (TimeoutException timeoutEx)
            {
                // TIMEOUT OCCURS
                ret = new StickWriterAccessResult(StickwriterResult.OtherError, ProcessResult.USBTimeoutErr, (byte)cmd, true);
            }
            catch (IOException ioEx)
            {
                // IO ERROR OCCURS
                ret = new StickWriterAccessResult(StickwriterResult.OtherError, ProcessResult.OtherErr, (byte)cmd, true);
            }
            catch (Exception e2)
            {
                // OTHER ERROR OCCURS
                ret = new StickWriterAccessResult(StickwriterResult.OtherError, ProcessResult.OtherErr, (byte)cmd, true);
            }
            finally
            {
                Ftdi.Retry = false;
            }

            // ret is never null here, because every catch branch assigns it.
            return ret;
        }
        #endregion

        #region Start button mask command
        /// <summary>
        /// This method sends the start button mask state.
        /// </summary>
        /// <param name="btnSts">the start button mask state</param>
        public StickwriterResult SendStartBtnMaskCommand(byte btnSts)
        {
            // CLEAR LIST
            this.receiveDataList.Clear();

            // WORK EXECUTION
            CommandResponse saCmd = new CommandResponse(StickWriterMessageResources.ProgressQuitCommand, StickwriterCommandCode.SetStartBtnMask, new CallBack(this.CommandCallBack), new byte[] { btnSts });
            saCmd.WorkMethod();

            // RETURN RESULT
            return saCmd.ThreadResult;
        }
        #endregion
    }
}
