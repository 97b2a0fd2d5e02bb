/*
 * Stores a setting file and a parameter file as raw byte arrays in static fields, so every caller
 * in the program shares them.
 */
namespace GarriNix.StickGangWriter
{
    internal static class SetAndPrmData
    {
        #region Private members
        /// <summary>
        /// Both fields stay null until assigned. The setters store the array reference, so later
        /// changes to that array's contents show up here.
        /// </summary>
        private static byte[] settingFile = null;
        private static byte[] parameterFile = null;
        #endregion /* Private members */

        #region Public Properties
        public static byte[] SettingFile
        {
            get { return SetAndPrmData.settingFile; }
            set { SetAndPrmData.settingFile = value; }
        }

        public static byte[] ParameterFile
        {
            get { return SetAndPrmData.parameterFile; }
            set { SetAndPrmData.parameterFile = value; }
        }

        #endregion /* Public Properties */
    }
}
