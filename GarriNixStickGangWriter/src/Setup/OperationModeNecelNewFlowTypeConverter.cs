using System;
using System.ComponentModel;
using System.Globalization;
using GarriNix.StickGangWriter.ComponentModel;

namespace GarriNix.StickGangWriter.Setup
{
	/// <summary>
	/// TypeConverter of OperationModeNecelNewFlow.
	/// </summary>
	public class OperationModeNecelNewFlowTypeConverter : DynamicPropertyTypeConverter
	{
		///<summary>
		/// Overrides CanConvertFrom method.
		///</summary>
		///
		/// <param name="context">Provides information about the format context.</param>
		/// <param name="sourceType">Source format type that will be converted from.</param>
		/// <returns>If true, CanConvertFrom is effective.</returns>
		public override Boolean CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof(String))
			{
				// Returns false so the parent row cannot be typed into; the range is only edited
				// through Start and End.
				return false;
			}
			return base.CanConvertFrom(context, sourceType);
		}

		///<summary>
		/// Overrides ConvertTo method.
		///</summary>
		///
		/// <param name="context">Provides information about the format context.</param>
		/// <param name="culture">CultureInfo class specifying culture to convert.</param>
		/// <param name="value">The value that is converted.</param>
		/// <param name="destinationType">It is a type spread after changing.</param>
		/// <returns>Converted data.</returns>
		public override Object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, Object value, Type destinationType)
		{
			if (destinationType == typeof(String) && value is OperationModeNecelNewFlow)
			{
				OperationModeNecelNewFlow op = (OperationModeNecelNewFlow)value;
				// Shows the range text in the grid, built as in GetConvertDispString.
				return op.GetConvertDispString();
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
