namespace GarriNix.StickGangWriter
{
    /// <summary>
    /// 設定ファイル保存ブロックの種別
    /// </summary>
    internal enum SetMemType
    {
        /// <summary>
        /// User setting files start at number 1 on the unit, so a zero-based selection plus this
        /// value gives the unit's file number.
        /// </summary>
        UserSetting = 1,
    }
}
