/*
 * Wraps one Articolo as event data. The constructor sets it, and the private setter keeps it fixed
 * afterwards.
 */
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene un Articolo
    /// </summary>
    public class ArticoloEventArgs
    {
        private Articolo data;

        public ArticoloEventArgs(Articolo a)
        {
            Data = a;
        }

        public Articolo Data
        {
            get { return data; }
            private set { data = value; }
        }
    }
}
