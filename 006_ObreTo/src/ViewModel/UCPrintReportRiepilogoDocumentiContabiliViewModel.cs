/*
 * Accounting-documents summary report. It binds SorgenteDati[0] as a DocumentoEmessoPerStampa
 * sequence and sets the date-range filter. When the caller supplied a title key, it also sets a
 * localized title, and then it calls the base handler.
 */
using System.Collections.Generic;
using Microsoft.Reporting.WinForms;
using Mivora.Common.CommonObject;
using ObreTo.Model;
using ObreTo.Utilities;

namespace ObreTo.ViewModel
{
    public class UCPrintReportRiepilogoDocumentiContabiliViewModel : UCPrintReportAbstractViewModel
    {
        public const string MODULE_CODE = "";

        public UCPrintReportRiepilogoDocumentiContabiliViewModel(ReportEnum r)
            : base(r)
        {
        }

        public override string GetLabel()
        {
            return GetLabel("lblRiepilogo");
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = GetLabelNavBar("lblRiepilogo");
        }

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        protected override void _printerModel_OnGetReportCompleted(object sender, StreamEventArgs s)
        {
            _rv.LocalReport.LoadReportDefinition(report);
            _rv.LocalReport.DataSources.Add(new ReportDataSource("DataSet1", SorgenteDati[0] as IEnumerable<DocumentoEmessoPerStampa>));
            // The title is optional: without InputArguments, or without a REF_REPORT_TITLE entry,
            // Titolo is left unset. The entry holds a resource key, not text; it is cast to string
            // and looked up in LocRM.
            if (InputArguments != null && InputArguments.ContainsKey(REF_REPORT_TITLE))
                _rv.LocalReport.SetParameters(new ReportParameter("Titolo", LocRM.GetString((string)InputArguments[REF_REPORT_TITLE])));
            _rv.LocalReport.SetParameters(new ReportParameter("Filtro", ComponiFiltroDalAl()));
            base._printerModel_OnGetReportCompleted(sender, s);
        }
    }
}
