using System;
using System.Runtime.Serialization;
using System.IO;

namespace Mivora.Common.CommonObject
{
    /// <summary>
    /// Immagine di intestazione delle stampe: il nome del file, tenuto in locale nella cartella delle intestazioni
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class HeaderImage : BaseObject
    {
        private string filename;
        private bool isChanged;

        public HeaderImage() { }

        [DataMember()]
        public string Filename { get { return this.filename; } set { this.filename = value; OnPropertyChanged("Filename"); } }
        public bool IsChanged { get { return this.isChanged; } set { this.isChanged = value; OnPropertyChanged("IsChanged"); } }

        private static readonly string folderHeader = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ObreTo", "Header");

        /// <summary>
        /// Immagine presa dal file indicato: il nome resta quello del file
        /// </summary>
        public HeaderImage(string fullFileName)
        {
            this.filename = Path.GetFileName(fullFileName);
        }

        /// <summary>
        /// Cartella locale delle intestazioni (creata se manca)
        /// </summary>
        public static string FolderHeader
        {
            get
            {
                Directory.CreateDirectory(folderHeader);
                return folderHeader;
            }
        }

        public string FullFileName { get { return Path.Combine(FolderHeader, filename ?? string.Empty); } }

        public bool Exist { get { return !string.IsNullOrWhiteSpace(filename) && File.Exists(FullFileName); } }
    }
}
