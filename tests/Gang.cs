using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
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
        Restart(form);
        return form;
    }

    /// <summary>Runs the start-up and waits for its end; with no default setting file it ends in setup's
    /// selection (or its prompt), which is cancelled. Returns the captions of the dialogs seen.</summary>
    public static List<string> Restart(MainForm form)
    {
        List<string> captions = null;
        // The start-up's completion then runs on this thread while it waits, dialogs included.
        OnWindowThread(() => captions = Unit.Answering(() =>
        {
            form.StickwriterStartup();
            Assert.True(Unit.WaitFor(() => Idle(form)));
        }, DialogResult.Cancel));
        return captions;
    }

    /// <summary>The window takes jobs again: its Setup button is enabled.</summary>
    public static bool Idle(MainForm form) => Field<ToolStripButton>(form, "SetUpButton").Enabled;

    /// <summary>Runs act with the window's synchronization context, so the workers' completions run on this thread while it waits.</summary>
    public static void OnWindowThread(Action act)
    {
        SynchronizationContext kept = SynchronizationContext.Current;
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        try { act(); }
        finally { SynchronizationContext.SetSynchronizationContext(kept); }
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

    /// <summary>Calls a private method of the object (a form's handler, for instance).</summary>
    public static object Call(object o, string method, params object[] args)
    {
        return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
    }
}
