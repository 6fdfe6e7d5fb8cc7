using System.Collections.Generic;
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene l'elenco di OperazioniLav;
    /// </summary>
    public class OperazioniLavEventArgs
    {
        private List<OperazioniLav> elenco;

        /// <summary>
        /// The list reference is stored as is; Elenco is null if null was passed, and is never
        /// replaced later.
        /// </summary>
        public OperazioniLavEventArgs(List<OperazioniLav> list)
        {
            Elenco = list;
        }

        /// <summary>
        /// elenco di OperazioniLav
        /// </summary>
        public List<OperazioniLav> Elenco
        {
            get { return elenco; }
            private set { elenco = value; }
        }
    }
}
