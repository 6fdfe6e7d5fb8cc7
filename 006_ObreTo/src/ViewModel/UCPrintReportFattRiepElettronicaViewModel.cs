/*
 * Variant of the summary-invoice print that keeps the parent's data binding. It only replaces the
 * caption and navigation-bar label key with a fixed string equal to its own class name.
 */
using ObreTo.Model;

namespace ObreTo.ViewModel
{
    public class UCPrintReportFattRiepElettronicaViewModel : UCPrintReportFattRiepViewModel
    {
        public UCPrintReportFattRiepElettronicaViewModel(ReportEnum r, ReportEnum subr, ReportEnum subt)
            : base(r, subr, subt)
        {
        }

        public UCPrintReportFattRiepElettronicaViewModel(ReportEnum r, ReportEnum subt)
            : base(r, subt)
        {
        }

        public override string GetLabel()
        {
            return GetLabel("UCPrintReportFattRiepElettronicaViewModel");
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = GetLabelNavBar("UCPrintReportFattRiepElettronicaViewModel");
        }
    }
}
