/*
 * Summary-invoice print whose data source is either a DocumentoEmesso, whose LinkedDocs are
 * printed, or a DocumentoEmesso array printed as is. The resolved array goes to CompilaDocumento
 * together with a header flag, and the base handler then finishes the report. Exceptions are only
 * traced to the session log, and in that case the base handler is skipped.
 */
using System;
using System.Collections.Generic;
using Mivora.Common.CommonObject;
using ObreTo.Model;
using ObreTo.Service;
using ObreTo.Utilities;

namespace ObreTo.ViewModel
{
    public class UCPrintReportFattRiepViewModel : UCPrintReportAbstractViewModel
    {
        public const string MODULE_CODE = "";

        public UCPrintReportFattRiepViewModel(ReportEnum r, ReportEnum subr, ReportEnum subt)
            : base(r, subr, subt)
        {
        }

        public UCPrintReportFattRiepViewModel(ReportEnum r, ReportEnum subt)
            : base(r, subt)
        {
        }

        #region Label

        public override string GetLabel()
        {
            return GetLabel("UCPrintReportFattRiepViewModel");
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = GetLabelNavBar("UCPrintReportFattRiepViewModel");
        }
        #endregion

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        #region Eventi Finestra

        /// <summary>
        /// La fattura riepilogativa stampa i documenti collegati (LinkedDocs) della fattura passata, o l'elenco di documenti passato
        /// </summary>
        protected override void _printerModel_OnGetReportCompleted(object sender, StreamEventArgs s)
        {
            try
            {
                DocumentoEmesso d = SorgenteDati[0] as DocumentoEmesso;
                // Example: a summary invoice with three linked documents prints those three. An
                // array source leaves d null and is used directly.
                DocumentoEmesso[] o = d != null ? d.LinkedDocs : SorgenteDati[0] as DocumentoEmesso[];
                // A null or empty set becomes one empty document, so CompilaDocumento always gets
                // at least one element and o[0] below exists.
                if (o == null || o.Length == 0)
                    o = new[] { new DocumentoEmesso { Dettagli = new List<DettaglioDocumento>() } };

                // The header flag comes from the summary invoice when there is one; otherwise it
                // comes from the first document of the array.
                CompilaDocumento(o, (d ?? o[0]).IsPrintIntestazione);

                base._printerModel_OnGetReportCompleted(sender, s);
            }
            catch (Exception e)
            {
                Session.Instance.GoLog.Trace(this, e);
            }
        }
        #endregion
    }
}
