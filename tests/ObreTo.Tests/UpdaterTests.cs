using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using SELVEVIA.Tools.LibUpdater;
using Xunit;

namespace ObreTo.Tests
{
    /// <summary>UpdaterObreTo run as its own process against the server stand-in</summary>
    [Collection("Server")]
    public class UpdaterTests : IDisposable
    {
        private readonly ServerFixture server;
        /// <summary>
        /// A Guid in "N" format gives each test instance its own folder, so tests never see each
        /// other's client files.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "updater-" + Guid.NewGuid().ToString("N"));
        private string Client { get { return Path.Combine(root, "client"); } }
        private string Xml { get { return Path.Combine(root, "xml"); } }

        public UpdaterTests(ServerFixture server)
        {
            this.server = server;
            Directory.CreateDirectory(Client);
            Directory.CreateDirectory(Xml);
            // The server folders are shared by the whole "Server" collection, so these calls may
            // find the folders already there.
            Directory.CreateDirectory(Path.Combine(server.UpdateFolder, "xml", "ObreTo"));
            Directory.CreateDirectory(Path.Combine(server.UpdateFolder, "ObreTo"));
            // The three characters of "new" match the size="3" that Publish declares.
            File.WriteAllText(Path.Combine(server.UpdateFolder, "ObreTo", "ObreTo.exe"), "new");
            File.WriteAllText(Path.Combine(Client, "ObreTo.exe"), "old");
            // remoteUrl "ObreTo" names the server subfolders created above, and the sector
            // "CLIENT" must match the sector in the published manifest.
            File.WriteAllText(Path.Combine(Xml, "local.xml"), "<LocalSettings remoteUrl=\"ObreTo\"><LocalFiles>" +
                "<LocalFile path=\"ObreTo.exe\" version=\"1.0.0.0\" sector=\"CLIENT\"/></LocalFiles></LocalSettings>");
        }

        /// <summary>
        /// Only the per-test root is deleted, so files written to the server folder are left
        /// behind.
        /// </summary>
        public void Dispose() { Directory.Delete(root, true); }

        private void Publish(string version)
        {
            // The manifest is overwritten on every call, so the last version published is the one
            // the updater sees.
            File.WriteAllText(Path.Combine(server.UpdateFolder, "xml", "ObreTo", "AutoUpdater.remote"),
                "<RemoteSettings><RemoteFiles><Sector name=\"CLIENT\"><RemoteFile path=\"ObreTo.exe\" version=\"" + version +
                "\" size=\"3\"/></Sector></RemoteFiles></RemoteSettings>");
        }

        private void RunUpdater(params string[] args)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdaterObreTo.exe");
            // Each argument is wrapped in quotes so that temporary paths containing spaces still
            // reach the process as single arguments.
            var start = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\""))) { UseShellExecute = false };
            // The test fails if the process has not exited within two minutes. The exit code is
            // not checked, so results are judged only by the files and the log.
            using (var process = Process.Start(start))
                Assert.True(process.WaitForExit(120000));
        }

        private string LocalVersion()
        {
            // Single throws unless local.xml still lists exactly one file.
            return new LocalSettings(Path.Combine(Xml, "local.xml"), Client).LocalFiles.Single().Version;
        }

        [Fact]
        public void Updater_DownloadsTheNewerClientAndSavesItsVersion()
        {
            Publish("1.1.0.0");

            RunUpdater(Client, "local.xml", "CLIENT", "ObreTo.exe", "CLIENT", Xml, "AutoUpdater.remote");

            Assert.Equal("new", File.ReadAllText(Path.Combine(Client, "ObreTo.exe")));
            Assert.Equal("1.1.0.0", LocalVersion());
            // This log line is the only evidence from the process that it took the update path.
            Assert.Contains("Update applied to Client [ver.1.1.0.0]", File.ReadAllText(server.LogFile));
        }

        [Fact]
        public void Updater_LeavesTheFolderWhenArgumentsAreMissing()
        {
            Publish("1.1.0.0");
            // Only three of the seven arguments are passed, so the client file and its version
            // must stay unchanged.
            RunUpdater(Client, "local.xml", "CLIENT");

            Assert.Equal("old", File.ReadAllText(Path.Combine(Client, "ObreTo.exe")));
            Assert.Equal("1.0.0.0", LocalVersion());
        }

        [Fact]
        public void ClientUpdate_ObreTosDownloaderUpdatesTheUpdaterSector()
        {
            // StarterServiceModel.StartUpdate: AutoUpdater over ObreTo's Downloader (Update service) for the updater's sector
            Directory.CreateDirectory(Path.Combine(server.UpdateFolder, "Cliente"));
            // Five characters of content, to match size="5" in the manifest below.
            File.WriteAllText(Path.Combine(server.UpdateFolder, "Cliente", "UpdaterObreTo.exe"), "nuovo");
            File.WriteAllText(Path.Combine(server.UpdateFolder, "Cliente", "AutoUpdater.remote"), "<RemoteSettings><RemoteFiles>" +
                "<Sector name=\"UPDATER\"><RemoteFile path=\"UpdaterObreTo.exe\" version=\"2.0.0.0\" size=\"5\"/></Sector></RemoteFiles></RemoteSettings>");
            File.WriteAllText(Path.Combine(Client, "UpdaterObreTo.exe"), "vecchio");
            File.WriteAllText(Path.Combine(Client, "updater.xml"), "<LocalSettings remoteUrl=\"Cliente\"><LocalFiles>" +
                "<LocalFile path=\"UpdaterObreTo.exe\" version=\"1.0.0.0\" sector=\"UPDATER\"/></LocalFiles></LocalSettings>");
            // The Downloader type is found by reflection in the assembly that contains
            // StarterServiceModel. Passing true lets a non-public constructor be used.
            var downloader = (IDownloader)Activator.CreateInstance(typeof(ObreTo.Model.StarterServiceModel).Assembly.GetType("ObreTo.Utilities.Downloader"), true);

            var update = new AutoUpdater(null, downloader);
            // init, check and update are called in that order, and each one must report success
            // before the file is replaced.
            Assert.True(update.init("updater.xml", Client, "UPDATER", Xml, "AutoUpdater.remote"));
            Assert.True(update.check("UPDATER"));
            Assert.True(update.update("UPDATER", string.Empty));

            Assert.Equal("nuovo", File.ReadAllText(Path.Combine(Client, "UpdaterObreTo.exe")));
        }
    }
}
