/*
 * Holds a 19-character serial string and formats it as four groups separated by dashes.
 */
using System.Text;

namespace Soldevan.SW_VerUp_APL
{
    /// <summary>
    /// StickWriterのシリアルナンバーを持つ構造体
    /// </summary>
    public struct SerialNumber
    {
        private const int SERIAL_LENGTH = 19;
        private string serialString;

        public void SetSerialNumber(string serial)
        {
            // A string of any other length is ignored without error, and the previously stored
            // value stays.
            if (serial.Length != SERIAL_LENGTH)
            {
                return;
            }

            this.serialString = serial;
        }

        /// <summary>
        /// Splits the serial into groups of 4, 6, 6 and 3 characters, so ABCDEFGHIJKLMNOPQRS
        /// becomes ABCD-EFGHIJ-KLMNOP-QRS. Before any successful set the field is null, and
        /// Substring throws.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            builder.Append(this.serialString.Substring(0, 4));
            builder.Append("-");
            builder.Append(this.serialString.Substring(4, 6));
            builder.Append("-");
            builder.Append(this.serialString.Substring(10, 6));
            builder.Append("-");
            builder.Append(this.serialString.Substring(16, 3));

            return builder.ToString();
        }

        public string SerialString
        {
            get { return this.serialString; }
        }
    }
}
