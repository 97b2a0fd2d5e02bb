/*
 * Holds the supply clock and two multiplication rates as strings for a property grid, with both
 * rates shown through MultipleRateConverter. Reads never return null: an unset clock reads as an
 * empty string and an unset rate as "0". Assigning SupplyClock or MultipleRateCpu through their
 * setters raises OnSupplyOscllatorChanged so listeners can react, while the constructors assign
 * the fields directly and raise nothing.
 */
namespace GarriNix.StickGangWriter.Setup
{
    using System;
    using GarriNix.StickGangWriter.ComponentModel;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.ComponentModel.Design;

    public class SupplyOscllatorGenericBoot : AbstractPropertyHolderBase
    {      
        private string supplyClock;
        private string multipleRateCpu;
        private string multipleRatePeripheral;

        public event EventHandler OnSupplyOscllatorChanged;

        [PropertyOrder(1)]
        public string SupplyClock
        {
            get
            {
                if (supplyClock == null)
                {
                    return "";
                }
                else
                {
                    return supplyClock;
                }
            }
            set
            {
                this.supplyClock = value;
                if (OnSupplyOscllatorChanged != null)
                {
                    OnSupplyOscllatorChanged(this, new EventArgs());
                }
            }
        }

        [TypeConverter(typeof(MultipleRateConverter))]
        [PropertyOrder(2)]
        public string MultipleRateCpu
        {
            get
            {
                if (multipleRateCpu == null)
                {
                    return "0";
                }
                else
                {
                    return multipleRateCpu;
                }
            }
            set
            {
                this.multipleRateCpu = value;
                if (OnSupplyOscllatorChanged != null)
                {
                    OnSupplyOscllatorChanged(this, new EventArgs());
                }
            }
        }

 
        [PropertyOrder(3)]
        [TypeConverter(typeof(MultipleRateConverter))]
        public string MultipleRatePeripheral
        {
            get
            {
                if (multipleRatePeripheral == null)
                {
                    return "0";
                }
                else
                {
                    return multipleRatePeripheral;
                }
            }
            set
            {
                // Unlike the other two setters, this one stores the value without raising
                // OnSupplyOscllatorChanged.
                this.multipleRatePeripheral = value;
            }
        }

        /// <summary>
        /// Fields stay null here, so the getters report their fallback values, and
        /// SetBrowsableProperty is not called for the rate properties.
        /// </summary>
        public SupplyOscllatorGenericBoot()
        {

        }

        public SupplyOscllatorGenericBoot(string supplyClock, string multipleRateCpu, string multipleRatePeri)
        {
            // Fields are written directly rather than through the setters, so building the object
            // raises no change event.
            this.supplyClock = supplyClock;
            this.multipleRateCpu = multipleRateCpu;
            this.multipleRatePeripheral = multipleRatePeri;

            // Only this constructor passes both rate properties to SetBrowsableProperty with true.
            this.SetBrowsableProperty("MultipleRateCpu", true);
            this.SetBrowsableProperty("MultipleRatePeripheral", true);        
        }
    }
}
