using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace BMDS20
{
    /// <summary>
    /// One variable of an option file: the element's name and text, its State attribute, and
    /// "Col" as Location when it stands in the Columns section (else the section's name).
    /// </summary>
    public class varInfo
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public string State { get; set; }
        public string Location { get; set; }
    }

    /// <summary>
    /// Base of every model group. It holds the data file as a map of rows ("Header" holds the
    /// column names, "0", "1", ... each row's values), the option file's variables, and the rows
    /// that pass validation, keyed by column name.
    /// </summary>
    public class CBMDSModel
    {
        private string sModelName = "";
        private string sGroupName = "";
        private string sDataFile = "";
        private string sSettingFile = "";
        protected int m_naOptionsRow;
        protected int mnObservations;
        protected XmlDocument xDocDataFile = new XmlDocument();
        public Dictionary<string, List<string>> dataMap = new Dictionary<string, List<string>>();
        public Dictionary<string, List<string>> validDMap = new Dictionary<string, List<string>>();
        public Dictionary<string, varInfo> optionVars = new Dictionary<string, varInfo>();

        public CBMDSModel()
        {
        }

        public CBMDSModel(string sDat, string sSet)
        {
            DataFile = sDat;
            SettingFile = sSet;
            readDax2Datamap();
        }

        /// <summary>
        /// The grid's column headers become the "Header" entry; rows with no filled cell are left out.
        /// </summary>
        public CBMDSModel(DataGridView dataGridView1)
        {
            List<string> header = new List<string>();
            foreach (DataGridViewColumn column in dataGridView1.Columns)
            {
                header.Add(column.HeaderText);
            }
            dataMap.Add("Header", header);
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                List<string> values = new List<string>();
                foreach (DataGridViewCell cell in row.Cells)
                {
                    values.Add(cell.Value == null ? "" : cell.Value.ToString());
                }
                if (values.Exists(s => s != ""))
                {
                    dataMap.Add((dataMap.Count - 1).ToString(), values);
                }
            }
        }

        public CBMDSModel(Dictionary<string, List<string>> dMap)
        {
            dataMap = dMap;
        }

        public string ModelName { get { return sModelName; } set { sModelName = value; } }
        public string GroupName { get { return sGroupName; } set { sGroupName = value; } }
        public string DataFile { get { return sDataFile; } set { sDataFile = value; } }
        public string SettingFile { get { return sSettingFile; } set { sSettingFile = value; } }

        /// <summary>
        /// The engine's input file and the output file it is told to write, both beside the
        /// option file and named after it.
        /// </summary>
        public string DFilePath { get { return Path.ChangeExtension(SettingFile, ".(d)"); } }
        public string OutFile { get { return Path.ChangeExtension(SettingFile, ".out"); } }

        /// <summary>
        /// Loads the data file, whose rows are Datarows elements with one child element a column,
        /// into xDocDataFile and dataMap. A cell a row lacks is empty.
        /// </summary>
        public void readDax2Datamap()
        {
            xDocDataFile.Load(DataFile);
            XmlNodeList nlDataRows = xDocDataFile.DocumentElement.GetElementsByTagName("Datarows");
            List<string> header = new List<string>();
            foreach (XmlNode xnDataRow in nlDataRows)
            {
                foreach (XmlNode xnColumn in xnDataRow.ChildNodes)
                {
                    if (!header.Contains(xnColumn.Name))
                    {
                        header.Add(xnColumn.Name);
                    }
                }
            }
            dataMap = new Dictionary<string, List<string>>();
            dataMap.Add("Header", header);
            for (int nRow = 0; nRow < nlDataRows.Count; nRow++)
            {
                List<string> values = new List<string>();
                foreach (string sName in header)
                {
                    XmlElement xeCell = nlDataRows[nRow][sName];
                    values.Add(xeCell == null ? "" : xeCell.InnerText);
                }
                dataMap.Add(nRow.ToString(), values);
            }
        }

        /// <summary>
        /// Fills optionVars from each child of each section under /Settings, read from xDoc or,
        /// when it is null, from SettingFile. False when the option file can't be read.
        /// </summary>
        public bool InitVariables(XmlDocument xDoc)
        {
            try
            {
                if (xDoc == null)
                {
                    xDoc = new XmlDocument();
                    xDoc.Load(SettingFile);
                }
                optionVars.Clear();
                foreach (XmlElement xeVar in xDoc.SelectNodes("/Settings/*/*"))
                {
                    varInfo variable = new varInfo();
                    variable.Name = xeVar.Name;
                    variable.Value = xeVar.InnerText;
                    variable.State = xeVar.GetAttribute("State");
                    variable.Location = xeVar.ParentNode.Name == "Columns" ? "Col" : xeVar.ParentNode.Name;
                    optionVars[variable.Name] = variable;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool loadXmlOptionDoc()
        {
            return InitVariables(null);
        }

        /// <summary>
        /// Null when the option file has no such variable.
        /// </summary>
        public string getVarValue(string sKey)
        {
            varInfo variable;
            return optionVars.TryGetValue(sKey, out variable) ? variable.Value : null;
        }

        /// <summary>
        /// Checks the named columns of each data row; a row whose named cells are all empty is left
        /// out. Returns the row-numbered messages, empty when every row is valid; only then do the
        /// rows fill validDMap and mnObservations.
        /// </summary>
        public StringBuilder validateData(string[] asColumns)
        {
            ErrorLogStringWriter errors = new ErrorLogStringWriter();
            Dictionary<string, List<string>> valid = new Dictionary<string, List<string>>();
            foreach (string sColumn in asColumns)
            {
                valid[sColumn] = new List<string>();
            }
            List<string> header = dataMap["Header"];
            int nValid = 0;
            for (int nRow = 0; nRow < dataMap.Count - 1; nRow++)
            {
                List<string> row = dataMap[nRow.ToString()];
                // A column missing from the header gives null, which is neither empty nor valid.
                string[] asCells = Array.ConvertAll(asColumns, s => header.IndexOf(s) < 0 ? null : row[header.IndexOf(s)]);
                if (Array.TrueForAll(asCells, s => s == ""))
                {
                    continue;
                }
                errors.ProcessCount = nRow + 1;
                bool bValid = true;
                double dValue;
                for (int j = 0; j < asColumns.Length; j++)
                {
                    if (asCells[j] == null)
                    {
                        errors.WriteString(string.Format("Column {0} is not in the data.", asColumns[j]));
                    }
                    else if (asCells[j] == "")
                    {
                        errors.WriteString(string.Format("Column {0} is empty.", asColumns[j]));
                    }
                    else if (!double.TryParse(asCells[j], out dValue))
                    {
                        errors.WriteString(string.Format("Column {0} holds '{1}', not a number.", asColumns[j], asCells[j]));
                    }
                    else
                    {
                        continue;
                    }
                    bValid = false;
                }
                if (bValid)
                {
                    for (int j = 0; j < asColumns.Length; j++)
                    {
                        valid[asColumns[j]].Add(asCells[j]);
                    }
                    nValid++;
                }
            }
            StringBuilder sbResult = errors.StrWriter.GetStringBuilder();
            if (sbResult.Length == 0)
            {
                validDMap = valid;
                mnObservations = nValid;
            }
            return sbResult;
        }

        /// <summary>
        /// The number of distinct doses among the valid rows.
        /// </summary>
        public int calculateDoseGroups()
        {
            List<string> doses;
            if (getVarValue("DOSE") == null || !validDMap.TryGetValue(getVarValue("DOSE"), out doses))
            {
                return 0;
            }
            return new HashSet<double>(doses.ConvertAll(double.Parse)).Count;
        }

        /// <summary>
        /// Only the dichotomous group writes an engine input file in this code; the other groups
        /// keep these bodies.
        /// </summary>
        public virtual bool DoDFile()
        {
            return false;
        }

        public virtual StringBuilder validateDMap()
        {
            return null;
        }

        public virtual string[] getColumnAssignments()
        {
            return new string[0];
        }

        public virtual void popArrayFromData(double[,] aDouble)
        {
        }
    }
}
