/*
 * Carries a list of VeicoloCliente to event handlers.
 */
using System.Collections.Generic;
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene l'elenco di VeicoloCliente
    /// </summary>
    public class VeicoliClientiEventArgs
    {
        private List<VeicoloCliente> list;
        public VeicoliClientiEventArgs(List<VeicoloCliente> list)
        {
            // Inside the class, List names this property rather than the generic type, and the
            // constructor is its only writer.
            List = list;
        }

        public List<VeicoloCliente> List
        {
            get { return list; }
            private set { list = value; }
        }
    }
}
