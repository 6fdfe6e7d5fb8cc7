/*
 * Prepares the print preview for the report chosen by ReportEnum by filling in its data source and
 * a Title parameter when the report stream arrives. The base class supplies report, _rv,
 * SorgenteDati, InputArguments and the key constants. The override finishes setting up the local
 * report before handing control back to the base handler.
 */
using System.Windows;

using Mivora.Common.CommonObject;
using ObreTo.Model;
using ObreTo.Service;
using ObreTo.Utilities;
using ObreTo.View;
using Microsoft.Reporting.WinForms;
using System.Collections.ObjectModel;

namespace ObreTo.ViewModel
{
    public class UCPrintReportScadenziarioViewModel : UCPrintReportAbstractViewModel
    {
        public const string MODULE_CODE = "";


        public UCPrintReportScadenziarioViewModel(ReportEnum r) 
            :base(r)
        {
        }

        //// Store label curr language ////
        public override string GetLabel()
        {
            return GetLabel("UCReportScadenziario");
        }

        /// <summary>
        /// Imposta LabelNavigationBar, utilizzata nella funzionalità di Modifica Etichetta Nav Bar
        /// </summary>
        public override void SetLabelNavBar()
        {
            LabelNavBar = GetLabelNavBar("UCReportScadenziario");
        }

        //// Get code ////
        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        /// <summary>
        /// Crea il report per l'anteprima di stampa
        /// </summary>
        /// <param name="s">Argomenti per la costruzione del report, </param>
        protected override void _printerModel_OnGetReportCompleted(object sender, StreamEventArgs s)
        {
            _rv.LocalReport.LoadReportDefinition(report);
            // The first element of SorgenteDati is cast with 'as', so any other type gives a null
            // data source value. "dsScadenziario" must match the dataset name inside the report
            // definition.
            _rv.LocalReport.DataSources.Add(new ReportDataSource("dsScadenziario", SorgenteDati[0] as ObservableCollection<Scadenziario>));
            string sTitle;
            // An explicit title in InputArguments takes priority. Otherwise the localized
            // "Scadenze" string is used.
            if (InputArguments != null && InputArguments.ContainsKey(REF_REPORT_TITLE))
            {
                sTitle = (string)InputArguments[REF_REPORT_TITLE];
            }
            else
            {
                sTitle = LocRM.GetString("Scadenze");
            }
            if (InputArguments != null && InputArguments.ContainsKey(REF_REPORT_PARAM))
            {
                // The cast to bool throws InvalidCastException if the stored value is not a bool.
                // When both flags are true, a title T becomes "T [Ri.Ba] [NO N.C.]".
                if((bool)InputArguments[REF_REPORT_PARAM])
                    sTitle +=" [Ri.Ba]";
            }
            if (InputArguments != null && InputArguments.ContainsKey(REF_REPORT_PARAM2))
            {
                if ((bool)InputArguments[REF_REPORT_PARAM2])
                    sTitle += " [NO N.C.]";
            }
            _rv.LocalReport.SetParameters(new ReportParameter("Title", sTitle));
            // The base handler is called last, so it sees the report with its definition, data
            // source and Title already set.
            base._printerModel_OnGetReportCompleted(sender, s);
        }

    }
}
