using System;
using System.ComponentModel;

namespace GarriNix.StickGangWriter.ComponentModel
{
    /// <summary>
    /// Expandable converter for a property whose value is itself a property holder: the child
    /// rows are the holder's own descriptors, so they follow its show/hide/lock/rename state.
    /// </summary>
    public class DynamicPropertyTypeConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// The value always has child properties.
        /// </summary>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Returns the child rows of the nested holder.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            ICustomTypeDescriptor holder = value as AbstractPropertyHolderBase;
            if (holder == null)
            {
                return base.GetProperties(context, value, attributes);
            }
            return holder.GetProperties(attributes);
        }
    }
}
