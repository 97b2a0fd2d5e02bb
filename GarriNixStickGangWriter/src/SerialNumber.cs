/*
 * Keeps a serial number string only if it is exactly 19 characters long. It formats the serial as
 * four hyphen-separated groups of 4, 6, 6 and 3 characters.
 */
using System.Text;

namespace GarriNix.StickGangWriter
{
    public struct SerialNumber
    {
        private string serialString;
        private const int SERIAL_LENGTH = 19;

        public void SetSerialNumber(string serial)
        {
            // A string of any other length is ignored, and the previously stored serial stays in
            // place.
            if (serial.Length != SERIAL_LENGTH) return;
            else this.serialString = serial;            
        }

        /// <summary>
        /// This needs a serial to have been set first, because the offsets 0, 4, 10 and 16 rely on
        /// all 19 characters being present.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(serialString.Substring(0, 4));
            sb.Append("-");
            sb.Append(serialString.Substring(4, 6));
            sb.Append("-");
            sb.Append(serialString.Substring(10, 6));
            sb.Append("-");
            sb.Append(serialString.Substring(16, 3));

            return sb.ToString();
        }

        public string SerialString
        {
            get { return this.serialString; }
        }

    }
    
}
