/*
 * Drives a quote document held in a single Preventivo field, which PartiDiDocumentoInComune
 * exposes to the shared base. InitModels subscribes to the quote and mailing models and registers
 * them, and DestroyModels detaches the same handlers. Loading is asynchronous: the completion
 * handler replaces the document and reports to CheckInitCompleted, while checks for earlier IMAP
 * and SMS mailings run alongside it. Saves pick insert or update from State and IdTestata. Print
 * and mail save or render the document first. Conversions to DDT, invoice or receipt close and
 * save it, then open a cloned work sheet in a new tab.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Input;
using System.Windows;
using ObreTo.Utilities;
using ObreTo.Model;
using Mivora.Common.CommonObject;
using ObreTo.Service;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using ObreTo.View;

namespace ObreTo.ViewModel
{
    public class UCPreventivoViewModel : UCPreventivoFoglioLavoroViewModel
    {
        public const string MODULE_CODE = "mnuPreventivo";

        #region Fields
        PreventiviModel _preventiviModel;
        ArubaModel _arubaModel;
        #endregion Fields

        /// <summary>
        /// The setter turns any non-Preventivo value, null included, into a fresh empty Preventivo.
        /// For example, assigning another AbstractDocumento subtype discards it.
        /// </summary>
        protected override AbstractDocumento PartiDiDocumentoInComune
        {
            get { return preventivo; }
            set
            {
                preventivo = value is Preventivo ? (Preventivo)value : new Preventivo();
                OnPropertyChanged("PartiDiDocumentoInComune");
            }
        }

        #region Properties
        /// <summary>
        /// Replaced by load completion, by each SaveOperation result and by the
        /// PartiDiDocumentoInComune setter.
        /// </summary>
        private Preventivo preventivo = new Preventivo();
        #endregion Properties

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="UCPreventivoViewModel"/> class.
        /// </summary>
        public UCPreventivoViewModel()
        {
            InitModels();
        }
        #endregion Constructors

        #region Overrides
        /// <summary>
        /// Handlers are attached and models registered before base.InitModels runs. DestroyModels
        /// removes them with equal delegates, which is what lets -= match them.
        /// </summary>
        public override void InitModels()
        {
            _preventiviModel = new PreventiviModel();
            _preventiviModel.OnGetPreventivoCompleted += new PreventiviModel.PreventivoEventHandler(_preventiviModel_OnGetPreventivoCompleted);
            _preventiviModel.DBUpdateDocumentoErrorEvent += new EventHandler(_documentiModel_DBUpdateDocumentoErrorEvent);

            _arubaModel = new ArubaModel();
            _arubaModel.OnEndExistPreviousMailingCompleted += new ArubaModel.ArubaEventHandler(_arubaModel_OnEndExistPreviousMailingCompleted);
            AddBaseModel(_preventiviModel);
            AddBaseModel(_arubaModel);

            base.InitModels();
        }

		public override void DestroyModels()
		{
            _preventiviModel.OnGetPreventivoCompleted -= new PreventiviModel.PreventivoEventHandler(_preventiviModel_OnGetPreventivoCompleted);
            _preventiviModel.DBUpdateDocumentoErrorEvent -= new EventHandler(_documentiModel_DBUpdateDocumentoErrorEvent);
            _arubaModel.OnEndExistPreviousMailingCompleted -= new ArubaModel.ArubaEventHandler(_arubaModel_OnEndExistPreviousMailingCompleted);
            base.DestroyModels();
		}

		/// <summary>
		/// Completion of GetPreventivoAsync. It swaps in the loaded document, and
		/// CheckInitCompleted then judges whether initialisation is done.
		/// </summary>
		private void _preventiviModel_OnGetPreventivoCompleted(object sender, PreventivoEventArgs pe)
        {
            preventivo = pe.Data;
            CheckInitCompleted();
        }

        public override string GetLabel()
        {
            // Gives the generic title for a new or null document. Otherwise it fills $1 with the
            // trimmed plate, so Targa ' AB123CD ' gives the template with AB123CD in place of $1.
            LabelHeaderTabItem = !(State != ViewModelState.New && preventivo != null) ? LocRM.GetString("lblPreventivo") : LocRM.GetString("lblPreventivoWithTarga").Replace("$1", preventivo.Targa.Trim());
            return LabelHeaderTabItem;
        }

        public override void SetLabelNavBar()
        {
            // The label is followed by ' Codice ' and '(dd/MM/yyyy)'. The date part is omitted
            // when DataCodice is MinValue or earlier, so Codice 42 with no date yields the label
            // plus ' 42 '.
            LabelNavBar = LocRM.GetString("lblPreventivo") + (preventivo != null ? String.Format(" {0} ", preventivo.Codice) : "") + (preventivo == null || preventivo.DataCodice <= DateTime.MinValue ? "" : "(" + preventivo.DataCodice.ToString("dd/MM/yyyy") + ")");
        }

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        protected override void LoadDataFromModel()
        {
            // The result arrives later in _preventiviModel_OnGetPreventivoCompleted. The mailing
            // checks below do not wait for it and use the current IdTestata.
            _preventiviModel.GetPreventivoAsync(preventivo.IdTestata);

            LoadPreviousMailing();
        }

        protected override void LoadPreviousMailing()
        {
            // Makes one check per channel, IMAP and SMS, both keyed on the document id. Results
            // return through OnEndExistPreviousMailingCompleted.
            _arubaModel.ExistPreviousMailing(new Mailing() { IdPreventivo = preventivo.IdTestata, Tipo = TipoMailing.IMAP.ToString() });
            _arubaModel.ExistPreviousMailing(new Mailing() { IdPreventivo = preventivo.IdTestata, Tipo = TipoMailing.SMS.ToString() });
        }

        /// <summary>
        /// Uses the OnClose model calls and assigns nothing back to preventivo. States other than
        /// New, Selected and Filtered save nothing.
        /// </summary>
        public override void SaveOnClose()
        {
            CompleteAbstractDocumento();

            if (this.State == ViewModelState.New)
            {
                _preventiviModel.InsertPreventivoOnClose(preventivo);
            }
            else if (this.State == ViewModelState.Selected)
            {
                _preventiviModel.UpdatePreventivoOnClose(preventivo);
            }
            else if (this.State == ViewModelState.Filtered)
            {
                // In Filtered state a positive IdTestata means the quote is already stored, so it
                // is updated; otherwise it is inserted.
                if (preventivo.IdTestata > 0)
                {
                    _preventiviModel.UpdatePreventivoOnClose(preventivo);
                }
                else
                {
                    _preventiviModel.InsertPreventivoOnClose(preventivo);
                }
            }
        }

        protected override void SaveOperation()
        {
            IsBusy = true;
            // Notification is detached while the document may be replaced. It is reattached to the
            // resulting object further down.
            DettachNotifySelectedObject();

            CompleteAbstractDocumento();// completa parti del documento in comune

            if (!string.IsNullOrEmpty(preventivo.Veicolo.Veicolo.Targa))
            {
                // Strips every space from the plate, so 'AB 123 CD' is stored as 'AB123CD'.
                preventivo.Veicolo.Veicolo.Targa = preventivo.Veicolo.Veicolo.Targa.Replace(" ", "");
            }

            // After an insert the state becomes Filtered, so a later save passes the id check
            // below and updates instead of inserting again.
            if (State == ViewModelState.New)
            {
                preventivo = _preventiviModel.InsertPreventivo(preventivo, ivaList);
                //update della navbar
                State = ViewModelState.Filtered;
                SetLabelNavBar();
            }
            else if (State == ViewModelState.Selected)
            {
                preventivo = _preventiviModel.UpdatePreventivo(preventivo);
            }
            else if (State == ViewModelState.Filtered)
            {
                if (preventivo.IdTestata > 0)
                {
                    preventivo = _preventiviModel.UpdatePreventivo(preventivo);
                }
                else
                {
                    preventivo = _preventiviModel.InsertPreventivo(preventivo, ivaList);
                }
            }

            LoadDettagli();

            INotifySelectedObject = preventivo;
            // With a vehicle and its view model present, the vehicle component is reloaded.
            // Otherwise the notification link is restored directly.
            if (preventivo != null && preventivo.Veicolo != null && VeicoloClienteViewModel != null)
            {
                LoadVeicoloClienteComponent(preventivo.Veicolo);
            }
            else
            {
                AttachNotifySelectedObject();
            }

            // The tab header is refreshed only when it no longer contains the trimmed plate, for
            // example after the plate was edited.
            if (preventivo != null && LabelHeaderTabItem != null && !LabelHeaderTabItem.Contains(preventivo.Targa.Trim())) RefreshHeaderTabItemUC();

            // The saved data can change CanSendSMS, so bindings re-read the negated value.
            OnPropertyChanged("IsEnableMsgInfoSendSms");
            IsBusy = false;
        }

		public bool IsEnableMsgInfoSendSms
        {
            get { 
                return !CanSendSMS;
           }
        }

        protected override bool CanSendSMS
        {
            // All four conditions must hold. This includes non-blank TestoDisponibilitaPreventivo
            // text, which QuestionSendSMS uses as the SMS body.
            get { return CanSendMail && CheckAccountAruba && ExistCellulare && !string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.TestoDisponibilitaPreventivo); }
        }

        protected override void QuestionSendSMS(object o)
        {
            try
            {
                // Without a usable account only the reason from InfoCanSendSms is shown. Otherwise
                // the user confirms the cellular number first.
                if (!this.CheckSendAccountAruba)
                {
                    var InfoError = this.InfoCanSendSms;

                    base.DialogService.Show(LocRM.GetString("lblSendSMS"), InfoError, MessageBoxButton.OK, MessageBoxImage.Information, (result) => { });
                }
                else
                {
                    base.DialogService.Show(LocRM.GetString("lblSendSMS"), LocRM.GetString("SendSMSQuestionPreventivo").Replace("$1", base.PartiDiDocumentoInComune.Veicolo.Cellulare), MessageBoxButton.YesNo, MessageBoxImage.Question,
                    (result) =>
                    {
                        if (result.Equals(MessageBoxResult.Yes))
                        {
                            // Every [targa] in the user's text becomes the plate, so 'Ready:
                            // [targa]' turns into 'Ready: AB123CD'.
                            string bodySMS = Session.Instance.CurrentUser.TestoDisponibilitaPreventivo.Replace("[targa]", base.PartiDiDocumentoInComune.Targa);

                            // An earlier SMS for this document leads to a further question instead
                            // of an immediate send.
                            if (previousSMSMailing != null)
                                QuestionOnPreviousSMSMailing(bodySMS);
                            else
                                SendSMSMessage(bodySMS);
                        }
                    }
                    );
                }
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace(this, ex);
            }
        }

        protected override Mailing GetMailingInfo()
        {
            // The Mailing carries only the document id; its other fields keep their defaults.
            Mailing mInfo = new Mailing() { IdPreventivo = base.PartiDiDocumentoInComune.IdTestata };

            return mInfo;
        }

        protected override void DeleteOperation()
        {
            // A document with IdTestata 0 or less is not deleted, and no dialog appears.
            if (preventivo.IdTestata > 0)
            {
                try
                {
                    base.DialogService.Show(LocRM.GetString("Elimina"), LocRM.GetString("ERR_UC_CONFIRM_DELETE"), MessageBoxButton.YesNo, MessageBoxImage.Question,
                    (result) =>
                    {
                        if (result.Equals(MessageBoxResult.Yes))
                        {
                            int ret = _preventiviModel.DeletePreventivo(preventivo.IdTestata);
                            // A negative result is an error code mapped to a localized message,
                            // whose '|' separators become line breaks. Zero or more goes on to the
                            // base delete through bye.
                            if (ret < 0)
                                ShowMessage(LocRM.GetString(Utils.GetErrorMessage(ret)).Replace("|", Environment.NewLine), MessageBoxButton.OK, MessageBoxImage.Error);
                            else
                            {
                                this.bye();
                            }
                        }
                    }
                    );
                }
                catch (Exception ex)
                {
                    Session.Instance.GoLog.Trace(this, ex);
                }
            }
        }

        public override void ReOpenPreventivoOperation(object param)
        {
            // Cambia Preventivo in aperto
            this.ChangeStateSaveAndClose(StatoAbstractDocumento.Aperto);
        }

        public override void ClosePreventivoOperation(object param)
        {
            // Cambia Preventivo in chiuso
            this.ChangeStateSaveAndClose(StatoAbstractDocumento.Chiuso);
        }

        /// <summary>
        /// Stores the enum as its byte value, issues an update whether or not IdTestata is set,
        /// then closes the control.
        /// </summary>
        private void ChangeStateSaveAndClose(StatoAbstractDocumento s)
        {
            preventivo.Stato = Convert.ToByte(s);
            _preventiviModel.UpdatePreventivoOnClose(preventivo);
            CloseUserControl(null);
        }
        /// <summary>
        /// Mostra la finestra di print.
        /// </summary>
        protected override void PrintOperation()
        {
            if (preventivo != null)
            {
                // Empty detail rows are purged first, and the detail list is reloaded only if some
                // were removed. The save then makes the stored copy match what is printed.
                if (preventivo.PurgeEmptyDetails())
                {
                    LoadDettagli();
                }
                this.SaveOperation();
                // Null OrdinamentoDettaglio ranks as 0, so values null, 2, 1 print in the order
                // null, 1, 2.
                preventivo.Dettagli = preventivo.Dettagli.OrderBy(d => d.OrdinamentoDettaglio == null ? 0 : d.OrdinamentoDettaglio).ToList<DettaglioDocumento>();
                preventivo.IsPrintIntestazione = Session.Instance.CurrentUser.CanPrintIntestazioneOfficina; ;
                // The user's StampaImportiIvatiSuPrevOrdLav flag picks AnteprimaPreventivo,
                // otherwise Preventivo. GeneratePdfBase64 makes the same choice.
                ReportEnum rptEnum = (Session.Instance.CurrentUser.StampaImportiIvatiSuPrevOrdLav) ? ReportEnum.AnteprimaPreventivo : ReportEnum.Preventivo;
                this.InstanceIUserControlByClassNameWithParam(typeof(UCPrintReport).FullName, new Dictionary<String, Object>
                                { 
                                    { "reportIenumerable", preventivo }
                                }, ViewModelState.None, ViewModelState.Filtered, rptEnum);
            }
        }

        private void ChangeInFdl(StatoAbstractDocumento s)
        {
            // A Km of zero or less stops the conversion with a warning, before any state change or
            // save.
            if (PartiDiDocumentoInComune.Km <= 0)
            { // Km campo obbligatorio
                base.ShowMessage(LocRM.GetString("FiscalDocumentRequiresKM"), MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            PartiDiDocumentoInComune.Stato = 1; // Chiuso
            this.SaveOperation();

            // Only Fattura sets TipoFattura and IsDocElettronico. The three listed
            // bdTipoNumFattura values count as electronic and any other does not. Both are set
            // after the save above.
            if (s == StatoAbstractDocumento.Fattura)
            {
                PartiDiDocumentoInComune.TipoFattura = (byte)bdTipoNumFattura;
                PartiDiDocumentoInComune.IsDocElettronico = bdTipoNumFattura == TipoNumFattura.FatturaDiretta ||
                                                                 bdTipoNumFattura == TipoNumFattura.FatturaDifferita ||
                                                                 bdTipoNumFattura == TipoNumFattura.FatturaAccompagnatoria;
            }

            if (preventivo != null)
            {
                // The cloned data carries the target state under REF_PRINT_AFTER_CLONE into the
                // new tab.
                Dictionary<String, Object> _referenceList = this.CloneData(UCPFLState.FoglioDiLavoro);

                _referenceList.Add(REF_PRINT_AFTER_CLONE, s);

                this.OpenInNewTab(_referenceList);
            }
        }

        protected override void DdtOperation(object param)
        {
            // SOLO Registrare in chuso. NO cambio stato
            this.ChangeInFdl(StatoAbstractDocumento.Ddt);
        }

        protected override void FatturaOperation(object param)
        {
            this.CheckChangeInFdlWithoutDatiFiscali(StatoAbstractDocumento.Fattura);
        }

        private void CheckChangeInFdlWithoutDatiFiscali(StatoAbstractDocumento stato)
        {
            // Invoicing stops when the customer has neither PartitaIva nor CodiceFiscale. A
            // missing vehicle or customer lets the conversion proceed.
            if (PartiDiDocumentoInComune != null && PartiDiDocumentoInComune.Veicolo != null && PartiDiDocumentoInComune.Veicolo.Cliente != null && string.IsNullOrEmpty(PartiDiDocumentoInComune.Veicolo.Cliente.PartitaIva) && string.IsNullOrEmpty(PartiDiDocumentoInComune.Veicolo.Cliente.CodiceFiscale))
            {
                try
                {
                    this.DialogService.Show(LocRM.GetString("MsgPivaCfNullTitle"), LocRM.GetString("MsgPivaCfNullOrEmpyError"), MessageBoxButton.OK, MessageBoxImage.Stop,
                         (result) =>
                         {
                         }
                     );
                }
                catch (Exception ex)
                {
                    Session.Instance.GoLog.Trace(this, ex);
                }
            }
            else
            {
                this.ChangeInFdl(stato);
            }
        }

        protected override void NotaCreditoOperation(object param)
        {
        }

        protected override void RicevutaFiscaleOperation(object param)
        {
            this.ChangeInFdl(StatoAbstractDocumento.RicevutaFiscale);
        }

        protected override void SendMailMessage()
        {
            // The recipient comes from the vehicle component. For an unsaved document
            // GeneratePdfBase64 returns null data, which is passed on as a null attachment with an
            // empty file name.
            string to = VeicoloClienteViewModel.cbdEmail;
            string subject = getSubjectMail();
            string body = getBodyMail();
            Coppia fileData = GeneratePdfBase64();

            this.InstanceIUserControlByClassNameWithParam(typeof(UCSendMail).FullName, 
                new Dictionary<String, Object>
                            { 
                                { "REF_ATTACH_FILEDATA", fileData.Value != null ? fileData.Value.ToString() : null },
                                { "REF_ATTACH_FILENAME", fileData.Key.ToString() },
                                { "REF_MAIL_BODY", body },
                                { "REF_MAIL_SUBJECT", subject },
                                { "REF_MAIL_TO", to },
                                { "REF_ID_PREVENTIVO", preventivo.IdTestata }
                            }, ViewModelState.Wait, ViewModelState.New);
        }

        public override string getBodyMail()
        {
            string dettagli = "";
            if (preventivo.Dettagli != null && preventivo.Dettagli.Count > 0)
            {
                // Each detail adds one tab-separated line, so quantity 2 with description Filtro
                // adds a tab, 'N° 2', two tabs, 'Filtro' and a newline.
                dettagli = this.preventivo.Dettagli.Aggregate(dettagli, (current, d) => (current + ("\tN° " + d.QtaArt + "\t\t" + d.DescArt + "\n")));
            }

            // The order must match placeholders {0} to {5} of MailMsgPreventivo: RagioneSociale,
            // Modello, Targa, detail lines, total rounded to 2 decimals, and the user's
            // RagioneSociale. A missing vehicle yields empty strings.
            object[] args = { preventivo.Veicolo != null ? preventivo.Veicolo.RagioneSociale : "", preventivo.Veicolo != null ? preventivo.Veicolo.Modello : "", preventivo.Veicolo != null ? preventivo.Veicolo.Targa : "", dettagli, Utils.Decimal2String(preventivo.TotaleWithArrotondamento, 2), Session.Instance.CurrentUser.RagioneSociale};
            // The resource holds line breaks as literal backslash-n text, which becomes real
            // newlines here.
            return String.Format(LocRM.GetString("MailMsgPreventivo").Replace("\\n", "\n"), args);
        }

        private Coppia GeneratePdfBase64()
        {      
            // An unsaved document yields an empty name and null data instead of a PDF.
            if (preventivo.IdTestata <= 0)
                return new Coppia { Key = String.Empty, Value = null };

            if (preventivo.PurgeEmptyDetails())
            {
                LoadDettagli();
            }

            ReportEnum rptEnum = (Session.Instance.CurrentUser.StampaImportiIvatiSuPrevOrdLav) ? ReportEnum.AnteprimaPreventivo : ReportEnum.Preventivo;
            var reporter = new AbstractDocumentoRdlc2PdfRender(rptEnum, preventivo);
            // The file name is 'Preventivo_' plus Codice plus '.pdf', so Codice 42 gives
            // Preventivo_42.pdf. The renderer is closed after the export returns.
            Coppia fileData = reporter.ExportReportToPDF("Preventivo_" + preventivo.Codice + ".pdf");
            reporter.Close();

            return fileData;
        }

        public override string getSubjectMail()
        {
            // A null Codice becomes an empty string in the subject.
            return String.Format(LocRM.GetString("MailSubjectPreventivo"), preventivo.Codice ?? "");
        }

        /// <summary>
        /// Lets the delete confirmation callback reach the base DeleteOperation, which this class
        /// overrides.
        /// </summary>
        private void bye()
        {
            base.DeleteOperation();
        }
        #endregion Overrides
    }
}
