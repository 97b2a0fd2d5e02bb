/*
 * Holds one chosen pair of setting and parameter file names, together with the element number of
 * the selection and a new flag. Callers overwrite all four values at once through SetSelectedItem
 * and read them back through internal read-only properties.
 */
namespace GarriNix.StickGangWriter.SettingFileSelect
{
    /// <summary>
    /// 選択されたプロジェクトセットの情報を保持するクラス。
    /// </summary>
    public class SelectFileInformation
    {
        int no;

        string settingFileName;

        string parameterFileName;

        bool newFlg;


        /// <summary>
        /// 選択状態を示す要素番号を供給する。
        /// </summary>
        internal int No
        {
            get
            {
                return no;
            }
        }

        /// <summary>
        /// 設定ファイル名を取得する。
        /// </summary>
        internal string SettingFileName
        {
            get
            {
                return settingFileName;
            }
        }

        /// <summary>
        /// パラメータファイル名を取得する。
        /// </summary>
        internal string ParameterFileName
        {
            get
            {
                return parameterFileName;
            }
        }

        /// <summary>
        /// NewFlgを供給する。
        /// </summary>
        internal bool NewFlg
        {
            get
            {
                return newFlg;
            }
        }

        /// <summary>
        /// 初期値を指定してオブジェクトを生成する。
        /// </summary>
        public SelectFileInformation()
        {
            // A fresh object reports element 0 with empty file names, and newFlg keeps the bool
            // default of false, so it reads as an existing, unnamed selection until
            // SetSelectedItem is called.
            no = 0;
            settingFileName = "";
            parameterFileName = "";
        }

        /// <summary>
        /// 選択状態を示す要素番号、設定ファイル名、パラメータファイル名を指定する。
        /// </summary>
        /// <param name="no">選択状態を示す要素番号</param>
        /// <param name="settingFile">設定ファイル名</param>
        /// <param name="parameterFile">パラメータファイル名</param>
        public void SetSelectedItem(int no, string settingFile, string parameterFile)
        {
            this.no = no;
            this.settingFileName = settingFile;
            this.parameterFileName = parameterFile;
            // This overload always clears the flag, so a true value set earlier by the
            // four-argument overload does not carry over into a later selection.
            this.newFlg = false;
        }

        /// <summary>
        /// 選択状態を示す要素番号、設定ファイル名、パラメータファイル名を指定する。
        /// </summary>
        /// <param name="no">選択状態を示す要素番号</param>
        /// <param name="settingFile">設定ファイル名</param>
        /// <param name="parameterFile">パラメータファイル名</param>
        /// <param name="newflg">NewFlg</param>
        public void SetSelectedItem(int no, string settingFile, string parameterFile, bool newflg)
        {
            this.no = no;
            this.settingFileName = settingFile;
            this.parameterFileName = parameterFile;
            // Same as the three-argument overload except that the flag comes from the caller; all
            // values are stored as given, with no check on the number or on null names.
            this.newFlg = newflg;
        }
    }
}
