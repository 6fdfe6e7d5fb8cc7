/*
 * Reprints a batch of issued documents. The input supplies the document headers, a reprint type
 * and an electronic flag. For each header the full document is reloaded, and a UCPrintReport
 * preview is opened in its own tab with a report chosen from type and flag. Opening is deferred to
 * the dispatcher at Background priority, after LoadDataFromInput has returned. Once every preview
 * is requested, the control clears its busy state and closes itself.
 */
using System;
using System.Collections.Generic;
using System.Windows.Threading;
using Mivora.Common.CommonObject;
using ObreTo.Model;
using ObreTo.Service;
using ObreTo.Utilities;
using ObreTo.View;

namespace ObreTo.ViewModel
{
    /// <summary>
    /// Ristampa in sequenza dei documenti emessi: per ogni testata carica il documento e ne apre l'anteprima di stampa
    /// </summary>
    public class UCPrintReportSequenceViewModel : UserControlAbstractViewModel
    {
        public const string MODULE_CODE = "";

        public const string REF_TESTATE_DOC_EMESSI = "TestateDocEmessi";
        public const string REF_REPRINT_TYPE = "ReprintType";
        public const string REF_IS_DOCUMENTO_ELETTRONICO = "0";

        /// <summary>
        /// Used by ApriStampe to load each full document from its header id.
        /// </summary>
        private DocumentiModel _documentiModel;

        /// <summary>
        /// The next three fields are copied from InputArguments in LoadDataFromInput and read only
        /// by ApriStampe, which runs later on the dispatcher.
        /// </summary>
        private List<DocumentoEmesso> testate;
        private int reprintType;
        private bool isDocElettronico;

        public UCPrintReportSequenceViewModel()
            : base()
        {
            InitModels();
        }

        #region Overrides of UserControlAbstractViewModel

        public override void InitModels()
        {
            _documentiModel = new DocumentiModel();
            AddBaseModel(_documentiModel);
            base.InitModels();
        }

        public override string GetLabel()
        {
            return LocRM.GetString("lblReprint");
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = LocRM.GetString("lblReprint");
        }

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        protected override void RefreshViewModelCommandsConditioned()
        {
        }

        protected override void RefreshViewModelCommandsUnConditioned()
        {
        }

        /// <summary>
        /// Le anteprime si aprono quando questa user control è già nello stack (eventi collegati)
        /// </summary>
        protected override void LoadDataFromInput()
        {
            testate = InputArguments[REF_TESTATE_DOC_EMESSI] as List<DocumentoEmesso>;
            // All three keys are read through the indexer, so the caller must supply each.
            // Convert.ToInt32 accepts any numeric value, and the electronic key must hold a boxed
            // bool.
            reprintType = Convert.ToInt32(InputArguments[REF_REPRINT_TYPE]);
            isDocElettronico = (bool)InputArguments[REF_IS_DOCUMENTO_ELETTRONICO];
            IsBusy = true;
            // IsBusy stays true until the loop ends. The single null element fills ApriStampe's
            // object parameter.
            Dispatcher.BeginInvoke(new GenericEventHandler(ApriStampe), DispatcherPriority.Background, new object[] { null });
        }

        #endregion

        /// <summary>
        /// Stato ristampato (reprintType): 2 fatture, 3 ricevute fiscali, 4 note di credito
        /// </summary>
        private void ApriStampe(object o)
        {
            //un'anteprima di stampa per documento, ognuna nella sua tab
            foreach (DocumentoEmesso t in testate)
            {
                // Headers are used only for their IdTestata. A header whose document is not found
                // is skipped without a preview.
                DocumentoEmesso d = _documentiModel.GetDocumentoEmesso(t.IdTestata);
                if (d == null)
                    continue;

                ReportEnum r;
                switch (reprintType)
                {
                    // Type 3 is a fiscal receipt, and the current user's IsRicFiscCmFatt flag
                    // picks which receipt report.
                    case 3:
                        r = Session.Instance.CurrentUser.IsRicFiscCmFatt ? ReportEnum.RicevutaFiscCmFatt : ReportEnum.RicevutaFisc;
                        break;
                    // Type 4 is a credit note, electronic or not according to the input flag.
                    case 4:
                        r = isDocElettronico ? ReportEnum.NotaCreditoElettronica : ReportEnum.NotaCredito;
                        break;
                    // Every other type prints as an invoice. More than one linked document selects
                    // the summary-invoice report: LinkedDocs of length 2 gives FattRiep, while
                    // length 1 or null gives Documento.
                    default:
                        if (d.LinkedDocs != null && d.LinkedDocs.Length > 1)
                            r = isDocElettronico ? ReportEnum.FattRiepElettronica : ReportEnum.FattRiep;
                        else
                            r = isDocElettronico ? ReportEnum.DocumentoElettronico : ReportEnum.Documento;
                        break;
                }

                // Each preview receives the document under REF_DATA_REPORT and opens in the
                // Filtered state with the chosen report.
                OpenIUserControlByClassNameWithParamInAnotherTab(new IUserControlParamEventArgs(typeof(UCPrintReport).FullName,
                    new Dictionary<string, object> { { UCPrintReportAbstractViewModel.REF_DATA_REPORT, d } },
                    ViewModelState.None, ViewModelState.Filtered, r));
            }
            // Reached even when every header was skipped, so the control still closes.
            IsBusy = false;
            CloseUserControl();
        }
    }
}
