using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using GarriNix.StickGangWriter.ComponentModel;
using GarriNix.StickGangWriter.Setup;
using GarriNix.StickGangWriter.Setup.Renesas;
using Xunit;

public class SettingFileRoundTripTests
{
    static void W16(byte[] b, int i, int v) { BitConverter.GetBytes((ushort)v).CopyTo(b, i); }
    static void W32(byte[] b, int i, uint v) { BitConverter.GetBytes(v).CopyTo(b, i); }
    static void Str(byte[] b, int i, string s) { Encoding.ASCII.GetBytes(s).CopyTo(b, i); }

    /// <summary>A minimal NECEL Flow-A parameter file (layout of PRMFileNECEL): two devices,
    /// two communication modes.</summary>
    internal static byte[] NecelFlowAParameterFile()
    {
        byte[] p = new byte[0x4000];
        p[0] = 7; p[1] = 0;                                   // PF version 7, maker Necel (byte 1)
        W32(p, 6, 0x1234); Str(p, 0x10, "TESTPRM");           // parameter no., name
        p[0x30] = (byte)FlowType.FlowA;                       // flow (byte 48)
        p[0x40] = 0x10;                                       // multiplier 1.0
        W32(p, 0x50, 20000000); W32(p, 0x54, 20000000); W32(p, 0x58, 1000000); // CLKMAX, CLKX1MAX/MIN
        p[0x5C] = 0x50; p[0x5F] = 0x18;                       // VDDMAX, VDDMIN
        W32(p, 0x60, 8000000); W32(p, 0x64, 40000);           // SCK max/min
        W32(p, 0x68, 153600); W32(p, 0x6C, 9600);             // BPS max/min
        W32(p, 0x70, 8000000); W32(p, 0x74, 1000000); W32(p, 0x78, 115200); // defaults
        p[0x7C] = 0x50;
        p[0x80 + 1] = 3; Str(p, 0x88, "UART-Ch0");            // mode 0: UART
        p[0xA0 + 1] = 1; Str(p, 0xA8, "CSI-Ch0");             // mode 1: SIO
        int s = 0x180;                                        // device 0: blocks 0..3 of the table
        for (int i = 0; i < 4; i++) p[s + i] = (byte)(0x10 + i);
        W16(p, s + 0x1E, 0); W32(p, s + 0x20, 0x3FFF); W16(p, s + 0x24, 4); p[s + 0x26] = 1; Str(p, s + 0x27, "uPD78F0001");
        s += 80;                                              // device 1: blocks 4..11
        for (int i = 0; i < 4; i++) p[s + i] = (byte)(0x20 + i);
        W16(p, s + 0x1E, 4); W32(p, s + 0x20, 0x7FFF); W16(p, s + 0x24, 8); p[s + 0x26] = 1; Str(p, s + 0x27, "uPD78F0002");
        for (int i = 0; i < 4; i++) W32(p, 0xB80 + 4 * i, (uint)(0x1000 * (i + 1) - 1));      // block end addresses
        for (int i = 0; i < 8; i++) W32(p, 0xB80 + 16 + 4 * i, (uint)(0x1000 * (i + 1) - 1));
        W32(p, 2, CrcCalculation.CalculateFileCrc(p));
        return p;
    }

    /// <summary>Every property of a holder (nested holders included) as text, with its
    /// shown/hidden and read-only state, read through the holder's own descriptors.</summary>
    internal static void Snapshot(string prefix, AbstractPropertyHolderBase holder, IDictionary<string, string> values)
    {
        foreach (PropertyDescriptor pd in holder.Descriptors)
        {
            if (pd.Name == "Descriptors" || pd.Name == "PRMFile" || pd.Name == "SETFile")
            {
                continue;
            }
            object v = pd.GetValue(holder);
            if (v is AbstractPropertyHolderBase)
            {
                Snapshot(prefix + pd.Name + ".", (AbstractPropertyHolderBase)v, values);
                continue;
            }
            values[prefix + pd.Name] = (pd.IsBrowsable ? "" : "(hidden) ") + (pd.IsReadOnly ? "(ro) " : "") + pd.Converter.ConvertToString(v);
        }
    }

    [Fact]
    public void SettingFileFromHolderPassesCrcAndReadsBackSameValues()
    {
        byte[] prm = NecelFlowAParameterFile();

        // A new setting file for the parameter file, as the setup dialog makes it.
        SetupInfo info = SetupInfoFactroty.Instance.CreateInstance(prm, "SETTING1");
        PropertyHolderNECEL holder = (PropertyHolderNECEL)info.PropertyHolder;

        // Edit as the property grid would.
        holder.BlankCheckBeforeErase = EnableStateMode.Enable;
        holder.TargetDevice = "uPD78F0002";
        holder.OperationModeProperty.OperationArea = OperationAreaType.Block;
        holder.OperationModeProperty.Start = holder.OperationModeProperty.GetStartBlockCollection(1)[2];
        holder.OperationModeProperty.End = holder.OperationModeProperty.GetEndBlockCollection(1)[5];

        // The holder is a singleton that the second load refills, so its values are taken now.
        var before = new SortedDictionary<string, string>();
        Snapshot("", holder, before);

        byte[] settingFile = holder.ToByteArray();           // what SetupForm's OK sends to the unit
        Assert.Equal(16384, settingFile.Length);
        Assert.True(SettingFileManager.CrcCheck(settingFile)); // the check made before a download
        Assert.False(SetupInfoFactroty.CheckSecure(prm, settingFile));

        SetupInfo info2 = SetupInfoFactroty.Instance.CreateInstance(prm, settingFile);
        var after = new SortedDictionary<string, string>();
        Snapshot("", (AbstractPropertyHolderBase)info2.PropertyHolder, after);

        Assert.Equal(before, after);
        Assert.Equal("uPD78F0002", after["TargetDevice"]);
        Assert.Equal("002:002000", after["OperationModeProperty.Start"]);
        Assert.Equal("005:005FFF", after["OperationModeProperty.End"]);
        Assert.Equal("Enable", after["BlankCheckBeforeErase"]);

        // A changed byte makes the CRC check fail.
        settingFile[100] ^= 0xFF;
        Assert.False(SettingFileManager.CrcCheck(settingFile));
    }

    [Fact]
    public void SpeedListsMultiplierAndClockModeFollowTheParameterFile()
    {
        byte[] p = NecelFlowAParameterFile();
        p[0x41] = 0x25;                                       // second multiplier 2.5
        W32(p, 0x60, 4000000); W32(p, 0x70, 4000000);         // SCK from 4 MHz, the table's second entry
        W32(p, 0x68, 115200);                                 // BPS from 115200, also the second entry
        W32(p, 2, CrcCalculation.CalculateFileCrc(p));
        PropertyHolderNECEL holder = (PropertyHolderNECEL)SetupInfoFactroty.Instance.CreateInstance(p, "SETTING1").PropertyHolder;

        Assert.Equal("40 KHz", holder.GetSckItemCollection().Last());
        Assert.Equal("9600 bps", holder.GetUartItemCollection().Last());
        Assert.Equal(new[] { 1.0f, 2.5f }, holder.SupplyOscllatorProperty.MultipleRateCollection);

        // A new setting file takes the writer's clock; it is shown and saved so, with the chosen multiplier.
        Assert.Equal(OnTargetType.Internal, holder.SupplyOscllatorProperty.OnTarget);
        holder.SupplyOscllatorProperty.MultipleRate = "2.5";
        byte[] settingFile = holder.ToByteArray();
        Assert.Equal(0x25, settingFile[0x60]);
        Assert.Equal(1, settingFile[0x62]);
    }

    [Fact]
    public void FlowESlots91To98AreConvertedFromTheirOwnTimes()
    {
        uint[] block = new uint[100];
        block[5] = block[91] = 1200;                          // the sources of slot 91 and of slots 97 and 98
        byte[] table = SettingConverter.ToParameterBlockFlowE(block, 12000000, 115200, 0x10, 0, 0);
        Assert.Equal(table.Skip(4 * 97).Take(4), table.Skip(4 * 98).Take(4));
        Assert.Equal(table.Skip(4 * 97).Take(4), table.Skip(4 * 91).Take(4));
    }

    [Fact]
    public void FlowETimeFlaggedSlotsAddHalfTheTimeAtTwiceTheBaudRate()
    {
        uint[] block = new uint[100];
        byte[] at9600 = SettingConverter.ToParameterBlockFlowE(block, 12000000, 9600, 0x10, 0, 0);
        block[2] = 573 * 12;                                  // 573 at 12 MHz, plus the 19200 time, is the 9600 time
        byte[] at19200 = SettingConverter.ToParameterBlockFlowE(block, 12000000, 19200, 0x10, 0, 0);
        Assert.Equal(at9600.Skip(4 * 2).Take(4), at19200.Skip(4 * 2).Take(4));
    }

    [Fact]
    public void RenesasParameterFileReadsEachSignaturesBlocksAndMarginErrorsAreRefused()
    {
        byte[] p = new byte[0x4000];
        p[128 + 68] = 1; p[128 + 96 + 68] = 5; p[128 + 96 + 71] = 9;   // PSB of records 0 and 1, DEB of record 1
        PRMFileStandardSerial prm = new PRMFileStandardSerial(p);
        Assert.Equal(1, prm.Signature[0].PSB);
        Assert.Equal(5, prm.Signature[1].PSB);
        Assert.Equal(9, prm.Signature[1].DEB);

        // A clock too slow for the baud rate gives the plain "0.0" margin, which the input check refuses.
        PropertyHolderGenericBoot.Instance.ErrorMargin = "0.0";
        Assert.False(PropertyHolderGenericBoot.Instance.cheakErrorMargin());
    }
}
