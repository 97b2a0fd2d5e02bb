/*
 * Keeps one shared table that maps parameter numbers to parameter file names, plus a static check
 * of a parameter file's stored CRC. The first read of Instance builds the manager, and the
 * constructor creates the two-column table. AddParameterFile fills the table, GetParameterFileName
 * searches it, and GetCount and ClearList read or empty it. Dispose releases the table and sets it
 * to null, so the other instance members must be called before Dispose.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace GarriNix.StickGangWriter.Setup
{
    /// <summary>
    /// 参照データ扱うクラス
    /// </summary>
    internal class ParameterFileManager : IDisposable
    {
        #region<列名定義>
        public const string COL_NAME_PARAMETER_NO = "ParameterNo";
        public const string COL_NAME_FILE_NAME = "fileName";
        #endregion

        /// <summary>
        /// 現行のPF構造のバージョン
        /// </summary>
        public const int PFVer = 7;
        private static ParameterFileManager instance = null;
        private bool notYetDisposed = true;//Disposeが複数回呼ばれるのを防ぐ

        private DataTable parameterFileDataTable; // パラメータファイル格納テーブル

        /// <summary>
        /// パラメータファイル格納テーブル
        /// </summary>
        public DataTable ParametarDataTable
        {
            get { return parameterFileDataTable; }
        }

        /// <summary>
        /// シングルトンのインスタンスを生成
        /// </summary>
        public static ParameterFileManager Instance
        {
            get
            {
                // The instance is created on first access, and every later read returns that same
                // object.
                if (instance == null)
                {
                    instance = new ParameterFileManager();
                }
                return instance;
            }
        }

        /// <summary>
        /// 現行のPFバージョン
        /// </summary>
        public static byte CompliantPFVer
        {
            // PFVer is the constant 7, which fits in a byte, so it converts implicitly.
            get { return PFVer; }
        }

        /// <summary>
        /// 現行のPF種別
        /// </summary>
        public static byte CompliantPFType
        {
            get { return 1; }
        }

        private ParameterFileManager()
        {
            initializeTable();
        }

        /// <summary>
        /// パラメーター番号からパラメーターファイル名を取得
        /// </summary>
        public string GetParameterFileName(int parameterNo)
        {
            // Rows are scanned in insertion order and the first matching number wins, because
            // AddParameterFile does not reject duplicate numbers.
            foreach (DataRow r in parameterFileDataTable.Rows)
            {
                if (parameterNo == (int)r[COL_NAME_PARAMETER_NO])
                {
                    return r[COL_NAME_FILE_NAME].ToString();
                }
            }

            // An unknown number yields an empty string instead of an exception.
            return "";
        }

        /// <summary>
        /// パラメータファイル名追加
        /// </summary>
        public void AddParameterFile(string fileName, int parameterNo)
        {
            // Both null and empty names are rejected, and the reported parameter name is the
            // column name "fileName".
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException(COL_NAME_FILE_NAME);
            }

            DataRow row = parameterFileDataTable.NewRow();

            row[COL_NAME_PARAMETER_NO] = parameterNo;
            row[COL_NAME_FILE_NAME] = fileName;

            parameterFileDataTable.Rows.Add(row);
            // AcceptChanges marks the new row as unchanged, so the table carries no pending edits.
            parameterFileDataTable.AcceptChanges();
        }

        /// <summary>
        /// パラメータファイルのCRCチェック
        /// </summary>
        /// <param name="data"></param>
        public static bool ParameterFileCrcCheck(byte[] data)
        {
            // The stored CRC is the four bytes at offsets 2 to 5, read in the machine's byte
            // order, so data needs at least 6 bytes or BitConverter throws.
            uint readCrcBinary = BitConverter.ToUInt32(data, 2);
            uint calcCrcBinary = CrcCalculation.CalculateFileCrc(data);

                return readCrcBinary == calcCrcBinary;
        }

        /// <summary>
        /// パラメータファイル格納テーブルを初期化
        /// </summary>
        private void initializeTable()
        {
            // This check keeps a second call from replacing an existing table.
            if (parameterFileDataTable == null)
            {
                parameterFileDataTable = new DataTable();
                // パラメータ番号格納
                DataColumn newColumn = new DataColumn(COL_NAME_PARAMETER_NO, typeof(int));
                parameterFileDataTable.Columns.Add(newColumn);

                // 引数ファイル名格納
                newColumn = new DataColumn(COL_NAME_FILE_NAME, typeof(string));
                parameterFileDataTable.Columns.Add(newColumn);
            }
        }
        /// <summary>
        /// 解放処理
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Only a direct Dispose call with disposing true releases anything, and the flag makes
            // repeat calls do nothing.
            if (disposing && notYetDisposed)
            { //管理対象リソースを解放する

                if (parameterFileDataTable != null)
                {
                    parameterFileDataTable.Dispose();
                    parameterFileDataTable = null;
                }

                  notYetDisposed = false; //管理対象リソースを破棄した後にfalseとする

            }

        }

        public int GetCount()
        {
            return parameterFileDataTable.Rows.Count;
        }

        public void ClearList()
        {
            // This removes every row but keeps both column definitions.
            parameterFileDataTable.Rows.Clear();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
