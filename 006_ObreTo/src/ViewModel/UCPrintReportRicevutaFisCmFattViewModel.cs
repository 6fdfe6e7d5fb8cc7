using ObreTo.Model;

namespace ObreTo.ViewModel
{
    /// <summary>
    /// Stampa del documento emesso con il report RicevutaFisCmFatt (etichette dal nome della classe)
    /// </summary>
    public class UCPrintReportRicevutaFisCmFattViewModel : UCPrintReportDocumentoViewModel
    {
        public UCPrintReportRicevutaFisCmFattViewModel(ReportEnum r, ReportEnum subr, ReportEnum subt)
            : base(r, subr, subt)
        {
        }
    }
}
