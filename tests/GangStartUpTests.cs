/*
 * Tests the writer's start-up against the connected unit: one test opens the main form and checks
 * the socket flags, pictures, firmware version and empty file boxes, and the other expects the
 * access singleton's first creation to throw when no unit is connected.
 */
using System;
using System.Windows.Forms;
using GarriNix.StickGangWriter;
using GarriNix.StickGangWriter.StickWriterAccess;
using Xunit;

/// <summary>Start-up of the Stick GANG Writer against the stand-in's gang unit.</summary>
[Collection("unit")]
public class GangStartUpTests : IDisposable
{
    /// <summary>
    /// xUnit disposes the class after each test, so Gang.Stop runs after every test.
    /// </summary>
    public void Dispose() => Gang.Stop();

    [Fact]
    public void StartUpShowsTheUnitsSocketsAndEmptySlots()
    {
        MainForm form = Gang.StartUp();
        bool[] connected = StickwriterInfo.Instance.GetSWConnect();
        // Eight sockets, of which only the first two report connected.
        Assert.Equal(new[] { true, true, false, false, false, false, false, false }, connected);
        Assert.NotNull(Gang.Field<PictureBox>(form, "pictureBox_SW1").Image);
        Assert.Null(Gang.Field<PictureBox>(form, "pictureBox_SW3").Image);
        Assert.Equal("1.00", StickwriterInfo.Instance.GangFwVersion);
        Assert.Equal("", Gang.Field<TextBox>(form, "HexFileNameTextBox1").Text);
        Assert.Equal("", Gang.Field<TextBox>(form, "SettingFileNameTextBox").Text);
    }

    [Fact]
    public void NoUnitConnectedMakesTheFirstAccessFail()
    {
        Unit.stub_connect("none");
        // FirstAccess clears the singleton's static instance, so reading Instance runs its
        // creation again.
        Unit.FirstAccess(typeof(StickwriterAccess), () => Assert.Throws<InvalidOperationException>(() => StickwriterAccess.Instance));
    }
}
