/*
 * Loads and saves the local updater xml: an enabled flag, remote url, last check and update times,
 * an optional DB section and the list of installed files. The constructor reads the whole document
 * into properties and LocalFile entries; SaveLocalSettings rewrites the file from those
 * properties, so changes made in memory persist only if it is called. Dates use
 * Constant.DATETIMEFORMAT with the invariant culture both ways.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace SELVEVIA.Tools.LibUpdater
{
    /// <summary>
    /// Xml locale: file installati con le versioni, server remoto, connessione al DB e date di aggiornamento
    /// </summary>
    public class LocalSettings
    {
        public bool Enabled { get; set; }
        public string RemoteUrl { get; set; }
        public DateTime LastCheck { get; set; }
        public DateTime LastUpdate { get; set; }
        public bool DBEnabled { get; set; }
        public string DBVersion { get; set; }
        public string DBConnectionString { get; set; }
        public string DBCatalog { get; set; }
        public List<LocalFile> LocalFiles { get; private set; }

        public LocalSettings(string xmlFileName, string baseFolder)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, the loader does not fetch external DTDs or entities the document
            // refers to.
            doc.XmlResolver = null;
            doc.Load(xmlFileName);
            XmlElement root = doc.DocumentElement;

            // Enabled unless the attribute says false in any case; a missing attribute reads as
            // empty text and so counts as enabled.
            Enabled = !"false".Equals(root.GetAttribute("enabled"), StringComparison.OrdinalIgnoreCase);
            RemoteUrl = root.GetAttribute("remoteUrl");
            LastCheck = ReadDate(root.GetAttribute("lastCheck"));
            LastUpdate = ReadDate(root.GetAttribute("lastUpdate"));

            // The DB section is optional; without it the DB properties keep their defaults, false
            // and null.
            XmlElement db = root["DB"];
            if (db != null)
            {
                // Unlike the root flag, the DB flag is on only when it says true.
                DBEnabled = "true".Equals(db.GetAttribute("enabled"), StringComparison.OrdinalIgnoreCase);
                DBVersion = db.GetAttribute("version");
                DBConnectionString = db.GetAttribute("connectionString");
                DBCatalog = db.GetAttribute("catalog");
            }

            LocalFiles = new List<LocalFile>();
            XmlNodeList files = root.SelectNodes("LocalFiles/LocalFile");
            foreach (XmlNode node in files)
                LocalFiles.Add(new LocalFile(node));
        }

        public void SaveLocalSettings(string xmlFileName)
        {
            XmlWriterSettings settings = new XmlWriterSettings() { Indent = true, IndentChars = "    " };
            using (XmlWriter writer = XmlWriter.Create(xmlFileName, settings))
            {
                // The root is always named LocalSettings, which loading does not check, and the DB
                // element is always written, with empty strings for null values.
                writer.WriteStartElement("LocalSettings");
                writer.WriteAttributeString("enabled", Enabled ? "true" : "false");
                writer.WriteAttributeString("remoteUrl", RemoteUrl ?? string.Empty);
                writer.WriteAttributeString("lastCheck", LastCheck.ToString(Constant.DATETIMEFORMAT, CultureInfo.InvariantCulture));
                writer.WriteAttributeString("lastUpdate", LastUpdate.ToString(Constant.DATETIMEFORMAT, CultureInfo.InvariantCulture));

                writer.WriteStartElement("DB");
                writer.WriteAttributeString("enabled", DBEnabled ? "true" : "false");
                writer.WriteAttributeString("version", DBVersion ?? string.Empty);
                writer.WriteAttributeString("connectionString", DBConnectionString ?? string.Empty);
                writer.WriteAttributeString("catalog", DBCatalog ?? string.Empty);
                writer.WriteEndElement();

                writer.WriteStartElement("LocalFiles");
                foreach (LocalFile file in LocalFiles)
                {
                    writer.WriteStartElement("LocalFile");
                    writer.WriteAttributeString("path", file.Path);
                    writer.WriteAttributeString("version", file.Version);
                    // Sector and lang are written only when set, matching the reading constructor,
                    // so null values survive a save and reload; Size is neither written nor read.
                    if (file.Sector != null) writer.WriteAttributeString("sector", file.Sector);
                    if (file.Lang != null) writer.WriteAttributeString("lang", file.Lang);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();

                writer.WriteEndElement();
            }
        }

        private static DateTime ReadDate(string value)
        {
            DateTime date;
            // A missing or unparsable date becomes DateTime.MinValue, which a later save writes
            // back in the same format.
            return DateTime.TryParseExact(value, Constant.DATETIMEFORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? date : DateTime.MinValue;
        }
    }
}
