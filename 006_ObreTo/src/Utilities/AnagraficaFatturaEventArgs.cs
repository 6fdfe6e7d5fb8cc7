/*
 * Wraps one AnagraficaFattura as event data. The value is set only through the constructor, and a
 * null value is accepted as it is.
 */
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene un'AnagraficaFattura
    /// </summary>
    public class AnagraficaFatturaEventArgs
    {
        private AnagraficaFattura data;

        public AnagraficaFatturaEventArgs(AnagraficaFattura a)
        {
            Data = a;
        }

        public AnagraficaFattura Data
        {
            get { return data; }
            private set { data = value; }
        }
    }
}
