/*
 * Inventory report: the items of SorgenteDati[0] are sorted before binding. They are ordered by
 * article code when _reportOrderBy equals REF_REPORT_ORDER_BY_CODICE_ARTICOLO, and by description
 * otherwise. The sorted list is then bound as DataSet1, with the date-range filter as a parameter.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Reporting.WinForms;
using Mivora.Common.CommonObject;
using ObreTo.Model;
using ObreTo.Utilities;

namespace ObreTo.ViewModel
{
    public class UCPrintReportInventarioViewModel : UCPrintReportAbstractViewModel
    {
        public const string MODULE_CODE = "";

        public UCPrintReportInventarioViewModel(ReportEnum r)
            : base(r)
        {
        }

        public override string GetLabel()
        {
            return GetLabel("UCPrintReportInventarioViewModel");
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = GetLabelNavBar("UCPrintReportInventarioViewModel");
        }

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        protected override void _printerModel_OnGetReportCompleted(object sender, StreamEventArgs s)
        {
            _rv.LocalReport.LoadReportDefinition(report);
            // The source must be an IEnumerable<ArticoloWithPrezzoAcq>, since OrderBy throws on a
            // null sequence. Any order value not equal to the code constant falls back to
            // description order. ToList hands the report a materialized list.
            IEnumerable<ArticoloWithPrezzoAcq> dati = SorgenteDati[0] as IEnumerable<ArticoloWithPrezzoAcq>;
            //ordinamento scelto: per codice articolo o per descrizione
            dati = REF_REPORT_ORDER_BY_CODICE_ARTICOLO.Equals(_reportOrderBy) ? dati.OrderBy(a => a.CodiceArticolo).ToList() : dati.OrderBy(a => a.Descrizione).ToList();
            _rv.LocalReport.DataSources.Add(new ReportDataSource("DataSet1", dati));
            _rv.LocalReport.SetParameters(new ReportParameter("Filtro", ComponiFiltroDalAl()));
            base._printerModel_OnGetReportCompleted(sender, s);
        }
    }
}
