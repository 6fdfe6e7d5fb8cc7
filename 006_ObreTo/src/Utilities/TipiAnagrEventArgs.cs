using System.Collections.Generic;
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene l'elenco delle Tipologie di anagrafica
    /// </summary>
    public class TipiAnagrEventArgs
    {
        private List<TipologiaAnagraf> elenco;

        /// <summary>
        /// The list is held by reference; Elenco can only be set here, yet its items stay editable.
        /// </summary>
        public TipiAnagrEventArgs(List<TipologiaAnagraf> list)
        {
            Elenco = list;
        }

        public List<TipologiaAnagraf> Elenco
        {
            get { return elenco; }
            private set { elenco = value; }
        }
    }
}
