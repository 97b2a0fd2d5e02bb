using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace GarriNix.StickGangWriter.Setup
{
    /// <summary>
    /// Supplies the drop-down of boot block ends of the selected device.
    /// </summary>
    class BootBlockEndTypeConverter : TypeConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            PropertyHolder holder = (PropertyHolder)context.Instance;
            return new StandardValuesCollection(new List<string>(holder.GetBootBlockEndCollection(1)));
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
            {
                return value;
            }
            return base.ConvertFrom(context, culture, value);
        }
    }
}
