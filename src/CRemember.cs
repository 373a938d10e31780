/*
 * Keeps per-data-file column values in an XML store under the BMDS home Sysdata folder, keyed by
 * the data file's bare name. Column name/value/state triples are held in adCols and come from form
 * controls, grid rows, addColumn or a model's option variables (readOption). Remembering is the
 * single worker. It either copies stored values into adCols (read), reads them from an option
 * file's Selection node (option mode), or writes adCols into a copy of the store and saves it
 * back. doRemember picks which passes run. The copy for writing goes to Reminder.xml, and the
 * result is always written to Remember.xml.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Xml.XPath;

namespace BMDS20
{
    public class CRemember
    {
        private string dataFile;
        private string sSelection;
        private string sOptFile;
        private string sModelGroup;
        /// <summary>
        /// Column name to value/state pairs. XML elements are matched against these names.
        /// </summary>
        private CModels<string, CColAttr<string>> adCols = new CModels<string, CColAttr<string>>();
        private string xmlRemFile = CMiscellaneous.getBMDS_HOME() + "Sysdata\\Remember.xml";

        public CRemember()
        {
            sOptFile = "";
            sSelection = "";
            dataFile = "";
            sModelGroup = "";
        }

        /// <summary>
        /// Each control becomes a column named by its Name, with Text as the value and
        /// AccessibleName as the state.
        /// </summary>
        public CRemember(string dFile, Dictionary<string, Control> aCtrl)
        {
            sOptFile = "";
            sSelection = "";
            sModelGroup = "";
            dataFile = dFile;
            CColAttr<string> column;
            foreach (string sKey in aCtrl.Keys)
            {
                column = new CColAttr<string>();
                column.Value = aCtrl[sKey].Text;
                column.State = aCtrl[sKey].AccessibleName;
                adCols.addModel(aCtrl[sKey].Name, column);
            }
        }

        /// <summary>
        /// The grid layout is fixed: cell 2 holds the column name, cell 1 the value and cell 4 the
        /// state.
        /// </summary>
        public CRemember(string dFile, DataGridViewRowCollection inRows)
        {
            sOptFile = "";
            sSelection = "";
            sModelGroup = "";
            dataFile = dFile;
            for (int i = 0; i < inRows.Count; i++)
            {
                CColAttr<string> column = new CColAttr<string>();
                column.Value = inRows[i].Cells[1].Value.ToString();
                column.State = inRows[i].Cells[4].Value.ToString();
                adCols.addModel(inRows[i].Cells[2].Value.ToString(), column);
            }
        }

        public CRemember getRemember()
        {
            return this;
        }

        public string Selection
        {
            get { return sSelection; }
            set { sSelection = value; }
        }

        public string OptionFile
        {
            get { return sOptFile; }
            set { sOptFile = value; }
        }

        public int getLength()
        {
            return adCols.getLength();
        }

        private CColAttr<string> getColumn(string sKey)
        {
            return adCols.getModel(sKey);
        }

        /// <summary>
        /// Changes only an existing column and returns false when the key is unknown. Nothing is
        /// added in that case.
        /// </summary>
        public bool setColumnValue(string sKey, string sValue)
        {
            bool bResult = true;
            CColAttr<string> column = getColumn(sKey);
            if (column != null)
            {
                getColumn(sKey).Value = sValue;
            }
            else
            {
                bResult = false;
            }
            return bResult;
        }

        public bool setColumnState(string sKey, string sState)
        {
            bool bResult = true;
            CColAttr<string> column = getColumn(sKey);
            if (column != null)
            {
                getColumn(sKey).State = sState;
            }
            else
            {
                bResult = false;
            }
            return bResult;
        }

        /// <summary>
        /// The key must exist, because the looked-up column is dereferenced with no null check.
        /// </summary>
        public string getColumnValue(string sKey)
        {
            return getColumn(sKey).Value;
        }

        public string getColumnState(string sKey)
        {
            return getColumn(sKey).State;
        }

        /// <summary>
        /// Expects at least three entries: name, value and state, in that order.
        /// </summary>
        public void addColumn(params string[] asAttr)
        {
            CColAttr<string> column = new CColAttr<string>();
            column.Value = asAttr[1];
            column.State = asAttr[2];
            adCols.addModel(asAttr[0], column);
        }

        /// <summary>
        /// Rebuilds the column list from a model's option variables and fills it from storage. It
        /// returns 0 if any argument is empty, the model cannot be created, initialisation fails or
        /// no variable has Location "Col". Otherwise it returns the read pass's match count.
        /// </summary>
        public int readOption(string sModelName, string sOptF, string sDatF)
        {
            int nResult = 0;
            if (string.IsNullOrEmpty(sModelName) || string.IsNullOrEmpty(sOptF) || string.IsNullOrEmpty(sDatF))
            {
                return nResult;
            }
            if (getLength() > 0)
            {
                adCols.deleteModels();
            }
            OptionFile = sOptF;
            dataFile = sDatF;
            // Setting Selection here, together with OptionFile, turns the read pass into option
            // mode whenever the option file exists. Otherwise the read falls back to Remember.xml.
            Selection = "/Settings/Columns";
            CBMDSModel model = CMiscellaneous.createModel(sModelName, sDatF, sOptF);
            if (model == null)
            {
                return 0;
            }
            if (model.InitVariables(null))
            {
                sModelGroup = model.GroupName;
                // Columns are keyed by each variable's Name, not by its dictionary key.
                Dictionary<string, varInfo>.KeyCollection keys = model.optionVars.Keys;
                CColAttr<string> column;
                foreach (string sKey in keys)
                {
                    if (model.optionVars[sKey].Location == "Col")
                    {
                        column = new CColAttr<string>();
                        column.Value = model.optionVars[sKey].Value;
                        column.State = model.optionVars[sKey].State;
                        adCols.addModel(model.optionVars[sKey].Name, column);
                    }
                }
                if (getLength() == 0)
                {
                    return 0;
                }
                nResult = doRemember(CRemember.remind.read);
            }
            return nResult;
        }

        /// <summary>
        /// Walks the columns in name order and keeps the last one with a non-empty value. For
        /// continuous or nested groups it stops early at INCD or MEAN. Example: DOSE="d", MEAN="m",
        /// SD="" in a Continuous group stops at MEAN, and returns "m" for "Value" or "MEAN" for
        /// anything else. Returns "" when there are no columns.
        /// </summary>
        public string getLastValidNameValue(string sWhat)
        {
            if (adCols.getLength() == 0)
            {
                return "";
            }
            string sName = "";
            string sValue = "";
            object[] names = adCols.getNames();
            CColAttr<string> column;
            for (int i = 0; i < names.Length; i++)
            {
                column = adCols.getModel(names[i].ToString());
                if (column != null && !string.IsNullOrEmpty(names[i].ToString()) && !string.IsNullOrEmpty(column.Value))
                {
                    sName = names[i].ToString();
                    sValue = column.Value;
                    if (!string.IsNullOrEmpty(sModelGroup) && ((sModelGroup.Contains("Continuous") || sModelGroup.Contains("Nested")) && (sName == "INCD" || sName == "MEAN")))
                    {
                        break;
                    }
                }
            }
            if (sWhat != "Value")
            {
                return sName;
            }
            return sValue;
        }

        /// <summary>
        /// Read, write and append each run one pass. A save that matches no stored entry falls back
        /// to a write pass, which claims a blank entry. If that also finds none, an append pass
        /// adds a new entry.
        /// </summary>
        public int doRemember(CRemember.remind me)
        {
            int nResult = 0;
            if (me == CRemember.remind.save)
            {
                nResult = Remembering(me);
            }
            if (me == CRemember.remind.save && nResult == 0)
            {
                nResult = Remembering(CRemember.remind.write);
                if (nResult == 0)
                {
                    nResult = Remembering(CRemember.remind.append);
                }
            }
            else
            {
                nResult = Remembering(me);
            }
            return nResult;
        }

        private void ValidationCallBack(object sender, ValidationEventArgs e)
        {
            MessageBox.Show(string.Format("Validation error: {0}", e.Message), "Validation Error");
        }

        /// <summary>
        /// Returns 1 if an entry was matched and, for writing modes, saved. Returns 0 if no entry
        /// matched or the save threw. At most one entry is handled per call.
        /// </summary>
        private int Remembering(CRemember.remind me)
        {
            string sName, sFileName, sPath;
            // Option mode reads only, and needs both a selection and an existing option file. In
            // this mode the first selected node matches whatever its FileName is.
            bool bOption = me == CRemember.remind.read && !string.IsNullOrEmpty(Selection) && !string.IsNullOrEmpty(OptionFile) && File.Exists(OptionFile);
            XmlReaderSettings readerSettings = new XmlReaderSettings();
            // Option files are parsed with DTD processing but no resolver, so external entities
            // are not fetched. Comments, processing instructions and whitespace are dropped.
            if (bOption)
            {
                readerSettings.Reset();
                readerSettings.DtdProcessing = DtdProcessing.Parse;
                readerSettings.XmlResolver = null;
                readerSettings.IgnoreComments = true;
                readerSettings.IgnoreProcessingInstructions = true;
                readerSettings.IgnoreWhitespace = true;
                readerSettings.ValidationEventHandler += new ValidationEventHandler(ValidationCallBack);
            }
            else
            {
                readerSettings.Schemas.Add("", CMiscellaneous.getBMDS_HOME() + "Sysdata\\Remember.xsd");
            }
            // Writing modes work on Reminder.xml and reads use Remember.xml. Option mode overrides
            // both with the option file.
            if (me != CRemember.remind.read)
            {
                sPath = CMiscellaneous.getBMDS_HOME() + "Sysdata\\Reminder.xml";
            }
            else
            {
                sPath = xmlRemFile;
            }
            if (bOption)
            {
                sPath = OptionFile;
            }
            // The old Reminder.xml is deleted and replaced with a fresh copy of Remember.xml. The
            // document is loaded from this copy and saved later over Remember.xml.
            if (me != CRemember.remind.read)
            {
                FileInfo target = new FileInfo(sPath);
                if (target.Exists)
                {
                    target.Delete();
                }
                FileInfo source = new FileInfo(xmlRemFile);
                source.CopyTo(sPath);
            }
            XmlReader reader = XmlReader.Create(sPath, readerSettings);
            XmlDocument doc = new XmlDocument();
            doc.Load(reader);
            StringBuilder sbEntry = new StringBuilder();
            // The match key is the data file's bare name. In write mode it is "", so only an entry
            // with an empty FileName attribute matches.
            if (me != CRemember.remind.write)
            {
                // Entries are matched on the file name alone, not the full path. The name is
                // escaped only where it goes into the raw XML inserted for append.
                sPath = Path.GetFileName(dataFile);
                // This opening tag is only used by append, which turns the builder into a whole
                // new DataFile element.
                sbEntry.Append("<DataFile FileName=\"" + SecurityElement.Escape(sPath) + "\">\n");
            }
            else
            {
                sPath = "";
            }
            XPathNavigator navigator = doc.CreateNavigator();
            // Option mode walks the Selection path. All other modes walk every DataFile entry.
            XPathNodeIterator nodes = navigator.Select(bOption ? Selection : "/Remember/DataFile");
            int nFound = 0;
            for (int i = 0; i < nodes.Count; i++)
            {
                nodes.MoveNext();
                XPathNavigator node = nodes.Current;
                sFileName = node.GetAttribute("FileName", "");
                // Append takes the first entry, because it only needs an anchor to insert before.
                // Option mode also takes the first selected node, whatever its name.
                if (sFileName == sPath || me == CRemember.remind.append || bOption)
                {
                    XPathNodeIterator children = node.SelectDescendants(XPathNodeType.Element, false);
                    // Write claims the blank entry by setting FileName, through a clone of the
                    // iterator's start position, to the data file's name.
                    if (me == CRemember.remind.write)
                    {
                        XPathNavigator attribute = children.Current.Clone();
                        attribute.MoveToAttribute("FileName", string.Empty);
                        attribute.SetValue(Path.GetFileName(dataFile));
                    }
                    while (children.MoveNext())
                    {
                        XPathNavigator child = children.Current;
                        sName = child.Name;
                        // Elements with a matching column are written from adCols (save, write),
                        // copied into adCols (read), or rebuilt as escaped text (append).
                        if (adCols.getModel(sName) != null)
                        {
                            if (me == CRemember.remind.save || me == CRemember.remind.write)
                            {
                                child.SetValue(adCols.getModel(sName).Value);
                            }
                            else if (me == CRemember.remind.append)
                            {
                                sbEntry.Append("<" + sName + ">" + SecurityElement.Escape(adCols.getModel(sName).Value) + "</" + sName + ">\n");
                            }
                            else
                            {
                                adCols.getModel(sName).Value = child.Value;
                            }
                        }
                        else if (me == CRemember.remind.append)
                        {
                            sbEntry.Append("<" + sName + "></" + sName + ">\n");
                        }
                        else
                        {
                            child.SetValue(string.Empty);
                        }
                    }
                    // Example: data file a.csv with one column DOSE="2" gives <DataFile
                    // FileName="a.csv"><DOSE>2</DOSE></DataFile> inserted before the first
                    // existing entry.
                    if (me == CRemember.remind.append)
                    {
                        sbEntry.Append("</DataFile>");
                        node.InsertBefore(sbEntry.ToString());
                    }
                    nFound++;
                    break;
                }
            }
            // The reader is closed before saving, because in read mode it has Remember.xml open,
            // and that is the file being written.
            reader.Close();
            if (nFound > 0)
            {
                // Read passes never save. Writing modes save only when something matched.
                if (me == CRemember.remind.save || me == CRemember.remind.append || me == CRemember.remind.write)
                {
                    try
                    {
                        doc.PreserveWhitespace = true;
                        XmlTextWriter writer = new XmlTextWriter(xmlRemFile, null);
                        writer.Formatting = Formatting.Indented;
                        writer.Indentation = 1;
                        writer.IndentChar = '\t';
                        doc.Save(writer);
                        writer.Close();
                    }
                    catch (Exception)
                    {
                        // A failed save counts as nothing found.
                        nFound = 0;
                    }
                }
            }
            return nFound;
        }

        /// <summary>
        /// Pass kinds for doRemember and Remembering. Save is the only kind that can trigger the
        /// other writing passes.
        /// </summary>
        public enum remind
        {
            read = 0,
            write = 1,
            append = 2,
            save = 3,
        }
    }
}
