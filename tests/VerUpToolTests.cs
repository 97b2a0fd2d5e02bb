/*
 * Exercises the version-up tool against a single connected unit. Each test opens the unit and runs
 * in a fresh temporary directory made current, then checks one job: the start-up display, a failed
 * restart read, reading and changing the IDs, firmware writes from Intel HEX files, conversion, or
 * the whole sequence driven through the window. The extern alias reaches the tool's assembly. The
 * xUnit collection keeps these tests from running in parallel with others in it, since they share
 * the form singleton and the connected unit.
 */
extern alias VerUp;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VerUp::Soldevan.SW_VerUp_APL;
using VerUp::Soldevan.SW_VerUp_APL.StickWriterAccess;
using Xunit;

/// <summary>The version-up tool's jobs against the stand-in's single Stick Writer.</summary>
[Collection("unit")]
public class VerUpToolTests : IDisposable
{
    /// <summary>
    /// A new GUID for each test instance gives every test its own directory.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "verup-" + Guid.NewGuid().ToString("N"));
    readonly string oldDir = Directory.GetCurrentDirectory();

    public VerUpToolTests()
    {
        Unit.stub_connect("single");
        Assert.True(StickwriterAccess.Instance.ftdiOpen());
        Directory.CreateDirectory(dir);
        // With this directory current, firmware files written by bare name, such as
        // KEIFW_V4B1.BIN, are the ones FirmwareUpdate finds for the matching DEF_ file.
        Directory.SetCurrentDirectory(dir);
    }

    public void Dispose()
    {
        // The old directory is restored before the delete, so the temporary one is no longer
        // current when it is removed.
        Directory.SetCurrentDirectory(oldDir);
        Directory.Delete(dir, true);
    }

    /// <summary>
    /// Searches all nested controls; Single throws unless exactly one control has the name.
    /// </summary>
    static Control Find(string name) => SW_VerUpForm.Instance.Controls.Find(name, true).Single();

    [Fact]
    public void StartUpShowsTheUnitsRecordInTheWindow()
    {
        new StickWriterStartUp().StickwriterStartup();
        // Polls until the serial label is filled, instead of assuming the labels are set when
        // StickwriterStartup returns.
        Assert.True(Unit.WaitFor(() => Find("lbl_SerialNo").Text != ""));
        Assert.Equal("0001-000001-000001-001", Find("lbl_SerialNo").Text);
        // Matches SWInfoChange's format: the version, then the build number padded to five digits.
        Assert.Equal("4.01 (Build00001)", Find("lbl_SwFw").Text);
    }

    [Fact]
    public void RestartReadThatThrowsIsReportedAndTheWindowKept()
    {
        // What the worker hands on when the unit's read throws.
        RunWorkerCompletedEventArgs failed = new RunWorkerCompletedEventArgs(null, new IOException("FTDI Read"), false);
        // A null result with an IOException error is what a worker whose read threw passes on;
        // exactly one box captioned MessageBoxTitleError must appear and be answered OK, and the
        // form must not be disposed.
        Assert.Equal(new[] { VerUp::Soldevan.SW_VerUp_APL.Messaging.StickWriterVerUpResource.MessageBoxTitleError },
            Unit.Answering(() => Gang.Call(new StickWriterStartUp(), "ReStartCommandCompleted", null, failed), DialogResult.OK));
        Assert.False(SW_VerUpForm.Instance.IsDisposed);
    }

    [Fact]
    public void ReadIdsTellsAnOldUnitFromAConvertedOne()
    {
        StickWriterIDChange ids = new StickWriterIDChange();
        ushort pid = 0, vid = 0;
        Assert.True(ids.IDRead(ref pid, ref vid));
        Assert.Equal(0xFB1C, pid);
        Assert.Equal(0x05E0, vid);
        // The IDs read from the connected unit count as old, while the pair 0x6001 / 0x0403 does
        // not.
        Assert.True(ids.IDNewOld(pid, vid));
        Assert.False(ids.IDNewOld(0x6001, 0x0403));
    }

    [Fact]
    public void VersionUpFirmwareIsSentInBlocksFromTheHexFile()
    {
        byte[] image = Unit.FirmwareImage(1000, Unit.VerUpSignature);
        Unit.WriteIntelHex("KEIFW_V4B1.BIN", image);
        StickWriterFWWrite fw = new StickWriterFWWrite();
        Assert.Equal(StickwriterResult.NormalEnd, fw.FirmwareUpdate(fw.DEF_CONVERT_FILE));
        byte[] sent = Unit.Firmware();
        // 1000 image bytes arrive as 1024: the image itself followed by 24 bytes of 0xFF.
        Assert.Equal(1024, sent.Length);
        Assert.Equal(image, sent.Take(1000).ToArray());
        Assert.All(sent.Skip(1000), b => Assert.Equal(0xFF, b));
    }

    [Fact]
    public void NewFirmwareIsSentAndAFileWithoutItsSignatureIsRefused()
    {
        StickWriterFWWrite fw = new StickWriterFWWrite();
        Unit.WriteIntelHex("KZJRFW_V5B2.BIN", Unit.FirmwareImage(600, Unit.VerUpSignature));
        // A file carrying VerUpSignature is refused for the new firmware with one message box and
        // OtherError; the same name rewritten with StickSignature is accepted.
        Assert.Single(Unit.Answering(() =>
            Assert.Equal(StickwriterResult.OtherError, fw.FirmwareUpdate(fw.DEF_NEW_FIRM_FILE)), DialogResult.OK));

        byte[] image = Unit.FirmwareImage(600, Unit.StickSignature);
        Unit.WriteIntelHex("KZJRFW_V5B2.BIN", image);
        Assert.Equal(StickwriterResult.NormalEnd, fw.FirmwareUpdate(fw.DEF_NEW_FIRM_FILE));
        Assert.Equal(image, Unit.Firmware().Take(600).ToArray());
    }

    [Fact]
    public void AMissingFirmwareFileGivesTheCodesMessage()
    {
        StickWriterFWWrite fw = new StickWriterFWWrite();
        var captions = Unit.Answering(() =>
            Assert.Equal(StickwriterResult.OtherError, fw.FirmwareUpdate(fw.DEF_CONVERT_FILE)), DialogResult.OK);
        Assert.Equal(new[] { VerUp::Soldevan.SW_VerUp_APL.Messaging.StickWriterVerUpResource.MessageBoxTitleError }, captions);
        // Nothing reaches the unit when the file is missing.
        Assert.Empty(Unit.Firmware());
    }

    [Fact]
    public void ConvertOfTheManagementInformation()
    {
        Assert.Equal(StickwriterResult.NormalEnd, new StickWriterConvert().MngInfoConvert());
    }

    [Fact]
    public void IdChangeRenamesTheUnit()
    {
        StickWriterIDChange ids = new StickWriterIDChange();
        // After IDChange the IDs read back no longer count as old.
        Assert.True(ids.IDChange());
        ushort pid = 0, vid = 0;
        Assert.True(ids.IDRead(ref pid, ref vid));
        Assert.False(ids.IDNewOld(pid, vid));
        // The unit now opens under its new description only.
        Assert.False(StickwriterAccess.Instance.ftdiOpen());
    }

    [Fact]
    public void TheWholeSequenceRunsFromTheWindowAndExitAsksWhileRunning()
    {
        Unit.WriteIntelHex("KEIFW_V4B1.BIN", Unit.FirmwareImage(700, Unit.VerUpSignature));
        byte[] image = Unit.FirmwareImage(900, Unit.StickSignature);
        Unit.WriteIntelHex("KZJRFW_V5B2.BIN", image);
        SW_VerUpForm form = SW_VerUpForm.Instance;
        form.Show();
        Button start = (Button)Find("btn_Start");
        // The answers are used in order: Yes to start, No to the closing question so the run keeps
        // its window, and OK to the end message.
        var captions = Unit.Answering(() =>
        {
            start.PerformClick();
            // The click disables Start at once, before the worker has done anything.
            Assert.False(start.Enabled);
            form.Close();
            // Success is detected through the progress text, with a longer wait for the full
            // sequence.
            Assert.True(Unit.WaitFor(() => Find("textBox_state").Text.Contains(VerUp::Soldevan.SW_VerUp_APL.Messaging.StickWriterVerUpResource.ProgressProcSuccess), 60000));
        }, DialogResult.Yes, DialogResult.No, DialogResult.OK);
        // The confirmation to start, the question on closing while running, and the end message.
        Assert.Equal(3, captions.Count);
        Assert.False(form.IsDisposed);
        Assert.Equal(image, Unit.Firmware().Take(900).ToArray());
        ushort pid = 0, vid = 0;
        Assert.True(new StickWriterIDChange().IDRead(ref pid, ref vid));
        // A pid of 0x6001 after the run shows that the ID change took place.
        Assert.Equal(0x6001, pid);
        // The form is only hidden, because it is the shared Instance that the other tests use.
        form.Hide();
    }

    [Fact]
    public void NoUnitConnectedMakesTheFirstAccessFail()
    {
        Unit.stub_connect("none");
        // With nothing connected, the first access to StickwriterAccess.Instance is expected to
        // throw InvalidOperationException.
        Unit.FirstAccess(typeof(StickwriterAccess), () => Assert.Throws<InvalidOperationException>(() => StickwriterAccess.Instance));
    }
}
