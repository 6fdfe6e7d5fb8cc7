using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    [DataContract()]
    [Serializable()]
    public class DettaglioDocumento : AbstractDettaglioDocumento
    {
        private string descrizione;
        [DataMember()]
        public string Descrizione { get { return this.descrizione; } set { this.descrizione = value; OnPropertyChanged("Descrizione"); } }

        /// <summary>
        /// Riga senza descrizione: viene scartata dal documento
        /// </summary>
        public bool IsEmpty { get { return string.IsNullOrWhiteSpace(this.descrizione); } }
    }
}
