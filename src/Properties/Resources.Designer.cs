namespace BMDS20.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("BMDS20.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// This build's number, compared with the update site's.
        /// </summary>
        internal static string sBuild
        {
            get
            {
                return ResourceManager.GetString("sBuild");
            }
        }

        /// <summary>
        /// The Installation Complete message; {0} is the install folder.
        /// </summary>
        internal static string sInstallMsg
        {
            get
            {
                return ResourceManager.GetString("sInstallMsg");
            }
        }

        /// <summary>
        /// The text of the Installation Complete message's checkbox.
        /// </summary>
        internal static string sInstallChkbox
        {
            get
            {
                return ResourceManager.GetString("sInstallChkbox");
            }
        }
    }
}
