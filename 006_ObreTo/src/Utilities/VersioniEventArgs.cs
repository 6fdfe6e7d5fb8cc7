/*
 * Carries a list of Versione as an event payload; the list cannot be replaced after construction,
 * but holders share the same list instance.
 */
using System.Collections.Generic;
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene l'elenco di Versione
    /// </summary>
    public class VersioniEventArgs
    {
        private List<Versione> list;

        public VersioniEventArgs(List<Versione> list)
        {
            List = list;
        }

        public List<Versione> List
        {
            get { return list; }
            private set { list = value; }
        }
    }
}
