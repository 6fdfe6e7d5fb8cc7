/*
 * Hands a list of Categoria to handlers; Elenco is read-only from outside but exposes the caller's
 * list, not a copy.
 */
using System.Collections.Generic;

using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    public class CategorieEventArgs
    {
        private List<Categoria> elenco;
        public List<Categoria> Elenco
        {
            get { return elenco; }
            private set { elenco = value; }
        }

        public CategorieEventArgs(List<Categoria> list)
        {
            Elenco = list;
        }
    }
}
