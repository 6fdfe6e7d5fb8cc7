using ObreTo.Model;

namespace ObreTo.ViewModel
{
    /// <summary>
    /// Stampa del documento emesso con il report FoglioLavDoc (etichette dal nome della classe)
    /// </summary>
    public class UCPrintReportFoglioLavDocViewModel : UCPrintReportDocumentoViewModel
    {
        public UCPrintReportFoglioLavDocViewModel(ReportEnum r, ReportEnum subr, ReportEnum subt)
            : base(r, subr, subt)
        {
        }

        public UCPrintReportFoglioLavDocViewModel(ReportEnum r, ReportEnum subt)
            : base(r, subt)
        {
        }
    }
}
