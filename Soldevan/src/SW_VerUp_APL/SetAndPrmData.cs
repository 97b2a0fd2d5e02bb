/*
 * Keeps the setting-file and parameter-file bytes in static fields, so any code in the program
 * reads back the arrays last assigned. Both start as null, and the setters only store the
 * reference they are given, without copying or checking it.
 */
namespace Soldevan.SW_VerUp_APL
{
    /// <summary>
    /// 静的にデータを保持するためのクラス（プロパティのみ）
    /// </summary>
    static class SetAndPrmData
    {
        private static byte[] settingFile;   //セッティングファイルのバイト数保持
        private static byte[] parameterFile;  //パラメータファイルのバイト数保持


        /// <summary>
        /// 取得とったセッティングファイルのバイト情報
        /// </summary>
        public static byte[] SettingFile
        {
            get { return SetAndPrmData.settingFile; }
            set { SetAndPrmData.settingFile = value; }
        }
        /// <summary>
        /// 取得とったパラメータファイルのバイト情報
        /// </summary>
        public static byte[] ParameterFile
        {
            get { return SetAndPrmData.parameterFile; }
            set { SetAndPrmData.parameterFile = value; }
        }
    }
}
