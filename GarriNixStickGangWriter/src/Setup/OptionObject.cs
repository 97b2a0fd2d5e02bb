using System.Configuration;

namespace GarriNix.StickGangWriter.Setup
{
    /// <summary>
    /// Serial numbered EPV options. The values live in the user settings (SERIAL_*), so they are
    /// kept from one run of the program to the next.
    /// </summary>
    public class OptionObject
    {
        // The window's object works on the user settings, which its setters save. A copy works
        // on a settings instance of its own, which nothing saves.
        private Properties.Settings settings = Properties.Settings.Default;

        /// <summary>
        /// A copy for the Option dialog, starting from the saved values: its changes stay in it
        /// until CopyFrom takes them over.
        /// </summary>
        public OptionObject Copy()
        {
            return new OptionObject { settings = new Properties.Settings() };
        }

        /// <summary>
        /// Takes over the values of a copy and saves them.
        /// </summary>
        public void CopyFrom(OptionObject copy)
        {
            foreach (SettingsProperty property in settings.Properties)
            {
                settings[property.Name] = copy.settings[property.Name];
            }
            Save();
        }

        // Only the window's object saves; a copy keeps its values to itself.
        private void Save()
        {
            if (settings == Properties.Settings.Default)
            {
                settings.Save();
            }
        }

        /// <summary>
        /// Size of the serial number in bytes.
        /// </summary>
        public uint Gang_SerialSize
        {
            get { return settings.SERIAL_SIZE; }
            set
            {
                settings.SERIAL_SIZE = value;
                Save();
            }
        }

        /// <summary>
        /// Address the serial number is written to.
        /// </summary>
        public uint Gang_SerialAddress
        {
            get { return settings.SERIAL_ADDRESS; }
            set
            {
                settings.SERIAL_ADDRESS = value;
                Save();
            }
        }

        /// <summary>
        /// Next serial number.
        /// </summary>
        public ulong Gang_SerialNo
        {
            get { return settings.SERIAL_NO; }
            set
            {
                settings.SERIAL_NO = value;
                Save();
            }
        }

        /// <summary>
        /// Index of the step algorithm.
        /// </summary>
        public int Gang_SerialAlgorithm
        {
            get { return settings.SERIAL_ALGORITHM; }
            set
            {
                settings.SERIAL_ALGORITHM = value;
                Save();
            }
        }
    }
}
