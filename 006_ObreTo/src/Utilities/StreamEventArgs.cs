/*
 * Carries a Stream as an event payload; this class neither copies nor disposes the stream it
 * holds.
 */
using System.IO;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene uno Stream
    /// </summary>
    public class StreamEventArgs
    {
        private Stream data;

        public StreamEventArgs(Stream s)
        {
            Data = s;
        }

        public Stream Data
        {
            get { return data; }
            private set { data = value; }
        }
    }
}
