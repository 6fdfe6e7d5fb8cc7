/*
 * Print-report view model with a fixed module code and labels taken from the "mnuMarketing"
 * resource. When the report stream arrives, it loads the report definition into the viewer and
 * binds the first data source to it as "DataSet1". Only then does it call the base completion
 * handler.
 */
using System.Collections.Generic;

using Microsoft.Reporting.WinForms;

using Mivora.Common.CommonObject;

using ObreTo.Command;
using ObreTo.Model;
using ObreTo.Service;
using ObreTo.Utilities;

namespace ObreTo.ViewModel
{
    public class UCPrintReportMailingStampaSelezioneViewModel : UCPrintReportAbstractViewModel
    {
        public const string MODULE_CODE = "mnuAnagrafiche";

        #region Constructor

        public UCPrintReportMailingStampaSelezioneViewModel(ReportEnum r)  : base(r){ }

        #endregion
        #region Implementation

        public override string GetLabel()
        {
            return GetLabel("mnuMarketing");
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = GetLabelNavBar("mnuMarketing");
        }


        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        protected override void _printerModel_OnGetReportCompleted(object sender, StreamEventArgs s)
        {
            // The definition and the data source must be in place before the base handler runs.
            _rv.LocalReport.LoadReportDefinition(report);
            // "DataSet1" must match a dataset name in the report definition; if the first source
            // is not an IEnumerable<VeicoloCliente>, the as cast passes null.
            _rv.LocalReport.DataSources.Add(new ReportDataSource("DataSet1", SorgenteDati[0] as IEnumerable<VeicoloCliente>));

            base._printerModel_OnGetReportCompleted(sender, s);
        }

        #endregion
    }
}
