/*
 * Carries a list of Modello as event data. The list reference is set once in the constructor and
 * returned unchanged.
 */
using System.Collections.Generic;
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene l'elenco di Modello
    /// </summary>
    public class ModelliEventArgs
    {
        private List<Modello> list;

        public ModelliEventArgs(List<Modello> list)
        {
            List = list;
        }

        public List<Modello> List
        {
            get { return list; }
            private set { list = value; }
        }
    }
}
