/*
 * Carries a list of document details as the payload of an event. The list is set once in the
 * constructor and cannot be replaced afterwards.
 */
using System.Collections.Generic;
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene l'elenco di AbstractDettaglioDocumento
    /// </summary>
    public class AbstractDettaglioDocumentoEventArgs
    {
        private List<AbstractDettaglioDocumento> list;

        public AbstractDettaglioDocumentoEventArgs(List<AbstractDettaglioDocumento> list)
        {
            List = list;
        }

        public List<AbstractDettaglioDocumento> List
        {
            get { return list; }
            private set { list = value; }
        }
    }
}
