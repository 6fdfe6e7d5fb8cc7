using ObreTo.Model;

namespace ObreTo.ViewModel
{
    /// <summary>
    /// Stampa del documento emesso con il report NotaCredito (etichette dal nome della classe)
    /// </summary>
    public class UCPrintReportNotaCreditoViewModel : UCPrintReportDocumentoViewModel
    {
        public UCPrintReportNotaCreditoViewModel(ReportEnum r, ReportEnum subr, ReportEnum subt)
            : base(r, subr, subt)
        {
        }

        public UCPrintReportNotaCreditoViewModel(ReportEnum r, ReportEnum subt)
            : base(r, subt)
        {
        }
    }
}
