/*
 * Carries one DocumentoTrasporto to handlers; TestateDocTrasportoEventArgs carries a list of the
 * same type.
 */
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene un DocumentoTrasporto
    /// </summary>
    public class DocumentoTrasportoEventArgs
    {
        private DocumentoTrasporto data;
        public DocumentoTrasportoEventArgs(DocumentoTrasporto de)
        {
            // Data can only be assigned here, through its private setter.
            Data = de;
        }

        public DocumentoTrasporto Data
        {
            get { return data; }
            private set { data = value; }
        }

    }
}
