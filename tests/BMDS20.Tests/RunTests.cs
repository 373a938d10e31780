/*
 * Checks that the program's start exits with 1 and names the cause for a missing data file, a
 * missing option file or an unknown model. Further tests cover how ErrorLog and
 * ErrorLogStringWriter lay out messages and headers, CRegAccess reading the R install path from
 * the registry, and CRunParams cloning and file checks. The first two tests delete problem.log
 * first, so its contents come only from that test.
 */
using System.Collections.Generic;
using System.IO;
using BMDS20;
using Microsoft.Win32;
using Xunit;

public class RunTests
{
    [Fact]
    public void StartSaysWhichFileIsMissing()
    {
        string dir = TestFiles.NewDir();
        string log = Path.Combine(TestFiles.Home, "problem.log");
        File.Delete(log);
        string output;
        Assert.Equal(1, TestFiles.Start(out output, "Gamma", Path.Combine(dir, "none.dax"), TestFiles.Opt(dir, "o.opt", "")));
        Assert.Contains("Data file not found: " + Path.Combine(dir, "none.dax"), output);
        // The same message also goes to problem.log under home.
        Assert.Contains("Data file not found", File.ReadAllText(log));

        Assert.Equal(1, TestFiles.Start(out output, "Gamma", TestFiles.IncidenceDax(dir), Path.Combine(dir, "none.opt")));
        Assert.Contains("Option file not found", output);
        // With both files present, the model name is checked and an unknown one is reported.
        Assert.Equal(1, TestFiles.Start(out output, "Unknown", TestFiles.IncidenceDax(dir), TestFiles.Opt(dir, "o.opt", "")));
        Assert.Contains("No model is named Unknown", output);
    }

    [Fact]
    public void ErrorLogWritesEveryMessageUnderOneHeaderAnInstance()
    {
        string log = Path.Combine(TestFiles.Home, "problem.log");
        File.Delete(log);
        ErrorLog errorLog = new ErrorLog();
        errorLog.LogMsg("first");
        errorLog.LogMsg("second");
        // A separate instance starts its own header, so three messages give two headers.
        new ErrorLog().LogMsg("third");
        string text = File.ReadAllText(log);
        Assert.Contains("first", text);
        Assert.Contains("second", text);
        Assert.Contains("third", text);
        // Splitting on the header text gives one piece more than it occurs.
        Assert.Equal(2, text.Split(new[] { "Error Log Entry" }, System.StringSplitOptions.None).Length - 1);
    }

    [Fact]
    public void StringWriterAddsHeaderAndRowPrefixOnlyWithProcessCount()
    {
        ErrorLogStringWriter writer = new ErrorLogStringWriter();
        writer.WriteString("plain");
        // Without a process count the writer writes the bare line.
        Assert.Equal("plain" + System.Environment.NewLine, writer.StrWriter.ToString());
        writer.clearFields();
        writer.ProcessCount = 7;
        writer.WriteString("bad");
        writer.WriteString("worse");
        string text = writer.StrWriter.ToString();
        // After clearFields the text starts afresh; with ProcessCount set, the first write adds a
        // header beginning with a line break, and each message gets the "Row 7: " prefix while the
        // header appears once.
        Assert.StartsWith("\r\nError Log Entry: ", text);
        Assert.Contains("\nRow 7: bad", text);
        Assert.Contains("\nRow 7: worse", text);
        Assert.Equal(text.IndexOf("Error Log Entry"), text.LastIndexOf("Error Log Entry"));
    }

    [Fact]
    public void RegistryValueIsRead()
    {
        // The parameterless constructor reads the same key as the four-part one; an absent or
        // empty value name gives an empty string.
        Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\R-core\R", "InstallPath", "/opt/R");
        Assert.Equal("/opt/R", new CRegAccess().GetValue("InstallPath"));
        Assert.Equal("", new CRegAccess().GetValue("NoSuchValue"));
        Assert.Equal("", new CRegAccess().GetValue(""));
        Assert.Equal("/opt/R", new CRegAccess("HKEY_LOCAL_MACHINE", "SOFTWARE", "R-core", "R").GetValue("InstallPath"));
    }

    [Fact]
    public void RunParamsCloneSharesMapAndChecksFiles()
    {
        string dir = TestFiles.NewDir();
        Dictionary<string, List<string>> map = new Dictionary<string, List<string>>();
        CRunParams run = new CRunParams(eToDo.DFile, "Gamma", "Dichotomous", TestFiles.IncidenceDax(dir), "", map);
        // The clone shares the map: a key added through the clone shows in the original's count of
        // 1.
        CRunParams clone = (CRunParams)run.Clone();
        clone.Datamap.Add("Header", new List<string>());
        Assert.Equal(1, run.DMCount());
        Assert.True(run.daxExist());
        Assert.False(run.optionExist());
        // daxExist looks at DaxFile when called, so changing the path changes the answer; an empty
        // option path is reported as absent.
        run.DaxFile = Path.Combine(dir, "none.dax");
        Assert.False(run.daxExist());
        Assert.Equal("Gamma", clone.ModelName);
        // A null map counts as zero entries.
        Assert.Equal(0, new CRunParams(eToDo.DFile, "", "", null, null, null).DMCount());
    }
}
