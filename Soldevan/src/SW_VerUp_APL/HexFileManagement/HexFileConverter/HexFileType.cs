/*
 * Names the two hex record formats, Intel and Motorola.
 */
namespace Soldevan.SW_VerUp_APL.HexFileManagement.HexFileConverter
{
    /// <summary>  
    /// Hexファイルの形式を示す列挙体です。
    /// </summary>  
    internal enum HexFileType
    {
        Intel,
        Motorola
    }
}
