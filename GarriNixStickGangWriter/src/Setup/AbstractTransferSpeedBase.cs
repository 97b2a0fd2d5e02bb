using System;
using System.Collections.ObjectModel;
using System.Reflection;

namespace GarriNix.StickGangWriter.Setup
{
    /// <summary>
    /// Base of the transfer speed lists (UART, serial clock, supply clock): the speed range from
    /// the parameter file, the selected speed and the texts offered for choice.
    /// </summary>
    internal abstract class AbstractTransferSpeedBase
    {
        /// <summary>
        /// Default speed.
        /// </summary>
        public abstract uint DefaultSpeed { get; set; }

        /// <summary>
        /// Minimum speed.
        /// </summary>
        public abstract uint MinSpped { get; set; }

        /// <summary>
        /// Maximum speed.
        /// </summary>
        public abstract uint MaxSpeed { get; set; }

        /// <summary>
        /// Selected speed.
        /// </summary>
        public abstract uint SelectedSpeed { get; set; }

        /// <summary>
        /// Texts of the speeds that may be chosen.
        /// </summary>
        public abstract ReadOnlyCollection<string> DisplayStringCollection { get; }

        /// <summary>
        /// Text of a speed.
        /// </summary>
        /// <param name="speed">Speed</param>
        /// <returns>Text of the speed</returns>
        public abstract string GetDisplayString(uint speed);

        /// <summary>
        /// Text of an enum member: its [DisplayString], else its name.
        /// </summary>
        /// <param name="value">Enum member</param>
        /// <returns>Text of the member</returns>
        protected static string GetDisplayString(Enum value)
        {
            DisplayStringAttribute[] attributes = (DisplayStringAttribute[])GetCustomAttributes(value, new DisplayStringAttribute(null));
            if (attributes.Length > 0)
            {
                return attributes[0].DisplayString;
            }
            return value.ToString();
        }

        /// <summary>
        /// Attributes of an enum member of the same type as the given one. The array is of that
        /// attribute type, so it may be cast to it.
        /// </summary>
        /// <param name="value">Enum member</param>
        /// <param name="attribute">An attribute of the type looked for</param>
        /// <returns>The member's attributes of that type</returns>
        protected static Attribute[] GetCustomAttributes(Enum value, Attribute attribute)
        {
            Type attributeType = attribute.GetType();
            FieldInfo field = value.GetType().GetField(value.ToString());
            object[] found = (field == null) ? new object[0] : field.GetCustomAttributes(attributeType, false);
            Attribute[] result = (Attribute[])Array.CreateInstance(attributeType, found.Length);
            Array.Copy(found, result, found.Length);
            return result;
        }
    }
}
