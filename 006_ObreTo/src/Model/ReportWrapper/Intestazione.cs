using Mivora.Common.CommonObject;

namespace ObreTo.Model.ReportWrapper
{
    /// <summary>
    /// Testata di un documento stampato (dataset "Testata" dei report)
    /// </summary>
    public class Intestazione
    {
        /// <param name="documento">documento stampato</param>
        /// <param name="isAnteprima">documento ancora senza numero: si stampa come anteprima</param>
        /// <param name="testoAnteprima">scritta stampata sull'anteprima</param>
        public Intestazione(AbstractDocumento documento, bool isAnteprima, string testoAnteprima)
        {
            Anteprima = isAnteprima ? testoAnteprima : string.Empty;
            var documentoEmesso = documento as DocumentoEmesso;
            IsInGaranzia = documentoEmesso != null && documentoEmesso.DocFlagLavInGaranzia == 1;
        }

        public string Anteprima { get; private set; }

        /// <summary>
        /// Lavori in garanzia
        /// </summary>
        public bool IsInGaranzia { get; private set; }

        public string IntestazioneOfficina { get; set; }
        public string IndirizzoOfficina { get; set; }
        public string IbanOfficina { get; set; }
        public string IntestazioneCliente { get; set; }
        public string Titolo { get; set; }
        public string Note { get; set; }
        public string PaidInvoice { get; set; }
        public string NotPaid { get; set; }
        public string NumeroRef { get; set; }
        public bool IsHiddenIban { get; set; }
        public bool IsHiddenPaidInvoice { get; set; }

        #region Documento di trasporto
        public string intestazioneDestinatario { get; set; }
        public string intestazioneVettore { get; set; }
        public string dataRitiro { get; set; }
        #endregion
    }
}
