/*
 * Holds one run's settings: the action to take, the last action done, the model name and group,
 * the data and option file paths, a caption, and a map from string keys to string lists. Callers
 * fill it through the constructor or properties, then query file existence and map size.
 */
using System.Collections.Generic;

namespace BMDS20
{
    public class CRunParams: System.ICloneable
    {
        private eToDo  whatTodo;
        private eLastAct doneWhat;
        private string sModelName="";
        private string sModelGroup = "";
        private string sDataFilename="";
        private string sOptionFilename="";
        private string sCaption = "";
        private Dictionary<string, List<string>> dataMap = new Dictionary<string, List<string>>();
        /// <summary>
        /// The last action and the caption are not set here, and the map is kept as passed, so it
        /// may be null.
        /// </summary>
        public CRunParams(eToDo td, string mN, string mG, string dF, string oF, Dictionary<string, List<string>> dm)
        {
            whatTodo = td;
            sModelName = mN;
            sModelGroup = mG;
            sDataFilename = dF;
            sOptionFilename = oF;
            dataMap = dm;

        }
        public object Clone()
        {
            // The copy shares the same dictionary and lists with the original, so changes to their
            // contents show in both.
            return this.MemberwiseClone(); // assuming only a shallow copy is needed
        }
        public eToDo doWhat { get { return whatTodo; } set { whatTodo = value; } }
        public eLastAct DoneWhat { get { return doneWhat; } set { doneWhat = value; } }
        public Dictionary<string, List<string>> Datamap { get { return dataMap; } set { dataMap = value; } }
     
        public string ModelName { get { return sModelName; } set { sModelName = value; } }
        public string ModelGroup { get { return sModelGroup; } set { sModelGroup = value; } }
        public string DaxFile { get { return sDataFilename; } set { sDataFilename = value; } }
        public string OptionFile { get { return sOptionFilename; } set { sOptionFilename = value; } }
        public bool daxExist()
        {
            // A null or empty path gives false without checking the file system.
            if (isEmptyDataFile()) return false;

            return System.IO.File.Exists(sDataFilename);
        }
        public bool optionExist()
        {
            if (isEmptyOptFile()) return false;

            return System.IO.File.Exists(OptionFile);
        }
        public int DMCount()
        {
            // A null map counts as zero entries.
            if (dataMap!= null) return dataMap.Count;
            return 0;
        }
        public bool isEmptyDataFile()
        {
            return  string.IsNullOrEmpty(sDataFilename);
        }
        public bool isEmptyOptFile()
        {

            return string.IsNullOrEmpty(OptionFile);
        }
        public string Caption { get { return sCaption; } set { sCaption = value; } }
    }
}
