using System.Collections.Generic;
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene l'elenco di DescInterv;
    /// </summary>
    public class DescIntervEventArgs
    {
        private List<DescInterv> elenco;

        /// <summary>
        /// The list is kept by reference; the private setter blocks reassignment, but items can
        /// still change.
        /// </summary>
        public DescIntervEventArgs(List<DescInterv> list)
        {
            Elenco = list;
        }

        /// <summary>
        /// elenco di DescInterv
        /// </summary>
        public List<DescInterv> Elenco
        {
            get { return elenco; }
            private set { elenco = value; }
        }
    }
}
