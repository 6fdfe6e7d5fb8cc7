using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    /// <summary>
    /// Modello docx per il mailing: nome, percorso sul server e se vale solo per le anagrafiche
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class FileDocX : BaseObject
    {
        private string name;
        private string path;
        private bool onlyAnagrafica;

        public FileDocX() { }

        [DataMember()]
        public string Name { get { return this.name; } set { this.name = value; OnPropertyChanged("Name"); } }
        [DataMember()]
        public string Path { get { return this.path; } set { this.path = value; OnPropertyChanged("Path"); } }
        [DataMember()]
        public bool OnlyAnagrafica { get { return this.onlyAnagrafica; } set { this.onlyAnagrafica = value; OnPropertyChanged("OnlyAnagrafica"); } }

        /// <summary>
        /// Nome del file da allegare: il nome del modello con l'estensione del file sul server
        /// </summary>
        public string FullName { get { return name + System.IO.Path.GetExtension(path ?? string.Empty); } }
    }
}
