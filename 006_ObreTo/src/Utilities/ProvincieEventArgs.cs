/*
 * Carries a list of Provincia to handlers; Elenco is read-only from outside but returns the list
 * instance given to the constructor, not a copy.
 */
using System.Collections.Generic;
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene l'elenco delle province
    /// </summary>
    public class ProvincieEventArgs
    {
        private List<Provincia> elenco;

        public ProvincieEventArgs(List<Provincia> list)
        {
            Elenco = list;
        }

        public List<Provincia> Elenco
        {
            get { return elenco; }
            private set { elenco = value; }
        }
    }
}
