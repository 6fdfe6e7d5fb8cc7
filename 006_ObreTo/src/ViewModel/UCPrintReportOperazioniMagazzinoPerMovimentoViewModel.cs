/*
 * Configures the warehouse operations report by movement once its definition stream arrives. The
 * definition is loaded, the first data source is bound as "DataSet1", and the title and date-range
 * filter parameters are set. Only then does the base completion handling run.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using CO = Mivora.Common.CommonObject;
using Microsoft.Reporting.WinForms;
using ObreTo.Service;
using ObreTo.Model;
using System.Collections;

namespace ObreTo.ViewModel
{
    public class UCPrintReportOperazioniMagazzinoPerMovimentoViewModel : UCPrintReportAbstractViewModel
    {
        public const string MODULE_CODE = "";
        public UCPrintReportOperazioniMagazzinoPerMovimentoViewModel(ReportEnum r)
            : base(r)
        {
        }

        public override string GetLabel()
        {
            return GetLabel("UCReportOperazioniMagazzinoPerMovimento");
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = GetLabelNavBar("UCReportOperazioniMagazzinoPerMovimento");
        }

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        protected override void _printerModel_OnGetReportCompleted(object sender, Utilities.StreamEventArgs s)
        {
            // The definition is loaded first because the data set and the parameters set below
            // must exist in it. The first SorgenteDati entry is cast with as, so an entry of
            // another type binds null data.
            _rv.LocalReport.LoadReportDefinition((Stream)report);
            IEnumerable<CO.OperazioneMagazzinoWithDettaglio> dati = SorgenteDati[0] as IEnumerable<CO.OperazioneMagazzinoWithDettaglio>;
            _rv.LocalReport.DataSources.Add(new ReportDataSource("DataSet1", dati));
            _rv.LocalReport.SetParameters(new ReportParameter("Titolo", ObreTo.Utilities.LocRM.GetString("UCReportTitleOperazioniMagazzinoPerMovimento")));
            _rv.LocalReport.SetParameters(new ReportParameter("Filtro", ComponiFiltroDalAl()));
            base._printerModel_OnGetReportCompleted(sender, s);
        }
    }
}
