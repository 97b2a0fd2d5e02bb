/*
 * Supplies the property grid with a closed list of device names for a PropertyHolder whose PRMFile
 * is a PRMFileRenesas. GetStandardValues walks the signatures of that file and offers names only
 * when the current manufacture type is one of three Renesas types. The string conversions then let
 * the chosen name pass through unchanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

namespace GarriNix.StickGangWriter.Setup.Renesas
{
    class TargetDeviceRenesasConverter : TypeConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Returning true marks the list as exclusive, so the grid restricts the value to the
            // names built below rather than accepting free text.
            return true;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            GarriNix.StickGangWriter.Setup.PropertyHolder selectedObject = 
                ((PropertyHolder)context.Instance);

            PRMFileRenesas fileInfo = (PRMFileRenesas)selectedObject.PRMFile;
             
           List<string> ret = new List<string>();

           foreach (SignatureRenesas i in fileInfo.Signature)
           {
               GarriNix.StickGangWriter.Setup.enumType.ManufactureType manufactureType = 
                   SetupInfoFactroty.Instance.ManufactureType;


               // When the manufacture type is any other value, no signature passes this test and
               // the list comes back empty.
               if (manufactureType == GarriNix.StickGangWriter.Setup.enumType.ManufactureType.RenesasR8C ||
                   manufactureType == GarriNix.StickGangWriter.Setup.enumType.ManufactureType.RenesasGenericBoot ||
                   manufactureType == GarriNix.StickGangWriter.Setup.enumType.ManufactureType.RenesasR32C)
               {
                   //Program Flash ROMがあるかないかで対象かどうかチェックする
                   if (i.PMEMSIZE > 0)
                   {
                       // Device names may carry NUL characters at either end, and those are
                       // trimmed off; a name made only of NULs ends up empty and is skipped.
                       string str = i.DeviceName.Trim(new char[] { '\0' });
                       if (str.Length > 0)
                       {                         
                           ret.Add(str);
                       }
                   }
               }
           }

           return new TypeConverter.StandardValuesCollection(ret);
        }


        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }
            else
            {
                return base.CanConvertFrom(context, sourceType);
            }

        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value.GetType() == typeof(string))
            {
                // Strings are returned as the same object, so the selected device name is stored
                // without parsing.
                return value;
            }
            else
            {
                return base.ConvertFrom(context, culture, value);
            }
        }

    }
}
