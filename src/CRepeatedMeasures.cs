/*
 * Sets up the repeated-response-measures model group. It checks that a loaded data map has four
 * column assignments, ANID, DOSE, TIME and RESP in that order, before handing them to the base
 * data validation. Every constructor sets GroupName to the same value.
 */
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace BMDS20
{
    internal class CRepeatedMeasures : CBMDSModel
    {
        public CRepeatedMeasures()
        {
            GroupName = "Rptd_Resp_Measures";
        }

        private CRepeatedMeasures(string sSetFile)
        {
            SettingFile = sSetFile;
            GroupName = "Rptd_Resp_Measures";
        }

        public CRepeatedMeasures(string sDat, string sSet) : base(sDat, sSet)
        {
            GroupName = "Rptd_Resp_Measures";
        }

        public CRepeatedMeasures(DataGridView dataGridView1) : base(dataGridView1)
        {
            GroupName = "Rptd_Resp_Measures";
        }

        public CRepeatedMeasures(Dictionary<string, List<string>> dMap) : base(dMap)
        {
            GroupName = "Rptd_Resp_Measures";
        }

        ~CRepeatedMeasures()
        {
        }

        /// <summary>
        /// Returns null when there is no data map. Returns a fixed error message when an assignment
        /// is missing. Otherwise it returns whatever validateData returns for the four columns.
        /// </summary>
        public override StringBuilder validateDMap()
        {
            StringBuilder sbResult = null;
            int nAssigned = 0;
            if (dataMap == null || dataMap.Count == 0)
            {
                return sbResult;
            }
            string[] asColumns = getColumnAssignments();
            for (int i = 0; i < asColumns.Length; i++)
            {
                // This test only catches null, which fails at once. Empty strings fall through and
                // are caught by the count check below.
                if (asColumns[i] == null && string.IsNullOrEmpty(asColumns[i]))
                {
                    return new StringBuilder("Incomplete column assignment in option file.\nPlease review and fix the option file.");
                }
                if (!string.IsNullOrEmpty(asColumns[i]))
                {
                    nAssigned++;
                }
            }
            // All four must be non-empty. For example, a blank TIME leaves the count at 3, and the
            // error is returned.
            if (nAssigned != 4)
            {
                return new StringBuilder("Incomplete column assignment in option file.\nPlease review and fix the option file.");
            }
            sbResult = validateData(asColumns);
            return sbResult;
        }

        public override string[] getColumnAssignments()
        {
            return new string[] { getVarValue("ANID"), getVarValue("DOSE"), getVarValue("TIME"), getVarValue("RESP") };
        }

        public enum eRepMeasures
        {
            Dose = 0,
            Time = 1,
            Response = 2,
        }
    }
}
