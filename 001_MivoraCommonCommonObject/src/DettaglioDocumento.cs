/*
 * Models one line of a document. It holds the parent ids, the linked Articolo, quantity, unit
 * price, discount and VAT class, and derives rounded totals from them. The computed code and
 * totals are worked out on each read and, having no DataMember, are not serialized. IdArtRiga,
 * Descrizione, QtaArtDdt and PrezArtDdt are aliases that use the same backing fields as their
 * counterparts. The copy constructor uses reflection to copy every declared field of each class
 * level below BaseObject.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    [DataContract()]
    [Serializable()]
    public class DettaglioDocumento : AbstractDettaglioDocumento
    {
        #region "Properties"
        private int idRigaDet;
        [DataMember()]
        public int IdRigaDet { get { return this.idRigaDet; } set { this.idRigaDet = value; } }

        /// <summary>
        /// Id della riga (nome usato dai documenti di trasporto)
        /// </summary>
        public int IdArtRiga { get { return this.idRigaDet; } set { this.idRigaDet = value; } }

        private int idTestaDoc;
        [DataMember()]
        public int IdTestaDoc { get { return this.idTestaDoc; } set { this.idTestaDoc = value; } }

        private int idTestaPrev;
        [DataMember()]
        public int IdTestaPrev { get { return this.idTestaPrev; } set { this.idTestaPrev = value; } }

        private int idTestataDdt;
        [DataMember()]
        public int IdTestataDdt { get { return this.idTestataDdt; } set { this.idTestataDdt = value; } }

        private int? ordinamentoDettaglio;
        [DataMember()]
        public int? OrdinamentoDettaglio { get { return this.ordinamentoDettaglio; } set { this.ordinamentoDettaglio = value; OnPropertyChanged("OrdinamentoDettaglio"); } }

        /// <summary>
        /// Tipo della riga (DettaglioDocumentoType)
        /// </summary>
        private byte tipoRiga;
        [DataMember()]
        public byte TipoRiga { get { return this.tipoRiga; } set { this.tipoRiga = value; OnPropertyChanged("TipoRiga"); } }

        /// <summary>
        /// Compares the raw byte with the enum value, so a TipoRiga outside the enum's values
        /// simply counts as not Libero.
        /// </summary>
        public bool IsLibero { get { return this.tipoRiga == (byte)DettaglioDocumentoType.Libero; } }

        private Articolo articoloAssociato;
        [DataMember()]
        public Articolo ArticoloAssociato { get { return this.articoloAssociato; } set { this.articoloAssociato = value; OnPropertyChanged("ArticoloAssociato"); } }

        /// <summary>
        /// Returns null when no article is linked instead of throwing.
        /// </summary>
        public string CodiceArtOE { get { return this.articoloAssociato != null ? this.articoloAssociato.CodiceOE : null; } }

        public string CodiceArtMivora { get { return this.articoloAssociato != null ? this.articoloAssociato.CodiceTelefonicoMivora : null; } }

        private bool includeAzCodeInCodice;
        /// <summary>
        /// The setter raises a change for "Codice" rather than its own name, because the text of
        /// Codice depends on this flag. It is not a DataMember, so it is not serialized.
        /// </summary>
        public bool IncludeAzCodeInCodice { get { return this.includeAzCodeInCodice; } set { this.includeAzCodeInCodice = value; OnPropertyChanged("Codice"); } }

        /// <summary>
        /// Codice mostrato: quello di griglia per le righe di griglia, altrimenti il primo codice dell'articolo
        /// (originale, Mivora, altro fornitore), preceduto dal codice azienda se richiesto
        /// </summary>
        public string Codice
        {
            get
            {
                // Grid rows, and any row without an article, show CodiceGriglia, which may be
                // null.
                if (this.tipoRiga == (byte)DettaglioDocumentoType.Griglia || this.articoloAssociato == null) return this.codiceGriglia;
                // Takes the first non-blank of the three codes, in this order. For example,
                // CodiceOE "", Mivora code "A123" and other code "X9" give "A123". If all three
                // are blank, the result is null.
                string codice = new[] { this.articoloAssociato.CodiceOE, this.articoloAssociato.CodiceTelefonicoMivora, this.articoloAssociato.CodiceAltroFornitore }
                    .FirstOrDefault(c => !string.IsNullOrWhiteSpace(c));
                // The company code is added in front only when the flag is set and both parts are
                // non-blank. For example, AzCode "AZ" with "A123" gives "AZ A123". When no code
                // was found, null is returned unchanged.
                return this.includeAzCodeInCodice && !string.IsNullOrWhiteSpace(codice) && !string.IsNullOrWhiteSpace(this.articoloAssociato.AzCode)
                    ? this.articoloAssociato.AzCode + " " + codice : codice;
            }
        }

        private string codiceArticolo;
        [DataMember()]
        public string CodiceArticolo { get { return this.codiceArticolo; } set { this.codiceArticolo = value; OnPropertyChanged("CodiceArticolo"); } }

        private string codiceGriglia;
        [DataMember()]
        public string CodiceGriglia { get { return this.codiceGriglia; } set { this.codiceGriglia = value; OnPropertyChanged("CodiceGriglia"); } }

        private string codiceProduttore;
        [DataMember()]
        public string CodiceProduttore { get { return this.codiceProduttore; } set { this.codiceProduttore = value; OnPropertyChanged("CodiceProduttore"); } }

        private string descArt;
        [DataMember()]
        public string DescArt { get { return this.descArt; } set { this.descArt = value; OnPropertyChanged("DescArt"); } }

        /// <summary>
        /// Writes through the DescArt setter, so the change raised is "DescArt", not "Descrizione".
        /// </summary>
        public string Descrizione { get { return this.descArt; } set { this.DescArt = value; } }

        private decimal qtaArt;
        [DataMember()]
        public decimal QtaArt { get { return this.qtaArt; } set { this.qtaArt = value; OnPropertyChanged("QtaArt"); } }

        /// <summary>
        /// Prezzo unitario senza IVA
        /// </summary>
        private decimal prezArt;
        [DataMember()]
        public decimal PrezArt { get { return this.prezArt; } set { this.prezArt = value; OnPropertyChanged("PrezArt"); } }

        /// <summary>
        /// Sconto in percentuale
        /// </summary>
        private decimal scontoArt;
        [DataMember()]
        public decimal ScontoArt { get { return this.scontoArt; } set { this.scontoArt = value; OnPropertyChanged("ScontoArt"); } }

        private Iva clsIvaArt;
        /// <summary>
        /// May be null; PercIvaArt then treats the VAT rate as 0.
        /// </summary>
        [DataMember()]
        public Iva ClsIvaArt { get { return this.clsIvaArt; } set { this.clsIvaArt = value; OnPropertyChanged("ClsIvaArt"); } }

        /// <summary>
        /// Ore di manodopera per unità
        /// </summary>
        private decimal manodoperaQta;
        [DataMember()]
        public decimal ManodoperaQta { get { return this.manodoperaQta; } set { this.manodoperaQta = value; OnPropertyChanged("ManodoperaQta"); } }

        private decimal percMatConsArt;
        [DataMember()]
        public decimal PercMatConsArt { get { return this.percMatConsArt; } set { this.percMatConsArt = value; OnPropertyChanged("PercMatConsArt"); } }

        private UnitaMisura uMisuraArt;
        [DataMember()]
        public UnitaMisura UMisuraArt { get { return this.uMisuraArt; } set { this.uMisuraArt = value; OnPropertyChanged("UMisuraArt"); } }

        /// <summary>
        /// 1: riga in garanzia (articolo con codice originale o Mivora)
        /// </summary>
        private byte flagRigaInGaranz;
        [DataMember()]
        public byte FlagRigaInGaranz { get { return this.flagRigaInGaranz; } set { this.flagRigaInGaranz = value; } }

        /// <summary>
        /// Differenza d'arrotondamento dell'IVA quando il prezzo è scorporato da un importo IVA compresa
        /// </summary>
        private decimal approssimazioneSuIva;
        [DataMember()]
        public decimal ApprossimazioneSuIva { get { return this.approssimazioneSuIva; } set { this.approssimazioneSuIva = value; OnPropertyChanged("ApprossimazioneSuIva"); } }

        private bool isInNotaDiCredito;
        [DataMember()]
        public bool IsInNotaDiCredito { get { return this.isInNotaDiCredito; } set { this.isInNotaDiCredito = value; OnPropertyChanged("IsInNotaDiCredito"); } }

        /* righe dei documenti di trasporto caricate dal magazzino */

        private int idCaricoMagazzino;
        [DataMember()]
        public int IdCaricoMagazzino { get { return this.idCaricoMagazzino; } set { this.idCaricoMagazzino = value; } }

        private decimal qtaCarico;
        [DataMember()]
        public decimal QtaCarico { get { return this.qtaCarico; } set { this.qtaCarico = value; } }

        private decimal qtaResa;
        [DataMember()]
        public decimal QtaResa { get { return this.qtaResa; } set { this.qtaResa = value; } }

        private string unitaMisuraArtic;
        [DataMember()]
        public string UnitaMisuraArtic { get { return this.unitaMisuraArtic; } set { this.unitaMisuraArtic = value; OnPropertyChanged("UnitaMisuraArtic"); } }

        /// <summary>
        /// Alias of QtaArt for delivery-note rows. Setting it goes through QtaArt, which raises
        /// "QtaArt", and then also raises QtaArtDdt and TotaleRowDdt so listeners learn that the
        /// total changed.
        /// </summary>
        public decimal QtaArtDdt { get { return this.QtaArt; } set { this.QtaArt = value; OnPropertyChanged("QtaArtDdt"); OnPropertyChanged("TotaleRowDdt"); } }

        /// <summary>
        /// Follows the same pattern as QtaArtDdt, but over PrezArt.
        /// </summary>
        public decimal PrezArtDdt { get { return this.PrezArt; } set { this.PrezArt = value; OnPropertyChanged("PrezArtDdt"); OnPropertyChanged("TotaleRowDdt"); } }

        /// <summary>
        /// Multiplies quantity by price and rounds to two decimals with halves away from zero,
        /// ignoring discount and VAT. For example, 3 × 1.255 = 3.765 gives 3.77.
        /// </summary>
        public decimal TotaleRowDdt { get { return decimal.Round(this.qtaArt * this.prezArt, 2, MidpointRounding.AwayFromZero); } }

        /* dati usati in stampa e nella nota di credito */

        private bool isSelected;
        /// <summary>
        /// It is not a DataMember, so DataContractSerializer leaves the selection out.
        /// </summary>
        public bool IsSelected { get { return this.isSelected; } set { this.isSelected = value; OnPropertyChanged("IsSelected"); } }

        private string docNum;
        public string DocNum { get { return this.docNum; } set { this.docNum = value; } }

        /// <summary>
        /// Importo delle righe supplementari (manodopera, materiale di consumo, arrotondamento)
        /// </summary>
        private decimal totaleSupplementare;
        public decimal TotaleSupplementare { get { return this.totaleSupplementare; } set { this.totaleSupplementare = value; } }

        /// <summary>
        /// Riga senza descrizione: viene scartata dal documento
        /// </summary>
        public bool IsEmpty { get { return string.IsNullOrWhiteSpace(this.descArt); } }

        /// <summary>
        /// Returns 0 when no VAT class is set. The value is used as a percentage, so 22 means 22%.
        /// </summary>
        public decimal PercIvaArt { get { return this.clsIvaArt != null ? this.clsIvaArt.IvaPerc : 0; } }

        /// <summary>
        /// Quantità per prezzo, meno lo sconto
        /// </summary>
        public decimal TotaleImponibile
        {
            // Applies the discount as a percentage and rounds only once, at the end, to two
            // decimals with halves away from zero. For example, 2 × 10.00 with ScontoArt 15 gives
            // 20 × 85 / 100 = 17.00.
            get { return decimal.Round(this.qtaArt * this.prezArt * (100 - this.scontoArt) / 100, 2, MidpointRounding.AwayFromZero); }
        }

        public decimal PrezzoArtIvato
        {
            // Rounds the price with VAT per unit. For example, 10.00 at 22% gives 12.20, and 1.235
            // at 22% gives 1.5067, which rounds to 1.51.
            get { return decimal.Round(this.prezArt * (100 + PercIvaArt) / 100, 2, MidpointRounding.AwayFromZero); }
        }

        /// <summary>
        /// Totale IVA compresa della riga, meno lo sconto (come su scontrino e ricevuta)
        /// </summary>
        public decimal TotaleScontrinoScontato
        {
            // Starts from the already rounded unit price, applies the discount and rounds again,
            // then adds ApprossimazioneSuIva after rounding. For example, quantity 3,
            // PrezzoArtIvato 12.20 and ScontoArt 10 give 36.60 × 90 / 100 = 32.94, plus the stored
            // difference.
            get { return decimal.Round(this.qtaArt * PrezzoArtIvato * (100 - this.scontoArt) / 100, 2, MidpointRounding.AwayFromZero) + this.approssimazioneSuIva; }
        }
        #endregion

        #region "constructor"
        public DettaglioDocumento() { }

        /// <summary>
        /// Copia dei soli dati della riga (per esempio da una riga della griglia, prima di inviarla al server)
        /// </summary>
        public DettaglioDocumento(DettaglioDocumento source)
        {
            // Walks up from DettaglioDocumento through its base classes and stops before
            // BaseObject. Fields of AbstractDettaglioDocumento are copied, but BaseObject's own
            // fields keep the values of the new instance. BaseObject must be an ancestor:
            // otherwise the walk reaches a null BaseType and the GetFields call throws.
            for (Type t = typeof(DettaglioDocumento); t != typeof(BaseObject); t = t.BaseType)
            {
                // DeclaredOnly at each level keeps inherited fields from being copied twice. The
                // copy is shallow, so ArticoloAssociato, ClsIvaArt and UMisuraArt end up shared
                // with the source. SetValue bypasses the setters, so no OnPropertyChanged fires. A
                // null source throws on GetValue.
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    f.SetValue(this, f.GetValue(source));
            }
        }
        #endregion
    }
}
