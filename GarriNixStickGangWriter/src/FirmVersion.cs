/*
 * Holds a firmware version as a major and a minor byte. The version can be set directly or parsed
 * from text that starts with "(major.minor)". It formats the version as the major number followed
 * by a minor number padded to two digits.
 */
using System.Text.RegularExpressions;
using System.Globalization;

namespace GarriNix.StickGangWriter
{
    public struct FirmVersion
    {
        private byte major;
        private byte minor;

        public FirmVersion(byte maj, byte min)
        {
            this.major = maj;
            this.minor = min;
        }

        public void SetFirmVersion(byte major, byte minor)
        {
            this.major = major;
            this.minor = minor;
        }

        public void GetFirmVersion(out byte major, out byte minor)
        {
            major = this.major;
            minor = this.minor;
        }

        public void SetFirmVersion(string version)
        {
            // The pattern is anchored at the start, so "(2.7) rev" matches but "v(2.7)" does not;
            // when there is no match, both fields keep their previous values.
            Regex rx = new Regex(@"^\((\d+)\.(\d+)\)");

            Match m = rx.Match(version);
            if (m.Success)
            {
                // A number above 255 fails byte parsing, so that part becomes 0.
                if (!byte.TryParse(m.Groups[1].Value, out major)) this.major = 0;
                if (!byte.TryParse(m.Groups[2].Value, out minor)) this.minor = 0;                
            }
        }

        public override string ToString()
        {
            // Minor is zero-padded, so version 1.5 prints as "1.05".
            return major.ToString(CultureInfo.InvariantCulture) + "." + minor.ToString("00", CultureInfo.InvariantCulture);
        }
    }
}
