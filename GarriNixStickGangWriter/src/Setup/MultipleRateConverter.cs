/*
 * Supplies the drop-down choices for a multiplication-rate property in a property grid. The
 * choices come from a holder singleton picked by the edited SupplyOscllator's FlowType. Each float
 * rate is turned into a one-decimal string. Values the grid sends back as strings pass through
 * unparsed.
 */
namespace GarriNix.StickGangWriter.Setup {
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Windows.Forms;

    using GarriNix.StickGangWriter.Messaging;

    /// <summary>
    /// 逓倍率の選択肢をドロップダウンリストボックスに提供するクラス
    /// </summary>
    class MultipleRateConverter : TypeConverter {

        /// <summary>
       /// ドロップダウンリストボックスの表示のサポートの有無
       /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) {
            return true;
        }

        /// <summary>
        /// ドロップダウンリストボックスの表示可能な選択肢以外の値の入力不可
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) {
            return true;
        }

        /// <summary>
        /// ドロップダウンリストボックスに表示する値を用意する
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
            List<string> valList = new List<string>();
            // The grid's edited object must be a SupplyOscllator; any other instance makes this
            // cast throw InvalidCastException.
            SupplyOscllator ClockSetting = (SupplyOscllator)context.Instance;

            // Flows A to D share the NECEL holder's rate list and FlowE uses its own. Any other
            // flow leaves the list empty, so the drop-down has no entries.
            if (ClockSetting.FlowType == FlowType.FlowA || ClockSetting.FlowType == FlowType.FlowB || ClockSetting.FlowType == FlowType.FlowC || ClockSetting.FlowType == FlowType.FlowD) {
                foreach (float f in PropertyHolderNECEL.Instance.SupplyOscllatorProperty.MultipleRateCollection) {
                    // "F1" formats with the current culture, e.g. 4f becomes "4.0". These strings
                    // are what ConvertFrom later receives back.
                    valList.Add(f.ToString("F1"));
                }
            }
            else if (ClockSetting.FlowType == FlowType.FlowE) {
                foreach (float f in PropertyHolderNecelFlowE.Instance.SupplyOscllatorProperty.MultipleRateCollection) {
                    valList.Add(f.ToString("F1"));
                }
            }
            
            return new StandardValuesCollection(valList);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
            if (sourceType == typeof(string))
                return true;
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
            // Strings are returned as-is with no parsing and no check against the standard values;
            // only the grid's exclusive drop-down limits them.
            if (value.GetType() == typeof(string))
                return value;
            return base.ConvertFrom(context, culture, value);
        }
    }
}
