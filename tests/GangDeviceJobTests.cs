using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GarriNix.StickGangWriter;
using GarriNix.StickGangWriter.HexFileManagement;
using GarriNix.StickGangWriter.HexFileManagement.HexFileConverter;
using GarriNix.StickGangWriter.Setup;
using GarriNix.StickGangWriter.SettingFileSelect;
using GarriNix.StickGangWriter.StickWriterAccess;
using Xunit;

/// <summary>Hex files, target commands, serial-numbered EPV and read, from the main window against the stand-in's gang unit.</summary>
[Collection("unit")]
public class GangDeviceJobTests : IDisposable
{
    /// <summary>Program image of 1024 bytes; its sum over the 0x3FFF-byte memory (rest 0xFF) is 0x3DC101.</summary>
    static readonly byte[] Image = Enumerable.Range(0, 1024).Select(i => (byte)(i * 7 + 3)).ToArray();
    /// <summary>
    /// One folder shared by every test; hex files of the same name are overwritten, and the folder
    /// is never deleted.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "GangDeviceJobTests");

    public GangDeviceJobTests() { Directory.CreateDirectory(dir); }

    public void Dispose() => Gang.Stop();

    /// <summary>Start-up, then a parameter file (reading allowed) and setting file 1 made from it, put on the unit as the File-menu jobs do.</summary>
    internal static MainForm Ready(HexFileSaveSlotNoNECEL slot = HexFileSaveSlotNoNECEL.Slot1)
    {
        MainForm form = Gang.StartUp();
        byte[] prm = SettingFileRoundTripTests.NecelFlowAParameterFile();
        // The flow byte changes after the file's CRC was made, so the CRC is computed again and
        // stored at offset 2; without this the unit would refuse the file as the bad-CRC case in
        // GangFileJobTests shows.
        prm[0x36] = 1;                                        // flow's read type: READ_ENABLE
        BitConverter.GetBytes(CrcCalculation.CalculateFileCrc(prm)).CopyTo(prm, 2);
        var holder = (PropertyHolderNECEL)SetupInfoFactroty.Instance.CreateInstance(prm, "SET1").PropertyHolder;
        holder.HexFileSlotType = slot;
        // Block i is the 512 bytes at offset 512*i, so the 32 blocks cover the file from offset 0
        // upward.
        var blocks = Enumerable.Range(0, 32).Select(i => prm.Skip(512 * i).Take(512).ToArray()).ToList();
        // 0x1234 is the same number GangFileJobTests uses as its PNo.
        var e = new DoWorkEventArgs(new ParameterFileDownloadData { PNo = 0x1234, Data = blocks });
        // Called directly on this thread with no sender; the outcome is left in e.Result, not
        // raised as a completion.
        StickwriterAccess.Instance.ParameterFileDownload(null, e);
        Assert.Equal(StickwriterResult.NormalEnd, e.Result);
        e = new DoWorkEventArgs(new SettingFileDownloadData { No = 1, Data = holder.ToByteArray() });
        StickwriterAccess.Instance.SetSettingFileData(null, e);
        Assert.Equal(StickwriterResult.NormalEnd, e.Result);
        // Idle reads the Setup button's Enabled, so the buttons must be enabled for the first wait
        // to end.
        form.ButtonEnable(true);
        // With tracing on, TraceLog.Instance.Log collects the command and socket lines the tests
        // check.
        Gang.Field<CheckBox>(form, "traceCheckBox").Checked = true;
        return form;
    }

    /// <summary>What HexFileDownloadClick does once the open dialog gives path.</summary>
    static void Download(MainForm form, HexFileSaveSlotNo slot, string path)
    {
        // Block 0 holds the file name and block 1 the write time, both ASCII and zero-padded; the
        // image follows in 512-byte blocks. A 3-byte image gives one block of 3 bytes and 509
        // zeros, the 1024-byte Image two full blocks.
        byte[] image = new HexFileConvert().ConvertHexFileToBinaryData(path);
        var blocks = new List<byte[]> { new byte[512], new byte[512] };
        Encoding.ASCII.GetBytes(Path.GetFileName(path)).CopyTo(blocks[0], 0);
        Encoding.ASCII.GetBytes(File.GetLastWriteTime(path).ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture)).CopyTo(blocks[1], 0);
        for (int o = 0; o < image.Length; o += 512)
            blocks.Add(image.Skip(o).Take(512).Concat(new byte[512]).Take(512).ToArray());
        // Disabling first means Idle turns true only once the download's completion enables the
        // buttons again, instead of passing at once.
        form.ButtonEnable(false);
        StickwriterAccess.Instance.HexFileDownload(slot, blocks);
        Assert.True(Unit.WaitFor(() => Gang.Idle(form)));
    }

    /// <summary>Clicks a toolbar button or menu item and waits for the job's end; message boxes are answered.</summary>
    static List<string> Run(MainForm form, string item)
    {
        // The end is known from the progress text, which ends in Completion or Failure or reads
        // the target error text.
        TextBox progress = Gang.Field<TextBox>(form, "progressJobNameTextBox");
        return Unit.Answering(() =>
        {
            Gang.Field<ToolStripItem>(form, item).PerformClick();
            Assert.True(Unit.WaitFor(() => Gang.Idle(form)
                && (progress.Text.EndsWith("Completion") || progress.Text.EndsWith("Failure") || progress.Text == "Error from the target")));
        }, DialogResult.OK);
    }

    /// <summary>
    /// For example n = 2 and row "Sts" reads the label SW2_Sts_label.
    /// </summary>
    static string Socket(MainForm form, string row, int n) => Gang.Field<Label>(form, "SW" + n + "_" + row + "_label").Text;

    string HexFile(string name, byte[] data) => Unit.WriteIntelHex(Path.Combine(dir, name), data);

    [Fact]
    public void HexFilesDownloadUploadAndDeleteInBothSlots()
    {
        MainForm form = Ready();
        Download(form, HexFileSaveSlotNo.Slot1, HexFile("one.hex", Image));
        Download(form, HexFileSaveSlotNo.Slot2, HexFile("two.hex", new byte[] { 1, 2, 3 }));
        Assert.Equal("one.hex", Gang.Field<TextBox>(form, "HexFileNameTextBox1").Text);
        // The box shows the image's byte sum: 7 is odd, so each 256 values of i*7+3 hit every byte
        // once (sum 32640), and 4 × 32640 = 130560 = 0x1FE00.
        Assert.Equal("0001FE00", Gang.Field<TextBox>(form, "HexFileCrcTextBox1").Text);
        Assert.Equal("two.hex", Gang.Field<TextBox>(form, "HexFileNameTextBox2").Text);
        // Three bytes 1, 2, 3 sum to 6 and the other 509 bytes of the 512-byte block count as
        // 0xFF: 509 × 255 + 6 = 0x0001FB09.
        Assert.Equal((0x1FD * 0xFF + 6).ToString("X8"), Gang.Field<TextBox>(form, "HexFileCrcTextBox2").Text);

        // Upload: what HexFileUploadClick starts once the save dialog gives the file.
        string saved = Path.Combine(dir, "up.bin");
        // Removed first so that the file appearing proves this upload wrote it.
        File.Delete(saved);
        Gang.Field<SaveFileDialog>(form, "saveFileDialog").FileName = saved;
        // The window's private callback is bound to the form; it writes to the name set in the
        // save dialog just above.
        StickwriterAccess.Instance.HexFileUpload((int)HexFileSaveSlotNo.Slot1,
            (CallBack)Delegate.CreateDelegate(typeof(CallBack), form, "HexFileUploadCallBack"));
        Assert.True(Unit.WaitFor(() => File.Exists(saved)));
        // The saved file is the 1024-byte image itself, with no block padding.
        Assert.Equal(Image, File.ReadAllBytes(saved));

        // Erasing slot 1 leaves slot 2's file in place.
        Gang.Field<ToolStripMenuItem>(form, "HexFileErase1").PerformClick();
        Assert.Equal("", Gang.Field<TextBox>(form, "HexFileNameTextBox1").Text);
        Assert.Equal("two.hex", Gang.Field<TextBox>(form, "HexFileNameTextBox2").Text);
    }

    [Fact]
    public void NotHexFileAndEmptySlotGiveTheCodesMessages()
    {
        MainForm form = Ready();
        string text = Path.Combine(dir, "notes.txt");
        File.WriteAllText(text, "hello\r\n");
        // A plain text file fails inside the converter, before anything is sent.
        var ex = Assert.Throws<FileConvertException>(() => new HexFileConvert().ConvertHexFileToBinaryData(text));
        Assert.Equal("The record type is not supported.", ex.Message);

        // EPV with nothing in the slot the setting file names: the unit refuses, the code says so.
        Assert.Equal(new[] { "Error" }, Run(form, "EpvButton"));
        Assert.Equal("Error from the target", Gang.Field<TextBox>(form, "progressJobNameTextBox").Text);
    }

    [Fact]
    public void ProgramVerifyBlankCheckAndEraseOnBothSockets()
    {
        MainForm form = Ready();
        Download(form, HexFileSaveSlotNo.Slot1, HexFile("one.hex", Image));
        Assert.Empty(Run(form, "BlankCheckButton"));
        Assert.Empty(Run(form, "ProgramButton"));
        // The socket's status label shows 100% after programming.
        Assert.Equal("100%", Socket(form, "Sts", 2));
        Assert.Empty(Run(form, "VerifyButton"));
        Assert.Contains(">>COMMAND: Verify", TraceLog.Instance.Log);

        // Blank check of programmed sockets fails on each of them.
        Assert.Equal(new[] { "Error" }, Run(form, "BlankCheckButton"));
        // One line per socket in socket order; the filter keeps only lines starting with ">SW".
        Assert.Equal(new[] { ">SW1:Target is not blank (0x0028)", ">SW2:Target is not blank (0x0028)" },
            TraceLog.Instance.Log.Where(l => l.StartsWith(">SW")).ToArray());

        Assert.Empty(Run(form, "EraseButton"));
        Assert.Empty(Run(form, "BlankCheckButton"));
        Assert.Equal("BlankCheck Completion", Gang.Field<TextBox>(form, "progressJobNameTextBox").Text);
    }

    [Fact]
    public void StartButtonRunsEpvAndTheDeviceChecksumMatchesTheHexChecksum()
    {
        // The setting file names slot 2, and slot 1 gets a different 3-byte image, so only a
        // program from slot 2 gives the expected checksum.
        MainForm form = Ready(HexFileSaveSlotNoNECEL.Slot2);
        Download(form, HexFileSaveSlotNo.Slot1, HexFile("other.hex", new byte[] { 9, 9, 9 }));
        Download(form, HexFileSaveSlotNo.Slot2, HexFile("two.hex", Image));

        TextBox progress = Gang.Field<TextBox>(form, "progressJobNameTextBox");
        // Cleared so that the wait cannot end on an earlier job's text.
        progress.Text = "";
        // The poller the start-up began sees the press and runs EPV.
        Unit.stub_press_start();
        Assert.True(Unit.WaitFor(() => progress.Text == "Epv Completion"));

        // Image plus 0xFF elsewhere sums to 0x3DC101 over the memory, whose low 16 bits are C101.
        Assert.Empty(Run(form, "ChecksumButton"));
        Assert.Equal("C101", Socket(form, "SNoLow", 1));   // 16-bit sum of the memory EPV left
        Assert.Equal("C101", Socket(form, "SNoLow", 2));
        Assert.Empty(Run(form, "SignatureMenuItem"));
        Assert.Empty(Run(form, "SecurityButton"));

        // Hex file checksum: the unit's sum of the image the setting file uses, the file's CRCs.
        HexFileChecksumForm.Instance.ProgramChecksum = "";
        Assert.Single(Unit.Answering(() =>
        {
            Gang.Field<ToolStripMenuItem>(form, "HexChecksumMenuItem").PerformClick();
            Assert.True(Unit.WaitFor(() => HexFileChecksumForm.Instance.ProgramChecksum != "" && !HexFileChecksumForm.Instance.Visible));
        }, DialogResult.OK));
        Assert.Equal("Program flash   : C101", HexFileChecksumForm.Instance.ProgramChecksum);
        Assert.Equal("9199D091", HexFileChecksumForm.Instance.Fp4Crc1Mbyte);
    }

    [Fact]
    public void SerialNumberedEpvWritesEachSocketsNumber()
    {
        MainForm form = Ready();
        Download(form, HexFileSaveSlotNo.Slot1, HexFile("one.hex", Image));
        var epv = new SerialNumberedEPVForm();
        // Socket 1 gets 0x1234 at 0x3F00, socket 2 gets 0x1235, and the form's next serial becomes
        // 0x1236.
        epv.OptionData = new OptionObject { Gang_SerialAddress = 0x3F00, Gang_SerialSize = 2, Gang_SerialNo = 0x1234, Gang_SerialAlgorithm = 0 };
        // The handler is called through reflection with no sender, as a click would call it.
        Gang.Call(epv, "epvButtonClick", null, EventArgs.Empty);
        Assert.True(Unit.WaitFor(() => Gang.Field<Button>(epv, "EpvButton").Enabled));
        Assert.Equal("1234", Socket(form, "SNoLow", 1));
        Assert.Equal("1235", Socket(form, "SNoLow", 2));
        Assert.Equal((ulong)0x1236, epv.SerialNo);

        // A serial past the memory's end: the code's warning, nothing sent.
        Assert.Equal(new[] { "Warning" }, Unit.Answering(() => Assert.False(SerialNumberedSettingForm.CheckSerialEpvSetting(0x3FFF, 2)), DialogResult.OK));
        epv.Dispose();
    }

    [Fact]
    public void ReadWritesEachSocketsMemoryAsSRecordsAndSecurityStopsIt()
    {
        MainForm form = Ready();
        Download(form, HexFileSaveSlotNo.Slot1, HexFile("one.hex", Image));
        Assert.Empty(Run(form, "ProgramButton"));

        // What ReadMenuItemClick starts once the socket and save dialogs give socket 2 and the file.
        var info = new ReadSelectInfo();
        // Eight sockets, only socket 2 selected; the file written is read2.mot, the socket number
        // added before the extension.
        info.SetSelectedItem(Enumerable.Range(1, 8).Select(n => new KeyValuePair<int, bool>(n, n == 2)).ToList(), Path.Combine(dir, "read.mot"));
        var e = new DoWorkEventArgs(info);
        StickwriterAccess.Instance.DeveiceRead(null, e);
        Assert.Equal(StickwriterResult.NormalEnd, ((StickWriterAccessResult)e.Result).AccessStickWriterResult);
        string[] lines = File.ReadAllLines(Path.Combine(dir, "read2.mot"));
        // Count 0x15 = 4 address bytes, 16 data bytes and a checksum; address 0, data 03 0A 11 …
        // are Image's first 16 bytes (i*7+3).
        Assert.Equal("S31500000000030A11181F262D343B424950575E656C72", lines[1]);
        // Each record's count minus 5 gives its data bytes; Skip(1) passes the header record, and
        // the total is the whole 0x3FFF-byte memory.
        Assert.Equal(0x3FFF, lines.Skip(1).Where(l => l.StartsWith("S3")).Sum(l => Convert.ToInt32(l.Substring(2, 2), 16) - 5));

        Assert.Empty(Run(form, "SecurityButton"));
        // The same arguments are run again; the refusal is read from TargetCommandResult rather
        // than from e.
        StickwriterAccess.Instance.DeveiceRead(null, e);
        Assert.Equal(StickwriterResult.TargetError, TargetCommandResult.CmdResult);
        Assert.Equal(0x10, TargetCommandResult.RowErrorCode[1]);     // protect error
    }
}
