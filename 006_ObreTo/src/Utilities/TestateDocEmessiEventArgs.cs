/*
 * Carries a list of DocumentoEmesso headers as an event payload; the list cannot be replaced after
 * construction, but holders share the same list instance.
 */
using System.Collections.Generic;
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene l'elenco delle testate di DocumentoEmesso
    /// </summary>
    public class TestateDocEmessiEventArgs
    {
        private List<DocumentoEmesso> elenco;

        public TestateDocEmessiEventArgs(List<DocumentoEmesso> list)
        {
            Elenco = list;
        }

        public List<DocumentoEmesso> Elenco
        {
            get { return elenco; }
            private set { elenco = value; }
        }
    }
}
