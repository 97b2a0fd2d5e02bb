/*
 * Drives the supply-clock drop-down for a SupplyOscllator in a property grid. When its OnTarget is
 * OnTargetType.OnTarget, no list is offered and the value is free text; otherwise the user picks
 * from the oscillator's DisplayStringCollection. Strings pass through unchanged in both
 * directions.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;

namespace GarriNix.StickGangWriter.Setup
{
    /// <summary>
    /// 供給するクロック用コンバータ
    /// </summary>
    class SupplyClockTypeConverter : TypeConverter
    {
        /// <summary>
        /// 標準値リストをドロップダウンで表示されるかどうか
        /// </summary>
        /// <param name="context">edit context</param>
        /// <returns>標準値リストを表示するかどうか</returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // context.Instance must be a SupplyOscllator; all three list methods read its OnTarget
            // on each call, so changing OnTarget switches the grid between free entry and a closed
            // list.
            SupplyOscllator so = (SupplyOscllator)context.Instance;
            if (so.OnTarget == OnTargetType.OnTarget)
            {
                return false;
            }

            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            SupplyOscllator so = (SupplyOscllator)context.Instance;
            if (so.OnTarget == OnTargetType.OnTarget)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 標準値リスト取得
        /// </summary>
        /// <param name="context">edit context</param>
        /// <returns>標準値リスト</returns>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            List<string> l_list = new List<string>();

            //取りえるSupply Clockのリストを返却する
            SupplyOscllator so = (SupplyOscllator)context.Instance;
            // Returns an empty list for on-target clocks before DisplayStringCollection is
            // touched.
            if (so.OnTarget == OnTargetType.OnTarget)
            {
                return new TypeConverter.StandardValuesCollection(l_list);
            }

            // Copies the strings into a new list so the grid gets its own collection.
            foreach (string str in so.DisplayStringCollection)
            {
                l_list.Add(str);
            }

            return new TypeConverter.StandardValuesCollection(l_list);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {

            if (sourceType == typeof(string))
            {
                return true;
            }

            return base.CanConvertFrom( context, sourceType);
        }

        /// <summary>
        /// A string is returned as the value itself; other source types go to the base
        /// TypeConverter.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value.GetType() == typeof(string))
            {
                return value;
            }
            return base.ConvertFrom(context, culture, value);
        }
    }

}
