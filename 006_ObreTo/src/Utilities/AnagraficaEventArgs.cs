/*
 * Wraps one Anagrafica as event data. The constructor sets it, and the private setter keeps it
 * fixed afterwards.
 */
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene un'Anagrafica
    /// </summary>
    public class AnagraficaEventArgs
    {
        private Anagrafica data;

        public AnagraficaEventArgs(Anagrafica a)
        {
            Data = a;
        }

        public Anagrafica Data
        {
            get { return data; }
            private set { data = value; }
        }
    }
}
