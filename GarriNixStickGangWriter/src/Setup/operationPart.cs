/*
 * Limits two enum dropdowns in a property grid to fixed subsets. PClockTypeConverter offers three
 * PClockType values and CpuClockTypeConverter offers two CpuClockType values, while the enum
 * handling itself comes from LocalizedEnumConverterBase.
 */
using System;
using System.ComponentModel;
using GarriNix.StickGangWriter.ComponentModel;

#pragma warning disable 1591
namespace GarriNix.StickGangWriter.Setup
{
    ///<summary>
    /// TypeConverter of the PClock value type.
    ///</summary>
    public class PClockTypeConverter : LocalizedEnumConverterBase
    {
        public PClockTypeConverter(Type type)
            : base(type)
        {
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The list does not depend on context, so every instance sees these three choices in
            // this order.
            PClockType[] clocks = new PClockType[] {
				PClockType.HEAPCLK,
				PClockType.HEAPCLK2,
				PClockType.HEAPCLK4
                };
            return new StandardValuesCollection(clocks);
        }
    }

    ///<summary>
    /// TypeConverter of the CpuClock value type.
    ///</summary>
    public class CpuClockTypeConverter : LocalizedEnumConverterBase
    {
        public CpuClockTypeConverter(Type type)
            : base(type)
        {
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Only these two clock values are offered, whatever the context.
            CpuClockType[] clocks = new CpuClockType[] {
				CpuClockType.CLOCK0,
				CpuClockType.CLOCK1
                };
            return new StandardValuesCollection(clocks);
        }
    }
}
#pragma warning restore 1591
