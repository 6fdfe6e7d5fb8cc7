/*
 * Carries a list of Marca as event data. The list reference is set once in the constructor and
 * returned unchanged.
 */
using System.Collections.Generic;
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene l'elenco di Marca
    /// </summary>
    public class MarcheEventArgs
    {
        private List<Marca> list;

        public MarcheEventArgs(List<Marca> list)
        {
            List = list;
        }

        public List<Marca> List
        {
            get { return list; }
            private set { list = value; }
        }
    }
}
