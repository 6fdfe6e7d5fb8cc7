/*
 * Carries a single Preventivo as an event payload; it is set once in the constructor and cannot be
 * reassigned afterwards.
 */
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene un Preventivo
    /// </summary>
    public class PreventivoEventArgs
    {
        private Preventivo data;

        public PreventivoEventArgs(Preventivo p)
        {
            Data = p;
        }

        public Preventivo Data
        {
            get { return data; }
            private set { data = value; }
        }
    }
}
