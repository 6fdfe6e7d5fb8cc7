/*
 * Tests the updater end to end against three folders under a per-instance temp root: client holds
 * the installed files and local.xml, server holds the newer file and the remote listing, and xml
 * is where the saved settings are read back from. Prepare writes both listings, builds the updater
 * with a folder-backed downloader and requires init to succeed. Each test then drives check,
 * update and SaveLocalSettings and asserts on file contents and versions. xUnit makes a new
 * instance for each test, so each test gets its own root, which Dispose removes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SELVEVIA.Tools.LibUpdater;
using Xunit;

namespace ObreTo.Tests
{
    public class LibUpdaterTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no dashes, so separate test instances don't
        /// share a folder.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "libupd-" + Guid.NewGuid().ToString("N"));
        private string Client { get { return Path.Combine(root, "client"); } }
        private string Xml { get { return Path.Combine(root, "xml"); } }
        private string Server { get { return Path.Combine(root, "server"); } }

        /// <summary>Reads the remote XML and the files from a folder, as the server's Update service does;
        /// BreaksOff: a download that stops after the first byte, as the Downloaders' stream copy does when the line drops;
        /// Fails: the local copy can't be written, as on a full disk.</summary>
        private class FolderDownloader : DownloadProgress
        {
            public bool BreaksOff, Fails;
            public override Stream GetRemoteXmlFile(string path) { return File.OpenRead(path); }
            public override bool startDownload(string localPath, DownloadFileInfo file)
            {
                // Throwing rather than returning false checks that update still ends and reports
                // failure when the downloader itself fails.
                if (Fails) throw new IOException("disk full");
                if (BreaksOff)
                {
                    // Leaves a one-character file ("n" from "new") at the download target, so the
                    // test can check that a partial file does not replace the client's copy.
                    File.WriteAllText(localPath, File.ReadAllText(file.Path).Substring(0, 1));
                    return false;
                }
                File.Copy(file.Path, localPath, true);
                return true;
            }
        }

        public LibUpdaterTests()
        {
            Directory.CreateDirectory(Client);
            Directory.CreateDirectory(Xml);
            Directory.CreateDirectory(Server);
        }

        /// <summary>
        /// The recursive delete also removes everything the updater wrote under root.
        /// </summary>
        public void Dispose() { Directory.Delete(root, true); }

        private AutoUpdater Prepare(string localVersion, string remoteVersion, bool breaksOff = false, bool fails = false)
        {
            File.WriteAllText(Path.Combine(Client, "a.dll"), "old");
            File.WriteAllText(Path.Combine(Server, "a.dll"), "new");
            // gone.dll is listed locally but absent from the remote sector; the first test's
            // Single assertion requires the saved settings to drop it.
            File.WriteAllText(Path.Combine(Client, "local.xml"), "<LocalSettings remoteUrl=\"" + Server + "\"><LocalFiles>" +
                "<LocalFile path=\"a.dll\" version=\"" + localVersion + "\" sector=\"CLIENT\"/>" +
                "<LocalFile path=\"gone.dll\" version=\"1.0.0.0\" sector=\"CLIENT\"/></LocalFiles></LocalSettings>");
            // The size of 3 matches the three bytes of "new".
            File.WriteAllText(Path.Combine(Server, "AutoUpdater.remote"), "<RemoteSettings><RemoteFiles><Sector name=\"CLIENT\">" +
                "<RemoteFile path=\"a.dll\" version=\"" + remoteVersion + "\" size=\"3\"/></Sector></RemoteFiles></RemoteSettings>");
            var updater = new AutoUpdater(null, new FolderDownloader { BreaksOff = breaksOff, Fails = fails });
            Assert.True(updater.init("local.xml", Client, "CLIENT", Xml, "AutoUpdater.remote"));
            return updater;
        }

        [Fact]
        public void Update_DownloadsTheNewerFileAndSavesItsVersion()
        {
            var updater = Prepare("1.0.0.0", "1.2.0.0");

            Assert.True(updater.check("CLIENT"));
            Assert.True(updater.update("CLIENT", string.Empty));
            Assert.True(updater.SaveLocalSettings());

            Assert.Equal("new", File.ReadAllText(Path.Combine(Client, "a.dll")));
            var saved = new LocalSettings(Path.Combine(Xml, "local.xml"), Client);
            // Only a.dll remains in the saved listing, now with the remote version.
            Assert.Equal("1.2.0.0", saved.LocalFiles.Single().Version);
            Assert.Equal("a.dll", updater.DownloadedFiles.Single().LocalPath);
        }

        [Fact]
        public void Update_ADownloadBrokenOffOrFailedLeavesTheOldFile()
        {
            var updater = Prepare("1.0.0.0", "1.2.0.0", true);

            Assert.False(updater.update("CLIENT", string.Empty));
            Assert.Equal("old", File.ReadAllText(Path.Combine(Client, "a.dll")));

            // Calling Prepare again rewrites the same files under the same root, so a.dll is "old"
            // again before the failing run.
            var failing = Prepare("1.0.0.0", "1.2.0.0", fails: true);
            // Running update on a pool thread with a 30-second Wait turns a hang into a test
            // failure instead of blocking the whole run.
            var update = System.Threading.Tasks.Task.Run(() => failing.update("CLIENT", string.Empty));
            Assert.True(update.Wait(30000), "the update waits forever for a download that failed");
            Assert.False(update.Result);
            Assert.Equal("old", File.ReadAllText(Path.Combine(Client, "a.dll")));
        }

        [Fact]
        public void Check_FindsNothingWhenVersionsAreEqualOrTheSectorIsOther()
        {
            var updater = Prepare("1.2.0.0", "1.2.0.0");

            Assert.False(updater.check("CLIENT"));
            // UPDATER is not a sector in the remote listing, so there is nothing to find there.
            Assert.False(updater.check("UPDATER"));
            Assert.False(updater.update("CLIENT", string.Empty));
            Assert.Equal("old", File.ReadAllText(Path.Combine(Client, "a.dll")));
        }
    }
}
