/*
 * Carries a list of DocumentoTrasporto to handlers, while DocumentoTrasportoEventArgs carries a
 * single one.
 */
using System.Collections.Generic;
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene l'elenco di DocumentoTrasporto
    /// </summary>
    public class TestateDocTrasportoEventArgs
    {
        private List<DocumentoTrasporto> elenco;

        public TestateDocTrasportoEventArgs(List<DocumentoTrasporto> list)
        {
            // Stores the reference unchanged; null is accepted and a shared list stays shared.
            Elenco = list;
        }

        public List<DocumentoTrasporto> Elenco
        {
            get { return elenco; }
            private set { elenco = value; }
        }

    }
}
