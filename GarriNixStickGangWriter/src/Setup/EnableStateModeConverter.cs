using System;
using GarriNix.StickGangWriter.ComponentModel;

namespace GarriNix.StickGangWriter.Setup
{
    /// <summary>
    /// Converter of EnableStateMode (Enable / Disable).
    /// </summary>
    public class EnableStateModeConverter : LocalizedEnumConverterBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="type">Enum type</param>
        public EnableStateModeConverter(Type type)
            : base(type)
        {
        }
    }
}
