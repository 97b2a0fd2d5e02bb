namespace GarriNix.StickGangWriter.Setup
{
    /// <summary>
    /// CRC of setting and parameter files: CRC-32 (IEEE 802.3, reflected polynomial 0xEDB88320,
    /// initial value and final XOR 0xFFFFFFFF). The CRC field itself (bytes 2-5) is left out, and
    /// so is the secure mode area at 0x3E00 (flag byte and 32 data bytes), which several setting
    /// file writers fill after the CRC is taken; so a file checks the same whatever its secure
    /// mode state.
    /// </summary>
    internal static class CrcCalculation
    {
        /// <summary>
        /// Offset of the stored CRC.
        /// </summary>
        private const int CRC_INDEX = 2;
        /// <summary>
        /// Length of the stored CRC.
        /// </summary>
        private const int CRC_LENGTH = 4;
        /// <summary>
        /// Start of the secure mode area (SETFile.SC_MODE_INDEX).
        /// </summary>
        private const int SECURE_AREA_INDEX = 0x3E00;
        /// <summary>
        /// Secure mode flag byte plus the 32 secure mode bytes.
        /// </summary>
        private const int SECURE_AREA_LENGTH = 1 + 0x20;

        private static readonly uint[] table = createTable();

        private static uint[] createTable()
        {
            uint[] result = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++)
                {
                    c = ((c & 1) != 0) ? (0xEDB88320 ^ (c >> 1)) : (c >> 1);
                }
                result[n] = c;
            }
            return result;
        }

        /// <summary>
        /// Calculates the file CRC.
        /// </summary>
        /// <param name="data">Whole file</param>
        /// <returns>CRC value stored at bytes 2-5 of the file</returns>
        public static uint CalculateFileCrc(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            for (int i = 0; i < data.Length; i++)
            {
                if ((i >= CRC_INDEX && i < CRC_INDEX + CRC_LENGTH) ||
                    (i >= SECURE_AREA_INDEX && i < SECURE_AREA_INDEX + SECURE_AREA_LENGTH))
                {
                    continue;
                }
                crc = Update(crc, data[i]);
            }
            return crc ^ 0xFFFFFFFF;
        }

        /// <summary>
        /// Takes one byte into a running CRC-32 (started at 0xFFFFFFFF; the result is XORed with
        /// 0xFFFFFFFF at the end).
        /// </summary>
        public static uint Update(uint crc, byte b)
        {
            return table[(crc ^ b) & 0xFF] ^ (crc >> 8);
        }
    }
}
