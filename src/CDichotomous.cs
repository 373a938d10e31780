/*
 * Writes the input file for a dichotomous dose-response model run and turns tabular dose data into
 * five-column row arrays. DoDFile loads the xml data and option documents, writes a header block,
 * checks the data map, then writes the observation count, iteration settings, benchmark line,
 * parameter option rows and one dose, positive, negative line per observation, branching on the
 * model name throughout. The popArrayFromData overloads read either dataMap or the xml Datarows
 * and fill Dose, Pos_Resp, Neg_Resp, Total and Perc_Pos per row, with -9999 marking missing
 * values. Column names always come from the option values DOSE, NSUB and either PPOS or INCD.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Globalization;
using System.Collections.Generic;

namespace BMDS20
{
    /// <summary>
    /// Base for dichotomous models; subclasses set ModelName, and DoDFile matches it by substring
    /// (Multistage, Probit, Logistic, Gamma, Weibull, BgDose) or exactly (Dichotomous-Hill,
    /// Quantal-Linear) to pick the output layout.
    /// </summary>
    public class CDichotomous : CBMDSModel
    {
        /// <summary>
        /// When true, DoDFile writes MS_Combo instead of the model name and the tumor count instead
        /// of the output file name, and a Multistage model adds the data file name to its
        /// observation line.
        /// </summary>
        private bool bMultiTumor;
        private int nTumors;
        private int nRun;
        public int NRun { get { return nRun; } set { nRun = value; } }
        private String sAltDFile = "";

        public CDichotomous()
        {
            this.GroupName = "Dichotomous";
        }
        private CDichotomous(String sSetFile)
        {
            this.SettingFile = sSetFile;
            this.GroupName = "Dichotomous";
        }

        public CDichotomous(String sDat, String sSet)
            : base(sDat, sSet)
        {
            this.GroupName = "Dichotomous";
        }
        public CDichotomous(DataGridView dataGridView1)
            : base(dataGridView1)
        {
            this.GroupName = "Dichotomous";
        }
        public CDichotomous(Dictionary<String, List<String>> dMap)
            : base(dMap)
        {
            this.GroupName = "Dichotomous";
        }
        ~CDichotomous()
        {
        }
        /// <summary>
        /// Current culture's decimal separator taken as a single character; DoDFile replaces it
        /// with a dot in most numeric option and data values so decimals are written with dots
        /// whatever the locale.
        /// </summary>
        char sep = Convert.ToChar(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);

        public int Tumors { get { return nTumors; } set { nTumors = value; } }
        public String AltDFile { get { return sAltDFile; } set { sAltDFile = value; } }
        /// <summary>
        /// A non-empty AltDFile sends DoDFile output to that file, appending when it exists, and
        /// the four header lines are then skipped.
        /// </summary>
        public bool isAltDFile { get { return sAltDFile != null && sAltDFile != ""; } }
        public bool isMultiTumor { get { return bMultiTumor; } set { bMultiTumor = value; } }
        /// <summary>
        /// Column order of the five-column row arrays: Dose is 0, Pos_Resp 1, Neg_Resp 2, Total 3
        /// and Perc_Pos 4.
        /// </summary>
        private enum eDicho { Dose, Pos_Resp, Neg_Resp, Total, Perc_Pos };
        /// <summary>
        /// Returns false after showing a message box when validation reports problems or any step
        /// throws; the output writer is closed on every path that opened it.
        /// </summary>
        public override bool DoDFile()
        {
            bool bRes = true;

            try
            {
                if (this.xDocDataFile == null)
                {
                    this.xDocDataFile = new XmlDocument();
                    this.xDocDataFile.Load(DataFile);
                }
                // The option document is loaded here, before the getVarValue calls below read
                // option values.
                loadXmlOptionDoc();
                StringBuilder sBuilder = new StringBuilder("");

                #region Get started writing the dax DFile
                StreamWriter sw;
                // With an alternate file the output is appended when the file exists; otherwise
                // the target is created, replacing any existing DFilePath file.
                if (isAltDFile == true)
                {
                    if (File.Exists(this.AltDFile))
                    {
                        sw = File.AppendText(this.AltDFile);
                    }
                    else
                    {
                        sw = File.CreateText(this.AltDFile);
                    }
                }
                else
                {
                    sw = File.CreateText(DFilePath);
                }

                try
                {
                    int nCount;
                    // The four header lines are the model name or MS_Combo, the user notes with
                    // spaces turned into underscores or BMDS_Model_Run when empty, the data file
                    // path, and the tumor count or output file name.
                    if (isAltDFile == false)
                    {// write the MS_Combo string if this is a multi-tumor model set
                        if (isMultiTumor == true)
                        {
                            sBuilder.Append("MS_Combo");
                        }
                        else
                        {
                            sBuilder.Append(this.ModelName);
                        }
                        sw.WriteLine(sBuilder.ToString());
                        // User Notes :
                        if (String.IsNullOrEmpty(getVarValue("USERNOTES")))
                        {
                            sw.WriteLine("BMDS_Model_Run");
                        }
                        else
                        {
                            sw.WriteLine(CMiscellaneous.replSpaceWithUnderscore(getVarValue("USERNOTES")));
                        }
                        sBuilder.Remove(0, sBuilder.Length);
                        // Data File :
                        String[] segs = DataFile.Split(new char[] { ' ', '~' });
                        // Splitting on space and tilde and joining the pieces removes both
                        // characters, so a b~c.dax becomes abc.dax; NoDataFile is written only for
                        // an empty path.
                        for (nCount = 0; nCount < segs.Length; nCount++)
                        {
                            sBuilder.Append(segs[nCount]);
                        }
                        sw.WriteLine(String.IsNullOrEmpty(DataFile) ? "NoDataFile" : CMiscellaneous.replSpaceWithUnderscore(sBuilder.ToString()));
                        // write the num tumors or the outfile name :
                        if (isMultiTumor == true)
                        {
                            sw.WriteLine(Tumors.ToString());
                        }
                        else
                        {
                            sw.WriteLine(CMiscellaneous.replSpaceWithUnderscore(OutFile));
                        }
                    }
                    #endregion

                    #region Validate the Datamap
                    // Validation runs only while validDMap is null or empty; any message from
                    // validateDMap stops the run with false, and the finally block closes the
                    // partly written file.
                    if (validDMap == null || validDMap.Count == 0)
                    {
                        StringBuilder vdBld = validateDMap();
                        if (vdBld.Length > 0)
                        {
                            MessageBox.Show(vdBld.ToString(),
                                "Issue(s) Encountered", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return(false);
                        }
                    }
                    #endregion

                    #region Write MSCombo options using user input (or default if none)
                    // Observation line: the number of observations, and for Multistage also DEGP
                    // and, in a multi-tumor set, the data file name with spaces removed.
                    if (this.ModelName.Contains("Multistage") == true)
                    {
                        sw.WriteLine("{0} {1} {2}", this.mnObservations, getVarValue("DEGP"), (this.isMultiTumor == true) ?
                            Path.GetFileName(DataFile.Replace(" ", "")) : "");
                    }
                    else
                        sw.WriteLine("{0}", this.mnObservations);
                    // Iteration line: ITER, RELF and PARM with dot decimals, BMDLC, model-specific
                    // fields and BMDC, then two zeros. The Hill form has six values before the
                    // zeros; Logistic and Probit add LOGDOS for seven.
                    if (this.ModelName.Contains("Probit") == true || this.ModelName.Contains("Logistic") == true
                        || this.ModelName == "Dichotomous-Hill")
                    {
                        if (this.ModelName == "Dichotomous-Hill")
                        {
                            sw.WriteLine("{0} {1} {2} {3} {4} {5} 0 0", getVarValue("ITER"),
                                getVarValue("RELF").Replace(this.sep.ToString(), "."), getVarValue("PARM").Replace(this.sep.ToString(), "."),
                                getVarValue("BMDLC"), getVarValue("SLREST"), getVarValue("BMDC"));
                        }
                        else if (this.ModelName.Contains("Logistic") == true || this.ModelName.Contains("Probit") == true)
                        {
                            sw.WriteLine("{0} {1} {2} {3} {4} {5} {6} 0 0", getVarValue("ITER"),
                                getVarValue("RELF").Replace(this.sep.ToString(), "."), getVarValue("PARM").Replace(this.sep.ToString(), "."),
                                getVarValue("BMDLC"), getVarValue("LOGDOS"), getVarValue("SLREST"), getVarValue("BMDC"));
                        }
                        else
                        {
                            sw.WriteLine("{0} {1} {2} {3} {4} {5} {6} 0 0", getVarValue("ITER"),
                                getVarValue("RELF").Replace(this.sep.ToString(), "."), getVarValue("PARM").Replace(this.sep.ToString(), "."),
                                getVarValue("BMDLC"), getVarValue("LGIV"), getVarValue("SLREST"), getVarValue("BMDC"));
                        }
                    }
                    else if (this.ModelName.Contains("Multistage") == true)
                        sw.WriteLine("{0} {1} {2} {3} {4} {5} {6} {7}", getVarValue("ITER"), getVarValue("RELF").Replace(this.sep.ToString(), "."),
                             getVarValue("PARM").Replace(this.sep.ToString(), "."), getVarValue("BMDLC"), getVarValue("BEREST"), getVarValue("BMDC"),
                             0, 0);
                    else
                        sw.WriteLine("{0} {1} {2} {3} {4} {5} 0 0", getVarValue("ITER"), getVarValue("RELF").Replace(this.sep.ToString(), "."),
                            getVarValue("PARM").Replace(this.sep.ToString(), "."), getVarValue("BMDLC"), 
                            this.ModelName.Contains("Weibull") == true && this.ModelName.Contains("BgDose") == false ?
                            getVarValue("PWREST") == "1" ? "1" : getVarValue("LOBPWR") : getVarValue("PWREST"), getVarValue("BMDC"));
                    // Benchmark line: BMR, then 0 for Extra risk and 1 for any other RISK value,
                    // then COLEV.
                    sw.WriteLine("{0} {1} {2}", getVarValue("BMR").Replace(this.sep.ToString(), ".")
                        , (getVarValue("RISK") == "Extra" ? "0" : "1"), getVarValue("COLEV").Replace(this.sep.ToString(), "."));
                    
                    // The option row
                    string sBkpa = null, sSlpa = null, sPopa = null, sIca = null;
                    // Key choice: Gamma, Weibull and Quantal-Linear read BKPA, SLPA and POPA;
                    // Logistic and Probit read BKPA, SLPA and INPA; Dichotomous-Hill reads VPAR,
                    // GPAR, INPA and SLPA. Any other non-Multistage name leaves the keys null.
                    // Quantal-Linear's third specified value is always written as 1, whatever POPA
                    // holds.
                    String sBkptop = null,
                        sIctop = null;
                    // Since the Probit model is so similar to Logistic regression, we can use the 
                    //	settings section key word for option row vars for either.
                    if (this.ModelName.Contains("Gamma") == true || this.ModelName.Contains("Weibull") == true 
                        || this.ModelName == "Quantal-Linear")
                    {
                        sBkpa = "BKPA";
                        sSlpa = "SLPA";
                        sPopa = "POPA";
                    }
                    else if (this.ModelName.Contains("Logistic") == true || this.ModelName.Contains("Probit") == true
                        || this.ModelName == "Dichotomous-Hill")
                    {
                        if (this.ModelName == "Dichotomous-Hill")
                        {
                            sBkpa = "VPAR";
                            sSlpa = "GPAR";
                            sPopa = "INPA";
                            sIca = "SLPA";
                        }
                        else
                        {
                            sBkpa = "BKPA";
                            sSlpa = "SLPA";
                            sPopa = "INPA";
                        }
                    }

                    // Each key's value has the form kind:number, the kind being the text before
                    // the last colon. Three rows follow: Specified values with -9999 elsewhere, a
                    // 1 or 0 flag for whether any parameter is Initialized, then Initialized
                    // values with -9999 elsewhere. A value without a colon makes Substring throw,
                    // and the catch below reports it as a file error.
                    if (this.ModelName.Contains("Multistage") == false)
                    {
                        sBkpa = getVarValue(sBkpa).Replace(this.sep.ToString(), ".");
                        sSlpa = getVarValue(sSlpa).Replace(this.sep.ToString(), ".");
                        sPopa = getVarValue(sPopa).Replace(this.sep.ToString(), ".");
                        sBkptop = sBkpa.Substring(0, sBkpa.LastIndexOf(":"));
                        String sSlptop = sSlpa.Substring(0,sSlpa.LastIndexOf(":"));
                        String sPoptop = sPopa.Substring(0,sPopa.LastIndexOf(":"));
                        if (this.ModelName == "Dichotomous-Hill")
                        {
                            sIca = getVarValue(sIca).Replace(this.sep.ToString(), ".");
                            sIctop = sIca.Substring(0,sIca.LastIndexOf(":"));
                        }

                        // Example for Hill: VPAR Specified:0.1, GPAR Initialized:2 and INPA and
                        // SLPA of any other kind give rows 0.1 -9999 -9999 -9999, then 1, then
                        // -9999 2 -9999 -9999.
                        if (this.ModelName == "Dichotomous-Hill")
                            sw.WriteLine("{0} {1} {2} {3}", sBkptop == "Specified" ?
                                sBkpa.Substring(sBkpa.LastIndexOf(":") + 1) : "-9999",
                                sSlptop == "Specified" ? sSlpa.Substring(sSlpa.LastIndexOf(":") + 1) : "-9999",
                                sPoptop == "Specified" ? sPopa.Substring(sPopa.LastIndexOf(":") + 1) : "-9999",
                                sIctop == "Specified" ? sIca.Substring(sIca.LastIndexOf(":") + 1) : "-9999");
                        else
                            sw.WriteLine("{0} {1} {2}", sBkptop == "Specified" ?
                                sBkpa.Substring(sBkpa.LastIndexOf(":") + 1) : "-9999",
                                sSlptop == "Specified" ? sSlpa.Substring(sSlpa.LastIndexOf(":") + 1) : "-9999",
                                this.ModelName == "Quantal-Linear" ? "1" : (sPoptop == "Specified") ? sPopa.Substring(sPopa.LastIndexOf(":") + 1) : "-9999");
                        if (this.ModelName == "Dichotomous-Hill")
                            sw.WriteLine("{0}", sBkptop == "Initialized" || sSlptop == "Initialized"
                                || sPoptop == "Initialized" || sIctop == "Initialized" ? "1" : "0");
                        else
                            sw.WriteLine("{0}", sBkptop == "Initialized" || sSlptop == "Initialized"
                                || sPoptop == "Initialized" ? "1" : "0");
                        if (this.ModelName == "Dichotomous-Hill")
                            sw.WriteLine("{0} {1} {2} {3}", sBkptop == "Initialized" ? 
                                sBkpa.Substring(sBkpa.LastIndexOf(":") + 1) : "-9999",
                                sSlptop == "Initialized" ? sSlpa.Substring(sSlpa.LastIndexOf(":") + 1) : "-9999",
                                sPoptop == "Initialized" ? sPopa.Substring(sPopa.LastIndexOf(":") + 1) : "-9999",
                                sIctop == "Initialized" ? sIca.Substring(sIca.LastIndexOf(":") + 1) : "-9999");
                        else
                            sw.WriteLine("{0} {1} {2}", sBkptop == "Initialized" ?
                                sBkpa.Substring(sBkpa.LastIndexOf(":") + 1) : "-9999",
                                sSlptop == "Initialized" ? sSlpa.Substring(sSlpa.LastIndexOf(":") + 1) : "-9999",
                                sPoptop == "Initialized" ? sPopa.Substring(sPopa.LastIndexOf(":") + 1) : "-9999");
                    }
                    else
                    {// Variable number of BkpaN values, and only one initialized val
                        // Multistage writes BKPA and then B1PA through BnPA for n equal to DEGP,
                        // in the same specified, flag and initialized rows. For DEGP 2 with only
                        // B2PA Initialized:3, the rows are -9999 -9999 -9999, then 1, then -9999
                        // -9999 3.
                        int nSwitch = 0;
                        StringBuilder sTop = new StringBuilder("");
                        sBuilder.Remove(0, sBuilder.Length);
                        sBkpa = getVarValue("BKPA").Replace(this.sep.ToString(), ".");
                        sBkptop = sBkpa.Substring(0, sBkpa.LastIndexOf(":"));
                        nSwitch += sBkptop == "Initialized" ? 1 : 0;
                        sBuilder.Append(sBkptop == "Specified" ? sBkpa.Substring(sBkpa.LastIndexOf(":") + 1) : "-9999");
                        sTop.Append(sBkptop == "Initialized" ? sBkpa.Substring(sBkpa.LastIndexOf(":") + 1) : "-9999");
                        // int.Parse throws on an empty or non-numeric DEGP, which ends the run
                        // through the catch below.
                        int nDegree = int.Parse(getVarValue("DEGP"));
                        for (int nDeg = 0; nDeg < nDegree; nDeg++)
                        {
                            String sBnpa = getVarValue(String.Format("B{0}PA", nDeg + 1)).Replace(this.sep.ToString(), ".");
                            String sBntop = sBnpa.Substring(0, sBnpa.LastIndexOf(":"));
                            nSwitch += sBntop == "Initialized" ? 1 : 0;
                            sBuilder.Append(" ");
                            sTop.Append(" ");
                            sBuilder.Append(sBntop == "Specified" ? sBnpa.Substring(sBnpa.LastIndexOf(":") + 1) : "-9999");
                            sTop.Append(sBntop == "Initialized" ? sBnpa.Substring(sBnpa.LastIndexOf(":") + 1) : "-9999");
                        }
                        sw.WriteLine(sBuilder.ToString());
                        sw.WriteLine(nSwitch > 0 ? 1 : 0);
                        sw.WriteLine(sTop.ToString());
                    }
                    #endregion
                    // An empty PPOS means the response column holds incidence counts named by
                    // INCD; otherwise it holds percent positive values, which are turned into
                    // counts below.
                    Boolean bNegResp = String.IsNullOrEmpty(getVarValue("PPOS"));
                    String[] sColNames;
                    calculateDoseGroups();
                    // Column header line: the dose column name, the response column name and the
                    // literal NEGATIVE_RESPONSE.
                    sw.WriteLine("{0} {1} {2}", getVarValue("DOSE").Replace(this.sep.ToString(), "."),
                        bNegResp ? getVarValue("INCD").Replace(this.sep.ToString(), ".") : getVarValue("PPOS").Replace(this.sep.ToString(), "."),
                        "NEGATIVE_RESPONSE");
                    // Lookup order here is dose, response, NSUB, which differs from the dose,
                    // NSUB, response order used by getColumnAssignments and popArrayFromData.
                    sColNames = new string[] { getVarValue("DOSE").Replace(this.sep.ToString(), "."),
                    bNegResp ? getVarValue("INCD").Replace(this.sep.ToString(), ".") : getVarValue("PPOS").Replace(this.sep.ToString(), "."),
                    getVarValue("NSUB") };
                    // Each observation line is dose, positive count and negative count, read from
                    // validDMap by column name; for percent data, N 50 with 20 percent ends the
                    // line with 10 40.
                    for (int nCt = 0; nCt < this.mnObservations; nCt++)
                        sw.WriteLine("{0:F} {1:F} {2:F}", validDMap[sColNames[0]][nCt].Replace(this.sep.ToString(), "."),
                            computePPos(bNegResp, validDMap[sColNames[2]][nCt].Replace(this.sep.ToString(), "."),
                                validDMap[sColNames[1]][nCt]).Replace(this.sep.ToString(), "."),
                            computeNegResp(bNegResp, validDMap[sColNames[2]][nCt],
                                validDMap[sColNames[1]][nCt]).Replace(this.sep.ToString(), "."));
                }
                catch (Exception exc)
                {
                    // Any failure while writing, such as a failed parse or a missing column key,
                    // leaves a partly written file and returns false.
                    bRes = false;
                    String sMsg = "File could not be opened or read.\r\n" +
                        "Please verify that the filename is correct, and that you have read "+
                        "permissions for the desired directory.\r\n\r\nException: " + exc.Message;
                    MessageBox.Show(sMsg, "File Error", 
                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                finally
                {
                    // Closing here covers every exit from the inner block, including the early
                    // return after validation.
                    if (sw != null)
                        sw.Close();
                }
            }
            catch (IOException exc)
            {
                // Reached when the data file cannot be loaded or the output file cannot be
                // created, since both happen outside the inner try.
                bRes = false;
                String sMsg = "File could not be opened or read (Probit).\r\n" +
                    "Please verify that the filename is correct, and that you have read permissions for the "+
                    "desired directory.\r\n\r\nException: "+exc.Message;
                MessageBox.Show(sMsg, "File Access Error", 
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception exc)
            {
                bRes = false;
                MessageBox.Show(exc.Message, "Error", 
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            return(bRes);
        }
        /// <summary>
        /// Negative count is N minus the count for incidence data, or N minus N times the percent
        /// over 100 for percent data; N 50 with 20 percent gives 40. Both strings are parsed in the
        /// current culture and a non-numeric one throws FormatException.
        /// </summary>
        private string computeNegResp(bool bIncd, string N, string IncdPPos)
        {
            double dNegResp = 0.0, Nsub = 0.0, PcntInc = 0.0;
            Nsub = double.Parse(N);
            PcntInc = double.Parse(IncdPPos);

            if (bIncd == true)
                dNegResp = Nsub - PcntInc;
            else
                dNegResp = Nsub - ((Nsub * PcntInc) / 100);
            return dNegResp.ToString();
        }
        /// <summary>
        /// Positive count is the incidence value as given, or N times the percent over 100; N 50
        /// with 20 percent gives 10. The result is formatted in the current culture, so the caller
        /// replaces the separator again.
        /// </summary>
        private string computePPos(bool bIncd, string N, string IncdPPos)
        {
            double dPPos = 0.0, Nsub = 0.0, PcntInc = 0.0;
            Nsub = Double.Parse(N);
            PcntInc = Double.Parse(IncdPPos);

            if (bIncd == true)
                dPPos = PcntInc;
            else
                dPPos = (Nsub * PcntInc) / 100;
            return dPPos.ToString();
        }

        /// <summary>
        /// Fills one row per xml Datarows element, matching each child element name against the
        /// DOSE, NSUB and response column names; aDouble needs at least that many rows and five
        /// columns. Unmatched children are ignored, and an empty matched value becomes -9999.
        /// </summary>
        public override void popArrayFromData(double[,] aDouble)
        {
            String[] sColNames = new String[3];
            sColNames[0] = getVarValue("DOSE");
            sColNames[1] = getVarValue("NSUB");
            sColNames[2] = string.IsNullOrEmpty(getVarValue("PPOS")) ? getVarValue("INCD") : getVarValue("PPOS");
            bool bNegResp = string.IsNullOrEmpty(getVarValue("PPOS"));
            // load the xml matrix into the local global array
            if (xDocDataFile == null || xDocDataFile.DocumentElement == null)
            {
                xDocDataFile = new XmlDocument();
                xDocDataFile.Load(DataFile);
            }
            int nCol, nRow, nOther, j;

            XmlElement root = xDocDataFile.DocumentElement;
            XmlNodeList nlDataRows = root.GetElementsByTagName("Datarows");
            for (nRow = 0; nRow < nlDataRows.Count; nRow++)
            {
                XmlNode xnDataRow = nlDataRows.Item(nRow);
                for (j = 0; j < xnDataRow.ChildNodes.Count; j++)
                {
                    XmlNode xnColumn = xnDataRow.ChildNodes.Item(j);
                    nCol = Array.IndexOf(sColNames, xnColumn.Name);
                    if (nCol > -1)
                    {
                        // Turns a position in sColNames into an eDicho column: dose stays 0, NSUB
                        // becomes Total, and the response goes to Pos_Resp for incidence or
                        // Perc_Pos for percent, with the other column of that pair marked -9999.
                        switch (nCol)
                        {
                            // Reading the dose column sets Pos_Resp to -9999; a response value
                            // read later in the same row replaces it.
                            case 0:
                                aDouble[nRow, (int)eDicho.Pos_Resp] = -9999;
                                break;
                            case 1:
                                nCol = (int)eDicho.Total;
                                break;
                            case 2:
                                nCol = (bNegResp == true) ? (int)eDicho.Pos_Resp : (int)eDicho.Perc_Pos;
                                nOther = (bNegResp == true) ? (int)eDicho.Perc_Pos : (int)eDicho.Pos_Resp;
                                aDouble[nRow, nOther] = -9999;
                                break;
                        }
                        aDouble[nRow, nCol] = Double.Parse(
                            String.IsNullOrEmpty(xnColumn.InnerText) ? "-9999" : xnColumn.InnerText);
                    }
                }
            }
            // Set the 'Percent Positive Response' column's data
            for (nRow = 0; nRow < nlDataRows.Count; nRow++)
            {
                // Percent data is converted to a positive count, on -9999 sentinels too. Neg_Resp
                // is derived only when both count and total are real values, and is -9999 otherwise.
                if (bNegResp == false)
                {
                    // Total 20 with Perc_Pos 25 gives Pos_Resp 5, and then Neg_Resp 15.
                    aDouble[nRow, (int)eDicho.Pos_Resp] = aDouble[nRow,
                        (int)eDicho.Total] * aDouble[nRow, (int)eDicho.Perc_Pos] / 100;
                }
                aDouble[nRow, (int)eDicho.Neg_Resp] = aDouble[nRow, (int)eDicho.Pos_Resp] == -9999 || aDouble[nRow, (int)eDicho.Total] == -9999 ? -9999
                    : aDouble[nRow, (int)eDicho.Total] - aDouble[nRow, (int)eDicho.Pos_Resp];
            }
        }
        private string getIncdPpos(bool isIncd, string sNsub, string sIncdPpos)
        {
            StringBuilder sbCalc = new StringBuilder();
            double dN = 0.0;
            if (!double.TryParse(sNsub, out dN))
                dN = -9999;
            double dIncdPpos = double.Parse(sIncdPpos);
            return sbCalc.ToString();
        }
        /// <summary>
        /// Returns the dose, NSUB and response column names in that order, the response being PPOS
        /// when set and INCD otherwise; validateDMap counts these three.
        /// </summary>
        public override string[] getColumnAssignments()
        {
            return new String[] { getVarValue("DOSE"),
                    getVarValue("NSUB"), String.IsNullOrEmpty(getVarValue("PPOS")) ? getVarValue("INCD") : getVarValue("PPOS") };
        }
        /// <summary>
        /// Returns null when there is no data map, a message when any of the three column
        /// assignments is missing, and otherwise whatever validateData reports for the assigned
        /// columns.
        /// </summary>
        public override StringBuilder validateDMap()
        {
            StringBuilder sbResult = null;
            int nAssigns = 0;

            if (dataMap == null || dataMap.Count == 0)
                return (sbResult);
            // Now validate the dataMap column header (if there is one)
            String[] colHeaders = this.getColumnAssignments();

            for(int j=0; j<colHeaders.Length; j++)
            {
                // A null assignment returns the message at once; an empty one is only left
                // uncounted, and the count check below returns the same message for it.
                if (colHeaders[j] == null && String.IsNullOrEmpty(colHeaders[j]))
                {
                    sbResult = new StringBuilder("Incomplete column assignment in option file.\nPlease review and fix the option file.");
                    return (sbResult);
                }
                else if (!String.IsNullOrEmpty(colHeaders[j]))
                    ++nAssigns;
            }
            if (nAssigns != 3)
            {
                sbResult = new StringBuilder("Incomplete column assignment in option file.\nPlease review and fix the option file.");
                return (sbResult);
            }
            sbResult = validateData(colHeaders);
            return (sbResult);
        }
        /// <summary>
        /// Fills a string array in the eDicho layout. When dataMap holds rows beyond its Header
        /// entry, values come from it by header position, with rows keyed "0", "1" and so on;
        /// otherwise the xml Datarows are read. Every cell starts as -9999, and aString needs at
        /// least as many rows as are read and five columns.
        /// </summary>
        public void popArrayFromData(String[,] aString)
        {
            #region Map Dax Columns by Key, getting spreadsheet column names from Opt values by Key
            String[] sColNames = new String[3];
            sColNames[0] = getVarValue("DOSE");
            sColNames[1] = getVarValue("NSUB");
            sColNames[2] = String.IsNullOrEmpty(getVarValue("PPOS")) ? getVarValue("INCD") : getVarValue("PPOS");
            for (int j = 0; j < sColNames.Length; j++)
            {
                if (sColNames[j] == null || String.IsNullOrEmpty(sColNames[j]))
                {
                    MessageBox.Show("Incomplete column assignment in option file.\nPlease review and fix the option file."
                        , "Option File Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            #endregion

            bool bNegResp = String.IsNullOrEmpty(getVarValue("PPOS"));
            // use the height of the data grid as the number of datarows/rownums to read.
            int nRows = dataMap.Count-1;
            Boolean bIsValidated = nRows > 0;
            int nColNumber = 0;
            string sHeader = "";
            XmlNodeList nlDataRows = null;
            XmlNode xnDataRow = null, xnColumn = null;
            if (!bIsValidated)
            {
                // load the xml matrix into the local global array
                if (xDocDataFile == null || xDocDataFile.DocumentElement == null)
                {
                    xDocDataFile = new XmlDocument();
                    xDocDataFile.Load(DataFile);
                }
                XmlElement root = xDocDataFile.DocumentElement;
                nlDataRows = root.GetElementsByTagName("Datarows");
                if (nlDataRows == null)
                    return;
                nRows = nlDataRows.Count;
            }
            List<String> rHeaders = null, rMap = null;
            String[] rRowHeaders=null;
            if (bIsValidated)
            {
                rHeaders = dataMap["Header"];
                rRowHeaders = new String[rHeaders.Count];
                for (int j = 0; j < rHeaders.Count; j++)
                    rRowHeaders[j] = rHeaders[j];
            }

            for (int nRow = 0; nRow < nRows; nRow++)
            {
                for (int nCol = 0; nCol < 5; nCol++)
                    aString[nRow, nCol] = "-9999";
            }
            // Now pop the array
            for (int nRow = 0; nRow < nRows; nRow++)
            {
                if (bIsValidated)
                {
                    // Row keys are the row index as text; a missing key throws
                    // KeyNotFoundException.
                    rMap = dataMap[nRow.ToString()];
                    nColNumber = rMap.Count;
                }
                else
                {
                    xnDataRow = nlDataRows.Item(nRow);
                    nColNumber = xnDataRow.ChildNodes.Count;
                }
                // In dataMap mode the j-th value pairs with the j-th header, so a row cannot hold
                // more values than there are headers.
                for (int j = 0; j < nColNumber; j++)
                {
                    if (bIsValidated)
                    {
                        sHeader = rRowHeaders[j];
                    }
                    else
                    {
                        xnColumn = xnDataRow.ChildNodes.Item(j);
                        sHeader = xnColumn.Name;
                    }
                    int nCol = Array.IndexOf(sColNames, sHeader);
                    if (nCol > -1)
                    {
                        switch (nCol)
                        {
                            // In dataMap mode the value is stored inside the switch; in xml mode
                            // the switch only redirects nCol and the value is stored after it.
                            case 0:
                                if (bIsValidated) aString[nRow, (int)eDicho.Dose] = rMap[j];
                                break;
                            case 1:
                                if (bIsValidated) aString[nRow, (int)eDicho.Total] = rMap[j];
                                nCol = (int)eDicho.Total;
                                break;
                            case 2:
                                if (bNegResp == true) {
                                    // An empty incidence value keeps the -9999 sentinel, while a
                                    // percent value is copied as it stands.
                                    if (bIsValidated && rMap[j] != null && rMap[j] != "") aString[nRow, (int)eDicho.Pos_Resp] = rMap[j];
                                    nCol = (int)eDicho.Pos_Resp;
                                }
                                else {
                                    if (bIsValidated) aString[nRow, (int)eDicho.Perc_Pos] = rMap[j];
                                    nCol = (int)eDicho.Perc_Pos;
                                }
                                break;
                        }
                        // Take the value from the xml doc if imported
                        if (!bIsValidated)
                        {
                            aString[nRow, nCol] = String.IsNullOrEmpty(xnColumn.InnerText) ? "-9999" : xnColumn.InnerText;
                        }
                    }
                }
            }
            // With the Incidence ppos, we have to convert pcnt data to 
            // num of observations.
            StringBuilder sNPos = new StringBuilder(), sTotal = new StringBuilder();
            for (int nRow = 0; nRow < nRows; nRow++)
            {
                // Percent rows get Pos_Resp equal to Total times Perc_Pos over 100, formatted in
                // the current culture; Total 40 with 10 percent gives 4. Double.Parse throws if
                // either cell is not numeric.
                if (bNegResp == false)
                {
                    aString[nRow, (int)eDicho.Pos_Resp] = System.Convert.ToString(
                        Double.Parse(aString[nRow, (int)eDicho.Total]) *
                        Double.Parse(aString[nRow, (int)eDicho.Perc_Pos]) / 100);
                }
                sNPos.Remove(0, sNPos.Length);
                sNPos.Append(aString[nRow, (int)eDicho.Pos_Resp]);
                sTotal.Remove(0, sTotal.Length);
                sTotal.Append(aString[nRow, (int)eDicho.Total]);
                // Neg_Resp is Total minus Pos_Resp when neither cell holds the text -9999, and
                // -9999 otherwise; Total 40 with Pos_Resp 4 gives 36.
                if (sNPos.ToString() != "-9999" && sTotal.ToString() != "-9999")
                {
                    aString[nRow, (int)eDicho.Neg_Resp] = System.Convert.ToString(
                        Double.Parse(aString[nRow, (int)eDicho.Total]) - Double.Parse(aString[nRow, (int)eDicho.Pos_Resp]));
                }
                else
                    aString[nRow, (int)eDicho.Neg_Resp] = "-9999";
            }
        }
    }
}
