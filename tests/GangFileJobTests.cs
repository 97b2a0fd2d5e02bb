using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using GarriNix.StickGangWriter;
using GarriNix.StickGangWriter.Messaging;
using GarriNix.StickGangWriter.SettingFileSelect;
using GarriNix.StickGangWriter.Setup;
using GarriNix.StickGangWriter.StickWriterAccess;
using GarriNix.StickGangWriter.StickWriterAccess.GangController;
using Xunit;

/// <summary>Parameter file, setting file, setup and secure mode jobs of the main window against the stand-in's gang unit.</summary>
[Collection("unit")]
public class GangFileJobTests : IDisposable
{
    public void Dispose() => Gang.Stop();

    const uint PNo = 0x1234;
    static readonly byte[] Prm = SettingFileRoundTripTests.NecelFlowAParameterFile();

    static string Temp(string name, byte[] data = null)
    {
        string path = Path.Combine(Path.GetTempPath(), "gangjob_" + name);
        if (data != null) File.WriteAllBytes(path, data);
        return path;
    }

    /// <summary>What the File menu's parameter file download runs once the file is chosen; its questions are answered OK.</summary>
    static List<string> DownloadParameterFile(MainForm form, string path)
    {
        return Unit.Answering(() =>
        {
            Gang.Call(form, "ParameterFileDownLoad", path);
            Assert.True(Unit.WaitFor(() => Gang.Idle(form)));
        }, DialogResult.OK);
    }

    /// <summary>Setting file n of the unit, read as the File menu's upload saves it.</summary>
    static byte[] UploadSettingFile(MainForm form, int no)
    {
        form.saveFileDialog.FileName = Temp("upload.set");
        DoWorkEventArgs e = new DoWorkEventArgs(no);
        StickwriterAccess.Instance.GetSettingFileData(null, e);
        Assert.Equal(StickwriterResult.NormalEnd, (StickwriterResult)e.Result);
        return File.ReadAllBytes(form.saveFileDialog.FileName);
    }

    static string Shown(MainForm form, string box) => Gang.Field<TextBox>(form, box).Text;

    [Fact]
    public void ParameterFileDownloadRegistersNewThenOverwrites()
    {
        MainForm form = Gang.StartUp();
        string path = Temp("TESTPRM.prm", Prm);
        Assert.Equal(ParameterFileRegisterType.New, StickwriterInfo.Instance.GetParameterFileRegisterType(PNo));

        DownloadParameterFile(form, path);
        Assert.Equal("TESTPRM", StickwriterInfo.Instance.PrmFileNameList[0].Value);
        Assert.Equal(ParameterFileRegisterType.ExistOverWrite, StickwriterInfo.Instance.GetParameterFileRegisterType(PNo));

        DownloadParameterFile(form, path);
        Assert.Single(StickwriterInfo.Instance.PrmFileNameList);
        Assert.Equal(Prm, (byte[])StickwriterAccess.Instance.GetParameterFileData(PNo, false).ReturnObject);
    }

    [Fact]
    public void ParameterFileOfWrongSizeNewerVersionOrBadCrcIsRefused()
    {
        // A setting file for a program device is in place, so EPV is enabled and the start button is given back after each job.
        MainForm form = GangDeviceJobTests.Ready();
        byte[] kept = (byte[])StickwriterAccess.Instance.GetParameterFileData(PNo, false).ReturnObject;
        byte[] newer = (byte[])Prm.Clone();
        newer[0]++;
        BitConverter.GetBytes(CrcCalculation.CalculateFileCrc(newer)).CopyTo(newer, 2);
        byte[] badCrc = (byte[])Prm.Clone();
        badCrc[0x100] ^= 0xFF;
        byte[] shortFile = new byte[1000];
        Array.Copy(Prm, shortFile, shortFile.Length);

        foreach (byte[] file in new[] { shortFile, newer, badCrc })
        {
            StartButtonChecker.StartButtonStatus = false;   // as the menu handler does first
            Assert.Equal(new[] { StickWriterMessageResources.MessageBoxTitleError }, DownloadParameterFile(form, Temp("bad.prm", file)));
            Assert.True(StartButtonChecker.StartButtonStatus);
        }
        // A good file, but Cancel at the registration question.
        StartButtonChecker.StartButtonStatus = false;
        Assert.Equal(new[] { StickWriterMessageResources.MessageBoxTitlePrmRegist },
            Unit.Answering(() => Gang.Call(form, "ParameterFileDownLoad", Temp("TESTPRM.prm", Prm)), DialogResult.Cancel));
        Assert.True(StartButtonChecker.StartButtonStatus);
        Assert.Equal(kept, (byte[])StickwriterAccess.Instance.GetParameterFileData(PNo, false).ReturnObject);
    }

    [Fact]
    public void SettingFileDownloadUploadAndDelete()
    {
        MainForm form = Gang.StartUp();
        DownloadParameterFile(form, Temp("TESTPRM.prm", Prm));
        byte[] set = SetupInfoFactroty.Instance.CreateInstance(Prm, "SETA").PropertyHolder.ToByteArray();

        // Download into row 3 of the selection form, as the File menu does after its checks.
        DoWorkEventArgs e = new DoWorkEventArgs(new SettingFileDownloadData { No = 2 + (int)SetMemType.UserSetting, Data = set });
        StickwriterAccess.Instance.SetSettingFileData(null, e);
        Assert.Equal(StickwriterResult.NormalEnd, (StickwriterResult)e.Result);
        Assert.Equal("SETA", Shown(form, "SettingFileNameTextBox"));
        Assert.Equal("3", Shown(form, "SettingFileNoTextBox"));

        Assert.Equal(set, UploadSettingFile(form, 3));

        // A default setting file of the wrong size is erased by the start-up, which offers the selection; file 3 stays.
        Gang.Call(StickwriterAccess.Instance, "SettingFileDownload", new SettingFileDownloadData { No = 1, Data = new byte[512] });
        Assert.Equal(new[] { "Setting File" }, Gang.Restart(form));
        Assert.Equal("", ((List<KeyValuePair<string, string>>)StickwriterAccess.Instance.GetSettingFileNameList(false).ReturnObject)[0].Key);
        Assert.Equal(set, UploadSettingFile(form, 3));

        // Delete: erase, then the start-up, which finds no default and offers the selection.
        StickwriterAccess.Instance.EraseSettingFile(2 + (int)SetMemType.UserSetting);
        Assert.Equal(new[] { "Setting File" }, Gang.Restart(form));
        Assert.Equal("", Shown(form, "SettingFileNameTextBox"));
        Assert.Equal("", ((List<KeyValuePair<string, string>>)StickwriterAccess.Instance.GetSettingFileNameList(false).ReturnObject)[2].Key);
    }

    /// <summary>Runs act, which opens the setup dialog; there the device is chosen and OK pressed. Waits for the window to show it.</summary>
    static void Setup(MainForm form, string device, Action act)
    {
        Unit.WhileOpen(() =>
        {
            act();
            Assert.True(Unit.WaitFor(() => Shown(form, "TargetDeviceTextBox") == device && Gang.Idle(form)));
        }, f =>
        {
            if (f is SetupForm && f.Visible)
            {
                ((PropertyHolderNECEL)Gang.Field<SetupInfo>(f, "setupInfo").PropertyHolder).TargetDevice = device;
                Gang.Call(f, "okButton_Click", null, EventArgs.Empty);
            }
        });
    }

    [Fact]
    public void SetupMakesANewSettingFileInAnotherSlotThenEditsTheDefault()
    {
        MainForm form = Gang.StartUp();
        DownloadParameterFile(form, Temp("TESTPRM.prm", Prm));

        // Row 3 is empty: the selection form gives a new setting file name and the parameter file.
        SelectFileInformation select = new SelectFileInformation();
        select.SetSelectedItem(2, "SETB", "TESTPRM", true);
        DoWorkEventArgs read = new DoWorkEventArgs(select);
        StickwriterAccess.Instance.GetSettingFileDataAndUseParameterFileData(null, read);
        Setup(form, "uPD78F0002", () => form.SetUpButtonClickComplete(null, new RunWorkerCompletedEventArgs(read.Result, null, false)));
        Assert.Equal("SETB", Shown(form, "SettingFileNameTextBox"));
        Assert.Equal("3", Shown(form, "SettingFileNoTextBox"));

        // Setup again opens the default setting file.
        Setup(form, "uPD78F0001", () => Gang.Call(form, "SetUpButtonClick", form, EventArgs.Empty));
        Assert.Equal("3", Shown(form, "SettingFileNoTextBox"));
        SetupInfo saved = SetupInfoFactroty.Instance.CreateInstance(Prm, UploadSettingFile(form, 3));
        Assert.Equal("uPD78F0001", saved.PRMFile.GetDeviceName(saved.SETFile.SigNo));
    }

    /// <summary>Runs the Programmer menu's secure mode; the dialog that opens gets the password and OK.</summary>
    static void SecureMode(MainForm form, string password)
    {
        Unit.WhileOpen(() =>
        {
            Gang.Call(form, "secureModeMenuItem_Click", form, EventArgs.Empty);
            Assert.True(Unit.WaitFor(() => Gang.Idle(form)));
        }, f =>
        {
            if ((f is SecureModeForm || f is SecureModeUnlockForm) && f.Visible)
            {
                Gang.Field<TextBox>(f, "secureModeTextBox").Text = password;
                Gang.Field<Button>(f, f is SecureModeForm ? "buttonSecureModeOK" : "btnOk").PerformClick();
            }
        });
    }

    [Fact]
    public void SecureModeSetAndUnlockOfTheDefaultSettingFile()
    {
        MainForm form = Gang.StartUp();
        DownloadParameterFile(form, Temp("TESTPRM.prm", Prm));
        DoWorkEventArgs e = new DoWorkEventArgs(new SettingFileDownloadData { No = 1, Data = SetupInfoFactroty.Instance.CreateInstance(Prm, "SETC").PropertyHolder.ToByteArray() });
        StickwriterAccess.Instance.SetSettingFileData(null, e);

        SecureMode(form, "secret12");
        byte[] set = UploadSettingFile(form, 1);
        Assert.Equal(1, set[0x3E00]);
        Assert.Equal("secret12", System.Text.Encoding.ASCII.GetString(set, 0x3E01, 8));
        Assert.True(SettingFileManager.CrcCheck(set));

        SecureMode(form, "secret12");
        set = UploadSettingFile(form, 1);
        Assert.Equal(0, set[0x3E00]);
        Assert.Equal(new byte[32], new ArraySegment<byte>(set, 0x3E01, 32));
    }
}
