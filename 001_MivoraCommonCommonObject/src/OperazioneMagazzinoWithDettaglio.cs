/*
 * Flattens a movement and the fields of one of its lines into a single object. It inherits the
 * whole OperazioneMagazzino header and adds article codes, description, unit of measure, price,
 * and loaded and returned quantities. The added fields are [DataMember] properties that raise
 * OnPropertyChanged, except IsSelected and LocalizedTypeForReport. Those two lack [DataMember], so
 * data-contract serialization leaves them out.
 */
using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    /// <summary>
    /// Movimento di magazzino con i dati di una sua riga (articolo, prezzo, quantità caricata e resa)
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class OperazioneMagazzinoWithDettaglio : OperazioneMagazzino
    {
        private string codiceReffnrArticolo;
        private string codiceProduttoreArticolo;
        private string descrizioneArticolo;
        private string uMisura;
        private decimal prezzo;
        /// <summary>
        /// QtaCarico and QtaResa are independent decimals, and nothing here checks that the
        /// returned quantity stays within the loaded one.
        /// </summary>
        private decimal qtaCarico;
        private decimal qtaResa;
        private bool isSelected;
        private string localizedTypeForReport;

        public OperazioneMagazzinoWithDettaglio() { }

        [DataMember()]
        public string CodiceReffnrArticolo { get { return this.codiceReffnrArticolo; } set { this.codiceReffnrArticolo = value; OnPropertyChanged("CodiceReffnrArticolo"); } }
        [DataMember()]
        public string CodiceProduttoreArticolo { get { return this.codiceProduttoreArticolo; } set { this.codiceProduttoreArticolo = value; OnPropertyChanged("CodiceProduttoreArticolo"); } }
        [DataMember()]
        public string DescrizioneArticolo { get { return this.descrizioneArticolo; } set { this.descrizioneArticolo = value; OnPropertyChanged("DescrizioneArticolo"); } }
        [DataMember()]
        public string UMisura { get { return this.uMisura; } set { this.uMisura = value; OnPropertyChanged("UMisura"); } }
        [DataMember()]
        public decimal Prezzo { get { return this.prezzo; } set { this.prezzo = value; OnPropertyChanged("Prezzo"); } }
        [DataMember()]
        public decimal QtaCarico { get { return this.qtaCarico; } set { this.qtaCarico = value; OnPropertyChanged("QtaCarico"); } }
        [DataMember()]
        public decimal QtaResa { get { return this.qtaResa; } set { this.qtaResa = value; OnPropertyChanged("QtaResa"); } }
        /// <summary>
        /// Outside the data contract, so after a DataContractSerializer round trip it reads false.
        /// </summary>
        public bool IsSelected { get { return this.isSelected; } set { this.isSelected = value; OnPropertyChanged("IsSelected"); } }
        /// <summary>
        /// Not serialized in the data contract, so after a round trip it reads null and must be
        /// filled again on the side that needs it.
        /// </summary>
        public string LocalizedTypeForReport { get { return this.localizedTypeForReport; } set { this.localizedTypeForReport = value; OnPropertyChanged("LocalizedTypeForReport"); } }
    }
}
