/*
 * Holds a firmware version as a major and a minor byte, set directly or parsed from text, and
 * formats it as "major.minor" with a two-digit minor part.
 */
using System;
using System.Text.RegularExpressions;
using System.Globalization;


namespace Soldevan.SW_VerUp_APL
{
    /// <summary>
    /// StickWriterのファームウェア―バージョンを持つ構造体
    /// </summary>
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


        public void SetFirmVersion(string version)
        {
            //5(4.1)から""内を切り出す用：4.1
            Regex regex = new Regex(@"(^)\((\d+).(\d+)\)");
            Match match = regex.Match(version);
            
            // When the text does not begin with a bracketed pair, both fields keep their previous
            // values; the separator in the pattern matches any single character.
            if (match.Success)
            {
                // A part too large for a byte, such as 300, leaves that field 0, while "(4.1)"
                // gives major 4 and minor 1.
                if (!Byte.TryParse(match.Groups[2].Value, out major))
                {
                    major = 0;
                }

                if (!Byte.TryParse(match.Groups[3].Value, out minor))
                {
                    minor = 0;
                }
            }           
        }


        public override string ToString()
        {
            // The minor part is zero-padded to two digits, so 4 and 1 give "4.01".
            return major.ToString(CultureInfo.InvariantCulture) + "." + minor.ToString("00", CultureInfo.InvariantCulture);
        }
    }
}
