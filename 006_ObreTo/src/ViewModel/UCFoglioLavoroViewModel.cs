/*
 * View model for a DocumentoEmesso held in foglioDiLavoro, built on the shared
 * UCPreventivoFoglioLavoroViewModel base. InitModels subscribes to DocumentiModel and ArubaModel
 * events, and DestroyModels removes the same subscriptions. LoadDataFromModel asks for the
 * document by IdTestata and runs two previous-mailing checks; the completion handler stores the
 * returned document and calls CheckInitCompleted. Save, print, delete and status-change operations
 * go through DocumentiModel and choose between insert and update from State and IdTestata,
 * replacing foglioDiLavoro with the returned instance. Mail and SMS actions build the subject,
 * body and PDF attachment from the document's current StatoEnum.
 */
using Microsoft.Win32;
using Mivora.Common.CommonObject;
using ObreTo.Model;
using ObreTo.Service;
using ObreTo.Utilities;
using ObreTo.View;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.Design;
using System.Linq;
using System.Text;

namespace ObreTo.ViewModel
{
    public class UCFoglioLavoroViewModel : UCPreventivoFoglioLavoroViewModel
    {
        #region Model

        /// <summary>
        /// Code returned by GetModuleCode to identify this module.
        /// </summary>
        public const string MODULE_CODE = "mnuFoglioLav";
        DocumentiModel _documentiModel;
        ArubaModel _arubaModel;

        #endregion Models

        /// <summary>
        /// Backing field for PartiDiDocumentoInComune; it starts as an empty DocumentoEmesso and is
        /// replaced by the instances the model calls return. Some members test it for null before
        /// use, while others dereference it directly.
        /// </summary>
        private DocumentoEmesso foglioDiLavoro = new DocumentoEmesso();
        protected override AbstractDocumento PartiDiDocumentoInComune
        {
            get { return foglioDiLavoro; }
            set
            {
                // Any value that is not a DocumentoEmesso, null included, is swapped for a fresh
                // empty instance. This setter therefore never stores null.
                foglioDiLavoro = (value is DocumentoEmesso) ? (DocumentoEmesso)value : new DocumentoEmesso();
                OnPropertyChanged("PartiDiDocumentoInComune");
            }
        }

        public UCFoglioLavoroViewModel()
        {
            // The models are created and wired at construction, so the events they raise have
            // handlers before any load starts.
            InitModels();
        }

        public override void InitModels()
        {
            _documentiModel = new DocumentiModel();
            _documentiModel.OnGetFoglioDiLavoroCompleted += new DocumentiModel.DocumentoEmessoEventHandler(_documentiModel_OnGetFoglioDiLavoroCompleted);
            _documentiModel.OnDeleteNumeroDataInDocumentoEmessoCompleted += new DocumentiModel.MessageHandler(_documentiModel_OnDeleteNumeroDataInDocumentoEmessoCompleted);
            _documentiModel.DBUpdateDocumentoErrorEvent += new EventHandler(_documentiModel_DBUpdateDocumentoErrorEvent);

            _arubaModel = new ArubaModel();
            _arubaModel.OnEndExistPreviousMailingCompleted += new ArubaModel.ArubaEventHandler(_arubaModel_OnEndExistPreviousMailingCompleted);

            // The subclass models are registered first and base.InitModels runs last, after this
            // class's subscriptions are in place.
            AddBaseModel(_documentiModel);
            AddBaseModel(_arubaModel);

            base.InitModels();
        }

        public override void DestroyModels()
        {
            // Removing a newly created delegate works because delegate equality compares target
            // and method. Each subscription made in InitModels is undone here.
            _documentiModel.OnGetFoglioDiLavoroCompleted -= new DocumentiModel.DocumentoEmessoEventHandler(_documentiModel_OnGetFoglioDiLavoroCompleted);
            _documentiModel.OnDeleteNumeroDataInDocumentoEmessoCompleted -= new DocumentiModel.MessageHandler(_documentiModel_OnDeleteNumeroDataInDocumentoEmessoCompleted);
            _documentiModel.DBUpdateDocumentoErrorEvent -= new EventHandler(_documentiModel_DBUpdateDocumentoErrorEvent);

            _arubaModel.OnEndExistPreviousMailingCompleted -= new ArubaModel.ArubaEventHandler(_arubaModel_OnEndExistPreviousMailingCompleted);

            base.DestroyModels();
        }

        private void _documentiModel_OnGetFoglioDiLavoroCompleted(object sender, DocumentoEmessoEventArgs pe)
        {
            // The loaded document replaces the field; CheckInitCompleted then takes part in the
            // base class's init tracking.
            foglioDiLavoro = pe.Data;
            CheckInitCompleted();
        }

        protected override void LoadDataFromModel()
        {
            // The request uses the IdTestata already on the field, so it must be set before this
            // runs. The load and the mailing checks are started one after another without waiting
            // for each other.
            _documentiModel.GetFoglioDiLavoroAsync(foglioDiLavoro.IdTestata);
            LoadPreviousMailing();
        }

        protected override void LoadPreviousMailing()
        {
            // Two separate checks are made for the same document, one per TipoMailing value (P and
            // E). Each one reports back through OnEndExistPreviousMailingCompleted.
            _arubaModel.ExistPreviousMailing(new Mailing { IdDocumento = foglioDiLavoro.IdTestata, Tipo = TipoMailing.P.ToString() });
            _arubaModel.ExistPreviousMailing(new Mailing { IdDocumento = foglioDiLavoro.IdTestata, Tipo = TipoMailing.E.ToString() });
        }

        #region Property

        #region ByType

        /// <summary>
        /// The pattern allows a first digit from 1 to 9 followed by up to seven more digits, so 1
        /// to 99999999 pass. Inputs such as "0", "012" or a nine-digit number fail with
        /// ruleKmLenght.
        /// </summary>
        [Required(ErrorMessage = "ruleKmRequired")]
        [RegularExpression(@"^[1-9]{1}[\d]{0,7}$", ErrorMessage = "ruleKmLenght")]
        public string bdKm
        {
            get
            {
                // Every read of the binding refreshes command availability, so re-evaluating bdKm
                // also updates the commands. A null document yields an empty string, which the
                // Required rule rejects.
                RefreshViewModelCommandsConditioned();
                return foglioDiLavoro != null ? foglioDiLavoro.Km.ToString() : string.Empty;
            }
        }

        #endregion ByType

        #endregion Property

        public override string GetLabel()
        {
            // New documents, or a missing one, get the generic lblFLavoro label; otherwise the
            // label depends on the document state.
            LabelHeaderTabItem = (State == ViewModelState.New || foglioDiLavoro == null) ? LocRM.GetString("lblFLavoro") : SetLabeHeaderTabItem();
            return LabelHeaderTabItem;
        }

        /// <summary>
        /// Each state picks a localized template and replaces its "$1" with Targa. For example, a
        /// template "Fattura $1" with Targa "AB123CD " gives "Fattura AB123CD". States not listed
        /// in the switch produce an empty string.
        /// </summary>
        private string SetLabeHeaderTabItem()
        {
            string s = "";
            switch (foglioDiLavoro.StatoEnum)
            {
                case StatoAbstractDocumento.DocLavorazione:
                    s = LocRM.GetString("lblOrdLavWithTarga").Replace("$1", foglioDiLavoro.Targa.Trim());
                    break;
                case StatoAbstractDocumento.LavorazioneEseguita:
                    s = LocRM.GetString("lblLavEseguitaWithTarga").Replace("$1", foglioDiLavoro.Targa);
                    break;
                case StatoAbstractDocumento.FatturaEmessa:
                    s = LocRM.GetString("lblFatturaWithTarga").Replace("$1", foglioDiLavoro.Targa.Trim());
                    break;
                case StatoAbstractDocumento.RicevutaFiscaleEmessa:
                case StatoAbstractDocumento.RicevutaFiscaleNonPagataEmessa:
                    s = LocRM.GetString("lblRFiscWithTarga").Replace("$1", foglioDiLavoro.Targa.Trim());
                    break;
                case StatoAbstractDocumento.NotaCreditoEmessa:
                    s = LocRM.GetString("lblNotaCreditoWithTarga").Replace("$1", foglioDiLavoro.Targa.Trim());
                    break;
            }

            return s;
        }

        public override void SetLabelNavBar()
        {
            // The label is built as label, then " Codice ", then the date as dd/MM/yyyy in
            // parentheses. For example, Codice "FL12" gives "<lblFLavoro> FL12 (dd/MM/yyyy)". A
            // DataCodice equal to DateTime.MinValue counts as unset, and the parentheses are left
            // out.
            LabelNavBar = LocRM.GetString("lblFLavoro") + (foglioDiLavoro != null ? string.Format(" {0} ", foglioDiLavoro.Codice) : "") + (foglioDiLavoro != null && foglioDiLavoro.DataCodice > DateTime.MinValue ? "(" + foglioDiLavoro.DataCodice.ToString("dd/MM/yyyy") + ")" : "");
        }

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        protected override bool CanDeleteDettaglio
        {
            get
            {
                // Detail rows may be deleted only while the document is in DocLavorazione. In any
                // other state the answer is false, whatever the base class would allow.
                if (foglioDiLavoro != null && (foglioDiLavoro.StatoEnum != StatoAbstractDocumento.DocLavorazione))
                    return false;
                return base.CanDeleteDettaglio;
            }
        }

        #region Command Settings Method

        protected override bool CanPrint
        {
            get
            {
                // Printing also needs the validation rules, such as those on bdKm, to pass.
                return base.CanPrint && Validator.IsValid;
            }
        }

        public bool IsEnableMsgInfoSendSms
        {
            get
            {
                // Inverse of CanSendSMS, for the view; SaveOperation raises its change
                // notification after each save.
                return !CanSendSMS;
            }
        }

        protected override bool CanSendSMS
        {
            get
            {
                // All four must hold: mail sending is possible, the Aruba account check passes, a
                // mobile number exists, and the current user has a non-blank TestoDisponibilita,
                // which is the SMS text template.
                return CanSendMail && CheckAccountAruba && ExistCellulare && !String.IsNullOrWhiteSpace(Session.Instance.CurrentUser.TestoDisponibilita);
            }
        }

        #endregion Command Settings Method

        #region Command Execute Method

        protected override void PrintOperation()
        {
            if (foglioDiLavoro != null)
            {
                // When PurgeEmptyDetails reports true, the detail list is reloaded. The document
                // is then saved, so the printed copy matches what was stored.
                if (foglioDiLavoro.PurgeEmptyDetails())
                {
                    LoadDettagli();
                }
                SaveOperation();
                // Sorting happens after SaveOperation because saving may replace foglioDiLavoro
                // with the instance the model returns.
                foglioDiLavoro.Dettagli = foglioDiLavoro.Dettagli.OrderBy(d => d.OrdinamentoDettaglio).ToList();
                foglioDiLavoro.IsPrintIntestazione = Session.Instance.CurrentUser.CanPrintIntestazioneOfficina;
                // The report is chosen from two user flags. Both set gives
                // FoglioLavDocConImportoIvatoECondVeiFdl, only the vehicle-conditions flag gives
                // FoglioLavDocCheckCondVeiFdl, only the VAT-inclusive flag gives
                // FoglioLavDocConImportoIvato, and neither gives FoglioLavDoc.
                ReportEnum reportPlacholderConfig = (Session.Instance.CurrentUser.StampaImportiIvatiSuPrevOrdLav && Session.Instance.CurrentUser.CanPrintCondizioniVeicoloInFdl) ? ReportEnum.FoglioLavDocConImportoIvatoECondVeiFdl : Session.Instance.CurrentUser.CanPrintCondizioniVeicoloInFdl ? ReportEnum.FoglioLavDocCheckCondVeiFdl : Session.Instance.CurrentUser.StampaImportiIvatiSuPrevOrdLav ? ReportEnum.FoglioLavDocConImportoIvato : ReportEnum.FoglioLavDoc;
                // Opens UCPrintReport, passing the document under the "reportIenumerable" key
                // together with the chosen report.
                InstanceIUserControlByClassNameWithParam(
                    typeof(UCPrintReport).FullName,
                    new Dictionary<string, object> { { "reportIenumerable", foglioDiLavoro } },
                    ViewModelState.None, ViewModelState.Filtered,
                    reportPlacholderConfig
                );
            }
        }

        public override void SaveOnClose()
        {
            // The DB error handler is detached first, so a failed save while closing does not
            // reach it. The insert/update choice mirrors SaveOperation, but the OnClose variants
            // are used and their result is not kept. States other than New, Selected and Filtered
            // save nothing.
            _documentiModel.DBUpdateDocumentoErrorEvent -= new EventHandler(_documentiModel_DBUpdateDocumentoErrorEvent);
            CompleteAbstractDocumento();
            if (State == ViewModelState.New)
            {
                _documentiModel.InsertFoglioDiLavoroOnClose(foglioDiLavoro);
            }
            else if (State == ViewModelState.Selected)
            {
                _documentiModel.UpdateFoglioDiLavoroOnClose(foglioDiLavoro);
            }
            else if (State == ViewModelState.Filtered)
            {
                if (foglioDiLavoro.IdTestata > 0)
                {
                    _documentiModel.UpdateFoglioDiLavoroOnClose(foglioDiLavoro);
                }
                else
                {
                    _documentiModel.InsertFoglioDiLavoroOnClose(foglioDiLavoro);
                }
            }
        }

        protected override void SaveOperation()
        {
            // Notification from the selected object is detached while the field is swapped for the
            // saved instance, and reattached afterwards.
            IsBusy = true;
            DettachNotifySelectedObject();
            CompleteAbstractDocumento();
            // Spaces are removed from the plate before saving, so "AB 123 CD" is stored as
            // "AB123CD". This line assumes Veicolo and Veicolo.Veicolo are non-null.
            if (!string.IsNullOrEmpty(foglioDiLavoro.Veicolo.Veicolo.Targa))
            {
                foglioDiLavoro.Veicolo.Veicolo.Targa = foglioDiLavoro.Veicolo.Veicolo.Targa.Replace(" ", "");
            }
            if (State == ViewModelState.New)
            {
                // After the first insert, State moves to Filtered. Later saves then take the
                // IdTestata branch and update instead of inserting again.
                foglioDiLavoro = _documentiModel.InsertFoglioDiLavoro(foglioDiLavoro, ivaList);
                State = ViewModelState.Filtered;
                SetLabelNavBar();
            }
            else if (State == ViewModelState.Selected)
            {
                foglioDiLavoro = _documentiModel.UpdateFoglioDiLavoro(foglioDiLavoro, ivaList);
            }
            else if (State == ViewModelState.Filtered)
            {
                // In Filtered state, IdTestata > 0 means the document is already stored, so it is
                // updated; otherwise it is inserted and the nav-bar label is rebuilt.
                if (foglioDiLavoro.IdTestata > 0)
                {
                    foglioDiLavoro = _documentiModel.UpdateFoglioDiLavoro(foglioDiLavoro, ivaList);
                }
                else
                {
                    foglioDiLavoro = _documentiModel.InsertFoglioDiLavoro(foglioDiLavoro, ivaList);
                    SetLabelNavBar();
                }
            }
            // The returned instance becomes the selected object. Then either the vehicle/client
            // component is reloaded from it, or notification is reattached directly.
            INotifySelectedObject = foglioDiLavoro;
            if (foglioDiLavoro != null && foglioDiLavoro.Veicolo != null && VeicoloClienteViewModel != null)
            {
                LoadVeicoloClienteComponent(foglioDiLavoro.Veicolo);
            }
            else
            {
                AttachNotifySelectedObject();
            }
            // The tab header is refreshed only when it no longer contains the trimmed plate, for
            // example after the plate was edited.
            if ((foglioDiLavoro != null && LabelHeaderTabItem != null && !LabelHeaderTabItem.Contains(foglioDiLavoro.Targa.Trim()))) RefreshHeaderTabItemUC();
            // A save can change the conditions behind CanSendSMS, so the view is told to re-read
            // IsEnableMsgInfoSendSms.
            OnPropertyChanged("IsEnableMsgInfoSendSms");
            IsBusy = false;
        }

        protected override void DeleteOperation()
        {
            // Only stored documents (IdTestata > 0) can be deleted, and only after a Yes in the
            // confirmation dialog. A negative code from DeleteFoglioDiLavoro is turned into a
            // localized message, with each '|' becoming a line break. A successful delete
            // continues with base.DeleteOperation.
            if (foglioDiLavoro.IdTestata > 0)
            {
                try
                {
                    DialogService.Show(LocRM.GetString("Elimina"), LocRM.GetString("ERR_UC_CONFIRM_DELETE"), System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question, delegate(System.Windows.MessageBoxResult result)
                    {
                        if (result.Equals(System.Windows.MessageBoxResult.Yes))
                        {
                            int ret = _documentiModel.DeleteFoglioDiLavoro(foglioDiLavoro.IdTestata);
                            if (ret < 0)
                                ShowMessage(LocRM.GetString(Utils.GetErrorMessage(ret)).Replace("|", Environment.NewLine), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                            else
                            {
                                base.DeleteOperation();
                            }
                        }
                    });
                }
                catch (Exception e)
                {
                    // Exceptions are logged through GoLog.Trace and not rethrown.
                    Session.Instance.GoLog.Trace(this, e);
                }
            }
        }

        /// <summary>
        /// After confirmation, this clears the number and date of one issued document type from the
        /// work sheet. It picks the number and date fields that match t and records t in
        /// requestDeleteTypeDocPending. The result arrives later through
        /// OnDeleteNumeroDataInDocumentoEmessoCompleted. Types not handled in the switch send an
        /// empty number and today's date.
        /// </summary>
        protected override void RequestConfirmAnProcessAsyncDelete(TipoDocumentoEmesso t)
        {
            try
            {
                DialogService.Show(LocRM.GetString("Elimina"), LocRM.GetString("ERR_UC_CONFIRM_DELETE"), System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question, delegate(System.Windows.MessageBoxResult result)
                {
                    try
                    {
                        if (result.Equals(System.Windows.MessageBoxResult.Yes))
                        {
                            string docNum = string.Empty;
                            DateTime docData = DateTime.Today;
                            requestDeleteTypeDocPending = t;
                            // tipoDoc starts as the enum name and may be replaced below for
                            // electronic or sale documents. The model receives this string form.
                            string tipoDoc = t.ToString();
                            switch (t)
                            {
                                case TipoDocumentoEmesso.Preventivo:
                                case TipoDocumentoEmesso.LavorazioneEseguita:
                                    docNum = foglioDiLavoro.DocLavEsegNum;
                                    docData = foglioDiLavoro.DocLavEsegData;
                                    break;
                                case TipoDocumentoEmesso.Fattura:
                                    docNum = foglioDiLavoro.DocFattNum;
                                    docData = foglioDiLavoro.DocFattData;
                                    // For electronic documents, TipoFattura values 2, 3 and 4 map
                                    // to specific document-type names. Any other value keeps the
                                    // plain type name.
                                    if (foglioDiLavoro.IsDocElettronico)
                                    {
                                        switch (foglioDiLavoro.TipoFattura)
                                        {
                                            case 2:
                                                tipoDoc = TipoDocumentoEmesso.NotaDiCredito_FattElett.ToString();
                                                break;
                                            case 3:
                                                tipoDoc = TipoDocumentoEmesso.Allegato_FattElett.ToString();
                                                break;
                                            case 4:
                                                tipoDoc = TipoDocumentoEmesso.DatiFatturaPA_FattElett.ToString();
                                                break;
                                        }
                                    }
                                    // Checked after the electronic mapping, so IsVendita overrides
                                    // it. For example, an electronic sale invoice with TipoFattura
                                    // 3 ends up as FatturaVendita.
                                    if (foglioDiLavoro.IsVendita) tipoDoc = TipoDocumentoEmesso.FatturaVendita.ToString();
                                    break;
                                case TipoDocumentoEmesso.RicevutaFiscale:
                                    docNum = foglioDiLavoro.DocRicFiscNum;
                                    docData = foglioDiLavoro.DocRicFiscData;
                                    break;
                                case TipoDocumentoEmesso.NotaDiCredito:
                                case TipoDocumentoEmesso.NotaCredito:
                                    docNum = foglioDiLavoro.DocNotaCredNum;
                                    docData = foglioDiLavoro.DocNotaCredData;
                                    if (foglioDiLavoro.IsDocElettronico)
                                    {
                                        switch (foglioDiLavoro.TipoFattura)
                                        {
                                            case 2:
                                                tipoDoc = TipoDocumentoEmesso.NotaDiCredito_NCElett.ToString();
                                                break;
                                            case 3:
                                                tipoDoc = TipoDocumentoEmesso.Allegato_NCElett.ToString();
                                                break;
                                            case 4:
                                                tipoDoc = TipoDocumentoEmesso.DatiFatturaPA_NCElett.ToString();
                                                break;
                                        }
                                    }
                                    if (foglioDiLavoro.IsVendita) tipoDoc = TipoDocumentoEmesso.NotaDiCreditoVendita.ToString();
                                    break;
                                case TipoDocumentoEmesso.RFNonPagata:
                                case TipoDocumentoEmesso.RicevutaFiscaleNonPagata:
                                    docNum = foglioDiLavoro.DocRFNoPagNum;
                                    docData = foglioDiLavoro.DocRFNoPagData;
                                    break;
                            }
                            // The request to the model and the log entry use the same resolved
                            // number, type string and date.
                            _documentiModel.DeleteNumeroDataInDocumentoEmesso(docNum, tipoDoc, docData);
                            writeLogMessageDeleteDoc(docNum, tipoDoc, docData);
                        }
                    }
                    catch (Exception e)
                    {
                        Session.Instance.GoLog.Trace(this, e);
                    }
                });
            }
            catch (Exception e)
            {
                Session.Instance.GoLog.Trace(this, e);
            }
        }

        public void UpdateDocumentoEmessoToStato(StatoAbstractDocumento s, AnagraficaFattura intestatario, string iban)
        {
            // A credit note spanning more than one linked document updates them all in a single
            // call. The list puts the current document first, followed by the other linked
            // documents with a different IdTestata.
            if (s.Equals(StatoAbstractDocumento.NotaCreditoEmessa) && foglioDiLavoro.LinkedDocs != null && foglioDiLavoro.LinkedDocs.Count() > 1)
            {
                List<DocumentoEmesso> l = new List<DocumentoEmesso>(foglioDiLavoro.LinkedDocs.Count());
                l.Add(foglioDiLavoro);
                // ToList materialises the other documents before the loop runs. Setting LinkedDocs
                // to null on the current document inside the loop therefore does not change this
                // list.
                l.AddRange(foglioDiLavoro.LinkedDocs.Where(d => d.IdTestata != foglioDiLavoro.IdTestata).ToList());
                foreach (DocumentoEmesso doc in l)
                {
                    // Every document in the batch gets the current credit-note date and has its
                    // LinkedDocs cleared before it is sent.
                    doc.DocNotaCredData = foglioDiLavoro.DocNotaCredData;
                    doc.LinkedDocs = null;
                }
                var ls = _documentiModel.UpgradeStatus2DocumentoEmessoMultipleSync(l.ToArray(), s, intestatario, iban, ivaList);
                // The current document is taken from the first element of the returned array, the
                // position it held in the input.
                foglioDiLavoro = ls[0];
            }
            else
                foglioDiLavoro = _documentiModel.UpgradeStatus2DocumentoEmesso(foglioDiLavoro, s, intestatario, iban, ivaList);

            // A positive Stato moves the view model to Selected, so later saves take the update
            // path.
            if (foglioDiLavoro.Stato > 0)
            {
                State = ViewModelState.Selected;
            }

            // The status change has already been persisted, so the pending-change flag is cleared
            // before bindings and commands are refreshed.
            IsChanged = false;
            RefreshBinding("bd");
            RefreshDelegateCommand();
        }

        /// <summary>
        /// Each state uses its own number field: Codice for DocLavorazione, DocLavEsegNum,
        /// DocFattNum, DocRicFiscNum or DocNotaCredNum. Other states,
        /// RicevutaFiscaleNonPagataEmessa included, give an empty subject.
        /// </summary>
        public override string getSubjectMail()
        {
            string subject = "";
            switch (foglioDiLavoro.StatoEnum)
            {
                case StatoAbstractDocumento.DocLavorazione:
                    subject = string.Format("Ordine di Lavoro n° {0}", foglioDiLavoro.Codice);
                    break;
                case StatoAbstractDocumento.LavorazioneEseguita:
                    subject = string.Format("Bolla n° {0}", foglioDiLavoro.DocLavEsegNum);
                    break;
                case StatoAbstractDocumento.FatturaEmessa:
                    subject = string.Format("Fattura n° {0}", foglioDiLavoro.DocFattNum);
                    break;
                case StatoAbstractDocumento.RicevutaFiscaleEmessa:
                    subject = string.Format("Ricevuta fiscale n° {0}", foglioDiLavoro.DocRicFiscNum);
                    break;
                case StatoAbstractDocumento.NotaCreditoEmessa:
                    subject = string.Format("Nota di credito n° {0}", foglioDiLavoro.DocNotaCredNum);
                    break;
            }

            return subject;
        }

        public override string getBodyMail()
        {
            // With no detail rows, details stays empty and totale stays 0 for every state.
            String details = "";
            decimal totale = 0;
            DettaglioDocumento[] details2Print;
            if (foglioDiLavoro.Dettagli != null && foglioDiLavoro.Dettagli.Count > 0)
            {
                switch (foglioDiLavoro.StatoEnum)
                {
                    case StatoAbstractDocumento.NotaCreditoEmessa:
                        {
                            // For a credit note, only rows flagged IsInNotaDiCredito are listed.
                            // The total is recomputed from a VAT summary of an elaborated copy of
                            // the document, rather than read from the document itself.
                            details2Print = foglioDiLavoro.Dettagli.Where(o => o.IsInNotaDiCredito).ToArray();
                            DocumentoEmesso elabArr = ivaUtils.ElaboraDocumentoEmessoPerNotaDiCredito(foglioDiLavoro, details2Print.ToList(), foglioDiLavoro.IncludiManodoperaInNC, foglioDiLavoro.IncludiMatConsInNC, Session.Instance.CurrentUser.PercentualeMaterialeConsumo);
                            // Rounding is carried into the credit note only when
                            // IncludiArrotondamentoInNC is set and Arrotondamento has a positive
                            // value.
                            if (foglioDiLavoro.IncludiArrotondamentoInNC && foglioDiLavoro.Arrotondamento.HasValue && foglioDiLavoro.Arrotondamento.Value > 0)
                            {
                                elabArr.Arrotondamento = foglioDiLavoro.Arrotondamento;
                            }
                            List<SubIva> castelletto = elabArr.ElaboraCastellettoIVA(details2Print.ToList(), Session.Instance.CurrentUser.PercIva, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, false);
                            // The total is the sum of Importo + IvaConScostamento over the summary
                            // lines, or 0 when the summary is null or empty.
                            totale = castelletto != null && castelletto.Count > 0 ? castelletto.Sum(a => a.Importo + a.IvaConScostamento) : 0;
                        } break;
                    case StatoAbstractDocumento.FatturaEmessa:
                        {
                            // An invoice covering several linked documents lists their rows that
                            // are not in a credit note, and sums their TotaleWithArrotondamento.
                            if (foglioDiLavoro.LinkedDocs != null && foglioDiLavoro.LinkedDocs.Length > 1)
                            {
                                details2Print = foglioDiLavoro.LinkedDocs.SelectMany(a => a.Dettagli.Where(o => !o.IsInNotaDiCredito)).ToArray();
                                totale = foglioDiLavoro.LinkedDocs.Sum(a => a.TotaleWithArrotondamento);
                            }
                            else
                            {
                                details2Print = foglioDiLavoro.Dettagli.Where(o => !o.IsInNotaDiCredito).ToArray();
                                totale = foglioDiLavoro.TotaleWithArrotondamento;
                            }
                        } break;
                    default:
                        {
                            details2Print = foglioDiLavoro.Dettagli.Where(o => !o.IsInNotaDiCredito).ToArray();
                            totale = foglioDiLavoro.TotaleWithArrotondamento;
                        } break;
                }
                // Each row becomes "\tN° qty\t\tdesc\n". For example, QtaArt 2 and DescArt
                // "Filtro" give "\tN° 2\t\tFiltro\n".
                details = details2Print.Aggregate(details, (string current, DettaglioDocumento d) => (current + "\tN° " + d.QtaArt + "\t\t" + d.DescArt + "\n"));
            }
            // Positional arguments for the mail templates: {0} client name, {1} model, {2} plate,
            // {3} row list, {4} total with two decimals, {5} the current user's RagioneSociale. A
            // null Veicolo blanks the first three.
            object[] param = new object[]{
                                            foglioDiLavoro.Veicolo != null ? foglioDiLavoro.Veicolo.RagioneSociale : "",
                                            foglioDiLavoro.Veicolo != null ? foglioDiLavoro.Veicolo.Modello : "",
                                            foglioDiLavoro.Veicolo != null ? foglioDiLavoro.Veicolo.Targa : "",
                                            details,
                                            Utils.Decimal2String(totale, 2),
                                            Session.Instance.CurrentUser.RagioneSociale
                                        };

            // The resource strings hold a literal backslash-n, which is replaced with real
            // newlines before formatting. DocLavorazione and NotaCreditoEmessa each have their own
            // template, and every other state uses MailMsgDocumentoEmesso.
            if (foglioDiLavoro.StatoEnum == StatoAbstractDocumento.DocLavorazione)
            {
                //DocLav
                return string.Format(LocRM.GetString("MailMsgFoglioDiLavoro").Replace("\\n", "\n"), param);
            }
            else if (foglioDiLavoro.StatoEnum == StatoAbstractDocumento.NotaCreditoEmessa)
            {
                //NotaCredito
                return string.Format(LocRM.GetString("MailMsgNotaCredito").Replace("\\n", "\n"), param);
            }
            else
            //BollaOFattura
            return string.Format(LocRM.GetString("MailMsgDocumentoEmesso").Replace("\\n", "\n"), param);
        }

        protected override void QuestionSendSMS(object o)
        {
            try
            {
                // If the sending account check fails, the user only sees the InfoCanSendSms
                // explanation, and the callback does nothing.
                if (!CheckSendAccountAruba)
                {
                    string info = InfoCanSendSms;
                    DialogService.Show(LocRM.GetString("lblSendSMS"), info, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk, delegate(System.Windows.MessageBoxResult result)
                    {
                    });
                }
                else
                {
                    // The confirmation text puts the vehicle's mobile number in place of "$1".
                    DialogService.Show(LocRM.GetString("lblSendSMS"), LocRM.GetString("SendSMSQuestionOrdineLavoro").Replace("$1", this.PartiDiDocumentoInComune.Veicolo.Cellulare), System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question, delegate(System.Windows.MessageBoxResult result)
                    {
                        if (result.Equals(System.Windows.MessageBoxResult.Yes))
                        {
                            // The user's template has "[targa]" replaced by the plate. If a
                            // previous SMS mailing was found, the user is asked about it first;
                            // otherwise the message is sent directly.
                            String testoDisp = Session.Instance.CurrentUser.TestoDisponibilita.Replace("[targa]", this.PartiDiDocumentoInComune.Targa);
                            if (this.previousSMSMailing != null)
                                this.QuestionOnPreviousSMSMailing(testoDisp);
                            else
                                this.SendSMSMessage(testoDisp);
                        }
                    });
                }
            }
            catch (Exception e)
            {
                Session.Instance.GoLog.Trace(this, e);
            }
        }

        protected override Mailing GetMailingInfo()
        {
            // The mailing is identified only by the document's IdTestata.
            Mailing mail = new Mailing()
            {
                IdDocumento = PartiDiDocumentoInComune.IdTestata
            };
            return mail;
        }

        protected override void SendMailMessage()
        {
            // The recipient comes from the vehicle/client view model. For an unsaved document the
            // attachment data is null and the file name empty, as returned by GeneratePdfBase64.
            string toAddress = VeicoloClienteViewModel.cbdEmail;
            string subject = getSubjectMail();
            string body = getBodyMail();
            var tuple = GeneratePdfBase64();
            InstanceIUserControlByClassNameWithParam(
                    typeof(UCSendMail).FullName,
                    new Dictionary<string, object> { 
                                                    { "REF_ATTACH_FILEDATA", tuple.Value != null ? tuple.Value.ToString() : null },
                                                    { "REF_ATTACH_FILENAME", tuple.Key.ToString() }, 
                                                    { "REF_MAIL_BODY", body }, 
                                                    { "REF_MAIL_SUBJECT", subject }, 
                                                    { "REF_MAIL_TO", toAddress }, 
                                                    { "REF_ID_DOCUMENTO", foglioDiLavoro.IdTestata }
                                                   },
                    ViewModelState.Wait, ViewModelState.New
                );
        }

        Coppia GeneratePdfBase64()
        {
            // A PDF is produced only for stored documents; otherwise the result has an empty Key
            // and a null Value. The defaults (Documento or DocumentoElettronico, file name
            // "Fattura_" plus DocFattNum) apply to states the switch does not override.
            if (foglioDiLavoro.IdTestata > 0)
            {
                ReportEnum reportEnum = ReportEnum.Documento;
                if (foglioDiLavoro.IsDocElettronico) reportEnum = ReportEnum.DocumentoElettronico;
                string filename = "Fattura_" + foglioDiLavoro.DocFattNum;
                switch (foglioDiLavoro.StatoEnum)
                {
                    case StatoAbstractDocumento.DocLavorazione: reportEnum = ReportEnum.FoglioLavDoc; filename = "Lavorazione_" + foglioDiLavoro.Codice; break;
                    // For example, LavorazioneEseguita with DocLavEsegNum "15" renders LavEseguita
                    // as "Bolla_15.pdf".
                    case StatoAbstractDocumento.LavorazioneEseguita: reportEnum = ReportEnum.LavEseguita; filename = "Bolla_" + foglioDiLavoro.DocLavEsegNum; break;
                    case StatoAbstractDocumento.RicevutaFiscaleEmessa: reportEnum = Session.Instance.CurrentUser.IsRicFiscCmFatt ? ReportEnum.RicevutaFiscCmFatt : ReportEnum.RicevutaFisc; filename = "RicevutaFiscale_" + foglioDiLavoro.DocRicFiscNum; break;
                    case StatoAbstractDocumento.NotaCreditoEmessa: if (foglioDiLavoro.IsDocElettronico) reportEnum = ReportEnum.NotaCreditoElettronica; else reportEnum = ReportEnum.NotaCredito; filename = "NotaCredito_" + foglioDiLavoro.DocNotaCredNum; break;
                }

                // An invoice with more than one linked document switches to the summary report,
                // FattRiep or FattRiepElettronica.
                if ((reportEnum == ReportEnum.Documento || reportEnum == ReportEnum.DocumentoElettronico) && foglioDiLavoro.LinkedDocs != null && foglioDiLavoro.LinkedDocs.Length > 1)
                {
                    if (foglioDiLavoro.IsDocElettronico) reportEnum = ReportEnum.FattRiepElettronica; else reportEnum = ReportEnum.FattRiep;
                }
                if (foglioDiLavoro.PurgeEmptyDetails())
                {
                    LoadDettagli();
                }
                AbstractDocumentoRdlc2PdfRender render = new AbstractDocumentoRdlc2PdfRender(reportEnum, foglioDiLavoro);
                // The export returns the file name and the Base64 content as a Coppia; the
                // renderer is closed afterwards.
                Coppia fileNameAndBase64 = render.ExportReportToPDF(filename + ".pdf");
                render.Close();
                return fileNameAndBase64;
            }
            else return new Coppia { Key = string.Empty, Value = null };
        }

        #endregion Command Execute Method

        #region Method handler operation luncher of Model

        TipoDocumentoEmesso requestDeleteTypeDocPending;

        /// <summary>
        /// Runs on the Dispatcher thread with the model's result code boxed in sender. A value that
        /// is not an int leaves message without a value, and nothing happens. A negative code shows
        /// the localized error; zero or more closes this user control.
        /// </summary>
        void ProcessOperationDeleteNumeroDataInDocumentoEmessoCompleted(object sender, EventArgs e)
        {
            Nullable<int> message = sender as Nullable<int>;
            if (message.HasValue)
            {
                if (message.Value < 0)
                {
                    ShowMessage(LocRM.GetString(Mivora.Common.CommonObject.Utils.GetErrorMessage(message.Value)).Replace("|", Environment.NewLine), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                }
                else
                {
                    CloseUserControl(new Dictionary<string, object>());
                }
            }
        }

        #endregion Method handler operation luncher of Model

        #region Model handler

        public void _documentiModel_OnDeleteNumeroDataInDocumentoEmessoCompleted(int message)
        {
            // Queues the result onto the view's Dispatcher at Send priority, passing (message,
            // EventArgs.Empty) as the handler's sender and e. The message box or the close then
            // happens on the Dispatcher's thread.
            Dispatcher.BeginInvoke(new EventHandler(ProcessOperationDeleteNumeroDataInDocumentoEmessoCompleted),
                System.Windows.Threading.DispatcherPriority.Send,
                new Object[] { message, EventArgs.Empty });
        }

        #endregion Model handler
    }
}
