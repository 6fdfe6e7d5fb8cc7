/*
 * Represents one file entry published on the update server, built from the remote xml or copied
 * from a LocalFile or DownloadFileInfo, with a key equal to LocalFile.Key for the same sector,
 * language and path.
 */
using System.Xml;

namespace SELVEVIA.Tools.LibUpdater
{
    /// <summary>
    /// Voce dell'xml remoto: file (o script) pubblicato sul server con la sua versione
    /// </summary>
    public class RemoteFile
    {
        public string LocalPath { get; set; }
        public string Version { get; set; }
        public int Size { get; set; }
        public string Sector { get; set; }
        public string Lang { get; set; }
        public bool IncludeSectorInPath { get; set; }

        private readonly string _remoteUrl;

        /// <summary>
        /// Percorso del file sul server
        /// </summary>
        public string Path { get { return System.IO.Path.Combine(_remoteUrl ?? string.Empty, LocalPath ?? string.Empty); } }

        public string Key { get { return LocalFile.MakeKey(Sector, Lang, LocalPath); } }

        public RemoteFile(XmlNode node, string remoteUrl)
        {
            _remoteUrl = remoteUrl;
            LocalPath = node.Attributes["path"].Value;
            Version = node.Attributes["version"].Value;
            int size;
            // Sector and lang are not read here; size is optional and stays 0 when absent or not a
            // whole number.
            if (node.Attributes["size"] != null && int.TryParse(node.Attributes["size"].Value, out size))
                Size = size;
        }

        public RemoteFile(LocalFile local, bool includeSectorInPath)
        {
            LocalPath = local.Path;
            Version = local.Version;
            Size = local.Size;
            Sector = local.Sector;
            Lang = local.Lang;
            IncludeSectorInPath = includeSectorInPath;
        }

        /// <summary>
        /// Lang is not copied, as DownloadFileInfo has none.
        /// </summary>
        public RemoteFile(DownloadFileInfo file, bool includeSectorInPath)
        {
            LocalPath = file.LocalPath;
            Version = file.Version;
            Size = file.Size;
            Sector = file.Sector;
            IncludeSectorInPath = includeSectorInPath;
        }
    }
}
