/*
 * Wraps a ModalitaPagamento and exposes some of its fields as read-through properties, which
 * return a fallback (empty string, null or false) when no method is set. The two settable
 * pass-throughs write through the private Modalita getter, which creates an empty
 * ModalitaPagamento on first use, so assigning them never meets a null reference. Only
 * ModalitaPagamento itself is a data member.
 */
using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    [DataContract()]
    [Serializable()]
    public class Pagamento : BaseObject
    {
        #region "Properties"
        private ModalitaPagamento modalitaPagamento;
        [DataMember()]
        public ModalitaPagamento ModalitaPagamento { get { return this.modalitaPagamento; } set { this.modalitaPagamento = value; OnPropertyChanged("ModalitaPagamento"); } }

        /* dati della modalità di pagamento del documento */

        public string PagDesc
        {
            get { return this.modalitaPagamento != null ? this.modalitaPagamento.PagDesc : string.Empty; }
        }

        public string PagCodiceFatturaElettr
        {
            get { return this.modalitaPagamento != null ? this.modalitaPagamento.PagCodiceFatturaElettr : null; }
            set { Modalita.PagCodiceFatturaElettr = value; }
        }

        public ModalitaPagamentoRT ModalitaPagamentoRT
        {
            get { return this.modalitaPagamento != null ? this.modalitaPagamento.ModalitaPagamentoRT : null; }
            set { Modalita.ModalitaPagamentoRT = value; }
        }

        /// <summary>
        /// La modalità di pagamento chiede di non stampare l'IBAN
        /// </summary>
        public bool IsHiddenPagamentoInPrint
        {
            get { return this.modalitaPagamento != null && "0".Equals(this.modalitaPagamento.MustShowInPrint); }
        }

        private ModalitaPagamento Modalita
        {
            // Creates the object through the public ModalitaPagamento property rather than the
            // field, so creating it also raises OnPropertyChanged for ModalitaPagamento.
            get { return this.modalitaPagamento ?? (this.ModalitaPagamento = new ModalitaPagamento()); }
        }
        #endregion
    }
}
