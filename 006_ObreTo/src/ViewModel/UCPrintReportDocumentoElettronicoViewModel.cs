using ObreTo.Model;

namespace ObreTo.ViewModel
{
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

        public override string GetLabel()
        {
            return GetLabel("UCPrintReportDocumentoElettronicoViewModel");
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = GetLabelNavBar("UCPrintReportDocumentoElettronicoViewModel");
        }
    }
}
