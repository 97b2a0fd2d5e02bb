using System;

namespace GarriNix.StickGangWriter.ComponentModel
{
    /// <summary>
    /// Position of a property inside its category; lower numbers come first.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class PropertyOrderAttribute : Attribute
    {
        private readonly int order;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="order">Position, lower first</param>
        public PropertyOrderAttribute(int order)
        {
            this.order = order;
        }

        /// <summary>
        /// Position, lower first.
        /// </summary>
        public int Order
        {
            get { return this.order; }
        }
    }
}
