/*
 * Carries a list of Opzione as event data. The list reference is set once in the constructor and
 * cannot be replaced afterwards.
 */
using System.Collections.Generic;
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene l'elenco di Opzione
    /// </summary>
    public class OpzioniEventArgs
    {
        private List<Opzione> elenco;

        public OpzioniEventArgs(List<Opzione> list)
        {
            Elenco = list;
        }

        public List<Opzione> Elenco
        {
            get { return elenco; }
            private set { elenco = value; }
        }
    }
}
