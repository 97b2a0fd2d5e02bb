using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;

namespace GarriNix.StickGangWriter.Setup
{
	/// <summary>
	/// Type Converter for the selecting block.
	/// </summary>
	internal class OperationBlockNecelNewFlowTypeConverter : TypeConverter
	{
		/// <summary>
		/// Returns the status of the list item. 
		/// </summary>
		/// <param name="context">Provides information about the format context. This object may be nulll.</param>
		/// <returns>true if the list item is specified. false if TypeConverter must be invoked to get the list item.</returns>
		public override Boolean GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		/// <summary>
		/// Returns the status of whether there will be standard values of this type.
		/// </summary>
		/// <param name="context">Provides information about the format context. This object may be nulll.</param>
		/// <returns>If true, standard values goes to GetStandardValues method. if false, converter only produce custom represent value.</returns>
		public override Boolean GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}

		/// <summary>
		///  Returns the list item. 
		/// </summary>
		/// <param name="context">Provides information about the format context. This object may be nulll.</param>
		/// <returns>Standard Value collection.</returns>
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			List<String> tmpList = new List<String>();
			// context.Instance is cast straight to OperationModeNecelNewFlow, so this converter
			// only works on properties of that class; a null context throws here.
			OperationModeNecelNewFlow operationType = (OperationModeNecelNewFlow)context.Instance;
			ReadOnlyCollection<String> selectableList;

			// Only the property named "Start" gets start addresses; every other property,
			// including "End", gets the end list.
			if (context.PropertyDescriptor.Name == "Start") //Select Start Block
			{
				selectableList = operationType.GetStartBlockCollection(1);
			}
			else //Select End Block
			{
				selectableList = operationType.GetEndBlockCollection(1);
			}
			// The read-only list is copied into a new List because StandardValuesCollection takes
			// an ICollection.
			foreach (String tmp in selectableList)
			{
				tmpList.Add(tmp);
			}

			return new StandardValuesCollection(tmpList);
		}

		///<summary>
		/// Returns whether TypeConverter is implemented to convert
		/// from a type represented by "sourceType" to the type of the object to which the converter is bound.
		///</summary>
		///
		/// <param name="context">Provides information about the format context.</param>
		/// <param name="sourceType">Source format type that will be converted from.</param>
		/// <returns>If true, overrides ConvertFrom method.</returns>
		public override Boolean CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			//String type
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
		public override Object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, Object value)
		{
			if (value.GetType() == typeof(String))
			{
				// The chosen text is kept unchanged;
				// OperationModeNecelNewFlow.GetBlockNoExtraction reads the block number from its
				// first three characters.
				return value;
			}

			return base.ConvertFrom(context, culture, value);
		}


	}
}
