/*
 * Turnover-per-customer report. When the stream arrives, the definition is loaded and the first
 * source item is bound as a DocumentoEmesso sequence. Title, date-range filter and the
 * one-customer-per-page flag are then set as parameters before the base handler runs.
 */
using System.Collections.Generic;
using Microsoft.Reporting.WinForms;
using Mivora.Common.CommonObject;
using ObreTo.Model;
using ObreTo.Utilities;

namespace ObreTo.ViewModel
{
    public class UCPrintReportFatturatoPerClienteViewModel : UCPrintReportAbstractViewModel
    {
        public const string MODULE_CODE = "";

        public UCPrintReportFatturatoPerClienteViewModel(ReportEnum r)
            : base(r)
        {
        }

        public override string GetLabel()
        {
            return GetLabel("UCFatturatoCli");
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = GetLabelNavBar("UCFatturatoCli");
        }

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        protected override void _printerModel_OnGetReportCompleted(object sender, StreamEventArgs s)
        {
            _rv.LocalReport.LoadReportDefinition(report);
            _rv.LocalReport.DataSources.Add(new ReportDataSource("DataSet1", SorgenteDati[0] as IEnumerable<DocumentoEmesso>));
            // The title is the localized text of the same key the labels use.
            _rv.LocalReport.SetParameters(new ReportParameter("Titolo", LocRM.GetString("UCFatturatoCli")));
            _rv.LocalReport.SetParameters(new ReportParameter("Filtro", ComponiFiltroDalAl()));
            // The flag travels as text, "True" or "False", because ReportParameter values are
            // strings.
            _rv.LocalReport.SetParameters(new ReportParameter("OneCustPerPage", _OneCustPerPage.ToString()));
            base._printerModel_OnGetReportCompleted(sender, s);
        }
    }
}
