/*
 * Configures the report viewer for the UCReportPrevPerCli report, which is built over a collection
 * of Preventivo records. When the report stream arrives, it loads the report definition and binds
 * the first entry of SorgenteDati as DataSet1. It then sets the Titolo parameter and the Filtro
 * parameter built by ComponiFiltroDalAl, and hands over to the base handler.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using ObreTo.Model;
using ObreTo.Utilities;
using Mivora.Common.CommonObject;
using Microsoft.Reporting.WinForms;

namespace ObreTo.ViewModel
{
    public class UCPrintReportPrevPerCliViewModel : UCPrintReportAbstractViewModel
    {
        /// <summary>
        /// Hides the base constant with new, so GetModuleCode below returns this value.
        /// </summary>
        public new const string MODULE_CODE = MENU_REPORT_PREV_PER_CLI;

        #region contructors
        public UCPrintReportPrevPerCliViewModel(ReportEnum r)
            : base(r)
        {
        }
        #endregion contructors

        public override string GetLabel()
        {
            return GetLabel("UCReportPrevPerCli");
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = GetLabelNavBar("UCReportPrevPerCli");
        }

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        #region event

        protected override void _printerModel_OnGetReportCompleted(object sender, StreamEventArgs s)
        {
            // The definition must be loaded before SetParameters, which rejects parameters that
            // the loaded report does not declare. The as cast yields null if SorgenteDati[0] is
            // not an ObservableCollection<Preventivo>.
            _rv.LocalReport.LoadReportDefinition(report);
            _rv.LocalReport.DataSources.Add(new ReportDataSource("DataSet1", SorgenteDati[0] as ObservableCollection<Preventivo>)); //DataTable or a List

            _rv.LocalReport.SetParameters(new ReportParameter("Titolo", LocRM.GetString("UCReportPrevPerCli")));
            _rv.LocalReport.SetParameters(new ReportParameter("Filtro", ComponiFiltroDalAl()));
            
            base._printerModel_OnGetReportCompleted(sender, s);
        }
        #endregion event

        protected override void InitViewer(ReportViewer rv)
        {
            base.InitViewer(rv);
            // Set after the base setup, so it replaces any export setting made there.
            rv.ShowExportButton = true;
        }
    }
}
