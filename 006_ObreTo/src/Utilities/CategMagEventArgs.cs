using System.Collections.Generic;
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene le categorie per magazzino
    /// </summary>
    public class CategMagEventArgs
    {
        private List<Categoria> elenco;

        /// <summary>
        /// Same shape as CategorieEventArgs, but the two types are distinct, so raiser and handler
        /// must agree on one.
        /// </summary>
        public CategMagEventArgs(List<Categoria> list)
        {
            Elenco = list;
        }

        /// <summary>
        /// elenco di Categoria
        /// </summary>
        public List<Categoria> Elenco
        {
            get { return elenco; }
            private set { elenco = value; }
        }
    }
}
