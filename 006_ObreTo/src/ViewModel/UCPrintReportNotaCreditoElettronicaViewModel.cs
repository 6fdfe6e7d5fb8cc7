using ObreTo.Model;

namespace ObreTo.ViewModel
{
    /// <summary>
    /// Stampa del documento emesso con il report NotaCreditoElettronica (etichette dal nome della classe)
    /// </summary>
    public class UCPrintReportNotaCreditoElettronicaViewModel : UCPrintReportNotaCreditoViewModel
    {
        public UCPrintReportNotaCreditoElettronicaViewModel(ReportEnum r, ReportEnum subr, ReportEnum subt)
            : base(r, subr, subt)
        {
        }

        public UCPrintReportNotaCreditoElettronicaViewModel(ReportEnum r, ReportEnum subt)
            : base(r, subt)
        {
        }
    }
}
