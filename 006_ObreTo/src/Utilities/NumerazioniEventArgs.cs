/*
 * Carries a list of NumerazioneDoc to handlers, the same kind of payload as DettNumerazEventArgs.
 */
using System.Collections.Generic;
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene l'elenco di NumerazioneDoc
    /// </summary>
    public class NumerazioniEventArgs
    {
        private List<NumerazioneDoc> elenco;

        public NumerazioniEventArgs(List<NumerazioneDoc> list)
        {
            // The reference is stored unchecked, so a null list reaches handlers as null.
            Elenco = list;
        }

        public List<NumerazioneDoc> Elenco
        {
            get { return elenco; }
            private set { elenco = value; }
        }
    }
}
