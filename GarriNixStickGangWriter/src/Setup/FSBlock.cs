using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using GarriNix.StickGangWriter.ComponentModel;

namespace GarriNix.StickGangWriter.Setup
{
    /// <summary>
    /// FS block range (first and last program block) of the NECEL, Flow-E and Flow-F holders.
    /// Entries read "NNN:AAAAAA" as in OperationMode; the setting file keeps their positions in
    /// the lists (FsStart, FsEnd).
    /// </summary>
    public class FSBlock : AbstractPropertyHolderBase
    {
        private PRMFile parameterFile;
        private int selectedDeviceNo;
        private string start = string.Empty;
        private string end = string.Empty;

        /// <summary>
        /// Raised when the block display format changes (PropertyHolderNECEL listens to it).
        /// </summary>
        public event EventHandler<DisplayFormatChangedEventArgs> DisplayAddressChanged;

        /// <summary>
        /// First block of the range.
        /// </summary>
        [PropertyOrder(1)]
        [TypeConverter(typeof(BlockListTypeConverter))]
        public string Start
        {
            get { return this.start; }
            set { this.start = value; }
        }

        /// <summary>
        /// Last block of the range.
        /// </summary>
        [PropertyOrder(2)]
        [TypeConverter(typeof(BlockListTypeConverter))]
        public string End
        {
            get { return this.end; }
            set { this.end = value; }
        }

        /// <summary>
        /// Constructor: reads the range from the setting file.
        /// </summary>
        /// <param name="parameterFile">PRMFileNECEL or PRMFileNecelNewFlow</param>
        /// <param name="settingFile">SETFileNECEL or SETFileNecelNewFlow</param>
        internal FSBlock(PRMFile parameterFile, SETFile settingFile)
        {
            this.parameterFile = parameterFile;
            this.selectedDeviceNo = settingFile.SigNo;

            ushort fsStart;
            ushort fsEnd;
            if (settingFile is SETFileNECEL)
            {
                fsStart = ((SETFileNECEL)settingFile).FsStart;
                fsEnd = ((SETFileNECEL)settingFile).FsEnd;
            }
            else
            {
                fsStart = ((SETFileNecelNewFlow)settingFile).FsStart;
                fsEnd = ((SETFileNecelNewFlow)settingFile).FsEnd;
            }

            ReadOnlyCollection<string> startBlocks = GetStartBlockCollection(1);
            ReadOnlyCollection<string> endBlocks = GetEndBlockCollection(1);
            if (startBlocks.Count > 0)
            {
                this.start = startBlocks[Math.Min((int)fsStart, startBlocks.Count - 1)];
                this.end = endBlocks[Math.Min((int)fsEnd, endBlocks.Count - 1)];
            }
        }

        /// <summary>
        /// Selects the device whose blocks the lists show.
        /// </summary>
        /// <param name="deviceNo">Index in the parameter file's signatures</param>
        public void setSelectedTargetDeviceNo(int deviceNo)
        {
            this.selectedDeviceNo = deviceNo;
        }

        /// <summary>
        /// Start entries of the selected device's blocks.
        /// </summary>
        public ReadOnlyCollection<string> GetStartBlockCollection(int step)
        {
            return OperationMode.GetStartBlocks(this.parameterFile, this.selectedDeviceNo, step);
        }

        /// <summary>
        /// End entries of the selected device's blocks.
        /// </summary>
        public ReadOnlyCollection<string> GetEndBlockCollection(int step)
        {
            return OperationMode.GetEndBlocks(this.parameterFile, this.selectedDeviceNo, step);
        }
    }

    /// <summary>
    /// TypeConverter of FSBlock: an expandable row showing the range.
    /// </summary>
    public class FsBlockTypeConverter : DynamicPropertyTypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is FSBlock)
            {
                FSBlock fs = (FSBlock)value;
                return fs.Start + " - " + fs.End;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
