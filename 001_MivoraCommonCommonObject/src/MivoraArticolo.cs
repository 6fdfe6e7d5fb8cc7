/*
 * Describes one item of a parts order, with three quantity fields and a selection flag, all
 * exposed as [DataMember] properties that raise OnPropertyChanged. The parameterless constructor
 * leaves every field at its default. The DettaglioDocumento constructor instead copies the line's
 * data straight into the fields, without going through the setters. MivoraOrdine carries these
 * items in its Articoli array.
 */
using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    /// <summary>
    /// Articolo di un ordine al ricambista: codice, descrizione, codice originale, prezzo, quantità richiesta, da ordinare e già
    /// ordinata in precedenza, se è da ordinare
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class MivoraArticolo : BaseObject
    {
        private string codice;
        private string descrizione;
        private string codiceOE;
        private decimal prezzo;
        private decimal quantitaNecessaria;
        private decimal quantitaOrdinata;
        private decimal quantitaOrdinataPrec;
        private bool isSelected;

        public MivoraArticolo() { }

        [DataMember()]
        public string Codice { get { return this.codice; } set { this.codice = value; OnPropertyChanged("Codice"); } }
        [DataMember()]
        public string Descrizione { get { return this.descrizione; } set { this.descrizione = value; OnPropertyChanged("Descrizione"); } }
        [DataMember()]
        public string CodiceOE { get { return this.codiceOE; } set { this.codiceOE = value; OnPropertyChanged("CodiceOE"); } }
        [DataMember()]
        public decimal Prezzo { get { return this.prezzo; } set { this.prezzo = value; OnPropertyChanged("Prezzo"); } }
        [DataMember()]
        public decimal QuantitaNecessaria { get { return this.quantitaNecessaria; } set { this.quantitaNecessaria = value; OnPropertyChanged("QuantitaNecessaria"); } }
        [DataMember()]
        public decimal QuantitaOrdinata { get { return this.quantitaOrdinata; } set { this.quantitaOrdinata = value; OnPropertyChanged("QuantitaOrdinata"); } }
        [DataMember()]
        public decimal QuantitaOrdinataPrec { get { return this.quantitaOrdinataPrec; } set { this.quantitaOrdinataPrec = value; OnPropertyChanged("QuantitaOrdinataPrec"); } }
        [DataMember()]
        public bool IsSelected { get { return this.isSelected; } set { this.isSelected = value; OnPropertyChanged("IsSelected"); } }

        /// <summary>
        /// Articolo da ordinare per una riga del preventivo: codice griglia, descrizione, codice originale, prezzo e quantità richiesta
        /// </summary>
        public MivoraArticolo(DettaglioDocumento dettaglio)
        {
            // dettaglio must not be null, because the first member access would throw a
            // NullReferenceException.
            this.codice = dettaglio.CodiceGriglia;
            this.descrizione = dettaglio.DescArt;
            this.codiceOE = dettaglio.CodiceArtOE;
            this.prezzo = dettaglio.PrezArt;
            // The needed and the ordered quantity both start from QtaArt, but they are separate
            // fields, so QuantitaOrdinata can later be changed without touching
            // QuantitaNecessaria. QuantitaOrdinataPrec is not set here and stays 0.
            this.quantitaNecessaria = this.quantitaOrdinata = dettaglio.QtaArt;
            // Items built from a line start selected, whereas instances from the parameterless
            // constructor start with IsSelected false.
            this.isSelected = true;
        }
    }
}
