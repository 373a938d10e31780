using System.Collections.Generic;
using System.Windows.Forms;

namespace BMDS20
{
    /// <summary>
    /// Nested model group (litter data), of which Rai and Van Ryzin is one model.
    /// </summary>
    public class CNested : CBMDSModel
    {
        public CNested()
        {
            GroupName = "Nested";
        }

        public CNested(DataGridView dataGridView1) : base(dataGridView1)
        {
            GroupName = "Nested";
        }

        public CNested(Dictionary<string, List<string>> dMap) : base(dMap)
        {
            GroupName = "Nested";
        }
    }
}
