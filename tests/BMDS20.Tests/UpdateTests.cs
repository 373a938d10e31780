/*
 * Serves a fake update site on loopback from a background thread, answering .zip paths with a stub
 * zip and every other path with a version line built from Build and the port. UpdateTests shares
 * one site across the class through IClassFixture, and its constructor resets Build and the update
 * Settings before each test. The tests construct NotifyUpdate and close or click its windows to
 * check when the notification opens. They also check the up-to-date and unreachable messages and
 * what the download, install and decline choices leave behind.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BMDS20;
using BMDS20.Properties;
using Xunit;

/// <summary>
/// An update site on 127.0.0.1 that the tests start: the version line and the zip that it names.
/// </summary>
public sealed class UpdateSite : IDisposable
{
    readonly HttpListener listener = new HttpListener();
    /// <summary>
    /// Chosen once per site, before the listener binds it.
    /// </summary>
    public readonly int Port = FreePort();
    /// <summary>
    /// The build number at the head of the version line; tests set "270" to offer an update and
    /// "260" for none.
    /// </summary>
    public string Build = "270";

    public UpdateSite()
    {
        listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
        listener.Start();
        // A background thread, so the serving loop does not keep the test process alive.
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public string Url { get { return "http://127.0.0.1:" + Port + "/version.txt"; } }

    public static int FreePort()
    {
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        // Binding to port 0 lets the system pick an unused port, which is read and then released
        // for the HTTP listener or, in one test, left with nothing listening.
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        return port;
    }

    void Serve()
    {
        try
        {
            while (true)
            {
                // Blocks until a request arrives; once Dispose stops the listener this throws, and
                // the catch ends the loop.
                HttpListenerContext context = listener.GetContext();
                // The version line has the form "<Build> 2.7 Update270 <zip url>", with the zip
                // url pointing back at this site, so download requests are answered by this same
                // loop.
                byte[] body = context.Request.Url.AbsolutePath.EndsWith(".zip")
                    ? File.ReadAllBytes(Path.Combine(TestFiles.Repo, "stubs", "update-site", "update270.zip"))
                    : Encoding.ASCII.GetBytes(Build + " 2.7 Update270 http://127.0.0.1:" + Port + "/update270.zip");
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }
        catch (Exception)
        {
            // the listener was stopped
        }
    }

    public void Dispose()
    {
        listener.Stop();
    }
}

public class UpdateTests : IClassFixture<UpdateSite>
{
    readonly UpdateSite site;

    /// <summary>
    /// xUnit builds a new test class object for each test, so this reset runs before every test and
    /// undoes the Build and Settings changes of the last one.
    /// </summary>
    public UpdateTests(UpdateSite site)
    {
        this.site = site;
        site.Build = "270";
        Settings.Default.sUpdateURL = site.Url;
        Settings.Default.updateCheck = "Startup";
        Settings.Default.skipUpdate = false;
    }

    /// <summary>
    /// Startup checks each time, Weekly only when more than a week has passed (8 days yes, 2 no),
    /// skipUpdate suppresses the window, and build 260 is not offered.
    /// </summary>
    [Theory]
    [InlineData("Startup", 0, false, "270", true)]
    [InlineData("Weekly", 8, false, "270", true)]
    [InlineData("Weekly", 2, false, "270", false)]
    [InlineData("Startup", 0, true, "270", false)]
    [InlineData("Startup", 0, false, "260", false)]
    public void WindowOpensForNewerBuildWhenCheckIsDue(string interval, int daysSinceCheck, bool skip, string build, bool opens)
    {
        site.Build = build;
        Settings.Default.updateCheck = interval;
        Settings.Default.skipUpdate = skip;
        Settings.Default.lastUpdateCheck = DateTime.Now.AddDays(-daysSinceCheck);
        var windows = TestFiles.ClosingWindows(() => new NotifyUpdate(false));
        Assert.Equal(opens ? new[] { "Update Notification" } : new string[0], windows.ConvertAll(w => w.Split(':')[0]));
        // In every row, including those where no window opens, the last-check time is expected to
        // be set to about now.
        Assert.True(DateTime.Now - Settings.Default.lastUpdateCheck < TimeSpan.FromMinutes(1));
    }

    [Fact]
    public void UpToDateAndUnreachableSiteAreSaid()
    {
        site.Build = "260";
        // With a forced check and an older build, a message box says the version is the most
        // recent.
        Assert.Contains("most recent version", TestFiles.ClosingWindows(() => new NotifyUpdate(true))[0]);

        // A free port with nothing listening makes the check fail; the start with no arguments
        // still exits 0 and shows exactly one window.
        Settings.Default.sUpdateURL = "http://127.0.0.1:" + UpdateSite.FreePort() + "/version.txt";
        int exit = -1;
        string output;
        var windows = TestFiles.ClosingWindows(() => exit = TestFiles.Start(out output));
        Assert.Equal(0, exit);
        Assert.Contains("could not check for the latest version", Assert.Single(windows));
    }

    /// <summary>
    /// Opens the notification (build 270 is offered), selects the radio button with the given
    /// control name and clicks OK, returning the window.
    /// </summary>
    static Form ChooseAndClickOk(string choice)
    {
        new NotifyUpdate(false);
        Form window = TestFiles.OpenForm("Update Notification");
        ((RadioButton)window.Controls.Find(choice, true)[0]).Checked = true;
        ((Button)window.Controls.Find("okBtn", true)[0]).PerformClick();
        return window;
    }

    [Fact]
    public void DownloadNowLeavesZipInTemp()
    {
        string zip = Path.Combine(TestFiles.Home, "Temp", "update270.zip");
        File.Delete(zip);
        ChooseAndClickOk("nowRadioBtn");
        // The download runs while a "Downloading Update" window is open; messages are pumped until
        // it closes.
        TestFiles.PumpUntil(() => TestFiles.OpenForm("Downloading Update") == null);
        Assert.Equal(File.ReadAllBytes(Path.Combine(TestFiles.Repo, "stubs", "update-site", "update270.zip")), File.ReadAllBytes(zip));
        Assert.Equal(0, Application.OpenForms.Count);
    }

    [Fact]
    public void DownloadAndInstallUnzipsBesideHomeAndSaysWhere()
    {
        // Trimming the trailing slash makes GetParent give the folder above home rather than home
        // itself.
        string above = Directory.GetParent(TestFiles.Home.TrimEnd('/')).FullName;
        // The folder is named after the version line's third field and sits beside home.
        string installed = Path.Combine(above, "Update270");
        if (Directory.Exists(installed)) Directory.Delete(installed, true);
        ChooseAndClickOk("installNowBtn");
        TestFiles.PumpUntil(() => TestFiles.OpenForm("Installation Complete") != null);
        Form done = TestFiles.OpenForm("Installation Complete");
        string text = TestFiles.Text(done);
        done.Close();
        Assert.Contains("installed in " + installed + ".", text);
        Assert.Contains("Open the ReadMe file", text);
        Assert.True(File.Exists(Path.Combine(installed, "ReadMe_2.7.pdf")));
    }

    [Fact]
    public void DoNotDownloadPutsLastCheckSixtyDaysBack()
    {
        ChooseAndClickOk("noDLRadioBtn");
        // Declining sets the last check 60 days back, allowed a tenth of a day either way.
        Assert.InRange((DateTime.Now - Settings.Default.lastUpdateCheck).TotalDays, 59.9, 60.1);
        Assert.Equal(0, Application.OpenForms.Count);
    }
}
