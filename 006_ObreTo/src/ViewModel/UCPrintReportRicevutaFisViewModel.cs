using ObreTo.Model;

namespace ObreTo.ViewModel
{
    /// <summary>
    /// Stampa del documento emesso con il report RicevutaFis (etichette dal nome della classe)
    /// </summary>
    public class UCPrintReportRicevutaFisViewModel : UCPrintReportDocumentoViewModel
    {
        public UCPrintReportRicevutaFisViewModel(ReportEnum r, ReportEnum subt)
            : base(r, subt)
        {
        }
    }
}
