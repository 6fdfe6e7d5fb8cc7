using System.Collections.Generic;
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene l'elenco delle ModalitaPagamento;
    /// </summary>
    public class ModalitaPagamentoEventArgs
    {
        private List<ModalitaPagamento> elenco;

        /// <summary>
        /// The list is held by reference: the caller and every handler work on the same
        /// ModalitaPagamento list.
        /// </summary>
        public ModalitaPagamentoEventArgs(List<ModalitaPagamento> list)
        {
            Elenco = list;
        }

        /// <summary>
        /// elenco di ModalitaPagamento
        /// </summary>
        public List<ModalitaPagamento> Elenco
        {
            get { return elenco; }
            private set { elenco = value; }
        }
    }

}
