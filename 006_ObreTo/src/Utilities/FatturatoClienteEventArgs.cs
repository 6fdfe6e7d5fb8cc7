using System.Collections.Generic;
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene l'elenco dei DocumentoEmesso fatturati al cliente
    /// </summary>
    public class FatturatoClienteEventArgs
    {
        private List<DocumentoEmesso> elenco;

        public FatturatoClienteEventArgs(List<DocumentoEmesso> list)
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
