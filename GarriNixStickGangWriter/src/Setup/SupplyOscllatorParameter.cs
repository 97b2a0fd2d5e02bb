using System;

namespace GarriNix.StickGangWriter.Setup
{
    /// <summary>
    /// Class of parameter to set flow supply clock.
    /// </summary>
    class SupplyOscllatorParameter
    {
        #region Field

        /// <summary>
        /// Plain holder of the supply clock settings; nothing here checks that the selected clock
        /// lies between the minimum and maximum.
        /// </summary>
        private FlowType flowType;
        private UInt32 selectedSupplyClock;
        private UInt32 maxSupplyClock;
        private UInt32 minSupplyClock;
        private UInt32 defaultSupplyClock;
        /// <summary>
        /// The array is stored and returned by reference, so a caller that changes its contents
        /// changes this parameter too.
        /// </summary>
        private byte[] multipleRateArray;
        private byte selectedMultipleRate;
        /// <summary>
        /// OnTarget is private, so code outside this class cannot read or set this value through
        /// the property.
        /// </summary>
        private byte onTarget;
        private byte clockMode;
        //Only for Flow_E type target.
        private byte customFlag;
        /// <summary>
        /// Meaningful only for Flow_E targets, like customFlag.
        /// </summary>
        private UInt32 clkx1;

        #endregion

        #region Constructor

        #endregion

        #region Property

        /// <summary>
        /// Gets and sets flow type.
        /// </summary>
        public FlowType FlowType
        {
            get { return this.flowType; }
            set { this.flowType = value; }
        }

        /// <summary>
        /// Gets and sets selected supply clock.
        /// </summary>
        public UInt32 SelectedSupplyClock
        {
            get { return this.selectedSupplyClock; }
            set { this.selectedSupplyClock = value; }
        }

        /// <summary>
        /// Gets and sets maximum supply clock.
        /// </summary>
        public UInt32 MaxSupplyClock
        {
            get { return this.maxSupplyClock; }
            set { this.maxSupplyClock = value; }
        }

        /// <summary>
        /// Gets and sets minimum supply clock.
        /// </summary>
        public UInt32 MinSupplyClock
        {
            get { return this.minSupplyClock; }
            set { this.minSupplyClock = value; }
        }

        /// <summary>
        /// Gets and sets default supply clock.
        /// </summary>
        public UInt32 DefaultSupplyClock
        {
            get { return this.defaultSupplyClock; }
            set { this.defaultSupplyClock = value; }
        }

        /// <summary>
        /// Gets and sets multiple rate array.
        /// </summary>
        public byte[] MultipleRateArrary
        {
            get { return this.multipleRateArray; }
            set { this.multipleRateArray = value; }
        }

        /// <summary>
        /// Gets and sets selected multiple rate.
        /// </summary>
        public byte SelectedMultipleRate
        {
            get { return this.selectedMultipleRate; }
            set { this.selectedMultipleRate = value; }
        }

        /// <summary>
        /// Gets and sets on target.
        /// </summary>
        private byte OnTarget
        {
            get { return this.onTarget; }
            set { this.onTarget = value; }
        }

        /// <summary>
        /// Gets and sets clock mode.
        /// </summary>
        public byte ClockMode
        {
            get { return this.clockMode; }
            set { this.clockMode = value; }
        }
        
        /// <summary>
        /// Gets and sets custom flag. Only for Flow_E type target.
        /// </summary>
        public byte CustomFlag
        {
            get { return this.customFlag; }
            set { this.customFlag = value; }
        }

        /// <summary>
        /// Gets and sets CLKx1. Only for Flow_E type target.
        /// </summary>
        public UInt32 CLKx1
        {
            get { return this.clkx1; }
            set { this.clkx1 = value; }
        }


        #endregion
    }
}
