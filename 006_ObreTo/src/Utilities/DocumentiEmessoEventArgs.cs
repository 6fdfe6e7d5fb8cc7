/*
 * Carries an array of DocumentoEmesso as event data. The array is stored as passed, so a null
 * array stays null and readers must check for it.
 */
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene l'elenco di DocumentoEmesso
    /// </summary>
    public class DocumentiEmessoEventArgs
    {
        private DocumentoEmesso[] elenco;

        public DocumentiEmessoEventArgs(DocumentoEmesso[] list)
        {
            Elenco = list;
        }

        public DocumentoEmesso[] Elenco
        {
            get { return elenco; }
            private set { elenco = value; }
        }
    }
}
