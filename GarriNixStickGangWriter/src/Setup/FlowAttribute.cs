using System;

namespace GarriNix.StickGangWriter.Setup
{
    /// <summary>
    /// Names a flash flow that an enum member belongs to; a member may carry several.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class FlowAttribute : Attribute
    {
        private readonly FlowType flowType;

        /// <summary>
        /// Constructor for an attribute used only as a search key.
        /// </summary>
        public FlowAttribute()
            : this(FlowType.Unknown)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="flowType">Flow the member belongs to</param>
        public FlowAttribute(FlowType flowType)
        {
            this.flowType = flowType;
        }

        /// <summary>
        /// Flow the member belongs to.
        /// </summary>
        public FlowType FlowType
        {
            get { return this.flowType; }
        }
    }
}
