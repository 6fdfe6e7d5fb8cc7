using ObreTo.Model;

namespace ObreTo.ViewModel
{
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

        public override string GetLabel()
        {
            return GetLabel("UCPrintReportNotaCreditoElettronicaViewModel");
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = GetLabelNavBar("UCPrintReportNotaCreditoElettronicaViewModel");
        }
    }
}
