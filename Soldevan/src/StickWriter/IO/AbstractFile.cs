/*
 * Base for file types bound to one path. Name, directory and existence are derived from the path
 * on each access, so they reflect the disk at that moment. Subclasses supply Load and Save, which
 * return integer result codes, and may override Delete.
 */
using System;
using System.IO;

namespace Soldevan.StickWriter.IO
{
    /// <summary>
    /// ファイルの抽象クラス
    /// </summary>
    internal abstract class AbstractFile
    {
        /// <summary>
        /// ファイルパス
        /// </summary>
        public string FilePath { get; private set; }
        /// <summary>
        /// ファイル名
        /// </summary>
        public string FileName { get { return Path.GetFileName(this.FilePath); } }
        /// <summary>
        /// 拡張子なしファイル名
        /// </summary>
        public string FileNameWithoutExtensions { get { return Path.GetFileNameWithoutExtension(this.FilePath); } }
        /// <summary>
        /// ファイルが存在するディレクトリ名
        /// </summary>
        public string DirectoryPath { get { return Path.GetDirectoryName(this.FilePath); } }
        /// <summary>
        /// ファイルの存在可否
        /// </summary>
        public bool IsExistFile { get { return File.Exists(this.FilePath); } }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="path">ファイルパス</param>
        public AbstractFile(string path)
        {
            // Stored as given, with no validation.
            this.FilePath = path;
        }

        /// <summary>
        /// ファイルの読み込み
        /// </summary>
        /// <returns>結果</returns>
        public abstract Int32 Load();

        /// <summary>
        /// ファイルの削除
        /// </summary>
        /// <returns>結果</returns>
        public virtual Int32 Delete()
        {
            // Returns 0 when the file is deleted or was already absent. Returns -1 when
            // File.Delete throws, whatever the exception.
            Int32 result = 0;
            if (this.IsExistFile)
            {
                try
                {
                    File.Delete(this.FilePath);
                }
                catch (Exception)
                {
                    result = -1;
                }
            }
            return result;
        }

        /// <summary>
        /// ファイルの保存
        /// </summary>
        /// <returns>結果</returns>
        public abstract Int32 Save();

        public abstract void Dispose();
    }
}
