/*
 * Reads a hex file into lines and, for Intel format, converts it into HexData blocks. Analyze
 * drives the process: it resets the result properties, calls Load, picks the format from the first
 * line, and passes the lines to HexFileAnalyzerForIntel. IOResult keeps the detailed load outcome,
 * while AnalyzeResult summarizes it. Only reading is supported; Save and Dispose throw.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Soldevan.StickWriter.IO
{
    /// <summary>
    /// Hexファイルクラス
    /// </summary>
    internal class HexFile : AbstractFile
    {
        /// <summary>
        /// Hexファイルの中にある特定の文字で区切られた文字列
        /// </summary>
        private string[] lines;
        /// <summary>
        /// HexFileのタイプ
        /// </summary>
        public HexTypes HexType { get; private set; }
        /// <summary>
        /// HexFileのデータ
        /// </summary>
        public List<HexData> HexData { get; private set; }
        /// <summary>
        /// ファイルの入出力結果
        /// </summary>
        public IOResults IOResult { get; private set; }
        /// <summary>
        /// Hexファイルの解析結果
        /// </summary>
        public AnalyzeResults AnalyzeResult { get; private set; }

        /// <summary>
        /// Hexファイルクラスのコンストラクタ
        /// </summary>
        /// <param name="path">Hexファイルのファイルパス</param>
        public HexFile(string path)
            : base(path)
        {
            // Stays Unidentified until Analyze sees an Intel file, and later calls never reset it.
            this.HexType = HexTypes.Unidentified;
            // Replaced only when an analysis succeeds, so a failed Analyze leaves the previous
            // data in place.
            this.HexData = new List<HexData>();
            this.IOResult = IOResults.Ok;
            this.AnalyzeResult = AnalyzeResults.Ok;
        }

        /// <summary>
        /// Hexファイルを解析するメソッド
        /// </summary>
        /// <returns>Hexファイルの解析結果</returns>
        public AnalyzeResults Analyze()
        {
            this.IOResult = IOResults.Ok;
            this.AnalyzeResult = AnalyzeResults.Ok;

            Int32 result = this.Load();
            IOResults ioResult = (IOResults)result;
            // Load returns an IOResults value as Int32, so this cast is exact.
            this.IOResult = (IOResults)result;

            if (ioResult == IOResults.Ok)
            {
                //1行目に":"が有ればIntel
                if (this.lines.Length > 0 && this.lines[0][0] == ':')
                {
                    // Load removes empty entries, so the first line has at least one character. A
                    // leading ':' marks an Intel hex record.
                    this.HexType = HexTypes.Intel;
                    HexFileAnalyzerForIntel analyzer = new HexFileAnalyzerForIntel();
                    // AnalyzeData is adopted only when the analyzer returns Ok; any other result
                    // is stored and the data is ignored.
                    if ((this.AnalyzeResult = analyzer.Analyze(this.lines)) == AnalyzeResults.Ok)
                    {
                        this.HexData = analyzer.AnalyzeData;
                    }
                }
                else
                {
                    // Any other first character, and an empty file with no lines, ends here;
                    // HexType keeps its previous value.
                    this.AnalyzeResult = AnalyzeResults.UnsupportedFormat;
                }
            }
            else
            {
                // The reason Load failed stays available in IOResult.
                this.AnalyzeResult = AnalyzeResults.IOError;
            }

            return this.AnalyzeResult;
        }

        /// <summary>
        /// Hexファイルの読み込み
        /// </summary>
        /// <returns>実行結果</returns>
        public override int Load()
        {
            IOResults result = IOResults.Ok;

            // A missing file is reported as NotFound without opening it. The FileNotFoundException
            // catch covers a file removed between this check and the open.
            if (this.IsExistFile)
            {
                try
                {
                    using (StreamReader sr = new StreamReader(new FileStream(this.FilePath, FileMode.Open, FileAccess.Read)))
                    {
                        // Splits on CRLF, lone CR and lone LF with empty entries removed, so any
                        // line ending works and blank lines are dropped. The whole file is read
                        // into memory at once.
                        this.lines = sr.ReadToEnd().Split(new string[] { Environment.NewLine, "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                        sr.Close();
                    }
                }
                catch (FileNotFoundException)
                {
                    result = IOResults.NotFound;
                }
                catch (NotSupportedException)
                {
                    result = IOResults.NotSupported;
                }
                catch (System.Security.SecurityException)
                {
                    result = IOResults.SecurityError;
                }
                catch (UnauthorizedAccessException)
                {
                    result = IOResults.UnauthorizedAccess;
                }
                catch (PathTooLongException)
                {
                    result = IOResults.PathTooLong;
                }
                catch (ArgumentOutOfRangeException)
                {
                    // ArgumentOutOfRangeException is also reported as PathTooLong.
                    result = IOResults.PathTooLong;
                }
                catch (Exception)
                {
                    // Any other exception, such as an IOException from a file held by another
                    // process, becomes IOError.
                    result = IOResults.IOError;
                }
            }
            else
            {
                result = IOResults.NotFound;
            }

            return (int)result;
        }

        /// <summary>
        /// Hexファイルの保存
        /// </summary>
        /// <returns>実行結果</returns>
        /// <remarks>このメソッドは実行できません</remarks>
        public override int Save()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// リソースを解放する
        /// </summary>
        /// <remarks>このメソッドは実行できません</remarks>
        public override void Dispose()
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Hexファイル形式
    /// </summary>
    internal enum HexTypes : byte
    {
        Unidentified = 0,
        Intel = 0x01,
        Motorola = 0x02,
        Unknown = 0xFF,
    }
}
