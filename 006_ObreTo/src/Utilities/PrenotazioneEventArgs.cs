/*
 * Carries a list of Prenotazione as an event payload; the list cannot be replaced after
 * construction, but callers share the same list instance.
 */
using System.Collections.Generic;
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene l'elenco di Prenotazione
    /// </summary>
    public class PrenotazioneEventArgs
    {
        private List<Prenotazione> list;

        public PrenotazioneEventArgs(List<Prenotazione> list)
        {
            List = list;
        }

        public List<Prenotazione> List
        {
            get { return list; }
            private set { list = value; }
        }
    }
}
