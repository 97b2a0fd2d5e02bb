/*
 * Holds a number together with a list of byte arrays as read-write properties with no checks; Data
 * stays null until assigned.
 */
using System.Collections.Generic;


namespace GarriNix.StickGangWriter.StickWriterAccess
{
    class ParameterFileDownloadData
    {
        #region フィールド
        uint no;
        List<byte[]> data;
        #endregion

        #region プロパティー
        public uint PNo {
            get{ return no; }
            set{ no = value; }
        }
        public List<byte[]> Data {
            get{ return data; }
            set{ data = value; }
        }
        #endregion
    }
}
