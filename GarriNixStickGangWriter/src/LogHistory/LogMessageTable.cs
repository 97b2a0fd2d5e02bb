/*
 * Holds a lookup from target error code to English text, built once on the first Instance access
 * and only read after that. GetMessageString turns a raw 16-bit code into a display line with the
 * code in hex appended. It falls back to an unknown-error line when the code is outside byte range
 * or has no entry.
 */
using System.Collections.Generic;
using System.Globalization;
using GarriNix.StickGangWriter.StickWriterAccess;

namespace GarriNix.StickGangWriter.LogHistory
{
    /// <summary>
    /// Singleton that maps each target error code (TargetErrorCode) to its display text, for the
    /// per-socket errors of the target commands.
    /// </summary>
    class LogMessageTable
    {
        private static LogMessageTable instance = null;
        /// <summary>
        /// Keys are TargetErrorCode members and values are their display texts; the table is
        /// private and is never changed after Initialize.
        /// </summary>
        private Dictionary<TargetErrorCode, string> messageDictionary;
        public static LogMessageTable Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new LogMessageTable();
                    // Filling happens only in this branch, right after construction and before the
                    // instance is returned, so the table is built exactly once and no caller sees
                    // it empty.
                    instance.Initialize();
                }
                return instance;
            }
        }

        private LogMessageTable()
        {
            messageDictionary = new Dictionary<TargetErrorCode, string>();
        }

        /// <summary>
        /// The texts follow the descriptions of TargetErrorCode.
        /// </summary>
        private void Initialize()
        {
            // Dictionary.Add throws ArgumentException on a repeated key, so every member listed
            // must have a distinct numeric value. Two members with the same number would make the
            // first Instance access throw.
            messageDictionary.Add(TargetErrorCode.NotSupportFrame, "Frame error");
            messageDictionary.Add(TargetErrorCode.NotSupportCommand, "Command error");
            messageDictionary.Add(TargetErrorCode.ParameterError, "Parameter error");
            messageDictionary.Add(TargetErrorCode.Ack, "Command success");
            messageDictionary.Add(TargetErrorCode.TargetChecksumError, "Checksum error");
            messageDictionary.Add(TargetErrorCode.InternalWriteError1, "In-circuit programming error 1");
            messageDictionary.Add(TargetErrorCode.InternalWriteError2, "In-circuit programming error 2");
            messageDictionary.Add(TargetErrorCode.InternalVerifyError1, "In-circuit verify error 1");
            messageDictionary.Add(TargetErrorCode.EraseError1, "Erase error 1");
            messageDictionary.Add(TargetErrorCode.EraseError2, "Erase error 2");
            messageDictionary.Add(TargetErrorCode.EraseError3, "Erase error 3");
            messageDictionary.Add(TargetErrorCode.VerifyError, "Lock bit specification error");
            messageDictionary.Add(TargetErrorCode.ProtectError, "Protect error");
            messageDictionary.Add(TargetErrorCode.InternalVerifyError2, "In-circuit verify error 2");
            messageDictionary.Add(TargetErrorCode.WriteCheckVerifyError, "Write check verify error");
            messageDictionary.Add(TargetErrorCode.EraseError4, "Erase error 4");
            messageDictionary.Add(TargetErrorCode.Nack, "Command fail");
            messageDictionary.Add(TargetErrorCode.SequenceError, "Sequence error");
            messageDictionary.Add(TargetErrorCode.WriteError1, "Write checksum error 1");
            messageDictionary.Add(TargetErrorCode.InternalVerifyError3, "In-circuit verify error 3");
            messageDictionary.Add(TargetErrorCode.EraseError5, "Erase checksum error");
            messageDictionary.Add(TargetErrorCode.InternalVerifyError4, "In-circuit verify error 4");
            messageDictionary.Add(TargetErrorCode.WriteError2, "Write checksum error 2");
            messageDictionary.Add(TargetErrorCode.WriteError3, "Write verify error 1");
            messageDictionary.Add(TargetErrorCode.WriteError4, "Write checksum error 3");
            messageDictionary.Add(TargetErrorCode.WriteError5, "Write verify error 2");
            messageDictionary.Add(TargetErrorCode.DeviceBusy, "Device busy");
            messageDictionary.Add(TargetErrorCode.RetryMaxOver, "Retry count over");
            messageDictionary.Add(TargetErrorCode.TimeOut, "Timeout or sum error");
            messageDictionary.Add(TargetErrorCode.HexFileSizeError, "Hex file size over");
            messageDictionary.Add(TargetErrorCode.VoltageError, "Target power is off but the setting file voltage is too high");
            messageDictionary.Add(TargetErrorCode.SettingFileError, "Setting file not found");
            messageDictionary.Add(TargetErrorCode.SettingFileSignatureError, "Setting file signature error");
            messageDictionary.Add(TargetErrorCode.SettingFileVersionError, "Setting file is not valid");
            messageDictionary.Add(TargetErrorCode.ReadError, "Read error");
            messageDictionary.Add(TargetErrorCode.TargetNotBlank, "Target is not blank");
            messageDictionary.Add(TargetErrorCode.TargetReplyError, "Target reply error");
            messageDictionary.Add(TargetErrorCode.TargetPowerError, "Target power was turned off and on again");
            messageDictionary.Add(TargetErrorCode.TargetNone, "Target is not running");
            messageDictionary.Add(TargetErrorCode.TargetNotConnect, "Target is not connected");
            messageDictionary.Add(TargetErrorCode.TargetPowerSourceDeclined, "Security fail");
        }

        /// <summary>
        /// Never returns null: a code with no entry gets its number; every text ends with the code,
        /// for example "Checksum error (0x0007)".
        /// </summary>
        public string GetMessageString(ushort errorCode)
        {
            string messageText;
            // "X4" always gives four uppercase hex digits with leading zeros, for example 10 gives
            // "(0x000A)" and 300 gives "(0x012C)".
            string codeText = "(0x" + errorCode.ToString("X4", CultureInfo.InvariantCulture) + ")";
            // Codes above 255 never reach the dictionary, so 300 yields "Unknown error (0x012C)".
            // A value of 255 or less casts to the enum even when no member has that number, and
            // then simply misses the lookup.
            if (errorCode <= byte.MaxValue && messageDictionary.TryGetValue((TargetErrorCode)errorCode, out messageText))
            {
                // Exactly one space separates the text from the bracketed code.
                return messageText + " " + codeText;
            }
            // Reached both for codes above 255 and for in-range codes without an entry, so the
            // caller always gets a non-empty string.
            return "Unknown error " + codeText;
        }
    }
}
