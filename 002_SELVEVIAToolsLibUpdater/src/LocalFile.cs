/*
 * Represents one installed file as recorded in the local xml, and builds the key used to match it
 * with RemoteFile entries.
 */
using System.Xml;

namespace SELVEVIA.Tools.LibUpdater
{
    /// <summary>
    /// Voce dell'xml locale: file installato con la sua versione
    /// </summary>
    public class LocalFile
    {
        public string Path { get; set; }
        public string Version { get; set; }
        public int Size { get; set; }
        public string Sector { get; set; }
        public string Lang { get; set; }

        public string Key { get { return MakeKey(Sector, Lang, Path); } }

        public LocalFile(XmlNode node)
        {
            // path and version must be present, since the attribute indexer returns null for a
            // missing one and .Value then throws; sector and lang are optional, and Size stays 0
            // because it is not read.
            Path = node.Attributes["path"].Value;
            Version = node.Attributes["version"].Value;
            if (node.Attributes["sector"] != null) Sector = node.Attributes["sector"].Value;
            if (node.Attributes["lang"] != null) Lang = node.Attributes["lang"].Value;
        }

        public LocalFile(RemoteFile remote, bool includeSectorInPath)
        {
            Path = remote.LocalPath;
            Sector = remote.Sector;
            Lang = remote.Lang;
            Init(remote);
        }

        /// <summary>
        /// Aggiorna la voce con la versione scaricata
        /// </summary>
        public void Init(RemoteFile remote)
        {
            Version = remote.Version;
            Size = remote.Size;
        }

        public static string MakeKey(string sector, string lang, string path)
        {
            // Joins sector, language and path with '|', turning backslashes into slashes and
            // lowering case so spellings match: sector A, null lang and Bin\App.dll give
            // A||bin/app.dll.
            return string.Format("{0}|{1}|{2}", sector, lang, (path ?? string.Empty).Replace('\\', '/').ToLowerInvariant());
        }
    }
}
