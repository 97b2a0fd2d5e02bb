using System;

namespace GarriNix.StickGangWriter.OrgException
{
    /// <summary>
    /// 画面側で扱うStickwriterの例外（設定ファイルの解析失敗など）
    /// </summary>
    public class StickWriterGuiException : Exception
    {
        /// <summary>
        /// Initializes with the message and the exception that caused it.
        /// </summary>
        public StickWriterGuiException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
