/*
 * Print view model for the BollaReso report. Once the printer model delivers the report stream, it
 * loads the definition into the viewer. It then treats the first data source item as a
 * DocumentoTrasporto and lets ivaUtils fill the report before handing back to the base handler.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Documents;
using ObreTo.Service;
using ObreTo.Utilities;
using ObreTo.Model;
using System.Windows.Media.Animation;
using System.Drawing.Drawing2D;
using Mivora.Common.CommonObject;

namespace ObreTo.ViewModel
{
    public class UCPrintReportBollaResoViewModel : UCPrintReportAbstractViewModel
    {
        public const string MODULE_CODE = "";
        
        public const int CARATTERI_PER_DESCRIZIONE = 48;
        public const int CARATTERI_PER_CODICE = 14;
        public const int NUMERO_RIGHE_DETTAGLI = 35;
        
        public UCPrintReportBollaResoViewModel(ReportEnum r)
            : base(r)
        {
        }

        #region Label

        public override string GetLabel()
        {
            return this.GetLabel("UCPrintReportBollaResoViewModel");
        }
        public override void SetLabelNavBar()
        {
            LabelNavBar = GetLabelNavBar("UCPrintReportBollaResoViewModel");
        }
        #endregion

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        #region Eventi Finestra

        protected override void _printerModel_OnGetReportCompleted(object sender, StreamEventArgs s)
        {
            try
            {
                _rv.LocalReport.LoadReportDefinition(report);

                // The as cast yields null when the first item is null or not a DocumentoTrasporto.
                // In that case an empty document with no details is printed instead.
                DocumentoTrasporto d = this.SorgenteDati[0] as DocumentoTrasporto;
                if (d == null)
                    d = new DocumentoTrasporto { Dettagli = new List<DettaglioDocumento>() };
                DocumentoTrasporto b = d;

                // The arguments go by ref, so CompilaReport may replace the viewer, the totals and
                // the subreport parameters. It runs after the definition is loaded.
                ivaUtils.CompilaReport(ref _rv, ref ive, ref totals, b, ReportEnum.BollaReso, false, ref paramSubRep, _tipoDoc);

                base._printerModel_OnGetReportCompleted(sender, s);
            }
            catch (Exception e)
            {
                // Failures are only logged, so the base handler is skipped and nothing is
                // rethrown.
                Session.Instance.GoLog.Trace(this, e);
            }
        }
        #endregion
    }
}
