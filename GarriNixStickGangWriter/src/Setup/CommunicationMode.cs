namespace GarriNix.StickGangWriter.Setup
{
    /// <summary>
    /// One communication mode record of a parameter file.
    /// </summary>
    public struct CommunicationMode
    {
        byte flmd;
        byte cmod;
        CustomFlagType cflg;
        uint cclk;
        string cstring;

        /// <summary>
        /// FLMD pulse count
        /// </summary>
        public byte FLMD { get { return this.flmd; } set { this.flmd = value; } }

        /// <summary>
        /// Communication mode code (CmodType)
        /// </summary>
        public byte CMOD { get { return this.cmod; } set { this.cmod = value; } }

        /// <summary>
        /// Custom flags
        /// </summary>
        public CustomFlagType CFLG { get { return this.cflg; } set { this.cflg = value; } }

        /// <summary>
        /// Clock of the mode
        /// </summary>
        public uint CCLK { get { return this.cclk; } set { this.cclk = value; } }

        /// <summary>
        /// Name of the mode
        /// </summary>
        public string CSTRING { get { return this.cstring; } set { this.cstring = value; } }
    }
}
