/*
 * Holds the latest results reported by up to eight writer channels as static state shared across
 * the process, indexed by channel. ResultDataSet and ReadResultDataSet decode raw result frames
 * into per-channel arrays plus a few fields shared by all channels. SetStickWriterResult folds the
 * per-channel results into one overall CmdResult, and ClearResult resets the per-channel values.
 * The checksum text methods format the stored checksums, choosing byte order and width from the
 * manufacture type and the flow type.
 */
using System;

namespace GarriNix.StickGangWriter.StickWriterAccess
{
    static class TargetCommandResult
    {
        /// <summary>
        /// Offsets into a ResultDataSet frame: bytes 0–3 hold the done address, 4 the end flag, 5
        /// the running command, 6 the result, and 7–8 the error code. Bytes 9–12, 13–16 and 17–20
        /// hold the three checksums. The 17-byte signature starts at 13, over the data and boot
        /// checksum bytes, and ends at 29, which is why 30 bytes are required.
        /// </summary>
        private static readonly int RESULTDATA_LENGTH = 30;
        private static readonly int END_FLAG = 4;
        private static readonly int RUNNING_COMMAND = 5;
        private static readonly int RESULT = 6;
        private static readonly int ERROR_CODE = 7;
        private static readonly int CHECKSUM = 9;
        private static readonly int DATACHECKSUM = 13;
        private static readonly int BOOTCHECKSUM = 17;
        private static readonly int SIGNATURE = 13;

        /// <summary>
        /// Offsets for the shorter frame that ReadResultDataSet handles: the result in byte 0 and
        /// the error code starting at byte 1.
        /// </summary>
        private static readonly int READ_RESULTDATA_LENGTH = 2;
        private static readonly int READ_RESULT = 0;
        private static readonly int READ_ERROR_CODE = 1;

        /// <summary>
        /// doneAddress, endFlag and runningCommand are not kept per channel, so every ResultDataSet
        /// call overwrites them whatever channel index it is given.
        /// </summary>
        private static uint doneAddress = 0;
        private static bool endFlag = false;
        private static TargetCommandCode requestCommand = TargetCommandCode.None;
        private static TargetCommandCode runningCommand = TargetCommandCode.None;
        private static StickwriterResult cmdResult = StickwriterResult.NormalEnd;
        /// <summary>
        /// Every per-channel array has 8 entries, so each Idx passed in must be 0 to 7 or the
        /// access throws IndexOutOfRangeException.
        /// </summary>
        private static StickwriterResult[] stickwriterResult = new StickwriterResult[8];
        private static ushort[] errorCode = new ushort[8];
        private static uint[] checksum = new uint[8];
        private static uint[] dataChecksum = new uint[8];
        private static uint[] bootChecksum = new uint[8];
        /// <summary>
        /// One 17-byte buffer per channel; ResultDataSet copies into these existing buffers rather
        /// than replacing them.
        /// </summary>
        private static byte[][] signature = new byte[][] 
		{
			new byte[17], new byte[17], 
			new byte[17], new byte[17], 
			new byte[17], new byte[17], 
			new byte[17], new byte[17]
		};
        private static byte[] swStatus = new byte[8];
        private static uint[] swPercent = new uint[8];
        private static bool[] endStatus = new bool[8];

        public static uint DoneAddress { get { return doneAddress; } }
        public static bool EndFlag { get { return endFlag; } }
        public static TargetCommandCode RequestCommand
        {
            get { return requestCommand; }
            set { requestCommand = value; }
        }
        public static TargetCommandCode RunningCommand
        {
            get { return runningCommand; }
            set { runningCommand = value; }
        }
        public static StickwriterResult CmdResult { get { return cmdResult; } }
        /// <summary>
        /// These getters hand out the live arrays, so callers see later updates, and any writes
        /// they make change the shared state.
        /// </summary>
        public static StickwriterResult[] StickWriterResult { get { return stickwriterResult; } }
        public static ushort[] RowErrorCode { get { return errorCode; } }
        public static uint[] Checksum { get { return checksum; } }
        public static uint[] DataChecksum { get { return dataChecksum; } }
        public static uint[] BootChecksum { get { return bootChecksum; } }
        public static uint[] SwPercent { get { return swPercent;} }
        public static byte[] SwStatus 
        { 
            get 
            { 
                return swStatus; 
            } 
            set
            {
                swStatus = value;
            }
        } 
        public static bool[]EndStatus 
        {
            get
            {
                return endStatus;
            }
            set
            {
                endStatus = value;
            }
        }
        public static byte[][] Signature { get { return signature; } }

        /// <summary>
        /// Always 0; per-channel progress is kept in swPercent instead.
        /// </summary>
        public static int Percentage { get { return 0; } }

        /// <summary>
        /// A frame shorter than 30 bytes is ignored and leaves every value stored from the previous
        /// frame in place.
        /// </summary>
        public static void ResultDataSet(int Idx, byte[] resultData)
        {
            if (resultData.Length < RESULTDATA_LENGTH)
            {
                return;
            }

            // The address and error code arrive most significant byte first, so reversing them
            // before BitConverter reads them correctly on a little-endian host. For example, bytes
            // 00 01 02 03 become 03 02 01 00, which read as 0x00010203.
            byte[] tmp = new byte[4];
            Array.Copy(resultData, 0, tmp, 0, 4);
            Array.Reverse(tmp);
            doneAddress = BitConverter.ToUInt32(tmp, 0);

            // Only the exact value 0x01 counts as ended; any other byte gives false.
            endFlag = (((0x01) == resultData[END_FLAG]) ? true : false);
            runningCommand = (TargetCommandCode)resultData[RUNNING_COMMAND];
            stickwriterResult[Idx] = (StickwriterResult)resultData[RESULT];
            tmp = new byte[2];
            Array.Copy(resultData, ERROR_CODE, tmp, 0, 2);
            Array.Reverse(tmp);
            errorCode[Idx] = BitConverter.ToUInt16(tmp, 0);
            // The three checksums are read without reversal, so they are interpreted in host
            // order, and the formatting methods below reorder the bytes as needed.
            checksum[Idx] = BitConverter.ToUInt32(resultData, CHECKSUM);
            dataChecksum[Idx] = BitConverter.ToUInt32(resultData, DATACHECKSUM);
            bootChecksum[Idx] = BitConverter.ToUInt32(resultData, BOOTCHECKSUM);
            Array.Copy(resultData, SIGNATURE, signature[Idx], 0, 17);
        }

        /// <summary>
        /// Decodes the read command's result frame. It stores this channel's result and error code,
        /// marks Read as the running command, and sets CmdResult directly from this channel instead
        /// of combining channels through SetStickWriterResult.
        /// </summary>
        public static void ReadResultDataSet(int Idx, byte[] resultData)
        {
            if (resultData.Length < READ_RESULTDATA_LENGTH)
            {
                return;
            }

            runningCommand = TargetCommandCode.Read;
            stickwriterResult[Idx] = (StickwriterResult)resultData[READ_RESULT];
            cmdResult = stickwriterResult[Idx];
            byte[] tmp = new byte[2];
            Array.Copy(resultData, READ_ERROR_CODE, tmp, 0, 2);
            Array.Reverse(tmp);
            errorCode[Idx] = BitConverter.ToUInt16(tmp, 0);
        }

        /// <summary>
        /// The overall result is NormalEnd only when every checked channel is NormalEnd; any
        /// failure gives OtherError, so the specific code survives only in the per-channel array.
        /// The loop bound must not exceed the arrays' length of 8.
        /// </summary>
        public static void SetStickWriterResult()
        {
            StickwriterResult ret = StickwriterResult.NormalEnd;
            for (int i = 0; i < StickwriterInfo.STICKWRITER_MAX_NUM; i++)
            {
                if(stickwriterResult[i] != StickwriterResult.NormalEnd)
                {
                    ret = StickwriterResult.OtherError;
                }
            }
            cmdResult = ret;
        }

        /// <summary>
        /// Resets each per-channel value: result NormalEnd, end status true, status 1 and percent
        /// 0. doneAddress, endFlag, cmdResult and the signature buffers keep their old values.
        /// </summary>
        public static void ClearResult()
        {
            for (int i = 0; i < StickwriterInfo.STICKWRITER_MAX_NUM; i++)
            {
                errorCode[i] = 0;
                checksum[i] = 0;
                dataChecksum[i] = 0;
                bootChecksum[i] = 0;
                stickwriterResult[i] = StickwriterResult.NormalEnd;
                endStatus[i] = true;
                swStatus[i] = 1;
                swPercent[i] = 0;
            }
        }

        public static void SwPercentSet(int Idx, uint percnet)
        {
            swPercent[Idx] = percnet;
        }

        public static uint SwPercentGet(int Idx)
        {
            return swPercent[Idx];
        }

        public static bool GetSwResultStatus(int Idx)
        {
            if (stickwriterResult[Idx] != StickwriterResult.NormalEnd)
            {
                return false;
            }
            return true;
        }

        public static byte GetSwStatus(int Idx)
        {
            return swStatus[Idx];
        }

        public static void SetEndStatus(int Idx, bool value)
        {
            endStatus[Idx] = value;
        }

        public static bool GetEndStatus(int Idx)
        {
            return endStatus[Idx];
        }

        /// <summary>
        /// Shows the upper 16 bits of checksum; for checksum 0x12345678 the shifted value is
        /// 0x1234. RenesasGenericBoot reads the bytes as stored and gives "1234". Any other type
        /// reverses the 4-byte array and reads from offset 2, which swaps the byte pair and gives
        /// "3412". These byte values assume a little-endian host.
        /// </summary>
        public static string GetReneChekuSumDataUser(int Idx)
        {
            string ChecksumData = string.Empty;
            byte[] tmpCheckum;
            tmpCheckum = BitConverter.GetBytes((checksum[Idx] & 0xFFFF0000) >> 16);

            if (MainForm.Instance.GetManufacture() == GarriNix.StickGangWriter.Setup.enumType.ManufactureType.RenesasGenericBoot)
            {
                ChecksumData = BitConverter.ToUInt16(tmpCheckum, 0).ToString("X4");
            }
            else
            {
                Array.Reverse(tmpCheckum);
                ChecksumData = BitConverter.ToUInt16(tmpCheckum, 2).ToString("X4");
            }
            return ChecksumData;
        }

        /// <summary>
        /// For 0x12345678, GetBytes yields 78 56 34 12, and RenesasGenericBoot reads the low half
        /// as "5678". Otherwise the array becomes 12 34 56 78: FlowE reads all four bytes as
        /// "78563412", and other flows read from offset 2 as "7856".
        /// </summary>
        public static string GetReneChekuSumPro(int number)
        {
            string ChecksumData = string.Empty;
            byte[] tmpCheckum;
            tmpCheckum = BitConverter.GetBytes(checksum[number]);

            if (MainForm.Instance.GetManufacture() == GarriNix.StickGangWriter.Setup.enumType.ManufactureType.RenesasGenericBoot)
            {
                ChecksumData = BitConverter.ToUInt16(tmpCheckum, 0).ToString("X4");
            }
            else
            {
                Array.Reverse(tmpCheckum);
                if (GarriNix.StickGangWriter.Setup.SetupInfoFactroty.Instance.FlowType ==
                    GarriNix.StickGangWriter.Setup.FlowType.FlowE) 
                {
                    ChecksumData = BitConverter.ToUInt32(tmpCheckum, 0).ToString("X8");
                }
                else
                {
                    ChecksumData = BitConverter.ToUInt16(tmpCheckum, 2).ToString("X4");
                }
            }
            return ChecksumData;
        }

        /// <summary>
        /// Uses the same non-Renesas formatting as GetReneChekuSumPro, but RenesasGenericBoot shows
        /// the full 32-bit value, for example "12345678".
        /// </summary>
        internal static string GetProgramFlashCheckSum(int index)
        {
            string programChecksum = string.Empty;
            if (MainForm.Instance.GetManufacture() == GarriNix.StickGangWriter.Setup.enumType.ManufactureType.RenesasGenericBoot)
            {
                programChecksum = checksum[index].ToString("X8");
            }
            else
            {
                byte[] progBuf = BitConverter.GetBytes(checksum[index]);
                Array.Reverse(progBuf);
                if (GarriNix.StickGangWriter.Setup.SetupInfoFactroty.Instance.FlowType ==
                    GarriNix.StickGangWriter.Setup.FlowType.FlowE) 
                {
                    programChecksum = BitConverter.ToUInt32(progBuf, 0).ToString("X8");
                }
                else
                {
                    programChecksum = BitConverter.ToUInt16(progBuf, 2).ToString("X4");
                }
            }
            return programChecksum;
        }

        /// <summary>
        /// RenesasGenericBoot shows dataChecksum in full. Other manufacture types take the upper
        /// half of checksum and swap its bytes as GetReneChekuSumDataUser does, so 0x12345678 gives
        /// "3412".
        /// </summary>
        internal static string GetDataFlashCheckSumText(int index)
        {
            string datafalshText = string.Empty;
            if (MainForm.Instance.GetManufacture() == GarriNix.StickGangWriter.Setup.enumType.ManufactureType.RenesasGenericBoot)
            {
                datafalshText = dataChecksum[index].ToString("X8");
            }
            else
            {
                byte[] datafalshBuf = BitConverter.GetBytes((checksum[index] & 0xffff0000) >> 16);
                Array.Reverse(datafalshBuf);
                datafalshText = BitConverter.ToUInt16(datafalshBuf, 2).ToString("X4");
            }
            return datafalshText;
        }
    }
}
