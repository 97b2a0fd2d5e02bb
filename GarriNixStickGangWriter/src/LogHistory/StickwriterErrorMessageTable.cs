/*
 * Maps each StickwriterResult code to its display text, built once on the first read of Instance.
 * Initialize pairs each message-number resource with the message-text resource of the same name.
 * For each pair it cuts a four-character key out of the number string, parses that key into a
 * StickwriterResult and stores the text under it. GetMessageString then looks codes up in the
 * finished dictionary, and any code that was not registered gets the UnknownError text.
 */
using System.Collections.Generic;
using GarriNix.StickGangWriter.StickWriterAccess;
using GarriNix.StickGangWriter.Messaging;

namespace GarriNix.StickGangWriter.LogHistory
{
    /// <summary>
    /// A process-wide lookup with a private constructor, so the only instance is the one that
    /// Instance creates.
    /// </summary>
    class StickwriterErrorMessageTable
    {
        /// <summary>
        /// Stays null until the first read of Instance; after that, every call returns the same
        /// object and its dictionary.
        /// </summary>
        private static StickwriterErrorMessageTable instance = null;
        /// <summary>
        /// Keyed by result code and filled only by Initialize, so GetMessageString reports any code
        /// missing here as UnknownError.
        /// </summary>
        private Dictionary<StickwriterResult, string> messageDictionary;
        public static StickwriterErrorMessageTable Instance
        {
            get
            {
                // Lazy creation: the first read constructs the table and fills it, and later reads
                // go straight to the return.
                if (instance == null)
                {
                    instance = new StickwriterErrorMessageTable();
                    // Initialize runs after instance is assigned but before the getter returns. If
                    // a malformed resource makes Initialize throw, instance stays set to a table
                    // holding only the entries added so far, and later reads will not rebuild it.
                    instance.Initialize();
                }
                return instance;
            }
        }

        /// <summary>
        /// Only creates the empty dictionary; the entries come from Initialize, which Instance
        /// calls right after construction.
        /// </summary>
        private StickwriterErrorMessageTable()
        {
            messageDictionary = new Dictionary<StickwriterResult, string>();
        }

        /// <summary>
        /// Registers one entry per result by repeating the same step for each name shared by
        /// StickWriterMessageNumberResources and StickWriterMessageResources, ending with
        /// UnknownError. Dictionary.Add throws ArgumentException if two number strings yield the
        /// same code, and Enum.Parse throws if a key is neither a member name nor a number, so such
        /// a resource mismatch surfaces on the first Instance read.
        /// </summary>
        private void Initialize()
        {
            string key;
            // The key is the four characters from index 4 to index 7 of the number string; for a
            // string such as "abcdefgh", Substring(4, 4) gives "efgh". A string shorter than eight
            // characters makes Substring throw ArgumentOutOfRangeException.
            key = StickWriterMessageNumberResources.Normality.Substring(4, 4);
            // Enum.Parse accepts either a member name or a numeric string. A numeric key such as
            // "0012" parses to the value 12 even when no member has that value, so the entry is
            // stored under whatever number the resource holds.
            messageDictionary.Add(
                (StickwriterResult)System.Enum.Parse(typeof(StickwriterResult), key),
                StickWriterMessageResources.Normality);

            // Each following block repeats the same cut, parse and add for one more result. To add
            // a result, both resource classes need an entry with the same name, and the number
            // string must carry the code at indices 4 to 7.
            key = StickWriterMessageNumberResources.CertifiedNumberError.Substring(4, 4);
            messageDictionary.Add(
                (StickwriterResult)System.Enum.Parse(typeof(StickwriterResult), key),
                StickWriterMessageResources.CertifiedNumberError);

            key = StickWriterMessageNumberResources.ParameterFileAlreadyWritten.Substring(4, 4);
            messageDictionary.Add(
                (StickwriterResult)System.Enum.Parse(typeof(StickwriterResult), key),
                StickWriterMessageResources.ParameterFileAlreadyWritten);

            key = StickWriterMessageNumberResources.NoVacantTerritoryOfMemory.Substring(4, 4);
            messageDictionary.Add(
                (StickwriterResult)System.Enum.Parse(typeof(StickwriterResult), key),
                StickWriterMessageResources.NoVacantTerritoryOfMemory);

            key = StickWriterMessageNumberResources.NoSpecifiedParameterFile.Substring(4, 4);
            messageDictionary.Add(
                (StickwriterResult)System.Enum.Parse(typeof(StickwriterResult), key),
                StickWriterMessageResources.NoSpecifiedParameterFile);

            key = StickWriterMessageNumberResources.NoSpecifiedSettingFile.Substring(4, 4);
            messageDictionary.Add(
                (StickwriterResult)System.Enum.Parse(typeof(StickwriterResult), key),
                StickWriterMessageResources.NoSpecifiedSettingFile);

            key = StickWriterMessageNumberResources.SpecifiedSettingFileAlreadySet.Substring(4, 4);
            messageDictionary.Add(
                (StickwriterResult)System.Enum.Parse(typeof(StickwriterResult), key),
                StickWriterMessageResources.SpecifiedSettingFileAlreadySet);

            key = StickWriterMessageNumberResources.NoHexData.Substring(4, 4);
            messageDictionary.Add(
                (StickwriterResult)System.Enum.Parse(typeof(StickwriterResult), key),
                StickWriterMessageResources.NoHexData);

            key = StickWriterMessageNumberResources.LedConditionOutOfRange.Substring(4, 4);
            messageDictionary.Add(
                (StickwriterResult)System.Enum.Parse(typeof(StickwriterResult), key),
                StickWriterMessageResources.LedConditionOutOfRange);

            key = StickWriterMessageNumberResources.ActivateCommandUnReception.Substring(4, 4);
            messageDictionary.Add(
                (StickwriterResult)System.Enum.Parse(typeof(StickwriterResult), key),
                StickWriterMessageResources.ActivateCommandUnReception);

            key = StickWriterMessageNumberResources.ActivateCommandAlreadyReceived.Substring(4, 4);
            messageDictionary.Add(
                (StickwriterResult)System.Enum.Parse(typeof(StickwriterResult), key),
                StickWriterMessageResources.ActivateCommandAlreadyReceived);

            key = StickWriterMessageNumberResources.StickwriterReadError1bit.Substring(4, 4);
            messageDictionary.Add(
                (StickwriterResult)System.Enum.Parse(typeof(StickwriterResult), key),
                StickWriterMessageResources.StickwriterReadError1bit);

            key = StickWriterMessageNumberResources.StickwriterReadError2bit.Substring(4, 4);
            messageDictionary.Add(
                (StickwriterResult)System.Enum.Parse(typeof(StickwriterResult), key),
                StickWriterMessageResources.StickwriterReadError2bit);

            key = StickWriterMessageNumberResources.SecurityFlagHexFileUploaded.Substring(4, 4);
            messageDictionary.Add(
                (StickwriterResult)System.Enum.Parse(typeof(StickwriterResult), key),
                StickWriterMessageResources.SecurityFlagHexFileUploaded);

            key = StickWriterMessageNumberResources.FirmWareUpdateError.Substring(4, 4);
            messageDictionary.Add(
                (StickwriterResult)System.Enum.Parse(typeof(StickwriterResult), key),
                StickWriterMessageResources.FirmWareUpdateError);

            key = StickWriterMessageNumberResources.CrcError.Substring(4, 4);
            messageDictionary.Add(
                (StickwriterResult)System.Enum.Parse(typeof(StickwriterResult), key),
                StickWriterMessageResources.CrcError);

            key = StickWriterMessageNumberResources.NandFlashProgramDefect.Substring(4, 4);
            messageDictionary.Add(
                (StickwriterResult)System.Enum.Parse(typeof(StickwriterResult), key),
                StickWriterMessageResources.NandFlashProgramDefect);

            key = StickWriterMessageNumberResources.BuiltInFlashWrittenError.Substring(4, 4);
            messageDictionary.Add(
                (StickwriterResult)System.Enum.Parse(typeof(StickwriterResult), key),
                StickWriterMessageResources.BuiltInFlashWrittenError);

            key = StickWriterMessageNumberResources.BuiltInFlashWrittenSizeOvercoat.Substring(4, 4);
            messageDictionary.Add(
                (StickwriterResult)System.Enum.Parse(typeof(StickwriterResult), key),
                StickWriterMessageResources.BuiltInFlashWrittenSizeOvercoat);

            key = StickWriterMessageNumberResources.BuiltInFlashWrittenVerifyError.Substring(4, 4);
            messageDictionary.Add(
                (StickwriterResult)System.Enum.Parse(typeof(StickwriterResult), key),
                StickWriterMessageResources.BuiltInFlashWrittenVerifyError);

            key = StickWriterMessageNumberResources.BuiltInFlashBootTerritoryShiftError.Substring(4, 4);
            messageDictionary.Add(
                (StickwriterResult)System.Enum.Parse(typeof(StickwriterResult), key),
                StickWriterMessageResources.BuiltInFlashBootTerritoryShiftError);

            key = StickWriterMessageNumberResources.AdministrativeTableBreak.Substring(4, 4);
            messageDictionary.Add(
                (StickwriterResult)System.Enum.Parse(typeof(StickwriterResult), key),
                StickWriterMessageResources.AdministrativeTableBreak);

            key = StickWriterMessageNumberResources.DefaultSettingfileIsNotSetUp.Substring(4, 4);
            messageDictionary.Add(
                (StickwriterResult)System.Enum.Parse(typeof(StickwriterResult), key),
                StickWriterMessageResources.DefaultSettingfileIsNotSetUp);

            key = StickWriterMessageNumberResources.RequestedCommandNotSurppotInSettingFile.Substring(4, 4);
            messageDictionary.Add(
                (StickwriterResult)System.Enum.Parse(typeof(StickwriterResult), key),
                StickWriterMessageResources.RequestedCommandNotSurppotInSettingFile);

            key = StickWriterMessageNumberResources.ExceptProgressCommandReceived.Substring(4, 4);
            messageDictionary.Add(
                (StickwriterResult)System.Enum.Parse(typeof(StickwriterResult), key),
                StickWriterMessageResources.ExceptProgressCommandReceived);

            key = StickWriterMessageNumberResources.VoltageError.Substring(4, 4);
            messageDictionary.Add(
                (StickwriterResult)System.Enum.Parse(typeof(StickwriterResult), key),
                StickWriterMessageResources.VoltageError);

            key = StickWriterMessageNumberResources.UnclearCommand.Substring(4, 4);
            messageDictionary.Add(
                (StickwriterResult)System.Enum.Parse(typeof(StickwriterResult), key),
                StickWriterMessageResources.UnclearCommand);

            key = StickWriterMessageNumberResources.TargetError.Substring(4, 4);
            messageDictionary.Add(
                (StickwriterResult)System.Enum.Parse(typeof(StickwriterResult), key),
                StickWriterMessageResources.TargetError);

            key = StickWriterMessageNumberResources.NoSystemInformation.Substring(4, 4);
            messageDictionary.Add(
                (StickwriterResult)System.Enum.Parse(typeof(StickwriterResult), key),
                StickWriterMessageResources.NoSystemInformation);

            key = StickWriterMessageNumberResources.HexFileMaximumSizeOver.Substring(4, 4);
            messageDictionary.Add(
                (StickwriterResult)System.Enum.Parse(typeof(StickwriterResult), key),
                StickWriterMessageResources.HexFileMaximumSizeOver);

            key = StickWriterMessageNumberResources.NANDFlashReadingErrorFatal.Substring(4, 4);
            messageDictionary.Add(
                (StickwriterResult)System.Enum.Parse(typeof(StickwriterResult), key),
                StickWriterMessageResources.NANDFlashReadingErrorFatal);

            key = StickWriterMessageNumberResources.NANDFlashReadingErrorNotFatal.Substring(4, 4);
            messageDictionary.Add(
                (StickwriterResult)System.Enum.Parse(typeof(StickwriterResult), key),
                StickWriterMessageResources.NANDFlashReadingErrorNotFatal);

            // UnknownError is registered like the others, and its text is also the fallback in
            // GetMessageString, so an unregistered code and this code produce the same message.
            key = StickWriterMessageNumberResources.UnknownError.Substring(4, 4);
            messageDictionary.Add(
                (StickwriterResult)System.Enum.Parse(typeof(StickwriterResult), key),
                StickWriterMessageResources.UnknownError);
        }

        /// <summary>
        /// Returns the text registered for key; a missed lookup returns the UnknownError text
        /// instead of throwing.
        /// </summary>
        public string GetMessageString(StickwriterResult key)
        {
            string messageText;
            // TryGetValue avoids the KeyNotFoundException that the indexer would throw for a code
            // Initialize did not register, for example a raw byte cast to StickwriterResult that
            // matches no resource.
            if (messageDictionary.TryGetValue(key, out messageText))
            {
                return messageText;
            }
            return StickWriterMessageResources.UnknownError;
        }
    }
}
