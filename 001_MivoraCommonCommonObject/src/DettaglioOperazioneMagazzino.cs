/*
 * Holds one stock-movement row: item, price and loaded quantity. Each setter raises
 * OnPropertyChanged from BaseObject, so bound views refresh, and two read-only flags are derived
 * from the id and the price.
 */
using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    /// <summary>
    /// Riga di un movimento di magazzino: articolo, prezzo e quantità caricata
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class DettaglioOperazioneMagazzino : BaseObject
    {
        private int id;
        private Articolo articolo;
        private decimal prezzo;
        private decimal qtaCarico;

        public DettaglioOperazioneMagazzino() { }

        [DataMember()]
        public int Id { get { return this.id; } set { this.id = value; OnPropertyChanged("Id"); } }
        [DataMember()]
        public Articolo Articolo { get { return this.articolo; } set { this.articolo = value; OnPropertyChanged("Articolo"); } }
        [DataMember()]
        public decimal Prezzo { get { return this.prezzo; } set { this.prezzo = value; OnPropertyChanged("Prezzo"); } }
        [DataMember()]
        public decimal QtaCarico { get { return this.qtaCarico; } set { this.qtaCarico = value; OnPropertyChanged("QtaCarico"); } }

        /// <summary>
        /// A row counts as saved only once it has a positive id, so the default 0 or any negative
        /// id means it is not yet stored.
        /// </summary>
        public bool IsSaved { get { return id > 0; } }

        /// <summary>
        /// True only for an exact zero price; a negative or tiny nonzero price gives false.
        /// </summary>
        public bool HasCostoZero { get { return prezzo == 0; } }
    }
}
