/*
 * Holds the header, rows and totals shared by quotes, issued documents and transport documents,
 * and builds the VAT summary (castelletto) from them. Rows feed CalcolaCastellettoIVA through
 * AggiungiImponibile, which groups taxable amounts by rate and VAT nature. Labour and consumables
 * are added as one extra amount at the workshop rate the caller passes in. ElaboraCastellettoIVA
 * also rebuilds DettagliSupplementari, the extra printed rows for labour, consumables and the
 * agreed rounding. The RF/flat-rate variant returns those rows with VAT-inclusive amounts and does
 * not store them. The rounding enters either only when the document is past the editable states
 * and Arrotondamento is above zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    /// <summary>
    /// Parti comuni di preventivi, documenti emessi e documenti di trasporto: testata, righe e calcolo dei totali
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class AbstractDocumento : BaseObject
    {
        #region "Properties"
        /// <summary>
        /// The copy constructor leaves this at 0, so a copy is a new document with no header record
        /// yet.
        /// </summary>
        private int idTestata;
        [DataMember()]
        public int IdTestata { get { return this.idTestata; } set { this.idTestata = value; OnPropertyChanged("IdTestata"); } }

        private Pagamento modPag;
        [DataMember()]
        public Pagamento ModPag { get { return this.modPag; } set { this.modPag = value; OnPropertyChanged("ModPag"); } }

        /* numero e data del documento */

        private string codice;
        /// <summary>
        /// Neither the number nor its date is carried over by the copy constructor, so a derived
        /// document gets its own.
        /// </summary>
        [DataMember()]
        public string Codice { get { return this.codice; } set { this.codice = value; OnPropertyChanged("Codice"); } }

        private DateTime dataCodice;
        [DataMember()]
        public DateTime DataCodice { get { return this.dataCodice; } set { this.dataCodice = value; OnPropertyChanged("DataCodice"); } }

        /// <summary>
        /// Raw state value, read through StatoEnum and IsNuovoAperto; the copy constructor resets
        /// it to Nuovo.
        /// </summary>
        private byte stato;
        [DataMember()]
        public byte Stato { get { return this.stato; } set { this.stato = value; OnPropertyChanged("Stato"); } }

        public StatoAbstractDocumento StatoEnum
        {
            get
            {
                StatoAbstractDocumento statodoc;
                // Converts the byte through its decimal text: 2 becomes "2" and then the member
                // whose value is 2. Nuovo is used only when the parse fails.
                if (!Enum.TryParse<StatoAbstractDocumento>(this.stato.ToString(), out statodoc)) statodoc = StatoAbstractDocumento.Nuovo;
                return statodoc;
            }
        }

        /// <summary>
        /// Documento ancora modificabile (non ancora emesso)
        /// </summary>
        public bool IsNuovoAperto
        {
            get
            {
                StatoAbstractDocumento s = StatoEnum;
                // Only these four states count as still editable; every other state value gives
                // false.
                return s == StatoAbstractDocumento.Nuovo || s == StatoAbstractDocumento.NuovoAperto || s == StatoAbstractDocumento.InCreazione
                    || s == StatoAbstractDocumento.Aperto;
            }
        }

        /// <summary>
        /// Numerazione della fattura (TipoNumFattura)
        /// </summary>
        private byte tipoFattura;
        [DataMember()]
        public byte TipoFattura { get { return this.tipoFattura; } set { this.tipoFattura = value; OnPropertyChanged("TipoFattura"); } }

        private bool isDocElettronico;
        [DataMember()]
        public bool IsDocElettronico { get { return this.isDocElettronico; } set { this.isDocElettronico = value; OnPropertyChanged("IsDocElettronico"); } }

        /* veicolo e cliente */

        private VeicoloCliente veicolo;
        [DataMember()]
        public VeicoloCliente Veicolo { get { return this.veicolo; } set { this.veicolo = value; OnPropertyChanged("Veicolo"); } }

        private int km;
        [DataMember()]
        public int Km { get { return this.km; } set { this.km = value; OnPropertyChanged("Km"); } }

        private int idCertificato;
        [DataMember()]
        public int IdCertificato { get { return this.idCertificato; } set { this.idCertificato = value; } }

        /// <summary>
        /// Returns an empty string rather than null when there is no vehicle or it has no plate, so
        /// callers never get null here.
        /// </summary>
        public string Targa { get { return this.veicolo != null && this.veicolo.Targa != null ? this.veicolo.Targa : string.Empty; } }

        /// <summary>
        /// Ragione sociale del cliente: quella indicata, altrimenti quella del cliente del veicolo
        /// </summary>
        private string ragioneSociale;
        [DataMember()]
        public string RagioneSociale
        {
            // The document's own name wins when it is non-empty; otherwise the vehicle's name is
            // used, and otherwise an empty string. Setting null or empty therefore brings the
            // vehicle's name back.
            get { return !string.IsNullOrEmpty(this.ragioneSociale) ? this.ragioneSociale : this.veicolo != null && this.veicolo.RagioneSociale != null ? this.veicolo.RagioneSociale : string.Empty; }
            set { this.ragioneSociale = value; OnPropertyChanged("RagioneSociale"); }
        }

        public string Telaio
        {
            // Empty when there is no vehicle or no inner Veicolo; otherwise NumeroTelaio is
            // returned as stored.
            get { return this.veicolo != null && this.veicolo.Veicolo != null ? this.veicolo.Veicolo.NumeroTelaio : string.Empty; }
        }

        public string MarcaModelloVersione
        {
            get { return this.veicolo != null && this.veicolo.Veicolo != null && this.veicolo.Veicolo.Versione != null ? this.veicolo.Veicolo.Versione.MarcaModelloVersione : string.Empty; }
        }

        /// <summary>
        /// Intestazione del cliente per la stampa (righe separate da '|')
        /// </summary>
        public virtual string IntestazioneFatturaForReport
        {
            // Returns the pipe-separated lines built by
            // AnagraficaFattura.IntestazioneIndirizzoForReport. It is empty when the vehicle, its
            // customer or the main billing record is missing. Being virtual, derived documents can
            // supply another header.
            get { return this.veicolo != null && this.veicolo.Cliente != null && this.veicolo.Cliente.AnagraficaPrincipale != null ? this.veicolo.Cliente.AnagraficaPrincipale.IntestazioneIndirizzoForReport : string.Empty; }
        }

        private string noteDoc;
        [DataMember()]
        public string NoteDoc { get { return this.noteDoc; } set { this.noteDoc = value; OnPropertyChanged("NoteDoc"); } }

        /// <summary>
        /// Has no DataMember attribute, so it stays outside the data contract; the copy constructor
        /// still carries it over.
        /// </summary>
        private bool isPrintIntestazione;
        public bool IsPrintIntestazione { get { return this.isPrintIntestazione; } set { this.isPrintIntestazione = value; } }

        /* righe */

        private List<DettaglioDocumento> dettagli;
        /// <summary>
        /// May be null. PurgeEmptyDetails and the copy constructor check for that, and
        /// CalcolaCastellettoIVA works on the rows passed to it rather than on this list.
        /// </summary>
        [DataMember()]
        public List<DettaglioDocumento> Dettagli { get { return this.dettagli; } set { this.dettagli = value; OnPropertyChanged("Dettagli"); } }

        /// <summary>
        /// Righe di manodopera, materiale di consumo e arrotondamento calcolate dal castelletto IVA
        /// </summary>
        private List<DettaglioDocumento> dettagliSupplementari;
        /// <summary>
        /// Has no DataMember attribute; ElaboraCastellettoIVA replaces it on every call, with net
        /// amounts.
        /// </summary>
        public List<DettaglioDocumento> DettagliSupplementari { get { return this.dettagliSupplementari; } set { this.dettagliSupplementari = value; } }

        /* manodopera e materiale di consumo */

        private decimal manodoperaTotQtaOraria;
        /// <summary>
        /// Only ManodoperaTotValore enters the VAT summary. The hours and the unit cost are read
        /// only when the labour row is built with mostraCostoManodopera set. None of these setters
        /// raise change notifications.
        /// </summary>
        [DataMember()]
        public decimal ManodoperaTotQtaOraria { get { return this.manodoperaTotQtaOraria; } set { this.manodoperaTotQtaOraria = value; } }

        private decimal manodoperaCostoUnitario;
        [DataMember()]
        public decimal ManodoperaCostoUnitario { get { return this.manodoperaCostoUnitario; } set { this.manodoperaCostoUnitario = value; } }

        private decimal manodoperaTotValore;
        [DataMember()]
        public decimal ManodoperaTotValore { get { return this.manodoperaTotValore; } set { this.manodoperaTotValore = value; } }

        private decimal materialeDiConsumo;
        /// <summary>
        /// Summed with ManodoperaTotValore and added as one amount at the workshop rate in
        /// CalcolaCastellettoIVA.
        /// </summary>
        [DataMember()]
        public decimal MaterialeDiConsumo { get { return this.materialeDiConsumo; } set { this.materialeDiConsumo = value; } }

        /* totali */

        private decimal totImponibile;
        [DataMember()]
        public decimal TotImponibile { get { return this.totImponibile; } set { this.totImponibile = value; } }

        private decimal totIva;
        [DataMember()]
        public decimal TotIva { get { return this.totIva; } set { this.totIva = value; } }

        /// <summary>
        /// Totale IVA compresa, senza l'arrotondamento
        /// </summary>
        private decimal totale;
        [DataMember()]
        public decimal Totale { get { return this.totale; } set { this.totale = value; OnPropertyChanged("Totale"); } }

        /// <summary>
        /// Sconto concordato sul totale IVA compresa (positivo)
        /// </summary>
        private decimal? arrotondamento;
        /// <summary>
        /// Only a value above zero is ever applied. Zero, negative or null amounts are ignored by
        /// both ElaboraCastellettoIVA and the RF variant, and even a positive one waits until the
        /// document is no longer editable.
        /// </summary>
        [DataMember()]
        public decimal? Arrotondamento { get { return this.arrotondamento; } set { this.arrotondamento = value; OnPropertyChanged("Arrotondamento"); } }

        private decimal? ivaPerArrotondamento;
        /// <summary>
        /// Aliquota su cui si scorpora l'arrotondamento (la più bassa delle righe se non indicata)
        /// </summary>
        [DataMember()]
        public decimal? IvaPerArrotondamento { get { return this.ivaPerArrotondamento; } set { this.ivaPerArrotondamento = value; } }

        private decimal? totaleIvaArrotondata;
        [DataMember()]
        public decimal? TotaleIvaArrotondata { get { return this.totaleIvaArrotondata; } set { this.totaleIvaArrotondata = value; } }

        /// <summary>
        /// Total less the agreed discount, with null counting as 0: Totale 122.00 with
        /// Arrotondamento 2.00 gives 120.00.
        /// </summary>
        public decimal TotaleWithArrotondamento { get { return this.totale - (this.arrotondamento ?? 0); } }

        /// <summary>
        /// Formats the discount through the Decimal2StringAsCurrency extension with 2 decimals,
        /// using 0 when it is null.
        /// </summary>
        public string ArrotondamentoAsString { get { return (this.arrotondamento ?? 0).Decimal2StringAsCurrency(2); } }

        /// <summary>
        /// Acconto (caparra) già versato
        /// </summary>
        private decimal caparra;
        [DataMember()]
        public decimal Caparra { get { return this.caparra; } set { this.caparra = value; OnPropertyChanged("Caparra"); } }
        #endregion

        #region "constructor"
        public AbstractDocumento() { }

        /// <summary>
        /// Nuovo documento con le parti comuni di un altro (veicolo, righe, pagamento, manodopera e totali):
        /// senza id, numero e data, nello stato Nuovo
        /// </summary>
        public AbstractDocumento(AbstractDocumento source)
        {
            // Fields are assigned directly, so no change notifications fire while the copy is
            // built. IdTestata, Codice, DataCodice, Arrotondamento, IvaPerArrotondamento,
            // TotaleIvaArrotondata and DettagliSupplementari are not copied, so the new document
            // starts without a rounding.
            this.modPag = source.modPag;
            this.tipoFattura = source.tipoFattura;
            this.isDocElettronico = source.isDocElettronico;
            this.veicolo = source.veicolo;
            this.ragioneSociale = source.ragioneSociale;
            this.km = source.km;
            this.idCertificato = source.idCertificato;
            this.noteDoc = source.noteDoc;
            this.isPrintIntestazione = source.isPrintIntestazione;
            this.manodoperaTotQtaOraria = source.manodoperaTotQtaOraria;
            this.manodoperaCostoUnitario = source.manodoperaCostoUnitario;
            this.manodoperaTotValore = source.manodoperaTotValore;
            this.materialeDiConsumo = source.materialeDiConsumo;
            this.totImponibile = source.totImponibile;
            this.totIva = source.totIva;
            this.totale = source.totale;
            this.caparra = source.caparra;
            if (source.dettagli != null)
            {
                // Each row goes through its own Clone and is cast back into a new list, so the
                // copy does not share the source's list object.
                this.dettagli = source.dettagli.Select(a => (DettaglioDocumento)a.Clone()).ToList();
                // Drops empty rows through the Dettagli setter, which raises a change notification
                // during construction.
                PurgeEmptyDetails();
            }
            // Set last: whatever state the source had, the copy is Nuovo, so IsNuovoAperto is
            // true.
            this.stato = (byte)StatoAbstractDocumento.Nuovo;
        }
        #endregion

        #region "metodi"
        /// <summary>
        /// Returns true only when at least one empty row was removed, and false when Dettagli is
        /// null or nothing changed. Whenever Dettagli is not null, the list is replaced by a new
        /// one through the setter, so a change notification fires even when no row was removed.
        /// </summary>
        public bool PurgeEmptyDetails()
        {
            if (this.Dettagli == null)
                return false;
            var old = this.Dettagli.Count;
            this.Dettagli = this.Dettagli.Where(a => !a.IsEmpty).ToList();
            return (this.Dettagli.Count < old);
        }

        /// <summary>
        /// Chiave della risorsa col nome del tipo di documento (vuota per fatture e lavorazioni: la stampa usa il suo titolo)
        /// </summary>
        public string TranslationKeyTipoDoc(TipoDocumentoEmesso tipo)
        {
            // Several enum members share one key: NC, NotaCredito and NotaDiCredito all map to
            // tipoDocNC. Any member not listed gets the empty key.
            switch (tipo)
            {
                case TipoDocumentoEmesso.NC:
                case TipoDocumentoEmesso.NotaCredito:
                case TipoDocumentoEmesso.NotaDiCredito:
                    return "tipoDocNC";
                case TipoDocumentoEmesso.RF:
                case TipoDocumentoEmesso.RicevutaFiscale:
                    return "tipoDocRF";
                case TipoDocumentoEmesso.RF_NP:
                case TipoDocumentoEmesso.RicevutaFiscaleNonPagata:
                case TipoDocumentoEmesso.RicevutaFiscaleNoPagamento:
                case TipoDocumentoEmesso.RFNonPagata:
                    return "tipoDocRF_NP";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Castelletto IVA del documento, con l'arrotondamento concordato (se il documento non è più aperto).
        /// Aggiorna le righe supplementari (manodopera, materiale di consumo, arrotondamento).
        /// </summary>
        public List<SubIva> ElaboraCastellettoIVA(IEnumerable<DettaglioDocumento> dettagli, bool isNuovoAperto, decimal percIva, string lblIva,
            string lblIvaEsente, string lblManodopera, string lblMaterialeConsumo, string lblArrotondamento, bool mostraCostoManodopera)
        {
            // The rounding applies only after the document has left the editable states and only
            // when it is above zero; a null Arrotondamento counts as 0.
            bool conArrotondamento = !isNuovoAperto && (this.arrotondamento ?? 0) > 0;
            // Side effect: DettagliSupplementari is replaced on every call, with net amounts
            // because no rate is passed (factor 1). The rounding label is passed only when the
            // rounding applies, and passing it is what adds the rounding row.
            this.dettagliSupplementari = DettagliSupplementariConImporti(null, lblManodopera, lblMaterialeConsumo, conArrotondamento ? lblArrotondamento : null, mostraCostoManodopera);
            return CalcolaCastellettoIVA(dettagli, percIva, lblIva, lblIvaEsente, conArrotondamento);
        }

        /// <summary>
        /// Castelletto IVA di un documento emesso (con l'arrotondamento)
        /// </summary>
        public List<SubIva> ElaboraCastellettoIVA(IEnumerable<DettaglioDocumento> dettagli, decimal percIva, string lblIva,
            string lblIvaEsente, string lblManodopera, string lblMaterialeConsumo, string lblArrotondamento, bool mostraCostoManodopera)
        {
            // Passes isNuovoAperto as false, so any positive Arrotondamento is applied regardless
            // of Stato.
            return ElaboraCastellettoIVA(dettagli, false, percIva, lblIva, lblIvaEsente, lblManodopera, lblMaterialeConsumo, lblArrotondamento, mostraCostoManodopera);
        }

        /// <summary>
        /// Castelletto IVA senza l'arrotondamento (da cui si ricavano imponibile, IVA e totale del documento)
        /// </summary>
        public List<SubIva> ElaboraIVASenzaArrotondamento(IEnumerable<DettaglioDocumento> dettagli, bool isNuovoAperto, decimal percIva, string lblIva,
            string lblIvaEsente, string lblManodopera, string lblMaterialeConsumo, string lblArrotondamento, bool mostraCostoManodopera)
        {
            // Goes straight to the summary with the rounding switched off and leaves
            // DettagliSupplementari as it was.
            return CalcolaCastellettoIVA(dettagli, percIva, lblIva, lblIvaEsente, false);
        }

        /// <summary>
        /// Righe supplementari con gli importi IVA compresa, per ricevute fiscali e regime forfettario
        /// </summary>
        public List<DettaglioDocumento> ElaboraDettagliSupplementariPerRF_FTRegimeForfettario(IEnumerable<DettaglioDocumento> dettagli, bool isNuovoAperto, decimal percIva,
            string lblManodopera, string lblMaterialeConsumo, string lblArrotondamento, bool mostraCostoManodopera)
        {
            // Uses the same rounding condition as ElaboraCastellettoIVA. Here, though, the rows
            // come back grossed up at percIva and are not stored in DettagliSupplementari.
            bool conArrotondamento = !isNuovoAperto && (this.arrotondamento ?? 0) > 0;
            return DettagliSupplementariConImporti(percIva, lblManodopera, lblMaterialeConsumo, conArrotondamento ? lblArrotondamento : null, mostraCostoManodopera);
        }

        /// <summary>
        /// Imponibile delle righe raggruppato per aliquota, più manodopera e materiale di consumo all'aliquota dell'officina.
        /// L'arrotondamento (IVA compresa) si scorpora dal gruppo dell'aliquota IvaPerArrotondamento (o della più bassa):
        /// lo scostamento fa tornare imponibile più IVA del gruppo al suo totale meno l'arrotondamento.
        /// </summary>
        private List<SubIva> CalcolaCastellettoIVA(IEnumerable<DettaglioDocumento> dettagli, decimal percIva, string lblIva, string lblIvaEsente, bool conArrotondamento)
        {
            var ive = new List<SubIva>();
            // Skips empty rows and treats a null list as no rows. Each row adds its net total and
            // its VAT adjustment to the group for its rate and nature.
            foreach (var d in (dettagli ?? Enumerable.Empty<DettaglioDocumento>()).Where(a => !a.IsEmpty))
                AggiungiImponibile(ive, d.ClsIvaArt, d.PercIvaArt, d.TotaleImponibile, d.ApprossimazioneSuIva, lblIva, lblIvaEsente);
            // Labour and consumables go in with no Iva, which matches the first existing group at
            // percIva whatever its nature. A new group, with no nature code, is made only when no
            // row used that rate.
            AggiungiImponibile(ive, null, percIva, this.manodoperaTotValore + this.materialeDiConsumo, 0, lblIva, lblIvaEsente);
            // Drops groups left at zero with no adjustment, such as a zero labour amount at a rate
            // no row uses, or rows that cancel out.
            ive.RemoveAll(s => s.Importo == 0 && s.Scostamento == 0);

            // The Count check is needed because First below throws on an empty list.
            if (conArrotondamento && ive.Count > 0)
            {
                decimal arr = this.arrotondamento.Value;
                // Prefers the group at IvaPerArrotondamento. If that is unset or no group has that
                // rate, the lowest rate is used, taking the first in list order among equal rates.
                SubIva sub = ive.FirstOrDefault(s => this.ivaPerArrotondamento.HasValue && s.PercIva == this.ivaPerArrotondamento.Value)
                    ?? ive.OrderBy(s => s.PercIva).First();
                // Must be computed before Importo changes: it is the group's current gross total
                // with its adjustment, less the discount.
                decimal totaleGruppo = sub.Importo + sub.IvaConScostamento - arr;
                // Strips VAT from the discount and lowers the net. For example, 2.00 at 22% gives
                // 2*100/122 = 1.6393, rounded to 1.64, so a net of 100.00 becomes 98.36.
                sub.Importo -= decimal.Round(arr * 100 / (100 + sub.PercIva), 2, MidpointRounding.AwayFromZero);
                // Replaces, rather than adds to, the adjustment summed from the rows.
                sub.Scostamento = totaleGruppo - (sub.Importo + sub.Ivato);
            }
            return ive;
        }

        private static void AggiungiImponibile(List<SubIva> ive, Iva iva, decimal perc, decimal importo, decimal approssimazioneIva, string lblIva, string lblIvaEsente)
        {
            // A group is keyed by rate plus nature code; with a null iva only the rate is
            // compared, so the first group with that rate is taken.
            SubIva sub = ive.FirstOrDefault(s => s.PercIva == perc && (iva == null || s.NatCodiceFatturaElettr == iva.NatCodiceFatturaElettr));
            if (sub == null)
            {
                // Builds the label from the rate: 22 gives lblIva followed by "22%", and 10.50
                // gives "10.5%" with the current culture's decimal separator. A rate of 0 or less
                // uses lblIvaEsente. Nature, legal reference and register department come from
                // whichever Iva creates the group.
                sub = new SubIva
                {
                    PercIva = perc,
                    TipoIva = perc > 0 ? string.Format("{0} {1:0.##}%", lblIva, perc) : lblIvaEsente,
                    NatCodiceFatturaElettr = iva != null ? iva.NatCodiceFatturaElettr : null,
                    RiferimentoNormativo = iva != null ? iva.RiferimentoNormativo : null,
                    RepartoRT = iva != null ? iva.RepartoRTValue : null
                };
                ive.Add(sub);
            }
            // Both sums accumulate, so several rows at one rate and nature produce a single
            // summary line.
            sub.Importo += importo;
            sub.Scostamento += approssimazioneIva;
        }

        /// <summary>
        /// Righe di manodopera, materiale di consumo e arrotondamento; con percIvaImporti gli importi sono IVA compresa
        /// </summary>
        private List<DettaglioDocumento> DettagliSupplementariConImporti(decimal? percIvaImporti, string lblManodopera, string lblMaterialeConsumo,
            string lblArrotondamento, bool mostraCostoManodopera)
        {
            // Gross-up factor: a null rate gives 1 (net amounts), while 22 gives 1.22.
            decimal fattore = (100 + (percIvaImporti ?? 0)) / 100;
            var supp = new List<DettaglioDocumento>();
            if (this.manodoperaTotValore != 0)
            {
                decimal totale = decimal.Round(this.manodoperaTotValore * fattore, 2, MidpointRounding.AwayFromZero);
                // Unit price and total are rounded separately, so quantity times price can differ
                // from the total. For example, 1.5 h at 33.33 with a total of 50.00 and factor
                // 1.22 gives price 40.66 and total 61.00, yet 1.5 × 40.66 = 60.99.
                // TotaleSupplementare carries the rounded total. When the cost is not shown, the
                // row is quantity 1 priced at the total.
                supp.Add(new DettaglioDocumento
                {
                    DescArt = lblManodopera,
                    QtaArt = mostraCostoManodopera ? this.manodoperaTotQtaOraria : 1,
                    PrezArt = mostraCostoManodopera ? decimal.Round(this.manodoperaCostoUnitario * fattore, 2, MidpointRounding.AwayFromZero) : totale,
                    TotaleSupplementare = totale
                });
            }
            if (this.materialeDiConsumo != 0)
            {
                decimal totale = decimal.Round(this.materialeDiConsumo * fattore, 2, MidpointRounding.AwayFromZero);
                // Consumables always appear as one unit priced at the grossed-up amount.
                supp.Add(new DettaglioDocumento { DescArt = lblMaterialeConsumo, QtaArt = 1, PrezArt = totale, TotaleSupplementare = totale });
            }
            if (lblArrotondamento != null)
                supp.Add(new DettaglioDocumento { DescArt = lblArrotondamento, QtaArt = 1, PrezArt = -this.arrotondamento.Value, TotaleSupplementare = -this.arrotondamento.Value });
            return supp;
        }
        #endregion
    }
}
