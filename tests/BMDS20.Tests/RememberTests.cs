/*
 * Exercises how column assignments are remembered for each data file. Runs of the program's start
 * are expected to store the columns in the shared Remember.xml under the data file's name and to
 * write them into the option file. Direct calls on CRemember read option files and stored entries
 * back. Within a test each step depends on what the earlier runs stored.
 */
using System.IO;
using System.Linq;
using System.Xml;
using BMDS20;
using Xunit;

public class RememberTests
{
    /// <summary>
    /// The store under home's Sysdata folder, shared by every test that runs the start.
    /// </summary>
    static string RememberXml { get { return Path.Combine(TestFiles.Home, "Sysdata", "Remember.xml"); } }

    static string Stored(string fileName, string column)
    {
        XmlDocument doc = new XmlDocument();
        doc.Load(RememberXml);
        // Stored gives null when there is no entry for that file or no such column in it, and
        // otherwise the trimmed text.
        XmlNode node = doc.SelectSingleNode("/Remember/DataFile[@FileName='" + fileName + "']/" + column);
        return node == null ? null : node.InnerText.Trim();
    }

    [Fact]
    public void StartRemembersColumnsByWritingAppendingAndSaving()
    {
        // Copies the repository's Remember.xml over the home one, so the count of two DataFile
        // entries below rests on this known start.
        File.Copy(Path.Combine(TestFiles.Repo, "src", "Sysdata", "Remember.xml"), RememberXml, true);
        string dir = TestFiles.NewDir();
        string output;
        string opt = TestFiles.Opt(dir, "r.opt", "DOSE=Dose;NSUB=N;INCD=Incidence");
        Assert.Equal(0, TestFiles.Start(out output, "Gamma", TestFiles.IncidenceDax(dir, "a.dax"), opt));
        Assert.Equal("Incidence", Stored("a.dax", "INCD"));
        Assert.Contains("<INCD>Incidence</INCD>", File.ReadAllText(opt));
        // Nothing is stored under an empty file name.
        Assert.Null(Stored("", "INCD"));

        // A second data file gets its own entry, and a.dax's entry is kept.
        Assert.Equal(0, TestFiles.Start(out output, "Gamma", TestFiles.IncidenceDax(dir, "b.dax"), opt));
        Assert.Equal("N", Stored("b.dax", "NSUB"));
        Assert.Equal("Incidence", Stored("a.dax", "INCD"));

        // Rewriting a.dax with other headers and running with r2.opt replaces its entry's values
        // instead of adding an entry: there are still exactly two DataFile nodes.
        TestFiles.Dax(dir, "a.dax", "Dose,Total,Tumors", "0,50,5", "10,50,9");
        Assert.Equal(0, TestFiles.Start(out output, "Gamma", Path.Combine(dir, "a.dax"), TestFiles.Opt(dir, "r2.opt", "DOSE=Dose;NSUB=Total;INCD=Tumors")));
        Assert.Equal("Tumors", Stored("a.dax", "INCD"));
        Assert.Equal("N", Stored("b.dax", "NSUB"));
        XmlDocument doc = new XmlDocument();
        doc.Load(RememberXml);
        Assert.Equal(2, doc.SelectNodes("/Remember/DataFile").Count);

        // A name with an ampersand finds its own entry again.
        string amp = TestFiles.IncidenceDax(dir, "c&d.dax");
        Assert.Equal(0, TestFiles.Start(out output, "Gamma", amp, opt));
        TestFiles.Dax(dir, "c&d.dax", "Dose,Total,Tumors", "0,50,5", "10,50,9");
        Assert.Equal(0, TestFiles.Start(out output, "Gamma", amp, Path.Combine(dir, "r2.opt")));
        doc.Load(RememberXml);
        // In the XPath text the & is plain, matched against the attribute's unescaped value, so
        // one match shows that the name survives XML escaping and the second run replaced rather
        // than added.
        Assert.Equal(1, doc.SelectNodes("/Remember/DataFile[@FileName='c&d.dax']").Count);
        Assert.Equal("Tumors", Stored("c&d.dax", "INCD"));

        // An empty control map; addColumn registers the names to look up, and reading is expected
        // to return 1 and fill values stored by the last a.dax run (Total, Tumors).
        CRemember remember = new CRemember(Path.Combine(dir, "a.dax"), new System.Collections.Generic.Dictionary<string, System.Windows.Forms.Control>());
        remember.addColumn("NSUB", "", "");
        remember.addColumn("INCD", "", "");
        Assert.Equal(1, remember.doRemember(CRemember.remind.read));
        Assert.Equal("Total", remember.getColumnValue("NSUB"));
        Assert.Equal("Tumors", remember.getColumnValue("INCD"));
    }

    [Fact]
    public void OptionFileWithoutColumnsGivesNothing()
    {
        string dir = TestFiles.NewDir();
        // readOption gives 0 for an empty Columns section, for an empty option path and for an
        // unknown model name.
        Assert.Equal(0, new CRemember().readOption("Gamma", TestFiles.Opt(dir, "n.opt", ""), TestFiles.IncidenceDax(dir)));
        Assert.Equal(0, new CRemember().readOption("Gamma", "", TestFiles.IncidenceDax(dir)));
        Assert.Equal(0, new CRemember().readOption("NoSuchModel", TestFiles.Opt(dir, "n.opt", "DOSE=Dose"), TestFiles.IncidenceDax(dir)));
    }

    [Fact]
    public void NestedModelReadsItsDataAndColumnsAndFilledIncidenceWins()
    {
        string dir = TestFiles.NewDir();
        // A litter data file whose LitterSize column is used as the NSUB assignment below.
        string dax = TestFiles.Dax(dir, "litter.dax", "Dose,LitterSize,Incidence", "0,10,1", "25,12,4");
        CRaiVR model = new CRaiVR(dax);
        Assert.Equal(new[] { "Dose", "LitterSize", "Incidence" }, model.dataMap["Header"]);
        Assert.Equal(new[] { "25", "12", "4" }, model.dataMap["1"]);

        CRemember remember = new CRemember();
        Assert.Equal(1, remember.readOption("Rai_and_Van_Ryzin", TestFiles.Opt(dir, "l.opt", "DOSE=Dose;INCD=Incidence;NSUB=LitterSize;PPOS="), dax));
        // Four counts every Columns entry, the empty PPOS included.
        Assert.Equal(4, remember.getLength());
        Assert.Equal("INCD", remember.getLastValidNameValue("Name"));
        Assert.Equal("Incidence", remember.getLastValidNameValue("Value"));

        remember = new CRemember();
        // The same four columns give INCD as the last valid entry for the litter model but NSUB
        // for Gamma, so which entry counts as last depends on the model name.
        Assert.Equal(1, remember.readOption("Gamma", TestFiles.Opt(dir, "g.opt", "DOSE=Dose;INCD=Incidence;NSUB=LitterSize;PPOS="), dax));
        Assert.Equal("NSUB", remember.getLastValidNameValue("Name"));
    }
}
