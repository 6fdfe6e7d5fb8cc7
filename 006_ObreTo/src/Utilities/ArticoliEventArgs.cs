/*
 * Carries a list of Articolo to handlers, holding the caller's list reference rather than a copy,
 * so both sides see the same elements.
 */
using System.Collections.Generic;

using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    public class ArticoliEventArgs
    {
        private List<Articolo> elenco;
        public List<Articolo> Elenco
        {
            get { return elenco; }
            private set { elenco = value; }
        }

        public ArticoliEventArgs(List<Articolo> list)
        {
            Elenco = list;
        }
    }
}
