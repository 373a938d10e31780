/*
 * Runs the command-line path of Main through TestFiles.Start, which gives back the exit code and
 * the printed output. The engine input file each model writes is checked line by line. Validation
 * and array filling are also driven directly on models from CMiscellaneous.createModel.
 */
using System.IO;
using System.Linq;
using BMDS20;
using Xunit;

public class DichotomousTests
{
    /// <summary>
    /// PPOS is left blank so the incidence column is used; the percent tests blank INCD instead.
    /// </summary>
    const string Columns = "DOSE=Dose;NSUB=N;INCD=Incidence;PPOS=";

    /// <summary>
    /// Main prints DFilePath, the option file's name with ".(d)" beside it, so run.opt gives
    /// run.(d) in the same folder.
    /// </summary>
    static string[] Run(string model, string options, out int exit)
    {
        string dir = TestFiles.NewDir();
        string output;
        exit = TestFiles.Start(out output, model, TestFiles.IncidenceDax(dir), TestFiles.Opt(dir, "run.opt", Columns, options));
        Assert.Equal(Path.Combine(dir, "run.(d)"), output.Trim());
        return File.ReadAllLines(Path.Combine(dir, "run.(d)"));
    }

    [Fact]
    public void StartWritesGammaInputFile()
    {
        int exit;
        string[] lines = Run("Gamma", "BKPA=Specified:0.2;SLPA=Initialized:0.3", out exit);
        Assert.Equal(0, exit);
        Assert.Equal("Gamma", lines[0]);
        Assert.Equal("Test_run", lines[1]);
        Assert.EndsWith("a.dax", lines[2]);
        Assert.EndsWith("run.out", lines[3]);
        Assert.Equal(new[] { "4", "250 1e-008 1e-008 1 0 1 0 0", "0.1 0 0.95", "0.2 -9999 -9999", "1", "-9999 0.3 -9999",
            "Dose Incidence NEGATIVE_RESPONSE", "0 5 45", "10 9 41", "50 18 31", "150 31 19" }, lines.Skip(4));
    }

    /// <summary>
    /// Each model family lays out its own lines, so line1 and line2 are the indexes where that
    /// model's expected text sits. Multistage's lines come at different places. Every model still
    /// ends with the last data row.
    /// </summary>
    [Theory]
    [InlineData("Dichotomous-Hill", 5, "250 1e-008 1e-008 1 1 1 0 0", 7, "-9999 -9999 -9999 -9999")]
    [InlineData("Logistic", 5, "250 1e-008 1e-008 1 0 1 1 0 0", 7, "-9999 -9999 -9999")]
    [InlineData("Weibull", 5, "250 1e-008 1e-008 1 1 1 0 0", 7, "-9999 -9999 -9999")]
    [InlineData("Quantal-Linear", 5, "250 1e-008 1e-008 1 0 1 0 0", 7, "-9999 -9999 1")]
    [InlineData("Multistage", 4, "4 2 ", 9, "-9999 -9999 0.5")]
    public void EachModelFamilyWritesItsOwnLines(string model, int line1, string text1, int line2, string text2)
    {
        int exit;
        string[] lines = Run(model, "B2PA=Initialized:0.5", out exit);
        Assert.Equal(0, exit);
        Assert.Equal(model, lines[0]);
        Assert.Equal(text1, lines[line1]);
        Assert.Equal(text2, lines[line2]);
        Assert.Equal("150 31 19", lines.Last());
    }

    /// <summary>
    /// With N 20 and Pct 15, the incidence is 20 × 15% = 3 and the negative response 20 − 3 = 17.
    /// Pct 50 gives 10 and 10.
    /// </summary>
    [Fact]
    public void PercentDataBecomesCounts()
    {
        string dir = TestFiles.NewDir();
        string output;
        string dax = TestFiles.Dax(dir, "p.dax", "Dose,N,Pct", "0,20,15", "5,20,50");
        Assert.Equal(0, TestFiles.Start(out output, "Probit", dax, TestFiles.Opt(dir, "p.opt", "DOSE=Dose;NSUB=N;INCD=;PPOS=Pct")));
        string[] lines = File.ReadAllLines(Path.Combine(dir, "p.(d)"));
        Assert.Equal(new[] { "Dose Pct NEGATIVE_RESPONSE", "0 3 17", "5 10 10" }, lines.Skip(lines.Length - 3));
    }

    /// <summary>
    /// Messages are numbered from 1, so the second data row, "10,,9", is Row 2, and the valid first
    /// row gets no message. The (d) file still exists but lacks even the good row's "0 5 45" line,
    /// so no data line is written when any row fails.
    /// </summary>
    [Fact]
    public void BadRowStopsWithMessageAndNoDataLines()
    {
        string dir = TestFiles.NewDir();
        string dax = TestFiles.Dax(dir, "bad.dax", "Dose,N,Incidence", "0,50,5", "10,,9");
        string opt = TestFiles.Opt(dir, "bad.opt", Columns);
        int exit = 0;
        string output;
        var windows = TestFiles.ClosingWindows(() => exit = TestFiles.Start(out output, "Gamma", dax, opt));
        Assert.Equal(1, exit);
        Assert.Single(windows);
        Assert.StartsWith("Issue(s) Encountered: ", windows[0]);
        Assert.Contains("Row 2: Column N is empty.", windows[0]);
        Assert.DoesNotContain("Row 1", windows[0]);
        Assert.DoesNotContain("0 5 45", File.ReadAllText(Path.Combine(dir, "bad.(d)")));
    }

    [Fact]
    public void MultiTumorHeaderAndAlternateFileAppends()
    {
        string dir = TestFiles.NewDir();
        CDichotomous model = (CDichotomous)CMiscellaneous.createModel("Multistage", TestFiles.IncidenceDax(dir), TestFiles.Opt(dir, "m.opt", Columns));
        model.isMultiTumor = true;
        model.Tumors = 3;
        Assert.True(model.DoDFile());
        string[] lines = File.ReadAllLines(model.DFilePath);
        Assert.Equal("MS_Combo", lines[0]);
        Assert.Equal("3", lines[3]);
        Assert.Equal("4 2 a.dax", lines[4]);

        // With AltDFile set, each DoDFile call appends only the per-tumor line to that file, with
        // no MS_Combo header. So two calls leave two copies.
        model.AltDFile = Path.Combine(dir, "alt.(d)");
        Assert.True(model.DoDFile());
        Assert.True(model.DoDFile());
        lines = File.ReadAllLines(model.AltDFile);
        Assert.Equal("4 2 a.dax", lines[0]);
        Assert.Equal(2, lines.Count(l => l == "4 2 a.dax"));
        Assert.DoesNotContain("MS_Combo", lines);
    }

    /// <summary>
    /// The all-empty ",," row is skipped without a message. validDMap stays empty because
    /// validateData fills it only when no message was written.
    /// </summary>
    [Fact]
    public void ValidationReportsEachBadRowAndSkipsEmptyOnes()
    {
        string dir = TestFiles.NewDir();
        string dax = TestFiles.Dax(dir, "v.dax", "Dose,N,Incidence", "0,50,5", ",,", "10,50,", "20,x,3", "30,50,4");
        CBMDSModel model = CMiscellaneous.createModel("Logistic", dax, TestFiles.Opt(dir, "v.opt", Columns));
        Assert.True(model.InitVariables(null));
        string report = model.validateDMap().ToString();
        Assert.StartsWith("\r\nError Log Entry: ", report);
        Assert.DoesNotContain("Row 2", report);
        Assert.Contains("Row 3: Column Incidence is empty.", report);
        Assert.Contains("Row 4: Column N holds 'x', not a number.", report);
        Assert.Empty(model.validDMap);

        // A column name missing from the header reads as null and is reported even in row 1. A
        // removed assignment fails before any row is checked.
        model.InitVariables(null);
        model.optionVars["NSUB"].Value = "Total";
        Assert.Contains("Row 1: Column Total is not in the data.", model.validateDMap().ToString());
        model.optionVars.Remove("NSUB");
        Assert.StartsWith("Incomplete column assignment", model.validateDMap().ToString());
    }

    /// <summary>
    /// Each row of the array holds dose, incidence, negative response, N and percent. For 0,20,15
    /// that is 0, 3, 17, 20, 15, both as text and as numbers.
    /// </summary>
    [Fact]
    public void ArraysAreFilledFromPercentData()
    {
        string dir = TestFiles.NewDir();
        string dax = TestFiles.Dax(dir, "p.dax", "Dose,N,Pct", "0,20,15", "5,20,50");
        string opt = TestFiles.Opt(dir, "p.opt", "DOSE=Dose;NSUB=N;INCD=;PPOS=Pct");
        CDichotomous model = (CDichotomous)CMiscellaneous.createModel("Logistic", dax, opt);
        model.InitVariables(null);
        string[,] text = new string[2, 5];
        model.popArrayFromData(text);
        Assert.Equal(new[] { "0", "3", "17", "20", "15" }, Enumerable.Range(0, 5).Select(i => text[0, i]));

        double[,] numbers = new double[2, 5];
        model.popArrayFromData(numbers);
        Assert.Equal(new double[] { 0, 3, 17, 20, 15 }, Enumerable.Range(0, 5).Select(i => numbers[0, i]));

        // A model whose data file is not read yet reads it itself, in either form.
        System.Func<CDichotomous> unread = () => { CDichotomous m = new CDichotomous(); m.DataFile = dax; m.SettingFile = opt; m.InitVariables(null); return m; };
        text = new string[2, 5];
        unread().popArrayFromData(text);
        Assert.Equal(new[] { "5", "10", "10", "20", "50" }, Enumerable.Range(0, 5).Select(i => text[1, i]));
        unread().popArrayFromData(numbers = new double[2, 5]);
        Assert.Equal(new double[] { 5, 10, 10, 20, 50 }, Enumerable.Range(0, 5).Select(i => numbers[1, i]));
    }
}
