/*
 * Base for document prints that take a single DocumentoEmesso from SorgenteDati[0]. Labels are
 * looked up by the runtime class name, so each subclass gets its own label key without overriding
 * anything. When the report stream arrives, the document goes to CompilaDocumento with its own
 * header flag, and then the base handler runs. Any exception is only traced to the session log.
 */
using System;
using System.Collections.Generic;
using Mivora.Common.CommonObject;
using ObreTo.Model;
using ObreTo.Service;
using ObreTo.Utilities;

namespace ObreTo.ViewModel
{
    public class UCPrintReportDocumentoViewModel : UCPrintReportAbstractViewModel
    {
        public const string MODULE_CODE = "";

        public UCPrintReportDocumentoViewModel(ReportEnum r, ReportEnum subr, ReportEnum subt)
            : base(r, subr, subt)
        {
        }

        public UCPrintReportDocumentoViewModel(ReportEnum r, ReportEnum subt)
            : base(r, subt)
        {
        }

        #region Label

        public override string GetLabel()
        {
            // GetType().Name is the most-derived type, e.g. UCPrintReportNotaCreditoViewModel when
            // printing a credit note.
            return GetLabel(GetType().Name);
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = GetLabelNavBar(GetType().Name);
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
                DocumentoEmesso d = SorgenteDati[0] as DocumentoEmesso;
                // A missing or mistyped item becomes an empty document with an empty Dettagli
                // list, so CompilaDocumento always receives a document.
                if (d == null)
                    d = new DocumentoEmesso { Dettagli = new List<DettaglioDocumento>() };

                CompilaDocumento(d, d.IsPrintIntestazione);

                base._printerModel_OnGetReportCompleted(sender, s);
            }
            catch (Exception e)
            {
                // After a failure the base handler is not reached, and the error goes no further
                // than the log.
                Session.Instance.GoLog.Trace(this, e);
            }
        }
        #endregion
    }
}
