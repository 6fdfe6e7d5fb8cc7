using ObreTo.Model;

namespace ObreTo.ViewModel
{
    /// <summary>
    /// Stampa del documento emesso con il report NotaCreditoSplitPayment (etichette dal nome della classe)
    /// </summary>
    public class UCPrintReportNotaCreditoSplitPaymentViewModel : UCPrintReportNotaCreditoViewModel
    {
        public UCPrintReportNotaCreditoSplitPaymentViewModel(ReportEnum r, ReportEnum subr, ReportEnum subt)
            : base(r, subr, subt)
        {
        }
    }
}
