using System.Reflection;
using System.Windows.Forms;
using GarriNix.StickGangWriter;
using GarriNix.StickGangWriter.StickWriterAccess;
using Xunit;

/// <summary>Test helpers for the Stick GANG Writer: start-up against the stand-in's gang unit.</summary>
static class Gang
{
    /// <summary>Connects the units and runs the program's start-up through the main window, as its Shown does.</summary>
    public static MainForm StartUp(string units = "gang")
    {
        Unit.stub_connect(units);
        // The first access opens the unit; after the stand-in's reset the handle is opened again.
        StickwriterAccess.Instance.FtdiOpen();
        MainForm form = MainForm.Instance;
        form.StickwriterStartup();
        Assert.True(Unit.WaitFor(() => Field<ToolStripButton>(form, "SetUpButton").Enabled));
        return form;
    }

    /// <summary>Stops the start-button poller that the start-up began, before the stand-in is reset.</summary>
    public static void Stop()
    {
        GarriNix.StickGangWriter.StickWriterAccess.GangController.StartButtonChecker.Stop();
    }

    /// <summary>A private field of the object (a control of a form, for instance).</summary>
    public static T Field<T>(object o, string name)
    {
        return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).GetValue(o);
    }
}
