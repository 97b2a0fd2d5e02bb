/*
 * Builds the fixed drop-down list of communication mode names for a property grid. The list
 * depends on the concrete type of the parameter file held by the edited PropertyHolder: the names
 * of the file's mode records, a single generic-boot entry, or one "ModeN" per supported Renesas
 * mode. Any other file type gives an empty list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using GarriNix.StickGangWriter.Setup.Renesas;

namespace GarriNix.StickGangWriter.Setup
{
    /// <summary>
    /// Supplies the drop-down of communication modes that the parameter file offers: the mode
    /// names of a NECEL file, "Mode1".. for each supported Renesas mode, "GenericBoot" for a
    /// generic boot file.
    /// </summary>
    class CommunicationTypeConverter : StringConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Exclusive: the user can pick only a listed value and cannot type a free one.
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            List<string> modeList = new List<string>();
            // The cast throws if the grid is editing anything other than a PropertyHolder.
            PRMFile prmFile = ((PropertyHolder)context.Instance).PRMFile;

            if (prmFile is PRMFileNECEL)
            {
                foreach (CommunicationMode mode in ((PRMFileNECEL)prmFile).CommunicationModeSetting)
                {
                    addModeName(modeList, mode.CSTRING);
                }
            }
            else if (prmFile is PRMFileNecelNewFlow)
            {
                foreach (CommunicationMode mode in ((PRMFileNecelNewFlow)prmFile).CommunicationModeSetting)
                {
                    addModeName(modeList, mode.CSTRING);
                }
            }
            else if (prmFile is PRMFileGenericBoot)
            {
                modeList.Add(FlowType.GenericBoot.ToString());
            }
            else if (prmFile is PRMFileRenesas)
            {
                FunctionSupportState[] modes = ((PRMFileRenesas)prmFile).Mode;
                for (int i = 0; i < modes.Length; i++)
                {
                    if (modes[i] == FunctionSupportState.Support)
                    {
                        // The index is zero-based, so supported entries at 0 and 2 give "Mode1"
                        // and "Mode3", and the numbering has gaps.
                        modeList.Add(string.Format("Mode{0,1:D}", i + 1));
                    }
                }
            }
            return new StandardValuesCollection(modeList);
        }

        /// <summary>
        /// Adds a mode name without its NUL padding; unused (empty) records are skipped.
        /// </summary>
        private static void addModeName(List<string> modeList, string name)
        {
            if (name == null)
            {
                return;
            }
            // "UART\0\0" becomes "UART"; an all-NUL record becomes empty and is skipped.
            string trimmed = name.TrimEnd('\0');
            if (trimmed.Length > 0)
            {
                modeList.Add(trimmed);
            }
        }
    }
}
