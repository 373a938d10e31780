/*
 * Sets up the Rai and Van Ryzin model on the nested base class. Every constructor sets ModelName.
 * The constructors that take a data file also load the data map when it is still empty, then set
 * the options row through InitRaiVR.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace BMDS20
{
    public class CRaiVR : CNested
    {
        public CRaiVR()
        {
            ModelName = "Rai_and_Van_Ryzin";
            InitRaiVR();
        }

        public CRaiVR(string sDataFile)
        {
            DataFile = sDataFile;
            ModelName = "Rai_and_Van_Ryzin";
            // The map is read from the data file only when it is null or has no entries.
            if (dataMap == null || dataMap.Count == 0)
            {
                readDax2Datamap();
            }
            InitRaiVR();
        }

        /// <summary>
        /// The grid and dictionary constructors do not call InitRaiVR, so m_naOptionsRow is not set
        /// to 15 here.
        /// </summary>
        public CRaiVR(DataGridView dataGridView1) : base(dataGridView1)
        {
            ModelName = "Rai_and_Van_Ryzin";
        }

        public CRaiVR(Dictionary<string, List<string>> dMap) : base(dMap)
        {
            ModelName = "Rai_and_Van_Ryzin";
        }

        /// <summary>
        /// Chaining to this() already runs InitRaiVR once, and the call at the end sets the same
        /// value again after the map is loaded.
        /// </summary>
        public CRaiVR(string sDataFile, string sSetFile) : this()
        {
            SettingFile = sSetFile;
            DataFile = sDataFile;
            ModelName = "Rai_and_Van_Ryzin";
            if (dataMap == null || dataMap.Count == 0)
            {
                readDax2Datamap();
            }
            InitRaiVR();
        }

        public override string ToString()
        {
            return ModelName + "->" + base.ToString();
        }

        public void InitRaiVR()
        {
            m_naOptionsRow = 15;
        }
    }
}
