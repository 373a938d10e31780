namespace BMDS20.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool bSummaryReportToolStripMenuItemChecked
        {
            get
            {
                return ((bool)(this["bSummaryReportToolStripMenuItemChecked"]));
            }
            set
            {
                this["bSummaryReportToolStripMenuItemChecked"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool bStatusBarToolStripMenuItem
        {
            get
            {
                return ((bool)(this["bStatusBarToolStripMenuItem"]));
            }
            set
            {
                this["bStatusBarToolStripMenuItem"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool bToolBarToolStripMenuItem
        {
            get
            {
                return ((bool)(this["bToolBarToolStripMenuItem"]));
            }
            set
            {
                this["bToolBarToolStripMenuItem"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public int nDefRows
        {
            get
            {
                return ((int)(this["nDefRows"]));
            }
            set
            {
                this["nDefRows"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public int nDefCols
        {
            get
            {
                return ((int)(this["nDefCols"]));
            }
            set
            {
                this["nDefCols"] = value;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("(555)010-0000")]
        public string sPhone
        {
            get
            {
                return ((string)(this["sPhone"]));
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("End Points")]
        public string sReportGrouping
        {
            get
            {
                return ((string)(this["sReportGrouping"]));
            }
            set
            {
                this["sReportGrouping"] = value;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Example Contractor Program")]
        public string sAuthor
        {
            get
            {
                return ((string)(this["sAuthor"]));
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("empty")]
        public string sSessionPath
        {
            get
            {
                return ((string)(this["sSessionPath"]));
            }
            set
            {
                this["sSessionPath"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("empty")]
        public string sDataPath
        {
            get
            {
                return ((string)(this["sDataPath"]));
            }
            set
            {
                this["sDataPath"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("empty")]
        public string sOptionPath
        {
            get
            {
                return ((string)(this["sOptionPath"]));
            }
            set
            {
                this["sOptionPath"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool bTested
        {
            get
            {
                return ((bool)(this["bTested"]));
            }
            set
            {
                this["bTested"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int nConfigRun
        {
            get
            {
                return ((int)(this["nConfigRun"]));
            }
            set
            {
                this["nConfigRun"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("empty")]
        public string sOutputPath
        {
            get
            {
                return ((string)(this["sOutputPath"]));
            }
            set
            {
                this["sOutputPath"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("empty")]
        public string sTemporaryPath
        {
            get
            {
                return ((string)(this["sTemporaryPath"]));
            }
            set
            {
                this["sTemporaryPath"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("105")]
        public int NFILELENGTH
        {
            get
            {
                return ((int)(this["NFILELENGTH"]));
            }
            set
            {
                this["NFILELENGTH"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("254")]
        public int MAX_LENGTH
        {
            get
            {
                return ((int)(this["MAX_LENGTH"]));
            }
            set
            {
                this["MAX_LENGTH"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("empty")]
        public string sPlotPath
        {
            get
            {
                return ((string)(this["sPlotPath"]));
            }
            set
            {
                this["sPlotPath"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("empty")]
        public string sTenPath
        {
            get
            {
                return ((string)(this["sTenPath"]));
            }
            set
            {
                this["sTenPath"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("empty")]
        public string sTumPath
        {
            get
            {
                return ((string)(this["sTumPath"]));
            }
            set
            {
                this["sTumPath"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int nAccessCnt
        {
            get
            {
                return ((int)(this["nAccessCnt"]));
            }
            set
            {
                this["nAccessCnt"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WindowsOS
        {
            get
            {
                return ((string)(this["WindowsOS"]));
            }
            set
            {
                this["WindowsOS"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Weekly")]
        public string updateCheck
        {
            get
            {
                return ((string)(this["updateCheck"]));
            }
            set
            {
                this["updateCheck"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2.6")]
        public string lastUpdateVer
        {
            get
            {
                return ((string)(this["lastUpdateVer"]));
            }
            set
            {
                this["lastUpdateVer"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2015-01-01")]
        public global::System.DateTime lastUpdateCheck
        {
            get
            {
                return ((global::System.DateTime)(this["lastUpdateCheck"]));
            }
            set
            {
                this["lastUpdateCheck"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool skipUpdate
        {
            get
            {
                return ((bool)(this["skipUpdate"]));
            }
            set
            {
                this["skipUpdate"] = value;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("20000")]
        public int waitMax
        {
            get
            {
                return ((int)(this["waitMax"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int waitInterval
        {
            get
            {
                return ((int)(this["waitInterval"]));
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool FirstRun
        {
            get
            {
                return ((bool)(this["FirstRun"]));
            }
            set
            {
                this["FirstRun"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://updates.example/bmds/BMDSVERSION2.txt")]
        public string sUpdateURL
        {
            get
            {
                return ((string)(this["sUpdateURL"]));
            }
            set
            {
                this["sUpdateURL"] = value;
            }
        }
    }
}
