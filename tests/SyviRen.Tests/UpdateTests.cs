using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace SyviRen.Tests
{
    /// <summary>
    /// Runs the update check against the stand-in server (stubs/UpdateServer), which serves a
    /// folder of each test's own with the version file the test writes.
    /// </summary>
    public class UpdateTests : IDisposable
    {
        private string stFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public UpdateTests()
        {
            Directory.CreateDirectory(Path.Combine(stFolder, "staticfiles"));
            UpdateServer("start " + stFolder);
        }

        public void Dispose()
        {
            UpdateServer("stop");
            Directory.Delete(stFolder, true);
        }

        private static void UpdateServer(string args)
        {
            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/UpdateServer/update-server");
            Process server = Process.Start(new ProcessStartInfo("bash", script + " " + args) { UseShellExecute = false });
            server.WaitForExit();
            Assert.Equal(0, server.ExitCode);
        }

        private void WriteVersion(string version)
        {
            File.WriteAllText(Path.Combine(stFolder, "staticfiles", "ZENSAVIO_ver.txt"),
                "\n\n\n\n\nLatest version: " + version + "\nhttps://www.product-updates.example/ZensavioPCReport.zip\n");
        }

        [Fact]
        public void CheckForUpdatesAnnouncesANewerVersion()
        {
            WriteVersion("610.0022.018");
            using (FormDriver driver = new FormDriver())
            {
                // Auto check is on by default, so the start-up check may have spoken already.
                driver.Dialogs.Clear();
                // The timer closes the box, which answers Cancel: Process.Start is not reached.
                driver.Click("checkForUpdatesToolStripMenuItem_Click");
                Assert.Equal(new[] { "ZENSAVIO PC Report update check.: New Zensavio PC Report available. OK Cancel " }, driver.Dialogs);
            }
        }

        [Fact]
        public void CheckForUpdatesSaysUpToDateOnlyWhenAsked()
        {
            WriteVersion(Form1.stProgramVersion);
            using (FormDriver driver = new FormDriver())
            {
                driver.Call("checkForUpdates", 0);
                Assert.Empty(driver.Dialogs);
                driver.Click("checkForUpdatesToolStripMenuItem_Click");
                Assert.Equal(new[] { "ZENSAVIO PC Report update check.: ZENSAVIO PC Report is up to date. OK " }, driver.Dialogs);
            }
        }

        [Fact]
        public void CheckForUpdatesReportsAFailedDownloadOnlyWhenAsked()
        {
            // The host answers, but serves no version file.
            using (FormDriver driver = new FormDriver())
            {
                driver.Dialogs.Clear();
                driver.Call("checkForUpdates", 0);
                Assert.Empty(driver.Dialogs);
                driver.Click("checkForUpdatesToolStripMenuItem_Click");
                Assert.Equal(new[] { "ZENSAVIO PC Report update check.: Problem connecting to www.product-updates.example OK " }, driver.Dialogs);
            }
        }
    }
}
