/*
 * Defines the Gamma dichotomous model, which relies on CDichotomous to write its model input; the
 * name Gamma makes DoDFile read the BKPA, SLPA and POPA option keys and write PWREST in the
 * iteration line.
 */
using System;
using System.Windows.Forms;

namespace BMDS20
{
    public class CGamma : CDichotomous
    {
        public CGamma()
        {
            this.ModelName = "Gamma";
            InitGamma();
        }
        public CGamma(String sDataFile)
        {            
            this.DataFile = sDataFile;
            this.ModelName = "Gamma";
            if (this.dataMap == null || dataMap.Count == 0)
            {
                this.readDax2Datamap();
            }
            InitGamma();
        }
        /// <summary>
        /// This constructor and the dictionary one set only the model name and do not call
        /// InitGamma.
        /// </summary>
        public CGamma(System.Windows.Forms.DataGridView dataGridView1) 
            : base(dataGridView1)
        {
            this.ModelName = "Gamma";
        }
        public CGamma(System.Collections.Generic.Dictionary<String, System.Collections.Generic.List<String>> dMap)
            : base(dMap)
        {
            this.ModelName = "Gamma";
        }
        public CGamma(String sDataFile, String sSetFile)
            : base(sDataFile, sSetFile)
        {
            this.ModelName = "Gamma";
            this.DataFile = sDataFile;
            // The dax file is read into dataMap only if the base constructor left it null or
            // empty.
            if (dataMap == null || dataMap.Count == 0)
            {
                this.readDax2Datamap();
            }
            InitGamma();
        }
        public override String ToString()
        {
            return (this.ModelName + "->" + base.ToString());
        }
        public void InitGamma()
        {
            this.m_naOptionsRow = 5;
        }
    }
}
