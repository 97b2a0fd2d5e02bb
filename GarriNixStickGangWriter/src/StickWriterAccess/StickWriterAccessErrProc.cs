using GarriNix.StickGangWriter.Messaging;

namespace GarriNix.StickGangWriter.StickWriterAccess
{
    /// <summary>
    /// Class managing error messages of the access to the stick writer
    /// </summary>
    public class StickWriterAccessErrProc
    {
        /// <summary>
        /// Variable for storing result of the access
        /// </summary>
        private StickWriterAccessResult acsRes;

        /// <summary>
        /// Variable for storing display flag
        /// </summary>
        private bool dispFlg;

        /// <summary>
        /// Variable for storing exit flag
        /// </summary>
        private bool exitFlg;

        /// <summary>
        /// A property for setting and getting exit flag
        /// </summary>
        /// <param name="eFlg">A value of exit flag <seealso cref="exitFlg"/></param>
        /// <returns>A value of exit flag <seealso cref="exitFlg"/></returns>
        public bool ExitFlg
        {
            set { exitFlg = value; }
            get { return exitFlg; }
        }
        /// <summary>
        /// Variable showing if start command has been sent before sending current command code
        /// </summary>
        private bool startCmdSendFlg;

        /// <summary>
        /// A property for setting and getting display flag
        /// </summary>
        /// <param name="dFlg">A value of display flag <seealso cref="dispFlg"/></param>
        /// <returns>A value of display flag <seealso cref="dispFlg"/></returns>
        private bool DispFlg
        {
            set { dispFlg = value; }
            get { return dispFlg; }
        }
        /// <summary>
        /// Constructor of the class
        /// </summary>
        /// <param name="result"><seealso cref="StickWriterAccessResult"/></param>
        public StickWriterAccessErrProc(StickWriterAccessResult result)
        {
            acsRes = result;
            startCmdSendFlg = true;
        }
        /// <summary>
        /// Constructor of the class
        /// </summary>
        /// <param name="result"><seealso cref="StickWriterAccessResult"/></param>
        /// <param name="startCmd"><seealso cref="startCmdSendFlg"/></param>
        public StickWriterAccessErrProc(StickWriterAccessResult result, bool startCmd)
        {
            acsRes = result;
            startCmdSendFlg = startCmd;
        }

        /// <summary>
        /// Message Display of the access result
        /// </summary>
        public void resultDialogMsgDisp()
        {
            // Both flags are cleared on every call, so a result object can be checked again and
            // ExitFlg always reflects only the most recent display.
            DispFlg = false;
            ExitFlg = false;

            // The USB transport check runs first and returns early, so a write, read or timeout
            // failure is never reported again by the command-specific handlers below.
            resultCommonMsgDisp();
            if (DispFlg)
            {
                return;
            }

            // When STFlg is false the result is decoded by command code. When it is true, only the
            // target error table is used and the stick writer common checks are skipped.
            if (!acsRes.STFlg)
            {
                // Control table, system information, NAND full and hex security errors are handled
                // here for every command, ahead of the per-command handlers, and each of them ends
                // the session.
                resultStickWriterCommonMsgDisp();
                if (DispFlg)
                {
                    return;
                }

                // Commands whose case only breaks, and command codes not listed, show nothing
                // here. In that path DispFlg and ExitFlg stay false even when the result is not
                // NormalEnd.
                switch ((StickwriterCommandCode)acsRes.Command)
                {
                    case StickwriterCommandCode.SetDefaultSettingFileNo:
                        break;
                    case StickwriterCommandCode.IssueAuthenticationCode:
                        break;
                    case StickwriterCommandCode.SetPowerLedState:
                        break;
                    case StickwriterCommandCode.DataRequest:
                        break;
                    case StickwriterCommandCode.DataEnd:
                        break;
                    case StickwriterCommandCode.GetDefaultSettingFileNo:
                        break;
                    case StickwriterCommandCode.EndCommand:
                        break;
                    case StickwriterCommandCode.FormatNandFlash:
                        break;
                    case StickwriterCommandCode.ClearEeprom:
                        break;
                    case StickwriterCommandCode.GetSystemInformation:
                        break;
                    case StickwriterCommandCode.GetHardwareStatus:
                        break;
                    case StickwriterCommandCode.GetStartBtnInfo:
                        break;
                    case StickwriterCommandCode.SetStartBtnMask:
                        break;
                    case StickwriterCommandCode.StartUp:
                        startCommandMsgDisp();
                        break;
                    case StickwriterCommandCode.SWFirmwareVersionUp:
                        firmVerUpCommandMsgDisp();
                        break;
                    case StickwriterCommandCode.GangFirmwareVersionUp:
                        gangFirmVerUpCommandMsgDisp();
                        break;
                    case StickwriterCommandCode.SetParameterFileData:
                        prmFileDownloadCommandMsgDisp();
                        break;
                    case StickwriterCommandCode.GetParameterFileData:
                        prmFileUploadCommandMsgDisp();
                        break;
                    case StickwriterCommandCode.GetParameterFileNameList:
                        prmFileListCommandMsgDisp();
                        break;
                    case StickwriterCommandCode.SetSettingFileData:
                        setFileDownloadCommandMsgDisp();
                        break;
                    case StickwriterCommandCode.GetSettingFileData:
                        setFileUploadCommandMsgDisp();
                        break;
                    case StickwriterCommandCode.GetSettingFileName:
                        setFileListCommandMsgDisp();
                        break;
                    // Erasing a setting file reports through the same handler as the setting file
                    // name list, so it shows the setting file read error text.
                    case StickwriterCommandCode.EraseSettingFile:
                        setFileListCommandMsgDisp();
                        break;
                    case StickwriterCommandCode.SetHexFileData:
                        hexFileDownloadCommandMsgDisp();
                        break;
                    case StickwriterCommandCode.GetHexFileData:
                        hexFileUploadCommandMsgDisp();
                        break;
                    case StickwriterCommandCode.GetHexFileName:
                        hexFileLisrCommandMsgDisp();
                        break;
                    case StickwriterCommandCode.EraseHexFile:
                        hexFileEraseCommandMsgDisp();
                        break;
                    case StickwriterCommandCode.CalcHexFileChecksum:
                        calchexFileChecksumCommandMsgDisp();
                        break;
                    case StickwriterCommandCode.ClearOkNgCount:
                        clearOkNgCountCommandMsgDisp();
                        break;

                    case StickwriterCommandCode.GetNgList:
                        getNgListCommandMsgDisp();
                        break;

                    case StickwriterCommandCode.SetSystemInformation:
                        setSystemInfoCommandMsgDisp();
                        break;
                    default:
                        break;
                }
            }
            else
            {
                targetCommandMsgDisp();
            }
        }

        /// <summary>
        /// Common Message Display of the access result
        /// </summary>
        private void resultCommonMsgDisp()
        {
            // Only an OtherError result paired with a USB write, read or timeout process result
            // counts as a transport failure. Any other OtherError combination falls through to the
            // later checks.
            if (acsRes.AccessStickWriterResult == StickwriterResult.OtherError)
            {
                if (acsRes.AccessProcResult == ProcessResult.USBWriteErr
                    || acsRes.AccessProcResult == ProcessResult.USBReadErr
                    || acsRes.AccessProcResult == ProcessResult.USBTimeoutErr)
                {
                    string dspStr;
                    // This applies only to the non-STFlg path, a timeout on the StartUp command, and
                    // an object constructed with startCmd false. In that case the retry message
                    // replaces the error-code text. The session still ends, because ExitFlg is set
                    // below in either branch.
                    if (!acsRes.STFlg
                        && acsRes.AccessProcResult == ProcessResult.USBTimeoutErr
                        && acsRes.Command == (byte)StickwriterCommandCode.StartUp
                        && !startCmdSendFlg)
                    {
                        dspStr = StickWriterMessageResources.MessageTargetTimeoutRetry;
                    }
                    else
                    {
                        // The two codes are the low byte of each enum, in two-digit upper hex. For
                        // example, results of 0x0A and 0x03 give "[Error code 0x0A, 0x03]".
                        dspStr = StickWriterMessageResources.StickWriterUsbError + "[Error code " +
                                 string.Format("0x{0:X2}", (byte)acsRes.AccessStickWriterResult) + ", " +
                                 string.Format("0x{0:X2}", (byte)acsRes.AccessProcResult) + "]";
                    }
                    System.Windows.Forms.MessageBox.Show( dspStr, StickWriterMessageResources.MessageBoxTitleError, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                    DispFlg = true;
                    ExitFlg = true;
                }
            }
        }

        /// <summary>
        /// Message Display of the access result (stick writer common)
        /// </summary>
        private void resultStickWriterCommonMsgDisp()
        {
            string dspStr;
            // Control table and system information failures show the same control info message and
            // differ only in the first error code.
            if (acsRes.AccessStickWriterResult == StickwriterResult.ControlTableBroken)
            {
                dspStr = StickWriterMessageResources.StickWriterControlInfoError + "[Error code " +
                         string.Format("0x{0:X2}", (byte)acsRes.AccessStickWriterResult) + ", " +
                         string.Format("0x{0:X2}", (byte)acsRes.AccessProcResult) + "]";


                System.Windows.Forms.MessageBox.Show(dspStr, StickWriterMessageResources.MessageBoxTitleError, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                DispFlg = true;
                ExitFlg = true;
            }
            else if (acsRes.AccessStickWriterResult == StickwriterResult.SystemInformationNotFound)
            {
                dspStr = StickWriterMessageResources.StickWriterControlInfoError + "[Error code " +
         string.Format("0x{0:X2}", (byte)acsRes.AccessStickWriterResult) + ", " +
         string.Format("0x{0:X2}", (byte)acsRes.AccessProcResult) + "]";


                System.Windows.Forms.MessageBox.Show(dspStr, StickWriterMessageResources.MessageBoxTitleError, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                DispFlg = true;
                ExitFlg = true;
            }
            else if (acsRes.AccessStickWriterResult == StickwriterResult.NandFlashFull)
            {
                dspStr = StickWriterMessageResources.StickWriterNandFullError + "[Error code " +
         string.Format("0x{0:X2}", (byte)acsRes.AccessStickWriterResult) + ", " +
         string.Format("0x{0:X2}", (byte)acsRes.AccessProcResult) + "]";


                System.Windows.Forms.MessageBox.Show(dspStr, StickWriterMessageResources.MessageBoxTitleError, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                DispFlg = true;
                ExitFlg = true;
            }
            else if (acsRes.AccessStickWriterResult == StickwriterResult.HexFileSecurityError)
            {
                // The security error is shown as a warning, with no error codes appended, but it
                // still ends the session like the other common errors.
                System.Windows.Forms.MessageBox.Show(StickWriterMessageResources.SecurityError, StickWriterMessageResources.MessageBoxTitleError, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);

                DispFlg = true;
                ExitFlg = true;
            }
        }

        /// <summary>
        /// Message Display of the result of the start command
        /// </summary>
        private void startCommandMsgDisp()
        {
            // Any start command result other than NormalEnd ends the session, because the control
            // info could not be read.
            if (acsRes.AccessStickWriterResult != StickwriterResult.NormalEnd)
            {
                string dspStr = StickWriterMessageResources.StickWriterControlInfoReadError + "[Error code " +
                 string.Format("0x{0:X2}", (byte)acsRes.AccessStickWriterResult) + ", " +
                 string.Format("0x{0:X2}", (byte)acsRes.AccessProcResult) + "]";


                System.Windows.Forms.MessageBox.Show(dspStr, StickWriterMessageResources.MessageBoxTitleError, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                DispFlg = true;
                ExitFlg = true;
            }
        }

        /// <summary>
        /// Message display of the result of the SW firmware version up command
        /// </summary>
        private void firmVerUpCommandMsgDisp()
        {
        }

        /// <summary>
        /// Message display of the result of the stick writer firmware version up command
        /// </summary>
        private void gangFirmVerUpCommandMsgDisp()
        {
        }

        /// <summary>
        /// Message Display of the result of the parameter file down load  command
        /// </summary>
        private void prmFileDownloadCommandMsgDisp()
        {
            // Parameter file failures set ExitFlg, while the setting file, hex file and system
            // information handlers below leave the session open.
            if (acsRes.AccessStickWriterResult != StickwriterResult.NormalEnd)
            {
                string dspStr = StickWriterMessageResources.StickWriterPrmFileDownloadError + "[Error code " +
                 string.Format("0x{0:X2}", (byte)acsRes.AccessStickWriterResult) + ", " +
                 string.Format("0x{0:X2}", (byte)acsRes.AccessProcResult) + "]";


                System.Windows.Forms.MessageBox.Show(dspStr, StickWriterMessageResources.MessageBoxTitleError, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                DispFlg = true;
                ExitFlg = true;
            }
        }

        /// <summary>
        /// Message Display of the result of the parameter file upload command
        /// </summary>
        private void prmFileUploadCommandMsgDisp()
        {
            if (acsRes.AccessStickWriterResult != StickwriterResult.NormalEnd)
            {
                string dspStr = StickWriterMessageResources.StickWriterPrmFileReadError + "[Error code " +
                 string.Format("0x{0:X2}", (byte)acsRes.AccessStickWriterResult) + ", " +
                 string.Format("0x{0:X2}", (byte)acsRes.AccessProcResult) + "]";


                System.Windows.Forms.MessageBox.Show(dspStr, StickWriterMessageResources.MessageBoxTitleError, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                DispFlg = true;
                ExitFlg = true;
            }
        }

        /// <summary>
        /// Message Display of the result of the parameter file name list command
        /// </summary>
        private void prmFileListCommandMsgDisp()
        {
            if (acsRes.AccessStickWriterResult != StickwriterResult.NormalEnd)
            {
                string dspStr = StickWriterMessageResources.StickWriterPrmFileReadError + "[Error code " +
                 string.Format("0x{0:X2}", (byte)acsRes.AccessStickWriterResult) + ", " +
                 string.Format("0x{0:X2}", (byte)acsRes.AccessProcResult) + "]";


                System.Windows.Forms.MessageBox.Show(dspStr, StickWriterMessageResources.MessageBoxTitleError, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                DispFlg = true;
                ExitFlg = true;
            }
        }

        /// <summary>
        /// Message Display of the result of the setting file down load  command
        /// </summary>
        private void setFileDownloadCommandMsgDisp()
        {
            if (acsRes.AccessStickWriterResult != StickwriterResult.NormalEnd)
            {
                string dspStr = StickWriterMessageResources.StickWriterSetFileDownloadError + "[Error code " +
                 string.Format("0x{0:X2}", (byte)acsRes.AccessStickWriterResult) + ", " +
                 string.Format("0x{0:X2}", (byte)acsRes.AccessProcResult) + "]";


                System.Windows.Forms.MessageBox.Show(dspStr, StickWriterMessageResources.MessageBoxTitleError, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                DispFlg = true;
                // A failed setting file transfer is reported, but the session continues.
                ExitFlg = false;
            }
        }

        /// <summary>
        /// Message Display of the result of the setting file upload command
        /// </summary>
        private void setFileUploadCommandMsgDisp()
        {
            if (acsRes.AccessStickWriterResult != StickwriterResult.NormalEnd)
            {
                string dspStr = StickWriterMessageResources.StickWriterSetFileReadError + "[Error code " +
                 string.Format("0x{0:X2}", (byte)acsRes.AccessStickWriterResult) + ", " +
                 string.Format("0x{0:X2}", (byte)acsRes.AccessProcResult) + "]";


                System.Windows.Forms.MessageBox.Show(dspStr, StickWriterMessageResources.MessageBoxTitleError, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                DispFlg = true;
                ExitFlg = false;
            }
        }

        /// <summary>
        /// Message Display of the result of the setting file name get command
        /// </summary>
        private void setFileListCommandMsgDisp()
        {
            if (acsRes.AccessStickWriterResult != StickwriterResult.NormalEnd)
            {
                string dspStr = StickWriterMessageResources.StickWriterSetFileReadError + "[Error code " +
                 string.Format("0x{0:X2}", (byte)acsRes.AccessStickWriterResult) + ", " +
                 string.Format("0x{0:X2}", (byte)acsRes.AccessProcResult) + "]";


                System.Windows.Forms.MessageBox.Show(dspStr, StickWriterMessageResources.MessageBoxTitleError, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                DispFlg = true;
                ExitFlg = false;
            }
        }
        /// <summary>
        /// Message Display of the result of the setting file erase command
        /// </summary>
        private void EraseSettingFile()
        {
        }

        /// <summary>
        /// Message Display of the result of the Hex file down load  command
        /// </summary>
        private void hexFileDownloadCommandMsgDisp()
        {
            if (acsRes.AccessStickWriterResult != StickwriterResult.NormalEnd)
            {
                string dspStr = StickWriterMessageResources.StickWriterHexFileDownloadError + "[Error code " +
                 string.Format("0x{0:X2}", (byte)acsRes.AccessStickWriterResult) + ", " +
                 string.Format("0x{0:X2}", (byte)acsRes.AccessProcResult) + "]";


                System.Windows.Forms.MessageBox.Show(dspStr, StickWriterMessageResources.MessageBoxTitleError, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                DispFlg = true;
                ExitFlg = false;
            }
        }

        /// <summary>
        /// Message Display of the result of the file upload command
        /// </summary>
        private void hexFileUploadCommandMsgDisp()
        {
            if (acsRes.AccessStickWriterResult != StickwriterResult.NormalEnd)
            {
                string dspStr = StickWriterMessageResources.StickWriterHexFileReadError + "[Error code " +
                 string.Format("0x{0:X2}", (byte)acsRes.AccessStickWriterResult) + ", " +
                 string.Format("0x{0:X2}", (byte)acsRes.AccessProcResult) + "]";


                System.Windows.Forms.MessageBox.Show(dspStr, StickWriterMessageResources.MessageBoxTitleError, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                DispFlg = true;
                ExitFlg = false;
            }
        }

        /// <summary>
        /// Message Display of the result of the file name list get command
        /// </summary>
        private void hexFileLisrCommandMsgDisp()
        {
            if (acsRes.AccessStickWriterResult != StickwriterResult.NormalEnd)
            {
                string dspStr = StickWriterMessageResources.StickWriterHexFileReadError + "[Error code " +
                 string.Format("0x{0:X2}", (byte)acsRes.AccessStickWriterResult) + ", " +
                 string.Format("0x{0:X2}", (byte)acsRes.AccessProcResult) + "]";


                System.Windows.Forms.MessageBox.Show(dspStr, StickWriterMessageResources.MessageBoxTitleError, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                DispFlg = true;
                ExitFlg = false;
            }
        }

        /// <summary>
        /// Message Display of the result of the file erase command
        /// </summary>
        private void hexFileEraseCommandMsgDisp()
        {
        }

        /// <summary>
        /// Message Display of the result of the file calc checksum command
        /// </summary>
        private void calchexFileChecksumCommandMsgDisp()
        {
            if (acsRes.AccessStickWriterResult != StickwriterResult.NormalEnd)
            {
                // A checksum failure reuses the hex file read error message.
                string dspStr = StickWriterMessageResources.StickWriterHexFileReadError + "[Error code " +
                 string.Format("0x{0:X2}", (byte)acsRes.AccessStickWriterResult) + ", " +
                 string.Format("0x{0:X2}", (byte)acsRes.AccessProcResult) + "]";

                System.Windows.Forms.MessageBox.Show(dspStr, StickWriterMessageResources.MessageBoxTitleError, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                DispFlg = true;
                ExitFlg = false;
            }
        }

        /// <summary>
        /// Message Display of the result of the OK/NG count clear command
        /// </summary>
        private void clearOkNgCountCommandMsgDisp()
        {
        }

        /// <summary>
        /// Message Display of the result of the NG data get command
        /// </summary>
        private void getNgListCommandMsgDisp()
        {
        }

        /// <summary>
        /// Message Display of the result of the system information set command <seealso cref="StickWriterAccessResult"/>
        /// </summary>
        private void setSystemInfoCommandMsgDisp()
        {
            if (acsRes.AccessStickWriterResult != StickwriterResult.NormalEnd)
            {
                string dspStr = StickWriterMessageResources.StickWriterCertifiedNumUpdateError + "[Error code " +
                 string.Format("0x{0:X2}", (byte)acsRes.AccessStickWriterResult) + ", " +
                 string.Format("0x{0:X2}", (byte)acsRes.AccessProcResult) + "]";


                System.Windows.Forms.MessageBox.Show(dspStr, StickWriterMessageResources.MessageBoxTitleError, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                DispFlg = true;
                ExitFlg = false;
            }
        }
        /// <summary>
        /// Message Display of the result of the target command
        /// </summary>
        private void targetCommandMsgDisp()
        {
            if (acsRes.AccessStickWriterResult != StickwriterResult.NormalEnd)
            {
                // The message text is looked up from the stick writer result alone. The process
                // result is not shown for target commands.
                System.Windows.Forms.MessageBox.Show(LogHistory.StickwriterErrorMessageTable.Instance.GetMessageString(acsRes.AccessStickWriterResult),
                    StickWriterMessageResources.MessageBoxTitleError, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                DispFlg = true;
                ExitFlg = false;
            }
        }
    }
}
