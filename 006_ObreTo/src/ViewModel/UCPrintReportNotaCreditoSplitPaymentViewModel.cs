using ObreTo.Model;

namespace ObreTo.ViewModel
{
    public class UCPrintReportNotaCreditoSplitPaymentViewModel : UCPrintReportNotaCreditoViewModel
    {
        public UCPrintReportNotaCreditoSplitPaymentViewModel(ReportEnum r, ReportEnum subr, ReportEnum subt)
            : base(r, subr, subt)
        {
        }

        public override string GetLabel()
        {
            return GetLabel("UCPrintReportNotaCreditoSplitPaymentViewModel");
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = GetLabelNavBar("UCPrintReportNotaCreditoSplitPaymentViewModel");
        }
    }
}
