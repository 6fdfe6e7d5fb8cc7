/*
 * Configures the spare-parts statistics report when its definition stream arrives. It binds the
 * first data source entry as a sequence of articles under "DataSet1" before the base completion
 * handling runs, and it sets no report parameters.
 */
using Microsoft.Reporting.WinForms;
using ObreTo.Model;
using ObreTo.Service;
using System.Collections.Generic;
using System.IO;
using CO = Mivora.Common.CommonObject;

namespace ObreTo.ViewModel
{
    public class UCPrintReportStatRicambiViewModel : UCPrintReportAbstractViewModel
    {
        public const string MODULE_CODE = "";

        public UCPrintReportStatRicambiViewModel(ReportEnum r)
            : base(r)
        {
        }

        public override string GetLabel()
        {
            return GetLabel("UCPrintReportStatRicambiViewModel");
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = GetLabelNavBar("UCPrintReportStatRicambiViewModel");
        }

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        protected override void _printerModel_OnGetReportCompleted(object sender, Utilities.StreamEventArgs s)
        {
            _rv.LocalReport.LoadReportDefinition((Stream)report);
            // An entry of another type yields null through the as cast, and the data set is then
            // added with no data.
            IEnumerable<CO.Articolo> dati = SorgenteDati[0] as IEnumerable<CO.Articolo>;
            _rv.LocalReport.DataSources.Add(new ReportDataSource("DataSet1", dati));
            base._printerModel_OnGetReportCompleted(sender, s);
        }
    }
}
