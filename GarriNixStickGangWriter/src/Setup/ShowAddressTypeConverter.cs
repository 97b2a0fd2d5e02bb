using System;
using GarriNix.StickGangWriter.ComponentModel;

namespace GarriNix.StickGangWriter.Setup
{
    /// <summary>
    /// ShowAddressTypeの項目値変換クラス
    /// </summary>
    public class ShowAddressTypeConverter : LocalizedEnumConverterBase
    {

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="type">列挙体の型</param>
        public ShowAddressTypeConverter(Type type) : base(type)
        {
        }

    }

}
