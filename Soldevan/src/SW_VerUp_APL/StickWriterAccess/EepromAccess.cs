/*
 * Gives the device's EEPROM contents to callers through two public calls that go straight to the
 * inherited raw read and write, yielding null or false when the driver status is not OK.
 */
using System.Security.Cryptography;
using System.Windows.Forms;

namespace Soldevan.SW_VerUp_APL.StickWriterAccess
{
    /// <summary>EEPROM初期化</summary>
    class EepromAccess : WorkThread
    {
        /// <summary>EEPROM情報読み込み</summary>
        /// <returns>読み込んだ情報</returns>
        public byte[] e2pInfoRead()
        {
            return Read_EEP();
        }

        /// <summary>EEPROM情報書き込み</summary>
        /// <returns>書き込んだ情報</returns>
        public bool e2pInfoWrite(byte[] data)
        {
            return Write_EEP(data);
        }
    }
}
