using System;
using GarriNix.StickGangWriter.ComponentModel;

namespace GarriNix.StickGangWriter.HexFileManagement
{
    /// <summary>
    /// Converter of the hex file slot enums (HexFileSaveSlotNo, HexFileSaveSlotNoNECEL).
    /// </summary>
    public class HexFileSaveSlotNoConverter : LocalizedEnumConverterBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="type">Enum type</param>
        public HexFileSaveSlotNoConverter(Type type)
            : base(type)
        {
        }
    }
}
