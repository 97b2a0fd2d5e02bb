using System;
using GarriNix.StickGangWriter.ComponentModel;

namespace GarriNix.StickGangWriter.Setup
{
    /// <summary>
    /// Converter of OperationAreaType (Chip / Block).
    /// </summary>
    public class OperationAreaConverter : LocalizedEnumConverterBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="type">Enum type</param>
        public OperationAreaConverter(Type type)
            : base(type)
        {
        }
    }
}
