/*
 * Defines the Dichotomous-Hill model as a dichotomous model whose own behaviour is limited to its
 * identity and its options-row setting. Every constructor sets the model name, which
 * CDichotomous.DoDFile compares exactly to choose the four Hill parameter keys and the Hill
 * iteration line, and then calls InitDichoHill. The data-file constructors fill dataMap from the
 * dax file only when it is still null or empty.
 */
using System;

namespace BMDS20
{
    public class CDichoHill : CDichotomous
    {

        public CDichoHill()
        {
            this.ModelName = "Dichotomous-Hill";
            this.GroupName = "Dichotomous";
            InitDichoHill();
        }
        public CDichoHill(String sDataFile)
        {
            this.ModelName = "Dichotomous-Hill";
            this.GroupName = "Dichotomous";
            this.DataFile = sDataFile;
            if (dataMap == null || dataMap.Count == 0)
            {
                this.readDax2Datamap();
            }
            InitDichoHill();
        }
        public CDichoHill(String sDataFile, String sSetFile)
        {
            this.ModelName = "Dichotomous-Hill";
            this.GroupName = "Dichotomous";
            this.SettingFile = sSetFile;
            this.DataFile = sDataFile;
            if (dataMap == null || dataMap.Count == 0)
            {
                this.readDax2Datamap();
            }
            InitDichoHill();
        }
        public CDichoHill(System.Windows.Forms.DataGridView dataGridView1)
            : base(dataGridView1)
        {
            this.ModelName = "Dichotomous-Hill";
            this.GroupName = "Dichotomous";
            InitDichoHill();
        }
        public CDichoHill(System.Collections.Generic.Dictionary<String, System.Collections.Generic.List<String>> dMap)
            : base(dMap)
        {
            this.ModelName = "Dichotomous-Hill";
            this.GroupName = "Dichotomous";
            InitDichoHill();
        }

        public override String ToString()
        {
            return (this.ModelName + "->" + base.ToString());
        }
        /// <summary>
        /// Sets the options-row index to 5 and always returns true; every constructor runs it after
        /// the names are set.
        /// </summary>
        public bool InitDichoHill()
        {
            Boolean bRes = true;
            this.m_naOptionsRow = 5;

            return (bRes);
        }
    }
}
