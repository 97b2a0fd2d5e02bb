namespace GarriNix.StickGangWriter.StickWriterAccess
{
    /// <summary>
    /// No pairs a setting file number (1 to 8 on the unit) with the file data; both are plain
    /// settable fields with no validation.
    /// </summary>
    class SettingFileDownloadData
    {
        #region フィールド
        int no;
        byte[] data;
        #endregion

        #region プロパティー
        public int No {
            get{ return no; }
            set{ no = value; }
        }
        public byte[] Data {
            get{ return data; }
            set{ data = value; }
        }
        #endregion
    }
}
