using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

/// <summary>Test helpers: the stand-in unit's controls, dialog answering and Intel HEX files.</summary>
static class Unit
{
    [DllImport("ftd2xx.dll")] public static extern int stub_connect(string units);
    [DllImport("ftd2xx.dll")] static extern int stub_firmware(byte[] buf, int max);
    [DllImport("ftd2xx.dll")] public static extern void stub_press_start();

    /// <summary>The last firmware image the unit received.</summary>
    public static byte[] Firmware()
    {
        byte[] buf = new byte[1 << 20];
        int n = stub_firmware(buf, buf.Length);
        Array.Resize(ref buf, n);
        return buf;
    }

    /// <summary>Runs act; meanwhile each open form is handed to answer every 100 ms.</summary>
    public static void WhileOpen(Action act, Action<Form> answer)
    {
        Timer timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                answer(f);
            }
        };
        timer.Start();
        try { act(); }
        finally { timer.Stop(); }
    }

    /// <summary>Runs act; the modal boxes that open meanwhile get the answers in turn (the last repeats) and their captions are kept.</summary>
    public static List<string> Answering(Action act, params DialogResult[] answers)
    {
        List<string> seen = new List<string>();
        WhileOpen(act, f =>
        {
            if (f.Modal)
            {
                seen.Add(f.Text);
                f.DialogResult = answers[Math.Min(seen.Count, answers.Length) - 1];
            }
        });
        return seen;
    }

    /// <summary>Runs act as the first access to a program's singleton: its static instance is cleared for act and put back after.</summary>
    public static void FirstAccess(Type singleton, Action act)
    {
        FieldInfo field = singleton.GetField("instance", BindingFlags.NonPublic | BindingFlags.Static);
        object kept = field.GetValue(null);
        field.SetValue(null, null);
        try { act(); }
        finally { field.SetValue(null, kept); }
    }

    /// <summary>Pumps window messages until done() or the timeout.</summary>
    public static bool WaitFor(Func<bool> done, int ms = 20000)
    {
        DateTime end = DateTime.Now.AddMilliseconds(ms);
        while (!done() && DateTime.Now < end)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(20);
        }
        return done();
    }

    /// <summary>Writes data from address 0 as Intel HEX text; returns the path.</summary>
    public static string WriteIntelHex(string path, byte[] data)
    {
        StringBuilder sb = new StringBuilder();
        for (int a = 0; a < data.Length; a += 16)
        {
            int n = Math.Min(16, data.Length - a);
            byte sum = (byte)(n + (a >> 8) + a);
            sb.AppendFormat(":{0:X2}{1:X4}00", n, a);
            for (int i = 0; i < n; i++) { sb.AppendFormat("{0:X2}", data[a + i]); sum += data[a + i]; }
            sb.AppendFormat("{0:X2}\r\n", (byte)-sum);
        }
        sb.Append(":00000001FF\r\n");
        File.WriteAllText(path, sb.ToString());
        return path;
    }

    /// <summary>The signatures the programs look for in a firmware image: the version-up (convert) firmware's and the new Stick Writer firmware's.</summary>
    public static readonly byte[] VerUpSignature = { 0xA5, 0x59, 0xFF, 0x0F, 0x03, 0x41, 0x44, 0x81, 0xBE, 0x57 };
    public static readonly byte[] StickSignature = { 0x54, 0x45, 0x53, 0x53, 0x45, 0x52, 0x41, 0xBF, 0x53, 0xDA };

    /// <summary>A firmware image of the given size with a 10-byte signature at 0x70.</summary>
    public static byte[] FirmwareImage(int size, byte[] signature)
    {
        byte[] image = new byte[size];
        for (int i = 0; i < size; i++) image[i] = (byte)(i * 7);
        signature.CopyTo(image, 0x70);
        return image;
    }
}
