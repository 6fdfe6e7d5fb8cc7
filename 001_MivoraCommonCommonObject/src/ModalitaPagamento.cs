/*
 * Describes a payment method: its description, the installment count, the days to the first
 * installment and between installments, the PagMeseComm, PagFineMese and PagRiBa flags, whether
 * the IBAN is printed, an electronic-invoice code and a nested ModalitaPagamentoRT. Each field
 * sits beside its [DataMember] property, and each setter raises OnPropertyChanged. AreFieldOk is
 * computed from the installment fields, and Pagamento wraps an instance to read several of these
 * values.
 */
using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    [DataContract()]
    [Serializable()]
    public class ModalitaPagamento : BaseObject
    {
        #region "Properties"
        private int idRec;
        [DataMember()]
        public int IdRec { get { return this.idRec; } set { this.idRec = value; OnPropertyChanged("IdRec"); } }

        private string pagDesc;
        [DataMember()]
        public string PagDesc { get { return this.pagDesc; } set { this.pagDesc = value; OnPropertyChanged("PagDesc"); } }

        /// <summary>
        /// No range is enforced on set; AreFieldOk is the only place where the installment count
        /// and day values are checked.
        /// </summary>
        private int pagNrRate;
        [DataMember()]
        public int PagNrRate { get { return this.pagNrRate; } set { this.pagNrRate = value; OnPropertyChanged("PagNrRate"); } }

        private int pagGgRata1;
        [DataMember()]
        public int PagGgRata1 { get { return this.pagGgRata1; } set { this.pagGgRata1 = value; OnPropertyChanged("PagGgRata1"); } }

        private int pagGgTraRate;
        [DataMember()]
        public int PagGgTraRate { get { return this.pagGgTraRate; } set { this.pagGgTraRate = value; OnPropertyChanged("PagGgTraRate"); } }

        private bool pagMeseComm;
        [DataMember()]
        public bool PagMeseComm { get { return this.pagMeseComm; } set { this.pagMeseComm = value; OnPropertyChanged("PagMeseComm"); } }

        private bool pagFineMese;
        [DataMember()]
        public bool PagFineMese { get { return this.pagFineMese; } set { this.pagFineMese = value; OnPropertyChanged("PagFineMese"); } }

        private bool pagRiBa;
        [DataMember()]
        public bool PagRiBa { get { return this.pagRiBa; } set { this.pagRiBa = value; OnPropertyChanged("PagRiBa"); } }

        /// <summary>
        /// "1" o vuoto: l'IBAN si stampa sui documenti; "0": no
        /// </summary>
        private string mustShowInPrint;
        /// <summary>
        /// Pagamento.IsHiddenPagamentoInPrint compares this value with "0" exactly, so a value such
        /// as " 0" with a space still counts as printed.
        /// </summary>
        [DataMember()]
        public string MustShowInPrint { get { return this.mustShowInPrint; } set { this.mustShowInPrint = value; OnPropertyChanged("MustShowInPrint"); } }

        private string pagCodiceFatturaElettr;
        [DataMember()]
        public string PagCodiceFatturaElettr { get { return this.pagCodiceFatturaElettr; } set { this.pagCodiceFatturaElettr = value; OnPropertyChanged("PagCodiceFatturaElettr"); } }

        private ModalitaPagamentoRT modalitaPagamentoRT;
        [DataMember()]
        public ModalitaPagamentoRT ModalitaPagamentoRT { get { return this.modalitaPagamentoRT; } set { this.modalitaPagamentoRT = value; OnPropertyChanged("ModalitaPagamentoRT"); } }

        /// <summary>
        /// Almeno una rata, giorni non negativi, giorni tra le rate se le rate sono più di una
        /// </summary>
        public bool AreFieldOk
        {
            // Example: PagNrRate 3, PagGgRata1 30 and PagGgTraRate 0 gives false, because several
            // installments need a positive gap. PagNrRate 1 with PagGgTraRate 0 gives true.
            // PagNrRate 0, or any negative day count, gives false.
            get { return this.pagNrRate > 0 && this.pagGgRata1 >= 0 && this.pagGgTraRate >= 0 && (this.pagNrRate == 1 || this.pagGgTraRate > 0); }
        }
        #endregion
    }
}
