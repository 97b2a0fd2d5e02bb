using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GarriNix.StickGangWriter.Setup
{
    /// <summary>
    /// Speed choices offered for the supply oscillator, built from the SupplyOscillatorClock values
    /// that fall within a clock range given to Initialize.
    /// </summary>
    class SupplyOscllatorInformation : AbstractTransferSpeedBase
    {
        #region Field

        private UInt32 defaultSpeed;
        private UInt32 minSpeed;
        private UInt32 maxSpeed;
        private UInt32 selectedSpeed;

        /// <remarks>This field contains current speed informations.</remarks>
        private List<SupplyOscillatorClock> supplyOscllatorClockList;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public SupplyOscllatorInformation()
        {
            // The list starts empty, so DisplayStringCollection returns no entries until
            // Initialize has been called.
            this.supplyOscllatorClockList = new List<SupplyOscillatorClock>();
        }

        #endregion

        #region Property

        /// <summary>
        ///Gets list of display strings of the AbstractTransferSpeedBase type class(Implemented).
        /// </summary>
        public override ReadOnlyCollection<string> DisplayStringCollection
        {
            get
            {
                // One display string per clock in the list, in the same order, so a combo box
                // index matches the list index.
                List<string> supplyClockStringList = new List<string>();

                foreach (SupplyOscillatorClock clock in this.supplyOscllatorClockList)
                {
                    supplyClockStringList.Add(GetDisplayString(clock));
                }

                return new ReadOnlyCollection<string>(supplyClockStringList);
            }
        }

        /// <summary>
        /// Gets and sets default transfer speed.
        /// </summary>
        public override uint DefaultSpeed
        {
            get { return this.defaultSpeed; }
            set { this.defaultSpeed = value; }
        }

        /// <summary>
        /// Gets and sets lower limit value of transfer speed.
        /// </summary>
        public override uint MinSpped
        {
            get { return this.minSpeed; }
            set { this.minSpeed = value; }
        }

        /// <summary>
        /// Gets and sets upper limit value of transfer speed.
        /// </summary>
        public override uint MaxSpeed
        {
            get { return this.maxSpeed; }
            set { this.maxSpeed = value; }
        }

        /// <summary>
        /// Gets and sets selected transfer speed.
        /// </summary>
        public override uint SelectedSpeed
        {
            get { return this.selectedSpeed; }
            set { this.selectedSpeed = value; }
        }

        #endregion

        #region Method

        /// <summary>
        /// Gets display string to display in combo box in setting form in transferring.
        /// </summary>
        /// <param name="speed">Speed</param>
        /// <returns>String to display</returns>
        public override string GetDisplayString(uint speed)
        {
            string displayString = string.Empty;
            bool isFounded = false;

            // Looks up the enum member whose numeric value equals the given speed; the first
            // member with that value wins.
            foreach (SupplyOscillatorClock supplyClock in Enum.GetValues(typeof(SupplyOscillatorClock)))
            {
                uint supplyCode = (uint)supplyClock;
                if (supplyCode == speed)
                {
                    displayString = GetDisplayString(supplyClock);
                    isFounded = true;
                    break;
                }
            }

            // A speed that matches no SupplyOscillatorClock value is rejected here instead of
            // being shown as an empty string.
            if (isFounded == false)
            {
                throw new ArgumentException("The display character string corresponding to the doesn't exist.");
            }

            return displayString;
        }

        /// <summary>
        /// Initializes.
        /// </summary>
        /// <param name="minClock">Minimum value of clock.</param>
        /// <param name="maxClock">Maximum value of clock.</param>
        public void Initialize(uint minClock, uint maxClock)
        {
            //Creates the clock code list.
            foreach (SupplyOscillatorClock clock in Enum.GetValues(typeof(SupplyOscillatorClock)))
            {
                // Both limits are inclusive, so a clock equal to minClock or maxClock is offered.
                if (minClock <= (uint)clock && maxClock >= (uint)clock)
                {
                    // Initialize only adds to the list, so calling it twice leaves duplicate
                    // entries.
                    this.supplyOscllatorClockList.Add(clock);
                }
            }
            //Sort
            this.supplyOscllatorClockList.Sort();
        }

        #endregion

        #region Converting Method
        /// <summary>
        /// Convert character string form in generic to speed field form.
        /// </summary>
        /// <param name="displayString">Character string displayed in setting form.</param>
        /// <returns>Converted speed</returns>
        public SupplyOscillatorClock ConvertTo(string displayString)
        {
            // This starting value is never returned, because an unmatched string throws below.
            SupplyOscillatorClock speed = SupplyOscillatorClock.Clock1MHz;
            bool isFounded = false;

            foreach (SupplyOscillatorClock supplyClock in Enum.GetValues(typeof(SupplyOscillatorClock)))
            {
                string supplyClockString = GetDisplayString(supplyClock);
                // The match is exact and case-sensitive against the text that GetDisplayString
                // produces for each clock.
                if (displayString == supplyClockString)
                {
                    speed = supplyClock;
                    isFounded = true;
                    break;
                }
            }

            if (isFounded == false)
            {
                throw new ArgumentException("The corresponding field is not found.");
            }

            return speed;
        }
        #endregion
    }
}
