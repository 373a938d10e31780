/*
 * Downloads one file to a given path, showing the path and a progress bar. Both WebClient events
 * are wired before the asynchronous download starts. The completion handler disposes the client,
 * then either reports an error or, when NotifyUpdate.ForceInstall is set, unzips and installs.
 * Closing the window lets Main's loop, which waits while any window is open, end.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace BMDS20
{
    /// <summary>
    /// Shows a download's progress while it saves the file; when the update is to be installed
    /// it unzips it once the download is done.
    /// </summary>
    public partial class DownloadFileFrm : Form
    {
        private WebClient webClient = new WebClient();

        public DownloadFileFrm(Uri uri, string sPath)
        {
            InitializeComponent();
            this.fileLbl.Text = sPath;
            // The Temp folder under the program folder is made whatever sPath is; CreateDirectory
            // does nothing when it already exists.
            Directory.CreateDirectory(CMiscellaneous.getBMDS_HOME() + "Temp");
            webClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(webClient_DownloadProgressChanged);
            webClient.DownloadFileCompleted += new AsyncCompletedEventHandler(webClient_DownloadFileCompleted);
            this.Show();
            webClient.DownloadFileAsync(uri, sPath);
        }

        private void webClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            this.progressBar.Value = e.ProgressPercentage;
        }

        private void webClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            webClient.Dispose();
            if (e.Error != null)
            {
                MessageBox.Show("The update could not be downloaded.\n" + e.Error.Message, "Download Error");
            }
            else if (NotifyUpdate.ForceInstall)
            {
                NotifyUpdate.unzipInstall();
            }
            this.Close();
        }
    }
}
