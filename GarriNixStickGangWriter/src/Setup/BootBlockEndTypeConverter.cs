/*
 * Makes a string property in a PropertyGrid show a fixed drop-down of boot block ends. The entries
 * come from GetBootBlockEndCollection(1) on the object being edited. Exclusive values stop free
 * text from being typed.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace GarriNix.StickGangWriter.Setup
{
    /// <summary>
    /// Supplies the drop-down of boot block ends of the selected device.
    /// </summary>
    class BootBlockEndTypeConverter : StringConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The edited object must be a PropertyHolder; any other owner makes this cast throw.
            PropertyHolder holder = (PropertyHolder)context.Instance;
            return new StandardValuesCollection(new List<string>(holder.GetBootBlockEndCollection(1)));
        }
    }
}
