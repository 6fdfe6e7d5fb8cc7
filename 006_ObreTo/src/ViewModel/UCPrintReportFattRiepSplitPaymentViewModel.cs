/*
 * Variant of the summary-invoice print that keeps the parent's data binding and fixes its own
 * label key. It offers only the constructor that takes a sub-report.
 */
using ObreTo.Model;

namespace ObreTo.ViewModel
{
    public class UCPrintReportFattRiepSplitPaymentViewModel : UCPrintReportFattRiepViewModel
    {
        public UCPrintReportFattRiepSplitPaymentViewModel(ReportEnum r, ReportEnum subr, ReportEnum subt)
            : base(r, subr, subt)
        {
        }

        public override string GetLabel()
        {
            return GetLabel("UCPrintReportFattRiepSplitPaymentViewModel");
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = GetLabelNavBar("UCPrintReportFattRiepSplitPaymentViewModel");
        }
    }
}
