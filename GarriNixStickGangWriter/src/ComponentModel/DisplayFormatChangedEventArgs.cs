using System;
using GarriNix.StickGangWriter.Setup;

namespace GarriNix.StickGangWriter.ComponentModel
{
    /// <summary>
    /// Tells that the address display changed between block numbers and addresses.
    /// </summary>
    public class DisplayFormatChangedEventArgs : EventArgs
    {
        private readonly ShowAddressType displayAddress;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="displayAddress">The new display format</param>
        public DisplayFormatChangedEventArgs(ShowAddressType displayAddress)
        {
            this.displayAddress = displayAddress;
        }

        /// <summary>
        /// The new display format.
        /// </summary>
        public ShowAddressType DisplayAddress
        {
            get { return this.displayAddress; }
        }
    }
}
