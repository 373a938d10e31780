using System;

namespace BMDS20
{
    /// <summary>
    /// Helpers shared by the models, the column memory and the update window.
    /// </summary>
    public static class CMiscellaneous
    {
        /// <summary>
        /// The program's folder, with a trailing separator.
        /// </summary>
        public static string getBMDS_HOME()
        {
            string sHome = AppDomain.CurrentDomain.BaseDirectory;
            return sHome.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()) ? sHome : sHome + System.IO.Path.DirectorySeparatorChar;
        }

        public static string replSpaceWithUnderscore(string s)
        {
            return s.Replace(' ', '_');
        }

        /// <summary>
        /// Turns each delimiter into '/' and drops a trailing '/', so that the parent of the result
        /// is the folder above.
        /// </summary>
        public static string convBS2Slash(string s, char[] delimiters)
        {
            foreach (char c in delimiters)
            {
                s = s.Replace(c, '/');
            }
            return s.TrimEnd('/');
        }

        /// <summary>
        /// The model of that name on the data and option files, or null when no model has that name.
        /// </summary>
        public static CBMDSModel createModel(string sModelName, string sDataFile, string sOptionFile)
        {
            switch (sModelName)
            {
                case "Gamma":
                    return new CGamma(sDataFile, sOptionFile);
                case "Dichotomous-Hill":
                    return new CDichoHill(sDataFile, sOptionFile);
                case "Rai_and_Van_Ryzin":
                    return new CRaiVR(sDataFile, sOptionFile);
                case "Logistic":
                case "Probit":
                case "Weibull":
                case "Quantal-Linear":
                case "Multistage":
                    CDichotomous model = new CDichotomous(sDataFile, sOptionFile);
                    model.ModelName = sModelName;
                    return model;
            }
            return null;
        }
    }
}
