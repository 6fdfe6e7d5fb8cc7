/*
 * Binds the bookings report once the printer model has fetched the report definition. The override
 * loads the definition, attaches the first data source as a list of Prenotazione, and sets the
 * date-range parameter, all before the base handler runs.
 */
using System.Collections.Generic;
using Mivora.Common.CommonObject;
using ObreTo.Model;

namespace ObreTo.ViewModel
{
    public class UCPrintReportPrenotazioniViewModel : UCPrintReportAbstractViewModel
    {
        public const string MODULE_CODE = "";

        public UCPrintReportPrenotazioniViewModel(ReportEnum r)
            : base(r)
        {
        }

        #region UCPrintReportAbstractViewModel methods override

        public override string GetLabel()
        {
            return GetLabel("UCPrintReportPrenotazioniViewModel");
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = GetLabelNavBar("UCPrintReportPrenotazioniViewModel");
        }

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        /// <summary>
        /// The three setup steps must come before the base call, since the definition, its data
        /// source and its parameter must already be set when the base handler runs. If
        /// SorgenteDati[0] is not a List&lt;Prenotazione&gt;, the as cast hands a null list to
        /// "DataSet1".
        /// </summary>
        protected override void _printerModel_OnGetReportCompleted(object sender, Utilities.StreamEventArgs s)
        {
            _rv.LocalReport.LoadReportDefinition(report);
            _rv.LocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSet1", SorgenteDati[0] as List<Prenotazione>));
            _rv.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("RangeData", ComponiFiltroDalAl()));
            base._printerModel_OnGetReportCompleted(sender, s);
        }

        #endregion UCPrintReportAbstractViewModel methods override
    }
}
