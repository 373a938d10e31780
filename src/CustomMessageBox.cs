/*
 * Shows a modeless message window with a checkbox. The constructor calls Show, so it returns at
 * once. OK opens the given file only when the box is checked, reports a failed start in a message
 * box, and closes the window either way.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace BMDS20
{
    /// <summary>
    /// A message with a checkbox; OK with the box checked opens the file.
    /// </summary>
    public partial class CustomMessageBox : Form
    {
        private string sFile;

        public CustomMessageBox(string sText, string sCaption, string sChkboxText, string sFile)
        {
            InitializeComponent();
            this.Text = sCaption;
            this.msgLbl.Text = sText;
            this.openChkBox.Text = sChkboxText;
            this.sFile = sFile;
            this.Show();
        }

        private void okBtn_Click(object sender, EventArgs e)
        {
            if (openChkBox.Checked)
            {
                try
                {
                    // Process.Start with a file path opens it with the program the system links to
                    // it.
                    Process.Start(sFile);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "File Error");
                }
            }
            this.Close();
        }
    }
}
