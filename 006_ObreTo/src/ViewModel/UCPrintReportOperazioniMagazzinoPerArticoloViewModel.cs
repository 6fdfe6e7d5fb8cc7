/*
 * Sets up the report of warehouse operations per article. When the report definition stream
 * arrives, the handler loads it and binds the first data source as DataSet1. It then sets a
 * localized title and the date-range filter text, and calls the base handler to display the
 * report.
 */
using System.Collections.Generic;
using Microsoft.Reporting.WinForms;
using Mivora.Common.CommonObject;
using ObreTo.Model;
using ObreTo.Service;
using ObreTo.Utilities;

namespace ObreTo.ViewModel
{
    public class UCPrintReportOperazioniMagazzinoPerArticoloViewModel : UCPrintReportAbstractViewModel
    {
        public const string MODULE_CODE = "";

        #region Ctor

        /// <summary>
        /// Costruttore di default
        /// </summary>
        public UCPrintReportOperazioniMagazzinoPerArticoloViewModel(ReportEnum r)
            : base(r)
        {
        }

        #endregion

        #region Metodi di implementazione

        public override string GetLabel()
        {
            return GetLabel("UCReportOperazioniMagazzinoPerArticolo");
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = GetLabelNavBar("UCReportOperazioniMagazzinoPerArticolo");
        }

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }
        #endregion

        #region implementazione abstract

        /// <summary>
        /// The definition must be loaded before the data source and parameters are set.
        /// SorgenteDati[0] is cast with 'as', so a list of another type binds null. The base call
        /// comes last so the report is shown only once it is set up.
        /// </summary>
        protected override void _printerModel_OnGetReportCompleted(object sender, StreamEventArgs s)
        {
            //carico i dati
            _rv.LocalReport.LoadReportDefinition(report);
            _rv.LocalReport.DataSources.Add(new ReportDataSource("DataSet1", SorgenteDati[0] as IEnumerable<OperazioneMagazzinoWithDettaglio>));
            _rv.LocalReport.SetParameters(new ReportParameter("Titolo", LocRM.GetString("UCReportTitleOperazioniMagazzinoPerArticolo")));
            _rv.LocalReport.SetParameters(new ReportParameter("Filtro", ComponiFiltroDalAl()));
            //visualizzo il report
            base._printerModel_OnGetReportCompleted(sender, s);
        }

        #endregion
    }
}
