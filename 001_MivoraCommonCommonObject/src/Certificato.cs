/*
 * Groups a certificate header with its DettaglioCertificato entries. The constructor does not
 * create the list, so Dettagli is null until it is assigned, and DataInvio stays DateTime.MinValue
 * until it is set.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Mivora.Common.CommonObject
{
    /// <summary>
    /// Certificato di conformità di un veicolo (targa, data di invio) con i punti segnati sulla sagoma
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class Certificato : BaseObject
    {
        private int id;
        private string targa;
        private DateTime dataInvio;
        private List<DettaglioCertificato> dettagli;

        public Certificato() { }

        [DataMember()]
        public int Id { get { return this.id; } set { this.id = value; OnPropertyChanged("Id"); } }
        [DataMember()]
        public string Targa { get { return this.targa; } set { this.targa = value; OnPropertyChanged("Targa"); } }
        [DataMember()]
        public DateTime DataInvio { get { return this.dataInvio; } set { this.dataInvio = value; OnPropertyChanged("DataInvio"); } }
        /// <summary>
        /// A change is raised only when the whole list is replaced. Adding or removing items in the
        /// existing List does not call OnPropertyChanged.
        /// </summary>
        [DataMember()]
        public List<DettaglioCertificato> Dettagli { get { return this.dettagli; } set { this.dettagli = value; OnPropertyChanged("Dettagli"); } }
    }
}
