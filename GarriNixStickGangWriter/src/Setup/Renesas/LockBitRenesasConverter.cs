/*
 * Gives LockBitRenesas a fixed, empty display text and turns down every conversion into the type,
 * so the value can never be entered as text.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

using GarriNix.StickGangWriter.ComponentModel;
using GarriNix.StickGangWriter.Setup;

namespace GarriNix.StickGangWriter.Setup.Renesas
{
    /// <summary>
    /// Œ»İİÚ²İÌŞ°¸ŞÅ«¯¼ŞŞÌŞÌŞÄŞ·İ‚Ìİ·À½ÌŞ
    /// 2007/03/20CŞ×²Ä¼Ş»¤ÊŞ°DŞ×²ÄÀÛ°É«ÌßÑ‚Ö–ß‚·ÌŞ‚Ì‚Ù‚Æ‚ñ‚Ç“¯‚¶ˆ—‚È‚Ì‚Ùˆê‚Â‚É‚Ü‚Æ‚ß‚Ä—ÌßÑ‚É‚·‚é
    /// </summary>
    public class LockBitRenesasConverter : DynamicPropertyTypeConverter
    {
        /// <summary>
        /// StringƒIƒuƒWƒFƒNƒg‚É•ÏŠ·‚·‚éİÀİˆ—‚ğ–³Œø‰»
        /// </summary>
        /// <param name="context"></param>
        /// <param name="sourceType"></param>
        /// <returns></returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Returns false for every source type, strings included.
            // OperationModeRenesasTypeConverter differs here, since it passes non-string types on
            // to its base.
            return false;
        }


        /// <summary>
        /// ÀÙÌ«²İ‚©‚çÄÑ×²Ä«ÌßÑ‚ğ•ÏŠ·‚·‚éÚ²İÀˆ—
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <param name="destinationType"></param>
        /// <returns></returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // A LockBitRenesas value always shows as an empty string. Other values and target
            // types go to DynamicPropertyTypeConverter.
            if (destinationType == typeof(string) && value is LockBitRenesas)
            {
                return "";
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
