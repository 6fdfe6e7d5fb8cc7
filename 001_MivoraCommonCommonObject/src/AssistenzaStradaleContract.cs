/*
 * Holds one roadside-assistance policy record and is marked DataContract and Serializable so it
 * can be passed between layers. Every settable property stores its field and then calls
 * OnPropertyChanged with its own name. Targa is derived from the linked Veicolo and has no stored
 * value of its own.
 */
using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    /// <summary>
    /// Polizza di assistenza stradale di un veicolo del cliente
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class AssistenzaStradaleContract : BaseObject
    {
        private int id;
        private string codiceOfficina;
        private int idVeicolo;
        private int idVeicoloCliente;
        private Veicolo veicolo;
        private Anagrafica cliente;
        /// <summary>
        /// Both dates stay DateTime.MinValue until they are set, so an unset expiry compares
        /// earlier than any real date.
        /// </summary>
        private DateTime dtEmissione;
        private DateTime dtScadenza;

        public AssistenzaStradaleContract() { }

        [DataMember()]
        public int Id { get { return this.id; } set { this.id = value; OnPropertyChanged("Id"); } }
        [DataMember()]
        public string CodiceOfficina { get { return this.codiceOfficina; } set { this.codiceOfficina = value; OnPropertyChanged("CodiceOfficina"); } }
        [DataMember()]
        public int IdVeicolo { get { return this.idVeicolo; } set { this.idVeicolo = value; OnPropertyChanged("IdVeicolo"); } }
        [DataMember()]
        public int IdVeicoloCliente { get { return this.idVeicoloCliente; } set { this.idVeicoloCliente = value; OnPropertyChanged("IdVeicoloCliente"); } }
        [DataMember()]
        public Veicolo Veicolo { get { return this.veicolo; } set { this.veicolo = value; OnPropertyChanged("Veicolo"); } }
        [DataMember()]
        public Anagrafica Cliente { get { return this.cliente; } set { this.cliente = value; OnPropertyChanged("Cliente"); } }
        [DataMember()]
        public DateTime DtEmissione { get { return this.dtEmissione; } set { this.dtEmissione = value; OnPropertyChanged("DtEmissione"); } }
        [DataMember()]
        public DateTime DtScadenza { get { return this.dtScadenza; } set { this.dtScadenza = value; OnPropertyChanged("DtScadenza"); } }

        /// <summary>
        /// Returns null when no Veicolo is set instead of throwing. It is not a DataMember, so it
        /// is not serialized. Setting Veicolo raises a change only for "Veicolo", not for "Targa".
        /// </summary>
        public string Targa { get { return veicolo != null ? veicolo.Targa : null; } }
    }
}
