/*
 * Gathers everything a parts order carries into one serializable object: the workshop's code, VAT
 * number and business name, the quote code, the vehicle as text (description, plate, chassis) and
 * as int make, model and version ids, free notes, and the array of MivoraArticolo items. Every
 * property is a [DataMember] that stores its field and raises OnPropertyChanged on set. Nothing in
 * the class fills or checks these values, so callers assemble the order field by field before it
 * is serialized.
 */
using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    /// <summary>
    /// Ordine di ricambi al ricambista Mivora: officina, preventivo, veicolo, note e articoli ordinati
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class MivoraOrdine : BaseObject
    {
        /// <summary>
        /// NumeroOrdine is a string, so it is carried as given and is never parsed as a number.
        /// </summary>
        private string numeroOrdine;
        private string codiceOfficina;
        /// <summary>
        /// Held as a plain string; no format or length check on the VAT number happens here.
        /// </summary>
        private string pIvaOfficina;
        private string ragioneSocialeOfficina;
        private string codicePreventivo;
        private string infoCarDescription;
        private string targa;
        private string telaio;
        /// <summary>
        /// Marca, Modello and Versione are int ids rather than instances of the Marca and Modello
        /// classes, and they read 0 until assigned.
        /// </summary>
        private int marca;
        private int modello;
        private int versione;
        private string note;
        /// <summary>
        /// Null until assigned. Setting Articoli replaces the whole array and raises
        /// OnPropertyChanged. Changing an element in place does not pass through this setter.
        /// </summary>
        private MivoraArticolo[] articoli;

        public MivoraOrdine() { }

        [DataMember()]
        public string NumeroOrdine { get { return this.numeroOrdine; } set { this.numeroOrdine = value; OnPropertyChanged("NumeroOrdine"); } }
        [DataMember()]
        public string CodiceOfficina { get { return this.codiceOfficina; } set { this.codiceOfficina = value; OnPropertyChanged("CodiceOfficina"); } }
        [DataMember()]
        public string PIvaOfficina { get { return this.pIvaOfficina; } set { this.pIvaOfficina = value; OnPropertyChanged("PIvaOfficina"); } }
        [DataMember()]
        public string RagioneSocialeOfficina { get { return this.ragioneSocialeOfficina; } set { this.ragioneSocialeOfficina = value; OnPropertyChanged("RagioneSocialeOfficina"); } }
        [DataMember()]
        public string CodicePreventivo { get { return this.codicePreventivo; } set { this.codicePreventivo = value; OnPropertyChanged("CodicePreventivo"); } }
        [DataMember()]
        public string InfoCarDescription { get { return this.infoCarDescription; } set { this.infoCarDescription = value; OnPropertyChanged("InfoCarDescription"); } }
        [DataMember()]
        public string Targa { get { return this.targa; } set { this.targa = value; OnPropertyChanged("Targa"); } }
        [DataMember()]
        public string Telaio { get { return this.telaio; } set { this.telaio = value; OnPropertyChanged("Telaio"); } }
        [DataMember()]
        public int Marca { get { return this.marca; } set { this.marca = value; OnPropertyChanged("Marca"); } }
        [DataMember()]
        public int Modello { get { return this.modello; } set { this.modello = value; OnPropertyChanged("Modello"); } }
        [DataMember()]
        public int Versione { get { return this.versione; } set { this.versione = value; OnPropertyChanged("Versione"); } }
        [DataMember()]
        public string Note { get { return this.note; } set { this.note = value; OnPropertyChanged("Note"); } }
        [DataMember()]
        public MivoraArticolo[] Articoli { get { return this.articoli; } set { this.articoli = value; OnPropertyChanged("Articoli"); } }
    }
}
