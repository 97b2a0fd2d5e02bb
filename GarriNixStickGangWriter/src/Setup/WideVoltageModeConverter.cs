using System;

namespace GarriNix.StickGangWriter.Setup
{
    /// <summary>
    /// Class of CHANGE VOLT TARGET control.
    /// </summary>
    public class WideVoltageModeConverter
        : GarriNix.StickGangWriter.ComponentModel.LocalizedEnumConverterBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="type"></param>
        public WideVoltageModeConverter(Type type)
            : base(type) { }
    }
}
