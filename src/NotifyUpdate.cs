/*
 * Checks for an update, asks the user what to do, and installs it. The update URL returns a
 * space-separated record, which fills static fields. Its build number is compared with the local
 * build, and the update-interval setting decides whether to prompt. When a prompt is due, the form
 * shows the version and paths, and on Ok either starts a download or backdates the last check. The
 * static fields must be filled by a check before downloadUpdate or unzipInstall run. unzipInstall
 * extracts the archive beside the home folder with an external unzip program.
 */
using System;
using System.Windows.Forms;
using System.IO;
using BMDS20.Properties;
using System.Net;
using System.Diagnostics;

namespace BMDS20
{
    public partial class NotifyUpdate : Form
    {
        /// <summary>
        /// These are static, so values read by one instance's check stay available to the static
        /// download and install methods.
        /// </summary>
        static string newVer, zipURL;
        string build;
        static string folderName;
        public static bool downloadLater, ForceInstall, ForceDownload;

        public NotifyUpdate(bool msgbox)
        {
            // Controls are created only when a prompt is due; otherwise the instance is never
            // initialized or shown.
            if (getNewVersion(msgbox))
            {
                InitializeComponent();
                this.nowRadioBtn.Checked = true;
                this.updateVerLbl.Text = newVer;
                this.fileLocTBox.Text = CMiscellaneous.getBMDS_HOME() + "Temp";
                char[] deli = { '\\' };
                // The install location is the parent of the home folder joined with the folder
                // name from the update record.
                this.installLocTBox.Text = Path.Combine(System.IO.Directory.GetParent(CMiscellaneous.convBS2Slash(CMiscellaneous.getBMDS_HOME(), deli)).ToString(), NotifyUpdate.folderName);
                this.Show();
                this.BringToFront();
            }

        }

        //Gets the time since the last update check was performed
        private TimeSpan timeSinceCheck()
        {
            DateTime lastChk = Settings.Default.lastUpdateCheck;
            return DateTime.Now - lastChk;
        }

        public bool getNewVersion(bool msgbox)
        {
            //set variables
            build = checkUpdate();
            // A true ForceDownload makes the prompt due whatever the interval setting is.
            bool downloadChk = ForceDownload;

            //Check or force check for updates
            string checkSet = Settings.Default.updateCheck;//Get Update Interval setting
            // Any setting other than the three handled here leaves downloadChk at ForceDownload.
            if (checkSet.Equals("Startup"))
            {
                downloadChk = true;
            }
            else if (checkSet.Equals("Weekly"))
            {
                TimeSpan week = new TimeSpan(7, 0, 0, 0, 0);
                // A check 8 days ago gives 8 > 7 and prompts; exactly 7 days does not, because the
                // comparison is strict.
                if (timeSinceCheck() > week)
                {
                    downloadChk = true;
                }
            }
            else if (checkSet.Equals("Monthly"))
            {
                TimeSpan month = new TimeSpan(30, 0, 0, 0, 0);
                if (timeSinceCheck() > month)
                {
                    downloadChk = true;
                }
            }

            //update last time checked for updates
            Settings.Default.lastUpdateCheck = DateTime.Now;

            //Compare build numbers
            int localBuild, onlineBuild;
            // TryParse leaves 0 on failure, so an unreadable online build becomes 0 and is treated
            // as not newer.
            int.TryParse(Resources.sBuild, out localBuild);
            int.TryParse(build, out onlineBuild);
            // Null means checkUpdate already reported a failure, so no second message is shown.
            if (build == null)
            {
                return false;
            }
            else if (onlineBuild <= localBuild)//local build is latest version
            {
                if (msgbox)
                {
                    MessageBox.Show("You are running the most recent version of BMDS available.");
                }
            }
            else if (onlineBuild > localBuild)//new version is available
            {
                // skipUpdate suppresses the prompt even when a newer build exists.
                if (downloadChk && !Settings.Default.skipUpdate)//should we prompt
                {
                    return true;
                }
            }
            return false;
        }

        private void okBtn_Click(object sender, EventArgs e)
        {
            this.Close();
            if (nowRadioBtn.Checked == true)
            {
                ForceInstall = false;
                ForceDownload = false;
                downloadUpdate();
            }
            else if (installNowBtn.Checked == true)
            {
                // Only ForceInstall changes here; ForceDownload keeps its current value.
                ForceInstall = true;
                downloadUpdate();
            }
            else if (noDLRadioBtn.Checked == true)
            {
                // Backdating by 60 days puts the last check past both the 7-day and 30-day
                // thresholds, so the next check prompts again.
                TimeSpan sixtyDays = new TimeSpan(60, 0, 0, 0, 0);
                Settings.Default.lastUpdateCheck = DateTime.Now - sixtyDays;
            }
        }

        public static void downloadUpdate()
        {
            // Does nothing until a successful check has set zipURL.
            if (zipURL != null)
            {
                Uri DLuri = new Uri(zipURL);
                // The local name is the last segment of the URL path; a path ending in
                // /files/BMDS.zip is saved as Temp\BMDS.zip under the home folder.
                string zipFile = CMiscellaneous.getBMDS_HOME() + "Temp\\" + Path.GetFileName(DLuri.LocalPath);
                new DownloadFileFrm(DLuri, zipFile);

            }
        }

        private string checkUpdate()
        {
            using (WebClient webClient = new WebClient())
            {
                try
                {
                    string webData = webClient.DownloadString(Settings.Default.sUpdateURL);
                    // The record needs at least four fields: build, version, folder and zip URL.
                    // split[3] is read first, so a shorter record throws before any field is
                    // assigned, and the catch returns null.
                    string[] split = webData.Split(' ');
                    zipURL = split[3];
                    folderName = split[2];
                    newVer = split[1];
                    build = split[0];

                    return build;
                }
                catch
                {
                    MessageBox.Show("BMDS could not check for the latest version.\nCheck your Internet connection and try again later.");
                    return null;
                }
            }
        }
        /// <summary>
        /// Needs zipURL from an earlier check; the archive path is derived the same way as in
        /// downloadUpdate.
        /// </summary>
        public static bool unzipInstall()
        {
            char[] deli = { '\\' };
            bool exited = true;
            string workDir = CMiscellaneous.getBMDS_HOME();
            Uri DLuri = new Uri(zipURL);
            string zipFile = CMiscellaneous.getBMDS_HOME() + "Temp\\" + Path.GetFileName(DLuri.LocalPath);
            string unzipLoc = System.IO.Directory.GetParent(CMiscellaneous.convBS2Slash(CMiscellaneous.getBMDS_HOME(), deli)).ToString();

            //Installation action
            ProcessStartInfo zipStartInfo = new ProcessStartInfo();
            zipStartInfo.RedirectStandardError = true;
            zipStartInfo.FileName = workDir + "unzip.exe";
            // Quotes are stripped from both paths before they are wrapped in quotes, so a stray
            // quote cannot split an argument.
            zipStartInfo.Arguments = " -o \"" + zipFile.Replace("\"", "") + "\"" + " -d " + "\"" + unzipLoc.Replace("\"", "") + "\"";
            zipStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            zipStartInfo.UseShellExecute = false;
            zipStartInfo.CreateNoWindow = true;

            Process zip = new Process();
            zip.StartInfo = zipStartInfo;
            zip.Start();
            // Waits at most 60000 ms (60 seconds), then kills the process if it is still running.
            exited = zip.WaitForExit(60000);
            if (!exited)
                zip.Kill();
            // Any text on standard error counts as failure, whatever the exit code.
            string error = zip.StandardError.ReadToEnd().Trim();
            zip.Dispose();

            if (!String.IsNullOrEmpty(error) || !exited)
            {

                MessageBox.Show("An error occurred while unzipping the update.");
                MessageBox.Show(error);
            }
            else
            {
                // For version 2.5 the file is ReadMe_2.5.pdf inside the new folder beside the home
                // folder.
                string readMe = System.IO.Directory.GetParent(CMiscellaneous.convBS2Slash(CMiscellaneous.getBMDS_HOME(), deli)).ToString() + "\\" + NotifyUpdate.folderName + "\\ReadMe_" + newVer + ".pdf";
                new CustomMessageBox(string.Format(Resources.sInstallMsg, Path.Combine(System.IO.Directory.GetParent(CMiscellaneous.convBS2Slash(CMiscellaneous.getBMDS_HOME(), deli)).ToString(), NotifyUpdate.folderName)),
                                                                "Installation Complete", Resources.sInstallChkbox, readMe);
            }
            // The result tells only whether unzip finished in time; a run that wrote errors still
            // returns true.
            return exited;
        }
    }
}
