using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using GarriNix.StickGangWriter.ComponentModel;
using GarriNix.StickGangWriter.Messaging;

namespace GarriNix.StickGangWriter.Setup
{
	/// <summary>
	/// Holds whether the ID error message is being shown.
	/// </summary>
	internal static class OcdIDNecelNewFlowConverterShown
	{
		/// <summary>
		/// Process-wide flag shared by every converter instance, so only one error box at a time is
		/// shown.
		/// </summary>
		public static Boolean shown;
	}

	///<summary>
	/// Class that performs a type conversion from Id type to the others.
	///</summary>
	public class OcdIDNecelNewFlowConverter : DynamicPropertyTypeConverter
	{
		///<summary>
		/// Returns whether TypeConverter is implemented to convert.
		/// from a type represented by "sourceType" to the type of the object to which the converter is bound.
		///</summary>
		///
		/// <param name="context">Provides information about the format context. This object may be null.</param>
		/// <param name="sourceType">Source format type that will be converted from.</param>
		/// <returns>If true, overrides ConvertFrom method.</returns>
		public override Boolean CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof(String))
			{
				return true;
			}
			return base.CanConvertFrom(context, sourceType);
		}

		///<summary>
		/// Overrides ConvertFrom method.
		///</summary>
		///
		/// <param name="context">Provides information about the format context.</param>
		/// <param name="culture">CultureInfo class that is a culture to convert.</param>
		/// <param name="value">Value that is cnverted.</param>
		/// <returns>Converted value.</returns>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is String) 
			{
				try
				{
					// The split limit means surplus commas stay in the last piece, which then
					// fails Convert.ToByte; fewer pieces fail the length check.
					String[] ids = value.ToString().Split(new Char[] { ',' },SETFileNecelNewFlow.ID_LENGTH);
					if (ids.Length != SETFileNecelNewFlow.ID_LENGTH) 
					{
						throw new ArgumentException();
					}

					Byte[] newID = new Byte[SETFileNecelNewFlow.ID_LENGTH];
					for (Int32 i=0;i<SETFileNecelNewFlow.ID_LENGTH; i++) 
					{
						// Unlike the single-ID setters, pieces longer than two characters are
						// accepted here if their value fits in a byte.
						newID[i] = Convert.ToByte(ids[i],16);
					}
					return new OcdIDNecelNewFlow(newID);
				}
				catch 
				{
				}

				// Keeps the box from opening again while it is already showing; the flag is
				// cleared once it closes.
				if (!OcdIDNecelNewFlowConverterShown.shown)
				{
					OcdIDNecelNewFlowConverterShown.shown = true;
					MessageBox.Show(StickWriterMessageResources.SetupSecurityIlligal,
                                        StickWriterMessageResources.MessageBoxTitleError,
		                                MessageBoxButtons.OK,
				                        MessageBoxIcon.Hand);
					OcdIDNecelNewFlowConverterShown.shown = false;
				}
				// On bad text the current ID of a PropertyHolderNecelFlowE instance is returned,
				// so the grid keeps the old value instead of reporting an error.
				PropertyHolderNecelFlowE prop = (PropertyHolderNecelFlowE)context.Instance;
				return prop.OcdID;
			} 
			else 
			{
				return base.ConvertFrom(context, culture, value);
			}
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
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(String) && value is OcdIDNecelNewFlow)
			{
				OcdIDNecelNewFlow id = (OcdIDNecelNewFlow)value;
				return id.DisplayString;
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
