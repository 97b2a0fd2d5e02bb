using System;
using System.Text;

using System.ComponentModel;

namespace GarriNix.StickGangWriter.Setup
{
    /// <summary>
    /// Converter class for type of oscillator.
    /// </summary>
    public class SupplyOscllatorTypeConverter
        : GarriNix.StickGangWriter.ComponentModel.DynamicPropertyTypeConverter
    {
        /// <summary>
        /// To check whether can be conveted to the designated type or not.
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="sourceType">Source type</param>
        /// <returns>Flag of conversation availability</returns>
        public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Type sourceType)
        {
            // Refuses conversion from string so the oscillator value cannot be typed in as text
            // and must be set through its own editor.
            if (sourceType == typeof(string))
            {
                return false;
            }

            return base.CanConvertFrom(context, sourceType);
        }
        /// <summary>
        /// Convert from string.
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="culture">Culture</param>
        /// <param name="value">Value</param>
        /// <returns></returns>
        public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // Any instance that is not a PropertyHolderNECEL is cast as PropertyHolderNecelFlowE,
            // so any other holder type throws InvalidCastException.
            if (context.Instance is Setup.PropertyHolderNECEL)
            {
                PropertyHolderNECEL phNECEL = (PropertyHolderNECEL)context.Instance;
                return phNECEL.SupplyOscllatorProperty;
            }
            else
            {
                PropertyHolderNecelFlowE phFlowE = (PropertyHolderNecelFlowE)context.Instance;
                return phFlowE.SupplyOscllatorProperty;
            }
        }

        /// <summary>
        /// Convert to string.
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="culture">Culture</param>
        /// <param name="value">Value</param>
        /// <param name="destinationType">Destination type</param>
        /// <returns></returns>
        public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context,
            System.Globalization.CultureInfo culture, object value, System.Type destinationType)
        {
            // Text has the form "clock * rate (OnTarget)", and the rate and OnTarget parts appear
            // only when they apply.
            if (destinationType == typeof(string) && value is Setup.SupplyOscllator)
            {
                Setup.SupplyOscllator supplyOscllator = (Setup.SupplyOscllator)value;
                StringBuilder stb = new StringBuilder();
                stb.Append(supplyOscllator.SupplyClock.ToString());

                // float.Parse uses the current culture and throws FormatException when
                // MultipleRate is not numeric.
                if (float.Parse(supplyOscllator.MultipleRate) > 0)
                {
                    stb.Append(" * " + supplyOscllator.MultipleRate.ToString());
                }

                if (supplyOscllator.OnTarget != Setup.OnTargetType.Internal)
                {
                    stb.Append(" (OnTarget)");
                }

                return stb.ToString();
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }


    }
}
