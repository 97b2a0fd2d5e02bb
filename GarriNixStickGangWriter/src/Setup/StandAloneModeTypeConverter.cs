/*
 * Gives a property grid the stand-alone modes offered by the edited PropertyHolder, inheriting the
 * rest of the enum conversion from LocalizedEnumConverterBase.
 */
using System;
using System.ComponentModel;
using GarriNix.StickGangWriter.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GarriNix.StickGangWriter.Setup.enumType;

namespace GarriNix.StickGangWriter.Setup
{
    public class StandAloneModeTypeConverter : LocalizedEnumConverterBase
    {
        public StandAloneModeTypeConverter(Type type)
            : base(type)
        {
        }
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            PropertyHolder p_holder = (PropertyHolder)context.Instance;
            // Starts as an empty collection, so a null context.Instance yields an empty list
            // instead of an error.
            ReadOnlyCollection<StandAloneModeType> list = new ReadOnlyCollection<StandAloneModeType>(new List<StandAloneModeType>());
            if (p_holder != null)
            {
                list = p_holder.GetStandardAloneModeCollection();
            }
            return new TypeConverter.StandardValuesCollection(list);
        }
    }

}
