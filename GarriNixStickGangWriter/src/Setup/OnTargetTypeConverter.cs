using System;
using GarriNix.StickGangWriter.ComponentModel;

namespace GarriNix.StickGangWriter.Setup
{
    /// <summary>
    /// Converter of OnTargetType (Internal / OnTarget).
    /// </summary>
    public class OnTargetTypeConverter : LocalizedEnumConverterBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="type">Enum type</param>
        public OnTargetTypeConverter(Type type)
            : base(type)
        {
        }
    }
}
