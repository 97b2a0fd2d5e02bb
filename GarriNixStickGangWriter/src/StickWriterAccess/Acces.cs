/*
 * Makes the base class's EEPROM read and write public; a failed read returns null and a failed
 * write returns false.
 */
using System;

namespace GarriNix.StickGangWriter.StickWriterAccess
{
    class EepromAccess : WorkThread
    {

        #region EEPROM読み書き
        public Byte[] e2pInfoRead()
        {
            return (Read_EEP());
        }

        public Boolean e2pInfoWrite(Byte[] data)
        {
            return (Write_EEP(data));
        }
        #endregion
    }

}
