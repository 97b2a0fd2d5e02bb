/*
 * Supplies the drop-down choices for the Start and End properties of OperationModeRenesas, which
 * attach it by attribute. The choices are the block-list strings of the instance being edited. A
 * chosen string is handed back unchanged, and the property setter then parses its label.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;

using GarriNix.StickGangWriter.Setup.Renesas;

namespace GarriNix.StickGangWriter.Setup
{
    /// <summary>
    /// ÌÂ«ÌßÑİ¸·ÌİÌŞÌŞÄŞ·İÌŞÚ¯Ä
    /// </summary>
    class OperationBlockRenesasTypeConverter:TypeConverter
    {
        
        /// <summary>
        /// Šù’èÄŞ·Ä±•\¦±°¼®İ‚ğ———ñ•\¦‚·‚é‚ÆŠ´‚ß‚Ä‚µ‚Ü‚¤‚Ì‚ÅAØ½ÄÙÄŞ°Ù\+(±°¼®İ)‚ğ”€‘©‚³‚¹‚éˆ×‚ÉTrue‚ğ•Ô‚·
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Returning true makes the editor offer the list built by GetStandardValues.
            return true;
        }


        /// <summary>
        /// •’Ê‚Ì”’l‚ğì¬‰Â”\‚É‚·‚é
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Exclusive means only the listed entries count as valid values, so typed text outside
            // the list is not offered as a choice.
            return true;
        }

        /// <summary>
        /// ƒvƒƒpƒeƒB‚ÌÚ²İà§ÁŠÖ”
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The list stays empty, which gives an empty drop-down, unless the instance's
            // parameter file is a GenericBoot or StandardSerialR32 type.
            List<string> returnValues = new List<string>();
            // »²­ÄÑ×²Ä«ÌßÑ“à‚ÌŒ^=OperationModeRenesas‚©‚çßÛ¼Ş¯¸‚ğæ“¾
            OperationModeRenesas op = (OperationModeRenesas)context.Instance;

            // PRMÌßÛ¼Ş¯¸ØÀŞ‚ªGenericBootA¼“¯’Ê¼°ÙˆÈŠO‚Ìê‡‚Íclassist‚É‚È‚é
            if (op.IsParameterFileGenericBoot || op.IsParameterFileStandardSerialR32)
            {
                ReadOnlyCollection<string> collectionStart;
                // Start–Ú“I‚Ì«‚ØÀË‚Ü‚½‚ÍEnd–Ú“I‚Ì«‚ØÀË‚ª‚ää°ÑÎß²×½İ’è‚³‚ê‚Ä‚¢‚é‚©‚ğĞ¯Èº¸‚¸‚é
                if (context.PropertyDescriptor.Name == "Start")
                {
                    // The property being edited is told apart by its name. "Start" gets the
                    // start-block list, and any other name (here End) gets the end-block list,
                    // both built with a step of 1.
                    collectionStart = op.GetStartBlockCollection(1);
                }
                else
                {
                    collectionStart = op.GetEndBlockCollection(1);
                }

                foreach (string s in collectionStart)
                {
                    returnValues.Add(s);
                }
            }
            // The copied entries keep their order, so a list index matches the index the
            // OperationModeRenesas setters use.
            return new TypeConverter.StandardValuesCollection(returnValues);
        }

        /// <summary>
        /// ‚ ‚éŒ^‚ğÀÙÌ«²İ/İÄŞÌ«²İÚ²İŒ^‚É•ÏŠ·‚·‚é‹@”\‚ğ’ñ‹Ÿ
        /// ±¡°ÄŞÛ°ÌŞ°¼Ş®İ‚Å‚Í•¶š—ñ‚©‚ç‚ÌÀÙÌ«²İ•ÏŠ·xÃÄŞÛ°ÌŞ°
        /// </summary>
        /// <param name="context"></param>
        /// <param name="sourceType"></param>
        /// <returns></returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // “ü—Í‚³‚ê‚½ŒŒ^‚ªstring‚È‚çAÀÙÌ«²İ‚ğ•Ô‚·
            if (sourceType == typeof(string))
            {
                // Strings are accepted because every list entry is a string.
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }


        /// <summary>
        /// ã‚ÅÀÙÌ«²İ‚Åtrue‚ğ•Ô‚µ‚½‚Ì‚ÅA¼»Ş°ÀÙÌ«²İ¤ÙÑŠÖ”‚¾‚ÆAStringÌ«²İ‚©‚ç‚»‚ÌÄŞİÀŞŒ^‚É•ÏŠ·‚·‚é
        /// StringÌÅ²Ä“à‚Ìî•ñ‚É‚Í±°¼®İ’l‚à—LXxăÃÄŞÛ°ÌŞ°
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // A string goes through as it is, and the Start or End setter reads its three-digit
            // label. Other types fall back to the base TypeConverter.
            if (value.GetType() == typeof(string))
            {
                return value;
            }
            return base.ConvertFrom(context, culture, value);
        }
    }
}
