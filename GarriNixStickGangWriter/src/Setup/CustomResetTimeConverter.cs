/*
 * Validates a custom reset wait time typed into a property grid and rejects negative or
 * non-numeric input. Valid input is returned as it was entered. Invalid input shows one error
 * dialog, guarded by a shared static flag. It then returns the edited holder's current
 * CustomResetTime, so the edit reverts to the old value.
 */
namespace GarriNix.StickGangWriter.Setup {
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Windows.Forms;

    using GarriNix.StickGangWriter.Messaging;
    using GarriNix.StickGangWriter.Setup.Renesas;

    /// <summary>
    /// Holds whether the reset time error message is being shown.
    /// </summary>
    internal static class CustomResetTimeConverterShown {
        /// <summary>
        /// Set only while the error dialog is open. A conversion that runs again during that modal
        /// dialog skips showing a second box.
        /// </summary>
        public static bool shown;
    }

    /// <summary>
    /// カスタムリセット待ち時間の設定を取得・設定する
    /// </summary>
    class CustomResetTimeConverter : TypeConverter {

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
            // Claims every source type, so ConvertFrom must handle values it cannot convert; its
            // catch block does this.
            return true;
        }



        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
            try {
                // Convert.ToInt32 throws for non-numeric text such as "abc", and the next check
                // throws for -5. On success the original object is returned unchanged, not the
                // parsed int.
                int input = Convert.ToInt32(value);
                if (input < 0)
                    throw new Exception();
                return value;
            }
            catch (Exception) {
                if (!CustomResetTimeConverterShown.shown) {
                    CustomResetTimeConverterShown.shown = true;
                    MessageBox.Show(StickWriterMessageResources.MessageResetTimeError, StickWriterMessageResources.MessageBoxTitleSetupError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Cleared once MessageBox.Show returns, so the next bad entry shows the
                    // message again.
                    CustomResetTimeConverterShown.shown = false;
                }
            }

            // Reached only after a failed validation. The current value is looked up on whichever
            // listed holder type the grid is editing, and returning it discards the rejected
            // input.
            if (context.Instance is PropertyHolderNECEL) {
                PropertyHolderNECEL property = (PropertyHolderNECEL)context.Instance;
                return property.CustomResetTime;
            } else if (context.Instance is PropertyHolderStandardSerial) {
                PropertyHolderStandardSerial property = (PropertyHolderStandardSerial)context.Instance;
                return property.CustomResetTime;
            } else if (context.Instance is PropertyHolderGenericBoot) {
                PropertyHolderGenericBoot property = (PropertyHolderGenericBoot)context.Instance;
                return property.CustomResetTime;
            } else if (context.Instance is PropertyHolderStandardSerialR32) {
                PropertyHolderStandardSerialR32 property = (PropertyHolderStandardSerialR32)context.Instance;
                return property.CustomResetTime;
            } else if (context.Instance is PropertyHolderNecelFlowE) {
                PropertyHolderNecelFlowE property = (PropertyHolderNecelFlowE)context.Instance;
                return property.CustomResetTime;
            } else if (context.Instance is PropertyHolderNecelFlowF) {
                PropertyHolderNecelFlowF property = (PropertyHolderNecelFlowF)context.Instance;
                return property.CustomResetTime;

            }
            // For an instance of none of the listed types, the rejected input itself is handed
            // back.
            return value;

        }
    }
}
