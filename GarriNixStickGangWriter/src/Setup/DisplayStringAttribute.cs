using System;

namespace GarriNix.StickGangWriter.Setup
{
    /// <summary>
    /// Text shown for an enum member, e.g. "115200 bps".
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public sealed class DisplayStringAttribute : Attribute
    {
        private readonly string displayString;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="displayString">Text shown for the member</param>
        public DisplayStringAttribute(string displayString)
        {
            this.displayString = displayString;
        }

        /// <summary>
        /// Text shown for the member.
        /// </summary>
        public string DisplayString
        {
            get { return this.displayString; }
        }
    }
}
