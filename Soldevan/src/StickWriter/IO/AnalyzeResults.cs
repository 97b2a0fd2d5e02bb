/*
 * Result codes for file loading and for hex parsing. AnalyzeResults counts up from 0 implicitly,
 * so inserting a member renumbers every member after it.
 */
namespace Soldevan.StickWriter.IO
{
    /// <summary>
    /// ファイルの入出力結果
    /// </summary>
    internal enum IOResults
    {
        /// <summary>
        /// IOResults values are 0 or negative so Load can return them as Int32 and HexFile can cast
        /// them back; 0 means success.
        /// </summary>
        Ok = 0,
        ArgumentNull = -1,
        Argument = -2,
        NotSupported = -3,
        NotFound = -4,
        IOError = -5,
        SecurityError = -6,
        DirectoryNotFound = -7,
        UnauthorizedAccess = -8,
        PathTooLong = -9,
        ArgumentOutOfRange = -10,
    }

    /// <summary>
    /// Hexファイルの解析結果
    /// </summary>
    public enum AnalyzeResults : byte
    {
        /// <summary>正常</summary>
        Ok = 0,
        /// <summary>不正な行</summary>
        IllegalRecord,
        /// <summary>行長エラー</summary>
        LengthError,
        /// <summary>チェックサムエラー</summary>
        CheckSumError,
        /// <summary>アドレス重複</summary>
        AddressOverride,
        /// <summary>サポートされていない形式</summary>
        NotSupported,
        /// <summary>不足情報（対応していないフォーマットファイル等）</summary>
        UnsupportedFormat,
        /// <summary>IO系のエラー</summary>
        IOError,
    }
}
