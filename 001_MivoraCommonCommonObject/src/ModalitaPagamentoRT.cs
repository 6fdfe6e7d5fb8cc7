/*
 * Wraps a single PagRTCode string as a [DataMember] that raises OnPropertyChanged;
 * ModalitaPagamento and Pagamento hold it as a nested object.
 */
using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    [DataContract()]
    [Serializable()]
    public class ModalitaPagamentoRT : BaseObject
    {
        #region "Properties"
        /// <summary>
        /// Codice del pagamento sul registratore telematico
        /// </summary>
        private string pagRTCode;
        [DataMember()]
        public string PagRTCode { get { return this.pagRTCode; } set { this.pagRTCode = value; OnPropertyChanged("PagRTCode"); } }
        #endregion
    }
}
