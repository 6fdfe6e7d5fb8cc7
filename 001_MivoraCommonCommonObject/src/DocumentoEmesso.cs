/*
 * Models a work sheet together with every document issued from it: origin estimate, performed-work
 * document, invoice, paid and unpaid receipts and credit note. Each document has its own number
 * and date fields. The Is* getters classify the document from the base StatoEnum, and three
 * switches on TipoDocumentoEmesso map a document kind to the matching number/date pair for reading
 * and writing. The holder is IntestatarioDocumentoEmesso or, failing that, the vehicle's customer,
 * and the tax-id and report properties all read through that fallback. A credit note is built
 * either by appending marked rows to this document (AggiungiNotaDiCredito) or by cloning it with
 * only the chosen rows (CloneForNotaDiCredito).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    /// <summary>
    /// Foglio di lavoro e documenti emessi da esso: lavorazione eseguita, fattura, ricevuta fiscale (anche non pagata), nota di credito
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class DocumentoEmesso : AbstractDocumento
    {
        #region "Properties"
        /* preventivo d'origine */

        private int docPrevId;
        [DataMember()]
        public int DocPrevId { get { return this.docPrevId; } set { this.docPrevId = value; } }

        /// <summary>
        /// Returned by GetCodiceFromTipoDoc for Preventivo, but SetCodiceDataForTipoDoc has no
        /// branch that writes it.
        /// </summary>
        private string docPrevNum;
        [DataMember()]
        public string DocPrevNum { get { return this.docPrevNum; } set { this.docPrevNum = value; } }

        private decimal totaleImportoPreventivo;
        [DataMember()]
        public decimal TotaleImportoPreventivo { get { return this.totaleImportoPreventivo; } set { this.totaleImportoPreventivo = value; } }

        /* numeri e date dei documenti emessi */

        private string docLavEsegNum;
        /// <summary>
        /// The issued-document number and date setters raise OnPropertyChanged, while the estimate
        /// fields above do not, so only these changes reach bindings.
        /// </summary>
        [DataMember()]
        public string DocLavEsegNum { get { return this.docLavEsegNum; } set { this.docLavEsegNum = value; OnPropertyChanged("DocLavEsegNum"); } }

        /// <summary>
        /// DateTime is not nullable, so an unset date holds DateTime.MinValue; GetDataFromTipoDoc
        /// treats that value as missing.
        /// </summary>
        private DateTime docLavEsegData;
        [DataMember()]
        public DateTime DocLavEsegData { get { return this.docLavEsegData; } set { this.docLavEsegData = value; OnPropertyChanged("DocLavEsegData"); } }

        private string docFattNum;
        [DataMember()]
        public string DocFattNum { get { return this.docFattNum; } set { this.docFattNum = value; OnPropertyChanged("DocFattNum"); } }

        private DateTime docFattData;
        [DataMember()]
        public DateTime DocFattData { get { return this.docFattData; } set { this.docFattData = value; OnPropertyChanged("DocFattData"); } }

        private string docRicFiscNum;
        [DataMember()]
        public string DocRicFiscNum { get { return this.docRicFiscNum; } set { this.docRicFiscNum = value; OnPropertyChanged("DocRicFiscNum"); } }

        private DateTime docRicFiscData;
        [DataMember()]
        public DateTime DocRicFiscData { get { return this.docRicFiscData; } set { this.docRicFiscData = value; OnPropertyChanged("DocRicFiscData"); } }

        private string docRFNoPagNum;
        [DataMember()]
        public string DocRFNoPagNum { get { return this.docRFNoPagNum; } set { this.docRFNoPagNum = value; OnPropertyChanged("DocRFNoPagNum"); } }

        private DateTime docRFNoPagData;
        [DataMember()]
        public DateTime DocRFNoPagData { get { return this.docRFNoPagData; } set { this.docRFNoPagData = value; OnPropertyChanged("DocRFNoPagData"); } }

        private string docNotaCredNum;
        [DataMember()]
        public string DocNotaCredNum { get { return this.docNotaCredNum; } set { this.docNotaCredNum = value; OnPropertyChanged("DocNotaCredNum"); } }

        private DateTime docNotaCredData;
        [DataMember()]
        public DateTime DocNotaCredData { get { return this.docNotaCredData; } set { this.docNotaCredData = value; OnPropertyChanged("DocNotaCredData"); } }

        /// <summary>
        /// Documenti di una fattura riepilogativa
        /// </summary>
        private DocumentoEmesso[] linkedDocs;
        /// <summary>
        /// Filled for a summary invoice; CloneForNotaDiCredito sets it to null in the copy.
        /// </summary>
        [DataMember()]
        public DocumentoEmesso[] LinkedDocs { get { return this.linkedDocs; } set { this.linkedDocs = value; } }

        private string statoDocDesc;
        /// <summary>
        /// Not marked DataMember, so DataContract serialization leaves it out, like the two search
        /// messages further down.
        /// </summary>
        public string StatoDocDesc { get { return this.statoDocDesc; } set { this.statoDocDesc = value; } }

        public bool IsFattura
        {
            // These four getters each read StatoEnum once and match it against a fixed set of
            // states; they classify by state, not by which number field is filled.
            get { StatoAbstractDocumento s = StatoEnum; return s == StatoAbstractDocumento.Fatturato || s == StatoAbstractDocumento.Fattura || s == StatoAbstractDocumento.FatturaEmessa; }
        }

        public bool IsRicevutaFiscale
        {
            get { StatoAbstractDocumento s = StatoEnum; return s == StatoAbstractDocumento.EseguitoFatturato || s == StatoAbstractDocumento.RicevutaFiscale || s == StatoAbstractDocumento.RicevutaFiscaleEmessa; }
        }

        public bool IsRicevutaFiscaleNP
        {
            get
            {
                StatoAbstractDocumento s = StatoEnum;
                // The set includes RitenutaAccontoEmessa alongside the two unpaid-receipt states.
                return s == StatoAbstractDocumento.RitenutaAccontoEmessa || s == StatoAbstractDocumento.RicevutaFiscaleNonPagata || s == StatoAbstractDocumento.RicevutaFiscaleNonPagataEmessa;
            }
        }

        public bool IsNotaCredito
        {
            get
            {
                StatoAbstractDocumento s = StatoEnum;
                // Four distinct states count as a credit note; GetTipoDocumentoEmesso tests the
                // same four against the state it is passed.
                return s == StatoAbstractDocumento.NotaCreditoEmessa || s == StatoAbstractDocumento.NotaCredito || s == StatoAbstractDocumento.NotaDiCredito || s == StatoAbstractDocumento.NotadiCredito;
            }
        }

        /* corrispettivi */

        /// <summary>
        /// 1: corrispettivo non pagato
        /// </summary>
        private byte docFlagCorrispNonPag;
        [DataMember()]
        public byte DocFlagCorrispNonPag { get { return this.docFlagCorrispNonPag; } set { this.docFlagCorrispNonPag = value; OnPropertyChanged("DocFlagCorrispNonPag"); } }

        private decimal docImpCorrispPag;
        [DataMember()]
        public decimal DocImpCorrispPag { get { return this.docImpCorrispPag; } set { this.docImpCorrispPag = value; OnPropertyChanged("DocImpCorrispPag"); } }

        /// <summary>
        /// 1: lavorazione in garanzia
        /// </summary>
        private byte docFlagLavInGaranzia;
        [DataMember()]
        public byte DocFlagLavInGaranzia { get { return this.docFlagLavInGaranzia; } set { this.docFlagLavInGaranzia = value; } }

        private decimal totaleFatturato;
        [DataMember()]
        public decimal TotaleFatturato { get { return this.totaleFatturato; } set { this.totaleFatturato = value; } }

        private CorrispettivoElettronicoInfo corrispettivoElettronicoInfo;
        [DataMember()]
        public CorrispettivoElettronicoInfo CorrispettivoElettronicoInfo { get { return this.corrispettivoElettronicoInfo; } set { this.corrispettivoElettronicoInfo = value; } }

        /* intestatario e pagamento */

        private AnagraficaFattura intestatarioDocumentoEmesso;
        [DataMember()]
        public AnagraficaFattura IntestatarioDocumentoEmesso { get { return this.intestatarioDocumentoEmesso; } set { this.intestatarioDocumentoEmesso = value; OnPropertyChanged("IntestatarioDocumentoEmesso"); } }

        private string ibanDocumentoEmesso;
        [DataMember()]
        public string IbanDocumentoEmesso { get { return this.ibanDocumentoEmesso; } set { this.ibanDocumentoEmesso = value; } }

        private bool esportaDatiPagamento = true;
        /// <summary>
        /// Defaults to true, so payment data is exported unless a caller turns it off. DataContract
        /// deserialization does not run field initializers, so if the member is absent from the
        /// data the field comes back false.
        /// </summary>
        [DataMember()]
        public bool EsportaDatiPagamento { get { return this.esportaDatiPagamento; } set { this.esportaDatiPagamento = value; } }

        /// <summary>
        /// Intestatario del documento, o se manca il cliente del veicolo
        /// </summary>
        private AnagraficaFattura Intestatario
        {
            get
            {
                // Falls back only when the explicit holder is null. A vehicle without a customer
                // yields null, and the properties below then return null, "-" or an empty string.
                return this.intestatarioDocumentoEmesso
                    ?? (Veicolo != null && Veicolo.Cliente != null ? Veicolo.Cliente.AnagraficaPrincipale : null);
            }
        }

        public string PartitaIva { get { return Intestatario != null ? Intestatario.PartitaIva : null; } }

        public string CodiceFiscale { get { return Intestatario != null ? Intestatario.CodiceFiscale : null; } }

        /// <summary>
        /// A null, empty or whitespace VAT number prints as "-"; this includes the case where there
        /// is no holder at all.
        /// </summary>
        public string PartitaIvaForReport { get { return string.IsNullOrWhiteSpace(PartitaIva) ? "-" : PartitaIva; } }

        public override string IntestazioneFatturaForReport
        {
            get { return Intestatario != null ? Intestatario.IntestazioneIndirizzoForReport : string.Empty; }
        }

        /* tipo di vendita e fattura elettronica */

        private bool isVendita;
        [DataMember()]
        public bool IsVendita { get { return this.isVendita; } set { this.isVendita = value; OnPropertyChanged("IsVendita"); } }

        /// <summary>
        /// Documento diretto: senza un veicolo vero (come lo riconosce la ricerca dei documenti)
        /// </summary>
        public bool IsDocDiretto { get { return Veicolo != null && (Veicolo.Id == int.MinValue || string.IsNullOrWhiteSpace(Veicolo.Targa)); } }

        /// <summary>
        /// These three flags compare the byte TipoFattura with TipoNumFattura values. A document
        /// that is neither B2B nor vendita B2B gets the PA types from GetTipoDocumentoEmesso.
        /// </summary>
        public bool IsPA { get { return TipoFattura == (byte)TipoNumFattura.NumPA; } }

        public bool IsB2B { get { return TipoFattura == (byte)TipoNumFattura.NumB2B; } }

        public bool IsVenditaB2B { get { return TipoFattura == (byte)TipoNumFattura.NumVenditaB2B; } }

        private bool useSplitPayment;
        [DataMember()]
        public bool UseSplitPayment { get { return this.useSplitPayment; } set { this.useSplitPayment = value; OnPropertyChanged("UseSplitPayment"); } }

        private string sequenceNumFattElettr;
        [DataMember()]
        public string SequenceNumFattElettr { get { return this.sequenceNumFattElettr; } set { this.sequenceNumFattElettr = value; } }

        private string codDestinatarioB2B;
        [DataMember()]
        public string CodDestinatarioB2B { get { return this.codDestinatarioB2B; } set { this.codDestinatarioB2B = value; } }

        private string emailPECB2B;
        [DataMember()]
        public string EmailPECB2B { get { return this.emailPECB2B; } set { this.emailPECB2B = value; } }

        private decimal? importoBollo;
        /// <summary>
        /// Nullable, so null (no stamp amount set) stays distinct from an explicit zero.
        /// </summary>
        [DataMember()]
        public decimal? ImportoBollo { get { return this.importoBollo; } set { this.importoBollo = value; } }

        /* dati della pubblica amministrazione */

        private string cuf;
        [DataMember()]
        public string Cuf { get { return this.cuf; } set { this.cuf = value; } }

        private string cup;
        [DataMember()]
        public string Cup { get { return this.cup; } set { this.cup = value; } }

        private string cig;
        [DataMember()]
        public string Cig { get { return this.cig; } set { this.cig = value; } }

        private string idDocumentoPA;
        [DataMember()]
        public string IdDocumentoPA { get { return this.idDocumentoPA; } set { this.idDocumentoPA = value; } }

        private DateTime dataDocumentoPA;
        [DataMember()]
        public DateTime DataDocumentoPA { get { return this.dataDocumentoPA; } set { this.dataDocumentoPA = value; } }

        private byte tipoOrdinePA;
        /// <summary>
        /// Stored as a byte; ConvertByte2TipoOrdine and ConvertTipoOrdine2Byte translate it to and
        /// from TipoOrdine.
        /// </summary>
        [DataMember()]
        public byte TipoOrdinePA { get { return this.tipoOrdinePA; } set { this.tipoOrdinePA = value; } }

        private string idDocumento;
        [DataMember()]
        public string IdDocumento { get { return this.idDocumento; } set { this.idDocumento = value; } }

        private string riferimentoNumeroLinea;
        [DataMember()]
        public string RiferimentoNumeroLinea { get { return this.riferimentoNumeroLinea; } set { this.riferimentoNumeroLinea = value; } }

        private string tipoDato;
        [DataMember()]
        public string TipoDato { get { return this.tipoDato; } set { this.tipoDato = value; } }

        private string riferimentoTesto;
        [DataMember()]
        public string RiferimentoTesto { get { return this.riferimentoTesto; } set { this.riferimentoTesto = value; } }

        private string riferimentoAmministrazione;
        [DataMember()]
        public string RiferimentoAmministrazione { get { return this.riferimentoAmministrazione; } set { this.riferimentoAmministrazione = value; } }

        /* ritenuta d'acconto */

        private bool isRitenutaAcconto;
        [DataMember()]
        public bool IsRitenutaAcconto { get { return this.isRitenutaAcconto; } set { this.isRitenutaAcconto = value; OnPropertyChanged("IsRitenutaAcconto"); } }

        private string tipoRitenuta;
        [DataMember()]
        public string TipoRitenuta { get { return this.tipoRitenuta; } set { this.tipoRitenuta = value; } }

        private string causalePagamento;
        [DataMember()]
        public string CausalePagamento { get { return this.causalePagamento; } set { this.causalePagamento = value; } }

        private string percRitenutaAcconto;
        /// <summary>
        /// The withholding and taxable-share percentages are kept as strings; nothing here parses
        /// or validates them.
        /// </summary>
        [DataMember()]
        public string PercRitenutaAcconto { get { return this.percRitenutaAcconto; } set { this.percRitenutaAcconto = value; } }

        private string percQuotaImponibile;
        [DataMember()]
        public string PercQuotaImponibile { get { return this.percQuotaImponibile; } set { this.percQuotaImponibile = value; } }

        private decimal? importoRitenutaAcconto;
        [DataMember()]
        public decimal? ImportoRitenutaAcconto { get { return this.importoRitenutaAcconto; } set { this.importoRitenutaAcconto = value; } }

        /* nota di credito */

        private bool includiManodoperaInNC;
        /// <summary>
        /// Set, together with the two flags below, from the last call to AggiungiNotaDiCredito.
        /// </summary>
        [DataMember()]
        public bool IncludiManodoperaInNC { get { return this.includiManodoperaInNC; } set { this.includiManodoperaInNC = value; } }

        private bool includiMatConsInNC;
        [DataMember()]
        public bool IncludiMatConsInNC { get { return this.includiMatConsInNC; } set { this.includiMatConsInNC = value; } }

        private bool includiArrotondamentoInNC;
        [DataMember()]
        public bool IncludiArrotondamentoInNC { get { return this.includiArrotondamentoInNC; } set { this.includiArrotondamentoInNC = value; } }

        public List<DettaglioDocumento> DettagliInNC
        {
            // Builds a new list on every read and returns an empty list instead of null when there
            // are no rows, so callers can enumerate it directly. Only rows flagged
            // IsInNotaDiCredito, as AggiungiNotaDiCredito flags them, are included.
            get { return Dettagli != null ? Dettagli.Where(d => d.IsInNotaDiCredito).ToList() : new List<DettaglioDocumento>(); }
        }

        /* messaggi della ricerca documenti */

        private string toDownloadMessage;
        /// <summary>
        /// Neither message is a DataMember, so neither travels over the data contract.
        /// </summary>
        public string ToDownloadMessage { get { return this.toDownloadMessage; } set { this.toDownloadMessage = value; } }

        private string toRTExportMessage;
        public string ToRTExportMessage { get { return this.toRTExportMessage; } set { this.toRTExportMessage = value; } }

        /// <summary>
        /// Ordina i documenti della fattura riepilogativa: data e numero della lavorazione eseguita, targa
        /// </summary>
        public string GroupFieldForRiepilogativa
        {
            // The yyyyMMdd prefix makes plain string order follow date order, then number, then
            // plate. The number sorts as text, so "10" comes before "9" on the same day. A null
            // number or plate becomes empty and leaves a double space.
            get { return string.Format("{0:yyyyMMdd} {1} {2}", this.docLavEsegData, this.docLavEsegNum, Targa); }
        }
        #endregion

        #region "constructor"
        public DocumentoEmesso() { }

        /// <summary>
        /// Takes from source only what AbstractDocumento's constructor copies; the body adds
        /// nothing for this class's own fields.
        /// </summary>
        public DocumentoEmesso(AbstractDocumento source) : base(source) { }
        #endregion

        #region "metodi"
        public TipoOrdine ConvertByte2TipoOrdine(byte s)
        {
            // Enum.IsDefined is given an int, so TipoOrdine's underlying type must be int. A byte
            // with no matching member maps to Nessuno rather than becoming an undefined enum
            // value.
            return Enum.IsDefined(typeof(TipoOrdine), (int)s) ? (TipoOrdine)s : TipoOrdine.Nessuno;
        }

        public byte ConvertTipoOrdine2Byte(TipoOrdine tpOrdine)
        {
            // Plain cast back to byte: the inverse of ConvertByte2TipoOrdine for defined members
            // whose values fit in a byte.
            return (byte)tpOrdine;
        }

        /// <summary>
        /// Tipo del file XML della fattura o nota di credito elettronica: PA, B2B o vendita B2B
        /// </summary>
        public TipoDocumentoEmesso GetTipoDocumentoEmesso(StatoAbstractDocumento stato)
        {
            // The credit-note test uses the passed state, not StatoEnum, so the result can differ
            // from IsNotaCredito. B2B is checked before vendita B2B, and anything else falls to
            // the PA types; for example, a B2B document with state NotaCredito gives
            // NotaCreditoB2B_XML.
            bool nc = stato == StatoAbstractDocumento.NotaCredito || stato == StatoAbstractDocumento.NotaCreditoEmessa
                || stato == StatoAbstractDocumento.NotaDiCredito || stato == StatoAbstractDocumento.NotadiCredito;
            if (IsB2B) return nc ? TipoDocumentoEmesso.NotaCreditoB2B_XML : TipoDocumentoEmesso.FatturaB2B_XML;
            if (IsVenditaB2B) return nc ? TipoDocumentoEmesso.VenditaNotaCreditoB2B_XML : TipoDocumentoEmesso.VenditaB2B_XML;
            return nc ? TipoDocumentoEmesso.NotaCreditoPA_XML : TipoDocumentoEmesso.FatturaPA_XML;
        }

        public string GetCodiceFromTipoDoc(TipoDocumentoEmesso tipo)
        {
            // The short and long enum names for the same kind share a branch. Preventivo returns
            // the estimate number, and any unmapped kind returns an empty string; a stored number
            // may itself still be null.
            switch (tipo)
            {
                case TipoDocumentoEmesso.FL: return Codice;
                case TipoDocumentoEmesso.Preventivo: return this.docPrevNum;
                case TipoDocumentoEmesso.BL:
                case TipoDocumentoEmesso.LavorazioneEseguita: return this.docLavEsegNum;
                case TipoDocumentoEmesso.FT:
                case TipoDocumentoEmesso.Fattura: return this.docFattNum;
                case TipoDocumentoEmesso.RF:
                case TipoDocumentoEmesso.RicevutaFiscale: return this.docRicFiscNum;
                case TipoDocumentoEmesso.RF_NP:
                case TipoDocumentoEmesso.RicevutaFiscaleNonPagata:
                case TipoDocumentoEmesso.RicevutaFiscaleNoPagamento:
                case TipoDocumentoEmesso.RFNonPagata: return this.docRFNoPagNum;
                case TipoDocumentoEmesso.NC:
                case TipoDocumentoEmesso.NotaCredito:
                case TipoDocumentoEmesso.NotaDiCredito: return this.docNotaCredNum;
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Uses the same mapping as GetCodiceFromTipoDoc, except that Preventivo has no date here
        /// and falls to the default branch.
        /// </summary>
        public DateTime GetDataFromTipoDoc(TipoDocumentoEmesso tipo)
        {
            DateTime ret;
            switch (tipo)
            {
                case TipoDocumentoEmesso.FL: ret = DataCodice; break;
                case TipoDocumentoEmesso.BL:
                case TipoDocumentoEmesso.LavorazioneEseguita: ret = this.docLavEsegData; break;
                case TipoDocumentoEmesso.FT:
                case TipoDocumentoEmesso.Fattura: ret = this.docFattData; break;
                case TipoDocumentoEmesso.RF:
                case TipoDocumentoEmesso.RicevutaFiscale: ret = this.docRicFiscData; break;
                case TipoDocumentoEmesso.RF_NP:
                case TipoDocumentoEmesso.RicevutaFiscaleNonPagata:
                case TipoDocumentoEmesso.RicevutaFiscaleNoPagamento:
                case TipoDocumentoEmesso.RFNonPagata: ret = this.docRFNoPagData; break;
                case TipoDocumentoEmesso.NC:
                case TipoDocumentoEmesso.NotaCredito:
                case TipoDocumentoEmesso.NotaDiCredito: ret = this.docNotaCredData; break;
                default: ret = DateTime.MinValue; break;
            }
            // An unset (MinValue) date or an unmapped kind returns today's date, so callers never
            // receive MinValue. For example, asking for Fattura before an invoice date is stored
            // gives DateTime.Today.
            return ret != DateTime.MinValue ? ret : DateTime.Today;
        }

        public DocumentoEmesso SetCodiceDataForTipoDoc(TipoDocumentoEmesso tipo, string code, DateTime dt)
        {
            // Writes through the public setters, so the Doc* numbers and dates raise
            // OnPropertyChanged. Kinds with no branch, Preventivo included, change nothing, and
            // the method returns this for chaining.
            switch (tipo)
            {
                case TipoDocumentoEmesso.FL:
                    Codice = code;
                    DataCodice = dt;
                    break;
                case TipoDocumentoEmesso.BL:
                case TipoDocumentoEmesso.LavorazioneEseguita:
                    DocLavEsegNum = code;
                    DocLavEsegData = dt;
                    break;
                case TipoDocumentoEmesso.FT:
                case TipoDocumentoEmesso.Fattura:
                    DocFattNum = code;
                    DocFattData = dt;
                    break;
                case TipoDocumentoEmesso.RF:
                case TipoDocumentoEmesso.RicevutaFiscale:
                    DocRicFiscNum = code;
                    DocRicFiscData = dt;
                    break;
                case TipoDocumentoEmesso.RF_NP:
                case TipoDocumentoEmesso.RicevutaFiscaleNonPagata:
                case TipoDocumentoEmesso.RicevutaFiscaleNoPagamento:
                case TipoDocumentoEmesso.RFNonPagata:
                    DocRFNoPagNum = code;
                    DocRFNoPagData = dt;
                    break;
                case TipoDocumentoEmesso.NC:
                case TipoDocumentoEmesso.NotaCredito:
                case TipoDocumentoEmesso.NotaDiCredito:
                    DocNotaCredNum = code;
                    DocNotaCredData = dt;
                    break;
            }
            return this;
        }

        /// <summary>
        /// Nota di credito scelta nella stampa: le sue righe (copie di quelle del documento) si aggiungono segnate
        /// IsInNotaDiCredito; manodopera, materiale di consumo e arrotondamento vi si includono come indicato
        /// </summary>
        public void AggiungiNotaDiCredito(List<DettaglioDocumento> dettagliNC, bool includiManodoperaInNc, bool includiMatConsInNc, bool includiArrotondamentoInNc)
        {
            // Creates the list when it is missing so rows can be appended. A null dettagliNC adds
            // nothing but still updates the three flags.
            if (this.Dettagli == null) this.Dettagli = new List<DettaglioDocumento>();
            foreach (DettaglioDocumento d in dettagliNC ?? new List<DettaglioDocumento>())
            {
                // Rows are flagged and added as given, so the caller's objects carry the flag too.
                // Calling twice with the same rows adds them twice.
                d.IsInNotaDiCredito = true;
                this.Dettagli.Add(d);
            }
            this.includiManodoperaInNC = includiManodoperaInNc;
            this.includiMatConsInNC = includiMatConsInNc;
            this.includiArrotondamentoInNC = includiArrotondamentoInNc;
        }

        /// <summary>
        /// Copia del documento per la nota di credito delle righe date: manodopera delle loro ore e materiale di consumo
        /// del loro imponibile solo se inclusi, senza arrotondamento (lo aggiunge chi lo include);
        /// i totali si ricavano poi dal suo castelletto IVA
        /// </summary>
        public DocumentoEmesso CloneForNotaDiCredito(List<DettaglioDocumento> dettagliNC, bool includiManodoperaInNc, bool includiMatConsInNc, decimal percMatConsumo)
        {
            var nc = (DocumentoEmesso)Clone();
            // The passed list becomes the clone's rows directly; a null list becomes an empty one,
            // which gives zero labour and consumables.
            nc.Dettagli = dettagliNC ?? new List<DettaglioDocumento>();
            // Hours are each row's ManodoperaQta times its QtaArt, summed. For example, rows of
            // 1.5 h × 2 and 0.5 h × 1 total 3.5 h.
            nc.ManodoperaTotQtaOraria = includiManodoperaInNc ? nc.Dettagli.Sum(d => d.ManodoperaQta * d.QtaArt) : 0;
            // Computed even when labour is excluded, which then gives 0. For example, 3.5 h at
            // 40.00 gives 140.00, and midpoints round away from zero, so 12.345 becomes 12.35.
            nc.ManodoperaTotValore = decimal.Round(nc.ManodoperaTotQtaOraria * nc.ManodoperaCostoUnitario, 2, MidpointRounding.AwayFromZero);
            // Consumables are a percentage of the rows' summed taxable amount. For example, 200.00
            // at 5 gives 10.00, and a raw 0.125 would round to 0.13.
            nc.MaterialeDiConsumo = includiMatConsInNc ? decimal.Round(nc.Dettagli.Sum(d => d.TotaleImponibile) * percMatConsumo / 100, 2, MidpointRounding.AwayFromZero) : 0;
            // Rounding, supplementary rows and linked documents are cleared, so the copy carries
            // only the chosen rows.
            nc.Arrotondamento = null;
            nc.DettagliSupplementari = null;
            nc.LinkedDocs = null;
            return nc;
        }
        #endregion
    }
}
