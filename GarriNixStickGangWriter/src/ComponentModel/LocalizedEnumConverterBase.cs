using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace GarriNix.StickGangWriter.ComponentModel
{
    /// <summary>
    /// Enum converter that shows each value by its display text: the member's
    /// [Description] when it has one, otherwise the member name.
    /// </summary>
    public class LocalizedEnumConverterBase : EnumConverter
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="type">Enum type</param>
        public LocalizedEnumConverterBase(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// Display text of one enum value.
        /// </summary>
        private string getDisplayText(object value)
        {
            string name = Enum.GetName(this.EnumType, value);
            if (name == null)
            {
                return null;
            }
            FieldInfo field = this.EnumType.GetField(name);
            DescriptionAttribute description = (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return (description != null) ? description.Description : name;
        }

        /// <summary>
        /// Enum value to display text.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value != null && value.GetType() == this.EnumType)
            {
                string text = getDisplayText(value);
                if (text != null)
                {
                    return text;
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// Display text to enum value.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            if (text != null)
            {
                foreach (object item in Enum.GetValues(this.EnumType))
                {
                    if (getDisplayText(item) == text)
                    {
                        return item;
                    }
                }
            }
            return base.ConvertFrom(context, culture, value);
        }
    }
}
