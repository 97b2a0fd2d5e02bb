using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using GarriNix.StickGangWriter.ComponentModel;

namespace GarriNix.StickGangWriter.Setup
{
    /// <summary>
    /// Flash shield window of the Flow-E holder: first and last program block of the device in
    /// the setting file. The texts read "NNN:AAAAAA"; the holder stores the block numbers (NNN)
    /// as FsStart and FsEnd.
    /// </summary>
    public class FlashShieldWindow : AbstractPropertyHolderBase
    {
        private PRMFile parameterFile;
        private int deviceNo;
        private string startAddressText = string.Empty;
        private string endAddressText = string.Empty;

        /// <summary>
        /// First block of the window.
        /// </summary>
        [PropertyOrder(1)]
        [TypeConverter(typeof(BlockListTypeConverter))]
        public string StartAddressText
        {
            get { return this.startAddressText; }
            set { this.startAddressText = value; }
        }

        /// <summary>
        /// Last block of the window.
        /// </summary>
        [PropertyOrder(2)]
        [TypeConverter(typeof(BlockListTypeConverter))]
        public string EndAddressText
        {
            get { return this.endAddressText; }
            set { this.endAddressText = value; }
        }

        /// <summary>
        /// Constructor: reads the window from the setting file.
        /// </summary>
        /// <param name="parameterFile">Flow-E parameter file</param>
        /// <param name="settingFile">Flow-E setting file</param>
        internal FlashShieldWindow(PRMFileNecelNewFlow parameterFile, SETFileNecelNewFlow settingFile)
        {
            this.parameterFile = parameterFile;
            this.deviceNo = settingFile.SigNo;

            ReadOnlyCollection<string> startBlocks = GetStartBlockCollection(1);
            ReadOnlyCollection<string> endBlocks = GetEndBlockCollection(1);
            if (startBlocks.Count > 0)
            {
                this.startAddressText = startBlocks[Math.Min((int)settingFile.FsStart, startBlocks.Count - 1)];
                this.endAddressText = endBlocks[Math.Min((int)settingFile.FsEnd, endBlocks.Count - 1)];
            }
        }

        /// <summary>
        /// Start entries of the device's blocks.
        /// </summary>
        public ReadOnlyCollection<string> GetStartBlockCollection(int step)
        {
            return OperationMode.GetStartBlocks(this.parameterFile, this.deviceNo, step);
        }

        /// <summary>
        /// End entries of the device's blocks.
        /// </summary>
        public ReadOnlyCollection<string> GetEndBlockCollection(int step)
        {
            return OperationMode.GetEndBlocks(this.parameterFile, this.deviceNo, step);
        }
    }

    /// <summary>
    /// TypeConverter of FlashShieldWindow: an expandable row showing the window.
    /// </summary>
    public class FlashShieldWindowTypeConverter : DynamicPropertyTypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is FlashShieldWindow)
            {
                FlashShieldWindow fsw = (FlashShieldWindow)value;
                return fsw.StartAddressText + " - " + fsw.EndAddressText;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
