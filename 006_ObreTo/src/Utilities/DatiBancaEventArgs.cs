/*
 * Carries a list of DatiBanca to event handlers, fixed at construction since the setter is
 * private.
 */
using System.Collections.Generic;
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    public class DatiBancaEventArgs
    {
        private List<DatiBanca> elenco;

        public DatiBancaEventArgs(List<DatiBanca> list)
        {
            // Stores the caller's list itself, so changes made through either reference are seen
            // by both.
            Elenco = list;
        }

        /// <summary>
        /// elenco di DatiBanca
        /// </summary>
        public List<DatiBanca> Elenco
        {
            get { return elenco; }
            private set { elenco = value; }
        }
    }
}
