namespace GarriNix.StickGangWriter.Setup
{
    /// <summary>
    /// One device signature record of a Flow-E/Flow-F parameter file: program memory and data
    /// memory are described apart.
    /// </summary>
    public struct SignatureNewFlow
    {
        byte[] signature;
        ushort programMemoryBlockTableOffset;
        uint programMemorySize;
        ushort programBlock;
        byte parameterBlockNumber;
        string deviceName;
        uint deviceFirmWareVersion1;
        uint deviceFirmWareVersion2;
        uint deviceFirmWareVersion3;
        uint deviceFirmWareVersion4;
        uint dataMemorySize;
        ushort dataBlock;
        ushort dataMemoryBlockTableOffset;

        /// <summary>
        /// Signature bytes
        /// </summary>
        public byte[] SIG { get { return this.signature; } set { this.signature = value; } }

        /// <summary>
        /// Offset of the device's first program block in the program memory block table
        /// </summary>
        public ushort PMEMBO { get { return this.programMemoryBlockTableOffset; } set { this.programMemoryBlockTableOffset = value; } }

        /// <summary>
        /// Program memory size
        /// </summary>
        public uint PMEMSIZE { get { return this.programMemorySize; } set { this.programMemorySize = value; } }

        /// <summary>
        /// Number of program blocks
        /// </summary>
        public ushort PBLOCK { get { return this.programBlock; } set { this.programBlock = value; } }

        /// <summary>
        /// Parameter block number
        /// </summary>
        public byte PRMB { get { return this.parameterBlockNumber; } set { this.parameterBlockNumber = value; } }

        /// <summary>
        /// Device name
        /// </summary>
        public string DEVNAME { get { return this.deviceName; } set { this.deviceName = value; } }

        /// <summary>
        /// Device firmware version 1
        /// </summary>
        public uint DFWV1 { get { return this.deviceFirmWareVersion1; } set { this.deviceFirmWareVersion1 = value; } }

        /// <summary>
        /// Device firmware version 2
        /// </summary>
        public uint DFWV2 { get { return this.deviceFirmWareVersion2; } set { this.deviceFirmWareVersion2 = value; } }

        /// <summary>
        /// Device firmware version 3
        /// </summary>
        public uint DFWV3 { get { return this.deviceFirmWareVersion3; } set { this.deviceFirmWareVersion3 = value; } }

        /// <summary>
        /// Device firmware version 4
        /// </summary>
        public uint DFWV4 { get { return this.deviceFirmWareVersion4; } set { this.deviceFirmWareVersion4 = value; } }

        /// <summary>
        /// Data memory size
        /// </summary>
        public uint DMEMSIZE { get { return this.dataMemorySize; } set { this.dataMemorySize = value; } }

        /// <summary>
        /// Number of data blocks
        /// </summary>
        public ushort DBLOCK { get { return this.dataBlock; } set { this.dataBlock = value; } }

        /// <summary>
        /// Offset of the device's first data block in the data memory block table
        /// </summary>
        public ushort DMEMBO { get { return this.dataMemoryBlockTableOffset; } set { this.dataMemoryBlockTableOffset = value; } }
    }
}
