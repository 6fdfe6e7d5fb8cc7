/*
 * Snapshot of a RemoteFile to fetch: the constructor copies its fields, taking Path from
 * RemoteFile.Path, so it holds the server location.
 */
namespace SELVEVIA.Tools.LibUpdater
{
    /// <summary>
    /// File da scaricare dal server
    /// </summary>
    public class DownloadFileInfo
    {
        public string Name { get; private set; }
        public int Size { get; private set; }
        public string LocalPath { get; private set; }
        public string Path { get; private set; }
        public string Version { get; private set; }
        public string Sector { get; set; }

        public DownloadFileInfo(RemoteFile remote)
        {
            // Name is only the file-name part of the local path, so bin/app.dll gives app.dll.
            Name = System.IO.Path.GetFileName(remote.LocalPath);
            Size = remote.Size;
            LocalPath = remote.LocalPath;
            Path = remote.Path;
            Version = remote.Version;
            Sector = remote.Sector;
        }
    }
}
