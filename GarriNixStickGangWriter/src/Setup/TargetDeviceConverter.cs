using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace GarriNix.StickGangWriter.Setup
{
    /// <summary>
    /// The converter which converts selected taget device.
    /// </summary>
    class TargetDeviceConverter
        : TypeConverter
    {
        /// <summary>
        /// Returns whethere this object supports a standard set of values to create an TypeConvertor.StandardValueCollection
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Makes the property grid show a drop-down list of device names.
            return true;
        }

        /// <summary>
        /// Returns whethere the collection of standard values returned from TypeConvertor.GetStandardValues is an exclusive list of possible values, using the TypeConvertor.IsValid method to validate.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Exclusive, so only device names from the list can be chosen in the drop-down.
            return true;
        }

        /// <summary>
        /// Returns a collection of standard values for the data type this validates.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override StandardValuesCollection
            GetStandardValues(ITypeDescriptorContext context)
        {
            List<string> deviceNames = new List<string>();

            // Each holder type has its own PRM file and signature type, so the device names are
            // read along three separate paths.
            if (context.Instance is Setup.PropertyHolderNECEL)
            {
                //NECEL(Child) type.
                Setup.PropertyHolderNECEL phNecel = (Setup.PropertyHolderNECEL)context.Instance;
                Setup.PRMFileNECEL pf = (Setup.PRMFileNECEL)phNecel.PRMFile;
                foreach (Setup.Signature signature in pf.SignatureSetting)
                {
                    // Only signatures with a nonzero BLOCK are listed as selectable devices.
                    if (signature.BLOCK > 0)
                    {
                        // DEVNAME is padded with NUL characters, so they are trimmed off and names
                        // that become empty are skipped.
                        string deviceName = signature.DEVNAME.Trim('\0');
                        if (deviceName.Length > 0)
                        {
                            deviceNames.Add(deviceName);
                        }
                    }
                }
            }
            else if(context.Instance is Setup.PropertyHolderNecelFlowE)
            {
                //NECEL(Flow-E) type.
                Setup.PropertyHolderNecelFlowE phFlowE = (Setup.PropertyHolderNecelFlowE)context.Instance;
                Setup.PRMFileNecelFlowE pf = (Setup.PRMFileNecelFlowE)phFlowE.PRMFile;
                foreach (Setup.SignatureNewFlow signature in pf.SignatureSetting)
                {
                    // Flow-E signatures use PBLOCK instead of BLOCK to decide whether a device is
                    // listed.
                    if (signature.PBLOCK > 0)
                    {
                        string deviceName = signature.DEVNAME.Trim('\0');
                        if (deviceName.Length > 0)
                        {
                            deviceNames.Add(deviceName);
                        }
                    }
                }
            }
            else
            {
                //NECEL(Flow-F) type.
                Setup.PropertyHolderNecelFlowF phFlowF = (Setup.PropertyHolderNecelFlowF)context.Instance;
                Setup.PRMFileNecelFlowF pf = (Setup.PRMFileNecelFlowF)phFlowF.PRMFile;
                foreach (Setup.SignatureNewFlow signature in pf.SignatureSetting)
                {
                    if (signature.PBLOCK > 0)
                    {
                        string deviceName = signature.DEVNAME.Trim('\0');
                        if (deviceName.Length > 0)
                        {
                            deviceNames.Add(deviceName);
                        }
                    }
                }
            }

            // Duplicate device names are not removed, so each one appears as many times as it
            // occurs in the file.
            return new StandardValuesCollection(deviceNames);
        }

        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter,using the specified context.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="sourceType"></param>
        /// <returns></returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                // Accepting strings lets the name chosen in the drop-down be stored directly.
                return true;
            }
            else
            {
                return base.CanConvertFrom(context, sourceType);
            }
        }


        /// <summary>
        /// Converts the given object to the type of this converter, using the specified context and culture information.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // value.GetType() throws NullReferenceException when value is null.
            if (value.GetType() == typeof(string))
            {
                return value;
            }

            return base.ConvertFrom(context, culture, value);
        }
    }
}
