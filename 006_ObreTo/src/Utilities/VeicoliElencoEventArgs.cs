/*
 * Carries a list of Veicolo to handlers, like VeicoliEventArgs; the reference is stored as given,
 * without a copy or null check.
 */
using System.Collections.Generic;
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    public class VeicoliElencoEventArgs
    {
        private List<Veicolo> list;
        public VeicoliElencoEventArgs(List<Veicolo> list)
        {
            List = list;
        }

        public List<Veicolo> List
        {
            get { return list; }
            private set { list = value; }
        }

    }
}
