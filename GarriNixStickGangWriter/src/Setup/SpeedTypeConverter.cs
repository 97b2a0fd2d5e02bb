/*
 * Supplies the closed drop-down list of communication speeds for a property grid. It picks the
 * list from the manufacturer type and flow type held by the SetupInfoFactroty singleton and from
 * the edited PropertyHolder in context.Instance. For most Necel flows a clocked communication mode
 * (CMOD 1 or 2) gives the holder's SCK speeds; otherwise it gives UART speeds, a fixed text list
 * or the current speed. Chosen or typed text is passed back as the same string, with no parsing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using GarriNix.StickGangWriter.Setup.Renesas;
using GarriNix.StickGangWriter.Setup.enumType;

namespace GarriNix.StickGangWriter.Setup
{
    class SpeedTypeConverter : System.ComponentModel.TypeConverter
    {
        /// <summary>
        /// 標準値リストをドロップダウンで表示されるかどうか
        /// </summary>
        /// <param name="context">edit context</param>
        /// <returns>標準値リストをドロップダウンで表示するかどうか</returns>
        public override bool GetStandardValuesSupported(System.ComponentModel.ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Returning true makes the list exclusive, so the grid offers only these speeds and no
        /// free text.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// 標準値リスト取得
        /// </summary>
        /// <param name="context">edit context</param>
        /// <returns>標準値リスト</returns>
        public override TypeConverter.StandardValuesCollection GetStandardValues(System.ComponentModel.ITypeDescriptorContext context)
        {
            List<string> speedList = new List<string>();
            // Cast to the base type so the SCK and UART lists can be read whatever subtype the
            // holder is; the branches below cast again when they need subtype members.
            PropertyHolder basePropertyHolder = (PropertyHolder)context.Instance;

            if (SetupInfoFactroty.Instance.ManufactureType == ManufactureType.Necel)
            {
                FlowType flow = SetupInfoFactroty.Instance.FlowType;
                if (flow==FlowType.FlowE)
                {
                    // Index 0 is the fallback when no CSTRING matches the holder's
                    // CommunicationType, so CommunicationModeSetting must hold at least one entry.
                    int selectedCommunicationNumber = 0;
                    PropertyHolderNecelFlowE propertyHolder = (PropertyHolderNecelFlowE)context.Instance;
                    PRMFileNecelFlowE prmFile = (PRMFileNecelFlowE)propertyHolder.PRMFile;
                    for (int i = 0; i < prmFile.CommunicationModeSetting.Length; i++)
                    {
                        // Trailing NUL characters are trimmed on both sides before comparing, so a
                        // name padded with NULs, such as X followed by two NUL characters, matches
                        // plain X.
                        if (prmFile.CommunicationModeSetting[i].CSTRING.TrimEnd(new char[] { (char)0 }) == propertyHolder.CommunicationType.TrimEnd(new char[] { (char)0 }))
                        {
                            selectedCommunicationNumber = i;
                            break;
                        }
                    }

                    byte cmod = prmFile.CommunicationModeSetting[selectedCommunicationNumber].CMOD;
                    // CMOD 1 or 2 selects the holder's SCK speed list; any other value falls to
                    // the UART list.
                    if (cmod == 1 || cmod == 2)
                    {
                        ReadOnlyCollection<string> speedCollection = basePropertyHolder.GetSckItemCollection();
                        speedList.AddRange(speedCollection);
                    }
                    else
                    {
                        ReadOnlyCollection<string> speedCollection = basePropertyHolder.GetUartItemCollection();
                        speedList.AddRange(speedCollection);
                    }
                }
                else if (flow == FlowType.FlowF)
                {
                    // FlowF ignores the communication mode and always lists UART speeds.
                    ReadOnlyCollection<string> speedCollection = basePropertyHolder.GetUartItemCollection();
                    speedList.AddRange(speedCollection);
                }
                else
                {
                    // Every other Necel flow reads PropertyHolderNECEL, and the non-clocked
                    // sub-case below branches on the holder's parameterFile.Flow rather than on
                    // the factory's FlowType.
                    int selectedCommunicationNumber = 0;
                    PropertyHolderNECEL propertyHolder = (PropertyHolderNECEL)context.Instance;
                    PRMFileNECEL prmFile = (PRMFileNECEL)propertyHolder.PRMFile;
                    for (int i = 0; i < prmFile.CommunicationModeSetting.Length; i++)
                    {
                        if (prmFile.CommunicationModeSetting[i].CSTRING.TrimEnd(new char[] { (char)0 }) == propertyHolder.CommunicationType.TrimEnd(new char[] { (char)0 }))
                        {
                            selectedCommunicationNumber = i;
                            break;
                        }
                    }

                    byte cmod = prmFile.CommunicationModeSetting[selectedCommunicationNumber].CMOD;
                    if (cmod == 1 || cmod == 2)
                    {
                        ReadOnlyCollection<string> speedCollection = basePropertyHolder.GetSckItemCollection();
                        speedList.AddRange(speedCollection);
                    }
                    else
                    {
                        if (propertyHolder.parameterFile.Flow == FlowType.FlowA)
                        {
                            ReadOnlyCollection<string> speedCollection = basePropertyHolder.GetUartItemCollection();
                            speedList.AddRange(speedCollection);
                        }
                        else if (propertyHolder.parameterFile.Flow == FlowType.FlowB)
                        {
                            // FlowB offers only the holder's current Speed, and because the list
                            // is exclusive the speed cannot be changed to anything else here.
                            speedList.Add(propertyHolder.Speed);
                        }
                        else if (propertyHolder.parameterFile.Flow == FlowType.FlowC)
                        {
                            // FlowC and FlowD offer fixed text lists; a flow not named in this
                            // chain leaves the list empty.
                            speedList.Add("300K bps");
                            speedList.Add("200K bps");
                            speedList.Add("100K bps");
                        }
                        else if (propertyHolder.parameterFile.Flow == FlowType.FlowD)
                        {
                            speedList.Add("250K bps");
                            speedList.Add("125K bps");
                        }
                    }
                }
            }
            else if (SetupInfoFactroty.Instance.ManufactureType == ManufactureType.RenesasR8C)
            {
                // Both Renesas types ignore the communication mode and always list UART speeds.
                ReadOnlyCollection<string> speedCollection = basePropertyHolder.GetUartItemCollection();
                speedList.AddRange(speedCollection);
            }
            else if (SetupInfoFactroty.Instance.ManufactureType == ManufactureType.RenesasGenericBoot)
            {
                ReadOnlyCollection<string> speedCollection = basePropertyHolder.GetUartItemCollection();
                speedList.AddRange(speedCollection);
            }
            else
            {
                // Any other manufacturer type must be a PropertyHolderStandardSerialR32; the exact
                // text Mode1 selects the CSI speeds, anything else the UART speeds.
                PropertyHolderStandardSerialR32 holder = (PropertyHolderStandardSerialR32)context.Instance;
                ReadOnlyCollection<string> speedCollection;
                if (holder.CommunicationType == "Mode1")
                {
                    speedCollection = holder.GetCSIItemCollection();
                }
                else
                {
                    speedCollection = holder.GetUartItemCollection();
                }
                speedList.AddRange(speedCollection);
            }

            return new TypeConverter.StandardValuesCollection(speedList);
        }

        /// <summary>
        /// Only string input is claimed here, matching ConvertFrom, which returns the string itself
        /// as the new value; other types go to the base converter.
        /// </summary>
        public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type sourceType)
        {

            if (sourceType == typeof(string))
            {
                return true;
            }

            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture,
            object value)
        {
            if (value.GetType() == typeof(string))
            {
                return value;
            }
            return base.ConvertFrom(context, culture, value);
        }
    }

}
