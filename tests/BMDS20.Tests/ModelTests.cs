/*
 * Checks that models built from a grid or from a column map expose their model and group names and
 * a map keyed "Header" plus row indices. It also checks that the repeated-measures model validates
 * its map against column assignments read from an options document. InitVariables has to run
 * before validateDMap, because the assigned columns drive the checks.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using BMDS20;
using Xunit;

public class ModelTests
{
    [Fact]
    public void ModelIsBuiltFromGridOrMap()
    {
        DataGridView grid = new DataGridView();
        grid.Columns.Add("c1", "Dose");
        grid.Columns.Add("c2", "N");
        grid.Rows.Add("0", "50");
        // The fully blank row is expected to be dropped: the map holds three keys (Header, 0, 1),
        // and key "1" is the row "10" with an empty cell, so one empty cell alone does not drop a
        // row.
        grid.Rows.Add();
        grid.Rows.Add("10", "");
        CGamma gamma = new CGamma(grid);
        Assert.Equal("Gamma", gamma.ModelName);
        Assert.Equal("Dichotomous-Hill", new CDichoHill(grid).ModelName);
        Assert.Equal(new[] { "Dose", "N" }, gamma.dataMap["Header"]);
        Assert.Equal(new[] { "10", "" }, gamma.dataMap["1"]);
        Assert.Equal(3, gamma.dataMap.Count);

        CDichoHill hill = new CDichoHill(gamma.dataMap);
        // The map-taking constructor keeps the very same dictionary, so a change made through one
        // model shows in the other.
        Assert.Same(gamma.dataMap, hill.dataMap);
        Assert.Equal("Dichotomous", hill.GroupName);
        Assert.Equal("Dichotomous-Hill", hill.ModelName);
    }

    [Fact]
    public void RepeatedMeasuresNeedsAllFourColumns()
    {
        Dictionary<string, List<string>> map = new Dictionary<string, List<string>>
        {
            { "Header", new List<string> { "Animal", "Dose", "Day", "Weight" } },
            { "0", new List<string> { "1", "0", "7", "21.5" } },
            { "1", new List<string> { "2", "10", "7", "" } },
        };
        CRepeatedMeasures model = new CRepeatedMeasures(map);
        XmlDocument options = new XmlDocument();
        options.LoadXml("<Settings><Columns><ANID>Animal</ANID><DOSE>Dose</DOSE><TIME>Day</TIME><RESP>Weight</RESP></Columns></Settings>");
        Assert.True(model.InitVariables(options));
        // Messages count rows from 1: map key "1" is reported as Row 2.
        Assert.Contains("Row 2: Column Weight is empty.", model.validateDMap().ToString());
        map["1"][3] = "20.1";
        // An empty message means no problems; validDMap then holds each assigned column's values
        // in row order, keyed by column name.
        Assert.Equal("", model.validateDMap().ToString());
        Assert.Equal(new[] { "21.5", "20.1" }, model.validDMap["Weight"]);

        options.SelectSingleNode("//TIME").InnerText = "";
        model.InitVariables(options);
        // With TIME unassigned, the message opens with the assignment problem.
        Assert.StartsWith("Incomplete column assignment", model.validateDMap().ToString());
        // A model made without a map gives null rather than an empty message.
        Assert.Null(new CRepeatedMeasures().validateDMap());
    }
}
