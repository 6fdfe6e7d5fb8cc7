using ObreTo.Model;

namespace ObreTo.ViewModel
{
    public class UCPrintReportDocumentoSplitPaymentViewModel : UCPrintReportDocumentoViewModel
    {
        public UCPrintReportDocumentoSplitPaymentViewModel(ReportEnum r, ReportEnum subr, ReportEnum subt)
            : base(r, subr, subt)
        {
        }

        public override string GetLabel()
        {
            return GetLabel("UCPrintReportDocumentoSplitPaymentViewModel");
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = GetLabelNavBar("UCPrintReportDocumentoSplitPaymentViewModel");
        }
    }
}
