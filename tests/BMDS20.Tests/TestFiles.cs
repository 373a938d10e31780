using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using BMDS20;
using Xunit;

// The tests share Settings, Remember.xml and the windows of one thread.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Data and option files in a fresh folder, the program's start, and its windows.
/// </summary>
internal static class TestFiles
{
    public static readonly string Home = CMiscellaneous.getBMDS_HOME();

    public static string Repo
    {
        get
        {
            DirectoryInfo dir = new DirectoryInfo(Home);
            while (!Directory.Exists(Path.Combine(dir.FullName, "stubs"))) dir = dir.Parent;
            return dir.FullName;
        }
    }

    public static string NewDir()
    {
        string dir = Path.Combine(Path.GetTempPath(), "bmds-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    /// <summary>
    /// A data file: header "Dose,N,Incidence", rows "0,50,5"; an empty cell is an empty element.
    /// </summary>
    public static string Dax(string dir, string name, string header, params string[] rows)
    {
        string[] names = header.Split(',');
        StringBuilder xml = new StringBuilder("<Data>");
        foreach (string row in rows)
        {
            string[] cells = row.Split(',');
            xml.Append("<Datarows>");
            for (int i = 0; i < names.Length; i++) xml.AppendFormat("<{0}>{1}</{0}>", names[i], cells[i]);
            xml.Append("</Datarows>");
        }
        return Write(dir, name, xml.Append("</Data>").ToString());
    }

    public static string IncidenceDax(string dir, string name = "a.dax")
    {
        return Dax(dir, name, "Dose,N,Incidence", "0,50,5", "10,50,9", "50,49,18", "150,50,31");
    }

    /// <summary>
    /// An option file: the Columns section from "DOSE=Dose;NSUB=N", and every option a
    /// dichotomous model reads, each replaced where `options` names it.
    /// </summary>
    public static string Opt(string dir, string name, string columns, string options = "")
    {
        Dictionary<string, string> opts = Pairs("USERNOTES=Test run;ITER=250;RELF=1e-008;PARM=1e-008;BMDLC=1;BMDC=1;SLREST=1;LOGDOS=0;LGIV=0;"
            + "PWREST=0;LOBPWR=1;BEREST=1;BMR=0.1;RISK=Extra;COLEV=0.95;BKPA=Default:-9999;SLPA=Default:-9999;POPA=Default:-9999;"
            + "INPA=Default:-9999;VPAR=Default:-9999;GPAR=Default:-9999;DEGP=2;B1PA=Default:-9999;B2PA=Default:-9999");
        foreach (var pair in Pairs(options)) opts[pair.Key] = pair.Value;
        return Write(dir, name, "<Settings><Columns>" + Elements(Pairs(columns)) + "</Columns><Options>" + Elements(opts) + "</Options></Settings>");
    }

    static Dictionary<string, string> Pairs(string s)
    {
        return s.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('='))
            .ToDictionary(p => p[0], p => p[1]);
    }

    static string Elements(Dictionary<string, string> pairs)
    {
        return string.Concat(pairs.Select(p => string.Format("<{0}>{1}</{0}>", p.Key, p.Value)));
    }

    public static string Write(string dir, string name, string text)
    {
        string path = Path.Combine(dir, name);
        File.WriteAllText(path, text);
        return path;
    }

    /// <summary>
    /// Runs the program's start with these arguments; returns its exit code and console output.
    /// </summary>
    public static int Start(out string output, params string[] args)
    {
        TextWriter console = Console.Out;
        StringWriter captured = new StringWriter();
        Console.SetOut(captured);
        try
        {
            return (int)typeof(CBMDSModel).Assembly.EntryPoint.Invoke(null, new object[] { args });
        }
        finally
        {
            Console.SetOut(console);
            output = captured.ToString();
        }
    }

    /// <summary>
    /// Runs the call while a timer closes every window that opens; returns each window's caption
    /// and text, message boxes' included.
    /// </summary>
    public static List<string> ClosingWindows(Action call)
    {
        List<string> seen = new List<string>();
        using (Timer timer = new Timer())
        {
            timer.Interval = 100;
            timer.Tick += (s, e) => CloseAll(seen);
            timer.Start();
            call();
        }
        CloseAll(seen);
        return seen;
    }

    public static void CloseAll(List<string> seen)
    {
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
        {
            seen.Add(form.Text + ": " + Text(form));
            form.Close();
        }
    }

    /// <summary>
    /// A window's text: Mono's message box keeps it in a field; a form, in its controls.
    /// </summary>
    public static string Text(Control control)
    {
        FieldInfo field = control.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
        if (field != null) return (string)field.GetValue(control);
        return string.Join(" ", control.Controls.Cast<Control>().Select(c => c.Text + " " + Text(c)));
    }

    /// <summary>
    /// Pumps the windows' messages until the condition holds, for at most 20 seconds.
    /// </summary>
    public static void PumpUntil(Func<bool> condition)
    {
        DateTime end = DateTime.Now.AddSeconds(20);
        while (!condition() && DateTime.Now < end)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(20);
        }
        Assert.True(condition(), "timed out");
    }

    public static Form OpenForm(string caption)
    {
        return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == caption);
    }
}
