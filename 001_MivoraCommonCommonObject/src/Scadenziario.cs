/*
 * Models one payment due date taken from a document: customer and payment terms, origin document
 * type, number and date, due date, total and paid amounts and a settled flag. Read-only properties
 * derive the company name, whether payment is by bank receipt, the remaining amount and a resource
 * key for the state; each is computed on every read and none is in the data contract.
 */
using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    [DataContract()]
    [Serializable()]
    public class Scadenziario : BaseObject
    {
        #region "Properties"
        /// <summary>
        /// This setter, like those of document type, number and dates, reports no change; only
        /// customer, payment, amounts and settled flag call OnPropertyChanged.
        /// </summary>
        private int scaId;
        [DataMember()]
        public int ScaId { get { return this.scaId; } set { this.scaId = value; } }

        private Anagrafica anag;
        [DataMember()]
        public Anagrafica Anag { get { return this.anag; } set { this.anag = value; OnPropertyChanged("Anag"); } }

        public string RagioneSociale
        {
            // Walks customer, main record and its name, returning an empty string rather than null
            // when any link is missing.
            get { return this.anag != null && this.anag.AnagraficaPrincipale != null && this.anag.AnagraficaPrincipale.RagioneSociale != null ? this.anag.AnagraficaPrincipale.RagioneSociale : string.Empty; }
        }

        private Pagamento pagamento;
        [DataMember()]
        public Pagamento Pagamento { get { return this.pagamento; } set { this.pagamento = value; OnPropertyChanged("Pagamento"); } }

        /// <summary>
        /// Scadenza pagata con ricevuta bancaria
        /// </summary>
        public bool SoloRiba
        {
            // False unless both payment and its mode exist and the mode has PagRiBa set.
            get { return this.pagamento != null && this.pagamento.ModalitaPagamento != null && this.pagamento.ModalitaPagamento.PagRiBa; }
        }

        /// <summary>
        /// Tipo del documento d'origine (FT, RF, NC ...)
        /// </summary>
        private string scaTipoDocOrigine;
        [DataMember()]
        public string ScaTipoDocOrigine { get { return this.scaTipoDocOrigine; } set { this.scaTipoDocOrigine = value; } }

        private string scaNrDoc;
        [DataMember()]
        public string ScaNrDoc { get { return this.scaNrDoc; } set { this.scaNrDoc = value; } }

        private DateTime scaDtDoc;
        [DataMember()]
        public DateTime ScaDtDoc { get { return this.scaDtDoc; } set { this.scaDtDoc = value; } }

        private DateTime scaDtScadenza;
        [DataMember()]
        public DateTime ScaDtScadenza { get { return this.scaDtScadenza; } set { this.scaDtScadenza = value; } }

        private decimal scaImpTotale;
        [DataMember()]
        public decimal ScaImpTotale { get { return this.scaImpTotale; } set { this.scaImpTotale = value; OnPropertyChanged("ScaImpTotale"); } }

        private decimal scaImpPagato;
        [DataMember()]
        public decimal ScaImpPagato { get { return this.scaImpPagato; } set { this.scaImpPagato = value; OnPropertyChanged("ScaImpPagato"); } }

        /// <summary>
        /// Total minus paid, recomputed on each read: 100 total and 30 paid give 70, and
        /// overpayment gives a negative value; no notification fires for it when either amount
        /// changes.
        /// </summary>
        public decimal ScaImpResiduo { get { return this.scaImpTotale - this.scaImpPagato; } }

        private bool scaSaldato;
        [DataMember()]
        public bool ScaSaldato { get { return this.scaSaldato; } set { this.scaSaldato = value; OnPropertyChanged("ScaSaldato"); } }

        /// <summary>
        /// Chiave della risorsa che descrive lo stato della scadenza
        /// </summary>
        public string SaldatoKey { get { return this.scaSaldato ? "Saldato" : "daSaldare"; } }

        private string localizedTypeForReport;
        public string LocalizedTypeForReport { get { return this.localizedTypeForReport; } set { this.localizedTypeForReport = value; } }
        #endregion
    }
}
