using ObreTo.Model;

namespace ObreTo.ViewModel
{
    /// <summary>
    /// Stampa del documento emesso con il report LavEseguita (etichette dal nome della classe)
    /// </summary>
    public class UCPrintReportLavEseguitaViewModel : UCPrintReportDocumentoViewModel
    {
        public UCPrintReportLavEseguitaViewModel(ReportEnum r, ReportEnum subr, ReportEnum subt)
            : base(r, subr, subt)
        {
        }

        public UCPrintReportLavEseguitaViewModel(ReportEnum r, ReportEnum subt)
            : base(r, subt)
        {
        }
    }
}
