namespace GarriNix.StickGangWriter.Setup
{
    /// <summary>
    /// Conversions of setting values into the binary parts of a setting file.
    /// </summary>
    internal static class SettingConverter
    {
        /// <summary>
        /// Builds the Flow-E parameter block table (400 bytes) from the device's parameter block.
        /// </summary>
        /// <param name="prmBlock">Parameter block of the device (100 entries)</param>
        /// <param name="clock">Supply clock [Hz]</param>
        /// <param name="bps">Baud rate</param>
        /// <param name="multi">Multiplier: whole part in the high nibble, tenths in the low nibble
        /// (0x25 is 2.5)</param>
        /// <param name="resetTime">Reset time [ns]</param>
        /// <param name="resetDelayTime">Reset delay time [ns]</param>
        /// <returns>Parameter block table</returns>
        public static byte[] ToParameterBlockFlowE(uint[] prmBlock, uint clock, uint bps, byte multi, uint resetTime, uint resetDelayTime)
        {
            double multipleRate = multi >> 4;
            multipleRate += (multi & 0x0F) * 0.1;
            return Sg2Time.GetParameterBlock(prmBlock, clock, bps, multipleRate, FlowType.FlowE, resetTime, resetDelayTime, false);
        }
    }
}
