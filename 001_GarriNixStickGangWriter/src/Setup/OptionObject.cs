namespace GarriNix.StickGangWriter.Setup
{
    /// <summary>
    /// Serial numbered EPV options. The values live in the user settings (SERIAL_*), so they are
    /// kept from one run of the program to the next.
    /// </summary>
    public class OptionObject
    {
        /// <summary>
        /// Size of the serial number in bytes.
        /// </summary>
        public uint Gang_SerialSize
        {
            get { return Properties.Settings.Default.SERIAL_SIZE; }
            set
            {
                Properties.Settings.Default.SERIAL_SIZE = value;
                Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Address the serial number is written to.
        /// </summary>
        public uint Gang_SerialAddress
        {
            get { return Properties.Settings.Default.SERIAL_ADDRESS; }
            set
            {
                Properties.Settings.Default.SERIAL_ADDRESS = value;
                Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Next serial number.
        /// </summary>
        public ulong Gang_SerialNo
        {
            get { return Properties.Settings.Default.SERIAL_NO; }
            set
            {
                Properties.Settings.Default.SERIAL_NO = value;
                Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Index of the step algorithm.
        /// </summary>
        public int Gang_SerialAlgorithm
        {
            get { return Properties.Settings.Default.SERIAL_ALGORITHM; }
            set
            {
                Properties.Settings.Default.SERIAL_ALGORITHM = value;
                Properties.Settings.Default.Save();
            }
        }
    }
}
