using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace GarriNix.StickGangWriter.Setup
{
    /// <summary>
    /// Type of voltage converter
    /// </summary>
    public class VolTageTypeConverter : GarriNix.StickGangWriter.ComponentModel.LocalizedEnumConverterBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="type"></param>
        public VolTageTypeConverter(Type type)
            : base(type) { }

        #region Method

        /// <summary>
        /// Supports Standard Values
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The cast throws when the grid instance is not a PropertyHolder; the null check below
            // covers only a missing instance.
            PropertyHolder obj = (PropertyHolder)context.Instance;
            // Empty by default, so with no instance the drop-down shows no voltages.
            ReadOnlyCollection<VolTageType> volColl = new ReadOnlyCollection<VolTageType>(new List<VolTageType>());

            if (obj != null)
            {
                //Getting the value depends on selected target device.
                volColl = obj.GetVoltageCollection();
            }

            // The voltages offered come from the holder, so they follow the selected target
            // device.
            return new TypeConverter.StandardValuesCollection(volColl);
        }
        #endregion
    }
}
