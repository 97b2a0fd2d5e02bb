using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using GarriNix.StickGangWriter.ComponentModel;

namespace GarriNix.StickGangWriter.Setup
{
    /// <summary>
    /// Operation area of the NECEL (Flow A-D) and Flow-E holders: the whole chip, or a range of
    /// program blocks of the selected device. Entries of the block lists read "NNN:AAAAAA"
    /// (block number from the device's first block, start or end address).
    /// </summary>
    public class OperationMode : AbstractPropertyHolderBase
    {
        private PRMFile parameterFile;
        private OperationAreaType operationArea;
        private string start = string.Empty;
        private string end = string.Empty;
        private int selectedDeviceNo;
        private ushort tmpSettingEblock;

        /// <summary>
        /// Chip or Block. Switching to Block selects the range from the first block to the
        /// remembered end block; Chip clears and locks the range.
        /// </summary>
        [PropertyOrder(1)]
        [CategoryOrder(1)]
        [RefreshProperties(RefreshProperties.All)]
        [TypeConverter(typeof(OperationAreaConverter))]
        public OperationAreaType OperationArea
        {
            get { return this.operationArea; }
            set
            {
                this.operationArea = value;
                if (value == OperationAreaType.Block)
                {
                    ReadOnlyCollection<string> startBlocks = GetStartBlockCollection(1);
                    ReadOnlyCollection<string> endBlocks = GetEndBlockCollection(1);
                    this.start = (startBlocks.Count > 0) ? startBlocks[0] : string.Empty;
                    this.end = (endBlocks.Count > 0) ? endBlocks[Math.Min(this.tmpSettingEblock, endBlocks.Count - 1)] : string.Empty;
                }
                else
                {
                    this.start = string.Empty;
                    this.end = string.Empty;
                }
                SetReadOnlyProperty("Start", value != OperationAreaType.Block);
                SetReadOnlyProperty("End", value != OperationAreaType.Block);
            }
        }

        /// <summary>
        /// First block of the range (empty in Chip mode).
        /// </summary>
        [PropertyOrder(2)]
        [CategoryOrder(1)]
        [TypeConverter(typeof(BlockListTypeConverter))]
        public string Start
        {
            get { return this.start; }
            set { this.start = value; }
        }

        /// <summary>
        /// Last block of the range (empty in Chip mode).
        /// </summary>
        [PropertyOrder(3)]
        [CategoryOrder(1)]
        [TypeConverter(typeof(BlockListTypeConverter))]
        public string End
        {
            get { return this.end; }
            set { this.end = value; }
        }

        /// <summary>
        /// Constructor: reads the area and range from the setting file.
        /// </summary>
        /// <param name="parameterFile">PRMFileNECEL or PRMFileNecelNewFlow</param>
        /// <param name="settingFile">SETFileNECEL or SETFileNecelNewFlow</param>
        internal OperationMode(PRMFile parameterFile, SETFile settingFile)
        {
            this.parameterFile = parameterFile;
            this.selectedDeviceNo = settingFile.SigNo;

            ushort startBlock;
            ushort endBlock;
            if (settingFile is SETFileNECEL)
            {
                SETFileNECEL setFile = (SETFileNECEL)settingFile;
                this.operationArea = setFile.MOD;
                startBlock = setFile.SBLOCK;
                endBlock = setFile.EBLOCK;
            }
            else
            {
                SETFileNecelNewFlow setFile = (SETFileNecelNewFlow)settingFile;
                this.operationArea = setFile.MOD;
                startBlock = setFile.PSBLOCK;
                endBlock = setFile.PEBLOCK;
            }

            ReadOnlyCollection<string> startBlocks = GetStartBlockCollection(1);
            ReadOnlyCollection<string> endBlocks = GetEndBlockCollection(1);
            this.tmpSettingEblock = (ushort)Math.Max(endBlocks.Count - 1, 0);
            if (this.operationArea == OperationAreaType.Block && startBlocks.Count > 0)
            {
                this.start = startBlocks[Math.Min((int)startBlock, startBlocks.Count - 1)];
                this.end = endBlocks[Math.Min((int)endBlock, endBlocks.Count - 1)];
            }
            SetReadOnlyProperty("Start", this.operationArea != OperationAreaType.Block);
            SetReadOnlyProperty("End", this.operationArea != OperationAreaType.Block);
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
        /// Remembers the end block used when the area is switched to Block.
        /// </summary>
        /// <param name="eblock">End block number</param>
        public void settmpSettingEblock(ushort eblock)
        {
            this.tmpSettingEblock = eblock;
        }

        /// <summary>
        /// Start entries of the selected device's blocks.
        /// </summary>
        public ReadOnlyCollection<string> GetStartBlockCollection(int step)
        {
            return GetStartBlocks(this.parameterFile, this.selectedDeviceNo, step);
        }

        /// <summary>
        /// End entries of the selected device's blocks.
        /// </summary>
        public ReadOnlyCollection<string> GetEndBlockCollection(int step)
        {
            return GetEndBlocks(this.parameterFile, this.selectedDeviceNo, step);
        }

        /// <summary>
        /// Text of the collapsed row: the area, or the range.
        /// </summary>
        public string GetConvertDispString()
        {
            if (this.operationArea != OperationAreaType.Block)
            {
                return this.operationArea.ToString();
            }
            return this.start + " - " + this.end;
        }

        #region block lists

        /// <summary>
        /// Program block table of a device: the table, the device's first entry and its block
        /// count. False for an unknown device.
        /// </summary>
        private static bool getBlockTable(PRMFile parameterFile, int deviceNo, out uint[] table, out int offset, out int count)
        {
            table = null;
            offset = 0;
            count = 0;
            if (parameterFile is PRMFileNECEL)
            {
                PRMFileNECEL prm = (PRMFileNECEL)parameterFile;
                if (deviceNo < 0 || deviceNo >= prm.SignatureSetting.Length)
                {
                    return false;
                }
                table = prm.MemoryBlock;
                offset = prm.SignatureSetting[deviceNo].MEMBO;
                count = prm.SignatureSetting[deviceNo].BLOCK;
            }
            else if (parameterFile is PRMFileNecelNewFlow)
            {
                PRMFileNecelNewFlow prm = (PRMFileNecelNewFlow)parameterFile;
                if (deviceNo < 0 || deviceNo >= prm.SignatureSetting.Length)
                {
                    return false;
                }
                table = prm.ProgMemoryBlock;
                offset = prm.SignatureSetting[deviceNo].PMEMBO;
                count = prm.SignatureSetting[deviceNo].PBLOCK;
            }
            else
            {
                return false;
            }
            // The table holds the block end addresses; a device must not run past it.
            count = Math.Max(0, Math.Min(count, table.Length - offset));
            return true;
        }

        /// <summary>
        /// Start entries: block 0 starts at 0, every other block one past the previous end.
        /// </summary>
        internal static ReadOnlyCollection<string> GetStartBlocks(PRMFile parameterFile, int deviceNo, int step)
        {
            List<string> blocks = new List<string>();
            uint[] table;
            int offset;
            int count;
            if (getBlockTable(parameterFile, deviceNo, out table, out offset, out count))
            {
                for (int i = 0; i < count; i += step)
                {
                    uint address = (i == 0) ? 0 : table[offset + i - 1] + 1;
                    blocks.Add(i.ToString("000") + ":" + address.ToString("X6"));
                }
            }
            return new ReadOnlyCollection<string>(blocks);
        }

        /// <summary>
        /// End entries: the end address of each block.
        /// </summary>
        internal static ReadOnlyCollection<string> GetEndBlocks(PRMFile parameterFile, int deviceNo, int step)
        {
            List<string> blocks = new List<string>();
            uint[] table;
            int offset;
            int count;
            if (getBlockTable(parameterFile, deviceNo, out table, out offset, out count))
            {
                for (int i = 0; i < count; i += step)
                {
                    blocks.Add(i.ToString("000") + ":" + table[offset + i].ToString("X6"));
                }
            }
            return new ReadOnlyCollection<string>(blocks);
        }

        #endregion
    }

    /// <summary>
    /// TypeConverter of OperationMode: an expandable row showing the area or range.
    /// </summary>
    public class OperationModeTypeConverter : DynamicPropertyTypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is OperationMode)
            {
                return ((OperationMode)value).GetConvertDispString();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>
    /// Drop-down of the block entries for the Start/End rows of OperationMode, FSBlock and
    /// FlashShieldWindow: rows whose name begins with "Start" get the start list, the others the
    /// end list.
    /// </summary>
    internal class BlockListTypeConverter : StringConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            bool isStart = context.PropertyDescriptor.Name.StartsWith("Start", StringComparison.Ordinal);
            ReadOnlyCollection<string> blocks = new ReadOnlyCollection<string>(new List<string>());
            if (context.Instance is OperationMode)
            {
                OperationMode op = (OperationMode)context.Instance;
                blocks = isStart ? op.GetStartBlockCollection(1) : op.GetEndBlockCollection(1);
            }
            else if (context.Instance is FSBlock)
            {
                FSBlock fs = (FSBlock)context.Instance;
                blocks = isStart ? fs.GetStartBlockCollection(1) : fs.GetEndBlockCollection(1);
            }
            else if (context.Instance is FlashShieldWindow)
            {
                FlashShieldWindow fsw = (FlashShieldWindow)context.Instance;
                blocks = isStart ? fsw.GetStartBlockCollection(1) : fsw.GetEndBlockCollection(1);
            }
            return new StandardValuesCollection(new List<string>(blocks));
        }
    }
}
