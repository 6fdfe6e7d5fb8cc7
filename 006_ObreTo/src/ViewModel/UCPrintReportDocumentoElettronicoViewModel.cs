using ObreTo.Model;

namespace ObreTo.ViewModel
{
    /// <summary>
    /// Stampa del documento emesso con il report DocumentoElettronico (etichette dal nome della classe)
    /// </summary>
    public class UCPrintReportDocumentoElettronicoViewModel : UCPrintReportDocumentoViewModel
    {
        public UCPrintReportDocumentoElettronicoViewModel(ReportEnum r, ReportEnum subr, ReportEnum subt)
            : base(r, subr, subt)
        {
        }

        public UCPrintReportDocumentoElettronicoViewModel(ReportEnum r, ReportEnum subt)
            : base(r, subt)
        {
        }
    }
}
