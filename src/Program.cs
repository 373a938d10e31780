using System;
using System.Configuration;
using System.Threading;
using System.Windows.Forms;
using BMDS20.Properties;

namespace BMDS20
{
    /// <summary>
    /// What a run is asked to do.
    /// </summary>
    public enum eToDo
    {
        DFile,
    }

    /// <summary>
    /// What a run did last; the start records nothing here, so DoneWhat keeps its default.
    /// </summary>
    public enum eLastAct
    {
    }

    static class Program
    {
        /// <summary>
        /// With no arguments: the start-up update check, then the windows it opens. With a model
        /// name, a data file and an option file: writes that model's engine input file and
        /// remembers the data file's columns.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                new NotifyUpdate(false);
                while (Application.OpenForms.Count > 0)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                // Mono saves a setting that still holds its default as an empty value, which the next
                // start would read back; given its own value again, each is saved as it is.
                foreach (SettingsPropertyValue value in Settings.Default.PropertyValues)
                {
                    value.PropertyValue = value.PropertyValue;
                }
                Settings.Default.Save();
                return 0;
            }
            if (args.Length != 3)
            {
                Console.WriteLine("Usage: BMDS20.exe <model name> <data file> <option file>");
                return 1;
            }
            CRunParams runParams = new CRunParams(eToDo.DFile, args[0], "", args[1], args[2], null);
            if (!runParams.daxExist() || !runParams.optionExist())
            {
                string sMsg = runParams.daxExist() ? "Option file not found: " + runParams.OptionFile
                    : "Data file not found: " + runParams.DaxFile;
                Console.WriteLine(sMsg);
                new ErrorLog().LogMsg(sMsg);
                return 1;
            }
            CBMDSModel model = CMiscellaneous.createModel(runParams.ModelName, runParams.DaxFile, runParams.OptionFile);
            if (model == null)
            {
                Console.WriteLine("No model is named " + runParams.ModelName);
                return 1;
            }
            if (!model.DoDFile())
            {
                return 1;
            }
            CRemember remember = new CRemember();
            if (remember.readOption(runParams.ModelName, runParams.OptionFile, runParams.DaxFile) > 0)
            {
                remember.doRemember(CRemember.remind.save);
            }
            Console.WriteLine(model.DFilePath);
            return 0;
        }
    }
}
