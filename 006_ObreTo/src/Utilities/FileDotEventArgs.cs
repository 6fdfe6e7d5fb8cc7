/*
 * Wraps one FileDot as event data. The constructor sets it, and the private setter keeps it fixed
 * afterwards.
 */
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene un FileDot
    /// </summary>
    public class FileDotEventArgs
    {
        private FileDot data;

        public FileDotEventArgs(FileDot f)
        {
            Data = f;
        }

        public FileDot Data
        {
            get { return data; }
            private set { data = value; }
        }
    }
}
