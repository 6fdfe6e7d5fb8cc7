using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    /// <summary>
    /// Associazione di un veicolo al suo cliente, dalla data di associazione a quella di dismissione (cessione)
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class VeicoloCliente : BaseObject
    {
        private int id;
        private Veicolo veicolo;
        private Anagrafica cliente;
        private DateTime dataAssociazione;
        private DateTime? dataDismissione;
        private bool isSelected;

        public VeicoloCliente() { }

        [DataMember()]
        public int Id { get { return this.id; } set { this.id = value; OnPropertyChanged("Id"); } }
        [DataMember()]
        public Veicolo Veicolo { get { return this.veicolo; } set { this.veicolo = value; OnPropertyChanged("Veicolo"); } }
        [DataMember()]
        public Anagrafica Cliente { get { return this.cliente; } set { this.cliente = value; OnPropertyChanged("Cliente"); } }
        [DataMember()]
        public DateTime DataAssociazione { get { return this.dataAssociazione; } set { this.dataAssociazione = value; OnPropertyChanged("DataAssociazione"); } }
        [DataMember()]
        public DateTime? DataDismissione { get { return this.dataDismissione; } set { this.dataDismissione = value; OnPropertyChanged("DataDismissione"); } }
        public bool IsSelected { get { return this.isSelected; } set { this.isSelected = value; OnPropertyChanged("IsSelected"); } }

        public string Targa { get { return veicolo != null ? veicolo.Targa : null; } }

        public string RagioneSociale { get { return cliente != null ? cliente.RagioneSociale : null; } }

        public string Email { get { return cliente != null ? cliente.Email : null; } }

        public string Cellulare { get { return cliente != null ? cliente.Mobile : null; } }

        public string Immatricolazione { get { return veicolo != null ? veicolo.Immatricolazione : null; } }

        public string ProssimaRevisione { get { return veicolo != null ? veicolo.NextRevisione : null; } }

        public string MarcaDescrizione { get { return veicolo != null && veicolo.Versione != null ? veicolo.Versione.DescrizioneMarca : null; } }

        /// <summary>
        /// Modello e versione del veicolo, o il modello scritto a mano se non è codificato
        /// </summary>
        public string ModelloVersioneDescrizione
        {
            get { return veicolo == null ? null : veicolo.Versione != null ? veicolo.Versione.ModelloVersione : veicolo.AltroModello; }
        }

        /// <summary>
        /// Marca, modello e versione del veicolo, o il modello scritto a mano se non è codificato
        /// </summary>
        public string Modello
        {
            get { return veicolo == null ? null : veicolo.Versione != null ? veicolo.Versione.MarcaModelloVersione : veicolo.AltroModello; }
        }
    }
}
