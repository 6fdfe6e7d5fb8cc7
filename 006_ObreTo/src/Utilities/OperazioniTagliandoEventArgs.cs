using System.Collections.Generic;
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene l'elenco di OperazioneTagliando;
    /// </summary>
    public class OperazioniTagliandoEventArgs
    {
        private List<OperazioneTagliando> elenco;

        /// <summary>
        /// Handlers receive the caller's own OperazioneTagliando list; adding or removing items
        /// through Elenco changes it for the caller too.
        /// </summary>
        public OperazioniTagliandoEventArgs(List<OperazioneTagliando> list)
        {
            Elenco = list;
        }

        /// <summary>
        /// elenco di OperazioneTagliando
        /// </summary>
        public List<OperazioneTagliando> Elenco
        {
            get { return elenco; }
            private set { elenco = value; }
        }
    }
}
