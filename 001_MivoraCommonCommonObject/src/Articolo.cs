/*
 * Holds a catalogue or stock item with change-notifying properties and tracks whether its stock is
 * below a minimum level. The copy constructor duplicates an instance field by field through
 * reflection, which also lets it accept an instance of a derived type. CheckThreshold sets
 * IsUnderThreshold from the stock and a given threshold. SogliaMinimaText shows its stored warning
 * only while that flag is set, which is why CheckThreshold also raises a change for it.
 */
using System;
using System.Runtime.Serialization;
using System.Reflection;

namespace Mivora.Common.CommonObject
{
    /// <summary>
    /// Articolo di catalogo o di magazzino (ricambio)
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class Articolo : BaseObject
    {
        /// <summary>
        /// Backing fields; the copy constructor reads them by reflection, so a field added to
        /// Articolo is copied without touching the constructor.
        /// </summary>
        private int id;
        private string codiceArticolo;
        private string descrizione;
        private string codiceOE;
        private string codiceTelefonicoMivora;
        private string codiceAltroFornitore;
        private string azCode;
        private string idPar;
        private string vividIdPar;
        private Categoria categoriaArt;
        private string categoriaDescrizione;
        private UnitaMisura unitaDiMisura;
        private string ubicazione;
        private string note;
        /// <summary>
        /// Price and quantity are double while Giacenza is decimal; CheckThreshold casts the stock
        /// to double to compare it with the threshold.
        /// </summary>
        private double prezzo;
        private double qnt;
        private int coefficienteConversione;
        private double tempoManodopera;
        private decimal giacenza;
        private bool isOE;
        private bool isMivoraGroup;
        private bool isObsoleto;
        private bool isInMagazzino;
        private int idVersione;
        private bool isSelected;
        private bool isUnderThreshold;

        public Articolo() { }

        [DataMember()]
        public int Id { get { return this.id; } set { this.id = value; OnPropertyChanged("Id"); } }
        [DataMember()]
        public string CodiceArticolo { get { return this.codiceArticolo; } set { this.codiceArticolo = value; OnPropertyChanged("CodiceArticolo"); } }
        [DataMember()]
        public string Descrizione { get { return this.descrizione; } set { this.descrizione = value; OnPropertyChanged("Descrizione"); } }
        [DataMember()]
        public string CodiceOE { get { return this.codiceOE; } set { this.codiceOE = value; OnPropertyChanged("CodiceOE"); } }
        [DataMember()]
        public string CodiceTelefonicoMivora { get { return this.codiceTelefonicoMivora; } set { this.codiceTelefonicoMivora = value; OnPropertyChanged("CodiceTelefonicoMivora"); } }
        [DataMember()]
        public string CodiceAltroFornitore { get { return this.codiceAltroFornitore; } set { this.codiceAltroFornitore = value; OnPropertyChanged("CodiceAltroFornitore"); } }
        [DataMember()]
        public string AzCode { get { return this.azCode; } set { this.azCode = value; OnPropertyChanged("AzCode"); } }
        [DataMember()]
        public string IdPar { get { return this.idPar; } set { this.idPar = value; OnPropertyChanged("IdPar"); } }
        [DataMember()]
        public string VividIdPar { get { return this.vividIdPar; } set { this.vividIdPar = value; OnPropertyChanged("VividIdPar"); } }
        [DataMember()]
        public Categoria CategoriaArt { get { return this.categoriaArt; } set { this.categoriaArt = value; OnPropertyChanged("CategoriaArt"); } }
        [DataMember()]
        public string CategoriaDescrizione { get { return this.categoriaDescrizione; } set { this.categoriaDescrizione = value; OnPropertyChanged("CategoriaDescrizione"); } }
        [DataMember()]
        public UnitaMisura UnitaDiMisura { get { return this.unitaDiMisura; } set { this.unitaDiMisura = value; OnPropertyChanged("UnitaDiMisura"); } }
        [DataMember()]
        public string Ubicazione { get { return this.ubicazione; } set { this.ubicazione = value; OnPropertyChanged("Ubicazione"); } }
        [DataMember()]
        public string Note { get { return this.note; } set { this.note = value; OnPropertyChanged("Note"); } }
        [DataMember()]
        public double Prezzo { get { return this.prezzo; } set { this.prezzo = value; OnPropertyChanged("Prezzo"); } }
        [DataMember()]
        public double Qnt { get { return this.qnt; } set { this.qnt = value; OnPropertyChanged("Qnt"); } }
        [DataMember()]
        public int CoefficienteConversione { get { return this.coefficienteConversione; } set { this.coefficienteConversione = value; OnPropertyChanged("CoefficienteConversione"); } }
        [DataMember()]
        public double TempoManodopera { get { return this.tempoManodopera; } set { this.tempoManodopera = value; OnPropertyChanged("TempoManodopera"); } }
        [DataMember()]
        public decimal Giacenza { get { return this.giacenza; } set { this.giacenza = value; OnPropertyChanged("Giacenza"); } }
        [DataMember()]
        public bool IsOE { get { return this.isOE; } set { this.isOE = value; OnPropertyChanged("IsOE"); } }
        [DataMember()]
        public bool IsMivoraGroup { get { return this.isMivoraGroup; } set { this.isMivoraGroup = value; OnPropertyChanged("IsMivoraGroup"); } }
        [DataMember()]
        public bool IsObsoleto { get { return this.isObsoleto; } set { this.isObsoleto = value; OnPropertyChanged("IsObsoleto"); } }
        [DataMember()]
        public bool IsInMagazzino { get { return this.isInMagazzino; } set { this.isInMagazzino = value; OnPropertyChanged("IsInMagazzino"); } }
        /// <summary>
        /// Versione del veicolo per cui il catalogo propone il ricambio
        /// </summary>
        [DataMember()]
        public int IdVersione { get { return this.idVersione; } set { this.idVersione = value; OnPropertyChanged("IdVersione"); } }
        /// <summary>
        /// IsSelected, IsUnderThreshold and SogliaMinimaText have no DataMember attribute, so they
        /// are left out of the data contract.
        /// </summary>
        public bool IsSelected { get { return this.isSelected; } set { this.isSelected = value; OnPropertyChanged("IsSelected"); } }
        public bool IsUnderThreshold { get { return this.isUnderThreshold; } set { this.isUnderThreshold = value; OnPropertyChanged("IsUnderThreshold"); } }

        /// <summary>
        /// Copia dell'articolo (anche da un articolo esteso, come quello con lo storico dei prezzi)
        /// </summary>
        public Articolo(Articolo articolo)
        {
            // Enumerates the non-public instance fields that reflection reports for Articolo;
            // private fields declared in base classes are not among them. Because the type is
            // fixed to Articolo, a derived source's extra fields are ignored. Values are assigned
            // as they are, so nested objects are not cloned and no setter or change notification
            // runs. A null source makes GetValue throw.
            foreach (FieldInfo f in typeof(Articolo).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
                f.SetValue(this, f.GetValue(articolo));
        }

        /// <summary>
        /// Declared after the constructor but still a private field of Articolo, so the reflection
        /// copy includes it.
        /// </summary>
        private string sogliaMinimaText;

        /// <summary>
        /// Avviso della soglia minima: mostrato solo se l'articolo è sotto soglia
        /// </summary>
        public string SogliaMinimaText { get { return isUnderThreshold ? sogliaMinimaText : string.Empty; } set { sogliaMinimaText = value; OnPropertyChanged("SogliaMinimaText"); } }

        /// <summary>
        /// Sotto soglia quando la giacenza è minore della soglia minima (soglia assente o -1: nessun controllo)
        /// </summary>
        public void CheckThreshold(double? sogliaMinima)
        {
            // False when the threshold is null or -1, and also when stock equals it. For example,
            // stock 3 with threshold 5 gives true, while stock 5 with threshold 5 gives false.
            IsUnderThreshold = sogliaMinima.HasValue && sogliaMinima.Value != -1d && (double)giacenza < sogliaMinima.Value;
            // SogliaMinimaText's getter depends on IsUnderThreshold, so it is notified separately;
            // the IsUnderThreshold setter raises only its own name.
            OnPropertyChanged("SogliaMinimaText");
        }
    }
}
