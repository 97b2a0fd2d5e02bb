using System;

using GarriNix.StickGangWriter.ComponentModel;


namespace GarriNix.StickGangWriter.Setup.Renesas
{
    /// <summary>
    /// List方式で値とRetry数選択表示させるためのコンバータ。
    /// </summary>
    public class IDRetryTypeConverter : LocalizedEnumConverterBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="type">列挙体</param>
        public IDRetryTypeConverter(Type type) : base(type)
        {
        }

    }
}
