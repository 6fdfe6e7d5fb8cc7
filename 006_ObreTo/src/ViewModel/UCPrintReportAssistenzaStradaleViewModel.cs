/*
 * Report view model for roadside assistance printing, which gets its label and navigation text
 * from its own class name. When the report arrives, it loads the report definition into the report
 * viewer and supplies the first data source item as the "AssistenzaStradale" dataset.
 */
using System.Collections.Generic;
using ObreTo.Model;
using Mivora.Common.CommonObject;

namespace ObreTo.ViewModel
{
    public class UCPrintReportAssistenzaStradaleViewModel : UCPrintReportAbstractViewModel
    {
        public UCPrintReportAssistenzaStradaleViewModel(ReportEnum r) : base(r) { }

        public const string MODULE_CODE = "";


        #region Overrides of UserControlAbstractViewModel

        public override string GetLabel()
        {
            return GetLabel("UCPrintReportAssistenzaStradaleViewModel");
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = GetLabelNavBar("UCPrintReportAssistenzaStradaleViewModel");
        }

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        #endregion

        #region MODEL Events

        protected override void _printerModel_OnGetReportCompleted(object sender, ObreTo.Utilities.StreamEventArgs s)
        {
            _rv.LocalReport.LoadReportDefinition(report);
            // Only the first element of SorgenteDati is bound. The "as" cast puts null in the list
            // if that element is not an AssistenzaStradaleContract.
            _rv.LocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("AssistenzaStradale", new List<AssistenzaStradaleContract>() { SorgenteDati[0] as AssistenzaStradaleContract }));
            // The base handler is called last, after the definition and data source are in place.
            base._printerModel_OnGetReportCompleted(sender, s);
        }

        #endregion
    }
}
