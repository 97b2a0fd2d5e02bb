using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GarriNix.StickGangWriter;
using GarriNix.StickGangWriter.Messaging;
using GarriNix.StickGangWriter.Setup;
using GarriNix.StickGangWriter.StickWriterAccess;
using GarriNix.StickGangWriter.VerUp.Message;
using Xunit;

/// <summary>Firmware updates of the Stick GANG Writer (Programmer menu, version-up dialog) and the window's small jobs.</summary>
[Collection("unit")]
public class GangFirmwareTests : IDisposable
{
    static readonly byte[] GangSignature = { 0x54, 0x45, 0x53, 0x53, 0x45, 0x52, 0x41, 0xBF, 0x47, 0xDA };
    readonly string dir = Path.Combine(Path.GetTempPath(), "gangfw-" + Guid.NewGuid().ToString("N"));
    readonly string oldDir = Directory.GetCurrentDirectory();

    public GangFirmwareTests()
    {
        Directory.CreateDirectory(dir);
        Directory.SetCurrentDirectory(dir);
    }

    public void Dispose()
    {
        Gang.Stop();
        Environment.SetEnvironmentVariable("FTD2XX_STUB_STICK_BUILD", null);
        Directory.SetCurrentDirectory(oldDir);
        Directory.Delete(dir, true);
    }

    /// <summary>Runs act; message boxes opening meanwhile are answered OK and their texts kept (other dialogs are left to close themselves).</summary>
    static List<string> Boxes(Action act)
    {
        List<string> texts = new List<string>();
        Unit.WhileOpen(act, f =>
        {
            FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            if (text != null && f.Visible && f.DialogResult == DialogResult.None)
            {
                texts.Add((string)text.GetValue(f));
                f.DialogResult = DialogResult.OK;
            }
        });
        return texts;
    }

    static object Call(string method, params object[] args) => Gang.Call(MainForm.Instance, method, args);

    /// <summary>The image in 512-byte blocks, the last one filled up with 0xFF, as the unit receives it.</summary>
    static byte[] Blocks(byte[] image)
    {
        byte[] sent = Enumerable.Repeat((byte)0xFF, (image.Length + 511) / 512 * 512).ToArray();
        image.CopyTo(sent, 0);
        return sent;
    }

    string HexFile(string name, byte[] image) => Unit.WriteIntelHex(Path.Combine(dir, name), image);

    /// <summary>Programmer menu, stick or gang firmware update: what the handler runs after the file dialog.</summary>
    void MenuUpdate(string check, DoWorkEventHandler update, byte[] image)
    {
        Gang.StartUp();
        var blocks = (List<byte[]>)Call(check, HexFile("fw.hex", image));
        DoWorkEventArgs work = new DoWorkEventArgs(blocks);
        update(null, work);
        Assert.Equal(Blocks(image), Unit.Firmware());
        // The completion says so and starts the unit again (setup's prompt that follows is cancelled).
        List<string> captions = null;
        Gang.OnWindowThread(() => captions = Unit.Answering(() =>
        {
            Call("FirmwareUpdateCompleted", null, new RunWorkerCompletedEventArgs(work.Result, null, false));
            Assert.True(Unit.WaitFor(() => Gang.Idle(MainForm.Instance)));
        }, DialogResult.OK, DialogResult.Cancel));
        Assert.Equal(StickWriterMessageResources.MessageBoxTitleFirmwareUpdateComplete, captions[0]);
    }

    [Fact]
    public void StickFirmwareUpdateSendsTheSignedImage()
    {
        MenuUpdate("getSwFirmwareDataList", StickwriterAccess.Instance.FirmWareVersionUp, Unit.FirmwareImage(1300, Unit.StickSignature));
    }

    [Fact]
    public void GangFirmwareUpdateSendsTheSignedImage()
    {
        MenuUpdate("getGangFirmwareDataList", StickwriterAccess.Instance.GangFirmWareVersionUp, Unit.FirmwareImage(1300, GangSignature));
    }

    [Fact]
    public void FirmwareFilesWithoutTheSignatureAreRefused()
    {
        string path = HexFile("other.hex", Unit.FirmwareImage(1300, new byte[10]));
        object result = null;
        Assert.Equal(new[] { StickWriterMessageResources.FirmUpdateFileCheckError2 }, Boxes(() => result = Call("getSwFirmwareDataList", path)));
        Assert.Null(result);
        Assert.Equal(new[] { StickWriterMessageResources.GangFirmUpdateFileCheckError }, Boxes(() => result = Call("getGangFirmwareDataList", path)));
        Assert.Null(result);

        // A signed file with a broken record checksum near its end is refused whole.
        path = HexFile("broken.hex", Unit.FirmwareImage(1300, Unit.StickSignature));
        string[] lines = File.ReadAllLines(path);
        string last = lines[lines.Length - 2];
        lines[lines.Length - 2] = last.Substring(0, last.Length - 1) + (last.EndsWith("0") ? "1" : "0");
        File.WriteAllLines(path, lines);
        Assert.Equal(new[] { StickWriterMessageResources.HexFileAnalysisFailureError }, Boxes(() => result = Call("getSwFirmwareDataList", path)));
        Assert.Null(result);
    }

    [Fact]
    public void UnitNotYetUpdatedIsUpdatedAndRenamedByTheVersionUpDialog()
    {
        byte[] image = Unit.FirmwareImage(1300, GangSignature);
        HexFile("GANGFW.HEX", image);
        Unit.stub_connect("gang-old");
        // The first access finds the unit by its old description, offers the dialog and ends the start.
        List<string> texts = null;
        Unit.FirstAccess(typeof(VerUpForm), () => Unit.FirstAccess(typeof(StickwriterAccess), () =>
            Gang.OnWindowThread(() => texts = Boxes(() => Assert.Throws<ApplicationException>(() => StickwriterAccess.Instance)))));
        Assert.Equal(new[] { StickWriterMessageResources.MessageStickWriterVerUp, StickWriterVerUpResource.ProcEndSuccessInfomation }, texts);
        Assert.Equal(Blocks(image), Unit.Firmware());
        Assert.True(StickwriterAccess.Instance.FtdiOpen());        // now found by the new description
    }

    [Fact]
    public void OldStickFirmwareAtStartUpTakesTheUpdatePath()
    {
        byte[] convert = Unit.FirmwareImage(1300, Unit.VerUpSignature), firmware = Unit.FirmwareImage(1500, Unit.StickSignature);
        HexFile("KEIFW_V4B1.BIN", convert);
        HexFile("KZJRFW_V5B2.BIN", firmware);
        Environment.SetEnvironmentVariable("FTD2XX_STUB_STICK_BUILD", "1");
        Unit.stub_connect("gang");
        StickwriterAccess.Instance.FtdiOpen();
        DoWorkEventArgs work = new DoWorkEventArgs(null);
        StickwriterAccess.Instance.GetStartUpData(null, work);
        Assert.Equal(StickwriterResult.NormalEnd, work.Result);
        Assert.True(StickwriterInfo.Instance.checkOldSWFirmVersion());

        // What the start-up's completion then opens: the dialog for the sticks only.
        Unit.FirstAccess(typeof(VerUpForm), () =>
        {
            VerUpForm.Instance.GangVerUp = StickwriterInfo.Instance.checkOldGANGFirmVersion();
            List<string> texts = null;
            Gang.OnWindowThread(() => texts = Boxes(() => VerUpForm.Instance.ShowDialog()));
            Assert.Equal(new[] { StickWriterVerUpResource.ProcEndSuccessInfomation }, texts);
            Assert.Equal(Blocks(firmware), Unit.Firmware());
            Assert.Contains(StickWriterVerUpResource.MsgInfoConvertEnd, Gang.Field<TextBox>(VerUpForm.Instance, "textBox_state").Text);
        });
    }

    [Fact]
    public void AboutHintTraceLogAndOption()
    {
        MainForm form = Gang.StartUp();
        AboutForm.Instance.Initialize();
        string about = AboutForm.Instance.Controls.OfType<Label>().Single().Text;
        Assert.Contains("Stick GANG Writer : 1.00 (Build00100)", about);
        Assert.Contains("SW2 : 1.00", about);
        Assert.DoesNotContain("SW3", about);

        // Hint line: entering a menu item shows its hint, leaving clears it.
        object item = Gang.Field<ToolStripMenuItem>(form, "FirmwareUpdateMenuItem");
        Call("ControlMouseEnter", item, EventArgs.Empty);
        ToolStripStatusLabel hint = Gang.Field<ToolStripStatusLabel>(form, "HintLabel");
        Assert.Equal(StickWriterMessageResources.MFirmwareUpdate, hint.Text);
        Call("ControlMouseLeave", item, EventArgs.Empty);
        Assert.Equal("", hint.Text);

        // Trace log: kept while the box is checked; Copy puts the selection on the clipboard.
        Gang.Field<CheckBox>(form, "traceCheckBox").Checked = true;
        TraceLog.Instance.Add(">>COMMAND: Erase");
        RichTextBox trace = Gang.Field<RichTextBox>(form, "traceTextBox");
        Assert.Equal(">>COMMAND: Erase", trace.Text);
        trace.SelectAll();
        Call("copyToolStripMenuItem_Click", null, EventArgs.Empty);
        Assert.Equal(">>COMMAND: Erase", Clipboard.GetText());
        Gang.Field<CheckBox>(form, "traceCheckBox").Checked = false;
        Assert.Equal("", trace.Text);

        // Option: a change in the dialog reaches the window's option and the saved user settings on OK only.
        OptionObject option = Gang.Field<OptionObject>(form, "m_option");
        int algorithm = option.Gang_SerialAlgorithm;
        foreach (DialogResult answer in new[] { DialogResult.Cancel, DialogResult.OK })
        {
            Unit.WhileOpen(() => Call("OptionMenuItemClick", null, EventArgs.Empty), f =>
            {
                if (f is OptionForm dialog && dialog.Modal)
                {
                    dialog.Option.Gang_SerialAlgorithm = algorithm + 1;
                    dialog.DialogResult = answer;
                }
            });
            int expected = answer == DialogResult.OK ? algorithm + 1 : algorithm;
            Assert.Equal(expected, option.Gang_SerialAlgorithm);
            Assert.Equal(expected, new OptionObject().Copy().Gang_SerialAlgorithm);
        }
        option.Gang_SerialAlgorithm = algorithm;
    }
}
