using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    [DataContract()]
    [Serializable()]
    public class Pagamento : BaseObject
    {
        private ModalitaPagamento modalitaPagamento;
        [DataMember()]
        public ModalitaPagamento ModalitaPagamento { get { return this.modalitaPagamento; } set { this.modalitaPagamento = value; OnPropertyChanged("ModalitaPagamento"); } }
    }
}
