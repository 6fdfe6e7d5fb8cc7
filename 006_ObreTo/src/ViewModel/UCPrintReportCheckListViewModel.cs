/*
 * Binds the check-list report when the report stream arrives: the definition is loaded, the first
 * source item is bound as DataSet1, and the base handler completes the load.
 */
using System.Collections.Generic;
using Microsoft.Reporting.WinForms;
using Mivora.Common.CommonObject;
using ObreTo.Model;
using ObreTo.Utilities;

namespace ObreTo.ViewModel
{
    public class UCPrintReportCheckListViewModel : UCPrintReportAbstractViewModel
    {
        public const string MODULE_CODE = "";

        public UCPrintReportCheckListViewModel(ReportEnum r)
            : base(r)
        {
        }

        public override string GetLabel()
        {
            return GetLabel("PrintCheckList");
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = GetLabelNavBar("PrintCheckList");
        }

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        protected override void _printerModel_OnGetReportCompleted(object sender, StreamEventArgs s)
        {
            _rv.LocalReport.LoadReportDefinition(report);
            // If SorgenteDati[0] is not an IEnumerable<OperazioneTagliando>, the as cast yields
            // null and that null becomes the data source value.
            _rv.LocalReport.DataSources.Add(new ReportDataSource("DataSet1", SorgenteDati[0] as IEnumerable<OperazioneTagliando>));
            base._printerModel_OnGetReportCompleted(sender, s);
        }
    }
}
