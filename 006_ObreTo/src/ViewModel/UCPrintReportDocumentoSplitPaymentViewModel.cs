using ObreTo.Model;

namespace ObreTo.ViewModel
{
    /// <summary>
    /// Stampa del documento emesso con il report DocumentoSplitPayment (etichette dal nome della classe)
    /// </summary>
    public class UCPrintReportDocumentoSplitPaymentViewModel : UCPrintReportDocumentoViewModel
    {
        public UCPrintReportDocumentoSplitPaymentViewModel(ReportEnum r, ReportEnum subr, ReportEnum subt)
            : base(r, subr, subt)
        {
        }
    }
}
