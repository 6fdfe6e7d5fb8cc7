/*
 * Bundles a customer's billing addresses, VAT class, labour rate, discount, payment method and
 * bank into one serializable object. The constructor creates none of the references, so
 * AnagraficheFatture, Iva, Manodopera, ModalitaPagamento and Banca are null until assigned.
 * Callers must check each one before use.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Mivora.Common.CommonObject
{
    /// <summary>
    /// Condizioni di un'anagrafica cliente: indirizzi di fatturazione, IVA di esenzione, manodopera, sconto, pagamento e banca applicati
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class Cliente : BaseObject
    {
        private List<AnagraficaFattura> anagraficheFatture;
        private Iva iva;
        private Manodopera manodopera;
        private decimal sconto;
        private ModalitaPagamento modalitaPagamento;
        private DatiBanca banca;

        public Cliente() { }

        /// <summary>
        /// Replacing the list calls OnPropertyChanged, but adding or removing items inside the
        /// existing list does not.
        /// </summary>
        [DataMember()]
        public List<AnagraficaFattura> AnagraficheFatture { get { return this.anagraficheFatture; } set { this.anagraficheFatture = value; OnPropertyChanged("AnagraficheFatture"); } }
        [DataMember()]
        public Iva Iva { get { return this.iva; } set { this.iva = value; OnPropertyChanged("Iva"); } }
        [DataMember()]
        public Manodopera Manodopera { get { return this.manodopera; } set { this.manodopera = value; OnPropertyChanged("Manodopera"); } }
        /// <summary>
        /// Stored as given: no range check is applied here, so negative values or values over 100
        /// are accepted.
        /// </summary>
        [DataMember()]
        public decimal Sconto { get { return this.sconto; } set { this.sconto = value; OnPropertyChanged("Sconto"); } }
        [DataMember()]
        public ModalitaPagamento ModalitaPagamento { get { return this.modalitaPagamento; } set { this.modalitaPagamento = value; OnPropertyChanged("ModalitaPagamento"); } }
        [DataMember()]
        public DatiBanca Banca { get { return this.banca; } set { this.banca = value; OnPropertyChanged("Banca"); } }
    }
}
