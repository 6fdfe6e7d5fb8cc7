/*
 * Carries a list of Preventivo as an event payload; the list cannot be replaced after
 * construction, but holders share the same list instance.
 */
using System.Collections.Generic;
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene l'elenco di Preventivo
    /// </summary>
    public class PreventiviEventArgs
    {
        private List<Preventivo> elenco;

        public PreventiviEventArgs(List<Preventivo> list)
        {
            Elenco = list;
        }

        public List<Preventivo> Elenco
        {
            get { return elenco; }
            private set { elenco = value; }
        }
    }
}
