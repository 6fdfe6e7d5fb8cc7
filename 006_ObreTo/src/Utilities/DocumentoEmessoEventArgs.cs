/*
 * Wraps one DocumentoEmesso as event data. It is set only by the constructor and may be null if
 * null was passed.
 */
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene un DocumentoEmesso
    /// </summary>
    public class DocumentoEmessoEventArgs
    {
        private DocumentoEmesso data;

        public DocumentoEmessoEventArgs(DocumentoEmesso de)
        {
            Data = de;
        }

        public DocumentoEmesso Data
        {
            get { return data; }
            private set { data = value; }
        }
    }
}
