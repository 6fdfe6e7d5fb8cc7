/*
 * Print view model for the DDT report. When the report stream arrives, the handler loads the
 * report definition into the viewer and compiles it from the first data source item through
 * ivaUtils. It then hands control to the base completion handler.
 */
using System;
using System.Collections.Generic;
using Mivora.Common.CommonObject;
using ObreTo.Utilities;
using ObreTo.Service;
using ObreTo.Model;

namespace ObreTo.ViewModel
{
    public class UCPrintReportDDTViewModel : UCPrintReportAbstractViewModel
    {

        public const string MODULE_CODE = "";

        public const int CARATTERI_PER_DESCRIZIONE = 54;
        public const int CARATTERI_PER_CODICE = 14;
        public const int NUMERO_RIGHE_DETTAGLI = 35;

        public UCPrintReportDDTViewModel(ReportEnum r)
            : base(r)
        {

        }

        public override string GetLabel()
        {
            return GetLabel("UCPrintReportDDTViewModel");
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = GetLabelNavBar("UCPrintReportDDTViewModel");
        }

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        /// <summary>
        /// The base handler runs only after compilation succeeds. Any exception from either step is
        /// logged and swallowed, so the caller sees no error.
        /// </summary>
        protected override void _printerModel_OnGetReportCompleted(object sender, StreamEventArgs s)
        {
            try
            {
                _rv.LocalReport.LoadReportDefinition(report);

                // An empty SorgenteDati makes this index throw, which ends in the catch below and
                // prints nothing.
                DocumentoTrasporto doc = SorgenteDati[0] as DocumentoTrasporto;
                // A null item or one of another type is replaced by an empty document with an
                // empty detail list, so the report still compiles.
                if (doc == null)
                {
                    doc = new DocumentoTrasporto
                    {
                        Dettagli = new List<DettaglioDocumento>()
                    };
                }

                ivaUtils.CompilaReport(ref _rv, ref ive, ref totals, doc, ReportEnum.DDT, doc.IsPrintIntestazione, ref this.paramSubRep, _tipoDoc);
                base._printerModel_OnGetReportCompleted(sender, s);

            }
            catch (Exception exc)
            {
                Session.Instance.GoLog.Trace(this, exc);
            }
        }
    }
}
